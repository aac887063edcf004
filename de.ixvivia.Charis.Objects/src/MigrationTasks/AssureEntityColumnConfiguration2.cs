/*
 * Inherits Run unchanged, so it performs the same resource import as its base.
 */
namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AssureEntityColumnConfiguration2 : AssureEntityColumnConfiguration
    {
    }
}
