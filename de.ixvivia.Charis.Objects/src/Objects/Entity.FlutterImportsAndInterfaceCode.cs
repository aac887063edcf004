/*
 * Turns this entity's metadata (attributes, behaviors, form views and checkbox-group widgets) into
 * generated source text: Dart field declarations and import blocks for the Flutter model, notifier
 * and service classes, and a C# interface file. The small query helpers near the end collect,
 * filter and sort attributes, behaviors and referenced entities, and the generators call them
 * instead of reading the raw lists. Most helpers return null when the underlying list is null, and
 * callers treat that null as empty. The interface text is put together from four sections that
 * each return null when empty, and writeInterfaceFile writes the result to disk.
 */
#nullable enable
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
  public partial class Entity : EntityBase, IEntity
  {
    /// <summary>
    /// Builds one Dart field block per attribute, in SortKey order, then adds the "all objects"
    /// lists. Attributes with no owning entity or no type are skipped, and so is the attribute
    /// named exactly "Id" (a case-sensitive string comparison).
    /// </summary>
    private string getFlutterModelClassAttributes()
    {
      var sb = new StringBuilder();  
      var attributes = getAllAttributes();

      // A missing or empty attribute list yields an empty string, and the "all objects" lists
      // further down are not emitted either.
      if (attributes == null || !attributes.Any()) return sb.ToString();
      
      foreach (var attribute in attributes)
      {
        if(attribute.Entity == null) continue;
        if(attribute.AttributeType == null) continue;
        if(Equals(attribute.TechnicalName, "Id")) continue;
        var name = attribute.GetFlutterName();
        
        // Reference attributes always emit two fields: the loid or loids, plus either the
        // referenced model class (composition) or NamedLoid (association). For example, a
        // single-value association named owner emits "String? ownerLoid;" and "NamedLoid? owner;".
        // A reference that matches none of the four kinds emits nothing.
        if(attribute.AttributeType.IsReference)
        {
          if(attribute.ReferencedEntity == null) continue;
          var className = attribute.ReferencedEntity?.GetFlutterModelClassName();
          if(attribute.IsSingleValueCompositionReference)
          {
            sb.AppendLine($"String? {name}Loid;\r\n" +
                          $"{className}? {name};");
            continue;
          }
          if(attribute.IsMultiValueCompositionReference)
          {
            sb.AppendLine($"List<String?>? {name}Loids;\r\n" +        
                          $"List<{className}>? {name};");
            continue;
          }
          if(attribute.IsSingleValueAssociationReference)
          {
            sb.AppendLine($"String? {name}Loid;\r\n" +        
                          $"NamedLoid? {name};");
            continue;
          }
          if(attribute.IsMultiValueAssociationReference)
          {
            sb.AppendLine($"List<String?>? {name}Loids;\r\n" +        
                          $"List<NamedLoid>? {name};");
            continue;
          }
          continue;  
        }
        var type = attribute.AttributeType?.GetFlutterName();
        
        // File attributes get a companion file-name field. Its name contains an underscore, so a
        // Dart lint-suppression comment is written just before it. The single-value file field
        // uses the type name as GetFlutterName returns it, with no added "?".
        if(Equals(attribute.AttributeType, AttributeTypeBase.File))
        {
          if(attribute.IsMultiValue())
          {
            sb.AppendLine($"List<{type}>? {name};\r\n" +
                          $"// ignore: non_constant_identifier_names\r\n" +
                          $"List<String?>? {name}_fileNames;");
            continue;
          }
          sb.AppendLine($"{type} {name};\r\n" +
                        $"// ignore: non_constant_identifier_names\r\n" +
                        $"String? {name}_fileName;");
          continue;
        }
        if(attribute.IsMultiValue())
        {
          sb.AppendLine($"List<{type}>? {name};");
        }
        else
        {
          sb.AppendLine($"{type} {name};");
          // A single-value attribute named UpdatedOn gets an extra copiedOn field of the same Dart
          // type.
          if(Equals(attribute.TechnicalName, "UpdatedOn"))
          {
            sb.AppendLine($"{type} copiedOn;");  
          }
        }
      }
      
      // For each entity offered as a full selectable list, two fields are added. For example,
      // class name Customer gives allCustomerLoids and allCustomer. Entities whose class name is
      // blank are skipped.
      var entities = getEntitiesOfferedAsAllObjects();

      if (entities != null)
      {
        foreach (var entity in entities)
        {
          var name = entity.GetFlutterModelClassName();
          if(string.IsNullOrWhiteSpace(name)) continue;
          sb.AppendLine($"List<String?>? all{name}Loids;\r\n" +
                        $"List<NamedLoid>? all{name};");
        }
      }

      return sb.ToString();
    }
    
    /// <summary>
    /// Appends value on its own line, indented by two spaces per level. A newline is added only
    /// when the builder already holds text, so the result never starts with an empty line. Null or
    /// whitespace values add nothing at all.
    /// </summary>
    private void append(StringBuilder sb, string value, int indentationLevel = 0)
    {
      if(string.IsNullOrWhiteSpace(value)) return;
      if (sb.Length > 0) sb.AppendLine();
      for (int i = 0; i < indentationLevel; i++)
      {
        sb.Append("  ");
      }
      sb.Append(value);
    }
    
    /// <summary>
    /// Builds the Dart import block for the notifier class. It starts with fixed core imports and
    /// then adds imports that depend on behaviors, on referenced entities, on this entity itself
    /// and on checkbox-group targets.
    /// </summary>
    private string getFlutterNotifierClassImports()
    {
      var projectName = SourceCodeSettings.SolutionName.ToAllLowerCaseTechnicalName();
      var sb = new StringBuilder();
      
      sb.AppendLine($"import 'dart:async';");
      sb.AppendLine($"import 'package:{projectName}/all_core.dart';");
      sb.AppendLine($"import 'package:{projectName}/all_widgets.dart';");
      sb.AppendLine($"import 'package:{projectName}/application_errors/application_error.dart';");
      sb.AppendLine($"import 'package:{projectName}/application_errors/application_error_list_notifier.dart';");
      sb.AppendLine($"import 'package:{projectName}/application_state/application_state_notifier.dart';");
      sb.AppendLine($"import 'package:{projectName}/authentication/authenticated_user_notifier.dart';");
      sb.AppendLine($"import 'package:{projectName}/core/loid_with_context.dart';");
      sb.AppendLine($"import 'package:{projectName}/core/named_loid_cache.dart';");
      sb.AppendLine($"import 'package:{projectName}/tools/string_extension.dart';");
      sb.AppendLine($"import 'package:flutter_riverpod/flutter_riverpod.dart';");

      // The worker notifier import is needed only when the entity has at least one behavior.
      if(hasBehaviors()) sb.AppendLine($"import 'package:{projectName}/worker/notifier.dart';");
      
      var entities = getAllReferencedEntities();
      if (entities != null && entities.Any())
      {
        foreach (var entity in entities)
        {
          // The lines below mix Append and AppendLine, so a newline is added first whenever text
          // exists. This keeps each import on its own line.
          if (sb.Length > 0) sb.AppendLine();
          var folder = entity.GetFlutterFolderName();
          
          // A referenced entity's model file is imported only if some single-value attribute
          // refers to it and RunCodeForValue is not true. Its service file is imported in every
          // case.
          if(getAllAttributes()?.Any(x => !x.IsMultiValue() && Equals(x.ReferencedEntity, entity) && x.RunCodeForValue != true) == true)
          {
            var model = entity.GetFlutterModelClassFileName();
            sb.Append($"import 'package:{projectName}/entities/{folder}/{model}';");  
          }
          var service = entity.GetFlutterServiceClassFileName();
          sb.AppendLine();
          sb.Append($"import 'package:{projectName}/entities/{folder}/{service}';");
        }
      }

      if (sb.Length > 0) sb.AppendLine();
      var folderName = GetFlutterFolderName();
      var componentsModelFileName = GetFlutterModelClassFileName();
      // getAllReferencedEntities leaves out self-references, so a single-value attribute that
      // points back to this entity is handled here by importing the entity's own service file.
      if(getAllAttributes()?.Any(x => !x.IsMultiValue() && Equals(x.ReferencedEntity, this) && x.RunCodeForValue != true) == true)
      {
        var service = GetFlutterServiceClassFileName();
        sb.AppendLine($"import 'package:{projectName}/entities/{folderName}/{service}';");    
      }
      sb.AppendLine($"import 'package:{projectName}/entities/{folderName}/{componentsModelFileName}';");

      // Checkbox-group target entities only need their service files imported. A null list is
      // treated as empty.
      var referencedEntities = getAdditionalReferencedEntities() ?? new List<Entity>();
      foreach (var referencedEntity in referencedEntities)
      {
        var projectFolder = referencedEntity.GetFlutterFolderName();
        var projectFilename = referencedEntity.GetFlutterServiceClassFileName();
        sb.AppendLine($"import 'package:{projectName}/entities/{projectFolder}/{projectFilename}';");
      }
      
      sb.DistinctifyAndSortLines();
      return sb.ToString();
    }

    private string getFlutterServiceClassImports()
    {
      var projectName = SourceCodeSettings.SolutionName.ToAllLowerCaseTechnicalName();
      var folderName = GetFlutterFolderName();
      var componentsModelFileName = GetFlutterModelClassFileName(); 
      
      // The import list is the same for every entity except for its own model file, so the Dart
      // unused_import lint is suppressed for the whole file.
      var sb = $"// ignore_for_file: unused_import\r\n" +
               $"import 'package:{projectName}/all_core.dart';\r\n" +
               $"import 'package:{projectName}/all_widgets.dart';\r\n" +
               $"import 'package:{projectName}/application_errors/application_error.dart';\r\n" +
               $"import 'package:{projectName}/application_errors/application_error_list_notifier.dart';\r\n" +
               $"import 'package:{projectName}/core/loid_with_context.dart';\r\n" +
               $"import 'package:{projectName}/entities/{folderName}/{componentsModelFileName}';\r\n" +
               $"import 'package:flutter_riverpod/flutter_riverpod.dart';";
      
      return sb;
    }
    
    /// <summary>
    /// Builds the model class imports. Time attributes need the int extension, Date or Instant
    /// attributes need the string extension, and every entity that is referenced or targeted by a
    /// checkbox group needs its model file.
    /// </summary>
    private string getFlutterModelClassImports()
    {
      var projectName = SourceCodeSettings.SolutionName.ToAllLowerCaseTechnicalName();
      var sb = new StringBuilder();

      sb.AppendLine($"import 'package:{projectName}/all_widgets.dart';");
      
      if(Attributes?.Any(x => Equals(x.AttributeType, AttributeTypeBase.Time)) == true)
        sb.Append($"import 'package:{projectName}/tools/int_extension.dart';");

      if(Attributes?.Any(x => Equals(x.AttributeType, AttributeTypeBase.Date) ||
                              Equals(x.AttributeType, AttributeTypeBase.Instant)) == true)
        sb.Append($"import 'package:{projectName}/tools/string_extension.dart';");

      // Referenced entities and checkbox-group targets can overlap, so the combined list is
      // de-duplicated before imports are written.
      var entities = new List<Entity>();
      entities.AddRange(getAllReferencedEntities() ?? new List<Entity>());
      entities.AddRange(getAdditionalReferencedEntities() ?? new List<Entity>());
      entities = entities.Distinct().ToList();
      
      if (entities.Any())
      {
        foreach (var entity in entities)
        {
          var folder = entity.GetFlutterFolderName();
          var model = entity.GetFlutterModelClassFileName();
          sb.AppendLine($"import 'package:{projectName}/entities/{folder}/{model}';");
        }
      }
      
      sb.DistinctifyAndSortLines();
      return sb.ToString();
    }

    /// <summary>
    /// Returns each entity referenced by any attribute once, leaving out this entity and sorting by
    /// TechnicalName. It returns null only when Attributes is null. Cast&lt;Entity&gt; throws
    /// InvalidCastException if a referenced entity is not an Entity.
    /// </summary>
    private List<Entity>? getAllReferencedEntities()
    {
      var attributes = getAllAttributes();
      if (attributes == null) return null;
      return attributes.Where(x => x.ReferencedEntity != null)
                       .Where(x => !Equals(x.ReferencedEntity, this))
                       .Select(x => x.ReferencedEntity)
                       .Cast<Entity>()
                       .Distinct()
                       .OrderBy(x => x.TechnicalName)
                       .ToList();
    }
    
    /// <summary>
    /// Returns the entities referenced by the target attributes of the checkbox groups owned by
    /// this entity. The result is neither de-duplicated nor sorted, so one entity can appear more
    /// than once.
    /// </summary>
    private List<Entity>? getAdditionalReferencedEntities()
    {
      var widgets = FormViewWidget.AllCheckboxGroupWidgetsForOwner(this);
      if (widgets == null) return null;
      return widgets.Where(x => x.TargetAttribute?.ReferencedEntity != null)
        .Select(x => x.TargetAttribute?.ReferencedEntity)
        .Cast<Entity>()
        .ToList();
    }

    /// <summary>
    /// Merges two sources: checkbox groups with no AllowedTargetValues restriction, and editable
    /// reference widgets. A missing source counts as empty, so this never returns null despite its
    /// declared type. The result is de-duplicated and sorted by TechnicalName.
    /// </summary>
    private IList<Entity>? getEntitiesOfferedAsAllObjects()
    {
      var checkboxGroups = FormViewWidget.AllCheckboxGroupWidgetsForOwner(this);
      
      var fromCheckboxGroups = checkboxGroups?.Where(x => x.AllowedTargetValues == null)
                                              .Where(x => x.TargetAttribute?.ReferencedEntity != null)
                                              .Select(x => x.TargetAttribute!.ReferencedEntity!) ?? [];
      
      var fromWidgets = getAllReferencedEntitiesOfAttributesWithoutAllowedValuesAttribute();

      return ((fromWidgets ?? new List<Entity>()).Concat(fromCheckboxGroups))
        .Distinct()
        .OrderBy(x => x.TechnicalName)
        .ToList();
    }
    
    /// <summary>
    /// Picks reference widgets (by ID or by LOID) that are not read-only, sit in form views that
    /// are not read-only, and whose attribute has a referenced entity but no
    /// AllowedValuesAttribute. ReadOnly is compared with != true, so a null value counts as
    /// editable.
    /// </summary>
    private IList<Entity>? getAllReferencedEntitiesOfAttributesWithoutAllowedValuesAttribute()
    {
      var formViews = FormViews;
      if (formViews == null) return null;
      return formViews
        .Where(x => x.ReadOnly != true)
        .Where(x => x.Widgets != null)
        .SelectMany(x => x.Widgets!.Where(y => y.ReadOnly != true)
                                   .Where(y => Equals(y.WidgetType, WidgetTypeBase.ReferenceForReferenceByID) ||
                                               Equals(y.WidgetType, WidgetTypeBase.ReferenceForReferenceByLOID))
                                   .Where(y => y.Attribute?.ReferencedEntity != null)
                                   .Where(y => y.Attribute?.AllowedValuesAttribute == null))
        .Select(x => x.Attribute!.ReferencedEntity!)
        .Distinct()
        .OrderBy(x => x.TechnicalName)
        .ToList();
    }
    
    /// <summary>
    /// Returns false both when Behaviors is null and when it is empty.
    /// </summary>
    private bool hasBehaviors()
    {
      var behaviors = getAllBehaviors();
      if (behaviors == null) return false;
      return behaviors.Any();
    }
    
    private IList<Behavior>? getAllBehaviors()
    {
      var baseList = Behaviors;
      if (baseList == null) return null;
      return baseList.OrderBy(x => x.SortKey).ToList();
    }
    
    /// <summary>
    /// Returns transient single-value attributes in SortKey order, or null if Attributes is null.
    /// </summary>
    private List<Attribute>? getSingleValueTransientAttributes()
    {
      var baseList = Attributes;
      if (baseList == null) return null;
      return baseList.Where(x => x.Transient == true)
                     .Where(x => x.IsSingleValue())
                     .OrderBy(x => x.SortKey).ToList();
    }

    /// <summary>
    /// The attributes a checkbox group sets when it creates an object of this entity: the owner
    /// reference (the inverse of the widget's list attribute) and the target attribute.
    /// </summary>
    private IList<Attribute>? getCheckboxGroupAttributes()
    {
      // Attributes that are null, such as a missing inverse, are dropped. An attribute shared by
      // several checkbox groups appears only once.
      return FormViewWidget.AllCheckboxGroupWidgetsForSource(this)?
        .SelectMany(x => new[] { x.Attribute?.InverseAttribute, x.TargetAttribute })
        .Where(x => x != null)
        .Cast<Attribute>()
        .Distinct()
        .ToList();
    }

    private IList<Attribute>? getAllAttributes()
    {
      var baseList = Attributes;
      if (baseList == null) return null;
      return baseList.OrderBy(x => x.SortKey).ToList();
    }
    
    /// <summary>
    /// Assembles the generated C# interface I{TechnicalName}: a header warning against edits, using
    /// directives, the namespace from settings, and then four sections. Sections that return null
    /// add nothing, so an entity with no members gets an empty interface body.
    /// </summary>
    private string sourceCodeForInterface()
    {
      var className = TechnicalName;
      
      var sb = new StringBuilder();
      sb.AppendLine($"// Generated by {Product.Name}");
      sb.AppendLine("// Do not modify the contents of this file with the code editor.");
      sb.AppendLine("// Changes will be overwritten when generating code again.");
      sb.AppendLine();
      sb.AppendLine("// ReSharper disable RedundantUsingDirective");
      sb.AppendLine("// ReSharper disable UnusedMember.Global");
      sb.AppendLine("using System.Collections;");
      sb.AppendLine("using System.Collections.Generic;");
      sb.AppendLine("using de.ixvivia.Charis.Objects.Abstract;");
      sb.AppendLine("using de.ixvivia.Charis.Interfaces;");
      sb.AppendLine("using de.ixvivia.Charis.Objects.Objects;");
      sb.AppendLine();
      
      sb.AppendLine($"namespace {SourceCodeSettings.NamespaceObjects}");
      sb.AppendLine("{");
      sb.AppendLine($"    interface I{className}");
      sb.AppendLine("    {");
      
      // The sections are always emitted in the same order: changed handlers, value methods,
      // activation handlers, behaviors.
      sb.Append(interfaceSourceCodeForChanged());
      sb.Append(interfaceSourceCodeForValues());
      sb.Append(interfaceSourceCodeForActivated());
      sb.Append(interfaceSourceCodeForBehaviors());
      
      sb.AppendLine("    }");
      sb.AppendLine("}");
      return sb.ToString();
    }

    /// <summary>
    /// Collects behaviors that are not inherited, keyed by technical name. If two behaviors share a
    /// name, only the first is kept. A behavior without a technical name stops generation with an
    /// exception.
    /// </summary>
    private string? interfaceSourceCodeForBehaviors()
    {
      var dict = new Dictionary<string, Behavior>();
      if (Behaviors != null)
      {
        foreach (var x in Behaviors)
        {
          if (x.Inherited.ValueAsBoolean()) continue;
          var techName = x.TechnicalName;
          if (string.IsNullOrWhiteSpace(techName)) throw new Exception("behavior " + x.ToIdString() + " has no technical name");
          dict.TryAdd(techName, x);
        }
      }

      var sb = new StringBuilder();
      foreach (var key in dict.Keys)
      {
        if (sb.Length > 0) sb.AppendLine();
        var behavior = dict[key];
        var functionName = behavior.TechnicalName;
        var parameter = getAdditionalParametersFor(behavior);
        
        // Behaviors flagged RunCodeForInitParameter also get a bool {name}_PrepareParameter method
        // with the same parameters, followed by a blank line.
        if (behavior.RunCodeForInitParameter == true)
        {
          sb.AppendLine($"{indentationLevel2}bool {functionName}_PrepareParameter(IObjectAdministration admin{parameter});");
          sb.AppendLine();
        }
        // For example, a behavior Approve whose getAdditionalParametersFor result is empty yields
        // "string? Approve(IObjectAdministration admin);".
        sb.Append($"{indentationLevel2}string? {functionName}(IObjectAdministration admin{parameter});");
      }
      // Returns null when no behavior qualifies. Otherwise it returns the text with a trailing
      // newline so the closing brace starts on its own line.
      if (sb.Length == 0) return null;
      return sb.AppendLine().ToString();
    }
    
    /// <summary>
    /// Concatenates the value-method declarations of the attributes that are not inherited, one per
    /// line. Attributes whose declaration is empty are skipped, and the section is null if none
    /// remain.
    /// </summary>
    private string? interfaceSourceCodeForValues()
    {
      var sb = new StringBuilder();
      if (Attributes == null) return null;
      foreach (var attribute in Attributes)
      {
        if (attribute.Inherited.ValueAsBoolean()) continue;
        var single = attribute.InterfaceSourceCodeForValueMethod();
        if (string.IsNullOrEmpty(single)) continue;
        if (sb.Length > 0) sb.AppendLine();
        sb.Append(single);
      }
      if (sb.Length == 0) return null;
      return sb.AppendLine().ToString();
    }
    
    /// <summary>
    /// Every widget in any form view that has RunCodeWhenActivated set gets one activation method.
    /// The separator plus AppendLine leaves a blank line between entries.
    /// </summary>
    private string? interfaceSourceCodeForActivated()
    {
      var sb = new StringBuilder();
      if (FormViews == null) return null;
      foreach (var formView in FormViews)
      {
        if (formView.Widgets == null) continue;
        foreach (var widget in formView.Widgets!)
        {
          if (!widget.RunCodeWhenActivated.GetValueOrDefault()) continue;
          if (sb.Length > 0) sb.AppendLine();
          sb.AppendLine(sourceCodeForActivatedMethod(widget));
        }
      }
      if (sb.Length == 0) return null;
      return sb.AppendLine().ToString();
    }
    
    /// <summary>
    /// For example, a widget on attribute Orders yields "void
    /// SelectedItemInOrdersActivated(IObjectAdministration admin);". The result is null when the
    /// widget is null or the flag is not set.
    /// </summary>
    private string? sourceCodeForActivatedMethod(FormViewWidget? widget)
    {
      if(widget == null) return null;
      if (!widget.RunCodeWhenActivated.GetValueOrDefault()) return null;
      var attributeName = widget.Attribute?.TechnicalName;

      return $"{indentationLevel2}void SelectedItemIn{attributeName}Activated(IObjectAdministration admin);";
    }
    
    /// <summary>
    /// Mirrors interfaceSourceCodeForValues but asks each attribute that is not inherited for its
    /// changed-method declaration.
    /// </summary>
    private string? interfaceSourceCodeForChanged()
    {
      var sb = new StringBuilder();
      if (Attributes == null) return null;
      foreach (var attribute in Attributes)
      {
        if (attribute.Inherited.ValueAsBoolean()) continue;
        var single = attribute.SourceCodeForChangedMethod();
        if (string.IsNullOrEmpty(single)) continue;
        if (sb.Length > 0) sb.AppendLine();
        sb.Append(single);
      }
      if (sb.Length == 0) return null;
      return sb.AppendLine().ToString();
    }
    
    private void writeInterfaceFile()
    {
      // Regenerates the whole interface and overwrites any existing file at the target path,
      // writing it as UTF-8.
      System.IO.File.WriteAllText(sourceCodePathForInterface(), sourceCodeForInterface(), Encoding.UTF8);
    }

    private string sourceCodePathForInterface()
    {
      // The file name is I, then the technical name, then the configured suffix, placed in the
      // configured interface folder.
      return Path.Combine(SourceCodeSettings.InterfaceFolder, $"I{TechnicalName}{SourceCodeSettings.FileSuffix}");
    }
  }
}
