/*
 * Inherits the whole AssureEntityColumnConfiguration import unchanged under a separate task type.
 */
namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class AssureEntityColumnConfiguration2 : AssureEntityColumnConfiguration;
