using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of a service record.
/// </summary>
public static partial class Service
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Name { get { return "Name"; } }
    public static String TechnicalName { get { return "TechnicalName"; } }
    /// <summary>
    /// The InSeconds suffix is part of the field names and must be kept in both.
    /// </summary>
    public static String WaitTimeInSeconds { get { return "WaitTimeInSeconds"; } }
    public static String InitialWaitTimeInSeconds { get { return "InitialWaitTimeInSeconds"; } }
}
