/*
 * Derives solution names, code namespaces, project folders and indentation strings for generated
 * source code. SolutionName comes from DatabaseSettings.UserDatabaseName, so the user database
 * must be initialised first, or most members throw. Folder paths are rebuilt from SolutionFolder
 * on every access. AssureFolders creates the folders, and ClearFolders deletes the files directly
 * inside them. Nothing here is cached except SolutionFolder.
 */
using de.ixvivia.Charis.Conf.Tracing;
using System;
using System.IO;
using System.Linq;
using System.Text;
using Humanizer;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Conf;

public static class SourceCodeSettings
{
    public static string SolutionName
    {
        get
        {
            // Uses the user database name after the RemoveSuffix extension. A missing user
            // database, or a file-based one with no file, gives null and an exception.
            string result = DatabaseSettings.UserDatabaseName?.RemoveSuffix();

            if (result == null)
            {
                throw new Exception("solution name is not specified.");
            }

            return result;
        }
    }

    public static string SolutionDisplayName
    {
        get
        {
            // SolutionName is evaluated again on each use here, so each of these reads can throw
            // when no user database is set.
            if (string.IsNullOrWhiteSpace(SolutionName))
            {
                return "";
            }

            if (!SolutionName.Contains('.'))
            {
                return SolutionName;
            }

            // Only the last dot-separated part is titleized by Humanizer; "Acme.Sales" gives
            // "Sales". A value such as "." splits into no parts and gives "". "Acme." leaves one
            // part, which is returned without titleizing.
            var pathElements = SolutionName.Split('.', StringSplitOptions.RemoveEmptyEntries);
            return pathElements.Length switch
            {
                0 => "",
                1 => pathElements[0],
                _ => pathElements.Last().Titleize(),
            };
        }
    }

    /// <summary>
    /// Every namespace below is built on this one; for example, "Acme.Sales" gives
    /// "Acme.Sales.Objects".
    /// </summary>
    public static string Namespace => SolutionName + @".Objects";
    public static string NamespaceMigrationTasks => $@"{Namespace}.MigrationTasks";
    public static string NamespaceDataMigrationTasks => $@"{Namespace}.DataMigrationTasks";
    public static string NamespaceDataObjects => $@"{Namespace}.DataObjects";
    public static string NamespaceNames => $@"{Namespace}.Names";
    public static string NamespaceDocumentTemplateNames => $@"{Namespace}.Names.DocumentTemplates";
    public static string NamespaceAttributeNames => $@"{Namespace}.Names.Attributes";
    public static string NamespaceFormViewNames => $@"{Namespace}.Names.FormViews";
    public static string NamespaceObjects => $@"{Namespace}.Objects";

    /// <summary>
    /// With SolutionFolder unset the path starts with the directory separator.
    /// </summary>
    public static string ProjectFolder => SolutionFolder + Path.DirectorySeparatorChar + Namespace;
    /// <summary>
    /// For example, SolutionFolder "C:\src" and solution "Acme.Sales" give
    /// "C:\src\Acme.Sales.Objects\Acme.Sales.Objects.csproj".
    /// </summary>
    public static string ProjectFile => Path.Combine(ProjectFolder, $"{Namespace}.csproj");

    /// <summary>
    /// These two folders are not created by AssureFolders.
    /// </summary>
    public static string MigrationTasksFolder => Path.Combine(ProjectFolder, "MigrationTasks");
    public static string DataMigrationTasksFolder => Path.Combine(ProjectFolder, "DataMigrationTasks");

    public static string NamesFolder => Path.Combine(ProjectFolder, "Names");
    public static string DataObjectsFolder => Path.Combine(ProjectFolder, "DataObjects");
    public static string DocumentTemplateNamesFolder => Path.Combine(NamesFolder, "DocumentTemplates");
    public static string AttributeNamesFolder => Path.Combine(NamesFolder, "Attributes");
    public static string FormViewNamesFolder => Path.Combine(NamesFolder, "FormViews");
    public static string ObjectsFolder => Path.Combine(ProjectFolder, "Objects");
    public static string BehaviorFolder => Path.Combine(ObjectsFolder, "Behavior");
    public static string InterfaceFolder => Path.Combine(ObjectsFolder, "Interface");
    public static string BaseFolder => Path.Combine(ObjectsFolder, "Base");
    public static string ModelFolder => Path.Combine(ObjectsFolder, "Model");
    public static string ServiceFolder => Path.Combine(ObjectsFolder, "Service");

    /// <summary>
    /// These relative paths use hard-coded backslashes, unlike the Path.Combine paths above, which
    /// use the platform separator.
    /// </summary>
    public static string RelativeNamesFolder => @"Names";
    public static string RelativeDataObjectFolder => "DataObjects";
    public static string RelativeDocumentTemplateNamesFolder => @"Names\DocumentTemplates";
    public static string RelativeAttributeNamesFolder => @"Names\Attributes";
    public static string RelativeFormViewNamesFolder => @"Names\FormViews";
    public static string RelativeBehaviorFolder => @"Objects\Behavior";
    public static string RelativeInterfaceFolder => @"Objects\Interface";
    public static string RelativeBaseFolder => @"Objects\Base";
    public static string RelativeModelFolder => @"Objects\Model";
    public static string RelativeServiceFolder => @"Objects\Service";
    public static string RelativeDataMigrationTasksFolder => "DataMigrationTasks";

    public static string FileSuffix => @".cs";

    /// <summary>
    /// Each level adds four spaces, so IndentationLevel3 is twelve spaces.
    /// </summary>
    public static string IndentationLevel1 => indentation;
    public static string IndentationLevel2 => $"{IndentationLevel1}{indentation}";
    public static string IndentationLevel3 => $"{IndentationLevel2}{indentation}";
    public static string IndentationLevel4 => $"{IndentationLevel3}{indentation}";
    public static string IndentationLevel5 => $"{IndentationLevel4}{indentation}";
    public static string IndentationLevel6 => $"{IndentationLevel5}{indentation}";

    public static string SolutionFolder
    {
        get => solutionFolder;
        // A relative value is resolved to a full path against the current directory when it is
        // assigned, and an empty value stores null.
        set => solutionFolder = string.IsNullOrEmpty(value) ? null : new DirectoryInfo(value).FullName;
    }

    public static void LogInformation()
    {
        // The block is written only when the model database is the core database.
        if (!DatabaseSettings.ModelIsCore)
        {
            return;
        }

        var sb = new StringBuilder();
        sb.AppendLine("** source code settings ************************************");
        sb.AppendLine($"solution folder: {SolutionFolder}");
        sb.AppendLine("************************************************************");

        Log.Information("source code settings", sb);
    }

    /// <summary>
    /// Directory.CreateDirectory also creates missing parents, so Names, Objects and the project
    /// folder come into existence through their subfolders. Folders that already exist are left as
    /// they are.
    /// </summary>
    public static void AssureFolders()
    {
        Directory.CreateDirectory(DataObjectsFolder);
        Directory.CreateDirectory(AttributeNamesFolder);
        Directory.CreateDirectory(DocumentTemplateNamesFolder);
        Directory.CreateDirectory(FormViewNamesFolder);
        Directory.CreateDirectory(BehaviorFolder);
        Directory.CreateDirectory(InterfaceFolder);
        Directory.CreateDirectory(BaseFolder);
        Directory.CreateDirectory(ModelFolder);
        Directory.CreateDirectory(ServiceFolder);
    }

    /// <summary>
    /// Only files directly inside each folder are deleted; subfolders and their contents remain. So
    /// clearing Names does not touch Names\Attributes beyond its own clearDirectory call.
    /// BehaviorFolder is not in this list.
    /// </summary>
    public static void ClearFolders()
    {
        clearDirectory(DataObjectsFolder);
        clearDirectory(AttributeNamesFolder);
        clearDirectory(DocumentTemplateNamesFolder);
        clearDirectory(FormViewNamesFolder);

        clearDirectory(NamesFolder);
        clearDirectory(InterfaceFolder);
        clearDirectory(BaseFolder);
        clearDirectory(ModelFolder);
        clearDirectory(ServiceFolder);
    }

    /// <summary>
    /// Uses three spaces per level, unlike the four-space IndentationLevel properties. A level of
    /// zero or less gives "".
    /// </summary>
    public static string GetIndetation(int level)
    {
        var sb = new StringBuilder();
        for (var i = 0; i < level; i++)
        {
            sb.Append(@"   ");
        }

        return sb.ToString();
    }

    private static void clearDirectory(string folderPath)
    {
        // GetFiles throws when the folder does not exist, so AssureFolders must have created it
        // before ClearFolders runs.
        var di = new DirectoryInfo(folderPath);

        foreach (var fi in di.GetFiles())
        {
            fi.Delete();
        }
    }

    private const string indentation = @"    ";

    /// <summary>
    /// Stores the full path, or null when unset. With null, ProjectFolder starts with the directory
    /// separator.
    /// </summary>
    private static string solutionFolder;
}
