/*
 * Generates the Blazor form pages of an application project from its entities' form views.
 * Generate applies the accent colours to default.css, copies the user entry point images, writes
 * the shared Forms/EmbeddedFormViewWidget.razor, and then writes a .razor, .razor.cs and
 * .razor.css file per form view under Forms/<entity>. The markup for one form is built in the
 * widgetsContent buffer by a small state machine. The indentation level and the row, tab-group and
 * trailing-widget flags record which HTML table elements and Blazor tabs are open, and each start
 * method that raises the level has an end method that lowers it by the same amount.
 * generateRazorViewFile resets that state for every form view, so one instance generates forms one
 * after another and holds per-form state while doing so.
 */
using System.ComponentModel;
using System.Text;
using System.Web;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Properties;
using de.ixvivia.Charis.Tools;
using File = System.IO.File;

namespace de.ixvivia.Charis.Objects.CodeGenerator
{
  public class BlazorWebAppGenerator
  {
    /// <summary>
    /// Both step counters feed only the progress percentage passed to the optional
    /// BackgroundWorker; Generate returns currentGenerateStep.
    /// </summary>
    private int maxGenerateSteps;
    private int currentGenerateStep;
    /// <summary>
    /// With a null application, Generate and the methods that read it do nothing.
    /// </summary>
    private readonly Application? application;
    private readonly BackgroundWorker? worker;

    /// <summary>
    /// Collects the widget markup of the form being generated, which is spliced into the .razor
    /// template; a fresh builder is created for every form view.
    /// </summary>
    private StringBuilder widgetsContent;

    /// <summary>
    /// Level for the next emitted line. Every element opened through a start step increments it
    /// after writing, and every close decrements it before writing, so a balanced form returns to
    /// the starting value of 4.
    /// </summary>
    private int indentationLevel;
    /// <summary>
    /// Stays true until the first widget row is closed; while set, container cells get the
    /// firstWidgetContainer class instead of widgetContainer.
    /// </summary>
    private bool firstWidgetRow;
    /// <summary>
    /// True while a &lt;tr&gt; opened by startWidgetRow is still open; addWidget needs it to decide
    /// whether an adjacent widget can join the current row.
    /// </summary>
    private bool insideWidgetRow;
    /// <summary>
    /// True between startTabGroup and endTabGroup; further tab widgets marked adjacent become pages
    /// of that group.
    /// </summary>
    private bool insideTabGroup;
    /// <summary>
    /// True once the current row has opened its wide cell with a nested table and row. Later
    /// widgets in the row add their cells to that nested row, and endWidgetRow must close the
    /// nested row and table before the outer cell.
    /// </summary>
    private bool insideTrailingWidgets;

    /// <summary>
    /// worker may be null, in which case no progress is reported.
    /// </summary>
    public BlazorWebAppGenerator(Application? application, BackgroundWorker? worker, int maxGenerateSteps, int currentGenerateStep)
    {
      this.maxGenerateSteps = maxGenerateSteps;
      this.currentGenerateStep = currentGenerateStep;
      this.application = application;
      this.worker = worker;
      widgetsContent = new StringBuilder();
    }

    /// <summary>
    /// The embedded widget file is written straight into Forms, before any Forms/&lt;entity&gt;
    /// folder is created here, so the project folder must already contain Forms when this runs.
    /// </summary>
    public int Generate()
    {
      if (application == null)
      {
        return currentGenerateStep;
      }

      worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"Blazor WebApp project for \"{application.Name}\"");
      var projectName = application.GetProjectname();
      var folderPath = application.GetProjectFolderPath();
      applyAccentColors(folderPath);
      copyUserEntryPointImages(folderPath);
      generateEmbeddedFormViewWidget(projectName, folderPath);
      generateForms(projectName, folderPath);

      return currentGenerateStep;
    }

    /// <summary>
    /// A project without wwwroot/css/default.css is left untouched.
    /// </summary>
    private void applyAccentColors(string baseFolder)
    {
      if (application == null) return;

      var cssFile = Path.Combine(baseFolder, "wwwroot", "css", "default.css");

      if (!File.Exists(cssFile)) return;

      // Each call passes the custom property prefix and ";" as the bounds of the value to replace
      // with the application's colour.
      FileContentHelper.ReplaceContent(cssFile, "--accent-color1: ", ";", application.GetAccentColor1Css());
      FileContentHelper.ReplaceContent(cssFile, "--accent-color2: ", ";", application.GetAccentColor2Css());
    }

    /// <summary>
    /// For each entity that has form views, the entity's Forms subfolder is ensured before its
    /// files are written. Form views with NoCodeGeneration set are reported in the progress but
    /// produce no files and no image copies.
    /// </summary>
    private void generateForms(string? projectName, string baseFolder)
    {
      if (application == null) return;

      var entities = EntityBase.AllObjects();

      if (entities is not { Count: > 0 })
      {
        return;
      }

      foreach (var entity in entities)
      {
        var formViews = entity.FormViews;
        if (formViews is not {Count: > 0})
        {
          continue;
        }

        worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"generating {application.Type?.Name}, " +
                                                                                     $"entity \"{entity.Name}\"");
        assureFolder(baseFolder, entity.TechnicalName);

        foreach (var formView in formViews)
        {
          worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"generating {application.Type?.Name}, " +
                                                                                       $"entity \"{entity.Name}\", " +
                                                                                       $"form view \"{formView.Fullname}\"");
          if (formView.NoCodeGeneration == true)
          {
            continue;
          }

          // The three files share this name, so the .razor component, its partial class in
          // .razor.cs and its scoped .razor.css pair up by file name.
          var name = formView.Fullname?.TechnicalName();
          generateRazorViewFile(projectName, baseFolder, formView);
          generateRazorCodeFile(projectName, baseFolder, entity.TechnicalName, name!);
          generateRazorCssFile(baseFolder, entity.TechnicalName, name!);
          copyImages(baseFolder, formView);
        }
      }
    }

    /// <summary>
    /// Throws when the entity has no technical name, because that name is both the subfolder and
    /// the namespace segment of the generated class.
    /// </summary>
    private void generateRazorViewFile(string? projectName, string baseFolder, FormViewBase formView)
    {
      if (formView?.Entity == null) return;
      var name = formView.Fullname?.TechnicalName();
      var subfolder = formView.Entity.TechnicalName;

      if (string.IsNullOrEmpty(subfolder))
      {
        throw new Exception($"entity {formView.Entity.ToIdString()} has no technical name");
      }

      // Resets all layout state, since the fields still hold the closing state of the previous
      // form view.
      widgetsContent = new StringBuilder();
      indentationLevel = 4;
      firstWidgetRow = true;
      insideWidgetRow = false;
      insideTabGroup = false;
      insideTrailingWidgets = false;

      // A form view with null Widgets produces an empty block inside the Data != null check.
      if (formView.Widgets != null)
      {
        startForm();
        foreach (var widget in formView.Widgets)
        {
          addWidget(projectName, widget);
        }

        // The tab group is nested inside the current row's cell, so it has to be closed before the
        // row, and the row before the outer table. Example of the levels for a form with one
        // labelled widget: the table opens at 4, the row at 5, the label cell at 6, and the widget
        // cell, nested table, row and cell go from 6 to 9. The widget is written at 10 and its
        // cell closes at 9. endWidgetRow closes </tr> at 8, </table> at 7, </td> at 6 and </tr> at
        // 5, and endForm closes </table> at 4.
        if(insideTabGroup) endTabGroup();
        if(insideWidgetRow) endWidgetRow();
        endForm();
      }

      // The $$ raw string keeps the single braces of the Razor code literal; only
      // {{widgetsContent}} is interpolated, and the builder's lines carry their own indentation.
      var fileContent = $$"""
                          @using System.Web
                          @inherits de.ixvivia.Charis.BlazorBase.Forms.FormBase
                          <div class="box">
                              @if (!IsEmbedded)
                              {
                                  <de.ixvivia.Charis.BlazorBase.Components.FormTitle.FormTitle
                                      Title="@Title"
                                      Subtitle="@Subtitle"
                                      Obj="@Data"
                                      Behaviors="@FormView?.ViewBehaviors"/>
                              }
                              <div class="@ContextBoxClass">
                                  @if (Data != null)
                                  {
                          {{widgetsContent}}
                                  }
                              </div>
                          </div>
                          """;

      // UTF8Encoding(false) writes the file without a byte order mark; an existing file is
      // overwritten.
      File.WriteAllText(Path.Combine(baseFolder, "Forms", subfolder, name + ".razor"), fileContent, new UTF8Encoding(false));
    }

    /// <summary>
    /// Writes an HTML comment naming the widget and its attribute, then the component markup at the
    /// current level; the level itself is not changed.
    /// </summary>
    private void addWidgetCore(string? projectName, FormViewWidget widget)
    {
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel)}<!-- {widget} for {widget.Attribute?.TechnicalName} -->");
      widgetsContent.AppendLine(generateWidget(indentationLevel, projectName, widget));
    }

    private void addWidget(string? projectName, FormViewWidget widget)
    {
      // Adjacency is honoured only when there is something to join: a tab widget joins an open tab
      // group, and any other widget joins an open row. Otherwise, including for the first widget of a
      // form, it starts a new row.
      if (widget.AdjacentToPredecessor == true)
      {
        if (insideTabGroup && widget.LabelAsTab == true)
        {
          addAdjacentWidget(projectName, widget);
          return;
        }

        if (insideWidgetRow && widget.LabelAsTab != true)
        {
          // The tab group is closed first, so the widget's cells go into the row, not the tabs.
          if (insideTabGroup)
          {
            endTabGroup();
          }

          addAdjacentWidget(projectName, widget);
          return;
        }
      }

      addNonAdjacentWidget(projectName, widget);
    }

    /// <summary>
    /// Every branch closes any open tab group and row and starts a new row, then picks one of three
    /// layouts: a tab page, a widget with its label above it, or a label cell beside a widget cell.
    /// </summary>
    private void addNonAdjacentWidget(string? projectName, FormViewWidget widget)
    {
      if (widget.LabelAsTab == true)
      {
        if (insideTabGroup)
        {
          endTabGroup();
        }

        if (insideWidgetRow)
        {
          endWidgetRow();
        }

        // A tab widget opens a row, then a tab group inside it, then its own page; later adjacent
        // tab widgets add pages to this group.
        startWidgetRow();
        startTabGroup(widget);
        addWidgetAsTabPage(projectName, widget);
        return;
      }

      // The label-on-top layout is also used for widgets without a name and for BooleanForBoolean
      // widgets.
      if(widget.LabelOnTop == true || string.IsNullOrEmpty(widget.Name) || Equals(widget.WidgetType, WidgetTypeBase.BooleanForBoolean))
      {
        if (insideTabGroup)
        {
          endTabGroup();
        }

        if (insideWidgetRow)
        {
          endWidgetRow();
        }

        startWidgetRow();
        addWidgetWithLabelOnTop(projectName, widget);
        return;
      }

      if (insideTabGroup)
      {
        endTabGroup();
      }

      if (insideWidgetRow)
      {
        endWidgetRow();
      }

      startWidgetRow();
      addLabelAndWidget(projectName, widget);
    }

    /// <summary>
    /// Uses the same three layouts as addNonAdjacentWidget but writes into the row or tab group
    /// that is already open, without closing anything first.
    /// </summary>
    private void addAdjacentWidget(string? projectName, FormViewWidget widget)
    {
      if (widget.LabelAsTab == true)
      {
        addWidgetAsTabPage(projectName, widget);
        return;
      }

      if (widget.LabelOnTop == true || string.IsNullOrEmpty(widget.Name) || Equals(widget.WidgetType, WidgetTypeBase.BooleanForBoolean))
      {
        addWidgetWithLabelOnTop(projectName, widget);
        return;
      }

      addLabelAndWidget(projectName, widget);
    }

    /// <summary>
    /// Wraps the widget in Tab, Content and a div; the three levels opened here are closed by
    /// endTabPage.
    /// </summary>
    private void addWidgetAsTabPage(string? projectName, FormViewWidget widget)
    {
      startTabPage(widget.Name);
      addWidgetCore(projectName, widget);
      endTabPage();
    }

    /// <summary>
    /// Writes a label cell and then a widget cell. For the first widget of a row, the widget cell
    /// is a wide container holding a nested table with one row, and the widget goes into that row's
    /// first cell. Only the innermost cell is closed here, so the nested table stays open for
    /// adjacent widgets and for endWidgetRow.
    /// </summary>
    private void addLabelAndWidget(string? projectName, FormViewWidget widget)
    {
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder labelContainer\">");
      addLabel(widget);
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");

      if (insideTrailingWidgets)
      {
        // A widget that joins the row already sits inside the nested row, so it only needs its own
        // full-width cell.
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder\" style=\"vertical-align: top; width: 100%;\">");
      }
      else
      {
        if (firstWidgetRow)
        {
          widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder firstWidgetContainer\" style=\"vertical-align: top; width: 100%;\">");
        }
        else
        {
          widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder widgetContainer\" style=\"vertical-align: top; width: 100%;\">");
        }
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<table class=\"noBorder{getFullWidthClass(widget)}\">");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<tr>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder\" style=\"vertical-align: top;\">");
        // Marks the nested table as open, so adjacent widgets append cells to it and endWidgetRow
        // closes its row and table.
        insideTrailingWidgets = true;
      }

      addWidgetCore(projectName, widget);
      // Closes only the widget cell; the container cell, nested table and nested row remain open
      // for the rest of the row.
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");
    }

    /// <summary>
    /// Gives the widget its own small table with an optional label row above the widget row. When
    /// it starts a row, it first opens a container cell spanning the label and widget columns, with
    /// a nested table, just as addLabelAndWidget does.
    /// </summary>
    private void addWidgetWithLabelOnTop(string? projectName, FormViewWidget widget)
    {
      if (insideTrailingWidgets)
      {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td colspan=\"2\" class=\"noBorder\" style=\"padding-left: 1rem; vertical-align: top;\">");
      }
      else
      {
        if (firstWidgetRow)
        {
          widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td colspan=\"2\" class=\"noBorder firstWidgetContainer\" style=\"vertical-align: top;\">");
        }
        else
        {
          widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td colspan=\"2\" class=\"noBorder widgetContainer\" style=\"vertical-align: top;\">");
        }
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<table class=\"noBorder{getFullWidthClass(widget)}\">");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<tr>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder\" style=\"vertical-align: top;\">");
        insideTrailingWidgets = true;
      }
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<table class=\"noBorder{getFullWidthClass(widget)}\">");

      // Unnamed and BooleanForBoolean widgets get no label row.
      if (!string.IsNullOrEmpty(widget.Name) && !Equals(widget.WidgetType, WidgetTypeBase.BooleanForBoolean))
      {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<tr>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder\" style=\"vertical-align: top;\">");
        addLabel(widget);
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</tr>");
      }

      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<tr>");

      if (insideTrailingWidgets)
      {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder\" style=\"vertical-align: top;\">");
      }
      else
      {
        if (firstWidgetRow)
        {
          widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder firstWidgetContainer\" style=\"vertical-align: top;\">");
        }
        else
        {
          widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder widgetContainer\" style=\"vertical-align: top;\">");
        }
      }
      // The four closes after the widget end its cell, its row, its own table and the cell that
      // holds that table; the container from a row start stays open for endWidgetRow.
      addWidgetCore(projectName, widget);
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</tr>");
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</table>");
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");
    }

    /// <summary>
    /// The leading space lets the class be appended directly after "noBorder"; null interpolates as
    /// nothing.
    /// </summary>
    private string? getFullWidthClass(FormViewWidgetBase? widget)
    {
      return widget?.UseAdditionalWidth == true ? " fullwidth" : null;
    }

    /// <summary>
    /// A single-value reference shown as a ReferenceForReferenceByID widget with a details form
    /// view gets a label that acts as a link. Its LinkTarget navigates to the details form for the
    /// referenced object and returns early when the reference is null. All other widgets get a
    /// plain WidgetLabel.
    /// </summary>
    private void addLabel(FormViewWidget widget)
    {
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel)}<!-- {widget} for {widget.Attribute?.TechnicalName} -->");
      if (widget.Attribute?.IsSingleValueReference() == true && widget.DetailsFormView != null && Equals(widget.WidgetType, WidgetTypeBase.ReferenceForReferenceByID))
      {
        // In these interpolated strings "}}" emits a single "}", which closes the generated lambda
        // body.
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel)}<de.ixvivia.Charis.BlazorBase.Components.WidgetLabel.WidgetLabel FormViewWidgetLoid=\"@(new Guid(\"{widget.Loid:D}\"))\" " + 
                                             "AsLink=\"true\" " +
                                             "LinkTarget=\"@(async () => await Task.Run(() => { " +
                                             $"if (Data?.{widget.Attribute?.TechnicalName} == null) return; " +
                                             $"AppState?.NavigateTo(GetFormView(\"{widget.DetailsFormView?.Loid:N}\"), " +
                                             $"Data?.{widget.Attribute?.TechnicalName}, " +
                                             $"\"{widget.Attribute?.ReferencedEntity?.Name}\"); }}))\"/>");
      }
      else
      {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel)}<de.ixvivia.Charis.BlazorBase.Components.WidgetLabel.WidgetLabel FormViewWidgetLoid=\"@(new Guid(\"{widget.Loid:D}\"))\"/>");
      }
    }

    private void endTabPage()
    {
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</div>");
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</Content>");
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</BlazorBootstrap.Tab>");
    }

    /// <summary>
    /// The page title is HTML-encoded because it is placed inside an attribute value.
    /// </summary>
    private void startTabPage(string name)
    {
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<BlazorBootstrap.Tab Title=\"{HttpUtility.HtmlEncode(name)}\">");
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<Content>");
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<div class=\"widgetContainer\">");
    }

    /// <summary>
    /// Closes the Tabs component, its full-width div and the cell opened by startTabGroup. When the
    /// group started the row, the nested table and row it opened are left for endWidgetRow.
    /// </summary>
    private void endTabGroup()
    {
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</BlazorBootstrap.Tabs>");
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</div>");
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");
      insideTabGroup = false;
    }

    /// <summary>
    /// If the row has no nested table yet, this opens a two-column cell with a nested table and row
    /// first, then the cell for the tabs, and sets insideTrailingWidgets. The group therefore adds
    /// six levels in that case and three otherwise, and endTabGroup removes three either way.
    /// </summary>
    private void startTabGroup(FormViewWidget widget)
    {
      if (insideTrailingWidgets)
      {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder\" style=\"vertical-align: top;\">");
      }
      else
      {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td colspan=\"2\" class=\"noBorder\" style=\"vertical-align: top;\">");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<table class=\"noBorder{getFullWidthClass(widget)}\">");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<tr>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder\" style=\"vertical-align: top;\">");
        insideTrailingWidgets = true;
      }
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<div class=\"fullwidth\">");
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<BlazorBootstrap.Tabs Style=\"margin-top: 1.0rem; clear: both;\">");
      insideTabGroup = true;
    }

    /// <summary>
    /// Clearing firstWidgetRow here means every row after the first uses the widgetContainer class.
    /// </summary>
    private void endWidgetRow()
    {
      if (insideTrailingWidgets)
      {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</tr>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</table>");

        insideTrailingWidgets = false;
      }

      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</tr>");
      insideWidgetRow = false;
      firstWidgetRow = false;
    }

    /// <summary>
    /// Resets insideTrailingWidgets so the first widget of the new row opens its own nested table.
    /// </summary>
    private void startWidgetRow()
    {
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<tr>");
      insideWidgetRow = true;
      insideTrailingWidgets = false;
    }

    private void endForm()
    {
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</table>");
    }

    /// <summary>
    /// The outermost table of the form's widgets, closed by endForm after all rows.
    /// </summary>
    private void startForm()
    {
      widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<table class=\"noBorder fullwidth\">");
    }

    /// <summary>
    /// The namespace is project.Forms.entity, the same one that generateEmbeddedFormViewWidget uses
    /// to refer to the component. For example, project Shop, entity Customer and form
    /// CustomerDetails yield Shop.Forms.Customer.CustomerDetails.
    /// </summary>
    private void generateRazorCodeFile(string? project, string baseFolder, string entityTechnicalName, string name)
    {
      var nameSpace = project + ".Forms." + entityTechnicalName;
      // Data casts the base class's Object to the entity type and is null for any other type. The
      // view file's inner div takes its class from ContextBoxClass.
      var fileContent = $$"""
                          using de.ixvivia.Charis.BlazorBase.Dialogs.LoginForm;
                          using Microsoft.AspNetCore.Components;

                          namespace {{nameSpace}}
                          {
                              public partial class {{name}}
                              {
                                  [Inject] private LoginState? LoginState { get; set; }
                                  public Objects.Objects.{{entityTechnicalName}}? Data => Object as Objects.Objects.{{entityTechnicalName}};

                                  public string ContextBoxClass => Border ? "contentBoxBorder" : "contentBox";
                              }
                          }
                          """;

      File.WriteAllText(Path.Combine(baseFolder, "Forms", entityTechnicalName, name + ".razor.cs"), fileContent, new UTF8Encoding(false));
    }

    private void generateRazorCssFile(string baseFolder, string folder, string name)
    {
      // Every form gets the same CSS content from the template resource.
      File.WriteAllText(Path.Combine(baseFolder, "Forms", folder, name + ".razor.css"), Resources.blazorWebAppCssTemplate, new UTF8Encoding(false));
    }

    /// <summary>
    /// Builds one Razor if / else if chain that selects the generated component whose form view
    /// Loid matches CurrentFormView. It ends in an else that shows a message. With no entities at
    /// all, the body is only that message.
    /// </summary>
    private void generateEmbeddedFormViewWidget(string? projectName, string folder)
    {
      var builder = new StringBuilder();
      var entities = EntityBase.AllObjects();

      if (entities is not { Count: > 0 })
      {
        builder.Append("            <p>@($\"No form found for \\\"{CurrentFormView?.Name}\\\"\")</p>");
      }
      else
      {
        foreach (var entity in entities)
        {
          var formViews = entity.FormViews;

          if (formViews is not { Count: > 0 })
          {
            continue;
          }

          var ns = projectName + ".Forms." + entity.TechnicalName;

          foreach (var formView in formViews)
          {
            // The first entry starts the chain with "@if", and each later entry is prefixed with
            // "else " to extend it.
            builder.Append(builder.Length == 0 ? "        @" : "        else ");
            builder.AppendLine($$"""
                                if (Equals(CurrentFormView?.Loid, new Guid("{{formView.Loid:D}}")))
                                {
                                    <{{ns}}.{{formView.Fullname?.TechnicalName()}}
                                        FormView="@CurrentFormView"
                                        Border="@Border"
                                        @key="@CurrentObject"
                                        Object="@CurrentObject"
                                        Title="@CurrentTitle"
                                        Subtitle="@CurrentSubtitle"
                                        ContextReadOnly="@IsReadOnly()"
                                        IsEmbedded="@IsEmbedded"/>
                                }
                                """);
          }
        }

        // Closes the chain with the fallback shown when no form view id matches.
        builder.Append("""
                               else
                               {
                                   <p class="missingFormView">@($"No form found for \"{CurrentFormView?.Name}\"")</p>
                               }
                       """);
      }

      var fileContent = $$"""
                          @inherits de.ixvivia.Charis.BlazorBase.Widgets.WidgetBase
                          <div style="@WidgetStyle" class="box">
                              <de.ixvivia.Charis.BlazorBase.Components.ToolbuttonBar.ToolbuttonBar
                                  OwnerForm="@OwnerForm"
                                  Label="@Label"/>
                              <div style="@ControlStyle">
                          {{builder}}
                              </div>
                          </div>
                          """;

      File.WriteAllText(Path.Combine(folder, "Forms", "EmbeddedFormViewWidget.razor"), fileContent, new UTF8Encoding(false));
    }

    /// <summary>
    /// Returns the markup for one widget component. Each optional parameter is either null or a
    /// string starting with a newline and the next indentation, so concatenation simply drops
    /// absent parameters. The branches are tested in order: specific widget types first, then the
    /// cases without a widget type, then any type with a Razor component name, and finally a
    /// placeholder text.
    /// </summary>
    private string? generateWidget(int indentationLevel, string? projectName, FormViewWidget? widget)
    {
      if (widget == null)
      {
        return null;
      }

      var newLine = Environment.NewLine;
      var indentation = SourceCodeSettings.GetIndetation(indentationLevel);
      var nextIndentation = SourceCodeSettings.GetIndetation(indentationLevel + 1);
      var componentName = widget.WidgetType?.GetRazorComponentName();
      var variableName = widget.Attribute?.TechnicalName;
      var ownerForm = $"{newLine}{nextIndentation}OwnerForm=\"@this\"";
      var formViewLoid = $"{newLine}{nextIndentation}FormViewWidgetLoid=\"@(new Guid(\"{widget.Loid:D}\"))\"";
      var fixedSize = widget.UseAdditionalHeight == true ? $"{newLine}{nextIndentation}AdditionalClasses=\"fullHeightWidget\"" : $"{newLine}{nextIndentation}AdditionalClasses=\"fixedHeightWidget\"";
      var adjacent = widget.AdjacentToPredecessor == true ? $"{newLine}{nextIndentation}Adjacent=\"true\"" : null;
      // A widget without a name gets a label of a single non-breaking space (\x00a0); the name is
      // HTML-encoded otherwise.
      var label = string.IsNullOrEmpty(widget.Name) ? $"{newLine}{nextIndentation}Label=\"@(\"\\x00a0\")\""  : $"{newLine}{nextIndentation}Label=\"{HttpUtility.HtmlEncode(widget.Name)}\"";
      // Unlike label, labelString is left out for unnamed widgets and for tab widgets, whose name
      // is already the tab title.
      var labelString = !string.IsNullOrEmpty(widget.Name) && widget.LabelAsTab != true ? label : null;
      var border = widget.LabelAsTab != true && widget.NoBorder != true ? $"{newLine}{nextIndentation}Border=\"true\"" : null;
      var width = !widget.Width.HasValue ? null : $"{newLine}{nextIndentation}Width=\"{widget.Width}\"";
      var height = !widget.Height.HasValue ? null : $"{newLine}{nextIndentation}Height=\"{widget.Height}\"";
      var rows = !widget.Rows.HasValue ? null : $"{newLine}{nextIndentation}Rows=\"{widget.Rows}\"";
      var formatString = string.IsNullOrEmpty(widget.FormatString) ? null : $"{newLine}{nextIndentation}FormatString=\"{HttpUtility.HtmlEncode(widget.FormatString)}\"";

      // Options are passed only to ReferenceForReferenceByID widgets whose attribute names an
      // allowed-values attribute.
      var referenceOptions = !Equals(WidgetTypeBase.ReferenceForReferenceByID, widget.WidgetType) || widget.Attribute?.AllowedValuesAttribute == null ? null : $"{newLine}{nextIndentation}Options=\"@Data.{widget.Attribute.AllowedValuesAttribute.TechnicalName}\"";

      // Computed attributes (RunCodeForValue) and read-only widgets are bound by Value to the
      // attribute property; all others are bound by Data to the v_-prefixed property.
      var dataBinding = widget.Attribute is { RunCodeForValue: true } || widget.IsReadOnly()
        ? $"{newLine}{nextIndentation}Value=\"@Data.{widget.Attribute?.TechnicalName}\""
        : $"{newLine}{nextIndentation}Data=\"@Data.v_{widget.Attribute?.TechnicalName}\"";

      var contextReadOnly = $"{newLine}{nextIndentation}ContextReadOnly=\"@IsReadOnly()\"";

      if (Equals(WidgetTypeBase.ImageURLForURL, widget.WidgetType))
      {
        var parameters = $"{ownerForm}{formViewLoid}{fixedSize}{adjacent}{width}{height}{dataBinding}{contextReadOnly}";
        return indentation + "<de.ixvivia.Charis.BlazorBase.Widgets.ImageUrlWidget.ImageUrlWidget " + parameters + "/>";
      }

      if (Equals(WidgetTypeBase.LabelForString, widget.WidgetType))
      {
        var languageSpecific = $"Data=\"@Data.GetLanguageString(\"{variableName}\", LoginState?.GetLanguage())\"";
        var parameters = $"{ownerForm}{formViewLoid}{fixedSize}{adjacent}{width}{height}{contextReadOnly}";
        return $"{indentation}<{componentName}{parameters}{newLine}{nextIndentation}{languageSpecific}" + "/>";
      }
      
      if (Equals(WidgetTypeBase.ReferenceForReferenceByID, widget.WidgetType))
      {
        // For references the binding depends only on RunCodeForValue, so a read-only reference
        // widget still binds through Data.
        dataBinding = widget.Attribute is { RunCodeForValue: true }
          ? $"{newLine}{nextIndentation}Value=\"@Data.{widget.Attribute?.TechnicalName}\""
          : $"{newLine}{nextIndentation}Data=\"@Data.v_{widget.Attribute?.TechnicalName}\"";

        var parameters = $"{ownerForm}{formViewLoid}{fixedSize}{adjacent}{label}{width}{height}{rows}{formatString}{referenceOptions}{dataBinding}{contextReadOnly}";
        return indentation + "<" + componentName + parameters + "/>";
      }

      if (Equals(WidgetTypeBase.ReferencesForReferenceByID, widget.WidgetType))
      {
        var parameters = $"{ownerForm}{formViewLoid}{adjacent}{labelString}{contextReadOnly}";
        var code = $"<{componentName}{parameters}{newLine}{nextIndentation}Data=\"Data.{variableName}\"" + "/>";
        // Both branches contain the same markup. A null list makes "null % 2 == 0" false, so it
        // takes the else branch.
        return 
          $$"""
            {{indentation}}@if (Data.{{variableName}}?.Count % 2 == 0)
            {{indentation}}{
            {{nextIndentation}}{{code}}
            {{indentation}}}
            {{indentation}}else
            {{indentation}}{
            {{nextIndentation}}{{code}}
            {{indentation}}}
            """;
      }

      if (Equals(WidgetTypeBase.CheckboxGroupForReferenceByID, widget.WidgetType))
      {
        var parameters = $"{ownerForm}{formViewLoid}{adjacent}{labelString}{contextReadOnly}";
        var code = $"<{componentName}" +
                   $"{newLine}{nextIndentation}T1=\"@{widget.Attribute?.ReferencedEntity?.CodeType}\"" +
                   $"{newLine}{nextIndentation}T2=\"@{widget.TargetAttribute?.ReferencedEntity?.CodeType}\"" +
                   $"{parameters}{newLine}{nextIndentation}Data=\"Data.{variableName}\"" + "/>";
        return 
          $$"""
            {{indentation}}@if (Data.{{variableName}}?.Count % 2 == 0)
            {{indentation}}{
            {{nextIndentation}}{{code}}
            {{indentation}}}
            {{indentation}}else
            {{indentation}}{
            {{nextIndentation}}{{code}}
            {{indentation}}}
            """;
      }

      // Without a details form view, this widget type falls through to the generic component
      // branch.
      if (Equals(WidgetTypeBase.EmbeddedFormViewForReferenceByID, widget.WidgetType) && widget.DetailsFormView != null)
      {
        var parameters = $"{ownerForm}{formViewLoid}{adjacent}{labelString}{border}{contextReadOnly}";
        var ns = projectName + ".Forms";
        return $"{indentation}<{ns}.EmbeddedFormViewWidget{parameters}{newLine}{nextIndentation}" +
               $"CurrentFormViewLoid=\"{widget.DetailsFormView?.Loid:D}\"{newLine}{nextIndentation}" +
               $"CurrentObject=\"@Data.{widget.Attribute?.TechnicalName}\"{newLine}{nextIndentation}" +
               $"IsEmbedded=\"true\"" + "/>";
      }

      // With no widget type but an embedded form view, the embedded widget renders that form over
      // the same Data object rather than over a referenced one.
      if (widget.WidgetType == null && widget.EmbeddedFormView != null)
      {
        var parameters = $"{ownerForm}{formViewLoid}{adjacent}{labelString}{border}{contextReadOnly}";
        var ns = projectName + ".Forms";
        return $"{indentation}<{ns}.EmbeddedFormViewWidget{parameters}{newLine}{nextIndentation}" +
               $"CurrentFormViewLoid=\"{widget.EmbeddedFormView?.Loid:D}\"{newLine}{nextIndentation}" +
               $"CurrentObject=\"@Data\"" + "/>";
      }

      // A widget with neither a type nor a details form view becomes an EmptyWidget placeholder
      // with size parameters.
      if (widget.WidgetType == null && widget.DetailsFormView == null)
      {
        var parameters = $"{ownerForm}{formViewLoid}{fixedSize}{adjacent}{width}{height}{contextReadOnly}";
        return indentation + "<de.ixvivia.Charis.BlazorBase.Widgets.EmptyWidget.EmptyWidget" + parameters + "/>";
      }

      if (!string.IsNullOrEmpty(componentName))
      {
        var parameters = $"{ownerForm}{formViewLoid}{fixedSize}{adjacent}{label}{width}{height}{rows}{formatString}{referenceOptions}{dataBinding}{contextReadOnly}";
        return indentation + "<" + componentName + parameters + "/>";
      }

      // Reached when no component name is known, for example with no widget type but a details
      // form view; the name and type are shown as text.
      return $"{indentation}<p class=\"widgetLabel\">{widget.Name}</p>{newLine}{indentation}<p class=\"missingWidget\">[{widget.WidgetType}]</p>";
    }

    private static void copyUserEntryPointImages(string folderPath)
    {
      var userEntryPoints = UserEntryPointBase.AllObjects();

      if (userEntryPoints != null)
      {
        copyImages(folderPath, userEntryPoints.Select(x => x.Image).ToList());
      }
    }

    /// <summary>
    /// Collects the images of the form's view behaviors and of their behaviors, then does the same
    /// for the view behaviors of every widget.
    /// </summary>
    private static void copyImages(string folderPath, FormView? formView)
    {
      if (formView == null)
      {
        return;
      }

      copyImages(folderPath, formView.ViewBehaviors.Select(x => x.Image).ToList());
      copyImages(folderPath, formView.ViewBehaviors.Select(x => x.Behavior?.Image).ToList());
      copyImages(folderPath, formView.Widgets?.SelectMany(x => x.ViewBehaviors).Select(x => x.Image).ToList());
      copyImages(folderPath, formView.Widgets?.SelectMany(x => x.ViewBehaviors).Select(x => x.Behavior?.Image).ToList());
    }

    /// <summary>
    /// Null entries and a null list are skipped. Each image is written to wwwroot/images under its
    /// Loid plus its extension, so one image used in several places always gets the same file name.
    /// </summary>
    private static void copyImages(string folderPath, IList<Objects.File>? images)
    {
      if (images == null)
      {
        return;
      }

      foreach (var file in images)
      {
        if (file == null)
        {
          continue;
        }

        var fileName = $"{file.Loid}{file.Extension}";
        var imageFolderPath = Path.Combine(folderPath, "wwwroot", "images");

        file.GetLocalCopy(imageFolderPath, fileName);
      }
    }

    /// <summary>
    /// Directory.CreateDirectory also creates any missing parents, including Forms itself.
    /// </summary>
    private void assureFolder(string baseFolder, string name)
    {
      var folder = Path.Combine(baseFolder, "Forms", name);

      if (Directory.Exists(folder))
      {
        return;
      }

      Directory.CreateDirectory(folder);
    }
  }
}
