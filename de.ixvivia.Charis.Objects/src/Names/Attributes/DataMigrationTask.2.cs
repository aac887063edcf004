using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of a data migration task record, listed the same as in MigrationTask.
/// </summary>
public static class DataMigrationTask
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Name { get { return "Name"; } }
    public static String TechnicalName { get { return "TechnicalName"; } }
    public static String ClassName { get { return "ClassName"; } }
    public static String Description { get { return "Description"; } }
}
