/*
 * Derives namespaces and folder paths for a generated C# project from the user database name and a
 * settable solution folder. Namespace is SolutionName plus ".Objects", and ProjectFolder is
 * SolutionFolder\Namespace. The absolute folders hang below ProjectFolder with backslash
 * separators, while the Relative properties give the same subpaths as constants. The user database
 * and SolutionFolder must be set before paths are read. AssureFolders creates the output folders
 * and ClearFolders empties them.
 */
using System.IO;
using System.Text;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Conf
{
    public static class SourceCodeSettings
    {
        /// <summary>
        /// One indentation step of four spaces; IndentationLevelN repeats it N times.
        /// </summary>
        private const string indentation = "    ";
        /// <summary>
        /// Full path stored through the SolutionFolder setter; null until it is set.
        /// </summary>
        private static string solutionFolder;

        /// <summary>
        /// Computed on each read, so it follows the current user database setting.
        /// </summary>
        public static string SolutionName
        {
            get
            {
                return DatabaseSettings.UserDatabaseName.RemoveSuffix();
            }
        }

        /// <summary>
        /// For example, SolutionName "Shop" gives "Shop.Objects", and NamespaceNames gives
        /// "Shop.Objects.Names".
        /// </summary>
        public static string Namespace
        {
            get => SolutionName + ".Objects";
        }

        public static string NamespaceMigrationTasks
        {
            get => Namespace + ".MigrationTasks";
        }

        public static string NamespaceDataMigrationTasks
        {
            get => Namespace + ".DataMigrationTasks";
        }

        public static string NamespaceDataObjects
        {
            get => Namespace + ".DataObjects";
        }

        public static string NamespaceNames
        {
            get => Namespace + ".Names";
        }

        public static string NamespaceDocumentTemplateNames
        {
            get => Namespace + ".Names.DocumentTemplates";
        }

        public static string NamespaceAttributeNames
        {
            get => Namespace + ".Names.Attributes";
        }

        public static string NamespaceFormViewNames
        {
            get => Namespace + ".Names.FormViews";
        }

        /// <summary>
        /// Repeats the segment, as in "Shop.Objects.Objects", matching ObjectsFolder below
        /// ProjectFolder.
        /// </summary>
        public static string NamespaceObjects
        {
            get => Namespace + ".Objects";
        }

        /// <summary>
        /// eine der Hauptmethoden, denn damit lässt sich am besten mit den Einstellungen spielen
        /// für eine Windows-Solution in C#
        /// </summary>
        public static string ProjectFolder
        {
            get
            {
                // SolutionFolder "C:\src\Shop" with namespace "Shop.Objects" gives
                // "C:\src\Shop\Shop.Objects". A null SolutionFolder leaves a path that starts with
                // a backslash.
                return SolutionFolder + @"\" + Namespace;
            }
        }

        /// <summary>
        /// eine der Hauptmethoden, denn damit lässt sich am besten mit den Einstellungen spielen
        /// für eine C#-Solution von Visual Studio
        /// </summary>
        public static string ProjectFile
        {
            get
            {
                // For example "C:\src\Shop\Shop.Objects\Shop.Objects.csproj".
                return ProjectFolder + @"\" + Namespace + ".csproj";
            }
        }

        public static string MigrationTasksFolder
        {
            get
            {
                return ProjectFolder + @"\MigrationTasks";
            }
        }

        public static string DataMigrationTasksFolder
        {
            get
            {
                return ProjectFolder + @"\DataMigrationTasks";
            }
        }

        public static string NamesFolder
        {
            get
            {
                return ProjectFolder + @"\Names";
            }
        }

        public static string DataObjectsFolder
        {
            get
            {
                return ProjectFolder + @"\DataObjects";
            }
        }

        public static string DocumentTemplateNamesFolder
        {
            get
            {
                // The three name folders sit below Names, and the five object folders sit below
                // Objects.
                return NamesFolder + @"\DocumentTemplates";
            }
        }

        public static string AttributeNamesFolder
        {
            get
            {
                return NamesFolder + @"\Attributes";
            }
        }

        public static string FormViewNamesFolder
        {
            get
            {
                return NamesFolder + @"\FormViews";
            }
        }

        public static string ObjectsFolder
        {
            get
            {
                return ProjectFolder + @"\Objects";
            }
        }

        public static string BehaviorFolder
        {
            get
            {
                return ObjectsFolder + @"\Behavior";
            }
        }

        public static string InterfaceFolder
        {
            get
            {
                return ObjectsFolder + @"\Interface";
            }
        }

        public static string BaseFolder
        {
            get
            {
                return ObjectsFolder + @"\Base";
            }
        }

        public static string ModelFolder
        {
            get
            {
                return ObjectsFolder + @"\Model";
            }
        }

        public static string ServiceFolder
        {
            get
            {
                return ObjectsFolder + @"\Service";
            }
        }

        /// <summary>
        /// Relative counterparts of the absolute folders, measured from ProjectFolder, with no
        /// leading or trailing backslash.
        /// </summary>
        public static string RelativeNamesFolder
        {
            get
            {
                return @"Names";
            }
        }

        public static string RelativeDataObjectFolder
        {
            get
            {
                return @"DataObjects";
            }
        }

        public static string RelativeDocumentTemplateNamesFolder
        {
            get
            {
                return @"Names\DocumentTemplates";
            }
        }

        public static string RelativeAttributeNamesFolder
        {
            get
            {
                return @"Names\Attributes";
            }
        }

        public static string RelativeFormViewNamesFolder
        {
            get
            {
                return @"Names\FormViews";
            }
        }

        public static string RelativeBehaviorFolder
        {
            get
            {
                return @"Objects\Behavior";
            }
        }

        public static string RelativeInterfaceFolder
        {
            get
            {
                return @"Objects\Interface";
            }
        }

        public static string RelativeBaseFolder
        {
            get
            {
                return @"Objects\Base";
            }
        }

        public static string RelativeModelFolder
        {
            get
            {
                return @"Objects\Model";
            }
        }

        public static string RelativeServiceFolder
        {
            get
            {
                return @"Objects\Service";
            }
        }

        public static string RelativeDataMigrationTasksFolder
        {
            get
            {
                return @"DataMigrationTasks";
            }
        }

        public static string FileSuffix
        {
            get
            // ohne "\" am Ende
            {
                // Includes the leading dot.
                return ".cs";
            }
        }

        public static string IndentationLevel1
        {
            get
            {
                return indentation;
            }
        }

        public static string IndentationLevel2
        {
            get
            {
                return IndentationLevel1 + indentation;
            }
        }

        public static string IndentationLevel3
        {
            get
            {
                // Twelve spaces: three steps of four.
                return IndentationLevel2 + indentation;
            }
        }

        public static string IndentationLevel4
        {
            get
            {
                return IndentationLevel3 + indentation;
            }
        }

        public static string IndentationLevel5
        {
            get
            {
                return IndentationLevel4 + indentation;
            }
        }

        public static string IndentationLevel6
        {
            get
            {
                return IndentationLevel5 + indentation;
            }
        }

        public static string SolutionFolder
        {
            get => solutionFolder;
            // Empty input stores null. Anything else becomes a full path at set time, with a
            // relative value resolved against the current directory; DirectoryInfo throws on an
            // invalid path.
            set => solutionFolder = string.IsNullOrEmpty(value)
                ? null
                : new DirectoryInfo(value).FullName;
        }

        public static void LogInformation()
        {
            // Solutions whose model database is not the core one log no source-code block.
            if (!DatabaseSettings.ModelIsCore) return;

            var s = new StringBuilder();
            s.AppendLine("** source code settings ************************************");
            s.AppendLine($"solution folder: {SolutionFolder}");
            s.AppendLine("************************************************************");
            
            Log.Information("source code settings", s);
        }

        /// <summary>
        /// CreateDirectory also makes missing parents, so these calls bring up ProjectFolder, Names
        /// and Objects too, and existing folders are left as they are. SolutionFolder and the user
        /// database must be set first.
        /// </summary>
        public static void AssureFolders()
        {
            // ReSharper disable once AssignNullToNotNullAttribute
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
        /// Deletes only the files directly inside each folder, not subfolders, and BehaviorFolder
        /// is not in the list, so its files remain. Each folder must already exist, because
        /// GetFiles throws on a missing one, so AssureFolders has to run first.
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
        /// Uses three spaces per level, unlike the four of IndentationLevelN. A level of zero or
        /// less gives an empty string.
        /// </summary>
        public static string GetIndetation(int level)
        {
            var s = new StringBuilder();

            for (var i = 0; i < level; i++)
            {
                s.Append("   ");
            }

            return s.ToString();
        }

        /// <summary>
        /// Deletes files in GetFiles order and stops at the first one that cannot be deleted,
        /// leaving the rest in place.
        /// </summary>
        private static void clearDirectory(string folderPath)
        {
            var dir = new DirectoryInfo(folderPath);
            foreach (var file in dir.GetFiles())
            {
                file.Delete();
            }
        }

    }
}
