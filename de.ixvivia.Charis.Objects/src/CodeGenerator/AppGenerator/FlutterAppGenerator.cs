/*
 * Generates and refreshes a Flutter client project from the application model's entities, table
 * views and form views. The project is first created from a downloaded template library: `flutter
 * create` is run, then the template's files replace the scaffold's, and identifiers in them are
 * rewritten for this solution. On each generation run, two template files are reset from the
 * library. Per-item Dart classes are then written in parallel, entity folders that are no longer
 * needed are pruned, and marker lines in the reset files are replaced with generated Dart. Finally
 * the Flutter and Dart tools are run to clean the project, fetch packages and format the code.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Objects;
using File = de.ixvivia.Charis.Objects.Objects.File;
using de.ixvivia.Charis.Tools;
using Humanizer;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Text;

namespace de.ixvivia.Charis.Objects.CodeGenerator.AppGenerator
{
  /// <summary>
  /// Drives Flutter code generation through the progress and file helpers of AppGeneratorBase;
  /// every step sets Step and calls IncrementProgress before it does its work.
  /// </summary>
  public class FlutterAppGenerator : AppGeneratorBase
  {
    #region constructors

    public FlutterAppGenerator(int step, BackgroundWorker? worker, Application application)
      : base(step, worker, application)
    {
    }

    #endregion

    #region properties

    /// <summary>
    /// The folder path is all lower case, which is the form `flutter create` is given as the
    /// project name in CreateProjectStructure.
    /// </summary>
    protected override string ProjectFolderPath => Application.GetProjectFolderPathAllLowerCase();

    /// <summary>
    /// Every generated entity gets its own subfolder here; deleteObsoleteEntityFolders treats any
    /// other subfolder as stale.
    /// </summary>
    protected string entitiesFolderPath => Path.Combine(ProjectFolderPath, "lib", "entities");

    #endregion

    /// <summary>
    /// The steps run in a fixed order: the template files are reset, then classes are generated,
    /// stale folders pruned, markers filled, images written, and finally the clean, package-fetch
    /// and format commands run. The form view files must be reset before the update methods run, so
    /// that their marker lines exist again. Always returns null.
    /// </summary>
    protected override string? GenerateContents()
    {
      base.GenerateContents();

      // The progress total uses fixed steps plus per-item units: three per entity (model, service,
      // notifier) and two per table or form view. For example, 2 entities, 1 table view and 3 form
      // views give 9 + 6 + 2 + 6 = 23.
      MaxProgressCount = 9
        + 3 * (getAllEntities()?.Count ?? 0)
          + 2 * (getAllTableViews()?.Count ?? 0)
            + 2 * (getAllFormViews()?.Count ?? 0);

      ProgressCount = 0;

      resetFormViewWidget(0);
      resetAllFormViews(0);

      if (ReGenerateAll)
      {
        // Clean source code folders
        cleanFolders(3);
      }
      else
      {
        // Keeps the progress count in step with the cleanFolders branch, which also increments
        // once.
        IncrementProgress();
      }

      // The three generators run at the same time and write into different subfolders of each
      // entity folder. Each one calls AssureFolder for its own path, so none depends on another
      // having created the entity folder first.
      Task.WaitAll(
      [
        Task.Run(() => createEntityBasedClasses(12)),
        Task.Run(() => createTableViewBasedClasses(52)),
        Task.Run(() => createFormViewBasedClasses(53))
      ]);

      // This runs after generation, so every current entity's folder already exists. Only folders
      // left over from removed or renamed entities are deleted.
      deleteObsoleteEntityFolders();

      updateSolutionCore(79);
      updateAllFormViews(80);
      updateFormViewWidget(81);

      writeBehaviorImages(81);

      cleanProject(82);

      updateDependencies(87);

      formatCode(95);

      return null;
    }

    /// <summary>
    /// A subfolder survives only if its name equals some entity's Flutter folder name. The
    /// comparison is object.Equals on strings, so it is ordinal and case-sensitive.
    /// DirectoryInfo.GetDirectories throws if lib/entities does not exist.
    /// </summary>
    private void deleteObsoleteEntityFolders()
    {
      IList<Entity> entities = EntityBase.AllObjects(null) ?? [];

      foreach (DirectoryInfo subFolder in new DirectoryInfo(entitiesFolderPath)
        .GetDirectories("*.*", SearchOption.TopDirectoryOnly))
      {
        string folderName = subFolder.Name;
        if (entities.Any(x => object.Equals(x.GetFlutterFolderName(), folderName)))
        {
          continue;
        }

        Directory.Delete(subFolder.FullName, true);
      }
    }

    /// <summary>
    /// Writes the configured accent colour into solution_core.dart by replacing the template's
    /// literal colour string. With no accent colour the method returns before IncrementProgress, so
    /// this step adds no progress.
    /// </summary>
    private void updateSolutionCore(int progress)
    {
      string? accentColor1Css = Application.AccentColor1Css;
      if (string.IsNullOrWhiteSpace(accentColor1Css))
      {
        return;
      }

      Step = progress.PercentageFrom(100);
      IncrementProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());

      string filePath = Path.Combine(ProjectFolderPath, "lib", "core", "solution_core.dart");
      AdjustContentInFile(
        filePath: filePath,
        oldContent: "#009fe0",
        newContent: accentColor1Css,
        includeSubFolders: false);
    }

    /// <summary>
    /// Fills the export marker in all_form_views.dart. That file was restored from the library by
    /// resetAllFormViews earlier in the same run.
    /// </summary>
    private void updateAllFormViews(int progress)
    {
      Step = progress.PercentageFrom(100);
      IncrementProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());

      string filePath = Path.Combine(ProjectFolderPath, "lib", "all_form_views.dart");

      AdjustContentInFile(
        filePath: filePath,
        oldContent: "//###AllFormViews.imports###",
        newContent: getCodeForAllFormViewsImports(),
        includeSubFolders: false);
    }

    /// <summary>
    /// Each marker in form_view_widget.dart is replaced by its own generated block. All five
    /// replacements work on the same file that resetFormViewWidget restored, so every marker is
    /// present exactly once per run.
    /// </summary>
    private void updateFormViewWidget(int progress)
    {
      Step = progress.PercentageFrom(100);
      IncrementProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());

      string filePath = Path.Combine(ProjectFolderPath, "lib", "workspace", "form_view_widget.dart");

      AdjustContentInFile(
        filePath: filePath,
        oldContent: "//###FormViewWidget.getWidget###",
        newContent: getCodeForFormViewWidgetGetWidget(),
        includeSubFolders: false);

      AdjustContentInFile(
        filePath: filePath,
        oldContent: "//###FormViewWidget.getTitle###",
        newContent: getCodeForFormViewWidgetGetTitle(),
        includeSubFolders: false);

      AdjustContentInFile(
        filePath: filePath,
        oldContent: "//###FormViewWidget.getMinWidth###",
        newContent: getCodeForFormViewWidgetGetMinWidth(),
        includeSubFolders: false);

      AdjustContentInFile(
        filePath: filePath,
        oldContent: "//###FormViewWidget.getMinHeight###",
        newContent: getCodeForFormViewWidgetGetMinHeight(),
        includeSubFolders: false);

      AdjustContentInFile(
        filePath: filePath,
        oldContent: "//###FormViewWidget.textWidths###",
        newContent: getCodeForFormViewWidgetTextWidths(),
        includeSubFolders: false);
    }

    /// <summary>
    /// Builds a chain of Dart if statements, one per form view, that compare formViewLoid with the
    /// view's Loid formatted with "D". A matching statement returns that view's form widget with
    /// the caller's objectLoid and showTitle.
    /// </summary>
    private string getCodeForFormViewWidgetGetWidget()
    {
      StringBuilder result = new();

      IList<FormView>? formViews = getAllFormViews();
      if (formViews is null)
      {
        return result.ToString();
      }

      foreach (FormView formView in formViews)
      {
        // The first block is inserted at the marker's own indentation. Every later block starts on
        // a new line indented four spaces to line up with it.
        if (result.Length > 0)
        {
          result.AppendLine();
          result.Append($"    ");
        }

        // In a $$ raw string, {{ }} marks interpolation, so single braces pass through as Dart
        // braces. Indentation is trimmed relative to the closing quotes, which leaves the if at
        // column zero and the body lines indented beneath it.
        result.Append($$"""
          if (formViewLoid == '{{formView.Loid:D}}') {
                return {{formView.GetFlutterFormWidgetClassName()}}(
                    objectLoid: objectLoid,
                    showTitle: showTitle
                );
              }
          """);
      }

      return result.ToString();
    }

    /// <summary>
    /// Each form view's title comes from the name of the first user entry point whose FormView
    /// equals it. Without one, the entity's name is used, and without an entity, the literal "???".
    /// </summary>
    private string getCodeForFormViewWidgetGetTitle()
    {
      StringBuilder result = new();

      IList<FormView>? formViews = getAllFormViews();
      if (formViews is null)
      {
        return result.ToString();
      }

      foreach (FormView formView in formViews)
      {
        if (result.Length > 0)
        {
          result.AppendLine();
          result.Append($"    ");
        }

        string? text = UserEntryPointBase.AllObjects(null)?
          .FirstOrDefault(x => object.Equals(x.FormView, formView))?.Name ?? formView.Entity?.Name.ToFlutterCodeString() ?? "???";

        // The form view's name is emitted as a Dart comment. The text is passed through
        // ToFlutterCodeString so it can sit inside a Dart single-quoted literal.
        result.Append($$"""
          if (formViewLoid == '{{formView.Loid:D}}') {
                //{{formView.Name}}
                return '{{text.ToFlutterCodeString()}}';
              }
          """);
      }

      return result.ToString();
    }

    /// <summary>
    /// A throwaway widget is constructed just to call getMinWidth, because the generated Dart only
    /// needs the value for the view identified by formViewLoid.
    /// </summary>
    private string getCodeForFormViewWidgetGetMinWidth()
    {
      StringBuilder result = new();

      IList<FormView>? formViews = getAllFormViews();
      if (formViews is null)
      {
        return result.ToString();
      }

      foreach (FormView formView in formViews)
      {
        if (result.Length > 0)
        {
          result.AppendLine();
          result.Append($"    ");
        }

        result.Append($$"""
          if (formViewLoid == '{{formView.Loid:D}}') {
                return {{formView.GetFlutterFormWidgetClassName()}}(objectLoid: objectLoid).getMinWidth();
              }
          """);
      }

      return result.ToString();
    }

    /// <summary>
    /// This block uses the caller's existing widget object and does not build a new one, so
    /// maxWidth can be passed through.
    /// </summary>
    private string getCodeForFormViewWidgetGetMinHeight()
    {
      StringBuilder result = new();

      IList<FormView>? formViews = getAllFormViews();
      if (formViews is null)
      {
        return result.ToString();
      }

      foreach (FormView formView in formViews)
      {
        if (result.Length > 0)
        {
          result.AppendLine();
          result.Append($"    ");
        }

        string name = formView.GetFlutterFormWidgetClassName();

        // If widget is not of that form class, the cast yields null and the Dart expression falls
        // back to 0.0.
        result.Append($$"""
          if (formViewLoid == '{{formView.Loid:D}}') {
                return (widget as {{name}}?)?.getMinHeight(maxWidth) ?? 0.0;
              }
          """);
      }

      return result.ToString();
    }

    /// <summary>
    /// Collects every text that needs a measured width: the names of boolean widgets, plus the
    /// captions of behaviours that show neither an image nor an image index. It emits one
    /// addTextWidth call per text.
    /// </summary>
    private string getCodeForFormViewWidgetTextWidths()
    {
      StringBuilder result = new();

      IList<FormView>? formViews = getAllFormViews();
      List<FormViewWidget>? formViewWidgets = formViews?
        .Where(x => x.Widgets is not null)
        .SelectMany(x => x.Widgets!)
        .ToList();

      IEnumerable<string>? textsOfBooleanWidgets = formViewWidgets?
        .Where(x => object.Equals(x.WidgetType, WidgetTypeBase.BooleanForBoolean))
        .Select(x => x.Name);

      IEnumerable<string>? textsOfBehaviors = formViewWidgets?
        .Select(x => x.GetFlutterBehaviorWidgetViewBehavior())
        .Where(x => x is not null && x.Image is null && !x.ImageIndex.HasValue)
        .Select(x => x!.EffectiveCaption);

      // Null texts are dropped and duplicates are removed with case-sensitive equality. The rest
      // are sorted with the default string comparer, so the generated output is stable between
      // runs. With no form views the chain stays null and an empty string is returned.
      IOrderedEnumerable<string?>? texts = textsOfBooleanWidgets?
        .Cast<string?>()
        .Concat(textsOfBehaviors ?? [])
        .Where(x => x is not null)
        .Distinct()
        .OrderBy(x => x);

      if (texts is null)
      {
        return result.ToString();
      }

      foreach (string text in texts!)
      {
        if (result.Length > 0)
        {
          result.AppendLine();
          result.Append($"    ");
        }

        result.Append($$"""
          addTextWidth(context, '{{text.ToFlutterCodeString()}}');
          """);
      }

      return result.ToString();
    }

    /// <summary>
    /// Keeps assets/images in sync with the behaviour images in the model: files named behavior_*
    /// that no behaviour expects are deleted, and every expected image is rewritten.
    /// </summary>
    private void writeBehaviorImages(int progress)
    {
      Step = progress.PercentageFrom(100);
      IncrementProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());

      string destinationFolderPath = Path.Combine(ProjectFolderPath, "assets", "images");
      Directory.CreateDirectory(destinationFolderPath);

      IList<FormView>? formViews = getAllFormViews();
      // Only images that have content are kept, which is why the later file.Content! access cannot
      // meet null.
      List<File> files = (formViews?
        .Where(x => x.Widgets is not null)
        .SelectMany(x => x.Widgets!)
        .Select(x => x.GetFlutterBehaviorWidgetViewBehavior()?.Image)
        .Where(x => x?.Content is not null)
        .Cast<File>()
        .ToList())
        ?? [];

      // File names are compared case-insensitively, so an existing file that differs only in
      // letter case is not deleted. It is then overwritten by the write loop.
      HashSet<string> expectedFileNames = files
        .Select(FormViewWidget.GetFlutterBehaviorImageFileName)
        .ToHashSet(StringComparer.OrdinalIgnoreCase);

      foreach (string existingFile in Directory.GetFiles(destinationFolderPath, "behavior_*"))
      {
        if (expectedFileNames.Contains(Path.GetFileName(existingFile)))
        {
          continue;
        }

        System.IO.File.Delete(existingFile);
      }

      foreach (File file in files)
      {
        System.IO.File.WriteAllBytes(
          Path.Combine(destinationFolderPath, FormViewWidget.GetFlutterBehaviorImageFileName(file)),
          file.Content!);
      }
    }

    /// <summary>
    /// Produces one Dart export line per form view that has an entity. Each line points at
    /// entities/&lt;entity folder&gt;/forms/&lt;form file&gt;, which is the same path
    /// createFormViewBasedClasses writes to.
    /// </summary>
    private string getCodeForAllFormViewsImports()
    {
      StringBuilder result = new();

      IList<FormView>? formViews = getAllFormViews();
      if (formViews is null)
      {
        return result.ToString();
      }

      foreach (FormView formView in formViews)
      {
        if (result.Length > 0)
        {
          result.AppendLine();
        }

        if (formView.Entity is null)
        {
          continue;
        }

        string folderName = formView.Entity.GetFlutterFolderName();
        string codeFileName = formView.GetFlutterFormWidgetFileName();

        result.Append($"export 'entities/{folderName}/forms/{codeFileName}';");
      }

      return result.ToString();
    }

    /// <summary>
    /// For each form view with an entity, the form widget and its focused-attribute widgets are
    /// generated in parallel into the entity's forms folder. The method waits for both before
    /// moving to the next view.
    /// </summary>
    private void createFormViewBasedClasses(int progress)
    {
      Step = progress.PercentageFrom(100);

      IList<FormView>? formViews = getAllFormViews();
      if (formViews is null)
      {
        return;
      }

      foreach (FormView formView in formViews)
      {
        Entity? entity = formView.Entity;
        if (entity is null)
        {
          continue;
        }

        string folderPath = Path.Combine(entitiesFolderPath, entity.GetFlutterFolderName(), "forms");
        AssureFolder(folderPath);

        Task.WaitAll(
        [
          Task.Run(() =>
          {
            IncrementProgress($"{formView.NameForSourceCode} widget");
            formView.CreateFlutterFormWidget(folderPath, DefaultFileEncoding, ReGenerateAll);
          }),
          Task.Run(() =>
          {
            IncrementProgress($"{formView.NameForSourceCode} focused attribute widget");
            createFocusedAttributeWidget(folderPath, formView, ReGenerateAll);
          })
        ]);
      }
    }

    /// <summary>
    /// Only widgets with an AttributeForFocusedRow produce a file, and each writes its own widget
    /// into the shared forms folder.
    /// </summary>
    private void createFocusedAttributeWidget(string folderPath, FormView formView, bool reGenerateAll)
    {
      List<FormViewWidget>? formViewWidgets = formView.Widgets?
        .Where(x => x.AttributeForFocusedRow is not null)
        .ToList();

      if (formViewWidgets is null)
      {
        return;
      }

      foreach (FormViewWidget formViewWidget in formViewWidgets)
      {
        formViewWidget.CreateFocuseAttributeWidget(folderPath, DefaultFileEncoding, reGenerateAll);
      }
    }

    /// <summary>
    /// Returns a new list sorted by entity technical name, then by form name; views without an
    /// entity sort first. It returns null, not an empty list, when the model has no collection, and
    /// callers use that to skip their work.
    /// </summary>
    private IList<FormView>? getAllFormViews()
    {
      IList<FormView>? formViews = FormViewBase.AllObjects(null);
      if (formViews is null)
      {
        return null;
      }

      return
      [
        .. formViews
          .OrderBy(x => x.Entity?.TechnicalName)
          .ThenBy(x => x.Name)
      ];
    }

    /// <summary>
    /// Works like createFormViewBasedClasses, but writes a header widget and a data row widget per
    /// table view into the entity's tables folder.
    /// </summary>
    private void createTableViewBasedClasses(int progress)
    {
      Step = progress.PercentageFrom(100);

      IList<TableView>? tableViews = getAllTableViews();
      if (tableViews is null)
      {
        return;
      }

      foreach (TableView tableView in tableViews)
      {
        Entity? entity = tableView.Entity;
        if (entity is null)
        {
          continue;
        }

        string folderPath = Path.Combine(entitiesFolderPath, entity.GetFlutterFolderName(), "tables");
        AssureFolder(folderPath);

        Task.WaitAll(
        [
          Task.Run(() =>
          {
            IncrementProgress($"{tableView.Name} header");
            tableView.CreateFlutterHeaderWidgetClass(folderPath, DefaultFileEncoding, ReGenerateAll);
          }),
          Task.Run(() =>
          {
            IncrementProgress($"{tableView.Name} data row");
            tableView.CreateFlutterDataRowWidgetClass(folderPath, DefaultFileEncoding, ReGenerateAll);
          })
        ]);
      }
    }

    /// <summary>
    /// Has the same ordering and null rule as getAllFormViews, so generated output and progress
    /// messages appear in a stable order.
    /// </summary>
    private IList<TableView>? getAllTableViews()
    {
      IList<TableView>? tableViews = TableViewBase.AllObjects(null);
      if (tableViews is null)
      {
        return null;
      }

      return
      [
        .. tableViews
          .OrderBy(x => x.Entity?.TechnicalName)
          .ThenBy(x => x.Name)
      ];
    }

    /// <summary>
    /// Writes the model, service and notifier classes for each entity into its Flutter folder. The
    /// three run in parallel, and all three finish before the next entity starts.
    /// </summary>
    private void createEntityBasedClasses(int progress)
    {
      Step = progress.PercentageFrom(100);

      IList<Entity>? entities = getAllEntities();
      if (entities is null)
      {
        return;
      }

      foreach (Entity entity in entities)
      {
        string folderPath = Path.Combine(entitiesFolderPath, entity.GetFlutterFolderName());
        AssureFolder(folderPath);

        Task.WaitAll(
        [
          Task.Run(() =>
          {
            IncrementProgress($"{entity.TechnicalName} model");
            entity.CreateFlutterModelClass(folderPath, DefaultFileEncoding, ReGenerateAll);
          }),
          Task.Run(() =>
          {
            IncrementProgress($"{entity.TechnicalName} service");
            entity.CreateFlutterServiceClass(folderPath, DefaultFileEncoding, ReGenerateAll);
          }),
          Task.Run(() =>
          {
            IncrementProgress($"{entity.TechnicalName} notifier");
            entity.CreateFlutterNotifierClass(folderPath, DefaultFileEncoding, ReGenerateAll);
          })
        ]);
      }
    }

    /// <summary>
    /// The sort by TechnicalName fixes the order in which entities are generated and reported.
    /// </summary>
    private IList<Entity>? getAllEntities()
    {
      IList<Entity>? entities = EntityBase.AllObjects(null);
      if (entities is null)
      {
        return null;
      }

      return
      [
        .. entities
          .OrderBy(x => x.TechnicalName)
      ];
    }

    /// <summary>
    /// Only runs when everything is regenerated. It empties lib/entities so that no file from an
    /// earlier run survives.
    /// </summary>
    private void cleanFolders(int progress)
    {
      Step = progress.PercentageFrom(100);
      IncrementProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());

      CleanFolder(entitiesFolderPath);
    }

    private void updateDependencies(int progress)
    {
      Step = progress.PercentageFrom(100);
      IncrementProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());

      ShellExecute(ProjectFolderPath, "flutter", "pub get", 0);
    }

    private void formatCode(int progress)
    {
      Step = progress.PercentageFrom(100);
      IncrementProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());

      ShellExecute(ProjectFolderPath, "dart", "format .", 0);
    }

    /// <summary>
    /// Runs after all files are written and before `flutter pub get`. The clean therefore discards
    /// build output without touching the freshly generated sources.
    /// </summary>
    private void cleanProject(int progress)
    {
      Step = progress.PercentageFrom(100);
      IncrementProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());

      ShellExecute(ProjectFolderPath, "flutter", "clean", 0);
    }

    /// <summary>
    /// Replaces all_form_views.dart with the library's copy, then rewrites the library's own
    /// solution identifier in it to this solution's lower-case technical name. The restored file's
    /// import marker can then be filled later in the run.
    /// </summary>
    private void resetAllFormViews(int progress)
    {
      Step = progress.PercentageFrom(100);
      IncrementProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());

      resetFileFromLibrary(ProjectFolderPath, "lib\\all_form_views.dart");

      string filePath = Path.Combine(ProjectFolderPath, "lib", "all_form_views.dart");

      string replacement = SourceCodeSettings.SolutionName.ToAllLowerCaseTechnicalName();
      AdjustContentInFile(
        filePath: filePath,
        oldContent: "de_ixvivia_training01",
        newContent: replacement,
        includeSubFolders: false);
    }

    /// <summary>
    /// Does the same as resetAllFormViews for form_view_widget.dart, bringing back all five markers
    /// that updateFormViewWidget replaces.
    /// </summary>
    private void resetFormViewWidget(int progress)
    {
      Step = progress.PercentageFrom(100);
      IncrementProgress(MethodBase.GetCurrentMethod()?.Name.Humanize());

      resetFileFromLibrary(ProjectFolderPath, "lib\\workspace\\form_view_widget.dart");

      string filePath = Path.Combine(ProjectFolderPath, "lib", "workspace", "form_view_widget.dart");

      string replacement = SourceCodeSettings.SolutionName.ToAllLowerCaseTechnicalName();
      AdjustContentInFile(
        filePath: filePath,
        oldContent: "de_ixvivia_training01",
        newContent: replacement,
        includeSubFolders: false);
    }

    /// <summary>
    /// Lets `flutter create` build the platform scaffolding for Windows, macOS and web. It then
    /// deletes the generated lib, test, pubspec.yaml, .gitignore and Windows icon, and copies in
    /// the library's versions. The deletions must come first so that the copy commands never merge
    /// with scaffold files.
    /// </summary>
    protected override void CreateProjectStructure()
    {
      base.CreateProjectStructure();

      // This lower-case name also becomes the folder that ProjectFolderPath points at, because the
      // scaffold is created inside SolutionFolderPath.
      string? projectName = Application.GetProjectnameAllLowerCase();

      ShellExecute(SolutionFolderPath, "flutter", "create --platforms=windows,macos,web " + projectName, 0);

      ShellExecute(ProjectFolderPath, "rmdir", "/s /q lib", 0);
      ShellExecute(ProjectFolderPath, "rmdir", "/s /q test", 0);
      ShellExecute(ProjectFolderPath, "del", "pubspec.yaml", 0);
      ShellExecute(ProjectFolderPath, "del", @"windows\runner\resources\app_icon.ico", 0);
      ShellExecute(ProjectFolderPath, "del", ".gitignore", 0);

      ShellExecute(ProjectFolderPath, "robocopy", "\"" + FlutterProjectLibraryPath + @"\assets"" .\assets /E", 1);
      ShellExecute(ProjectFolderPath, "robocopy", "\"" + FlutterProjectLibraryPath + @"\icon"" .\icon /E", 1);
      ShellExecute(ProjectFolderPath, "robocopy", "\"" + FlutterProjectLibraryPath + @"\lib"" .\lib /E", 1);
      ShellExecute(ProjectFolderPath, "copy", "\"" + FlutterProjectLibraryPath + @"\pubspec.yaml"" .", 0);
      ShellExecute(ProjectFolderPath, "copy", "\"" + FlutterProjectLibraryPath + @"\flutter_launcher_icons.yaml"" .", 0);
      ShellExecute(ProjectFolderPath, "copy", "\"" + FlutterProjectLibraryPath + @"\.gitignore"" .", 0);
      ShellExecute(ProjectFolderPath, "copy", "\"" + FlutterProjectLibraryPath + @"\icon\app_icon.ico"" windows\runner\resources\app_icon.ico", 0);

      // Runs only after the copies, because the identifiers it rewrites live in the files just
      // taken from the library.
      adjustFileContents();
    }

    /// <summary>
    /// Replacements only touch files directly in the project folder. The order matters: the
    /// lower-case and dotted solution identifiers are replaced before the shorter display token. If
    /// that token went first, it would break the dotted name, which contains it.
    /// </summary>
    private void adjustFileContents()
    {
      AdjustContentInFolder(
        folderPath: ProjectFolderPath,
        oldContent: "de_ixvivia_training01",
        newContent: SourceCodeSettings.SolutionName.ToAllLowerCaseTechnicalName(),
        includeSubFolders: false);

      AdjustContentInFolder(
        folderPath: ProjectFolderPath,
        oldContent: "de.ixvivia.Training01",
        newContent: SourceCodeSettings.SolutionName,
        includeSubFolders: false);

      AdjustContentInFolder(
        folderPath: ProjectFolderPath,
        oldContent: "Training01",
        newContent: SourceCodeSettings.SolutionDisplayName,
        includeSubFolders: false);

      // Rewrites identifiers in the Windows resource script. The company identifier becomes a
      // fixed value, and the product identifier becomes Application.DatabaseName.
      string runnerRcFileName = Path.Combine(ProjectFolderPath, "windows", "runner", "Runner.rc");
      AdjustContentInFile(
        filePath: runnerRcFileName,
        oldContent: "com.example",
        newContent: "vendor.example",
        includeSubFolders: false);
      AdjustContentInFile(
        filePath: runnerRcFileName,
        oldContent: "flutter_app_main",
        newContent: Application.DatabaseName,
        includeSubFolders: false);
    }

    /// <summary>
    /// The relative path uses backslashes because it is handed to the shell del and copy commands
    /// as is. It is resolved against both folderPath and the library root.
    /// </summary>
    private void resetFileFromLibrary(string folderPath, string relativeFilePath)
    {
      ShellExecute(folderPath, "del", relativeFilePath, 0);
      ShellExecute(folderPath, "copy", $@"""{FlutterProjectLibraryPath}\{relativeFilePath}"" {relativeFilePath}", 0);
    }

    private string? flutterProjectLibraryPath;
    /// <summary>
    /// Computed lazily and cached. The first read downloads and extracts the library, and later
    /// reads return the same folder without downloading again.
    /// </summary>
    public string FlutterProjectLibraryPath
    {
      get
      {
        if (!string.IsNullOrEmpty(flutterProjectLibraryPath))
        {
          return flutterProjectLibraryPath;
        }

        flutterProjectLibraryPath = getFlutterProjectLibrary();

        return flutterProjectLibraryPath;
      }
    }

    /// <summary>
    /// Extracts into a fixed subfolder of the temp directory, which is wiped first so no files from
    /// an earlier extraction remain. The zip is deleted once tar has unpacked it.
    /// </summary>
    private string getFlutterProjectLibrary()
    {
      string zipFileName = downloadFlutterProjectLibrary();
      string result = Path.Combine(Path.GetTempPath(), "FlutterProjectLibrary");

      if (Directory.Exists(result))
      {
        Directory.Delete(result, true);
      }

      Directory.CreateDirectory(result);

      // UNZIP
      ShellExecute(result, "tar", $"-xf \"{zipFileName}\"", 0);

      System.IO.File.Delete(zipFileName);

      return result;
    }

    /// <summary>
    /// Downloads the library zip synchronously into a new temporary .zip file and returns its path.
    /// A non-success HTTP status throws before anything is written.
    /// </summary>
    private static string downloadFlutterProjectLibrary()
    {
      string url = @"https://downloads.example/SolutionManager/Prod/FlutterProjectLibrary.zip";

      string? result = PathExtension.GetTempFileName(".zip");
      if (string.IsNullOrEmpty(result))
      {
        throw new Exception("failed to create temporary file.");
      }

      using HttpClient httpClient = new();
      using HttpResponseMessage response = httpClient.GetAsync(url).Result;

      response.EnsureSuccessStatusCode();

      using var fileStream = new FileStream(result, FileMode.Create, FileAccess.Write);
      response.Content.CopyToAsync(fileStream).Wait();

      return result;
    }

    /// <summary>
    /// Generated files are written as UTF-8 without a byte order mark. This overrides whatever
    /// encoding the base method set.
    /// </summary>
    protected override void SetDefaultFileEncoding()
    {
      base.SetDefaultFileEncoding();
      DefaultFileEncoding = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false);
    }
  }
}
