/*
 * Generates Flutter (Dart) source text for one widget of a form view and keeps that widget's model
 * data consistent. GetFlutterWidget picks a generator from WidgetType, Attribute, EmbeddedFormView
 * and ViewBehaviors. GetFlutterWidthCalculation and GetFlutterHeightCalculation walk much the same
 * case order to emit Dart size expressions for the same widget. For reference-list widgets, a
 * separate Dart row-widget class is written to disk. Behaviors for open, create, delete, move up
 * and move down are created on the entity, linked through ViewBehavior objects, and given C#
 * implementation text. The *Changed handlers recompute dependent properties such as width, widget
 * class, table view, details form view and enabled flags whenever an edited property changes.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// The Dart snippets emitted here refer to names they never declare, such as data, ref,
    /// maxWidth, collapseToColumn, textWidths and update&lt;Attribute&gt; callbacks. They therefore
    /// only compile when pasted into generated code that defines those names.
    /// </summary>
    public class FormViewWidget : FormViewWidgetBase, IFormViewWidget
    {
        /// <summary>
        /// Source of provisional Ids. The parameterless constructor takes the current value and
        /// then decrements it, so successive instances get -1, -2, -3 and so on. Because the field
        /// is static, the counter is shared by every instance in the process.
        /// </summary>
        private static int nextVirtualId = -1;
        /// <summary>
        /// Height in logical pixels added to a reference table's generated height when the widget
        /// has any view behaviors, reserving room for the toolbar row above the table header.
        /// </summary>
        private const int flutterBehaviorBarHeight = 47;
        /// <summary>
        /// Header row height that GetFlutterHeightCalculation adds for reference tables when no
        /// explicit Height is set.
        /// </summary>
        private const int flutterTableHeaderHeight = 25;
        /// <summary>
        /// Icon size used three ways: as the Material Icon size inside a behavior button, and as
        /// both the generated width and the generated height of such a button, so an icon behavior
        /// always measures 24.0 by 24.0.
        /// </summary>
        private const int flutterBehaviorIconSize = 24;
        /// <summary>
        /// Outcome of the last generateBehaviors run. It is null when behaviors were assured;
        /// otherwise it holds the reason nothing was generated. GenerateBehaviors(admin) reads it
        /// after the awaited run to decide what to report.
        /// </summary>
        private string generateBehaviorsResult;
        /// <summary>
        /// Status text written by each exit path of assureAttributeForFocusedRow. It names which
        /// case applied: missing attribute, missing referenced entity, wrong widget type, already
        /// assigned, found, or newly created.
        /// </summary>
        private string message;

        /// <summary>
        /// Builds the Dart class name by joining the form view's technical name, the focused-row
        /// attribute's technical name and the suffix Widget. The fallback applies when the left
        /// side yields null: with no focused-row attribute it becomes Attribute0000, and an Id of
        /// 42 would give Attribute0042 through the 0000 format.
        /// </summary>
        public string GetFlutterFocusAttributeWidgetClassName()
        {
            var attributeTechnicalName = 
                AttributeForFocusedRow?.TechnicalName.ToAsciiOnly() ?? $"Attribute{(AttributeForFocusedRow?.Id ?? 0):0000}";
            return
                $"{FormView?.Name?.TechnicalName().ToAsciiOnly().ToCodeString()}{attributeTechnicalName}Widget";
        }

        /// <summary>
        /// Derives the Dart file name from the same two parts as the class name, each turned into
        /// its all-lower-case technical form, joined by underscores and ending in _widget.dart.
        /// Change both methods together so that a class name and its file keep the same inputs.
        /// </summary>
        public string GetFlutterFocusAttributeWidgetClassFileName()
        {
            var attributeTechnicalName = 
                AttributeForFocusedRow?.TechnicalName.ToAsciiOnly() ?? $"Attribute{(AttributeForFocusedRow?.Id ?? 0):0000}";
            return
                $"{(FormView?.Name?.TechnicalName().ToAsciiOnly().ToCodeString()).ToAllLowerCaseTechnicalName()}_{attributeTechnicalName.ToAllLowerCaseTechnicalName()}_widget.dart";
        }

        /// <summary>
        /// Writes the focused-row widget class to folderPath. Nothing happens without an Entity.
        /// Without reGenerateAll, a file that FileIsUpToDate judges current against UpdatedOn is
        /// left alone. Otherwise the text from getFlutterFocusAttributeWidgetClass is written, even
        /// when that text is empty because one of its preconditions failed.
        /// </summary>
        public void CreateFocuseAttributeWidget(string folderPath, Encoding fileEncoding, bool reGenerateAll)
        {
            if (Entity == null)
            {
                return;
            }

            // The file name comes from GetFlutterFocusAttributeWidgetClassFileName, so renaming
            // the form view or focused-row attribute produces a new file beside the old one rather
            // than replacing it.
            var filepath = System.IO.Path.Combine(folderPath, GetFlutterFocusAttributeWidgetClassFileName());

            // do not re-create up-to-date files
            if (!reGenerateAll && filepath.FileIsUpToDate(UpdatedOn))
            {
                return;
            }

            // delete existing file
            if (System.IO.File.Exists(filepath))
            {
                // The old file is removed before WriteAllText so that the file on disk holds only
                // the freshly generated text.
                System.IO.File.Delete(filepath);
            }

            // write to file
            System.IO.File.WriteAllText(filepath, getFlutterFocusAttributeWidgetClass(), fileEncoding);
        }

        /// <summary>
        /// Returns the Dart body for one grid cell. Order matters. A behavior button wins only when
        /// there is neither a WidgetType nor an EmbeddedFormView. A missing WidgetType then means
        /// an embedded form or an empty cell. After that each WidgetType has its own generator. Any
        /// type not listed ends in the red placeholder. rowIndex and columnIndex are only used to
        /// name the generated getRow&lt;r&gt;Column&lt;c&gt;MinWidth calls.
        /// </summary>
        public string GetFlutterWidget(int rowIndex, int columnIndex)
        {
            var viewBehavior = GetFlutterBehaviorWidgetViewBehavior();
            if (viewBehavior != null)
            {
                return getFlutterWidgetBehavior(viewBehavior, rowIndex, columnIndex);
            }

            // With no WidgetType the cell is either an embedded form on the same object or nothing
            // at all.
            if (WidgetType == null)
            {
                if (EmbeddedFormView != null)
                {
                    return getFlutterWidgetEmbeddedForm();
                }

                return getFlutterWidgetEmpty();
            }

            // Both the by-ID and the by-LOID reference variants share one generator; the same
            // pairing repeats for checkbox groups, references and tables below.
            if (Equals(WidgetType, WidgetTypeBase.EmbeddedFormViewForReferenceByID) ||
                Equals(WidgetType, WidgetTypeBase.EmbeddedFormViewForReferenceByLOID))
            {
                return getFlutterWidgetEmbeddedFormView();
            }

            if (Equals(WidgetType, WidgetTypeBase.CheckboxGroupForReferenceByID) ||
                Equals(WidgetType, WidgetTypeBase.CheckboxGroupForReferenceByLOID))
            {
                return getFlutterWidgetCheckboxGroup();
            }

            if (Equals(WidgetType, WidgetTypeBase.LabelForString))
            {
                return getFlutterWidgetLabel(rowIndex, columnIndex);
            }

            // Every scalar text-like type shares the text-field generator, which then specializes
            // the keyboard type, formatting and parsing by WidgetType and attribute type.
            if (Equals(WidgetType, WidgetTypeBase.StringForString) || Equals(WidgetType, WidgetTypeBase.StringForMemo) ||
                Equals(WidgetType, WidgetTypeBase.URLForURL) || Equals(WidgetType, WidgetTypeBase.EmailAddressForEmailAddress) ||
                Equals(WidgetType, WidgetTypeBase.PhoneNumberForPhoneNumber) || Equals(WidgetType, WidgetTypeBase.GUIDForGUID) ||
                Equals(WidgetType, WidgetTypeBase.DateForDate) || Equals(WidgetType, WidgetTypeBase.TimeForTime) ||
                Equals(WidgetType, WidgetTypeBase.InstantForInstant) || Equals(WidgetType, WidgetTypeBase.IntegerForIntegralNumber) ||
                Equals(WidgetType, WidgetTypeBase.RealForRealNumber))
            {
                return getFlutterWidgetString(rowIndex, columnIndex);
            }

            if (Equals(WidgetType, WidgetTypeBase.BooleanForBoolean))
            {
                return getFlutterWidgetBooleanCheckbox(rowIndex, columnIndex);
            }

            if (Equals(WidgetType, WidgetTypeBase.YesNoForBoolean))
            {
                return getFlutterWidgetBooleanYesNo(rowIndex, columnIndex);
            }

            if (Equals(WidgetType, WidgetTypeBase.ReferenceForReferenceByID) ||
                Equals(WidgetType, WidgetTypeBase.ReferenceForReferenceByLOID))
            {
                // A single reference whose Attribute is missing or computed (RunCodeForValue)
                // matches none of the later checks and ends in getFlutterWidgetFallback rather
                // than an editable dropdown.
                if (Attribute != null && Attribute.RunCodeForValue != true)
                {
                    return getFlutterWidgetDropdown(rowIndex, columnIndex);
                }
            }

            if (Equals(WidgetType, WidgetTypeBase.ReferencesForReferenceByID) ||
                Equals(WidgetType, WidgetTypeBase.ReferencesForReferenceByLOID))
            {
                return getFlutterWidgetTable(rowIndex, columnIndex);
            }

            if (Equals(WidgetType, WidgetTypeBase.ImageFileForFile))
            {
                return getFlutterWidgetImage(rowIndex, columnIndex);
            }

            if (Equals(WidgetType, WidgetTypeBase.ImageFileToolbarForFile))
            {
                return getFlutterWidgetToolbarImage(rowIndex, columnIndex);
            }

            // Reached for any WidgetType without its own generator and for the single-reference
            // case excluded above.
            return getFlutterWidgetFallback();
        }

        /// <summary>
        /// Emits a CheckboxGroupWidget over an n:m link. Attribute names the list of link objects
        /// on the owner, and TargetAttribute names the reference in each link object that points to
        /// a selectable value. Checked boxes are the target loids found in the current links, with
        /// duplicates removed through toSet.
        /// </summary>
        public string getFlutterWidgetCheckboxGroup()
        {
            var result = new StringBuilder();
            var fieldName = Name;
            var allowedValueListName = TargetAttribute?.GetFlutterName();
            var allowedValueClassName = TargetAttribute?.ReferencedEntity?.GetFlutterModelClassName();
            // Without AllowedTargetValues, the choices come from a list named all<ModelClass> on
            // data; otherwise they come from the list that attribute names.
            var allowedValueAllItemsListName = 
                AllowedTargetValues == null
                ? $"all{allowedValueClassName}"
                : AllowedTargetValues.GetFlutterName();

            var listName = Attribute?.GetFlutterName();
            // The inverse attribute is the link object's reference back to the owner. The
            // generated create call sets it to data?.loid so that each new link belongs to the
            // displayed object.
            var inverseAttributeName = Attribute?.InverseAttribute?.GetFlutterName();

            var targetObjectClass = Attribute?.ReferencedEntity?.GetFlutterModelClassName();
            var providerName = FormView?.Entity?.GetFlutterModelClassName();

            // The generated onChanged deletes every link whose target loid is not among newLoids,
            // then creates one link per newly checked loid, then re-reads the owner provider to
            // refresh the view. For example, links to A and B with newLoids B and C delete the A
            // link and create a C link. Errors are shown in a dialog only while the widget is
            // still mounted.
            result.AppendLine(
                @$"//generated by {MethodBase.GetCurrentMethod()?.Fullname()}
return CheckboxGroupWidget(
   label: '{fieldName.ToFlutterCodeString()}',
   allowedValues: data?.{allowedValueAllItemsListName}
       ?.map((x) => CheckboxGroupItem(loid: x.loid, label: x.toString()))
       .toList() ?? [],
   selectedValueLoids: data?.{listName.StartLower()}
       ?.where((x) => x.{allowedValueListName.StartLower()}Loid != null)
       .map((x) => x.{allowedValueListName.StartLower()}Loid!)
       .toSet()
       .toList() ?? [],
   onChanged: (newLoids) async {{
       final currentLoids = data?.{listName.StartLower()}
           ?.where((x) => x.{allowedValueListName.StartLower()}Loid != null)
           .map((x) => x.{allowedValueListName.StartLower()}Loid!)
           .toList() ?? [];
       final removedItems = data?.{listName.StartLower()}
           ?.where((x) => !newLoids.contains(x.{allowedValueListName.StartLower()}Loid))
           .toList() ?? [];
       final addedLoids = newLoids
           .toSet()
           .difference(currentLoids.toSet());
       try {{
           await Future.wait(
               removedItems.map((x) => {targetObjectClass}Service.delete(obj: x)),
           );
           await Future.wait(
               addedLoids.map(
                   (x) => {targetObjectClass}Service.create(
                       {inverseAttributeName.StartLower()}Loid: data?.loid,
                       {allowedValueListName.StartLower()}Loid: x,
                   ),
               ),
           );
           await ref.read({providerName.StartLower()}Provider(
               loidWithContext(
                   data!.loid!,
                   formViewLoid: '{FormView?.Loid:D}'
               )
           ).notifier).get();
       }} on Exception catch (e) {{
           if (mounted) {{
               ErrorDialog.showException(context: context, exception: e);
           }}
       }}
   }},
);");
            return result.ToString();
        }

        /// <summary>
        /// Embeds DetailsFormView for the object that Attribute references. Unlike most generators
        /// here, it throws when DetailsFormView or Attribute is missing instead of returning empty
        /// text.
        /// </summary>
        private string getFlutterWidgetEmbeddedFormView()
        {
            if (DetailsFormView == null)
            {
                throw new Exception("DetailsFormView is null");
            }

            if (Attribute == null)
            {
                throw new Exception("Attribute is null");
            }

            var formViewName = DetailsFormView.Name?.ToFlutterCodeString() ?? "???";
            var formViewLoid = DetailsFormView.Loid;
            var attributeName = Attribute.GetFlutterName();
            // The title is emitted as a quoted Dart string only when Name is non-empty; otherwise
            // the Dart literal null is passed and no title is shown.
            var labelText = !string.IsNullOrEmpty(Name) ? $"'{Name?.ToFlutterCodeString()}'" : "null";
            var border = NoBorder == true ? "false" : "true";
            // objectLoid is the referenced object's loid, or an empty string when data or the
            // reference is null, so the embedded FormViewWidget always receives a String.
            return
                $@"//{formViewName.ToFlutterCodeString()}
return EmbeddedFormView(
    title: {labelText},
    border: {border},
    child: FormViewWidget(
        formViewLoid: '{formViewLoid:D}',
        objectLoid: data?.{attributeName}?.loid ?? '',
    ),
);";
        }

        /// <summary>
        /// Embeds another form view of the same entity, so objectLoid is the displayed object's own
        /// loid. LabelAsTab suppresses both the title and the border; NoBorder suppresses only the
        /// border.
        /// </summary>
        private string getFlutterWidgetEmbeddedForm()
        {
            if (EmbeddedFormView == null)
            {
                throw new Exception("EmbeddedFormView is null");
            }

            var formViewName = EmbeddedFormView.Name?.ToFlutterCodeString() ?? "???";
            var formViewLoid = EmbeddedFormView.Loid;
            var labelText = !string.IsNullOrEmpty(Name) && LabelAsTab != true ? $"'{Name.ToFlutterCodeString()}'" : "null";
            var border = NoBorder != true && LabelAsTab != true ? "true" : "false";
            return
                @$"//{formViewName.ToFlutterCodeString()}
return EmbeddedFormView(
    title: {labelText},
    border: {border},
    child: FormViewWidget(
        formViewLoid: '{formViewLoid:D}',
        objectLoid: data?.loid ?? '',
    ),
);";
        }

        /// <summary>
        /// Produces the Dart file for one row of a reference table, letting the user focus a row
        /// and open it. Each precondition returns an empty string: a referenced entity, a table
        /// view, a form-view entity and a focused-row attribute must all be present.
        /// </summary>
        private string getFlutterFocusAttributeWidgetClass()
        {
            if (Attribute?.ReferencedEntity == null)
            {
                return "";
            }

            if (TableView == null)
            {
                return "";
            }
            
            if (FormView?.Entity == null)
            {
                return "";
            }

            if (AttributeForFocusedRow == null)
            {
                return "";
            }

            var formEntity = FormView.Entity;
            var focusEntity = Attribute.ReferencedEntity;
            var applicationPackageName = SourceCodeSettings.SolutionName.ToAllLowerCaseTechnicalName() ;
            var focusEntityFolderName = focusEntity.GetFlutterFolderName();
            var focusEntityModelClassFileName = focusEntity.GetFlutterModelClassFileName();
            var focusEntityModelClassName = focusEntity.GetFlutterModelClassName();
            var focusEntityNotifierClassFileName = focusEntity.GetFlutterNotifierClassFileName();
            var formEntityFolderName = formEntity.GetFlutterFolderName();
            var formEntityModelClassName = formEntity.GetFlutterModelClassName();
            var formEntityNotifierClassFileName = formEntity.GetFlutterNotifierClassFileName();
            var attributeName = AttributeForFocusedRow.GetFlutterName();
            var dataRowWidgetClassName = TableView.GetFlutterDataRowWidgetClassName();
            var dataRowWidgetClassFileName = TableView.GetFlutterDataRowWidgetClassFileName();

            // Picks the view behavior with ImageIndex 0. assureBehavior gives index 0 to the open
            // behavior, so this normally finds the behavior whose code is run when a row is
            // opened.
            var viewBehavior = ViewBehaviors?.FirstOrDefault(x =>
                x.ImageIndex != null && x.ImageIndex == 0);
            var behavior = viewBehavior?.Behavior;
            
            var behaviorWidgetClassName = GetFlutterFocusAttributeWidgetClassName();

            var code = new StringBuilder();
            
            // The first import block always pulls in the focused entity's model and notifier files
            // from its entity folder.
            code.AppendLine($@"//generated by {MethodBase.GetCurrentMethod()?.Fullname()}
// ignore_for_file: unused_import
import 'package:{applicationPackageName}/all_core.dart';
import 'package:{applicationPackageName}/all_dialogs.dart';
import 'package:{applicationPackageName}/all_widgets.dart';
import 'package:{applicationPackageName}/core/loid_with_context.dart';
import 'package:{applicationPackageName}/entities/{focusEntityFolderName}/{focusEntityModelClassFileName}';
import 'package:{applicationPackageName}/entities/{focusEntityFolderName}/{focusEntityNotifierClassFileName}';");
            
            // The form entity's notifier file is imported only when its folder or file name
            // differs from the focused entity's, so the same path is never imported twice when
            // both entities coincide.
            if (!Equals(focusEntityFolderName, formEntityFolderName) ||
                    !Equals(focusEntityNotifierClassFileName, formEntityNotifierClassFileName))
            {
                code.AppendLine(
                    $@"import 'package:{applicationPackageName}/entities/{formEntityFolderName}/{formEntityNotifierClassFileName}';");
            }
            
            // onSelectionUpdated writes the chosen row into the owner's focused-row attribute
            // through the owner notifier. The key for that notifier is the owner loid combined
            // with this form view's loid, so the same provider instance the form uses is updated.
            code.AppendLine(
                $@"import 'package:{applicationPackageName}/entities/{focusEntityFolderName}/tables/{dataRowWidgetClassFileName}';
import 'package:flutter/material.dart';
import 'package:flutter/services.dart';
import 'package:flutter_riverpod/flutter_riverpod.dart';

class {behaviorWidgetClassName}
    extends ConsumerStatefulWidget {{
  const {behaviorWidgetClassName}({{
    super.key,
    this.expanding = false,
    required this.ownerObjectLoid,
    required this.targetObjectLoid,
  }});

  final String ownerObjectLoid;
  final String targetObjectLoid;
  final bool expanding;

  @override
  ConsumerState<{behaviorWidgetClassName}>
  createState() =>
      _{behaviorWidgetClassName}State();
}}

class _{behaviorWidgetClassName}State
    extends
        ConsumerState<
          {behaviorWidgetClassName}
        > {{
  Future<void> onSelectionUpdated(NamedLoid? value) async {{
    await ref
        .read(
          {formEntityModelClassName.StartLower()}Provider(
              loidWithContext(
                  widget.ownerObjectLoid,
                  formViewLoid: '{FormView?.Loid:D}'
              )
          ).notifier
        )
        .update{attributeName.StartUpper()}AndUpdateState(newValue: value);
  }}

  Future<void> onOpenSelectionRequested(NamedLoid? value) async {{");
            // The open behavior's generated code becomes the body of onOpenSelectionRequested.
            // Without such a behavior the Dart method is emitted with an empty body, and opening a
            // row does nothing.
            if (viewBehavior != null && behavior != null)
            {
                code.Append(behavior.GenerateFlutterCode(FormView, viewBehavior, "widget.ownerObjectLoid", true));
            }
        
            // In the generated row, a tap selects it, while a double tap, a long press or
            // Ctrl+Enter opens it. build watches both the owner and the row object. A row counts
            // as selected when the owner's focused attribute has the row's loid. While loading, an
            // unselected placeholder row of the same height is drawn. A row with no loid collapses
            // to nothing.
            code.AppendLine(
                $@"  }}

  Widget getWidget(
    NamedLoid? data,
    bool selected,
    BuildContext context
  ) {{
    return GestureDetector(
      onDoubleTap: () async {{
        await onOpenSelectionRequested(data);
      }},
      child: Container(
        decoration: BoxDecoration(
          border: Border(
            left: BorderSide(color: getBorderColor(context), width: hSizeBorderWidth),
            right: BorderSide(color: getBorderColor(context), width: hSizeBorderWidth),
            bottom: BorderSide(color: getBorderColor(context), width: hSizeBorderWidth),
          ),
        ),
        child: CallbackShortcuts(
            bindings: {{
              const SingleActivator(
                LogicalKeyboardKey.enter,
                control: true,
              ): () async {{
                await onOpenSelectionRequested(data);
              }},
            }},
            child: Focus(
              autofocus: true,
              child: TextButton(
                style: TextButton.styleFrom(
                    padding: EdgeInsets.zero,
                    shape: RoundedRectangleBorder(borderRadius: BorderRadius.zero),
                    minimumSize: Size.zero,
                    tapTargetSize: MaterialTapTargetSize.shrinkWrap,
                    foregroundColor: selected
                        ? getSelectionTextColor(context)
                        : getTextColor(context),
                    backgroundColor: selected
                        ? getSelectedTableRowBackgroundColor(context)
                        : getTableRowBackgroundColor(context),
                ),
                onPressed: () async {{
                  await onSelectionUpdated(data);
                }},
                onLongPress: () async {{
                  await onOpenSelectionRequested(data);
                }},
                child: {dataRowWidgetClassName}(
                  expanding: widget.expanding,
                  objectLoid: data?.loid,
                ),
              ),
            ),
          ),
        ),
    );
  }}

  @override
  Widget build(BuildContext context) {{
    final ownerState = ref.watch(
      {formEntityModelClassName.StartLower()}Provider(
          loidWithContext(
              widget.ownerObjectLoid,
              formViewLoid: '{FormView?.Loid:D}'
          )
      ),
    );
    final owner = ownerState.value;
    final targetState = ref.watch(
      {focusEntityModelClassName.StartLower()}Provider(
          loidWithContext(
              widget.targetObjectLoid,
              tableViewLoid: '{TableView.Loid:D}'
          )
      )
    );
    return targetState.when(
      error: (error, stackTrace) {{
        return ErrorDisplayWidget(error: error, stackTrace: stackTrace);
      }},
      loading: () {{
        return SizedBox(
          height: hSizeTableRowHeight + hSizeBorderWidth,
          child: getWidget(null, false, context),
        );
      }},
      data: (data) {{
        final selected = owner?.{attributeName}?.loid == data?.loid;
        return data?.loid == null
            ? SizedBox.shrink()
            : SizedBox(
              height: hSizeTableRowHeight + hSizeBorderWidth,
              child: getWidget(
                  NamedLoid(loid: data!.loid!),
                  selected,
                  context,
                ),
              );
      }},
    );
  }}
}}");
        
            return code.ToString();
        }

        /// <summary>
        /// Emits a ToolbarImageWidget; no Attribute yields empty text. When the value is computed
        /// (RunCodeForValue), onUpdate is left out, so the image can be shown but not replaced.
        /// </summary>
        private string getFlutterWidgetToolbarImage(int rowIndex, int columnIndex)
        {
            if (Attribute == null)
            {
                return "";
            }

            var result = new StringBuilder();
            var attributeName = Attribute.GetFlutterName();
            if (Attribute.RunCodeForValue == true)
            {
                result.AppendLine($@"return ToolbarImageWidget(
  imageData: data?.{attributeName},
  fileName: data?.{attributeName}_fileName,
  minWidth: widget.getRow{rowIndex}Column{columnIndex}MinWidth(),
);");
            }
            else
            {
                result.AppendLine($@"return ToolbarImageWidget(
  imageData: data?.{attributeName},
  fileName: data?.{attributeName}_fileName,
  minWidth: widget.getRow{rowIndex}Column{columnIndex}MinWidth(),
  onUpdate: update{attributeName.StartUpper()},
);");
            }
            return result.ToString();
        }

        /// <summary>
        /// Shows the image at the cell's minimum width. Its height comes from the generated
        /// getRow&lt;r&gt;Column&lt;c&gt;MinHeight(maxWidth), so the box follows the available
        /// width.
        /// </summary>
        private string getFlutterWidgetImage(int rowIndex, int columnIndex)
        {
            if (Attribute == null)
            {
                return "";
            }

            var result = new StringBuilder();
            var attributeName = Attribute.GetFlutterName();
            result.AppendLine($@"return Column(
  crossAxisAlignment: CrossAxisAlignment.start,
  children: [
    SizedBox(
      width: widget.getRow{rowIndex}Column{columnIndex}MinWidth(),
      height: widget.getRow{rowIndex}Column{columnIndex}MinHeight(maxWidth),
      child: ImageWidget(imageData: data?.{attributeName}),
    ),
  ],
);");
            return result.ToString();
        }

        /// <summary>
        /// Emits a reference table. Missing Attribute, TableView, Entity or focused-row attribute
        /// each yield empty text. The header widget comes from TableView, and each list row is the
        /// focused-row widget class generated by getFlutterFocusAttributeWidgetClass, so that
        /// class's file must also be generated.
        /// </summary>
        private string getFlutterWidgetTable(int rowIndex, int columnIndex)
        {
            if (Attribute == null)
            {
                return "";
            }
            
            if (TableView == null)
            {
                return "";
            }

            if (Entity == null)
            {
                return "";
            }

            if (AttributeForFocusedRow == null)
            {
                return "";
            }

            var result = new StringBuilder();
            result.AppendLine($@"//generated by {MethodBase.GetCurrentMethod()?.Fullname()}");
            // The cell's minimum width is captured once as a Dart local because the layout below
            // compares against it and also uses it as the scroll width.
            result.AppendLine($"    final double minWidth = widget.getRow{rowIndex}Column{columnIndex}MinWidth();");
            var attributeName = Attribute.GetFlutterName();
            var headerWidgetClassName = TableView.GetFlutterHeaderWidgetClassName();
            var focusAttributeWidgetClassName = GetFlutterFocusAttributeWidgetClassName();

            // Counts the same behaviors that become toolbar buttons (those with a Behavior), so
            // the generated width check matches the number of buttons actually emitted.
            var behaviorCount = getBehaviorCount();

            // In the generated layout, the table stretches when ceil(maxWidth) >= minWidth;
            // otherwise it scrolls horizontally at minWidth. For example, a maxWidth of 399.2
            // against a minWidth of 400 stretches. The toolbar is drawn directly only when
            // maxWidth exceeds the button width times the behavior count; with 5 behaviors and a
            // narrower space it scrolls inside a box 5 buttons wide.
            result.AppendLine($@"return Padding(
padding: hInsetsInterWidgetAll,
child: DecoratedBox(
  decoration: getWidgetLayoutContentBorderDecoration(context),
  child: LayoutBuilder(
      builder: (context, constraints) {{
        final horizontallyExpanding = constraints.maxWidth.ceil() >= minWidth;
        {getFlutterWidgetTableBehaviorBar()}
        final verticallyExpandingBody = Column(
          children: [
              SizedBox(
                  height: hSizeTableRowHeight,
                  child: {headerWidgetClassName}(
                      expanding: horizontallyExpanding,
                  ),
              ),
              Expanded(
                child: ListView.builder(
                    itemCount: data?.{attributeName}Loids?.length ?? 0,
                    itemBuilder: (context, index) {{
                      return {focusAttributeWidgetClassName}(
                        expanding: horizontallyExpanding,
                        ownerObjectLoid: data!.loid ?? '',
                        targetObjectLoid: data!.{attributeName}Loids![index] ?? '',
                      );
                    }},
                  ),
              ),
              SizedBox(
                height: (hSizeBorderWidth + hSizeBorderRadius * 1.2 + hSizeBorderWidth).ceil() * 1.0,
                width: double.infinity,
                child: DecoratedBox(
                  decoration: BoxDecoration(
                    border: BoxBorder.all(
                      color: getBorderColor(context),
                      width: hSizeBorderWidth,
                    ),
                    borderRadius: BorderRadius.only(
                      bottomLeft: Radius.circular(hSizeBorderRadius),
                      bottomRight: Radius.circular(hSizeBorderRadius),
                    ),
                    color: getTableHeaderBackgroundColor(context),
                  ),
                ),
              ),
          ],
        );
        final verticallyExpandingBodyWithBehaviorBar = Column(
          children: [
            behaviorBar,
            Expanded(child: verticallyExpandingBody),
          ],
        );
        var horizontallyScrollingBodyWithBehaviorBar = Row(
          children: [
            Expanded(
              child: Column(
                children: [
                  constraints.maxWidth > hSizeToolbarButtonWidth * {behaviorCount}.0
                    ? behaviorBar
                    : SingleChildScrollView(
                        scrollDirection: Axis.horizontal,
                        child: SizedBox(
                          width: hSizeToolbarButtonWidth * {behaviorCount}.0,
                          child: behaviorBar,
                        ),
                      ),
                  Expanded(
                    child: SingleChildScrollView(
                      scrollDirection: Axis.horizontal,
                      child: SizedBox(
                        width: minWidth,
                        child: verticallyExpandingBody,
                      ),
                    ),
                  ),
                ],
              ),
            ),
          ],
        );
        if (collapseToColumn == true) {{
          return horizontallyExpanding
              ? Row(
                  children: [
                    Expanded(child: verticallyExpandingBodyWithBehaviorBar),
                  ],
                )
              : horizontallyScrollingBodyWithBehaviorBar;
        }} else {{
          return horizontallyExpanding
              ? verticallyExpandingBodyWithBehaviorBar
              : horizontallyScrollingBodyWithBehaviorBar;
        }}
      }},
    ),
  ),
);");

            return result.ToString();
        }

        /// <summary>
        /// Returns 0 when ViewBehaviors is null; entries without a Behavior are not counted.
        /// </summary>
        private int getBehaviorCount()
        {
            var viewBehaviors = ViewBehaviors;
            if (viewBehaviors == null)
            {
                return 0;
            }

            return viewBehaviors.Where(x => x.Behavior != null).Count();
        }

        /// <summary>
        /// Emits the Dart declaration of behaviorBar. minimizeToolbarButton is declared only when
        /// buttons exist, because only the buttons refer to it; with no buttons, behaviorBar is an
        /// empty SizedBox.
        /// </summary>
        private string getFlutterWidgetTableBehaviorBar()
        {
            var result = new StringBuilder();
            var toolButtons = getFlutterWidgetBehaviorToolButtons();
            if (toolButtons.Length > 0)
            {
                result.AppendLine(@"final minimizeToolbarButton = !horizontallyExpanding;
final behaviorBar = Row(
  children: [");
                result.Append(toolButtons);
                result.AppendLine(@"  ],
);");
            }
            else
            {
                result.AppendLine("final behaviorBar = SizedBox.shrink();");
            }

            return result.ToString();
        }

        /// <summary>
        /// Left-aligned buttons come first, then a Spacer that pushes the right-aligned group to
        /// the far end. Both groups are sorted by SortKey.
        /// </summary>
        private string getFlutterWidgetBehaviorToolButtons()
        {
            var result = new StringBuilder();
            var leftAlignedViewBehaviors = getLeftAlignedViewBehaviors();
            if (leftAlignedViewBehaviors != null)
            {
                foreach (var viewBehavior in leftAlignedViewBehaviors)
                {
                    addToolbarButton(result, viewBehavior);
                }
            }

            var rightAlignedViewBehaviors = getRightAlignedViewBehaviors();
            // The Spacer is added only when at least one right-aligned button follows, so a bar
            // with only left buttons has no trailing gap.
            if (rightAlignedViewBehaviors != null && rightAlignedViewBehaviors.Any())
            {
                result.AppendLine("        Spacer(),");
                foreach (var viewBehavior in rightAlignedViewBehaviors)
                {
                    addToolbarButton(result, viewBehavior);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Adds one BehaviorToolbarButtonWidget entry. A view behavior without a Behavior adds
        /// nothing. onPressed names a Dart callback after the behavior's technical name, reduced to
        /// ASCII with a lower-case first letter, so a behavior named OpenItem would bind to
        /// openItem.
        /// </summary>
        private void addToolbarButton(StringBuilder result, ViewBehavior viewBehavior)
        {
            if (viewBehavior.Behavior == null)
            {
                return;
            }

            var behaviorName = viewBehavior.Behavior.TechnicalName.ToAsciiOnly().StartLower();
            result.AppendLine("        BehaviorToolbarButtonWidget(");
            if (viewBehavior.ShowCaption == true)
            {
                // The caption appears only when ShowCaption is true, and the icon only when
                // ImageIndex is set, so a button can have either, both or neither.
                result.AppendLine($"          label: '{viewBehavior.EffectiveCaption.ToFlutterCodeString()}',");
            }

            if (viewBehavior.ImageIndex != null)
            {
                result.AppendLine($"          iconData: Icons.{getIconDataName(viewBehavior.ImageIndex)},");
            }

            result.AppendLine(
                $@"          onPressed: {behaviorName},
          minimize: minimizeToolbarButton,
        ),");
        }

        /// <summary>
        /// Maps the image indexes that assureBehavior assigns to Material icon names: 0 open, 1
        /// create, 2 delete, 3 move up, 4 move down. For example, index 3 gives
        /// Icons.arrow_upward_rounded. Any other value, including null, falls back to blur_on.
        /// </summary>
        private string getIconDataName(int? imageIndex)
        {
            return imageIndex switch
            {
                0 => "open_in_new",
                1 => "add_circle_outline",
                2 => "remove_circle_outline",
                3 => "arrow_upward_rounded",
                4 => "arrow_downward_rounded",
                _ => "blur_on"
            };
        }

        /// <summary>
        /// Emits an autocomplete dropdown for a single reference. It throws when the attribute, its
        /// referenced entity or that entity's identifying attribute is missing, because the items
        /// may need the identifying attribute as their display name.
        /// </summary>
        private string getFlutterWidgetDropdown(int rowIndex, int columnIndex)
        {
            if (Attribute?.ReferencedEntity?.IdentifyingAttribute == null)
            {
                throw new Exception(
                    "Cannot generate Flutter dropdown widget: attribute, referenced entity, or its identifying attribute is undefined");
            }

            var result = new StringBuilder();
            // Without AllowedValuesAttribute, the choices are the list all<ModelClass> on data;
            // otherwise they are the list held by that attribute.
            var items =
                Attribute.AllowedValuesAttribute == null
                    ? $"all{Attribute.ReferencedEntity.GetFlutterModelClassName()}"
                    : Attribute.AllowedValuesAttribute.GetFlutterName();
            var identifyingAttributeName = Attribute.ReferencedEntity.IdentifyingAttribute.GetFlutterName();
            // IsReadOnly also covers a read-only form view, so a dropdown can be read-only even
            // though GetFlutterWidget only routes non-computed references here.
            var isReadOnly = IsReadOnly();

            var labelText = Name;
            var attributeName = Attribute.GetFlutterName();

            result.AppendLine($@"//generated by {MethodBase.GetCurrentMethod()?.Fullname()}
final widget = GenericAutocompleteWidget(");
            if (isReadOnly)
            {
                result.AppendLine(@"   readOnly: true,");
            }

            result.AppendLine($@"   labelText: '{labelText.ToFlutterCodeString()}',
   initialValue: data?.{attributeName},");

            // A read-only dropdown gets an empty item list, since no choice can be made. A
            // composition list holds full objects, which are turned into NamedLoid entries named
            // by the identifying attribute. Any other list is passed on as it is.
            if (isReadOnly)
            {
                result.AppendLine(@"   items: [],");
            }
            else if (Attribute.AllowedValuesAttribute?.IsComposition() ?? false)
            {
                result.AppendLine(
                    $@"   items: data?.{items}?.map((x) => NamedLoid(loid: x.loid!, name: x.{identifyingAttributeName}?.toString())).toList() ?? [],");
            }
            else
            {
                result.AppendLine(@$"   items: data?.{items} ?? [],");
            }

            // The update callback is named update<Attribute> with an upper-case first letter, so
            // an attribute customer binds to updateCustomer.
            result.AppendLine($@"   updateNamedLoid: update{attributeName.StartUpper()},
);");

            addWidgetReturnStatement(result, rowIndex, columnIndex);
            return result.ToString();
        }

        /// <summary>
        /// Emits a labeled checkbox. A null value is shown unchecked because the generated check is
        /// == true.
        /// </summary>
        private string getFlutterWidgetBooleanCheckbox(int rowIndex, int columnIndex)
        {
            var result = new StringBuilder();
            var attributeName = Attribute?.GetFlutterName();
            var labelText = Name;

            result.AppendLine(
                $@"    var label = '{labelText.ToFlutterCodeString()}';
    final widget = LabeledCheckboxWidget(
      value: data?.{attributeName} == true,
      labelText: label,");
            // Without onChanged the checkbox only displays its value. This path calls
            // IsReadOnly(), like the other widgets.
            if (!IsReadOnly())
            {
                result.AppendLine(
                    $@"      onChanged: (value) async {{
        await update{attributeName.StartUpper()}(value);
      }},");
            }
            result.AppendLine(@"    );");
            addWidgetReturnStatement(result, rowIndex, columnIndex);
            return result.ToString();
        }

        /// <summary>
        /// Emits a yes/no selector. A read-only widget gets readOnly: true and no update callback;
        /// an editable one gets updateBool bound to update&lt;Attribute&gt;.
        /// </summary>
        private string getFlutterWidgetBooleanYesNo(int rowIndex, int columnIndex)
        {
            var result = new StringBuilder();
            var isReadOnly = IsReadOnly();
            var labelText = Name;
            var attributeName = Attribute?.GetFlutterName();

            result.AppendLine("final widget = YesNoWidget(");
            result.AppendLine(
                $@"  labelText: '{labelText.ToFlutterCodeString()}',
  initialValue: data?.{attributeName},");

            if (isReadOnly)
            {
                result.AppendLine("   readOnly: true,");
            }
            else
            {
                result.AppendLine($"  updateBool: update{attributeName.StartUpper()},");
            }

            result.AppendLine(");");
            addWidgetReturnStatement(result, rowIndex, columnIndex);
            return result.ToString();
        }

        /// <summary>
        /// Emits a text field for the scalar types. Read-only and editable fields differ in where
        /// the controller lives and in whether delete and update callbacks are emitted. The
        /// keyboard type, extra height and row count are then added from WidgetType, Rows and
        /// UseAdditionalHeight.
        /// </summary>
        private string getFlutterWidgetString(int rowIndex, int columnIndex)
        {
            var result = new StringBuilder();
            var attributeName = Attribute?.GetFlutterName();
            var labelText = Name;
            var isReadOnly = IsReadOnly();
            var widgetClass = getFlutterTextFieldWidgetClass();
            // A read-only field gets a fresh local controller filled with the formatted value:
            // date, duration, date-time and double formatters by type, toString for integers, and
            // the raw string otherwise. A null value becomes an empty string for integers and
            // strings.
            if (isReadOnly)
            {
                result.AppendLine("    final controller = TextEditingController();");
                if (Equals(AttributeType, AttributeTypeBase.Date))
                {
                    result.AppendLine($"controller.text = formatDate(data?.{attributeName});");    
                } else if (Equals(AttributeType, AttributeTypeBase.Time))
                {
                    result.AppendLine($"controller.text = formatDuration(data?.{attributeName});");
                } else if (Equals(AttributeType, AttributeTypeBase.Instant))
                {
                    result.AppendLine($"controller.text = formatDateTime(data?.{attributeName});");    
                } else if (Equals(AttributeType, AttributeTypeBase.IntegralNumber))
                {
                    result.AppendLine($"controller.text = data?.{attributeName}?.toString() ?? '';");    
                } else if (Equals(AttributeType, AttributeTypeBase.RealNumber))
                {
                    result.AppendLine($"controller.text = formatDouble(data?.{attributeName});");    
                }
                else
                {
                    result.AppendLine($"controller.text = data?.{attributeName} ?? '';");
                }

                result.AppendLine(
                        $@"    final widget = {widgetClass}(
      controller: controller,
      labelText: '{labelText.ToFlutterCodeString()}',");
            }
            else
            {
                // An editable field uses the controller and focus node named
                // _<attribute>Controller and _<attribute>FocusNode, which the surrounding state
                // class must declare, so the text persists across rebuilds.
                result.AppendLine(
                    $@"    final widget = {widgetClass}(
      controller: _{attributeName}Controller,
      focusNode: _{attributeName}FocusNode,
      labelText: '{labelText.ToFlutterCodeString()}',");
            }

            // The keyboard type follows WidgetType. Date widgets get none here because they use
            // DateWidget from getFlutterTextFieldWidgetClass.
            if (Equals(WidgetType, WidgetTypeBase.URLForURL))
            {
                result.AppendLine("      keyboardType: TextInputType.url,");
            }

            if (Equals(WidgetType, WidgetTypeBase.EmailAddressForEmailAddress))
            {
                result.AppendLine("      keyboardType: TextInputType.emailAddress,");
            }

            if (Equals(WidgetType, WidgetTypeBase.PhoneNumberForPhoneNumber))
            {
                result.AppendLine("      keyboardType: TextInputType.phone,");
            }

            if (Equals(WidgetType, WidgetTypeBase.IntegerForIntegralNumber) ||
                Equals(WidgetType, WidgetTypeBase.RealForRealNumber))
            {
                result.AppendLine("      keyboardType: TextInputType.number,");
            }

            if (Equals(WidgetType, WidgetTypeBase.TimeForTime) || Equals(WidgetType, WidgetTypeBase.InstantForInstant))
            {
                result.AppendLine("      keyboardType: TextInputType.datetime,");
            }

            if (UseAdditionalHeight == true)
            {
                result.AppendLine("      expands: true,");
            }

            // rows is emitted only above 1, so the generated widget's own default applies to
            // single-row fields.
            var rows = Rows ?? 1;
            if (rows > 1)
            {
                result.AppendLine($"      rows: {rows:D},");
            }
            
            if (isReadOnly)
            {
                result.AppendLine("      readOnly: true,");
            }

            if (ValueInvisible == true)
            {
                result.AppendLine("      valueInvisible: true,");
            }

            if (!isReadOnly)
            {
                result.AppendLine($@"      onDeleteValueRequested: () async {{
        _{attributeName}Controller.text = '';
        await update{attributeName.StartUpper()}(null);
      }},");
                if (Equals(Attribute?.AttributeType, AttributeTypeBase.Date))
                {
                    result.AppendLine(
                        $@"      onUpdateValueRequested: () async {{
        await update{attributeName.StartUpper()}(_{attributeName}Controller.text.toDateTime());
      }},");
                }
                else if  (Equals(Attribute?.AttributeType, AttributeTypeBase.Time))
                {
                    result.AppendLine(
                        $@"      onUpdateValueRequested: () async {{
        await update{attributeName.StartUpper()}(_{attributeName}Controller.text.toDuration());
      }},");
                }
                else if  (Equals(Attribute?.AttributeType, AttributeTypeBase.Instant))
                {
                    result.AppendLine(
                        $@"      onUpdateValueRequested: () async {{
        await update{attributeName.StartUpper()}(_{attributeName}Controller.text.toDateTime());
      }},");
                }
                else if  (Equals(Attribute?.AttributeType, AttributeTypeBase.IntegralNumber))
                {
                    // int.tryParse returns null for text such as 12a, so invalid input is stored
                    // as an empty value rather than raising an error.
                    result.AppendLine(
                        $@"      onUpdateValueRequested: () async {{
        await update{attributeName.StartUpper()}(int.tryParse(_{attributeName}Controller.text));
      }},");
                }
                else if  (Equals(Attribute?.AttributeType, AttributeTypeBase.RealNumber))
                {
                    result.AppendLine(
                        $@"      onUpdateValueRequested: () async {{
        await update{attributeName.StartUpper()}(_{attributeName}Controller.text.toDouble());
      }},");
                }
                else
                {
                    result.AppendLine(
                        $@"      onUpdateValueRequested: () async {{
        await update{attributeName.StartUpper()}(_{attributeName}Controller.text);
      }},");
                
                
                }
            }

            result.AppendLine("    );");
            addWidgetReturnStatement(result, rowIndex, columnIndex);
            return result.ToString();
        }

        /// <summary>
        /// Only DateForDate gets the specialized DateWidget; every other text-like type uses
        /// GenericTextFieldWidget.
        /// </summary>
        private string getFlutterTextFieldWidgetClass()
        {
            if (Equals(WidgetType, WidgetTypeBase.DateForDate))
            {
                return "DateWidget";
            }

            return "GenericTextFieldWidget";
        }

        /// <summary>
        /// Emits a read-only label. The caption, font family and font size are each emitted only
        /// when set, so an unset property keeps GenericLabelWidget's own default.
        /// </summary>
        private string getFlutterWidgetLabel(int rowIndex, int columnIndex)
        {
            var result = new StringBuilder();
            var attributeName = Attribute?.GetFlutterName();
            result.AppendLine($@"final widget = GenericLabelWidget(
  value: data?.{attributeName},");
            if (!string.IsNullOrEmpty(Name))
            {
                result.AppendLine($"  label: '{Name.ToFlutterCodeString()}',");
            }

            if (!string.IsNullOrWhiteSpace(FontName))
            {
                result.AppendLine($"  fontFamiliy: '{FontName.ToFlutterCodeString()}',");
            }

            if (FontSize.HasValue)
            {
                // The invariant culture keeps the decimal point a dot in the Dart literal, so a
                // size of 10.5 is never written as 10,5 on a machine set to another locale.
                result.AppendLine($"  fontSize: {FontSize.Value.ToString(CultureInfo.InvariantCulture)},");
            }

            result.AppendLine(");");
            addWidgetReturnStatement(result, rowIndex, columnIndex);
            return result.ToString();
        }

        /// <summary>
        /// Closes every snippet that built a local named widget. UseAdditionalWidth stretches it
        /// across the row. Otherwise, a collapsed column uses the full maxWidth, and a grid cell
        /// uses the cell's minimum width. this.widget is needed because the local named widget
        /// shadows the State's widget property.
        /// </summary>
        private void addWidgetReturnStatement(StringBuilder result, int rowIndex, int columnIndex)
        {
            if (UseAdditionalWidth == true)
            {
                result.Append(
                    $@"    return Row(children: [Expanded(child: widget)]);");
            }
            else
            {
                result.Append(
                    $@"    return collapseToColumn == true
        ? SizedBox(width: maxWidth, child: widget)
        : Column(
            children: [SizedBox(width: this.widget.getRow{rowIndex}Column{columnIndex}MinWidth(), child: widget)],
          );");
            }
        }

        /// <summary>
        /// A widget counts as a behavior button only when it has neither a WidgetType nor an
        /// EmbeddedFormView. The first view behavior that has a Behavior is used. Null means none
        /// applies, and GetFlutterWidget and both size calculations then take their other branches.
        /// </summary>
        public ViewBehavior GetFlutterBehaviorWidgetViewBehavior()
        {
            if (WidgetType != null)
            {
                return null;
            }
            
            if (EmbeddedFormView != null)
            {
                return null;
            }

            var viewBehaviors = ViewBehaviors;
            if (viewBehaviors == null)
            {
                return null;
            }

            return viewBehaviors.FirstOrDefault(x => x.Behavior != null);
        }

        /// <summary>
        /// The Loid is formatted as 32 hex digits without hyphens, and the extension is
        /// lower-cased, so an image with extension .PNG becomes behavior_&lt;32 hex digits&gt;.png.
        /// The same name is used in the Image.asset path below.
        /// </summary>
        public static string GetFlutterBehaviorImageFileName(File image)
        {
            return $"behavior_{image.Loid:N}{image.Extension?.ToLowerInvariant()}";
        }
        
        /// <summary>
        /// Wraps the content in a BehaviorWidget whose onPressed names the Dart callback after the
        /// behavior, as addToolbarButton does, and then adds the shared return statement.
        /// </summary>
        private string getFlutterWidgetBehavior(ViewBehavior viewBehavior, int rowIndex, int columnIndex)
        {
            var result = new StringBuilder();
            var behavior = viewBehavior.Behavior;
            var behaviorName = behavior.TechnicalName.ToAsciiOnly().StartLower();
            result.AppendLine(
                $@"    final widget = BehaviorWidget(
      onPressed: {behaviorName},
      child: {getFlutterBehaviorWidgetContent(viewBehavior)},
    );");
            addWidgetReturnStatement(result, rowIndex, columnIndex);
            return result.ToString();
        }
        
        /// <summary>
        /// Content precedence is a stored image as an asset, then a Material icon by ImageIndex,
        /// then the caption as text. The width and height calculations below follow the same
        /// precedence.
        /// </summary>
        private string getFlutterBehaviorWidgetContent(ViewBehavior viewBehavior)
            {
                if (viewBehavior.Image != null)
                {
                    return "Image.asset('assets/images/" + GetFlutterBehaviorImageFileName(viewBehavior.Image) + "')";
                }
            
                if (viewBehavior.ImageIndex != null)
                {
                    return $"Icon(Icons.{getIconDataName(viewBehavior.ImageIndex)}, size: {flutterBehaviorIconSize:D}.0)";
                }
            
                return "Text('" + viewBehavior.EffectiveCaption.ToFlutterCodeString() + "')";
            }
            
        /// <summary>
        /// Returns null for null, short or non-PNG content. Width and height are read as big-endian
        /// 32-bit values from bytes 16 to 19 and 20 to 23. The length guard needs 24 bytes.
        /// </summary>
        private static (int, int)? getPngSize(byte[] content)
        {
            if (content == null || content.Length < 24)
            {
                return null;
            }

            // Check PNG signature
            byte[] pngSignature = [137, 80, 78, 71, 13, 10, 26, 10];
            if (!content.Take(8).SequenceEqual(pngSignature))
            {
                return null;
            }

            // Parse Width
            var width = (content[16] << 24) | (content[17] << 16) | 
                        (content[18] << 8) | content[19];

            // Parse Height
            var height = (content[20] << 24) | (content[21] << 16) | 
                         (content[22] << 8) | content[23];
            
            // Example: bytes 16 to 19 holding 0, 0, 1, 0 give (0<<24)|(0<<16)|(1<<8)|0 = 256. In
            // the PNG standard, these offsets are the width and height fields of the IHDR chunk
            // that follows the signature.
            return (width, height);
        }

        /// <summary>
        /// The width of an image button is the PNG's own width, then Width, then 110. An icon
        /// button is 24.0. A text button looks up its measured width in the generated textWidths
        /// map, defaulting to 0.0.
        /// </summary>
        private string getFlutterBehaviorWidgetWidthCalculation(ViewBehavior viewBehavior)
        {
            if (viewBehavior.Image != null)
            {
                var size = getPngSize(viewBehavior.Image.Content);
                // Example: a 200 by 50 PNG gives 200.0. Content that is not a PNG with Width 80
                // gives 80.0, and with Width unset gives 110.0.
                return $"{(size?.Item1 ?? Width ?? 110):D}.0";
            }
            
            if (viewBehavior.ImageIndex != null)
            {
                return $"{flutterBehaviorIconSize:D}.0";
            }
            
            return "(textWidths['" + viewBehavior.EffectiveCaption.ToFlutterCodeString() + "'] ?? 0.0)";
        }

        /// <summary>
        /// The height of an image button is the PNG's own height, then Height, then 0. Icons give
        /// 24.0, and text buttons use the generated textRowHeight.
        /// </summary>
        private string getFlutterBehaviorWidgetHeightCalculation(ViewBehavior viewBehavior)
        {
            if (viewBehavior.Image != null)
            {
                var size = getPngSize(viewBehavior.Image.Content);
                return $"{(size?.Item2 ?? Height ?? 0):D}.0";
            }
            
            if (viewBehavior.ImageIndex != null)
            {
                return $"{flutterBehaviorIconSize:D}.0";
            }
            
            return "textRowHeight";
        }

        /// <summary>
        /// Emits a zero-size box, so a cell with neither WidgetType nor embedded form takes no
        /// space.
        /// </summary>
        private string getFlutterWidgetEmpty()
        {
            var result = new StringBuilder();
            result.Append(
                $@"    return SizedBox.shrink();");
            return result.ToString();
        }

        /// <summary>
        /// The placeholder caption shows what could not be rendered. With no attribute and no type
        /// it reads [empty]; with only a type it reads (TypeName); with an attribute it reads
        /// TechnicalName (TypeName), for example Amount (Integer).
        /// </summary>
        private string getFlutterWidgetFallback()
        {
            var result = new StringBuilder();
            var caption = Attribute == null
                ? WidgetType == null
                    ? "[empty]"
                    : $"({WidgetType?.Name})"
                : $"{Attribute?.TechnicalName} ({WidgetType?.Name})";
            result.Append(
                $@"    return Placeholder(
      color: Colors.red.shade100,
      child: Text('{caption.ToFlutterCodeString()}'),
    );");
            return result.ToString();
        }

        /// <summary>
        /// Returns null when ViewBehaviors is null, and otherwise the right-aligned entries with a
        /// Behavior, ordered by SortKey.
        /// </summary>
        private List<ViewBehavior> getRightAlignedViewBehaviors()
        {
            var viewBehaviors = ViewBehaviors;
            if (viewBehaviors == null)
            {
                return null;
            }

            return viewBehaviors
                .Where(x => x.Behavior != null)
                .Where(x => x.AlignRight == true)
                .OrderBy(x => x.SortKey)
                .ToList();
        }

        /// <summary>
        /// Counterpart of getRightAlignedViewBehaviors. An AlignRight of null counts as
        /// left-aligned, so every behavior lands in exactly one of the two lists.
        /// </summary>
        private List<ViewBehavior> getLeftAlignedViewBehaviors()
        {
            var viewBehaviors = ViewBehaviors;
            if (viewBehaviors == null)
            {
                return null;
            }

            return viewBehaviors
                .Where(x => x.Behavior != null)
                .Where(x => x.AlignRight != true)
                .OrderBy(x => x.SortKey)
                .ToList();
        }

        /// <summary>
        /// Width of an embedded form is the nested FormViewWidget's minWidth for the same object
        /// plus a border and an inter-widget margin on each side. NoBorder replaces both side terms
        /// with 0.0.
        /// </summary>
        private string getFlutterWidthCalculation(Guid? formViewLoid)
        {
            var leftHandSideMargin = NoBorder == true ? "0.0" : "hSizeMarginInterWidget + hSizeBorderWidth";
            var rightHandSideMargin = NoBorder == true ? "0.0" : "hSizeBorderWidth + hSizeMarginInterWidget";
            return $@"{leftHandSideMargin} +
FormViewWidget(
   formViewLoid: '{formViewLoid:D}',
   objectLoid: objectLoid
).minWidth +
{rightHandSideMargin}";
        }

        /// <summary>
        /// Returns a Dart expression for the cell's minimum width, checking the cases in almost the
        /// same order as GetFlutterWidget. Most text-like widgets scale the configured Width by a
        /// factor and add an inter-widget margin on each side. Types without their own branch,
        /// including checkbox groups, fall through to Width or 110.
        /// </summary>
        public string GetFlutterWidthCalculation()
        {
            var viewBehavior = GetFlutterBehaviorWidgetViewBehavior();
            if (viewBehavior != null)
            {
                return getFlutterBehaviorWidgetWidthCalculation(viewBehavior);
            }
            
            if (WidgetType == null)
            {
                if (EmbeddedFormView == null)
                {
                    // An empty cell uses Width, or 110 when unset, written as a double literal
                    // such as 110.0.
                    return $"{Width ?? 110:D}.0";
                }

                return getFlutterWidthCalculation(EmbeddedFormView.Loid);
            }

            if (Equals(WidgetType, WidgetTypeBase.EmbeddedFormViewForReferenceByID) ||
                Equals(WidgetType, WidgetTypeBase.EmbeddedFormViewForReferenceByLOID))
            {
                // With no details form view to measure, the embedded reference uses the plain
                // Width default instead of a nested minWidth.
                if (DetailsFormView == null)
                {
                    return $"{Width ?? 110:D}.0";
                }

                return getFlutterWidthCalculation(DetailsFormView.Loid);
            }

            if (Equals(WidgetType, WidgetTypeBase.LabelForString))
            {
                // Example: Width 200 gives hSizeMarginInterWidget + 200.0 * 1.27 +
                // hSizeMarginInterWidget; with Width unset, 110.0 is used instead.
                return $"hSizeMarginInterWidget + {Width ?? 110:D}.0 * 1.27 + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.StringForString) || Equals(WidgetType, WidgetTypeBase.StringForMemo) ||
                Equals(WidgetType, WidgetTypeBase.URLForURL) || Equals(WidgetType, WidgetTypeBase.EmailAddressForEmailAddress) ||
                Equals(WidgetType, WidgetTypeBase.PhoneNumberForPhoneNumber) || Equals(WidgetType, WidgetTypeBase.GUIDForGUID))
            {
                return $"hSizeMarginInterWidget + {Width ?? 110:D}.0 * 1.27 + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.DateForDate))
            {
                return $"hSizeMarginInterWidget + {Width ?? 110:D}.0 * 1.2 + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.TimeForTime))
            {
                return $"hSizeMarginInterWidget + {Width ?? 110:D}.0 * 1.6 + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.InstantForInstant))
            {
                return $"hSizeMarginInterWidget + {Width ?? 110:D}.0 * 1.2 + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.IntegerForIntegralNumber))
            {
                // Integers default to a narrower 58 before the 1.5 factor, so an unset width
                // yields 58.0 * 1.5 plus the margins.
                return $"hSizeMarginInterWidget + {Width ?? 58:D}.0 * 1.5 + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.RealForRealNumber))
            {
                return $"hSizeMarginInterWidget + {Width ?? 110:D}.0 * 1.5 + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.ReferenceForReferenceByID) ||
                Equals(WidgetType, WidgetTypeBase.ReferenceForReferenceByLOID))
            {
                return $"hSizeMarginInterWidget + {Width ?? 110:D}.0 * 1.27 + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.BooleanForBoolean))
            {
                // A checkbox's width is the checkbox itself, an intra-widget gap and the measured
                // width of its label from textWidths, with 0.0 when the label was not measured.
                return
                    $@"hSizeMarginInterWidget +
hSizeCheckbox +
hSizeMarginIntraWidget +
(textWidths['{Name.ToFlutterCodeString()}'] ?? 0.0) +
hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.YesNoForBoolean))
            {
                return
                    $@"hSizeMarginInterWidget +
{Width ?? 59:D}.0 * 1.8 +
hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.ReferencesForReferenceByID) ||
                Equals(WidgetType, WidgetTypeBase.ReferencesForReferenceByLOID))
            {
                // A reference table with columns takes its table view's own width expression plus
                // a border on each side. Without columns, only borders and margins remain.
                var tableView = TableView;
                if (tableView?.Columns != null)
                {
                    return
                        $@"hSizeBorderWidth +
{TableView.GetFlutterWidthCalculation()} +
hSizeBorderWidth";
                }

                // The fallback expression is split with CRLF line breaks between its terms,
                // matching the multi-line shape of the other generated expressions.
                return
                    "hSizeBorderWidth +\r\nhSizeMarginInterWidget +\r\nhSizeMarginInterWidget +\r\nhSizeBorderWidth";
            }

            if (Equals(WidgetType, WidgetTypeBase.ImageFileForFile))
            {
                // An image defaults to 0 width, so only the two margins remain when Width is
                // unset.
                return $"hSizeMarginInterWidget + {Width ?? 0:D}.0 + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.ImageFileToolbarForFile))
            {
                return $"hSizeMarginInterWidget + {Width ?? 150:D} + hSizeMarginInterWidget";
            }

            // Any type without its own branch uses the configured Width, or 110.
            return $"{Width ?? 110:D}.0";
        }

        /// <summary>
        /// Returns a Dart expression for the cell's minimum height. Behavior buttons come first,
        /// then empty cells. Each widget family then contributes margins and content height, using
        /// Rows or Height where they are set.
        /// </summary>
        public string GetFlutterHeightCalculation()
        {
            var viewBehavior = GetFlutterBehaviorWidgetViewBehavior();
            if (viewBehavior != null)
            {
                return getFlutterBehaviorWidgetHeightCalculation(viewBehavior);
            }
            
            if (WidgetType == null && EmbeddedFormView == null)
            {
                return $"{Height ?? 0:D}.0";
            }
            
            // A checkbox group's height is a fixed stack of layout borders, margins and one
            // checkbox row; Rows and Height are not used here.
            if (Equals(WidgetType, WidgetTypeBase.CheckboxGroupForReferenceByID) ||
                Equals(WidgetType, WidgetTypeBase.CheckboxGroupForReferenceByLOID))
            {
                return
                        @$"hSizeBorderWidthLayout +
hSizeMarginInterWidget +
hSizeBorderWidthLayout +
hSizeMarginInterWidget +
hSizeCheckboxGroupCheckbox +
hSizeMarginInterWidget +
hSizeBorderWidthLayout +
hSizeMarginInterWidget +
hSizeBorderWidthLayout";
            }

            if (Equals(WidgetType, WidgetTypeBase.EmbeddedFormViewForReferenceByID) ||
                Equals(WidgetType, WidgetTypeBase.EmbeddedFormViewForReferenceByLOID) ||
                (WidgetType == null && EmbeddedFormView != null))
            {
                // An embedded form without a WidgetType measures EmbeddedFormView; an embedded
                // reference measures DetailsFormView. When neither is present, Height, or 0, is
                // used.
                var formView = WidgetType == null ? EmbeddedFormView : DetailsFormView;

                // The title's height depends on how the label is shown. A tab adds the tab text,
                // its indicator and a margin; a title adds the title text and a small gap; no Name
                // leaves only the small gap.
                var labelText = 
                    !string.IsNullOrEmpty(Name)
                        ? LabelAsTab == true
                            ? "hSizeTabTextHeight + hSizeTabIndicatorHeight + hSizeMarginInterWidget"
                            : "hSizeTextHeightEmbddedFormTitle + hSizeMarginIntraWidget"
                        : "hSizeMarginIntraWidget";
                var leftHandSideMargin = NoBorder == true ? "0.0" : "hSizeBorderWidth + hSizeMarginInterWidget + hSizeBorderWidth";
                var rightHandSideMargin = NoBorder == true ? "0.0" : "hSizeBorderWidth + hSizeMarginInterWidget + hSizeBorderWidth";
                var widgetHeight =
                    formView != null
                    ? $@"FormViewWidget(
  formViewLoid: '{formView.Loid:D}',
  objectLoid: objectLoid
).getMinHeight(maxWidth)"
                    : $"{Height ?? 0:D}.0";
                return
                        @$"{leftHandSideMargin} +
{labelText} +
{widgetHeight} +
{rightHandSideMargin}";
            }

            if (Equals(WidgetType, WidgetTypeBase.LabelForString))
            {
                if (Height != null)
                {
                    // An explicit Height is scaled by 0.7; otherwise the label takes Rows text
                    // rows, with one row by default. For example, Rows 3 gives 3 * textRowHeight
                    // between the margins.
                    return $"hSizeMarginInterWidget + {Height.Value:D} * 0.7 + hSizeMarginInterWidget";
                }

                var rows = Rows ?? 1;
                var labelText = $"{rows:D} * textRowHeight";

                return "hSizeMarginInterWidget + " + labelText + " + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.StringForString) || Equals(WidgetType, WidgetTypeBase.StringForMemo) ||
                Equals(WidgetType, WidgetTypeBase.URLForURL) || Equals(WidgetType, WidgetTypeBase.EmailAddressForEmailAddress) ||
                Equals(WidgetType, WidgetTypeBase.PhoneNumberForPhoneNumber) || Equals(WidgetType, WidgetTypeBase.GUIDForGUID) ||
                Equals(WidgetType, WidgetTypeBase.DateForDate) || Equals(WidgetType, WidgetTypeBase.TimeForTime) ||
                Equals(WidgetType, WidgetTypeBase.InstantForInstant) || Equals(WidgetType, WidgetTypeBase.IntegerForIntegralNumber) ||
                Equals(WidgetType, WidgetTypeBase.RealForRealNumber))
            {
                var rows = Rows ?? 1;
                // One row uses the shared single-row constant, and two rows use 56.0. Each row
                // beyond two adds 21.0, so Rows 4 yields 56.0 + (4 - 2) * 21.0, which is 98.
                string textHeight = rows switch
                {
                    1 => "hSizeTextFieldHeightForOneRow",
                    2 => "56.0",
                    _ => $"56.0 + ({rows} - 2) * 21.0"
                };
                return $"hSizeMarginInterWidget + {textHeight} + hSizeMarginInterWidget";
            }

            // Single references and yes/no selectors are one text-field row high.
            if (Equals(WidgetType, WidgetTypeBase.ReferenceForReferenceByID) ||
                Equals(WidgetType, WidgetTypeBase.ReferenceForReferenceByLOID) ||
                Equals(WidgetType, WidgetTypeBase.YesNoForBoolean))
            {
                return "hSizeMarginInterWidget + hSizeTextFieldHeightForOneRow + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.BooleanForBoolean))
            {
                return
                    @"hSizeMarginInterWidget +
hSizeCheckbox +
hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.ReferencesForReferenceByID) ||
                Equals(WidgetType, WidgetTypeBase.ReferencesForReferenceByLOID))
            {
                // An explicit Height fixes the table box between borders and margins; otherwise
                // the height is built from a row count.
                if (Height != null)
                {
                    var boxHeight = $"{Height.Value:D}";
                    return "hSizeMarginInterWidget + hSizeBorderWidth + " + boxHeight +
                        " + hSizeBorderWidth + hSizeMarginInterWidget";
                }
                else
                {
                    // Without Rows, 20 rows are assumed. With behaviors the expression is 47.0 +
                    // 25 + 20 * hSizeTableRowHeight, plus the borders and the rounded footer strip
                    // that getFlutterWidgetTable draws under the list.
                    var rows = Rows ?? 20;
                    var viewBehaviors = ViewBehaviors;
                    // The 47.0 bar is reserved when ViewBehaviors has any entry at all; otherwise
                    // 0.0 is used.
                    var behaviorBarHeight = viewBehaviors?.Any() ?? false ? $"{flutterBehaviorBarHeight:D}.0" : "0.0";
                    var tableHeight = $@"{behaviorBarHeight} +
{flutterTableHeaderHeight:D} +
{rows:D} * hSizeTableRowHeight +
hSizeBorderWidth +
(hSizeBorderWidth + hSizeBorderRadius * 1.2 + hSizeBorderWidth).ceil() * 1.0 +
hSizeBorderWidth";
                    return "hSizeMarginInterWidget + " + tableHeight + " + hSizeMarginInterWidget";
                }
            }

            if (Equals(WidgetType, WidgetTypeBase.ImageFileForFile))
            {
                return $"hSizeMarginInterWidget + {Height ?? 0:D} + hSizeMarginInterWidget";
            }

            if (Equals(WidgetType, WidgetTypeBase.ImageFileToolbarForFile))
            {
                // The toolbar image's box height uses Height, then Width, then 150, so an unset
                // height gives a square box the size of its width.
                var boxHeight = $"{Height ?? Width ?? 150:D}";
                return "hSizeMarginInterWidget + " + boxHeight + " + hSizeMarginInterWidget";
            }

            return $"{Height ?? 0:D}.0";
        }

        /// <summary>
        /// Loads the checkbox-group widgets, of either reference variant, that sit on form views of
        /// the given entity. The entity's Id is placed directly into the SQL text.
        /// </summary>
        public static IList<FormViewWidget> AllCheckboxGroupWidgetsForOwner(Entity entity)
        {
            return ObjectsUsingSql($@"select
	{GetColumnNamesAsString("fvw")}
from
	[{TableName}] fvw
	inner join [{DatabaseTables.FormView}] fv on fv.Id=fvw.[{Names.Attributes.FormViewWidget.FormView}]
where
   fvw.[{Names.Attributes.FormViewWidget.WidgetType}] in ({WidgetTypeBase.CheckboxGroupForReferenceByID.Id}, {WidgetTypeBase.CheckboxGroupForReferenceByLOID.Id})
   and fv.{de.ixvivia.Charis.Objects.Names.Attributes.FormView.Entity}={entity.Id}");
        }

        /// <summary>
        /// Loads the checkbox-group widgets whose attribute references the given entity. They are
        /// found through the attribute's ReferencedEntity column, not through the form view.
        /// </summary>
        public static IList<FormViewWidget> AllCheckboxGroupWidgetsForSource(Entity entity)
        {
            return ObjectsUsingSql($@"select
	{GetColumnNamesAsString("fvw")}
from
	[{TableName}] fvw
	inner join [{DatabaseTables.Attribute}] sourceAttribute on sourceAttribute.Id=fvw.[{Names.Attributes.FormViewWidget.Attribute}]
	inner join [{DatabaseTables.Entity}] sourceEntity on sourceEntity.Id=sourceAttribute.[{de.ixvivia.Charis.Objects.Names.Attributes.Attribute.ReferencedEntity}]
where
	sourceEntity.Id={entity.Id}
	and fvw.[{Names.Attributes.FormViewWidget.WidgetType}] in ({WidgetTypeBase.CheckboxGroupForReferenceByID.Id}, {WidgetTypeBase.CheckboxGroupForReferenceByLOID.Id})");
        }

        /// <summary>
        /// Returns null when either argument is null. Otherwise loads the widgets on the entity's
        /// form views that are linked to the behavior through a ViewBehavior. The inner join yields
        /// a widget once per matching ViewBehavior row.
        /// </summary>
        public static IList<FormViewWidget> AllObjects(Entity entity, Behavior behavior)
        {
            if (entity == null)
            {
                return null;
            }

            if (behavior == null)
            {
                return null;
            }

            return ObjectsUsingSql($@"select
	{GetColumnNamesAsString("fvw")}
from
	[{DatabaseTables.FormViewWidget}] fvw
	inner join [{DatabaseTables.FormView}] fv on fv.Id=fvw.[{Names.Attributes.FormViewWidget.FormView}]
	inner join [{DatabaseTables.ViewBehavior}] vb on vb.[{de.ixvivia.Charis.Objects.Names.Attributes.ViewBehavior.FormViewWidget}]=fvw.Id
where
	fv.[{de.ixvivia.Charis.Objects.Names.Attributes.FormView.Entity}]={entity.Id}
	and vb.[{de.ixvivia.Charis.Objects.Names.Attributes.ViewBehavior.Behavior}]={behavior.Id}");
        }

        /// <summary>
        /// Returns C# text that opens the target object in the details form view and passes an
        /// object list for navigation. It returns null when the behavior has no target attribute,
        /// the attribute has no referenced entity, or there is no details form view.
        /// </summary>
        public string GetImplementationForOpen(Behavior behavior)
        {
            if (behavior.TargetObjectAttribute == null)
            {
                return null;
            }

            if (Attribute?.ReferencedEntity == null)
            {
                return null;
            }

            if (DetailsFormView == null)
            {
                return null;
            }

            return
                $@"admin.ShowObject(
   targetObject,
   Names.FormViews.{Attribute.ReferencedEntity.TechnicalName}.{DetailsFormView.NameForSourceCode},
   {getImplementationForNewObjectList()}
);
return null;";
        }

        /// <summary>
        /// Returns C# text that creates the object, makes it the focused row and shows it in the
        /// details form view. It returns null without a details form view.
        /// </summary>
        public string GetImplementationForNew()
        {
            if (DetailsFormView == null)
            {
                return null;
            }

            var focusedAttribute = AttributeForFocusedRow;
            var referencedEntity = Attribute?.ReferencedEntity;
            var formView = DetailsFormView;
            var inverseAttribute = Attribute?.InverseAttribute;
            var inverseAttributeTarget = Attribute?.InverseAttributeTarget;
            // A plain NewObject is used when there is no inverse attribute or when an inverse
            // target is set. Only an inverse attribute without a target creates a composition
            // owned through that inverse attribute.
            var newObjectCommand = inverseAttribute == null || inverseAttributeTarget != null
                ? $"var obj = NewObject<{referencedEntity?.TechnicalName}>();"
                : $"var obj = NewComposition<{referencedEntity?.TechnicalName}>(\"{inverseAttribute?.TechnicalName}\");";
                
            return $@"{newObjectCommand}
{focusedAttribute?.TechnicalName} = obj;
admin.ShowObject(
    obj,
    {formView?.Fullname.ToCodeStringEnclosedInQuotes()},
    {getImplementationForNewObjectList()}
);
return null;";
        }

        /// <summary>
        /// Builds the ObjectList argument shared by open and new. It names the referenced entity,
        /// this object, the list attribute, the focused-row attribute and the details form view for
        /// the generated code.
        /// </summary>
        private string getImplementationForNewObjectList()
        {
            return $@"   new ObjectList<{Attribute?.ReferencedEntity?.TechnicalName}>(
       admin,
       this,
       Names.Attributes.{Entity?.TechnicalName}.{Attribute?.TechnicalName},
       Names.Attributes.{Entity?.TechnicalName}.{AttributeForFocusedRow?.TechnicalName},
       Names.FormViews.{Attribute?.ReferencedEntity?.TechnicalName}.{DetailsFormView?.NameForSourceCode}
    )";
        }

        /// <summary>
        /// Returns C# text that deletes the target object and returns a notice. The notice is set
        /// only when the focused-row attribute's entity holds model data, and its language follows
        /// RuntimeSettings.IsGerman; otherwise the text returns null.
        /// </summary>
        public string GetImplementationForDelete(Behavior behavior)
        {
            if (behavior.TargetObjectAttribute == null)
            {
                return null;
            }

            var info = (AttributeForFocusedRow?.ReferencedEntity?.ModelData ?? false)
                ? RuntimeSettings.IsGerman
                    ? "\"Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.\""
                    : "\"Please use data migration tasks in order to delete model data in target databases.\""
                : "null";
                       
            return @"targetObject?.DeleteInDatabase();
return " + info + ";";
        }

        /// <summary>
        /// Returns C# text that moves the target object up within the attribute's list. It returns
        /// null without an Attribute or without a behavior target attribute; move down below
        /// follows the same rules.
        /// </summary>
        public string GetImplementationForMoveUp(Behavior behavior)
        {
            if (Attribute == null)
            {
                return null;
            }

            if (behavior.TargetObjectAttribute == null)
            {
                return null;
            }

            return Attribute.TechnicalName + @"?.MoveUp(targetObject);
return null;";
        }

        public string GetImplementationForMoveDown(Behavior behavior)
        {
            if (Attribute == null)
            {
                return null;
            }

            if (behavior.TargetObjectAttribute == null)
            {
                return null;
            }

            return Attribute.TechnicalName + @"?.MoveDown(targetObject);
return null;";
        }

        /// <summary>
        /// Recomputes only the font-name and font-size enabled flags from the current widget type.
        /// </summary>
        public void Update()
        {
            updateIsFontNameEnabled();
            updateIsFontSizeEnabled();
        }

        /// <summary>
        /// Fills WidgetType from the attribute's default only when WidgetType is empty and
        /// WidgetClass names a class in the de.ixvivia.Charis.Widgets namespace.
        /// </summary>
        public void AssureWidgetType()
        {
            if (WidgetType != null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(WidgetClass))
            {
                return;
            }

            if (!WidgetClass.StartsWith("de.ixvivia.Charis.Widgets."))
            {
                return;
            }

            if (Attribute == null)
            {
                return;
            }

            WidgetType = Attribute.DefaultWidgetType;
        }

        /// <summary>
        /// After the base copy, DefaultViewBehavior is pointed at the entry in this widget's
        /// ViewBehaviors whose Behavior equals the source default's Behavior. It becomes null when
        /// the source has no default or no entry matches.
        /// </summary>
        public override void DeepCopyFrom(FormViewWidget source, ProgressObserver progressObserver = null)
        {
            base.DeepCopyFrom(source, progressObserver);
            var defaultBehavior = source?.DefaultViewBehavior?.Behavior;
            DefaultViewBehavior = ViewBehaviors?.FirstOrDefault(x => Equals(x.Behavior, defaultBehavior));
        }

        /// <summary>
        /// A widget is read-only when it is marked so itself, when its form view is read-only, or
        /// when its attribute's value is computed.
        /// </summary>
        public bool IsReadOnly()
        {
            if (ReadOnly == true)
            {
                return true;
            }

            if (FormView?.ReadOnly == true)
            {
                return true;
            }

            if (Attribute?.RunCodeForValue == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the attribute's enabling and editable conditions, read by reflection from
        /// currentObject. A missing condition counts as true. A property that yields null or a
        /// non-boolean value counts as not true, so the widget is then read-only.
        /// </summary>
        public bool IsReadOnly(Abstract.Object currentObject)
        {
            if (IsReadOnly())
            {
                return true;
            }

            var enablingConditionName = Attribute?.EnablingCondition?.TechnicalName; 
            var enablingCondition = enablingConditionName == null ? true : Reflection.GetProperty(currentObject, enablingConditionName) as bool?;
            var editableConditionName = Attribute?.EditableCondition?.TechnicalName; 
            var editableCondition = editableConditionName == null ? true : Reflection.GetProperty(currentObject, editableConditionName) as bool?;
            return enablingCondition != true || editableCondition != true;
        }
        
        /// <summary>
        /// A details form view is assigned when none is set or the stored one no longer resolves by
        /// Loid. The referenced entity's first form view is preferred; otherwise AssureFormView
        /// supplies one.
        /// </summary>
        public void AssureDetailsFormView()
        {
            if (HasNoDetailsFormView())
            {
                DetailsFormView = ReferencedEntity?.FormViews?.FirstOrDefault() ??
                                  ReferencedEntity?.AssureFormView();
            }
        }

        /// <summary>
        /// Follows the same rule as AssureDetailsFormView, for table views.
        /// </summary>
        public void AssureTableView()
        {
            if (HasNoTableView())
            {
                TableView = ReferencedEntity?.TableViews?.FirstOrDefault() ?? ReferencedEntity?.AssureTableView();
            }
        }

        /// <summary>
        /// Also returns true when a table view is set but ObjectByLoid cannot find it, so a deleted
        /// view is treated as missing.
        /// </summary>
        public bool HasNoTableView()
        {
            return TableView == null || Abstract.Object.ObjectByLoid<TableView>(TableView.Loid) == null;
        }

        public bool HasNoDetailsFormView()
        {
            return DetailsFormView == null || Abstract.Object.ObjectByLoid<FormView>(DetailsFormView.Loid) == null;
        }

        /// <summary>
        /// Applies an edited German translation to the widget with the given ObjectId; an unknown
        /// Id is ignored.
        /// </summary>
        public static void UpdateLanguageSpecificString(LanguageSpecificString languageSpecificString)
        {
            var entity = ObjectById(languageSpecificString.ObjectId);
            entity?.UpdateNameDe(languageSpecificString.German);
        }

        /// <summary>
        /// Null and empty count as the same value, and an unchanged value is skipped, so the
        /// database is written only for a real change.
        /// </summary>
        private void UpdateNameDe(string german)
        {
            if (string.IsNullOrEmpty(Name_de) && string.IsNullOrEmpty(german))
            {
                return;
            }

            if (Equals(Name_de, german))
            {
                return;
            }

            Name_de = german;
            WriteToDatabase();
        }

        /// <summary>
        /// Collects the widget's Name with its German text, using -1 as ObjectId while Id is unset.
        /// It then lets the details form view, embedded form view and table view add their own
        /// strings.
        /// </summary>
        public void AddLanguageSpecificStrings(IList<LanguageSpecificString> result, BackgroundWorker worker)
        {
            worker?.ReportProgress(0, GetType().Name + " \"" + Name + "\"");
            if (!string.IsNullOrEmpty(Name))
            {
                result.Add(new LanguageSpecificString
                {
                    TypeName = GetType().Name,
                    ObjectId = Id ?? -1,
                    Value = Name,
                    German = Name_de,
                });
            }

            DetailsFormView?.AddLanguageSpecificStrings(result, worker);
            EmbeddedFormView?.AddLanguageSpecificStrings(result, worker);
            TableView?.AddLanguageSpecificStrings(result, worker);
        }

        /// <summary>
        /// Every new widget gets the next provisional negative Id and is bound to the model
        /// database.
        /// </summary>
        public FormViewWidget()
        {
            Id = nextVirtualId--;
            DbSettings = DatabaseSettings.ModelDatabase;
        }

        /// <summary>
        /// Also appends the widget to the form view's Widgets list, so the form view and widget
        /// refer to each other from the start.
        /// </summary>
        public FormViewWidget(FormView formView) : this()
        {
            FormView = formView;
            FormView?.Widgets?.Add(this);
        }

        /// <summary>
        /// Any exception from one of the three updates stops the remaining ones and is discarded,
        /// so the later flags then keep their old values.
        /// </summary>
        public void UpdateFlags()
        {
            try
            {
                updateNoBorderEnabled();
                updateFilterByContainsEnabled();
                updateNoTrimEnabled();
            }
            catch (Exception)
            {
            }
        }

        public bool HasLabelOnTop => LabelOnTop ?? false;

        /// <summary>
        /// Only a non-empty label text that is neither a tab nor on top sits on the left, and never
        /// for a widget type whose technical name is Boolean.
        /// </summary>
        public bool HasLabelOnLeftHandSide
        {
            get
            {
                if (!string.IsNullOrEmpty(LabelText))
                {
                    if (LabelAsTab != true)
                    {
                        if (LabelOnTop != true)
                        {
                            return !"Boolean".Equals(WidgetType?.TechnicalName);        
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Scales Width by 1.2 and rounds half away from zero. For example, Width 115 gives 138; an
        /// unset Width gives 0. WebHeight applies the same rule to Height.
        /// </summary>
        public int WebWidth => (int)Math.Round((Width ?? 0)* 1.2, MidpointRounding.AwayFromZero);

        public int WebHeight => (int)Math.Round((Height ?? 0) * 1.2, MidpointRounding.AwayFromZero);
        
        /// <summary>
        /// The username selects a user-specific language when given; otherwise the default language
        /// string for Name is returned.
        /// </summary>
        public string GetLanguageLabel(string username = null)
        {
            if (!string.IsNullOrEmpty(username))
            {
                return GetLanguageString(nameof(Name), username);
            }

            return GetLanguageString(nameof(Name));
        }

        /// <summary>
        /// Returns null when Name is blank, even if a translation exists. A tab label is returned
        /// as it is; other labels get a trailing colon, so Name becomes Name:.
        /// </summary>
        public string GetLanguageLabelText(string username = null)
        {
            var hideLabel = string.IsNullOrWhiteSpace(Name);
            var label = GetLanguageLabel(username);
            return hideLabel ? null : LabelAsTab != true ? label + ":" : label;
        }

        public string LabelText => GetLanguageLabelText();

        /// <summary>
        /// An embedded-form-view widget type needs a details form view, and the embedded form view
        /// widget class needs an embedded form view. The names are compared case-insensitively.
        /// updateColor paints invalid widgets red.
        /// </summary>
        public bool IsInvalid()
        {
            if ("embedded form view".Equals(WidgetType?.Name, StringComparison.OrdinalIgnoreCase))
            {
                if (DetailsFormView == null)
                {
                    return true;
                }
            }
            else if ("de.ixvivia.Charis.Widgets.EmbeddedFormViewWidget".Equals(WidgetClass,
                         StringComparison.OrdinalIgnoreCase))
            {
                if (EmbeddedFormView == null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// After the base tasks, the widget recolors itself and its form view, then touches the
        /// form view and entity administrations.
        /// </summary>
        public override void ExecuteSubsequentTasks()
        {
            base.ExecuteSubsequentTasks();
            updateColor();
            AdministrationOfFormViews.TouchOwn();
            AdministrationOfEntities.TouchOwn(DbSettings);
        }

        /// <summary>
        /// After deletion, only the form view is recolored, since the widget itself is gone.
        /// </summary>
        public override void ExecuteTasksAfterDeleting()
        {
            base.ExecuteTasksAfterDeleting();
            FormView?.UpdateColor();
            AdministrationOfFormViews.TouchOwn();
            AdministrationOfEntities.TouchOwn(DbSettings);
        }

        /// <summary>
        /// A widget without a class becomes a behavior widget before the base creates the behavior;
        /// an existing class is kept.
        /// </summary>
        public override string CreateBehavior(IObjectAdministration admin)
        {
            WidgetClass ??= "de.ixvivia.Charis.Widgets.BehaviorWidget";
            return base.CreateBehavior(admin);
        }

        /// <summary>
        /// Runs generateBehaviors through the admin, which must implement IAwaiter. A non-empty
        /// result means a precondition failed and is returned as the message. Otherwise the widget
        /// is marked amended, and calculated attributes are reported because their move up and move
        /// down behaviors are not created.
        /// </summary>
        public override string GenerateBehaviors(IObjectAdministration admin)
        {
            ((IAwaiter)admin).Await(generateBehaviors);

            if (!string.IsNullOrEmpty(generateBehaviorsResult))
            {
                return generateBehaviorsResult;
            }

            OnAmended();
            if (Attribute?.IsCalculated() ?? false)
            {
                return "Some behaviors have been skipped, since the underlying attribute is calculated.";
            }

            return null;
        }

        /// <summary>
        /// Public entry point that runs the private routine without progress reporting.
        /// </summary>
        public void AssureTargetObjectAttribute()
        {
            assureTargetObjectAttribute(null);
        }

        public void AssureAttributeForFocusedRow()
        {
            assureAttributeForFocusedRow(null);
        }

        /// <summary>
        /// Details form views may come only from the referenced entity; null without one.
        /// </summary>
        public override IList<FormView> GetAllowedDetailsFormViews()
        {
            if (Attribute?.ReferencedEntity != null)
            {
                return FormView.GetObjects(null, Attribute?.ReferencedEntity);
            }

            return null;
        }

        /// <summary>
        /// Embedded form views may come only from the widget's own form-view entity, because they
        /// show the same object.
        /// </summary>
        public override IList<FormView> GetAllowedEmbeddedFormViews()
        {
            if (FormView?.Entity != null)
            {
                return FormView.GetObjects(null, FormView?.Entity);
            }

            return null;
        }

        /// <summary>
        /// Format strings apply to the numeric, date, time and instant widget types.
        /// </summary>
        public override bool? GetIsFormatStringEnabled()
        {
            return isInstantWidget() || isIntegerWidget() || isRealWidget() || isTimeWidget() || isDateWidget();
        }

        /// <summary>
        /// Rows apply to list, checkbox group, string, label and memo widgets. isStringWidget also
        /// counts widgets with no class.
        /// </summary>
        public override bool? GetIsRowsEnabled()
        {
            return isReferencesWidget() || isCheckboxGroupWidget() || isStringWidget() || isLabelWidget() ||
                   isMemoWidget();
        }

        public override bool? GetIsTargetAttributeEnabled()
        {
            return isCheckboxGroupWidget();
        }

        public override IList<WidgetType> GetAllowedWidgetTypes()
        {
            return Attribute?.AttributeType?.WidgetTypes;
        }

        /// <summary>
        /// Focused-row candidates are single-valued references (maximum cardinality 1) on the
        /// attribute's entity that point to the same entity as the list. The result is empty
        /// without a table view or referenced entity.
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForAttributeForFocusedRow()
        {
            if (TableView == null)
            {
                return [];
            }

            var referencedEntity = Attribute?.ReferencedEntity;
            if (referencedEntity == null)
            {
                return [];
            }

            return Attribute?.Entity?.Attributes?
                .Where(x => Equals(referencedEntity, x.ReferencedEntity))
                .Where(x => x.MaximumCardinality == 1)
                .ToList();
        }

        /// <summary>
        /// Filtered-list candidates are references to the same entity whose maximum cardinality is
        /// anything but 1, including unset.
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForAttributeForFilteredList()
        {
            if (TableView == null)
            {
                return [];
            }

            var referencedEntity = Attribute?.ReferencedEntity;
            if (referencedEntity == null)
            {
                return [];
            }

            return Attribute?.Entity?.Attributes?
                .Where(x => Equals(referencedEntity, x.ReferencedEntity))
                .Where(x => !Equals(x.MaximumCardinality, 1))
                .ToList();
        }

        /// <summary>
        /// Target attributes are the referenced entity's single-valued reference attributes, for
        /// example the link object's pointer to the selectable value.
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForTargetAttribute()
        {
            return Attribute?.ReferencedEntity?.ReferenceAttributes?.Where(x => x.MaximumCardinality == 1).ToList();
        }

        /// <summary>
        /// Allowed-value lists are multi-valued references (cardinality unset or above 1) on the
        /// owner entity that point to the target attribute's entity.
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForAllowedTargetValues()
        {
            var referencedEntity = TargetAttribute?.ReferencedEntity;
            if (referencedEntity == null)
            {
                return [];
            }

            return Attribute?.Entity?.Attributes?
                .Where(x => Equals(referencedEntity, x.ReferencedEntity))
                .Where(x => x.MaximumCardinality == null || x.MaximumCardinality > 1)
                .ToList();
        }

        /// <summary>
        /// Lists the referenced entity's table views ordered by name. The entity Id is placed
        /// directly into the SQL, and without a referenced entity the list is empty.
        /// </summary>
        public override IList<TableView> GetAvailableTableViews()
        {
            if (ReferencedEntity == null)
            {
                return [];
            }

            var sql = $"select x.* from {de.ixvivia.Charis.Objects.Objects.TableView.TableName} x " +
                      $"where x.Entity={ReferencedEntity?.Id} " +
                      "order by x.Name";
            return Abstract.Object.ObjectsUsingSql<TableView>(sql);
        }

        /// <summary>
        /// Table views apply to single and multiple reference widgets.
        /// </summary>
        public override bool? GetIsTableViewEnabled()
        {
            return isReferencesWidget() || isReferenceWidget();
        }

        public override bool? GetIsDetailsFormViewEnabled()
        {
            return isReferenceWidget() || isReferencesWidget() || isEmbeddedFormViewWidget();
        }

        /// <summary>
        /// An embedded form view can be chosen only while no WidgetType is set, matching
        /// GetFlutterWidget's dispatch.
        /// </summary>
        public override bool? GetIsEmbeddedFormViewEnabled()
        {
            return WidgetType == null;
        }

        /// <summary>
        /// Copies the attribute's entity, type, name, singular, format, mandatory flag and comment
        /// into the widget. Mandatory is false when Attribute is null, because a lifted comparison
        /// with null yields false.
        /// </summary>
        public void AttributeChanged(Abstract.Object oldValue, Abstract.Object newValue)
        {
            ReferencedEntity = Attribute?.ReferencedEntity;
            AttributeType = Attribute?.AttributeType;
            Name = Attribute?.Name;
            NameForSingular = Attribute?.ReferencedEntity?.Name;
            FormatString = Attribute?.FormatString;
            Mandatory = Attribute?.MinimumCardinality > 0;
            Comment = Attribute?.Comment;
            // A computed attribute forces ReadOnly on, but choosing a non-computed attribute never
            // clears it again.
            if (Attribute?.RunCodeForValue == true)
            {
                ReadOnly = true;
            }

            UpdateDisplayValue();
        }

        /// <summary>
        /// Changing the attribute type resets WidgetType to the attribute's default, which in turn
        /// fires WidgetTypeChanged.
        /// </summary>
        public void AttributeTypeChanged(Abstract.Object previousValue, Abstract.Object newValue)
        {
            WidgetType = Attribute?.DefaultWidgetType;
        }

        /// <summary>
        /// The order matters. UpdateWidth must see the previous type. updateFilterByContainsEnabled
        /// must run before updateFilterByContains, which reads the enabled flag. The table view and
        /// details form view are updated after the widget class.
        /// </summary>
        public void WidgetTypeChanged(Abstract.Object previousValue, Abstract.Object newValue)
        {
            UpdateWidth(previousValue as WidgetType);
            updateRows();
            UpdateWidgetClassName();
            updateUseAdditionalWidth();
            updateUseAdditionalHeight();
            updateTableView();
            updateDetailsFormView();
            updateNoBorderEnabled();
            updateFilterByContainsEnabled();
            updateFilterByContains();
            updateNoTrimEnabled();
            updateIsFontNameEnabled();
            updateIsFontSizeEnabled();
        }

        public void NameChanged(string previousValue, string newValue)
        {
            UpdateDisplayValue();
        }

        public void Name_deChanged(string previousValue, string newValue)
        {
        }

        /// <summary>
        /// LabelOnTop and LabelAsTab exclude each other: setting one to true clears the other.
        /// </summary>
        public void LabelOnTopChanged(bool? previousValue, bool? newValue)
        {
            if (LabelOnTop == true)
            {
                LabelAsTab = null;
            }
        }

        public void LabelAsTabChanged(bool? previousValue, bool? newValue)
        {
            if (LabelAsTab == true)
            {
                LabelOnTop = null;
            }
        }

        public void DetailsFormViewChanged(Abstract.Object previousValue, Abstract.Object newValue)
        {
            updateNoBorderEnabled();
        }

        public void EmbeddedFormViewChanged(Abstract.Object previousValue, Abstract.Object newValue)
        {
            UpdateWidgetClassName();
            updateColor();
            updateNoBorderEnabled();
        }

        public void WidgetClassChanged(string previousValue, string newValue)
        {
            UpdateDisplayValue();
            updateColor();
        }
        
        /// <summary>
        /// Keeps a width the user changed. A Width equal to the previous type's default, or no
        /// Width, takes the new type's default. For example, Width 110 with a previous default of
        /// 110 is replaced, while Width 200 is kept.
        /// </summary>
        public void UpdateWidth(WidgetType previousValue)
        {
            if (Width.HasValue && !Equals(Width, previousValue?.GetDefaultWidth()))
            {
                return;
            }

            Width = WidgetType?.GetDefaultWidth();
        }

        /// <summary>
        /// An embedded form view decides the class; otherwise the widget type supplies it, or null.
        /// </summary>
        public void UpdateWidgetClassName()
        {
            WidgetClass = EmbeddedFormView != null
                ? "de.ixvivia.Charis.Widgets.EmbeddedFormViewWidget"
                : WidgetType?.GetClassName();
            UpdateDisplayValue();
        }

        /// <summary>
        /// A table view is picked only for References widgets that have none, taking the first
        /// available one.
        /// </summary>
        private void updateTableView()
        {
            if (TableView != null)
            {
                return;
            }

            if (!Equals(WidgetType?.TechnicalName, "References"))
            {
                return;
            }

            TableView = AvailableTableViews?.FirstOrDefault();
        }

        /// <summary>
        /// References and EmbeddedFormView widgets keep an existing details form view or take the
        /// first allowed one; any other type clears it.
        /// </summary>
        private void updateDetailsFormView()
        {
            if (Equals(WidgetType?.TechnicalName, "References"))
            {
                if (DetailsFormView != null)
                {
                    return;
                }

                DetailsFormView = AllowedDetailsFormViews?.FirstOrDefault();
            }
            else if (Equals(WidgetType?.TechnicalName, "EmbeddedFormView"))
            {
                if (DetailsFormView != null)
                {
                    return;
                }

                DetailsFormView = AllowedDetailsFormViews?.FirstOrDefault();
            }
            else
            {
                DetailsFormView = null;
            }
        }

        /// <summary>
        /// The display value prefers Name, then (attribute name), then [type name], then
        /// [EmbeddedForm: name], then [widget class].
        /// </summary>
        public void UpdateDisplayValue()
        {
            if (Name != null)
            {
                DisplayValue = Name;
            }
            else if (Attribute != null)
            {
                DisplayValue = "(" + Attribute.Name + ")";
            }
            else if (WidgetType != null)
            {
                DisplayValue = "[" + WidgetType.Name + "]";
            }
            else if (EmbeddedFormView != null)
            {
                DisplayValue = "[EmbeddedForm: " + EmbeddedFormView.Name + "]";
            }
            else
            {
                DisplayValue = "[" + WidgetClass + "]";
            }
        }

        private void updateIsFontNameEnabled()
        {
            IsFontNameEnabled = isStringWidget() || isLabelWidget();
        }

        private void updateIsFontSizeEnabled()
        {
            IsFontSizeEnabled = isStringWidget() || isLabelWidget();
        }

        private void updateNoBorderEnabled()
        {
            // && binds tighter than ||, so the flag is set for an EmbeddedFormView type with a
            // details form view, or for any widget with an embedded form view.
            NoBorderEnabled =
                Equals(WidgetType?.TechnicalName, "EmbeddedFormView") && DetailsFormView != null ||
                EmbeddedFormView != null;
        }

        /// <summary>
        /// Only switches FilterByContains on when it is enabled and not already on; it never
        /// switches it off.
        /// </summary>
        private void updateFilterByContains()
        {
            if (FilterByContainsEnabled != true)
            {
                return;
            }

            if (FilterByContains == true)
            {
                return;
            }

            FilterByContains = true;
        }

        private void updateFilterByContainsEnabled()
        {
            var technicalName = WidgetType?.TechnicalName;
            // Reference widgets always allow contains-filtering; String widgets allow it only when
            // a suggested-values attribute exists.
            FilterByContainsEnabled =
                Equals(technicalName, "Reference") || Equals(technicalName, "String") && Attribute?.SuggestedValuesAttribute != null;
        }

        private void updateNoTrimEnabled()
        {
            var technicalName = WidgetType?.TechnicalName;
            NoTrimEnabled = Equals(technicalName, "String");
        }

        public void AssureBehaviorsDe()
        {
            // The open behavior becomes the default. Each name joins the prefix, the singular, the
            // connecting word, the attribute name and the suffix; the German names have an empty
            // prefix and end with the verb.
            DefaultViewBehavior = assureBehavior("", " öffnen", " aus ", 0, "Öffnen", null, null);
            assureBehavior("", " anlegen", " in ", 1, "Anlegen", null, "Insert");
            assureBehavior("", " löschen", " aus ", 2, "Löschen",
                "Möchten Sie den selektierten Eintrag wirklich löschen?",
                "Delete");
            // Calculated attributes get only open, create and delete; moving items is not offered.
            if (Attribute?.IsCalculated() ?? false)
            {
                return;
            }

            assureBehavior("", " nach oben", " aus ", 3, null, null, "Shift+Up", true);
            assureBehavior("", " nach unten", " aus ", 4, null, null, "Shift+Down", true);
        }

        public void AssureBehaviorsEn()
        {
            // Example: singular Order and attribute Orders give open Order from Orders, create
            // Order in Orders and delete Order from Orders.
            DefaultViewBehavior = assureBehavior("open ", "", " from ", 0, "open", null, null);
            assureBehavior("create ", "", " in ", 1, "create", null, "Insert");
            assureBehavior("delete ", "", " from ", 2, "delete",
                "Do you really want to delete this object?",
                "Delete");

            if (Attribute?.IsCalculated() ?? false)
            {
                return;
            }

            assureBehavior("move up ", "", " from ", 3, null, null, "Shift+Up", true);
            assureBehavior("move down ", "", " from ", 4, null, null, "Shift+Down", true);
        }

        public void GenerateBehaviors(BackgroundWorker worker = null)
        {
            generateBehaviors(worker);
        }

        /// <summary>
        /// Clears the previous result, then requires a table view and a details form view,
        /// recording the reason when either is missing. A missing singular name throws. The
        /// language decides which name set is assured.
        /// </summary>
        private void generateBehaviors(BackgroundWorker worker)
        {
            generateBehaviorsResult = null;

            if (TableView == null)
            {
                generateBehaviorsResult = "Widget has no table view. No behaviors generated.";
                return;
            }

            if (DetailsFormView == null)
            {
                generateBehaviorsResult = "Widget has no details form view. No behaviors generated.";
                return;
            }

            if (string.IsNullOrEmpty(NameForSingular))
            {
                throw new MissingNameForSingularException(Name);
            }

            if (IsGerman())
            {
                AssureBehaviorsDe();
            }
            else
            {
                AssureBehaviorsEn();
            }
        }

        /// <summary>
        /// Creates or updates a behavior on Entity and links it to this widget through a
        /// ViewBehavior, reusing one that already links it. The behavior is saved before the view
        /// behavior that points to it.
        /// </summary>
        private ViewBehavior assureBehavior(
            string prefix,
            string suffix,
            string of,
            int imageIndex,
            string preferredCaption,
            string confirmationQuestion,
            string keyboardShortcutString,
            bool alignRight = false)
        {
            // Behaviors are matched by exact name on the entity, so running generation again
            // updates the same behavior instead of adding a duplicate.
            var attributeName = Attribute?.Name;
            var singular = NameForSingular;
            var name = $"{prefix}{singular}{of}{attributeName}{suffix}";
            var behavior = Entity?.Behaviors?.FirstOrDefault(x => name.Equals(x.Name)) ??
                           (Behavior)BehaviorBase.NewObject();
            behavior.Entity = Entity;
            behavior.Name = name;
            behavior.PreferredCaption = preferredCaption;
            behavior.ImageIndex = imageIndex;
            behavior.ConfirmationQuestion = confirmationQuestion;
            behavior.v_KeyboardShortcut._Value = keyboardShortcutString;
            behavior.AlignRight = alignRight;
            behavior.WriteToDatabase();
            // An existing view behavior that already links this behavior is reused; otherwise a
            // new one is composed into this widget.
            var viewBehavior = ViewBehaviors?.FirstOrDefault(x => Equals(x.Behavior, behavior)) ??
                               NewComposition<ViewBehavior>(Names.Attributes.ViewBehavior.FormViewWidget);
            viewBehavior.Behavior = behavior;
            viewBehavior.WriteToDatabase();
            WriteToDatabase();
            // Every call in this class passes an index from 0 to 4, so each one also assures the
            // focused-row attribute and the behaviors' target attributes and marks the behavior
            // for generated implementation.
            if (imageIndex is >= 0 and <= 4)
            {
                assureAttributeForFocusedRow(null);
                assureTargetObjectAttribute(null);
                behavior.AutomaticallyGenerateImplementation = true;
            }

            return viewBehavior;
        }

        /// <summary>
        /// Memo widgets start with 2 rows unless Rows is already set.
        /// </summary>
        private void updateRows()
        {
            if (Equals(WidgetType, WidgetTypeBase.StringForMemo))
            {
                if (Rows == null)
                {
                    Rows = 2;
                }
            }
        }

        private void updateUseAdditionalWidth()
        {
            UseAdditionalWidth = WidgetType?.SuggestUseAdditionalWidth;
        }

        private void updateUseAdditionalHeight()
        {
            UseAdditionalHeight = WidgetType?.SuggestUseAdditionalHeight;
        }

        /// <summary>
        /// Invalid widgets get white text on red, and valid ones clear both colors. The form view
        /// is recolored either way so that it can reflect its widgets.
        /// </summary>
        private void updateColor()
        {
            if (IsInvalid())
            {
                ForeColor = "White";
                BackColor = "Red";
                FormView?.UpdateColor();
            }
            else
            {
                ForeColor = null;
                BackColor =null;
                FormView?.UpdateColor();
            }
        }

        /// <summary>
        /// Counts as a string widget when the type's technical name is String or when no widget
        /// class is set.
        /// </summary>
        private bool isStringWidget()
        {
            return "String".Equals(WidgetType?.TechnicalName) || string.IsNullOrEmpty(WidgetClass);
        }

        private bool isLabelWidget()
        {
            return "Label".Equals(WidgetType?.TechnicalName); 
        }

        private bool isMemoWidget()
        {
            return "Memo".Equals(WidgetType?.TechnicalName);
        }

        private bool isInstantWidget()
        {
            return "Instant".Equals(WidgetType?.TechnicalName);
        }

        private bool isIntegerWidget()
        {
            return "Integer".Equals(WidgetType?.TechnicalName);
        }

        private bool isRealWidget()
        {
            return "Real".Equals(WidgetType?.TechnicalName);
        }

        private bool isTimeWidget()
        {
            return "Time".Equals(WidgetType?.TechnicalName);
        }

        private bool isDateWidget()
        {
            return "Date".Equals(WidgetType?.TechnicalName);
        }

        private bool isReferenceWidget()
        {
            return "Reference".Equals(WidgetType?.TechnicalName);
        }

        private bool isReferencesWidget()
        {
            return "References".Equals(WidgetType?.TechnicalName);
        }

        private bool isEmbeddedFormViewWidget()
        {
            return "EmbeddedFormView".Equals(WidgetType?.TechnicalName);
        }

        private bool isCheckboxGroupWidget()
        {
            return "CheckboxGroup".Equals(WidgetType?.TechnicalName);
        }

        /// <summary>
        /// Does nothing without a focused-row attribute; otherwise each linked behavior is given
        /// the focused-row attribute as its target.
        /// </summary>
        private void assureTargetObjectAttribute(BackgroundWorker worker)
        {
            if (AttributeForFocusedRow == null)
            {
                return;
            }

            var viewBehaviors = ViewBehaviors;
            if (viewBehaviors == null)
            {
                return;
            }

            foreach (var viewBehavior in viewBehaviors)
            {
                viewBehavior.Behavior?.AssureTargetObjectAttribute(AttributeForFocusedRow);
            }
        }

        /// <summary>
        /// Assigns the attribute holding the focused row of a reference list. It requires an
        /// attribute with an entity and a referenced entity, a References widget type and no
        /// current assignment; each guard records its reason in message.
        /// </summary>
        private void assureAttributeForFocusedRow(BackgroundWorker worker)
        {
            if (Attribute == null)
            {
                message = "no attribute assigned";
                return;
            }

            if (Attribute.ReferencedEntity == null)
            {
                message = "no referenced entity found";
                return;
            }

            if (Attribute.Entity == null)
            {
                message = "attribute belongs to no entity";
                return;
            }

            if (!Equals(WidgetType, WidgetTypeBase.ReferencesForReferenceByID) &&
                !Equals(WidgetType, WidgetTypeBase.ReferencesForReferenceByLOID))
            {
                message = "unexpected widget type";
                return;
            }

            if (AttributeForFocusedRow != null)
            {
                message = "attribute for focused row already assigned";
                return;
            }

            var expectedAttributeName = Attribute.GetNameForAttributeForFocusedRow();
            var candidates = Entity?.GetCandidateAttributesForFocusedRow(this);
            // A transient attribute with the expected name is preferred, then any attribute with
            // that name; only when neither exists is a new one created.
            var perfectFit = candidates?.FirstOrDefault(x =>
                Equals(x.Name, expectedAttributeName) && (x.Transient ?? false));
            if (perfectFit != null)
            {
                message = "perfectly fitting attribute found";
                AttributeForFocusedRow = perfectFit;
                WriteToDatabase();
                return;
            }

            var goodFit = candidates?.FirstOrDefault(x =>
                Equals(x.Name, expectedAttributeName));
            if (goodFit != null)
            {
                message = "non transient attribute found";
                AttributeForFocusedRow = goodFit;
                WriteToDatabase();
                return;
            }

            // The newly created attribute is stored on the widget and saved at once.
            AttributeForFocusedRow = Attribute.CreateAttributeForFocusedRow();
            WriteToDatabase();
            message = "new attribute created";
        }

        /// <summary>
        /// Only behaviors that already have a non-blank implementation are migrated; view behaviors
        /// without a behavior are skipped.
        /// </summary>
        public void MigrateImplementation()
        {
            if (ViewBehaviors == null)
            {
                return;
            }

            foreach (var viewBehavior in ViewBehaviors)
            {
                var behavior = viewBehavior.Behavior;
                if (behavior != null && !string.IsNullOrWhiteSpace(behavior.Implementation))
                {
                    behavior.MigrateImplementation(this);
                }
            }
        }
    }
}
