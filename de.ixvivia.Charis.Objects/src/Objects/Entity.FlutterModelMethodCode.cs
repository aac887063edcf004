/*
 * Builds Dart source text for a Flutter model class from this entity's attributes. It produces
 * per-field copy helpers, a generic copyWith, toJson, the fromJson members and a constructor with
 * named parameters. Each generator walks getAllAttributes in order and skips attributes with no
 * AttributeType and the one whose TechnicalName is "Id". It then branches on reference, File,
 * date/time and other types, and several also add "all…" members for each entity from
 * getEntitiesOfferedAsAllObjects. Outer methods wrap the text of inner ones, so the emitted
 * parameter, field and key names must agree across the copyWith, constructor and JSON pieces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public partial class Entity : EntityBase, IEntity
{
  /// <summary>
  /// Emits one-field Dart helpers that call copyWith() with no arguments and then assign a single
  /// field on the copy. A single-value composition gets copyWithXLoid(String?) and
  /// copyWithX(referenced model class?), and a single-value association gets the same pair with
  /// NamedLoid. A plain single-value attribute gets one helper, while multi-value attributes and
  /// other reference kinds get none. For example, an association with Flutter name "owner" yields
  /// copyWithOwnerLoid and copyWithOwner, using StartUpper on the name.
  /// </summary>
  private string getFlutterModelClassSpecificCopyWithMethods()
  {
    StringBuilder flutterModelClassSpecificCopyWithMethods = new StringBuilder();

    IList<Attribute>? attributes = this.getAllAttributes();
    // A null or empty attribute list yields an empty string, so the caller can test Length for "no
    // helpers".
    if (attributes == null || !attributes.Any()) return flutterModelClassSpecificCopyWithMethods.ToString();

    foreach (Attribute attribute in attributes)
    {
      if (attribute.AttributeType == null || object.Equals(attribute.TechnicalName, "Id")) continue;
      string flutterModelClassName = this.GetFlutterModelClassName();
      string name = attribute.GetFlutterName();
      if (attribute.AttributeType.IsReference)
      {
        if (attribute.ReferencedEntity != null)
        {
          if (attribute.IsSingleValueCompositionReference)
          {
            string referencedEntityFlutterModelClassName = attribute.ReferencedEntity.GetFlutterModelClassName();
            // A blank separator line is written only before the second and later helpers, so the
            // output never starts with an empty line.
            if (flutterModelClassSpecificCopyWithMethods.Length > 0) flutterModelClassSpecificCopyWithMethods.AppendLine();
            flutterModelClassSpecificCopyWithMethods.AppendLine($"  {flutterModelClassName} copyWith{name.StartUpper()}Loid(String? newValue) {{");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    final result = copyWith();");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    result.{name}Loid = newValue;");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    return result;");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"  }}");
            flutterModelClassSpecificCopyWithMethods.AppendLine();
            flutterModelClassSpecificCopyWithMethods.AppendLine($"  {flutterModelClassName} copyWith{name.StartUpper()}({referencedEntityFlutterModelClassName}? newValue) {{");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    final result = copyWith();");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    result.{name} = newValue;");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    return result;");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"  }}");
          }
          else if (attribute.IsSingleValueAssociationReference)
          {
            if (flutterModelClassSpecificCopyWithMethods.Length > 0) flutterModelClassSpecificCopyWithMethods.AppendLine();
            flutterModelClassSpecificCopyWithMethods.AppendLine($"  {flutterModelClassName} copyWith{name.StartUpper()}Loid(String? newValue) {{");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    final result = copyWith();");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    result.{name}Loid = newValue;");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    return result;");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"  }}");
            flutterModelClassSpecificCopyWithMethods.AppendLine();
            flutterModelClassSpecificCopyWithMethods.AppendLine($"  {flutterModelClassName} copyWith{name.StartUpper()}(NamedLoid? newValue) {{");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    final result = copyWith();");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    result.{name} = newValue;");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"    return result;");
            flutterModelClassSpecificCopyWithMethods.AppendLine($"  }}");
          }
        }
      }
      else
      {
        // This branch also takes File and date types, and the parameter type is written exactly as
        // the type's Flutter name with no "?" appended, unlike the reference helpers.
        string? referencedEntityFlutterModelClassName = attribute.AttributeType?.GetFlutterName();
        if (!attribute.IsMultiValue())
        {
          if (flutterModelClassSpecificCopyWithMethods.Length > 0) flutterModelClassSpecificCopyWithMethods.AppendLine();
          flutterModelClassSpecificCopyWithMethods.AppendLine($"  {flutterModelClassName} copyWith{name.StartUpper()}({referencedEntityFlutterModelClassName} newValue) {{");
          flutterModelClassSpecificCopyWithMethods.AppendLine($"    final result = copyWith();");
          flutterModelClassSpecificCopyWithMethods.AppendLine($"    result.{name} = newValue;");
          flutterModelClassSpecificCopyWithMethods.AppendLine($"    return result;");
          flutterModelClassSpecificCopyWithMethods.AppendLine($"  }}");
        }
      }
    }

    return flutterModelClassSpecificCopyWithMethods.ToString();
  }
  /// <summary>
  /// Assembles the generic Dart copyWith. The signature comes from the incoming parameters and the
  /// constructor call from the copying parameters. If there are no incoming parameters it emits
  /// "copyWith()"; if there are no copying parameters the body is just "return X();".
  /// </summary>
  private string getFlutterModelClassGenericCopyWith()
  {
    StringBuilder flutterModelClassGenericCopyWith = new StringBuilder();

    string flutterModelClassName = this.GetFlutterModelClassName();

    flutterModelClassGenericCopyWith.Append($"  {flutterModelClassName} copyWith(");

    string flutterObjectClassGenericCopyWithIncomingParameters = this.getFlutterObjectClassGenericCopyWithIncomingParameters();

    if (flutterObjectClassGenericCopyWithIncomingParameters.Length > 0)
    {
      // The doubled braces in these interpolated strings emit a single "{", opening a Dart block
      // of named optional parameters.
      flutterModelClassGenericCopyWith.AppendLine($"{{");
      flutterModelClassGenericCopyWith.Append(flutterObjectClassGenericCopyWithIncomingParameters);
      // Closes the named-parameter block and opens the method body on the same line.
      flutterModelClassGenericCopyWith.AppendLine($"  }}) {{");
    }
    else
    {
      flutterModelClassGenericCopyWith.AppendLine($") {{");
    }

    // Generated independently of the signature, so both helpers must skip the same attributes or
    // the body would refer to parameters that were never declared.
    string flutterObjectClassGenericCopyWithCopyingParameters = this.getFlutterObjectClassGenericCopyWithCopyingParameters();
    if (flutterObjectClassGenericCopyWithCopyingParameters.Length > 0)
    {
      flutterModelClassGenericCopyWith.AppendLine($"    return {flutterModelClassName}(");
      // Every copy is stamped with the current time, but only when the entity has copyable fields
      // and copiedOn is declared through a plain UpdatedOn attribute.
      if (this.getAllAttributes()?.Any(a => a.AttributeType != null && !a.AttributeType.IsReference && !object.Equals(a.AttributeType, AttributeTypeBase.File) && object.Equals(a.TechnicalName, "UpdatedOn")) == true)
        flutterModelClassGenericCopyWith.AppendLine("      copiedOn: DateTime.now(),");
      flutterModelClassGenericCopyWith.Append(flutterObjectClassGenericCopyWithCopyingParameters);
      flutterModelClassGenericCopyWith.AppendLine("    );");
    }
    else
    {
      flutterModelClassGenericCopyWith.AppendLine($"    return {flutterModelClassName}();");
    }
    flutterModelClassGenericCopyWith.AppendLine($"  }}");
    return flutterModelClassGenericCopyWith.ToString();
  }
  /// <summary>
  /// Emits one named argument per field in the form "name: name ?? this.name,", so any argument
  /// left null falls back to the current value. References contribute both the id field (Loid or
  /// Loids) and the object field. File attributes also carry their "_fileName" companion, and each
  /// offered entity adds an all…Loids and an all… pair.
  /// </summary>
  private string getFlutterObjectClassGenericCopyWithCopyingParameters()
  {
    StringBuilder flutterObjectClassGenericCopyWithCopyingParameters = new StringBuilder();

    IList<Attribute>? attributes = this.getAllAttributes();
    if (attributes == null || !attributes.Any()) return flutterObjectClassGenericCopyWithCopyingParameters.ToString();

    foreach (Attribute attribute in attributes)
    {
      if (attribute.AttributeType == null || object.Equals(attribute.TechnicalName, "Id")) continue;
      string name = attribute.GetFlutterName();
      // Tested before the type branches, so an attribute named UpdatedOn of any non-null type,
      // including a reference, gets only this single line.
      if (object.Equals(attribute.TechnicalName, "UpdatedOn"))
      {
        // The fallback field is written as the literal "updatedOn" rather than being built from
        // the attribute's Flutter name.
        flutterObjectClassGenericCopyWithCopyingParameters.AppendLine($"{name}: {name} ?? this.updatedOn,");
      }
      else if (attribute.AttributeType.IsReference)
      {
        // References without a referenced entity are dropped here, matching the constructor and
        // incoming-parameter generators.
        if (attribute.ReferencedEntity == null) continue;
        if (attribute.IsMultiValue())
        {
          flutterObjectClassGenericCopyWithCopyingParameters.AppendLine($"{name}Loids: {name}Loids ?? this.{name}Loids,");
          flutterObjectClassGenericCopyWithCopyingParameters.AppendLine($"{name}: {name} ?? this.{name},");
        }
        else
        {
          flutterObjectClassGenericCopyWithCopyingParameters.AppendLine($"{name}Loid: {name}Loid ?? this.{name}Loid,");
          flutterObjectClassGenericCopyWithCopyingParameters.AppendLine($"{name}: {name} ?? this.{name},");
        }
      }
      else if (object.Equals(attribute.AttributeType, AttributeTypeBase.File))
      {
        flutterObjectClassGenericCopyWithCopyingParameters.AppendLine($"{name}: {name} ?? this.{name},");
        flutterObjectClassGenericCopyWithCopyingParameters.AppendLine($"{name}_fileName: {name}_fileName ?? this.{name}_fileName,");
      }
      else
      {
        flutterObjectClassGenericCopyWithCopyingParameters.AppendLine($"{name}: {name} ?? this.{name},");
      }
    }

    // An offered entity whose model class name is blank or whitespace is skipped, as in the
    // incoming parameters, the constructor and the JSON assignments.
    IList<Entity>? entitiesOfferedAsAllObjects = this.getEntitiesOfferedAsAllObjects();
    if (entitiesOfferedAsAllObjects != null)
    {
      foreach (Entity entity in entitiesOfferedAsAllObjects)
      {
        string entityFlutterModelClassName = entity.GetFlutterModelClassName();
        if (!string.IsNullOrWhiteSpace(entityFlutterModelClassName))
        {
          flutterObjectClassGenericCopyWithCopyingParameters.AppendLine($"all{entityFlutterModelClassName}Loids: all{entityFlutterModelClassName}Loids ?? this.all{entityFlutterModelClassName}Loids,");
          flutterObjectClassGenericCopyWithCopyingParameters.AppendLine($"all{entityFlutterModelClassName}: all{entityFlutterModelClassName} ?? this.all{entityFlutterModelClassName},");
        }
      }
    }

    return flutterObjectClassGenericCopyWithCopyingParameters.ToString();
  }
  /// <summary>
  /// Declares the Dart parameter list for the generic copyWith. References map to four shapes:
  /// single composition (String? Loid and model?), multi composition (List&lt;String?&gt;? Loids
  /// and List&lt;model&gt;?), and the two association forms using NamedLoid. A reference matching
  /// none of the four flags emits nothing. Non-reference types use the type's Flutter name, wrapped
  /// in a nullable List for multi-value attributes.
  /// </summary>
  private string getFlutterObjectClassGenericCopyWithIncomingParameters()
  {
    StringBuilder flutterObjectClassGenericCopyWithIncomingParameters = new StringBuilder();

    IList<Attribute>? attributes = this.getAllAttributes();
    if (attributes == null || !attributes.Any()) return flutterObjectClassGenericCopyWithIncomingParameters.ToString();

    foreach (Attribute attribute in attributes)
    {
      if (attribute.AttributeType == null || object.Equals(attribute.TechnicalName, "Id")) continue;
      string name = attribute.GetFlutterName();
      if (attribute.AttributeType.IsReference)
      {
        if (attribute.ReferencedEntity != null)
        {
          // ReferencedEntity was already checked for null, so the null-conditional call here does
          // not change the result.
          string? referencedEntityFlutterModelClassName = attribute.ReferencedEntity?.GetFlutterModelClassName();
          if (attribute.IsSingleValueCompositionReference)
          {
            flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"String? {name}Loid,");
            flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"{referencedEntityFlutterModelClassName}? {name},");
          }
          else if (attribute.IsMultiValueCompositionReference)
          {
            flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"List<String?>? {name}Loids,");
            flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"List<{referencedEntityFlutterModelClassName}>? {name},");
          }
          else if (attribute.IsSingleValueAssociationReference)
          {
            flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"String? {name}Loid,");
            flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"NamedLoid? {name},");
          }
          else if (attribute.IsMultiValueAssociationReference)
          {
            flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"List<String?>? {name}Loids,");
            flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"List<NamedLoid>? {name},");
          }
        }
      }
      else if (object.Equals(attribute.AttributeType, AttributeTypeBase.File))
      {
        // For File attributes the multi-value case declares only the list, without a "_fileName"
        // companion.
        string? referencedEntityFlutterModelClassName = attribute.AttributeType?.GetFlutterName();
        if (attribute.IsMultiValue())
        {
          flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"List<{referencedEntityFlutterModelClassName}>? {name},");
        }
        else
        {
          // No "?" is added, so whether this parameter is nullable depends entirely on the text
          // GetFlutterName returns.
          flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"{referencedEntityFlutterModelClassName} {name},");
          // ReSharper disable once StringLiteralTypo
          flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"// ignore: non_constant_identifier_names");
          flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"String? {name}_fileName,");
        }
      }
      else
      {
        string? referencedEntityFlutterModelClassName = attribute.AttributeType?.GetFlutterName();
        if (attribute.IsMultiValue())
        {
          flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"List<{referencedEntityFlutterModelClassName}>? {name},");
        }
        else
        {
          flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"{referencedEntityFlutterModelClassName} {name},");
        }
      }
    }

    // Each offered entity adds an id list and a NamedLoid list, matching the copying entries
    // emitted in the body.
    IList<Entity>? entitiesOfferedAsAllObjects = this.getEntitiesOfferedAsAllObjects();
    if (entitiesOfferedAsAllObjects != null)
    {
      foreach (Entity entity in entitiesOfferedAsAllObjects)
      {
        string entityFlutterModelClassName = entity.GetFlutterModelClassName();
        if (!string.IsNullOrWhiteSpace(entityFlutterModelClassName))
        {
          flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"List<String?>? all{entityFlutterModelClassName}Loids,");
          flutterObjectClassGenericCopyWithIncomingParameters.AppendLine($"List<NamedLoid>? all{entityFlutterModelClassName},");
        }
      }
    }

    return flutterObjectClassGenericCopyWithIncomingParameters.ToString();
  }
  /// <summary>
  /// Wraps the generated entries in "Map&lt;String, dynamic&gt; toJson()" returning a map literal.
  /// With no entries the method returns "{}".
  /// </summary>
  private string getFlutterModelClassToJson()
  {
    StringBuilder flutterModelToJson = new StringBuilder();

    string flutterModelClassName = this.GetFlutterModelClassName();

    flutterModelToJson.AppendLine($"  Map<String, dynamic> toJson() {{");
    string flutterObjectClassToJsonMapEntries = getFlutterObjectClassToJsonMapEntries();
    if (flutterObjectClassToJsonMapEntries.Length > 0)
    {
      flutterModelToJson.AppendLine($"    return {{");
      flutterModelToJson.Append(flutterObjectClassToJsonMapEntries);
      // Each entry already ends in a newline, so this extra AppendLine leaves an empty line before
      // the closing "};".
      flutterModelToJson.AppendLine();
      flutterModelToJson.AppendLine($"    }};");
    }
    else
    {
      flutterModelToJson.AppendLine($"    return {{}};");
    }
    flutterModelToJson.AppendLine($"  }}");
    return flutterModelToJson.ToString();
  }
  /// <summary>
  /// Builds the map entries for toJson. Keys are the TechnicalName with its first letter changed by
  /// StartLower, and values are the Dart fields named by the Flutter name. Multi-value attributes
  /// of every kind are omitted. A single reference serializes only its Loid field under the
  /// reference's own key, and Instant and Date values go through the null-aware toIso8601String().
  /// </summary>
  private string getFlutterObjectClassToJsonMapEntries()
  {
    StringBuilder flutterObjectClassToJsonMapEntries = new StringBuilder();

    IList<Attribute>? attributes = this.getAllAttributes();
    if (attributes == null || !attributes.Any()) return flutterObjectClassToJsonMapEntries.ToString();

    foreach (Attribute attribute in attributes)
    {
      if (attribute.AttributeType == null || object.Equals(attribute.TechnicalName, "Id")) continue;
      string name = attribute.GetFlutterName();
      string technicalName = attribute.TechnicalName.StartLower();
      if (attribute.AttributeType.IsReference)
      {
        if (attribute.ReferencedEntity != null && !attribute.IsMultiValue())
        {
          flutterObjectClassToJsonMapEntries.AppendLine($"'{technicalName}': {name}Loid,");
        }
      }
      else if (object.Equals(attribute.AttributeType, AttributeTypeBase.Instant)
        || object.Equals(attribute.AttributeType, AttributeTypeBase.Date))
      {
        if (!attribute.IsMultiValue())
        {
          // The null-aware "?." means a null date is written as a JSON null instead of throwing.
          flutterObjectClassToJsonMapEntries.AppendLine($"'{technicalName}': {name}?.toIso8601String(),");
        }
      }
      else if (object.Equals(attribute.AttributeType, AttributeTypeBase.File))
      {
        if (!attribute.IsMultiValue())
        {
          // The embedded CRLF puts two entries in one append; e.g. TechnicalName "Photo" with
          // Flutter name "photo" gives 'photo': photo and 'photo_FileName': photo_fileName. The
          // key suffix is capitalised while the field name is not.
          flutterObjectClassToJsonMapEntries.AppendLine($"'{technicalName}': {name},\r\n'{technicalName}_FileName': {name}_fileName,");
        }
      }
      else
      {
        if (!attribute.IsMultiValue())
        {
          flutterObjectClassToJsonMapEntries.AppendLine($"'{technicalName}': {name},");
        }
      }
    }

    return flutterObjectClassToJsonMapEntries.ToString();
  }
  /// <summary>
  /// Emits three Dart members that share one body of assignments. The factory X.fromJson builds an
  /// empty instance with X(), which relies on every constructor parameter being named and optional.
  /// The instance method fromJson updates a copyWith() copy, leaving the receiver untouched, and
  /// the private _updateFromJson holds the assignments. Each member is preceded by a comment naming
  /// this generator, taken from MethodBase.GetCurrentMethod.
  /// </summary>
  private string getFlutterModelClassFromJson()
  {
    StringBuilder flutterObjectClassFromJsonFactoryMethods = new StringBuilder();

    string flutterModelClassName = this.GetFlutterModelClassName();

    flutterObjectClassFromJsonFactoryMethods.AppendLine($"  //generated by {MethodBase.GetCurrentMethod()?.Fullname()}");
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"  factory {flutterModelClassName}.fromJson(Map<String, dynamic> json) {{");
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"    final result = {flutterModelClassName}();");
    // Both entry points delegate to _updateFromJson, so the field parsing is written only once in
    // the output.
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"    result._updateFromJson(json);");
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"    return result;");
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"  }}");
    flutterObjectClassFromJsonFactoryMethods.AppendLine();
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"  //generated by {MethodBase.GetCurrentMethod()?.Fullname()}");
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"  {flutterModelClassName} fromJson(Map<String, dynamic> json) {{");
    // Assigning into the copy means calling fromJson on an existing model leaves it unchanged and
    // returns a new instance with the JSON applied.
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"    final result = copyWith();");
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"    result._updateFromJson(json);");
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"    return result;");
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"  }}");
    flutterObjectClassFromJsonFactoryMethods.AppendLine();
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"  //generated by {MethodBase.GetCurrentMethod()?.Fullname()}");
    flutterObjectClassFromJsonFactoryMethods.AppendLine($"  void _updateFromJson(Map<String, dynamic> json) {{");

    // The assignments are appended without a wrapper, so an entity with no attributes produces an
    // empty _updateFromJson body.
    string flutterObjectClassFromJsonAssignments = getFlutterObjectClassFromJsonAssignments();
    flutterObjectClassFromJsonFactoryMethods.Append(flutterObjectClassFromJsonAssignments);

    flutterObjectClassFromJsonFactoryMethods.AppendLine($"  }}");

    return flutterObjectClassFromJsonFactoryMethods.ToString();
  }
  /// <summary>
  /// Produces the statements inside _updateFromJson, reading each field from json under the key
  /// used by toJson. References restore only their id fields, and a multi-value list is copied into
  /// a List&lt;String?&gt; or set to null when the key is absent. Multi-value non-reference
  /// attributes are not read. Offered entities restore their all…Loids lists but not the NamedLoid
  /// lists.
  /// </summary>
  private string getFlutterObjectClassFromJsonAssignments()
  {
    StringBuilder flutterObjectClassFromJsonAssignments = new StringBuilder();

    IList<Attribute>? attributes = this.getAllAttributes();
    if (attributes == null || !attributes.Any()) return flutterObjectClassFromJsonAssignments.ToString();

    foreach (Attribute attribute in attributes)
    {
      if (attribute.AttributeType == null || object.Equals(attribute.TechnicalName, "Id")) continue;
      string name = attribute.GetFlutterName();
      string technicalName = attribute.TechnicalName.StartLower();
      if (attribute.AttributeType.IsReference)
      {
        if (attribute.ReferencedEntity != null)
        {
          if (attribute.IsMultiValue())
          {
            flutterObjectClassFromJsonAssignments.AppendLine($"{name}Loids = json['{technicalName}'] == null\r\n? null\r\n: List<String?>.from(json['{technicalName}']);");
          }
          else
          {
            flutterObjectClassFromJsonAssignments.AppendLine($"{name}Loid = json['{technicalName}'];");
          }
        }
      }
      else if (object.Equals(attribute.AttributeType, AttributeTypeBase.RealNumber))
      {
        if (!attribute.IsMultiValue())
        {
          flutterObjectClassFromJsonAssignments.AppendLine($"{name} = json['{technicalName}']?.toDouble();");
        }
      }
      else if (object.Equals(attribute.AttributeType, AttributeTypeBase.Instant)
        || object.Equals(attribute.AttributeType, AttributeTypeBase.Date))
      {
        if (!attribute.IsMultiValue())
        {
          // The value is cast to String? before toDateTime is called, so a non-string value under
          // this key fails the cast at runtime rather than being parsed.
          flutterObjectClassFromJsonAssignments.AppendLine($"{name} = (json['{technicalName}'] as String?)?.toDateTime();");
          // Reading UpdatedOn also stamps copiedOn with the current time, but only when UpdatedOn
          // is a single-value Instant or Date.
          if (object.Equals(attribute.TechnicalName, "UpdatedOn"))
          {
            flutterObjectClassFromJsonAssignments.AppendLine($"copiedOn = DateTime.now();");
          }
        }
      }
      else if (object.Equals(attribute.AttributeType, AttributeTypeBase.Time))
      {
        if (!attribute.IsMultiValue())
        {
          // Time values are expected as integers in JSON and converted with toDuration.
          flutterObjectClassFromJsonAssignments.AppendLine($"{name} = (json['{technicalName}'] as int?)?.toDuration();");
        }
      }
      else if (object.Equals(attribute.AttributeType, AttributeTypeBase.File))
      {
        if (!attribute.IsMultiValue())
        {
          // Reads the "_FileName" key written by toJson into the "_fileName" field, so the two
          // generators must keep the same suffixes.
          flutterObjectClassFromJsonAssignments.AppendLine($"{name} = json['{technicalName}'];\r\n{name}_fileName = json['{technicalName}_FileName'];");
        }
      }
      else
      {
        if (!attribute.IsMultiValue())
        {
          flutterObjectClassFromJsonAssignments.AppendLine($"{name} = json['{technicalName}'];");
        }
      }
    }

    IList<Entity>? entitiesOfferedAsAllObjects = this.getEntitiesOfferedAsAllObjects();
    if (entitiesOfferedAsAllObjects != null)
    {
      foreach (Entity entity in entitiesOfferedAsAllObjects)
      {
        string entityFlutterModelClassName = entity.GetFlutterModelClassName();
        if (!string.IsNullOrWhiteSpace(entityFlutterModelClassName))
        {
          // The JSON key is "all" plus the model class name, without the "Loids" suffix carried by
          // the Dart field.
          flutterObjectClassFromJsonAssignments.AppendLine($"all{entityFlutterModelClassName}Loids = json['all{entityFlutterModelClassName}'] == null\r\n? null\r\n: List<String?>.from(json['all{entityFlutterModelClassName}']);");
        }
      }
    }

    return flutterObjectClassFromJsonAssignments.ToString();
  }
  /// <summary>
  /// Emits a constructor whose parameters are all inside "{...}", making each one named and
  /// optional. With no parameters it still writes an empty named block, which is valid Dart.
  /// </summary>
  private string getFlutterModelClassConstructor()
  {
    StringBuilder flutterModelClassConstructor = new StringBuilder();

    string flutterModelClassName = this.GetFlutterModelClassName();

    flutterModelClassConstructor.AppendLine($"  {flutterModelClassName}({{");

    string flutterObjectClassConstructorParameters = getFlutterObjectClassConstructorParameters();
    if (flutterObjectClassConstructorParameters.Length > 0)
    {
      flutterModelClassConstructor.Append(flutterObjectClassConstructorParameters);
    }
    flutterModelClassConstructor.AppendLine($"  }});");

    return flutterModelClassConstructor.ToString();
  }
  /// <summary>
  /// Lists the "this.field" initialisers for the constructor, in the same field order as the other
  /// generators. A null attribute list returns empty, and an empty one simply leaves the loop
  /// without output.
  /// </summary>
  private string getFlutterObjectClassConstructorParameters()
  {
    StringBuilder flutterObjectClassConstructorParameters = new StringBuilder();

    IList<Attribute>? attributes = this.getAllAttributes();
    if (attributes == null) return flutterObjectClassConstructorParameters.ToString();

    foreach (Attribute attribute in attributes)
    {
      if (attribute.AttributeType == null || object.Equals(attribute.TechnicalName, "Id")) continue;
      string name = attribute.GetFlutterName();
      if (attribute.AttributeType.IsReference)
      {
        if (attribute.ReferencedEntity != null)
        {
          if (attribute.IsMultiValue())
          {
            // References initialise both the id field (Loid or Loids) and the object field,
            // matching the copying arguments emitted for the generic copyWith.
            flutterObjectClassConstructorParameters.AppendLine($"this.{name}Loids,\r\nthis.{name},");
          }
          else
          {
            flutterObjectClassConstructorParameters.AppendLine($"this.{name}Loid,\r\nthis.{name},");
          }
        }
      }
      else if (object.Equals(attribute.AttributeType, AttributeTypeBase.File))
      {
        // The lint-suppression comment is emitted between the two File initialisers so that it
        // applies only to the underscore-named "_fileName" field.
        flutterObjectClassConstructorParameters.AppendLine($"this.{name},\r\n// ignore: non_constant_identifier_names\r\nthis.{name}_fileName,");
      }
      else
      {
        flutterObjectClassConstructorParameters.AppendLine($"this.{name},");
        // Here copiedOn is added for an UpdatedOn of any non-reference, non-File type. The
        // copyWith stamp uses the same type test, so the "copiedOn:" argument it emits has a
        // matching parameter.
        if (object.Equals(attribute.TechnicalName, "UpdatedOn"))
        {
          flutterObjectClassConstructorParameters.AppendLine($"this.copiedOn,");
        }
      }
    }

    // Each offered entity adds both its id list and its NamedLoid list as optional initialisers.
    IList<Entity>? entitiesOfferedAsAllObjects = this.getEntitiesOfferedAsAllObjects();
    if (entitiesOfferedAsAllObjects != null)
    {
      foreach (Entity entity in entitiesOfferedAsAllObjects)
      {
        string entityFlutterModelClassName = entity.GetFlutterModelClassName();
        if (!string.IsNullOrWhiteSpace(entityFlutterModelClassName))
        {
          flutterObjectClassConstructorParameters.AppendLine($"this.all{entityFlutterModelClassName}Loids,\r\nthis.all{entityFlutterModelClassName},");
        }
      }
    }

    return flutterObjectClassConstructorParameters.ToString();
  }
}
