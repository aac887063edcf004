/*
 * Behavior derives the implementation code for an action on an entity's objects, keeps dependent
 * flags in step when its properties change, and writes source text for an ASP.NET controller and
 * for Flutter/Dart widgets. GetEffectiveImplementation and MigrateImplementation both map
 * ImageIndex values 0 to 4 onto FormViewWidget generators for open, new, delete, move up and move
 * down. The *Changed handlers recompute derived properties such as ImageIndex, ParameterFormView
 * and ShowCaption. GenerateWebApiControllerCode chooses one of four templates depending on whether
 * TargetObjectAttribute and ParameterEntity are set. The parameter templates emit two endpoints:
 * one creates the parameter object and one runs the behavior with it. GenerateFlutterCode's
 * parameter snippet makes a matching pair of calls: it first requests a new parameter, then runs
 * the behavior with it.
 */
using System.Reflection;
using System.Text;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public class Behavior : BehaviorBase, IBehavior
{
    /// <summary>
    /// True once a parameter entity is chosen; GenerateFlutterCode uses it to pick the parameter
    /// dialog flow instead of the confirmation flow.
    /// </summary>
    public bool HasParameter => ParameterEntity != null;

    /// <summary>
    /// Returns the stored Implementation unless automatic generation is switched on; in that case
    /// it builds the code from a form view widget and yields null when ImageIndex is outside 0 to 4
    /// or no widget exists.
    /// </summary>
    public string? GetEffectiveImplementation()
    {
        // A null AutomaticallyGenerateImplementation counts as false, so the hand-written
        // Implementation is returned as is.
        if (!(AutomaticallyGenerateImplementation ?? false)) return Implementation;
        // The pattern also rejects a null ImageIndex, which ImageChanged sets whenever a custom
        // image is chosen.
        if (ImageIndex is not (0 or 1 or 2 or 3 or 4)) return null;

        // A widget that has a DetailsFormView is preferred; otherwise the first widget is used,
        // and a null list makes the method return null.
        var formViewWidgets = FormViewWidget.AllObjects(Entity, this);
        var formViewWidget = formViewWidgets?.FirstOrDefault(x => x.DetailsFormView != null) ??
                             formViewWidgets?.FirstOrDefault();
        if (formViewWidget == null) return null;

        // Only the open, delete and move variants receive this behavior; the generator for new
        // needs no behavior argument.
        return ImageIndex switch
        {
            0 => formViewWidget.GetImplementationForOpen(this),
            1 => formViewWidget.GetImplementationForNew(),
            2 => formViewWidget.GetImplementationForDelete(this),
            3 => formViewWidget.GetImplementationForMoveUp(this),
            4 => formViewWidget.GetImplementationForMoveDown(this),
            _ => null
        };
    }

    /// <summary>
    /// Sets the target attribute only for image indices 0, 2, 3 and 4, which are the variants whose
    /// generators receive the behavior. An existing value is never overwritten, and the record is
    /// written only when a value was actually assigned.
    /// </summary>
    public void AssureTargetObjectAttribute(Attribute attribute)
    {
        if (ImageIndex is not (0 or 2 or 3 or 4)) return;
        if (TargetObjectAttribute != null) return;
        TargetObjectAttribute = attribute;
        WriteToDatabase(true);
    }

    /// <summary>
    /// Replaces a stored implementation with generated code. A branch is taken when its call marker
    /// appears in the text or when ImageIndex matches. Branches are tested in order and the first
    /// match wins, so text containing "admin.AddRow(" with ImageIndex 0 becomes the open
    /// implementation. If nothing matches, the implementation stays as it is and nothing is
    /// written.
    /// </summary>
    public void MigrateImplementation(FormViewWidget formViewWidget)
    {
        // Empty or whitespace implementations are left alone, so behaviors that were never given
        // code are not filled in here.
        if (string.IsNullOrWhiteSpace(Implementation)) return;

        if (Implementation.Contains("admin.ActivateSelectedRow(") ||
            ImageIndex == 0)
        {
            Implementation = formViewWidget.GetImplementationForOpen(this);
            WriteToDatabase(true);
            return;
        }

        if (Implementation.Contains("admin.AddRow(") ||
            ImageIndex == 1)
        {
            Implementation = formViewWidget.GetImplementationForNew();
            WriteToDatabase(true);
            return;
        }

        if (Implementation.Contains("admin.DeleteSelectedRow(") ||
            ImageIndex == 2)
        {
            Implementation = formViewWidget.GetImplementationForDelete(this);
            WriteToDatabase(true);
            return;
        }

        if (Implementation.Contains("admin.MoveUpSelectedRow(") ||
            ImageIndex == 3)
        {
            Implementation = formViewWidget.GetImplementationForMoveUp(this);
            WriteToDatabase(true);
            return;
        }

        if (Implementation.Contains("admin.MoveDownSelectedRow(") ||
            ImageIndex == 4)
        {
            Implementation = formViewWidget.GetImplementationForMoveDown(this);
            WriteToDatabase(true);
            return;
        }
    }

    /// <summary>
    /// Takes the entity of the first owner that is set, in this order: form view, additional form
    /// view, auto-start form view, widget. The behavior's own Entity is not consulted.
    /// </summary>
    public Entity? GetEntityBasedOnGuiOwner()
    {
        return FormView?.Entity ??
               AdditionalFormView?.Entity ??
               AutoStartFormView?.Entity ??
               FormViewWidget?.Entity;
    }

    /// <summary>
    /// Any exception is swallowed. If the first update throws, the second one does not run.
    /// </summary>
    public void UpdateFlags()
    {
        try
        {
            updateParameterFormViewEnabled();
            updateRunCodeForInitParameterEnabled();
        }
        catch (Exception)        
        {
        }
    }

    /// <summary>
    /// After the base tasks, the owning form view is refreshed, the entity's colour is recomputed
    /// and the administration is touched, so views that show this behavior pick up the change.
    /// </summary>
    public override void ExecuteSubsequentTasks()
    {
        base.ExecuteSubsequentTasks();
        var formView = FormView;
        var entity = formView?.Entity;
        formView?.Refresh();
        entity?.UpdateColor();
        AdministrationOfEntities.TouchOwn(DbSettings);
    }

    public override void DeleteInDatabase()
    {
        // The form view is read before the base deletion so that the owner the behavior belonged
        // to can be refreshed afterwards.
        var formView = FormView;
        base.DeleteInDatabase();
        formView?.Refresh();
    }

    /// <summary>
    /// Gets candidate boolean attributes from the behavior's own Entity, or otherwise from the
    /// first GUI owner's entity. Only single-valued attributes are kept, sorted by their display
    /// text. Returns null when no entity or attribute list is found.
    /// </summary>
    public override IList<Attribute>? GetAllowedValuesForBooleanAttributes()
    {
        var entity = Entity ??
                     FormView?.Entity ??
                     AdditionalFormView?.Entity ??
                     AutoStartFormView?.Entity ??
                     FormViewWidget?.Entity;
        if (entity == null) return null;
        return entity.Attributes?
            .Where(x => Equals(x.AttributeType, AttributeTypeBase.Boolean))
            .Where(x => x.MaximumCardinality == 1)
            .OrderBy(x => x.ToString())
            .ToList();
    }

    /// <summary>
    /// Same entity lookup as for boolean attributes, but keeps single-valued references by ID or
    /// LOID. These are the candidates for TargetObjectAttribute.
    /// </summary>
    public override IList<Attribute>? GetAllowedTargetObjectAttributes()
    {
        var entity = Entity ??
                     FormView?.Entity ??
                     AdditionalFormView?.Entity ??
                     AutoStartFormView?.Entity ??
                     FormViewWidget?.Entity;
        if (entity == null) return null;
        return entity.Attributes?
            .Where(x => Equals(x.AttributeType, AttributeTypeBase.ReferenceByID) ||
                        Equals(x.AttributeType, AttributeTypeBase.ReferenceByLOID))
            .Where(x => x.MaximumCardinality == 1)
            .OrderBy(x => x.ToString())
            .ToList();
    }

    public void NameChanged(string? previousValue, string? newValue)
    {
        // The new technical name is derived from the current one together with the old and new
        // display names.
        TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
    }

    /// <summary>
    /// Choosing an image clears ImageIndex, which turns off index-based generation. Clearing the
    /// image leaves the index unchanged.
    /// </summary>
    public void ImageChanged(File? previousValue, File? newValue)
    {
        if (Image == null) return;
        ImageIndex = null;
    }

    /// <summary>
    /// Both enabled flags follow whether a parameter entity is set. ParameterFormView is reset to
    /// the first form view of the new entity, or to null when the entity is removed or has no form
    /// views.
    /// </summary>
    public void ParameterEntityChanged(Abstract.Object? previousValue, Abstract.Object? newValue)
    {
        updateRunCodeForInitParameterEnabled();
        updateParameterFormViewEnabled();
        ParameterFormView = ParameterEntity?.FormViews?.FirstOrDefault();
    }

    private void updateParameterFormViewEnabled()
    {
        ParameterFormViewEnabled = ParameterEntity != null;
    }

    private void updateRunCodeForInitParameterEnabled()
    {
        RunCodeForInitParameterEnabled = ParameterEntity != null;
    }

    public void PreferredCaptionChanged(string? previousValue, string? newValue)
    {
        updateShowCaption();
    }

    /// <summary>
    /// Only ever switches the caption on. Once ShowCaption is true it stays true, even if
    /// PreferredCaption is emptied later.
    /// </summary>
    private void updateShowCaption()
    {
        if (ShowCaption.ValueAsBoolean()) return;
        ShowCaption = !string.IsNullOrEmpty(PreferredCaption);
    }

    /// <summary>
    /// Chooses among four templates: target plus parameter, target only, parameter only, or
    /// neither.
    /// </summary>
    public string GenerateWebApiControllerCode(Application application)
    {
        if (TargetObjectAttribute != null)
        {
            return ParameterEntity != null
                ? generateWebApiControllerCodeWithTargetObjectWithParameter(application)
                : generateWebApiControllerCodeWithTargetObject(application);
        }

        return ParameterEntity != null
            ? generateWebApiControllerCodeWithParameter(application)
            : generateWebApiControllerCode(application);
    }

    /// <summary>
    /// Emits two actions. "{name}/newParameter" creates a parameter object and returns its LOID,
    /// optionally followed by "|showParameter". The second action loads the object, the target and
    /// the parameter by LOID and calls the behavior method with all three.
    /// </summary>
    private string generateWebApiControllerCodeWithTargetObjectWithParameter(Application application)
    {
        var sb = new StringBuilder();
        // The header line names the generator that produced the text; the name is taken from
        // reflection at run time.
        sb.AppendLine(
            $"    //generated by {MethodBase.GetCurrentMethod()?.Fullname()}");
        sb.AppendLine(
            $"    [HttpGet(\"{TechnicalName.ToAsciiOnly().StartLower()}/newParameter\")]");
        sb.AppendLine("    public ActionResult<string?> " + TechnicalName.ToAsciiOnly() + "_NewParameter(");
        sb.AppendLine("        string token, string userLoidString, string objectLoidString, " +
                      "string targetObjectLoidString)");
        sb.AppendLine("    {");
        sb.AppendLine("        SecurityValidator.AssureTokenIsValid(token);");
        sb.AppendLine("        var admin = Session.AssureObjectAdministration(userLoidString);");
        sb.AppendLine("        if (admin == null) return BadRequestSessionNotFound();");
        sb.AppendLine($"        var obj = {application.DatabaseName}.Objects.Objects.{Entity?.TechnicalName}" +
                      $"Base.ObjectByLoid(new Guid(objectLoidString));");
        sb.AppendLine("        if (obj == null) return BadRequestObjectNotFound();");
        sb.AppendLine($"        var targetObject = {application.DatabaseName}.Objects.Objects." +
                      $"{TargetObjectAttribute?.ReferencedEntity?.TechnicalName}" +
                      $"Base.ObjectByLoid(new Guid(targetObjectLoidString));");
        sb.AppendLine("        if (targetObject == null) return BadRequestTargetObjectNotFound();");
        sb.AppendLine($"        var parameter = {application.DatabaseName}.Objects.Objects." +
                      $"{ParameterEntity?.TechnicalName}Base.NewObject();");
        sb.AppendLine("        if (parameter == null) return BadRequestParameterObjectNotFound();");
        sb.AppendLine("        try");
        sb.AppendLine("        {");
        // When init code is enabled, the generated _PrepareParameter call decides whether the
        // client shows the parameter dialog, and the parameter is saved first. Otherwise the
        // suffix is always appended, so the dialog is always shown.
        if (RunCodeForInitParameter == true)
        {
            sb.AppendLine(
                "            var showParameter = obj." + TechnicalName + "_PrepareParameter(admin, targetObject, parameter);");
            sb.AppendLine("            parameter.WriteToDatabase();");
            // The "D" format gives the hyphenated 36-character GUID form that the Flutter snippet
            // slices off the response.
            sb.AppendLine("            var parameterLoid = parameter.Loid?.ToString(\"D\");");
            sb.AppendLine("            return showParameter");
            sb.AppendLine("                ? Ok($\"{parameterLoid}|showParameter\")");
            sb.AppendLine("                : Ok(parameterLoid);");
        }
        else
        {
            sb.AppendLine("            var parameterLoid = parameter.Loid?.ToString(\"D\");");
            sb.AppendLine("            return Ok($\"{parameterLoid}|showParameter\");");
        }

        sb.AppendLine("        }");
        sb.AppendLine("        catch (Exception e)");
        sb.AppendLine("        {");
        sb.AppendLine("            return Problem(e);");
        sb.AppendLine("        }");        
        sb.AppendLine("    }");
        sb.AppendLine();
        sb.AppendLine(
            $"    [HttpGet(\"{TechnicalName.ToAsciiOnly().StartLower()}\")]");
        sb.AppendLine("    public ActionResult<string?> " + TechnicalName.ToAsciiOnly() + "(");
        sb.AppendLine("        string token, string userLoidString, string objectLoidString, " +
                      "string targetObjectLoidString, string parameterLoidString)");
        sb.AppendLine("    {");
        sb.AppendLine("        SecurityValidator.AssureTokenIsValid(token);");
        sb.AppendLine("        var admin = Session.AssureObjectAdministration(userLoidString);");
        sb.AppendLine("        if (admin == null) return BadRequestSessionNotFound();");
        sb.AppendLine($"        var obj = {application.DatabaseName}.Objects.Objects.{Entity?.TechnicalName}" +
                      $"Base.ObjectByLoid(new Guid(objectLoidString));");
        sb.AppendLine("        if (obj == null) return BadRequestObjectNotFound();");
        sb.AppendLine($"        var targetObject = {application.DatabaseName}.Objects.Objects." +
                      $"{TargetObjectAttribute?.ReferencedEntity?.TechnicalName}" +
                      $"Base.ObjectByLoid(new Guid(targetObjectLoidString));");
        sb.AppendLine("        if (targetObject == null) return BadRequestTargetObjectNotFound();");
        sb.AppendLine($"        var parameterObject = {application.DatabaseName}.Objects.Objects." +
                      $"{ParameterEntity?.TechnicalName}" +
                      $"Base.ObjectByLoid(new Guid(parameterLoidString));");
        sb.AppendLine("        if (parameterObject == null) return BadRequestParameterObjectNotFound();");
        sb.AppendLine("        try");
        sb.AppendLine("        {");
        sb.AppendLine(
            "            var result = obj." + TechnicalName + "(admin, targetObject, parameterObject);");
        sb.AppendLine("            obj.Refresh();");
        sb.AppendLine("            obj.Touch();");
        sb.AppendLine("            return Ok(result);");
        sb.AppendLine("        }");
        sb.AppendLine("        catch (Exception e)");
        sb.AppendLine("        {");
        sb.AppendLine("            return Problem(e);");
        sb.AppendLine("        }");        
        // Append rather than AppendLine leaves no trailing newline, which matches the
        // verbatim-string generators that end at the closing brace.
        sb.Append("    }");
        return sb.ToString();
    }

    /// <summary>
    /// Unlike the other templates, this action returns a data object rather than an ActionResult
    /// and answers failures with null. An empty or unknown target LOID returns the object unchanged
    /// without running the behavior.
    /// </summary>
    private string generateWebApiControllerCodeWithTargetObject(Application application)
    {
        return
            $@"    //generated by {MethodBase.GetCurrentMethod()?.Fullname()}
    [HttpGet(""{TechnicalName.ToAsciiOnly().StartLower()}"")]
    public {application.DatabaseName}.Objects.DataObjects.{Entity?.TechnicalName}? {TechnicalName.ToAsciiOnly()}(
        string token, string userLoidString, string objectLoidString, string targetObjectLoidString)
    {{
        SecurityValidator.AssureTokenIsValid(token);
        var admin = Session.AssureObjectAdministration(userLoidString);
        if (admin == null) return null;
        if (string.IsNullOrEmpty(objectLoidString)) return null;
        var obj = {application.DatabaseName}.Objects.Objects.{Entity?.TechnicalName}Base.ObjectByLoid(new Guid(objectLoidString));
        if (obj == null) return null;
        if (string.IsNullOrEmpty(targetObjectLoidString)) return obj.ToDataObject();
        var targetObject = {application.DatabaseName}.Objects.Objects.{TargetObjectAttribute?.ReferencedEntity?.TechnicalName}Base.ObjectByLoid(new Guid(targetObjectLoidString));
        if (targetObject == null) return obj.ToDataObject();
        obj.{TechnicalName}(admin, targetObject);
        obj.Refresh();
        obj.Touch();
        return obj.ToDataObject();
    }}";
    }

    /// <summary>
    /// Same two-endpoint shape as the target-and-parameter template, without a target object. Here
    /// the parameter is created inside the try block, so a failure while creating it becomes a
    /// Problem response.
    /// </summary>
    private string generateWebApiControllerCodeWithParameter(Application application)
    {
        var sb = new StringBuilder();
        sb.AppendLine(
            $"    //generated by {MethodBase.GetCurrentMethod()?.Fullname()}");
        sb.AppendLine(
            $"    [HttpGet(\"{TechnicalName.ToAsciiOnly().StartLower()}/newParameter\")]");
        sb.AppendLine("    public ActionResult<string?> " + TechnicalName.ToAsciiOnly() + "_NewParameter(");
        sb.AppendLine("        string token, string userLoidString, string objectLoidString)");
        sb.AppendLine("    {");
        sb.AppendLine("        SecurityValidator.AssureTokenIsValid(token);");
        sb.AppendLine("        var admin = Session.AssureObjectAdministration(userLoidString);");
        sb.AppendLine("        if (admin == null) return BadRequestSessionNotFound();");
        sb.AppendLine($"        var obj = {application.DatabaseName}.Objects.Objects.{Entity?.TechnicalName}" +
                      $"Base.ObjectByLoid(new Guid(objectLoidString));");
        sb.AppendLine("        if (obj == null) return BadRequestObjectNotFound();");
        sb.AppendLine("        try");
        sb.AppendLine("        {");
        sb.AppendLine($"            var parameter = {application.DatabaseName}.Objects.Objects." +
                      $"{ParameterEntity?.TechnicalName}Base.NewObject();");
        sb.AppendLine("            if (parameter == null) return BadRequestParameterObjectNotFound();");
        // Generated _PrepareParameter receives only the session administration and the parameter,
        // since there is no target object.
        if (RunCodeForInitParameter == true)
        {
            sb.AppendLine(
                "            var showParameter = obj." + TechnicalName + "_PrepareParameter(admin, parameter);");
            sb.AppendLine("            parameter.WriteToDatabase();");
            sb.AppendLine("            var parameterLoid = parameter.Loid?.ToString(\"D\");");
            sb.AppendLine("            return showParameter");
            sb.AppendLine("                ? Ok($\"{parameterLoid}|showParameter\")");
            sb.AppendLine("                : Ok(parameterLoid);");
        }
        else
        {
            sb.AppendLine("            var parameterLoid = parameter.Loid?.ToString(\"D\");");
            sb.AppendLine("            return Ok($\"{parameterLoid}|showParameter\");");
        }

        sb.AppendLine("        }");
        sb.AppendLine("        catch (Exception e)");
        sb.AppendLine("        {");
        sb.AppendLine("            return Problem(e);");
        sb.AppendLine("        }");        
        sb.AppendLine("    }");
        sb.AppendLine();
        sb.AppendLine(
            $"    [HttpGet(\"{TechnicalName.ToAsciiOnly().StartLower()}\")]");
        sb.AppendLine("    public ActionResult<string?> " + TechnicalName.ToAsciiOnly() + "(");
        sb.AppendLine("        string token, string userLoidString, string objectLoidString, " +
                      "string parameterLoidString)");
        sb.AppendLine("    {");
        sb.AppendLine("        SecurityValidator.AssureTokenIsValid(token);");
        sb.AppendLine("        var admin = Session.AssureObjectAdministration(userLoidString);");
        sb.AppendLine("        if (admin == null) return BadRequestSessionNotFound();");
        sb.AppendLine($"        var obj = {application.DatabaseName}.Objects.Objects.{Entity?.TechnicalName}" +
                      $"Base.ObjectByLoid(new Guid(objectLoidString));");
        sb.AppendLine("        if (obj == null) return BadRequestObjectNotFound();");
        sb.AppendLine($"        var parameterObject = {application.DatabaseName}.Objects.Objects." +
                      $"{ParameterEntity?.TechnicalName}" +
                      $"Base.ObjectByLoid(new Guid(parameterLoidString));");
        sb.AppendLine("        if (parameterObject == null) return BadRequestParameterObjectNotFound();");
        sb.AppendLine("        try");
        sb.AppendLine("        {");
        sb.AppendLine(
            "            var result = obj." + TechnicalName + "(admin, parameterObject);");
        sb.AppendLine("            obj.Refresh();");
        sb.AppendLine("            obj.Touch();");
        sb.AppendLine("            return Ok(result);");
        sb.AppendLine("        }");
        sb.AppendLine("        catch (Exception e)");
        sb.AppendLine("        {");
        sb.AppendLine("            return Problem(e);");
        sb.AppendLine("        }");        
        sb.Append("    }");
        return sb.ToString();
    }

    /// <summary>
    /// The simplest action calls the behavior method with only the administration. Afterwards it
    /// refreshes and touches the object before returning the result.
    /// </summary>
    private string generateWebApiControllerCode(Application application)
    {
        // Doubled braces in this interpolated verbatim string produce single literal braces in the
        // generated C#.
        return
            $@"    //generated by {MethodBase.GetCurrentMethod()?.Fullname()}
    [HttpGet(""{TechnicalName.ToAsciiOnly().StartLower()}"")]
    public ActionResult<string?> {TechnicalName.ToAsciiOnly()}(
        string token, string userLoidString, string objectLoidString)
    {{
        SecurityValidator.AssureTokenIsValid(token);
        var admin = Session.AssureObjectAdministration(userLoidString);
        if (admin == null) return BadRequestSessionNotFound();
        var obj = {application.DatabaseName}.Objects.Objects.{Entity?.TechnicalName}Base.ObjectByLoid(new Guid(objectLoidString));
        if (obj == null) return BadRequestObjectNotFound();
        try
        {{
            var result = obj.{TechnicalName}(admin);
            obj.Refresh();
            obj.Touch();
            return Ok(result);
        }}
        catch (Exception e)
        {{
            return Problem(e);
        }}
    }}";
    }

    /// <summary>
    /// With an exclusion, Except also removes duplicate entries, because it is a set operation.
    /// Without an exclusion, the list from AllObjects is returned as it is.
    /// </summary>
    public IList<ViewBehavior>? GetViewBehaviors(ViewBehavior? exceptViewBehavior = null)
    {
        if (exceptViewBehavior != null)
        {
            var list = ViewBehavior.AllObjects(this);
            return list?.Except(new List<ViewBehavior> { exceptViewBehavior }).ToList();
        }

        return ViewBehavior.AllObjects(this);
    }

    public string GetFlutterName()
    {
        // Falls back to "behavior" plus the Id padded to four digits; for example, Id 7 gives
        // "behavior0007". The result is made ASCII-only and starts lowercase.
        return (TechnicalName ?? $"behavior{Id:0000}").ToAsciiOnly().StartLower();
    }

    /// <summary>
    /// Builds Dart statements for a button handler. With selectFirst, the selection is updated
    /// before the action runs. Parameter behaviors use the new-parameter and dialog flow; all
    /// others use an optional confirmation and a direct call.
    /// </summary>
    public string GenerateFlutterCode(FormView? formView,
        ViewBehavior viewBehavior, string loidName, bool selectFirst)
    {
        var result = new StringBuilder();
        // Unlike GetFlutterName, there is no fallback here when TechnicalName is missing.
        var flutterName = TechnicalName.ToAsciiOnly().StartLower();
        var flutterClassName = Entity?.GetFlutterModelClassName();
        var flutterTitle = Name.ToFlutterCodeString();
        if (selectFirst)
        {
            result.AppendLine("await onSelectionUpdated(value);");
        }

        if (HasParameter)
        {
            // The generated dialog needs the parameter form view's LOID, so generation stops when
            // it has not been set.
            if (ParameterFormView == null) throw new Exception("parameter form view is null");
            // The Dart code asks for a new parameter and stops on a null response. It checks for
            // the show-parameter suffix, takes the leading LOID characters, shows the dialog only
            // when the suffix is present, and then runs the action. A non-empty result is shown in
            // a message dialog, and the mounted checks guard against a closed widget.
            result
                .AppendLine(
                    $@"var read = ref.read(
 {flutterClassName.StartLower()}Provider(
   loidWithContext(
      {loidName},
      formViewLoid: '{formView?.Loid:D}'
   ),
 ).notifier,
);
final responseString = await read.{flutterName}Newparameter();
if (responseString == null) return;
final showParameter = responseString.endsWith(showParameterSuffix);
final parameterLoid = responseString.substring(0, lengthOfLoidStringWithHyphens);
if (!mounted) return;
var confirmed =
   !showParameter ||
   await ParameterDialog.isConfirmed(
         context: context,
         title: '{flutterTitle}',
         formViewLoid: '{ParameterFormView.Loid:D}',
         parameterObjectLoid: parameterLoid,
       ) ==
       true;
if (!confirmed) return;
final result = await read.{flutterName}AndUpdateState(
 parameterLoid,
);
if (mounted && result != null && result != '') {{
 MessageDialog.show(context, '{flutterTitle}', result);
}}");
        }
        else
        {
            // The confirmation question applies only to behaviors without a parameter; the
            // parameter dialog takes its place otherwise.
            if (viewBehavior.HasConfirmationQuestion())
            {
                result
                    .AppendLine(
                        $@"    var confirmed = await ConfirmationDialog.isConfirmed(
          context: context,
          title: '{flutterTitle}',
          question: '{viewBehavior.GetConfirmationQuestion().ToFlutterCodeString()}',
        ) == true;
    if (!confirmed) return;");
            }

            // When selectFirst is set, the selected value is passed along as newValue so the
            // action runs on the newly chosen item.
            if (selectFirst)
            {
                result
                    .AppendLine($@"    await ref
        .read({flutterClassName.StartLower()}Provider(
           loidWithContext(
               {loidName},
               formViewLoid: '{formView?.Loid:D}'
           )
         ).notifier)
        .{flutterName}AndUpdateState(newValue: value);");
            }
            else
            {
                result
                    .AppendLine($@"    await ref
        .read({flutterClassName.StartLower()}Provider(
           loidWithContext(
               {loidName},
               formViewLoid: '{formView?.Loid:D}'
           )
         ).notifier)
        .{flutterName}AndUpdateState();");
            }
        }


        return result.ToString();
    }
}
