/*
 * Generates the Blazor front end of an application's project. It patches the accent colours in the
 * default stylesheet and copies images from user entry points and view behaviours into
 * wwwroot/images. It writes one EmbeddedFormViewWidget.razor that switches between form views, and
 * a .razor, .razor.cs and .razor.css file for each generated form view under Forms/<entity>. Form
 * markup comes from a small state machine: generateRazorViewFile resets a shared builder, an
 * indentation level and four layout flags, then passes every widget to addWidget, whose start and
 * end helpers open and close table rows, nested trailing-widget tables and tab groups. Each opened
 * tag raises indentationLevel by one and each closed tag lowers it by one. Progress goes to the
 * optional BackgroundWorker as currentGenerateStep expressed as a percentage of maxGenerateSteps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Properties;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

/// <summary>
/// Keeps per-form layout state in instance fields shared by the private helpers, so an instance
/// builds one form's markup at a time.
/// </summary>
public class BlazorWebAppGenerator
{
    #region public
    /// <summary>
    /// The worker may be null, because every progress report goes through the null-conditional
    /// operator; the two step values only feed the percentage passed to it.
    /// </summary>
    public BlazorWebAppGenerator(Application application, BackgroundWorker worker, int maxGenerateSteps, int currentGenerateStep)
    {
        this.application = application;
        this.worker = worker;
        this.maxGenerateSteps = maxGenerateSteps;
        this.currentGenerateStep = currentGenerateStep;
    }

    /// <summary>
    /// Returns the step value it was constructed with, unchanged. A null application returns at
    /// once without writing anything. Otherwise the stylesheet is patched, images are copied, the
    /// embedded switch widget is written and then the form files.
    /// </summary>
    public int Generate()
    {
        if (application == null) return currentGenerateStep;
        worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"Blazor WebApp project for \"{application.Name}\"");
        string projectName = application.GetProjectname();
        string folder = application.GetProjectFoldername();
        applyAccentColors(folder);
        copyUserEntryPointImages(folder);
        // The switch widget refers to each form component as <project>.Forms.<entity>.<form
        // technical name>, the same namespace and class name that generateForms gives the form
        // files.
        generateEmbeddedFormViewWidget(projectName, folder);
        generateForms(projectName, folder);
        return currentGenerateStep;
    }
    #endregion
    #region private
    /// <summary>
    /// Leaves the project untouched when wwwroot/css/default.css does not exist. Each custom
    /// property is located by its "--accent-colorN: " prefix and the ';' that ends it, and is
    /// handed the application's CSS colour value.
    /// </summary>
    private void applyAccentColors(string baseFolder)
    {
        string cssFile = Path.Combine(baseFolder, "wwwroot", "css", "default.css");
        if (!File.Exists(cssFile)) return;
        FileContentHelper.ReplaceContent(cssFile, "--accent-color1: ", ";", application.GetAccentColor1Css());
        FileContentHelper.ReplaceContent(cssFile, "--accent-color2: ", ";", application.GetAccentColor2Css());
    }

    private void generateForms(string projectName, string folderPath)
    {
        var entities = EntityBase.AllObjects();
        // A null or empty entity list writes no form files.
        if (entities == null || !entities.Any()) return;
        foreach (var entity in entities)
        {
            var formViews = entity.FormViews;
            if (formViews == null || !formViews.Any()) continue;
            worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"application project for \"{application.Name}\", " +
                                                                                         $"entity \"{entity.Name}\"");
            // The entity folder is created before any of its files are written, once per entity
            // with form views, even when every one of its views is later skipped.
            assureFolder(folderPath, entity.TechnicalName);
            foreach (var formView in formViews)
            {
                worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"application project for \"{application.Name}\", " +
                                                                                             $"entity \"{entity.Name}\", " +
                                                                                             $"form view \"{formView.Fullname}\"");
                // Progress is reported before this check, so skipped views still appear in the
                // progress text.
                if (formView.NoCodeGeneration.GetValueOrDefault()) continue;
                // The .razor, .razor.cs and .razor.css files share this base name, so the partial
                // class and the isolated stylesheet pair with the markup file.
                var baseName = formView.Fullname?.TechnicalName();
                generateRazorViewFile(projectName, folderPath, formView);
                generateRazorCodeFile(projectName, folderPath, entity.TechnicalName, baseName);
                generateRazorCssFile(folderPath, entity.TechnicalName, baseName);
                copyImages(folderPath, formView);
            }
        }
    }

    /// <summary>
    /// Returns without writing when the form view or its entity is null. Throws when the entity has
    /// no technical name, because that name is both the folder and part of the generated namespace.
    /// </summary>
    private void generateRazorViewFile(string projectName, string baseFolder, FormViewBase formView)
    {
        if (formView?.Entity == null) return;
        var baseName = formView.Fullname?.TechnicalName();
        var entityTechnicalName = formView.Entity.TechnicalName;
        if (string.IsNullOrEmpty(entityTechnicalName)) throw new Exception("entity " + formView.Entity.ToIdString() + " has no technical name");
        // All layout state is shared by the helper methods, so it is reset here for every form;
        // level 4 is the starting indentation of the widget markup.
        widgetsContent = new StringBuilder();
        indentationLevel = 4;
        firstWidgetRow = true;
        insideWidgetRow = false;
        insideTabGroup = false;
        insideTrailingWidgets = false;
        // With no widget list, the widget block stays empty and the file is still written with
        // only the title and the box.
        if (formView.Widgets != null)
        {
            startForm();
            foreach (var widget in formView.Widgets)
            {
                addWidget(projectName, widget);
            }
            // Closing order matters: a tab group sits inside a cell of the current row, so it is
            // closed before the row, and the row before the form table.
            if (insideTabGroup) endTabGroup();
            if (insideWidgetRow) endWidgetRow();
            endForm();
        }

        // The generated component inherits FormBase. Data and ContextBoxClass come from the
        // partial class written by generateRazorCodeFile. The title is rendered only when the form
        // is not embedded, and the widgets only once Data is non-null.
        string content =
            $"@using System.Web\r\n" +
            $"@inherits de.ixvivia.Charis.BlazorBase.Forms.FormBase\r\n" +
            $"<div class=\"box\">\r\n" +
            $"    @if (!IsEmbedded)\r\n" +
            $"    {{\r\n" +
            $"        <de.ixvivia.Charis.BlazorBase.Components.FormTitle.FormTitle\r\n" +
            $"            Title=\"@Title\"\r\n" +
            $"            Subtitle=\"@Subtitle\"\r\n" +
            $"            Obj=\"@Data\"\r\n" +
            $"            Behaviors=\"@FormView?.ViewBehaviors\"/>\r\n" +
            $"    }}\r\n" +
            $"    <div class=\"@ContextBoxClass\">\r\n" +
            $"        @if (Data != null)\r\n" +
            $"        {{\r\n" +
            $"{widgetsContent}\r\n" +
            $"        }}\r\n" +
            $"    </div>\r\n" +
            $"</div>";
        var fullFileName = Path.Combine(baseFolder, "Forms", entityTechnicalName, baseName + ".razor");
        // UTF8Encoding(false) writes UTF-8 without a byte order mark; an existing file is
        // overwritten.
        File.WriteAllText(fullFileName, content, new UTF8Encoding(false));
    }

    /// <summary>
    /// Each widget is preceded by an HTML comment naming it and its attribute, followed by
    /// generateWidget's markup at the current indentation.
    /// </summary>
    private void addWidgetCore(string projectName, FormViewWidget widget)
    {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel)}<!-- {widget.AsString} for {widget.Attribute?.TechnicalName} -->");
        widgetsContent.AppendLine(generateWidget(indentationLevel, projectName, widget));    
    }

    private void addWidget(string projectName, FormViewWidget widget)
    {
        // A widget joins the open row or tab group only when it is adjacent and there is something
        // to join: a tab widget needs an open tab group or row, any other needs an open row. Otherwise it
        // starts a new row, even when flagged adjacent.
        if (widget.AdjacentToPredecessor.GetValueOrDefault())
        {
            // With an open tab group, an adjacent tab widget adds another tab page; an adjacent
            // non-tab widget falls through to the row check, which closes the tab group before it
            // is added.
            if (insideTabGroup && widget.LabelAsTab.GetValueOrDefault())
            {
                addAdjacentWidget(projectName, widget);
                return;
            }
            if (insideWidgetRow)
            {
                if (insideTabGroup) endTabGroup();
                // An adjacent tab widget in a row without an open tab group opens a new group in
                // the current row and becomes its first tab page.
                if (widget.LabelAsTab.GetValueOrDefault()) startTabGroup(widget);
                addAdjacentWidget(projectName, widget);
                return;
            }
        }
        addNonAdjacentWidget(projectName, widget);
    }

    /// <summary>
    /// Every branch closes an open tab group before the row, because endTabGroup closes the cell
    /// the group sits in, and then starts a fresh row. The cell layout that follows is chosen by
    /// the same tests as in addAdjacentWidget.
    /// </summary>
    private void addNonAdjacentWidget(string projectName, FormViewWidget widget)
    {
        if (widget.LabelAsTab.GetValueOrDefault())
        {
            if (insideTabGroup) endTabGroup();
            if (insideWidgetRow) endWidgetRow();
            startWidgetRow();
            startTabGroup(widget);
            addWidgetAsTabPage(projectName, widget);
        }
        else if (widget.LabelOnTop.GetValueOrDefault() || string.IsNullOrEmpty(widget.Name) || Equals(widget.WidgetType, WidgetTypeBase.BooleanForBoolean))
        {
            // Labels go on top when requested, when the widget has no name, or for a boolean
            // widget. In the last two cases addWidgetWithLabelOnTop writes no label row, so the
            // widget simply spans both columns.
            if (insideTabGroup) endTabGroup();
            if (insideWidgetRow) endWidgetRow();
            startWidgetRow();
            addWidgetWithLabelOnTop(projectName, widget);
        }
        else
        {
            if (insideTabGroup) endTabGroup();
            if (insideWidgetRow) endWidgetRow();
            startWidgetRow();
            addLabelAndWidget(projectName, widget);
        }
    }

    /// <summary>
    /// Adds to the already open row or tab group without closing anything; which cell layout is
    /// used follows the same rules as addNonAdjacentWidget.
    /// </summary>
    private void addAdjacentWidget(string projectName, FormViewWidget widget)
    {
        if (widget.LabelAsTab.GetValueOrDefault())
        {
            addWidgetAsTabPage(projectName, widget);
        }
        else if (widget.LabelOnTop.GetValueOrDefault() || string.IsNullOrEmpty(widget.Name) || Equals(widget.WidgetType, WidgetTypeBase.BooleanForBoolean))
        {
            addWidgetWithLabelOnTop(projectName, widget);
        }
        else addLabelAndWidget(projectName, widget);
    }

    /// <summary>
    /// The tab page opens three tags and endTabPage closes the same three, so the indentation level
    /// is unchanged afterwards.
    /// </summary>
    private void addWidgetAsTabPage(string projectName, FormViewWidget widget)
    {
        startTabPage(widget.Name);
        addWidgetCore(projectName, widget);
        endTabPage();
    }

    /// <summary>
    /// Writes a label cell, then the widget cell. The first widget of a row also opens a container
    /// cell holding a nested table, row and cell, and sets insideTrailingWidgets, so later adjacent
    /// widgets become further cells of that nested row. Only the widget cell is closed here.
    /// Example: after startForm (level 5) and startWidgetRow (6), the first widget leaves the level
    /// at 9, each adjacent widget returns it to 9, and endWidgetRow brings it back to 5.
    /// </summary>
    private void addLabelAndWidget(string projectName, FormViewWidget widget)
    {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder labelContainer\">");
        addLabel(widget);
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");
        if (insideTrailingWidgets)
        {
            widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<td class=\"noBorder\" style=\"vertical-align: top; width: 100%;\">");
        }
        else
        {
            // Only the container of the form's first row gets firstWidgetContainer; later rows get
            // widgetContainer.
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
            insideTrailingWidgets = true;
        }
        addWidgetCore(projectName, widget);
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");
    }

    /// <summary>
    /// Spans both columns with colspan=2. As in addLabelAndWidget, the first widget of a row opens
    /// the container table and sets insideTrailingWidgets. The widget gets its own inner table: an
    /// optional label row above a widget row. The four closing tags at the end leave only the
    /// container cell, table and row open, which endWidgetRow closes later.
    /// </summary>
    private void addWidgetWithLabelOnTop(string projectName, FormViewWidget widget)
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
        // Unnamed and boolean widgets get no label row, only the widget row.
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
        addWidgetCore(projectName, widget);
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</tr>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</table>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");
    }

    /// <summary>
    /// Returns the suffix with its leading space, so "noBorder" plus " fullwidth" gives "noBorder
    /// fullwidth"; the null result interpolates as nothing and leaves "noBorder".
    /// </summary>
    private string getFullWidthClass(FormViewWidgetBase widget)
    {
        return widget?.UseAdditionalWidth.GetValueOrDefault() != true ? null : " fullwidth";
    }

    private void addLabel(FormViewWidget widget)
    {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel)}<!-- {widget.AsString} for {widget.Attribute?.TechnicalName} -->");
        // A reference shown by ID that has a details form view gets a clickable label. The
        // generated lambda returns when the referenced object is null at run time; otherwise it
        // navigates to the details form, found by its Loid in N format (32 digits, no hyphens),
        // passing the object and the referenced entity's name.
        if (widget.Attribute?.IsSingleValueReference() == true &&
            widget.DetailsFormView != null &&
            Equals(widget.WidgetType, WidgetTypeBase.ReferenceForReferenceByID))
        {
            widgetsContent.AppendLine(
                $"{SourceCodeSettings.GetIndetation(indentationLevel)}" +
                $"<de.ixvivia.Charis.BlazorBase.Components.WidgetLabel.WidgetLabel FormViewWidgetLoid=\"@(new Guid(\"{widget.Loid:D}\"))\" " +
                $"AsLink=\"true\" " +
                $"LinkTarget=\"@(async () => await Task.Run(() => {{ " +
                $"if (Data?.{widget.Attribute?.TechnicalName} == null) return; " +
                $"AppState?.NavigateTo(GetFormView(\"{widget.DetailsFormView?.Loid?.ToString("N")}\"), " +
                $"Data?.{widget.Attribute?.TechnicalName}, " +
                $"\"{widget.Attribute?.ReferencedEntity?.Name}\"); }}))\"/>");
        }
        else
        {
            // The widget's Loid is written in D format (hyphenated) as a Guid literal that the
            // label component uses to find its widget.
            widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel)}<de.ixvivia.Charis.BlazorBase.Components.WidgetLabel.WidgetLabel FormViewWidgetLoid=\"@(new Guid(\"{widget.Loid:D}\"))\"/>");
        }
    }

    /// <summary>
    /// Closes exactly the three tags opened by startTabPage, in reverse order.
    /// </summary>
    private void endTabPage()
    {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</div>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</Content>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</BlazorBootstrap.Tab>");
    }
    
    private void startTabPage(string name)
    {
        // The tab title is HTML-encoded because it is placed inside an attribute value.
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<BlazorBootstrap.Tab Title=\"{HttpUtility.HtmlEncode(name)}\">");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<Content>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<div class=\"widgetContainer\">");
    }

    /// <summary>
    /// Closes the Tabs element, its wrapper div and the cell opened by startTabGroup. The row, and
    /// the container table if startTabGroup opened it, stay open for endWidgetRow.
    /// </summary>
    private void endTabGroup()
    {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</BlazorBootstrap.Tabs>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</div>");
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(--indentationLevel)}</td>");
        insideTabGroup = false;
    }

    /// <summary>
    /// In a row that already has trailing widgets, the group becomes one more cell (three levels
    /// deeper). Otherwise it opens the two-column container cell with a nested table, row and cell
    /// and sets insideTrailingWidgets, as the first widget of a row does (six levels deeper).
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
    /// The nested row and table are closed only when trailing widgets were opened, then the
    /// container cell and the outer row. Clearing firstWidgetRow here means that every later row
    /// uses widgetContainer.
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
    /// Clearing insideTrailingWidgets makes the first widget of the new row open its own container
    /// table.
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
    /// The outermost full-width table holds every widget row; endForm closes it.
    /// </summary>
    private void startForm()
    {
        widgetsContent.AppendLine($"{SourceCodeSettings.GetIndetation(indentationLevel++)}<table class=\"noBorder fullwidth\">");
    }

    /// <summary>
    /// Writes the code-behind partial class in &lt;project&gt;.Forms.&lt;entity&gt;, the namespace
    /// the switch widget uses. Data casts the generic Object with 'as', so an object of another
    /// type gives null, and the markup's Data != null check then renders no widgets.
    /// ContextBoxClass picks the bordered box class when Border is set.
    /// </summary>
    private void generateRazorCodeFile(string project, string baseFolder, string entityTechnicalName, string name)
    {
        var nameSpace = project + ".Forms." + entityTechnicalName;
        var content =
        $"using de.ixvivia.Charis.BlazorBase.Dialogs.LoginForm;\r\n" +
        $"using Microsoft.AspNetCore.Components;\r\n" +
        $"\r\n" +
        $"namespace {nameSpace}\r\n" +
        $"{{\r\n" +
        $"    public partial class {name}\r\n" +
        $"    {{\r\n" +
        $"        [Inject] private LoginState? LoginState {{ get; set; }}\r\n" +
        $"        public Objects.Objects.{entityTechnicalName}? Data => Object as Objects.Objects.{entityTechnicalName};\r\n" +
        $"\r\n" +
        $"        public string ContextBoxClass => Border ? \"contentBoxBorder\" : \"contentBox\";\r\n" +
        $"    }}\r\n" +
        $"}}";
        string fullFileName =
            Path.
                Combine(baseFolder, "Forms", entityTechnicalName, name + ".razor.cs");
        File.WriteAllText(fullFileName, content, new UTF8Encoding(false));
    }

    private void generateRazorCssFile(string baseFolder, string folder, string name)
    {
        // Every form gets the same stylesheet template; the folder parameter is the entity's
        // technical name.
        var content = Resources.blazorWebAppCssTemplate;
        string fullFileName =
            Path.
                Combine(baseFolder, "Forms", folder, name + ".razor.css");
        File.WriteAllText(fullFileName, content, new UTF8Encoding(false));
    }

    /// <summary>
    /// Builds one if / else-if chain over every form view of every entity, each comparing
    /// CurrentFormView's Loid with that form view's Guid literal, followed by a final else that
    /// shows a missing-form message.
    /// </summary>
    private void generateEmbeddedFormViewWidget(string projectName, string folder)
    {
        var sb = new StringBuilder();
        var entities = EntityBase.AllObjects();
        if (entities != null && entities.Any())
        {
            foreach (var entity in entities)
            {
                var formViews = entity.FormViews;
                if (formViews == null || !formViews.Any()) continue;
                var ns = projectName + ".Forms." + entity.TechnicalName;
                foreach (var entityFormView in formViews)
                {
                    // The first branch begins with "@if" and every later one with "else if",
                    // chosen by whether the builder is still empty.
                    sb.Append(sb.Length == 0
                        ? $"        @"
                        : "        else ");
                    // @key bound to CurrentObject makes Blazor discard and recreate the embedded
                    // form component when the object changes, rather than reusing it.
                    sb.AppendLine($"if (Equals(CurrentFormView?.Loid, new Guid(\"{entityFormView.Loid:D}\")))\r\n" +
                                  $"        {{\r\n" +
                                  $"            <{ns}.{entityFormView.Fullname?.TechnicalName()}\r\n" +
                                  $"                FormView=\"@CurrentFormView\"\r\n" +
                                  $"                Border=\"@Border\"\r\n" +
                                  $"                @key=\"@CurrentObject\"\r\n" +
                                  $"                Object=\"@CurrentObject\"\r\n" +
                                  $"                Title=\"@CurrentTitle\"\r\n" +
                                  $"                Subtitle=\"@CurrentSubtitle\"\r\n" +
                                  $"                ContextReadOnly=\"@IsReadOnly()\"\r\n" +
                                  $"                IsEmbedded=\"@IsEmbedded\"/>\r\n" +
                                  $"        }}");
                }
            }
            // In the C# source, \\\" becomes \" and {{ }} become single braces, so the generated
            // Razor reads @($"No form found for \"{CurrentFormView?.Name}\"").
            sb.Append(
                $"        else\r\n" +
                $"        {{\r\n" +
                $"            <p class=\"missingFormView\">@($\"No form found for \\\"{{CurrentFormView?.Name}}\\\"\")</p>\r\n" +
                $"        }}");
        }
        else
        {
            // Without entities, only the message paragraph is written, with no condition.
            sb.Append(
                $"            <p>@($\"No form found for \\\"{{CurrentFormView?.Name}}\\\"\")</p>");
        }

        var content =
            $"@inherits de.ixvivia.Charis.BlazorBase.Widgets.WidgetBase\r\n" +
            $"<div style=\"@WidgetStyle\" class=\"box\">\r\n" +
            $"    <de.ixvivia.Charis.BlazorBase.Components.ToolbuttonBar.ToolbuttonBar\r\n" +
            $"        OwnerForm=\"@OwnerForm\"\r\n" +
            $"        Label=\"@Label\"/>\r\n" +
            $"    <div style=\"@ControlStyle\">\r\n" +
            $"{sb}\r\n" +
            $"    </div>\r\n" +
            $"</div>";
        // The file goes directly into the project's Forms folder; this method creates no folder.
        var fullFileName = Path.Combine(folder, "Forms", "EmbeddedFormViewWidget.razor");
        File.WriteAllText(fullFileName, content, new UTF8Encoding(false));
    }

    /// <summary>
    /// The parameter shadows the indentationLevel field. Each attribute fragment begins with a
    /// newline and il1, so attributes stack one per line under the tag, and optional fragments that
    /// are null vanish from the interpolation. The branches are checked in order: special widget
    /// types first, then widgets without a type, then any component name, and finally a visible
    /// placeholder.
    /// </summary>
    private string generateWidget(int indentationLevel, string projectName, FormViewWidget widget)
    {
        if (widget == null) return null;
        var line = Environment.NewLine;
        var il = SourceCodeSettings.GetIndetation(indentationLevel);
        var il1 = SourceCodeSettings.GetIndetation(indentationLevel + 1);
        var component = widget.WidgetType?.GetRazorComponentName();
        var attribute = widget.Attribute?.TechnicalName;
        
        var ownerForm = line + il1 + "OwnerForm=\"@this\"";
        var widgetLoid = $"{line}{il1}FormViewWidgetLoid=\"@(new Guid(\"{widget.Loid:D}\"))\"";
        // Every widget carries a height class: fullHeightWidget when additional height is
        // requested, fixedHeightWidget otherwise.
        var additionalClasses =
            widget.UseAdditionalHeight.GetValueOrDefault()
                ? line + il1 + "AdditionalClasses=\"fullHeightWidget\""
                : line + il1 + "AdditionalClasses=\"fixedHeightWidget\"";
        var adjacent = widget.AdjacentToPredecessor.GetValueOrDefault() ? line + il1 + "Adjacent=\"true\"" : null;
        var label = string.IsNullOrEmpty(widget.Name)
            ? line + il1 + "Label=\"@(\"\\x00a0\")\""
            : $"{line}{il1}Label=\"{HttpUtility.HtmlEncode(widget.Name)}\"";
        // showLabel drops the label for tab widgets, whose name is already the tab title.
        var showLabel = !string.IsNullOrEmpty(widget.Name) && !widget.LabelAsTab.GetValueOrDefault() ? label : null;
        var border = !widget.LabelAsTab.GetValueOrDefault() && !widget.NoBorder.GetValueOrDefault()
            ? line + il1 + "Border=\"true\""
            : null;
        var width = !widget.Width.HasValue ? null : $"{line}{il1}Width=\"{widget.Width}\"";
        var height = !widget.Height.HasValue ? null : $"{line}{il1}Height=\"{widget.Height}\"";
        var rows = !widget.Rows.HasValue ? null : $"{line}{il1}Rows=\"{widget.Rows}\"";
        var displayFormat = string.IsNullOrEmpty(widget.FormatString) ? null : $"{line}{il1}FormatString=\"{HttpUtility.HtmlEncode(widget.FormatString)}\"";
        // Options are bound only for a reference shown by ID whose attribute names an
        // allowed-values attribute.
        var options =
            !Equals(WidgetTypeBase.ReferenceForReferenceByID, widget.WidgetType) ||
            widget.Attribute?.AllowedValuesAttribute == null
                ? null
                : $"{line}{il1}Options=\"@Data.{widget.Attribute.AllowedValuesAttribute.TechnicalName}\"";
        // Editable widgets bind two-way through the v_-prefixed member as Data. Computed
        // attributes and read-only widgets get a one-way Value binding instead.
        var data =
            widget.Attribute?.RunCodeForValue.GetValueOrDefault() != true && !widget.IsReadOnly()
                ? $"{line}{il1}Data=\"@Data.v_{widget.Attribute?.TechnicalName}\""
                : $"{line}{il1}Value=\"@Data.{widget.Attribute?.TechnicalName}\"";
        var contextReadOnly = line + il1 + "ContextReadOnly=\"@IsReadOnly()\"";
        // Localised label text: the generated call passes the attribute name and the logged-in
        // user's language to GetLanguageString; no Label parameter is written.
        if (Equals(WidgetTypeBase.LabelForString, widget.WidgetType))
        {
            var attributes = $"{ownerForm}{widgetLoid}{additionalClasses}{adjacent}{width}{height}{contextReadOnly}";
            return $"{il}<{component}{attributes}" +
                   $"{line}{il1}Data=\"@Data.GetLanguageString(\"{attribute}\", LoginState?.GetLanguage())\"" +
                   $"/>";
        }

        if (Equals(WidgetTypeBase.ReferenceForReferenceByID, widget.WidgetType))
        {
            // For references the binding choice ignores the widget's read-only flag, so only
            // RunCodeForValue decides between Data and Value.
            data = widget.Attribute?.RunCodeForValue.GetValueOrDefault() != true
                ? $"{line}{il1}Data=\"@Data.v_{widget.Attribute?.TechnicalName}\""
                : $"{line}{il1}Value=\"@Data.{widget.Attribute?.TechnicalName}\"";
            var attributes = $"{ownerForm}{widgetLoid}{additionalClasses}{adjacent}{label}{width}{height}{rows}{displayFormat}{options}{data}{contextReadOnly}";
            return $"{il}<{component}{attributes}/>";
        }

        if (Equals(WidgetTypeBase.ReferencesForReferenceByID, widget.WidgetType))
        {
            var attributes = $"{ownerForm}{widgetLoid}{adjacent}{showLabel}{contextReadOnly}";
            var tag = $"<{component}{attributes}{line}{il1}Data=\"Data.{attribute}\"" +
                      $"/>";
            // Both branches render the same tag; the branch taken switches whenever the
            // collection's count changes between even and odd. A null collection gives null, which
            // is not equal to 0, so the else branch is used.
            return $"{il}@if (Data.{attribute}?.Count % 2 == 0)\r\n" +
                   $"{il}{{\r\n" +
                   $"{il1}{tag}\r\n" +
                   $"{il}}}\r\n" +
                   $"{il}else\r\n" +
                   $"{il}{{\r\n" +
                   $"{il1}{tag}\r\n" +
                   $"{il}}}";
        }
        
        if (Equals(WidgetTypeBase.CheckboxGroupForReferenceByID, widget.WidgetType))
        {
            var attributes = $"{ownerForm}{widgetLoid}{adjacent}{showLabel}{contextReadOnly}";
            // The two type parameters are the code types of the entities referenced by the
            // widget's attribute and by its target attribute.
            var tag = $"<{component}" +
                      $"{line}{il1}T1=\"@{widget.Attribute?.ReferencedEntity?.CodeType}\"" +
                      $"{line}{il1}T2=\"@{widget.TargetAttribute?.ReferencedEntity?.CodeType}\"" +
                      $"{attributes}" +
                      $"{line}{il1}Data=\"Data.{attribute}\"" +
                      $"/>";
            return $"{il}@if (Data.{attribute}?.Count % 2 == 0)\r\n" +
                   $"{il}{{\r\n" +
                   $"{il1}{tag}\r\n" +
                   $"{il}}}\r\n" +
                   $"{il}else\r\n" +
                   $"{il}{{\r\n" +
                   $"{il1}{tag}\r\n" +
                   $"{il}}}";
        }
        
        // A reference with a details form view embeds that form through the switch widget, passing
        // the referenced object and marking it as embedded; without a details form view this type
        // falls through to the generic component branch.
        if (Equals(WidgetTypeBase.EmbeddedFormViewForReferenceByID, widget.WidgetType) &&
            widget.DetailsFormView != null)
        {
            var attributes = $"{ownerForm}{widgetLoid}{adjacent}{showLabel}{border}{contextReadOnly}";
            var embeddedFormViewName = projectName + ".Forms";
            return $"{il}<{embeddedFormViewName}.EmbeddedFormViewWidget{attributes}" +
                   $"{line}{il1}CurrentFormViewLoid=\"{widget.DetailsFormView?.Loid:D}\"" +
                   $"{line}{il1}CurrentObject=\"@Data.{widget.Attribute?.TechnicalName}\"" +
                   $"{line}{il1}IsEmbedded=\"true\"" +
                   $"/>";
        }
        
        // A widget with no type but an embedded form view shows that form for the same Data
        // object; IsEmbedded is not set.
        if (widget.WidgetType == null && widget.EmbeddedFormView != null)
        {
            var attributes = $"{ownerForm}{widgetLoid}{adjacent}{showLabel}{border}{contextReadOnly}";
            var embeddedFormViewName = projectName + ".Forms";
            return $"{il}<{embeddedFormViewName}.EmbeddedFormViewWidget{attributes}" +
                   $"{line}{il1}CurrentFormViewLoid=\"{widget.EmbeddedFormView?.Loid:D}\"" +
                   $"{line}{il1}CurrentObject=\"@Data\"" +
                   $"/>";
        }
        
        // A widget with neither a type nor a details form view becomes an empty placeholder that
        // still takes the height classes and size.
        if (widget.WidgetType == null && widget.DetailsFormView == null)
        {
            var attributes = $"{ownerForm}{widgetLoid}{additionalClasses}{adjacent}{width}{height}{contextReadOnly}";
            return $"{il}<de.ixvivia.Charis.BlazorBase.Widgets.EmptyWidget.EmptyWidget{attributes}" +
                   $"/>";
        }
        
        // Any other type with a Razor component name gets the full attribute set.
        if (!string.IsNullOrEmpty(component))
        {
            var attributes = $"{ownerForm}{widgetLoid}{additionalClasses}{adjacent}{label}{width}{height}{rows}{displayFormat}{options}{data}{contextReadOnly}";
            return $"{il}<{component}{attributes}" +
                   $"/>";
        }
        
        // Otherwise two visible paragraphs show the widget name and the type that has no
        // component.
        return $"{il}<p class=\"widgetLabel\">{widget.Name}</p>" +
               $"{line}{il}<p class=\"missingWidget\">[{widget.WidgetType}]</p>";
    }

    /// <summary>
    /// A null entry point list is skipped; null images inside it are skipped by the list overload.
    /// </summary>
    private static void copyUserEntryPointImages(string folderPath)
    {
        var userEntryPoints = UserEntryPointBase.AllObjects();
        if (userEntryPoints == null) return;
        copyImages(folderPath, userEntryPoints.Select(x => x.Image).ToList());
    }

    /// <summary>
    /// Collects images from four sources: the form's view behaviours, the behaviours those refer
    /// to, and the same two for every widget's view behaviours.
    /// </summary>
    private static void copyImages(string folderPath, FormView formView)
    {
        if (formView == null) return;
        copyImages(folderPath, formView.ViewBehaviors.Select(x => x.Image).ToList());
        copyImages(folderPath, formView.ViewBehaviors.Select(x => x.Behavior?.Image).ToList());
        copyImages(folderPath, formView.Widgets?.SelectMany(x => x.ViewBehaviors).Select(x => x.Image).ToList());
        copyImages(folderPath, formView.Widgets?.SelectMany(x => x.ViewBehaviors).Select(x => x.Behavior?.Image).ToList());
    }
    
    private static void copyImages(string folderPath, IList<Objects.File> images)
    {
        if(images == null) return;
        foreach (var image in images)
        {
            if(image == null) continue;
            // Each image is copied into wwwroot/images, named by its Loid followed by its
            // Extension.
            var name = $"{image.Loid}{image.Extension}";
            var target = Path.Combine(folderPath, "wwwroot", "images");
            image.GetLocalCopy(target, name);
        }
    }

    private void assureFolder(string baseFolder, string name)
    {
        // DirectoryInfo.Create also creates any missing parent folders, including Forms.
        var folder = Path.Combine(baseFolder, "Forms", name);
        if (Directory.Exists(folder)) return;
        new DirectoryInfo(folder).Create();
    }
    #endregion

    #region private types
    #endregion

    #region private attributes
    /// <summary>
    /// Construction-time settings that Generate and the progress reports read.
    /// </summary>
    private readonly Application application;
    private readonly BackgroundWorker worker;
    private readonly int maxGenerateSteps;
    private readonly int currentGenerateStep;
    /// <summary>
    /// Markup for the current form's widgets; replaced by a new builder for each form in
    /// generateRazorViewFile.
    /// </summary>
    private StringBuilder widgetsContent;
    /// <summary>
    /// Current indentation depth of the widget markup; every start helper raises it and every end
    /// helper lowers it by the number of tags it opens or closes.
    /// </summary>
    private int indentationLevel;
    /// <summary>
    /// True until the first row is closed, so only the first row's containers use
    /// firstWidgetContainer.
    /// </summary>
    private bool firstWidgetRow;
    /// <summary>
    /// True while a table row is open; its container is closed before the next row starts.
    /// </summary>
    private bool insideWidgetRow;
    /// <summary>
    /// True while a tab group is open inside the current row; it must be closed before the row.
    /// </summary>
    private bool insideTabGroup;
    /// <summary>
    /// True once the current row's nested container table exists, so further widgets add cells to
    /// it instead of opening another.
    /// </summary>
    private bool insideTrailingWidgets;
    #endregion

    #region private properties
    #endregion
}
