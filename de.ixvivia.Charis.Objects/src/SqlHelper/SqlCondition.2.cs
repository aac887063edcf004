/*
 * Common base, letting And and Or conditions hold any condition kind, nested ones included.
 */
namespace de.ixvivia.Charis.Objects.SqlHelper;

public abstract class SqlCondition
{
}
