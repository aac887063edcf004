/*
 * Abstract base for the condition classes, whose SQL text comes from their ToString overrides.
 */
using de.ixvivia.Charis.Conf;

using de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.Charis.Objects.SqlHelper
{
  public abstract class SqlCondition
  {
    protected SqlCondition()
    {
    }
  }
}
