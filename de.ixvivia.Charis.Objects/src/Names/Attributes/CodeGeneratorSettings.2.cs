using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class CodeGeneratorSettings
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Owner { get { return "Owner"; } }
    /// <summary>
    /// The order these getters are declared in has no effect on what they return or on any order of
    /// use; each is an independent literal.
    /// </summary>
    public static String ValidateModel { get { return "ValidateModel"; } }
    public static String AssureObjectsProjectIsPublished { get { return "AssureObjectsProjectIsPublished"; } }
    public static String ReGenerateAllEntities { get { return "ReGenerateAllEntities"; } }
    public static String IncrementVersion { get { return "IncrementVersion"; } }
    public static String UpdatePackageReferences { get { return "UpdatePackageReferences"; } }
    public static String GenerateApplicationProjects { get { return "GenerateApplicationProjects"; } }
    public static String GenerateServiceProjects { get { return "GenerateServiceProjects"; } }
    public static String GenerateDatabaseFile { get { return "GenerateDatabaseFile"; } }
    public static String GenerateDatabaseBackup { get { return "GenerateDatabaseBackup"; } }
    /// <summary>
    /// Like the others, this returns the plain name string "TargetFolder", not a path.
    /// </summary>
    public static String TargetFolder { get { return "TargetFolder"; } }
}
