using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class ParameterForEntityDiagram
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String ShowAdministrationEntities { get { return "ShowAdministrationEntities"; } }
    public static String ShowParameterEntities { get { return "ShowParameterEntities"; } }
    public static String ShowAllReferences { get { return "ShowAllReferences"; } }
    public static String ShowSelfReferences { get { return "ShowSelfReferences"; } }
    /// <summary>
    /// The longest key here is still one literal, "ShowNetworkOfTheSelectedEntityOnly", and it is
    /// compared case-sensitively.
    /// </summary>
    public static String ShowNetworkOfTheSelectedEntityOnly { get { return "ShowNetworkOfTheSelectedEntityOnly"; } }
}
