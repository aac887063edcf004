/*
 * Generates C# source fragments from one model attribute's metadata and keeps that metadata
 * consistent while it is edited. Each SourceCodeFor method reads the attribute's type,
 * cardinality, reference, composition, inheritance and calculation flags, returns null for cases
 * it does not handle, and otherwise returns indented text for one part of a generated entity
 * class. Language-specific attributes become one member per model language, named with that
 * language's IsoCodeSuffix. The remaining members serve the model editor: change handlers that
 * keep dependent flags in sync, pick-list candidates, validity and colour state, an XSLT row
 * generator and an XML importer backed by a lazily built static map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Interfaces;
using de.ixvivia.Charis.Tools;
using Atr = de.ixvivia.Charis.Objects.Names.Attributes.Attribute;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Many generators first check IsIncomplete and IsInherited, so a half-filled attribute or a
    /// system column yields no code instead of an exception; SourceCodeForPocoProperty and
    /// SourceCodeForProperty instead call AssureComplete and throw. Callers concatenate the
    /// returned fragments, so a null result simply contributes nothing.
    /// </summary>
    public class Attribute : AttributeBase, IAttribute
    {
        // ReSharper disable InconsistentNaming
        private static readonly string indentationLevel2 = SourceCodeSettings.IndentationLevel2;
        /// <summary>
        /// Indentation strings are read once, when the type is initialised. In the generated text,
        /// level 2 is used for member declarations, level 3 for statements inside a member body,
        /// and levels 4 to 6 for statements inside nested blocks.
        /// </summary>
        private static readonly string indentationLevel3 = SourceCodeSettings.IndentationLevel3;
        private static readonly string indentationLevel4 = SourceCodeSettings.IndentationLevel4;
        private static readonly string indentationLevel5 = SourceCodeSettings.IndentationLevel5;
        private static readonly string indentationLevel6 = SourceCodeSettings.IndentationLevel6;
        // ReSharper restore InconsistentNaming

        #region Fields

        private static int nextVirtualId = -1;
        /// <summary>
        /// Backing store for LegacyAttributeTypeMap. It stays null until the property is first
        /// read, and from then on a single dictionary is shared by every instance for the rest of
        /// the process.
        /// </summary>
        private static IDictionary<Guid, AttributeType> legacyAttributeTypeMap;

        #endregion

        #region Construction

        /// <summary>
        /// Each instance created this way draws a distinct negative Id from the static counter: the
        /// first gets -1, the second -2, and so on. The instance is also bound to the model
        /// database settings.
        /// </summary>
        public Attribute()
        {
            Id = nextVirtualId--;
            DbSettings = DatabaseSettings.ModelDatabase;
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one assigns neither Id nor DbSettings. It
        /// records the owning entity and appends the attribute to the entity's list, and it does
        /// nothing more when the entity or its list is null.
        /// </summary>
        public Attribute(Entity entity)
        {
            Entity = entity;
            Entity?.Attributes?.Add(this);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Maps the LegacyLoid of each AttributeType to that type.
        /// UpdateFromCanotisBosAttributeNode uses it to translate datatype keys from an imported
        /// node.
        /// </summary>
        public static IDictionary<Guid, AttributeType> LegacyAttributeTypeMap
        {
            get
            {
                // The map is built on the first read only. A later read returns the cached
                // dictionary even if it came out empty, so attribute types added afterwards are
                // never picked up.
                if (legacyAttributeTypeMap != null) return legacyAttributeTypeMap;
                legacyAttributeTypeMap = new Dictionary<Guid, AttributeType>();
                var attributeTypes = Abstract.Object.AllObjects<AttributeType>(null);
                if (attributeTypes != null)
                {
                    foreach (var attributeType in attributeTypes)
                    {
                        // Types without a LegacyLoid cannot be imported by key, so they are left
                        // out of the map.
                        if (!attributeType.LegacyLoid.HasValue) continue;
                        // Dictionary.Add throws ArgumentException if two attribute types share a
                        // LegacyLoid. In that case the static field has already been assigned, so
                        // the next read returns the partly filled map.
                        legacyAttributeTypeMap.Add(attributeType.LegacyLoid.Value, attributeType);
                    }
                }
                return legacyAttributeTypeMap;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the fully qualified name of the owning entity's generated class, for example
        /// NamespaceObjects plus ".Order" for technical name Order. It returns null when there is
        /// no entity or the entity has no technical name.
        /// </summary>
        public string GetEntityName()
        {
            var typeName = Entity?.TechnicalName;
            return string.IsNullOrEmpty(typeName)
                ? null
                : $"{SourceCodeSettings.NamespaceObjects}.{typeName}";
        }

        /// <summary>
        /// Works like GetReferencedEntityName, but it qualifies the name with the data-object
        /// namespace. It is used for the POCO side of the generated code.
        /// </summary>
        public string GetReferencedEntityPocoName()
        {
            var typeName = ReferencedEntity?.TechnicalName;
            return string.IsNullOrEmpty(typeName)
                ? null
                : $"{SourceCodeSettings.NamespaceDataObjects}.{typeName}";
        }

        /// <summary>
        /// A File attribute resolves to the attribute type's own CodeType whatever its referenced
        /// entity is. Any other attribute resolves to the referenced entity's class in the objects
        /// namespace, or to null when no entity or technical name is set.
        /// </summary>
        public string GetReferencedEntityName()
        {
            var typeName = ReferencedEntity?.TechnicalName;
            return Equals(AttributeType, AttributeTypeBase.File)
                ? AttributeType.CodeType
                : string.IsNullOrEmpty(typeName)
                    ? null
                    : $"{SourceCodeSettings.NamespaceObjects}.{typeName}";
        }

        /// <summary>
        /// Emits static string constants whose values are the attribute's technical name. A
        /// language-specific attribute emits one constant per model language, so Title with
        /// suffixes De and En yields TitleDe and TitleEn. The finally block logs the elapsed time
        /// even when generation throws.
        /// </summary>
        public string SourceCodeForAttributeNames()
        {
            var t0 = DateTime.Now;
            try
            {
                var technicalName = TechnicalName;
                if (string.IsNullOrEmpty(technicalName)) return null;
                // A C# member may not have the same name as its enclosing type. When the
                // attribute's technical name equals the entity's, an underscore is appended to the
                // constant name only: attribute Order in entity Order gives Order_ with value
                // "Order".
                var constantName = Equals(technicalName, Entity?.TechnicalName) ? technicalName + "_" : technicalName;
                if (LanguageSpecific != true)
                {
                    return $"{indentationLevel3}public static string {constantName} => \"{technicalName}\";";
                }
                var sb = new StringBuilder();
                foreach (var language in LanguageConfiguration.GetModelLanguages())
                {
                    var suffix = language.IsoCodeSuffix;
                    sb.AppendLine(
                        $"{indentationLevel3}public static string {constantName}{suffix} => \"{technicalName}{suffix}\";");
                }
                return sb.ToString();
            }
            finally
            {
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), t0);
            }
        }

        public string SourceCodeForUpdateFromDataObject()
        {
            // Single-language attributes delegate straight to the per-language overload with a
            // null language, so no suffix is appended.
            if (LanguageSpecific != true) return SourceCodeForUpdateFromDataObject(null);
            var sb = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                var code = SourceCodeForUpdateFromDataObject(language);
                // The per-language overload returns null or bare indentation for cases it skips.
                // Whitespace-only pieces are dropped here so the joined output has no empty lines.
                if (string.IsNullOrWhiteSpace(code)) continue;
                if (sb.Length > 0) sb.AppendLine();
                sb.Append(code);
            }
            return sb.ToString();
        }

        public string SourceCodeForToDataObject()
        {
            if (LanguageSpecific != true) return SourceCodeForToDataObject(null);
            var sb = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                var code = SourceCodeForToDataObject(language);
                if (string.IsNullOrWhiteSpace(code)) continue;
                // The pieces are assignments inside an object initializer, which is why they are
                // separated by commas rather than by semicolons.
                if (sb.Length > 0) sb.AppendLine(",");
                sb.Append(code);
            }
            return sb.ToString();
        }

        public string SourceCodeForUpdateFromXml()
        {
            if (LanguageSpecific != true) return SourceCodeForUpdateFromXml(null);
            var sb = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                // Unlike the data-object wrappers, this loop does not filter results. AppendLine
                // with a null piece adds an empty line for every language whose case was skipped.
                sb.AppendLine(SourceCodeForUpdateFromXml(language));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds one case label of a switch over XML element names in generated UpdateFromXml
        /// code. The emitted statements rely on variables of that generated method: innerText,
        /// childNode, loidAttribute and, for multi-value compositions, unconfirmed. Every non-null
        /// result ends with break.
        /// </summary>
        public string SourceCodeForUpdateFromXml(Language language)
        {
            var result = new StringBuilder();
            var technicalName = TechnicalName + language?.IsoCodeSuffix;
            if (IsIncomplete()) return null;
            // Inherited columns are restored from XML only for Loid. The other system columns, and
            // any attribute flagged Inherited, are left to the base class.
            if (IsInherited() && !Equals(TechnicalName, "Loid")) return null;
            // Calculated values are produced by code rather than stored, so there is nothing to
            // read back from XML.
            if (RunCodeForValue.ValueAsBoolean()) return null;
            var typeName = AttributeType?.TechnicalName;
            result.AppendLine($"case \"{technicalName}\":");
            if (IsReference.ValueAsBoolean() == false)
            {
                // Multi-valued primitives have no reader, so no case is emitted at all, not even
                // an empty one.
                if (IsMultiValue()) return null;
                // The switch selects a parser by the attribute type's technical name. An empty
                // element becomes null for the nullable types. Numbers, dates and times are parsed
                // with the invariant culture, so the XML must use invariant formats such as 12.5
                // rather than 12,5. A type name not listed here leaves a case that only breaks.
                switch (typeName)
                {
                    case "Boolean":
                        result.AppendLine(
                            $"    {technicalName} = string.IsNullOrEmpty(innerText) ? (bool?) null : bool.Parse(innerText);");
                        break;
                    case "Date":
                    case "Instant":
                        result.AppendLine(
                            $"    {technicalName} = string.IsNullOrEmpty(innerText) ? (DateTime?) null : DateTime.Parse(innerText, CultureInfo.InvariantCulture);");
                        break;
                    case "EmailAddress":
                    case "KeyboardShortcut":
                    case "PhoneNumber":
                    case "String":
                    case "Url":
                    case "Memo":
                        result.AppendLine($"    {technicalName} = innerText;");
                        break;
                    case "File":
                        result.AppendLine($"    {technicalName} = de.ixvivia.Charis.Objects.Objects.File.FromXmlNode(childNode);");
                        break;
                    case "Guid":
                        result.AppendLine(
                            $"    {technicalName} = string.IsNullOrEmpty(innerText) ? (Guid?) null : new Guid(innerText);");
                        // Once the Loid has been read, the generated code writes the object to the
                        // database immediately. This happens before any later elements in the node
                        // are processed.
                        if (Equals(TechnicalName, "Loid"))
                        {
                            result.AppendLine("    UpdateObjectInDatabase();");
                        }
                        break;
                    case "Integer":
                        result.AppendLine(
                            $"    {technicalName} = string.IsNullOrEmpty(innerText) ? (int?) null : int.Parse(innerText, CultureInfo.InvariantCulture);");
                        break;
                    case "Real":
                        result.AppendLine(
                            $"    {technicalName} = string.IsNullOrEmpty(innerText) ? (decimal?) null : decimal.Parse(innerText, CultureInfo.InvariantCulture);");
                        break;
                    case "Time":
                        result.AppendLine(
                            $"    {technicalName} = string.IsNullOrEmpty(innerText) ? (TimeSpan?) null : TimeSpan.Parse(innerText, CultureInfo.InvariantCulture);");
                        break;
                }
            }
            else
            {

                // The referenced entity is looked up again by its Name so that its identifying
                // attribute can be read. When no identifying attribute exists, the fallback
                // lookups below are shortened or use AsString.
                var entity = ObjectByValue<Entity>("Name", ReferencedEntity?.Name);
                var identifyingAttributeName = entity?.IdentifyingAttribute?.TechnicalName;
                if (IsComposition())
                {
                    var inverseAttributeName = InverseAttribute?.TechnicalName;
                    if (IsSingleValue())
                    {
                        // Single-value composition: for every child element, the generated code
                        // reuses the object whose inverse attribute points at this owner's Id, or
                        // creates a new one. It then fills that object from the element, sets its
                        // back-reference and saves it.
                        result.AppendLine("    foreach (XmlNode compositionNode in childNode.ChildNodes)");
                        result.AppendLine("    {");
                        result.AppendLine("        var composition =");
                        result.AppendLine($"            ObjectByValue<{GetReferencedEntityName()}>(\"{inverseAttributeName}\", Id)");
                        result.AppendLine(
                            $"            ?? NewComposition<{GetReferencedEntityName()}>(\"{inverseAttributeName}\");");
                        result.AppendLine("        composition.UpdateFromXml(compositionNode);");
                        result.AppendLine(
                            $"        composition.{inverseAttributeName} = this as {GetEntityName()};");
                        result.AppendLine("        composition.UpdateObjectInDatabase();");
                        result.AppendLine("    }");
                    }
                    else
                    {
                        // Multi-value composition is a mark-and-sweep sync. The owner is saved
                        // first. Every existing composition starts in unconfirmed, and each one
                        // matched by an XML child is removed from that list. Whatever is left
                        // after the loop is deleted, so the stored set ends up equal to the XML
                        // set.
                        result.AppendLine("    UpdateObjectInDatabase();");
                        result.AppendLine($"    unconfirmed = {technicalName}.Cast<de.ixvivia.Charis.Objects.Abstract.Object>().ToList();");
                        result.AppendLine("    foreach (XmlNode compositionNode in childNode.ChildNodes)");
                        result.AppendLine("    {");
                        // Matching tries the child's Loid first, then the identifying attribute's
                        // value, and then creates a new composition. Guid.Parse runs on the Loid
                        // value without a check, so every composition node is expected to carry a
                        // parsable Loid element.
                        result.AppendLine("        var compLoid = compositionNode.GetChildNodeValue(\"Loid\");");
                        result.AppendLine($"        var compName = compositionNode.GetChildNodeValue(\"{identifyingAttributeName ?? "AsString"}\");");
                        result.AppendLine("        var composition =");
                        result.AppendLine(
                            $"            CompositionByValue<{GetReferencedEntityName()}>(\"{inverseAttributeName}\", \"Loid\", Guid.Parse(compLoid))");
                        if (!string.IsNullOrEmpty(identifyingAttributeName))
                        {
                            result.AppendLine(
                                $"            ?? CompositionByValue<{GetReferencedEntityName()}>(\"{inverseAttributeName}\", \"{identifyingAttributeName}\", compName)");
                        }
                        result.AppendLine(
                            $"            ?? NewComposition<{GetReferencedEntityName()}>(\"{inverseAttributeName}\");");
                        result.AppendLine("        unconfirmed.Remove(composition);");
                        result.AppendLine("        composition.UpdateFromXml(compositionNode);");
                        result.AppendLine(
                            $"        composition.{inverseAttributeName} = this as {GetEntityName()};");
                        result.AppendLine("        composition.UpdateObjectInDatabase();");
                        result.AppendLine("    }");
                        result.AppendLine("    foreach (var composition in unconfirmed) composition.DeleteInDatabase();");
                    }
                }
                else
                {
                    // Non-composition references are resolved only when single-valued. A
                    // multi-value plain reference gets a case label that only breaks.
                    if (IsSingleValue())
                    {
                        // Without an allowed-values list, the target is looked up globally: first
                        // by the loid attribute of the element, then, if the entity has an
                        // identifying attribute, by the element's text. An empty loid attribute
                        // yields null even if text is present.
                        if (AllowedValuesAttribute == null)
                        {
                            result.AppendLine($"    {technicalName} = string.IsNullOrEmpty(loidAttribute)");
                            result.AppendLine("        ? null ");
                            if (string.IsNullOrEmpty(identifyingAttributeName))
                            {
                                result.AppendLine(
                                    $"        : ObjectByValue<{GetReferencedEntityName()}>(\"Loid\", Guid.Parse(loidAttribute));");
                            }
                            else
                            {
                                result.AppendLine(
                                    $"        : ObjectByValue<{GetReferencedEntityName()}>(\"Loid\", Guid.Parse(loidAttribute)) ");
                                result.AppendLine(
                                    $"        ?? ObjectByValue<{GetReferencedEntityName()}>(\"{identifyingAttributeName}\", innerText);");
                            }
                        }
                        else
                        {
                            // With an allowed-values list, the target is searched for only among
                            // the owner's own list property, using the same
                            // Loid-then-identifying-value order. This keeps the result inside the
                            // choices the model permits.
                            var listName = AllowedValuesAttribute.TechnicalName;
                            result.AppendLine($"    {technicalName} = string.IsNullOrEmpty(loidAttribute)");
                            result.AppendLine("        ? null ");
                            if (string.IsNullOrEmpty(identifyingAttributeName))
                            {
                                result.AppendLine(
                                    $"        : {listName}?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid));");
                            }
                            else
                            {
                                result.AppendLine(
                                    $"        : {listName}?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ");
                                result.AppendLine(
                                    $"        ?? {listName}?.FirstOrDefault(x => Equals(x.{identifyingAttributeName}, innerText));");
                            }
                        }
                    }
                }
            }
            result.Append("    break;");
            return result.ToString();
        }

        /// <summary>
        /// Wraps the per-language overload. Each language contributes one line, or an empty line
        /// when its result is null.
        /// </summary>
        public string SourceCodeForWriteXml()
        {
            if (LanguageSpecific != true) return SourceCodeForWriteXml(null);
            var sb = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                sb.AppendLine(SourceCodeForWriteXml(language));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Emits the writer call for one element of the generated XML export. A MaximumCardinality
        /// of null counts as multi-valued, exactly as a value above 1 does.
        /// </summary>
        public string SourceCodeForWriteXml(Language language)
        {
            if (IsIncomplete()) return null;
            if (IsInherited()) return null;
            var typeName = AttributeType?.TechnicalName;
            var technicalName = TechnicalName + language?.IsoCodeSuffix;
            if (string.IsNullOrEmpty(typeName)) return null;
            if (string.IsNullOrEmpty(technicalName)) return null;
            string result;
            if (IsReference != true)
            {
                // Multi-valued primitives are written as one comma-separated string, with null
                // items skipped. For example, values 1, null and 3 become "1,3".
                result = MaximumCardinality == 1
                    ? $"writer.WriteElement(\"{technicalName}\", {technicalName});"
                    : $"writer.WriteElement(\"{technicalName}\", {technicalName}?.Where(x=>x!=null).Select(x=>x.ToString()).ToCommaSeparatedString());";
            }
            else
            {
                // IncludeElement embeds the full referenced object, while WriteElement writes only
                // the reference. An object is embedded when EmbedInExport is set, or when it is a
                // composition not excluded from export. A composition with ExcludeFromExport and
                // no EmbedInExport is written as a reference.
                if ((!IsComposition() || ExcludeFromExport == true) && EmbedInExport != true)
                    result = MaximumCardinality == 1
                        ? $"writer.WriteElement(\"{technicalName}\", {technicalName});"
                        : $"writer.WriteElement(\"{technicalName}\", {technicalName}?.Select(x=>x as Object).ToArray());";
                else
                    result = MaximumCardinality == 1
                        ? $"writer.IncludeElement(\"{technicalName}\", {technicalName});"
                        : $"writer.IncludeElement(\"{technicalName}\", {technicalName}?.Select(x=>x as Object).ToArray());";
            }
            return indentationLevel3 + result;
        }

        /// <summary>
        /// Emits one assignment that copies a value from a data object named from into the
        /// generated entity. When the chosen branch yields null, only the indentation is returned,
        /// and the wrapper discards it as whitespace.
        /// </summary>
        public string SourceCodeForUpdateFromDataObject(Language language)
        {
            if (IsIncomplete()) return null;
            if (IsCalculated()) return null;
            // Of the inherited columns, only Loid and the two timestamps are copied. Id and
            // SortKey are also excluded explicitly below, and that check applies to suffixed names
            // as well.
            if (IsInherited())
            {
                if (!Equals("Loid", TechnicalName)
                    && !Equals("CreatedOn", TechnicalName)
                    && !Equals("UpdatedOn", TechnicalName)) return null;
            }
            var technicalName = TechnicalName + language?.IsoCodeSuffix;
            if (string.IsNullOrEmpty(technicalName)) return null;
            if (Equals("Id", technicalName)) return null;
            if (Equals("SortKey", technicalName)) return null;
            // Files travel as Base64 strings. An existing file object is updated in place,
            // otherwise a new one is built from the string. Single references are resolved by Loid
            // into the referenced entity's class. Compositions and every multi-valued attribute
            // produce no assignment.
            var result = IsFile()
                ? $"{technicalName} = {technicalName} != null " +
                  $"? {technicalName}?.UpdateFromBase64(from.{technicalName}) " +
                  $": de.ixvivia.Charis.Objects.Objects.File.FromBase64String(from.{technicalName});"
                : IsReference == true
                    ? IsComposition()
                        ? null
                        : MaximumCardinality == 1
                            ? $"{technicalName} = ObjectByLoid<{SourceCodeSettings.NamespaceObjects}.{ReferencedEntity?.TechnicalName}>(from.{technicalName});"
                            : null
                    : MaximumCardinality == 1
                        ? $"{technicalName} = from.{technicalName};"
                        : null;
            return indentationLevel3 + result;
        }

        /// <summary>
        /// Emits the matching initializer entry for building a data object from the entity. It
        /// mirrors SourceCodeForUpdateFromDataObject: files become Base64, single references become
        /// their Loid, and multi references become a list of non-null Loids.
        /// </summary>
        public string SourceCodeForToDataObject(Language language)
        {
            if (IsIncomplete()) return null;
            var technicalName = TechnicalName + language?.IsoCodeSuffix;
            if (string.IsNullOrEmpty(technicalName)) return null;
            // Multi-valued primitives are copied into a new list without nulls, so the data object
            // does not share the entity's list instance. For example, Tags becomes "Tags =
            // Tags?.Where(x=>x!=null).Select(x=>x).ToList()".
            var result = IsFile()
                ? technicalName + " = " + technicalName + "?.ToBase64()"
                : IsReference == true
                    ? MaximumCardinality == 1
                        ? technicalName + " = " + technicalName + "?.Loid"
                        : technicalName + " = " + technicalName + "?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList()"
                    : MaximumCardinality == 1
                        ? technicalName + " = " + technicalName
                        : technicalName + " = " + technicalName + "?.Where(x=>x!=null).Select(x=>x).ToList()";
            return indentationLevel4 + result;
        }

        /// <summary>
        /// True for a single-valued reference whose target entity has an attribute pointing back at
        /// this attribute's entity and naming this attribute as its inverse. This is the
        /// back-pointer side of a one-to-many pair.
        /// </summary>
        public bool IsOwnerReference()
        {
            if (AttributeType?.IsReference != true) return false;
            if (MaximumCardinality != 1) return false;
            return ReferencedEntity?.Attributes?.Any(
                       x => Equals(x.ReferencedEntity, Entity)
                            && Equals(x.InverseAttribute, this)) == true;
        }

        /// <summary>
        /// Here "owner" is decided only by whether the reference targets the given entity and is
        /// mandatory (MinimumCardinality 1). Because ownerEntity.Equals is called directly, a null
        /// ownerEntity throws NullReferenceException.
        /// </summary>
        public bool IsOwnerReference(Entity ownerEntity)
        {
            if (AttributeType?.IsReference != true) return false;
            return ownerEntity.Equals(ReferencedEntity) && MinimumCardinality == 1;
        }

        public bool IsFile()
        {
            return "File".Equals(AttributeType?.TechnicalName);
        }

        public bool IsComposition()
        {
            // A composition is an attribute with an inverse attribute but no inverse-attribute
            // target. The method does not check whether the attribute is a reference; updateColor
            // uses the same test, inlined.
            return InverseAttribute != null && InverseAttributeTarget == null;
        }

        public bool IsSingleValue()
        {
            // Only exactly 1 counts as single-valued. Null, meaning unbounded, and any number
            // other than 1 make IsMultiValue true.
            return MaximumCardinality == 1;
        }

        public bool IsMultiValue()
        {
            return !IsSingleValue();
        }

        public bool IsMultiValueComposition()
        {
            return IsComposition() && IsMultiValue();
        }

        public bool IsSingleValueReference()
        {
            return IsReference.ValueAsBoolean() && IsSingleValue();
        }

        public bool IsMultiValueReference()
        {
            return IsReference.ValueAsBoolean() && IsMultiValue();
        }

        /// <summary>
        /// Emits an interface method declaration, with no body, for the hook that runs when the
        /// value changes. References use the common base object type, the same shape as this
        /// class's own AttributeTypeChanged and ReferencedEntityChanged handlers. Language-specific
        /// attributes get one hook per suffix, such as TitleDeChanged.
        /// </summary>
        public string SourceCodeForChangedMethod()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (RunCodeWhenChanged != true) return null;
            var csType = (AttributeType?.IsReference ?? false)
                ? "de.ixvivia.Charis.Objects.Abstract.Object"
                : AttributeType?.CodeType;
            if (LanguageSpecific != true)
            {
                return indentationLevel2 +
                       $"void {TechnicalName}Changed({csType} previousValue, {csType} newValue);";
            }
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                var suffix = language.IsoCodeSuffix;
                result.AppendLine(indentationLevel2 +
                                  $"void {TechnicalName}{suffix}Changed({csType} previousValue, {csType} newValue);");
            }
            return result.ToString();
        }

        /// <summary>
        /// Wraps the per-language overload and emits one getter for each model language.
        /// </summary>
        public string SourceCodeForValueMethod()
        {
            if (LanguageSpecific != true) return SourceCodeForValueMethod(null);
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                result.AppendLine(SourceCodeForValueMethod(language));
            }
            return result.ToString();
        }

        /// <summary>
        /// Emits the Get method that supplies a calculated attribute's value. The dynamic property
        /// generators call this method and cache its result.
        /// </summary>
        public string SourceCodeForValueMethod(Language language)
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsCalculated() != true) return null;
            var suffix = language?.IsoCodeSuffix;
            var attributeType = AttributeType;
            var objectName = GetReferencedEntityName();
            // Return type rules: a primitive uses CodeType for a single value and IList<CodeType>?
            // for many; a reference uses the entity class name. For example, a multi-valued
            // reference to Customer gives IList<Ns.Customer>?.
            var returnType = attributeType?.IsReference != true
                ? MaximumCardinality == 1 ? attributeType?.CodeType : "IList<" + attributeType?.CodeType + ">?"
                : MaximumCardinality == 1 ? objectName + "?" : "IList<" + objectName + ">?";
            var implementation = Implementation;
            // Without implementation text, the method is declared abstract, and a hand-written
            // subclass of the generated class has to provide it.
            if (string.IsNullOrWhiteSpace(implementation))
                return indentationLevel2 + $"public abstract {returnType} Get{TechnicalName}{suffix}();";
            var result = new StringBuilder();
            result.AppendLine($"{indentationLevel2}public virtual {returnType} Get{TechnicalName}{suffix}()");
            result.AppendLine($"{indentationLevel2}{{");
            // The implementation is split on the platform newline, a lone CR or a lone LF, so text
            // from any line-ending style breaks into separate lines. Empty and blank lines are
            // dropped, and each remaining line is re-indented one level inside the method body.
            var code = Regex.Split(implementation, System.Environment.NewLine + "|\r|\n");
            foreach (var line in code)
            {
                if (string.IsNullOrWhiteSpace(line)) continue;
                result.AppendLine($"{indentationLevel3}{line}");
            }
            result.Append($"{indentationLevel2}}}");
            return result.ToString();
        }

        /// <summary>
        /// Interface counterpart of SourceCodeForValueMethod, using the same return-type rules. In
        /// the single-language case no suffix is appended.
        /// </summary>
        public string InterfaceSourceCodeForValueMethod()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsCalculated() != true) return null;
            var attributeType = AttributeType;
            var objectName = GetReferencedEntityName();
            var returnType = attributeType?.IsReference != true
                ? MaximumCardinality == 1 ? attributeType?.CodeType : "IList<" + attributeType?.CodeType + ">?"
                : MaximumCardinality == 1 ? objectName + "?" : "IList<" + objectName + ">?";
            if (LanguageSpecific != true)
            {
                return indentationLevel2 + returnType + " Get" + TechnicalName + "();";
            }
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                result.AppendLine(indentationLevel2 + $"{returnType} Get{TechnicalName}{language.IsoCodeSuffix}();");
            }
            return result.ToString();
        }

        /// <summary>
        /// Emits registration of one column in the generated update statement. Only stored
        /// single-valued columns owned by the entity qualify, so inherited, composition,
        /// calculated, transient and multi-valued attributes return null.
        /// </summary>
        public string SourceCodeForAddUpdateAssignment()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsComposition()) return null;
            if (IsCalculated()) return null;
            if (IsTransient()) return null;
            if (MaximumCardinality != 1) return null;
            if (LanguageSpecific != true)
            {
                return indentationLevel3 + "AddUpdateAssignment(assignments, \"" + TechnicalName + "\");";
            }
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                result.AppendLine(indentationLevel3 + "AddUpdateAssignment(assignments, \"" + TechnicalName +
                                  language.IsoCodeSuffix + "\");");
            }
            return result.ToString();
        }

        /// <summary>
        /// Emits the parameter for the same column set as SourceCodeForAddUpdateAssignment, and the
        /// two must stay aligned. References pass the key held in their v_ wrapper: Id for by-Id
        /// references, Loid for by-Loid references. Language-specific attributes always pass the
        /// plain per-suffix value.
        /// </summary>
        public string SourceCodeForAddUpdateCommandParameter()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsComposition()) return null;
            if (IsCalculated()) return null;
            if (IsTransient()) return null;
            if (MaximumCardinality != 1) return null;
            var attributeName = TechnicalName;
            if (LanguageSpecific != true)
            {
                return IsReferenceById()
                    ? indentationLevel3 + $"AddDbParameter(parameters, \"{attributeName}\", v_{attributeName}.Id);"
                    : IsReferenceByLoid()
                        ? indentationLevel3 +
                          $"AddDbParameter(parameters, \"{attributeName}\", v_{attributeName}.Loid);"
                        : indentationLevel3 + $"AddDbParameter(parameters, \"{attributeName}\", {attributeName});";
            }
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                var suffix = language.IsoCodeSuffix;
                result.AppendLine(
                    indentationLevel3 + $"AddDbParameter(parameters, \"{attributeName}{suffix}\", {attributeName}{suffix});");
            }
            return result.ToString();
        }

        /// <summary>
        /// Emits a line that makes the generated amendment check return true when this attribute
        /// has changed. A composition delegates to the composed object through its lowercase
        /// backing field. Other attributes ask their v_ wrapper, one check per suffix when
        /// language-specific.
        /// </summary>
        public string SourceCodeForIsAmended()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsSingleValue() != true) return null;
            if (IsCalculated()) return null;
            var technicalName = TechnicalName;
            var name = technicalName.StartLower();
            if (IsComposition()) return indentationLevel3 + $"if ({name}?._Value?.IsAmended() == true) return true;";
            if (LanguageSpecific != true)
            {
                return indentationLevel3 +
                       "if (v_" + technicalName + ".IsAmended()) return true;";
            }
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                var suffix = language.IsoCodeSuffix;
                result.AppendLine(indentationLevel3 +
                                  "if (v_" + technicalName + suffix + ".IsAmended()) return true;");
            }
            return result.ToString();
        }

        /// <summary>
        /// Counterpart of SourceCodeForIsAmended that resets the tracked state. A composition
        /// resets the composed object's values, and any other attribute resets its own v_ wrapper.
        /// </summary>
        public string SourceCodeForReinitValue()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsSingleValue() != true) return null;
            if (IsCalculated()) return null;
            var technicalName = TechnicalName;
            if (IsComposition()) return indentationLevel3 + "v_" + technicalName + "._Value?.ReinitValues();";
            if (LanguageSpecific != true)
            {
                return indentationLevel3 +
                       "v_" + technicalName + ".Reinit();";
            }
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                var suffix = language.IsoCodeSuffix;
                result.AppendLine(indentationLevel3 +
                                  "v_" + technicalName + suffix + ".Reinit();");
            }
            return result.ToString();
        }

        /// <summary>
        /// Emits a null-safe save of a single-value composition, so the composed object is written
        /// together with its owner. Every other case returns null.
        /// </summary>
        public string SourceCodeForWriteSingleValueComposition()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsComposition() != true) return null;
            if (IsSingleValue() != true) return null;
            var technicalName = TechnicalName;
            return indentationLevel3 + technicalName + "?.WriteToDatabase(false);";
        }

        /// <summary>
        /// Emits code that deletes owned objects along with the owner. File attributes are tested
        /// first, case-insensitively, so a file is deleted even though it is not a composition.
        /// Multi-value compositions loop over their list only when it is non-null.
        /// </summary>
        public string SourceCodeForDeleteCompositions()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            var technicalName = TechnicalName;
            if ("file".IsEqualIgnoreCase(AttributeType?.TechnicalName))
            {
                return indentationLevel3 + technicalName + "?.DeleteInDatabase();";
            }
            if (IsComposition() != true) return null;
            return IsSingleValue()
                ? indentationLevel3 + technicalName + "?.DeleteInDatabase();"
                : indentationLevel3 + "if (" + technicalName + " != null) foreach (var obj in " + technicalName + ") obj.DeleteInDatabase();";
        }

        /// <summary>
        /// Wraps the per-language overload and separates the language pieces with line breaks.
        /// </summary>
        public string SourceCodeForRefreshDynamicValues()
        {
            if (LanguageSpecific != true) return SourceCodeForRefreshDynamicValues(null);
            var sb = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                if (sb.Length > 0) sb.AppendLine();
                sb.Append(SourceCodeForRefreshDynamicValues(language));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Emits code that drops cached or derived values so they are rebuilt on next access. Only
        /// calculated or multi-valued attributes qualify. Inherited attributes qualify only as
        /// reference compositions.
        /// </summary>
        public string SourceCodeForRefreshDynamicValues(Language language)
        {
            if (IsTransient()) return null;
            var suffix = language?.IsoCodeSuffix;
            if (IsIncomplete()) return null;
            if (IsCalculated() != true && IsMultiValue() != true) return null;
            if (IsInherited())
            {
                if (IsReference.ValueAsBoolean() != true) return null;
                if (IsComposition() != true) return null;
            }
            var technicalName = TechnicalName;
            var name = technicalName.StartLower();
            // Multi-value references and calculated attributes cache into a lowercase field that
            // the generated getters fill with "field ?? (field = ...)". Setting the field to null
            // forces a reload on the next read.
            if (IsMultiValueReference()) return indentationLevel3 + name + suffix + " = null;";
            if (IsCalculated() && IsMultiValue()) return indentationLevel3 + name + suffix + " = null;";
            if (IsCalculated() && IsSingleValue()) return indentationLevel3 + name + suffix + " = null;";
            // Reaching this point means the attribute is multi-valued, not calculated and not a
            // multi-value reference. Its stored value is cleared quietly through the wrapper.
            return IsReference == true
                ? indentationLevel3 + name + suffix + ".AssignValueQuietly((int?) null);"
                : $"{indentationLevel3}v_{technicalName}{suffix}.AssignValueQuietly(null);";
        }

        /// <summary>
        /// Emits code that clears transient, unstored values. A transient multi-value reference
        /// clears its untyped XObjects list, the settable member that
        /// sourceCodeForMultiValueReferenceProperty generates for that case.
        /// </summary>
        public string SourceCodeForResetTransientValues()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsCalculated()) return null;
            if (IsTransient() != true) return null;
            var technicalName = TechnicalName;
            if (LanguageSpecific != true)
            {
                return IsReference == true && IsMultiValue()
                    ? $"{indentationLevel3}{technicalName}Objects = null;"
                    : $"{indentationLevel3}{technicalName} = null;";
            }
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                var suffix = language.IsoCodeSuffix;
                result.AppendLine($"{indentationLevel3}{technicalName}{suffix} = null;");
            }
            return result.ToString();
        }

        /// <summary>
        /// Emits loading of one column from a dictionary of persistent values named value. Absent
        /// keys are skipped, so a partial row leaves other attributes untouched. It uses the same
        /// column set as the update generators.
        /// </summary>
        public string SourceCodeForUpdateObjectFromPersistentValues()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsCalculated()) return null;
            if (IsTransient()) return null;
            if (IsComposition()) return null;
            if (MaximumCardinality != 1) return null;
            var technicalName = TechnicalName;
            if (LanguageSpecific != true)
            {
                return $"{indentationLevel3}if (value.ContainsKey(\"{technicalName}\")) " +
                       $"v_{technicalName}.AssignValueQuietly(value[\"{technicalName}\"], \"{technicalName}\");";
            }
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                var suffix = language.IsoCodeSuffix;
                result.AppendLine($"{indentationLevel3}if (value.ContainsKey(\"{technicalName}{suffix}\")) " +
                                  $"v_{technicalName}{suffix}.AssignValueQuietly(value[\"{technicalName}{suffix}\"], \"{technicalName}{suffix}\");");
            }
            return result.ToString();
        }

        /// <summary>
        /// Emits the assignment that creates the v_ wrapper. The wrapper properties are get-only,
        /// so this line has to end up in a constructor. A primitive type name selects the wrapper
        /// class; for example, type String gives StringValue.
        /// </summary>
        public string SourceCodeForInitProperty()
        {
            if (IsIncomplete()) return null;
            if (IsInherited()) return null;
            var typeName = AttributeType?.TechnicalName;
            if (AttributeType?.IsReference != true)
            {
                if (MaximumCardinality != 1) return null;
                if (IsCalculated()) return null;
                if (LanguageSpecific != true)
                {
                    return indentationLevel3 +
                           $"v_{TechnicalName} = new {typeName}Value(this, \"{TechnicalName}\");";
                }
                var result = new StringBuilder();
                foreach (var language in LanguageConfiguration.GetModelLanguages())
                {
                    var suffix = language.IsoCodeSuffix;
                    result.AppendLine(indentationLevel3 +
                                      $"v_{TechnicalName}{suffix} = new {typeName}Value(this, \"{TechnicalName}{suffix}\");");
                }
                return result.ToString();
            }
            // References get a wrapper only when single-valued, not compositions and not
            // calculated. A reference type that is neither by-Id nor by-Loid yields null.
            if (IsComposition()) return null;
            var objectName = GetReferencedEntityName();
            if (MaximumCardinality != 1) return null;
            if (IsCalculated()) return null;
            return IsReferenceById()
                ? indentationLevel3 + "v_" + TechnicalName + " = " +
                  $"new ReferenceByIdValue<{objectName}>(this, \"{TechnicalName}\");"
                : IsReferenceByLoid()
                    ? indentationLevel3 + "v_" + TechnicalName + " = " +
                      $"new ReferenceByLoidValue<{objectName}>(this, \"{TechnicalName}\");"
                    : null;
        }

        /// <summary>
        /// Emits the property of the plain data-object class. References appear there as Guid or
        /// IList&lt;Guid&gt; keys, and files as strings.
        /// </summary>
        public string SourceCodeForPocoProperty()
        {
            AssureComplete();
            // A C# member may not share its enclosing type's name, so this case is rejected with
            // an exception instead of producing code that does not compile.
            if (TechnicalName.Equals(Entity?.TechnicalName))
                throw new Exception($"entity \"{Entity?.TechnicalName}\", attribute \"{TechnicalName}\": " +
                                    "attribute name must not be equal to entity name");
            // The choice goes calculated first, then reference, then composition, then
            // cardinality. For example, a stored, non-composition, single-valued reference goes to
            // sourceCodeForSingleValueReferencePocoProperty.
            return IsCalculated()
                ? IsReference.ValueAsBoolean()
                    ? IsSingleValue()
                        ? sourceCodeForDynamicSingleValueReferencePocoProperty()
                        : sourceCodeForDynamicMultiValueReferencePocoProperty()
                    : IsSingleValue()
                        ? sourceCodeForDynamicSingleValuePrimitivePocoProperty()
                        : sourceCodeForDynamicMultiValuePrimitivePocoProperty()
                : IsReference.ValueAsBoolean()
                    ? IsComposition()
                        ? IsSingleValue()
                            ? sourceCodeForSingleValueCompositionPocoProperty()
                            : sourceCodeForMultiValueCompositionPocoProperty()
                        : IsSingleValue()
                            ? sourceCodeForSingleValueReferencePocoProperty()
                            : sourceCodeForMultiValueReferencePocoProperty()
                    : IsSingleValue()
                        ? sourceCodeForSingleValuePrimitivePocoProperty()
                        : sourceCodeForMultiValuePrimitivePocoProperty();
        }

        /// <summary>
        /// Emits the property of the generated entity class. It dispatches in the same order as the
        /// POCO version, except that single- and multi-valued primitives share one generator.
        /// </summary>
        public string SourceCodeForProperty()
        {
            AssureComplete();
            // An inherited non-composition attribute is redeclared only when it is a reference, so
            // the property can return the derived entity type. Inherited primitives stay in the
            // base class.
            if (IsComposition() != true && IsInherited())
            {
                if (IsReference.ValueAsBoolean() != true) return null;
                return IsSingleValue()
                    ? sourceCodeForInheritedSingleValueReferenceProperty()
                    : sourceCodeForInheritedMultiValueReferenceProperty();
            }
            return IsCalculated()
                ? IsReference.ValueAsBoolean()
                    ? IsSingleValue()
                        ? sourceCodeForDynamicSingleValueReferenceProperty()
                        : sourceCodeForDynamicMultiValueReferenceProperty()
                    : IsSingleValue()
                        ? sourceCodeForDynamicSingleValuePrimitiveProperty()
                        : sourceCodeForDynamicMultiValuePrimitiveProperty()
                : IsReference.ValueAsBoolean()
                    ? IsComposition()
                        ? IsSingleValue()
                            ? sourceCodeForSingleValueCompositionProperty()
                            : sourceCodeForMultiValueCompositionProperty()
                        : IsSingleValue()
                            ? sourceCodeForSingleValueReferenceProperty()
                            : sourceCodeForMultiValueReferenceProperty()
                    : sourceCodeForPrimitiveProperty();
        }

        #endregion Public methods

        #region PocoProperty

        /// <summary>
        /// Returns null when the display name equals the technical name. In that case the prefix
        /// and suffix are dropped too, so callers that concatenate the result get no stray
        /// indentation or blank line.
        /// </summary>
        private string getNameAnnotation(string prefix = null, string suffix = null)
        {
            if (Equals(Name, TechnicalName)) return null;
            var result = "[Name(\"" + Name + "\")]";
            return prefix + result + suffix;
        }

        private string getObsoleteAnnotation(string prefix = null, string suffix = null)
        {
            if (IsObsolete != true) return null;
            // Quotes in the message are backslash-escaped so the message stays a valid C# string
            // literal.
            var message = string.IsNullOrWhiteSpace(ObsoleteMessage)
                ? "This property is obsolete."
                : ObsoleteMessage.Replace("\"", "\\\"");
            // Without ObsoleteWarning the attribute is generated with the error flag, so any use
            // of the property fails compilation. For example, IsObsolete with no message and no
            // warning flag gives [System.Obsolete("This property is obsolete.", true)].
            var result = ObsoleteWarning == true
                ? "[System.Obsolete(\"" + message + "\")]"
                : "[System.Obsolete(\"" + message + "\", true)]";
            return prefix + result + suffix;
        }

        /// <summary>
        /// Redeclares an inherited single reference with the concrete entity type. The getter
        /// re-resolves the base value's key, and the setter writes only the key, and only when it
        /// differs.
        /// </summary>
        private string sourceCodeForInheritedSingleValueReferenceProperty()
        {
            var technicalName = TechnicalName;
            var objectName = GetReferencedEntityName();
            var result = new StringBuilder();
            result.Append(getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine));
            result.AppendLine($"{indentationLevel2}public {objectName}? {technicalName}");
            result.AppendLine($"{indentationLevel2}{{");
            result.AppendLine(IsReferenceById()
                ? $"{indentationLevel3}get => ObjectById<{objectName}>(base.{technicalName}?.Id);"
                : $"{indentationLevel3}get => ObjectByLoid<{objectName}>(base.{technicalName}?.Loid);");
            // Calculated values are read-only, so no setter is generated for them.
            if (!IsCalculated())
            {
                result.AppendLine($"{indentationLevel3}set");
                result.AppendLine($"{indentationLevel3}{{");
                result.AppendLine(IsReferenceById()
                    ? $"{indentationLevel4}if (!Equals(base.{technicalName}?.Id, value?.Id)) " +
                      $"base.v_{technicalName}.Id = value?.Id;"
                    : $"{indentationLevel4}if (!Equals(base.{technicalName}?.Loid, value?.Loid)) " +
                      $"base.v_{technicalName}.Loid = value?.Loid;");
                result.AppendLine($"{indentationLevel3}}}");
            }
            result.AppendLine($"{indentationLevel2}}}");
            return result.ToString();
        }

        /// <summary>
        /// A read-only projection. Each element of the base list is reloaded as the concrete entity
        /// type by Id or by Loid, and a null base list stays null.
        /// </summary>
        private string sourceCodeForInheritedMultiValueReferenceProperty()
        {
            var technicalName = TechnicalName;
            var objectName = GetReferencedEntityName();
            var result = new StringBuilder();
            result.Append(getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine));
            result.AppendLine($"{indentationLevel2}public System.Collections.Generic.IList<{objectName}>? {technicalName} =>");
            result.AppendLine(IsReferenceById()
                ? $"{indentationLevel3}base.{technicalName}?.Select(x => ObjectById<{objectName}>(x.Id)).ToList();"
                : $"{indentationLevel3}base.{technicalName}?.Select(x => ObjectByLoid<{objectName}>(x.Loid)).ToList();");
            return result.ToString();
        }

        /// <summary>
        /// In the data object, a multi-value composition travels as a list of Guid keys. The
        /// annotation lines are added only when needed, so their absence leaves no blank lines.
        /// </summary>
        private string sourceCodeForMultiValueCompositionPocoProperty()
        {
            var technicalName = TechnicalName;
            var result = new StringBuilder();
            if (IsObsolete == true)
            {
                result.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            }
            if (!Equals(Name, TechnicalName))
            {
                result.AppendLine($"{indentationLevel2}{getNameAnnotation()}");
            }
            result.AppendLine($"{indentationLevel2}public System.Collections.Generic.IList<System.Guid>? {technicalName} {{ get; set; }}");
            return result.ToString();
        }

        /// <summary>
        /// Read-only list of the composed objects, loaded on first access by matching the inverse
        /// attribute to this object's Id, then cached in the lowercase field.
        /// SourceCodeForRefreshDynamicValues can clear that field.
        /// </summary>
        private string sourceCodeForMultiValueCompositionProperty()
        {
            var technicalName = TechnicalName;
            var name = technicalName.StartLower();
            var inverseAttributeName = InverseAttribute?.TechnicalName;
            var objectName = GetReferencedEntityName();
            var result = new StringBuilder();
            result.Append(
                $"{indentationLevel2}protected System.Collections.Generic.IList<{objectName}>? {name};" +
                System.Environment.NewLine);
            if (IsObsolete == true)
            {
                result.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            }
            result.AppendLine(
                $"{indentationLevel2}public System.Collections.Generic.IList<{objectName}>? {technicalName} =>" +
                System.Environment.NewLine +
                $"{indentationLevel3}{name} ?? ({name} = ObjectsByValue<{objectName}>(\"{inverseAttributeName}\", Id, DbSettings));");
            return result.ToString();
        }

        private string sourceCodeForSingleValueCompositionPocoProperty()
        {
            var technicalName = TechnicalName;
            var result = new StringBuilder();
            if (IsObsolete == true)
            {
                result.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            }
            if (!Equals(Name, TechnicalName))
            {
                result.AppendLine($"{indentationLevel2}{getNameAnnotation()}");
            }
            result.AppendLine($"{indentationLevel2}public System.Guid? {technicalName} {{ get; set; }}");
            return result.ToString();
        }

        /// <summary>
        /// The generated getter creates the wrapper on first use. When the wrapper is empty, it
        /// fetches the composed object whose inverse attribute equals this Id, or creates a new
        /// composition. It assigns that object without raising change handling and brings it up to
        /// date on every access. Reading the public property can therefore create a composition.
        /// </summary>
        private string sourceCodeForSingleValueCompositionProperty()
        {
            var technicalName = TechnicalName;
            var name = technicalName.StartLower();
            var inverseAttributeName = InverseAttribute?.TechnicalName;
            var objectName = GetReferencedEntityName();
            var result = new StringBuilder();
            if (IsObsolete == true)
            {
                result.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            }
            result.AppendLine($"{indentationLevel2}public {objectName}? {technicalName} => v_{technicalName}._Value;");
            result.AppendLine($"{indentationLevel2}protected ReferenceByIdValue<{objectName}> {name};");
            result.AppendLine($"{indentationLevel2}[NotNull] public ReferenceByIdValue<{objectName}> v_{technicalName}");
            result.AppendLine($"{indentationLevel2}{{");
            result.AppendLine($"{indentationLevel3}get");
            result.AppendLine($"{indentationLevel3}{{");
            result.AppendLine($"{indentationLevel4}if ({name} == null)");
            result.AppendLine($"{indentationLevel4}{{");
            result.AppendLine(
                $"{indentationLevel5}{name} = new ReferenceByIdValue<{objectName}>(this, \"{technicalName}\");");
            result.AppendLine($"{indentationLevel4}}}");
            result.AppendLine($"{indentationLevel4}if ({name}._Value == null)");
            result.AppendLine($"{indentationLevel4}{{");
            result.AppendLine(
                $"{indentationLevel5}var obj = ObjectByValueDeleteOthers<{objectName}>(\"{inverseAttributeName}\", Id)");
            result.AppendLine($"{indentationLevel6}?? NewComposition<{objectName}>(\"{inverseAttributeName}\");");
            result.AppendLine($"{indentationLevel5}{name}.AssignValueQuietly(obj);");
            result.AppendLine($"{indentationLevel4}}}");
            result.AppendLine($"{indentationLevel4}{name}._Value?.AssureUptoDate();");
            result.AppendLine($"{indentationLevel4}return {name};");
            result.AppendLine($"{indentationLevel3}}}");
            result.Append($"{indentationLevel2}}}");
            return result.ToString();
        }

        private string sourceCodeForMultiValueReferencePocoProperty()
        {
            var technicalName = TechnicalName;
            var result =
                getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                getNameAnnotation(indentationLevel2, System.Environment.NewLine) +
                $"{indentationLevel2}public System.Collections.Generic.IList<System.Guid>? {technicalName}  {{ get; set; }}";
            return result;
        }

        /// <summary>
        /// Transient multi references expose an untyped settable XObjects list plus a typed
        /// read-only cast view, and SourceCodeForResetTransientValues clears the former.
        /// </summary>
        private string sourceCodeForMultiValueReferenceProperty()
        {
            var technicalName = TechnicalName;
            var name = technicalName.StartLower();
            var objectName = GetReferencedEntityName();
            if (IsTransient())
            {
                return getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                       $"{indentationLevel2}public System.Collections.IList {technicalName}Objects {{ get; set; }}" +
                       System.Environment.NewLine +
                       getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                       $"{indentationLevel2}public System.Collections.Generic.IList<{objectName}>? {technicalName} =>" +
                       System.Environment.NewLine +
                       $"{indentationLevel3}{technicalName}Objects?.Cast<{objectName}>().ToList();";
            }
            // The stored branch caches the result of the referenced entity's AllObjects call. That
            // call takes only DbSettings, with no reference to this object.
            return
                $"{indentationLevel2}protected System.Collections.Generic.IList<{objectName}>? {name};" +
                System.Environment.NewLine +
                getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                $"{indentationLevel2}public System.Collections.Generic.IList<{objectName}>? {technicalName} =>" +
                System.Environment.NewLine +
                $"{indentationLevel3}{name} ?? ({name} = {GetReferencedEntityName()}Base.AllObjects(DbSettings));";
        }

        private string sourceCodeForDynamicMultiValueReferencePocoProperty()
        {
            var technicalName = TechnicalName;
            var result =
                getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                getNameAnnotation(indentationLevel2, System.Environment.NewLine) +
                $"{indentationLevel2}public System.Collections.Generic.IList<System.Guid>? {technicalName} {{ get; set; }}";
            return result;
        }

        /// <summary>
        /// The getter returns the cached field or fills it once from the Get method that
        /// SourceCodeForValueMethod generates. Clearing the field through
        /// SourceCodeForRefreshDynamicValues makes the next read recompute.
        /// </summary>
        private string sourceCodeForDynamicMultiValueReferenceProperty()
        {
            var technicalName = TechnicalName;
            var name = technicalName.StartLower();
            var objectName = GetReferencedEntityName();
            return $"{indentationLevel2}protected System.Collections.Generic.IList<{objectName}>? {name};" +
                   System.Environment.NewLine +
                   getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                   $"{indentationLevel2}public System.Collections.Generic.IList<{objectName}>? {technicalName} =>" +
                   System.Environment.NewLine +
                   $"{indentationLevel3}{name}" +
                   System.Environment.NewLine +
                   $"{indentationLevel3}?? ({name} = Get{technicalName}());";
        }

        private string sourceCodeForSingleValueReferencePocoProperty()
        {
            var technicalName = TechnicalName;
            var result = new StringBuilder();
            if (IsObsolete == true)
            {
                result.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            }
            if (!Equals(Name, TechnicalName))
            {
                result.AppendLine($"{indentationLevel2}{getNameAnnotation()}");
            }
            result.AppendLine($"{indentationLevel2}public System.Guid? {technicalName}  {{ get; set; }}");
            return result.ToString();
        }

        /// <summary>
        /// Typed property over the get-only v_ wrapper. The wrapper's type is built from the
        /// attribute type name, for example ReferenceByIdValue&lt;Ns.Customer&gt;, which must match
        /// the class that SourceCodeForInitProperty instantiates.
        /// </summary>
        private string sourceCodeForSingleValueReferenceProperty()
        {
            var typeName = AttributeType?.TechnicalName;
            var technicalName = TechnicalName;
            var objectName = GetReferencedEntityName();
            var result = new StringBuilder();
            if (IsObsolete == true)
            {
                result.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            }
            result.AppendLine($"{indentationLevel2}public {objectName}? {technicalName}");
            result.AppendLine($"{indentationLevel2}{{");
            // Lazy loading: on the first read of a null value, the generated getter sets
            // ReadAllColumns, re-reads the row and signals an amendment. A later null read returns
            // null without another database read, because ReadAllColumns is already true.
            if (UseLazyLoading == true)
            {
                result.AppendLine($"{indentationLevel3}get");
                result.AppendLine($"{indentationLevel3}{{");
                result.AppendLine(
                    $"{indentationLevel4}if (v_{technicalName}._Value != null) return v_{technicalName}._Value;");
                result.AppendLine($"{indentationLevel4}if (ReadAllColumns) return v_{technicalName}._Value;");
                result.AppendLine($"{indentationLevel4}ReadAllColumns = true;");
                result.AppendLine($"{indentationLevel4}ReadFromDatabase();");
                result.AppendLine($"{indentationLevel4}OnAmended();");
                result.AppendLine($"{indentationLevel4}return v_{technicalName}._Value;");
                result.AppendLine($"{indentationLevel3}}}");
            }
            else
            {
                result.AppendLine($"{indentationLevel3}get => v_{technicalName}._Value;");
            }
            result.AppendLine($"{indentationLevel3}set");
            result.AppendLine($"{indentationLevel3}{{");
            // The equality check avoids assigning an identical value to the wrapper.
            result.AppendLine($"{indentationLevel4}if (!Equals(v_{technicalName}._Value, value)) v_{technicalName}._Value = value;");
            result.AppendLine($"{indentationLevel3}}}");
            result.AppendLine($"{indentationLevel2}}}");
            result.Append($"{indentationLevel2}[NotNull] public {typeName}Value<{objectName}> v_{technicalName} " + "{ get; }");
            return result.ToString();
        }

        private string sourceCodeForDynamicSingleValueReferencePocoProperty()
        {
            var technicalName = TechnicalName;
            var result =
                getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                $"{indentationLevel2}public System.Guid? {technicalName} {{ get; set; }}";
            return result;
        }

        /// <summary>
        /// Calculated single reference: the value is computed once by the generated Get method and
        /// cached in the lowercase field. The inner lines use literal spaces instead of the deeper
        /// indentation levels.
        /// </summary>
        private string sourceCodeForDynamicSingleValueReferenceProperty()
        {
            var technicalName = TechnicalName;
            var name = technicalName.StartLower();
            var objectName = GetReferencedEntityName();
            var result =
                $"{indentationLevel2}protected {objectName} {name};" +
                System.Environment.NewLine +
                getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                $"{indentationLevel2}public {objectName}? {technicalName}" +
                System.Environment.NewLine +
                $"{indentationLevel2}{{" +
                System.Environment.NewLine +
                $"{indentationLevel2}   get" +
                System.Environment.NewLine +
                $"{indentationLevel2}   {{" +
                System.Environment.NewLine +
                $"{indentationLevel2}       if ({name} != null) return {name};" +
                System.Environment.NewLine +
                $"{indentationLevel2}       {name} = Get{technicalName}();" +
                System.Environment.NewLine +
                $"{indentationLevel2}       return {name};" +
                System.Environment.NewLine +
                $"{indentationLevel2}   }}" +
                System.Environment.NewLine +
                $"{indentationLevel2}}}";
            return result;
        }

        private string sourceCodeForMultiValuePrimitivePocoProperty()
        {
            // The primitive wrappers expand a language-specific attribute into one member per
            // language, for example Title into TitleDe and TitleEn, or call the per-language
            // generator once with null.
            if (LanguageSpecific != true) return sourceCodeForMultiValuePrimitivePocoProperty(null);
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                result.AppendLine(sourceCodeForMultiValuePrimitivePocoProperty(language));
            }
            return result.ToString();
        }

        private string sourceCodeForSingleValuePrimitivePocoProperty()
        {
            if (LanguageSpecific != true) return sourceCodeForSingleValuePrimitivePocoProperty(null);
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                result.AppendLine(sourceCodeForSingleValuePrimitivePocoProperty(language));
            }
            return result.ToString();
        }

        private string sourceCodeForPrimitiveProperty()
        {
            if (LanguageSpecific != true) return sourceCodeForPrimitiveProperty(null);
            var result = new StringBuilder();
            foreach (var language in LanguageConfiguration.GetModelLanguages())
            {
                result.AppendLine(sourceCodeForPrimitiveProperty(language));
            }
            return result.ToString();
        }

        private string sourceCodeForMultiValuePrimitivePocoProperty(Language language)
        {
            var csType = getPocoCodeType();
            var technicalName = TechnicalName;
            var suffix = language?.IsoCodeSuffix;
            var propertyName = technicalName + suffix;
            var result = new StringBuilder();
            if (IsObsolete == true)
            {
                result.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            }
            if (!Equals(Name, TechnicalName))
            {
                result.AppendLine($"{indentationLevel2}{getNameAnnotation()}");
            }
            result.AppendLine($"{indentationLevel2}public System.Collections.Generic.IList<{csType}>? {propertyName} " + "{ get; set; }");
            return result.ToString();
        }

        /// <summary>
        /// Files are Base64 strings in data objects, matching the ToBase64 and FromBase64String
        /// code emitted by the data-object generators. Every other type keeps its CodeType.
        /// </summary>
        private string getPocoCodeType()
        {
            return Equals(AttributeType, AttributeTypeBase.File)
                ? "string?"
                : AttributeType?.CodeType;
        }

        private string sourceCodeForSingleValuePrimitivePocoProperty(Language language)
        {
            var csType = getPocoCodeType();
            var technicalName = TechnicalName;
            var suffix = language?.IsoCodeSuffix;
            var propertyName = technicalName + suffix;
            var result = new StringBuilder();
            if (IsObsolete == true)
            {
                result.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            }
            if (!Equals(Name, TechnicalName))
            {
                result.AppendLine($"{indentationLevel2}{getNameAnnotation()}");
            }
            result.AppendLine($"{indentationLevel2}public {csType} {propertyName} " + "{ get; set; }");
            return result.ToString();
        }

        /// <summary>
        /// Emits the entity property for stored primitives, backed by a get-only wrapper of the
        /// class named after the type, for example IntegerValue for Integer. A File gets a custom
        /// setter and an extra write-only path property.
        /// </summary>
        private string sourceCodeForPrimitiveProperty(Language language)
        {
            var typeName = AttributeType?.TechnicalName;
            var csType = AttributeType?.CodeType;
            var technicalName = TechnicalName;
            var suffix = language?.IsoCodeSuffix;
            var propertyName = technicalName + suffix;
            var result = new StringBuilder();
            if (Equals(AttributeType, AttributeTypeBase.File))
            {
                // NewObject needs the non-nullable type as its generic argument, so one trailing
                // '?' is removed. For example, "X?" becomes "X", while a type without '?' is kept
                // as is.
                var csFileType = string.IsNullOrEmpty(csType) || !csType.EndsWith('?') ? csType : csType[..^1];
                if (IsObsolete == true)
                {
                    result.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
                }
                result.AppendLine($"{indentationLevel2}public {csType} {propertyName}");
                result.AppendLine($"{indentationLevel2}{{");
                if (UseLazyLoading == true)
                {
                    result.AppendLine($"{indentationLevel3}get");
                    result.AppendLine($"{indentationLevel3}{{");
                    result.AppendLine(
                        $"{indentationLevel4}if (v_{propertyName}._Value != null) return v_{propertyName}._Value;");
                    result.AppendLine($"{indentationLevel4}if (ReadAllColumns) return v_{propertyName}._Value;");
                    result.AppendLine($"{indentationLevel4}ReadAllColumns = true;");
                    result.AppendLine($"{indentationLevel4}ReadFromDatabase();");
                    result.AppendLine($"{indentationLevel4}OnAmended();");
                    result.AppendLine($"{indentationLevel4}return v_{propertyName}._Value;");
                    result.AppendLine($"{indentationLevel3}}}");
                }
                else
                {
                    result.AppendLine($"{indentationLevel3}get => v_{propertyName}._Value;");
                }
                result.AppendLine($"{indentationLevel3}set");
                result.AppendLine($"{indentationLevel3}{{");
                // The generated file setter clears on null and ignores an equal value. Otherwise
                // it creates the stored file if missing, copies the incoming file into it and
                // writes it to the database at once, so the property keeps its own instance rather
                // than the caller's.
                result.AppendLine($"{indentationLevel4}if (value == null)");
                result.AppendLine($"{indentationLevel4}{{");
                result.AppendLine($"{indentationLevel5}v_{propertyName}._Value = null;");
                result.AppendLine($"{indentationLevel5}return;");
                result.AppendLine($"{indentationLevel4}}}");
                result.AppendLine($"{indentationLevel4}if (v_{propertyName}._Value != null && Equals(v_{propertyName}._Value, value))");
                result.AppendLine($"{indentationLevel4}{{");
                result.AppendLine($"{indentationLevel5}return;");
                result.AppendLine($"{indentationLevel4}}}");
                result.AppendLine($"{indentationLevel4}v_{propertyName}._Value ??= NewObject<{csFileType}>();");
                result.AppendLine($"{indentationLevel4}v_{propertyName}._Value.DeepCopyFrom(value);");
                result.AppendLine($"{indentationLevel4}v_{propertyName}._Value.WriteToDatabase();");
                result.AppendLine($"{indentationLevel3}}}");
                result.AppendLine($"{indentationLevel2}}}");
                // Write-only helper that hands a path to the wrapper's ValueAsFilePath.
                result.AppendLine($"{indentationLevel2}public string {propertyName}_AsFilePath");
                result.AppendLine($"{indentationLevel2}{{");
                result.AppendLine($"{indentationLevel3}set");
                result.AppendLine($"{indentationLevel3}{{");
                result.AppendLine($"{indentationLevel4}v_{propertyName}.ValueAsFilePath = value;");
                result.AppendLine($"{indentationLevel3}}}");
                result.AppendLine($"{indentationLevel2}}}");
            }
            else
            {
                if (IsObsolete == true)
                {
                    result.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
                }
                result.AppendLine($"{indentationLevel2}public {csType} {propertyName}");
                result.AppendLine($"{indentationLevel2}{{");
                if (UseLazyLoading == true)
                {
                    result.AppendLine($"{indentationLevel3}get");
                    result.AppendLine($"{indentationLevel3}{{");
                    result.AppendLine($"{indentationLevel4}if (v_{propertyName}._Value != null) return v_{propertyName}._Value;");
                    result.AppendLine($"{indentationLevel4}if (ReadAllColumns) return v_{propertyName}._Value;");
                    result.AppendLine($"{indentationLevel4}ReadAllColumns = true;");
                    result.AppendLine($"{indentationLevel4}ReadFromDatabase();");
                    result.AppendLine($"{indentationLevel4}OnAmended();");
                    result.AppendLine($"{indentationLevel4}return v_{propertyName}._Value;");
                    result.AppendLine($"{indentationLevel3}}}");
                }
                else
                {
                    result.AppendLine($"{indentationLevel3}get => v_{propertyName}._Value;");
                }
                result.AppendLine($"{indentationLevel3}set");
                result.AppendLine($"{indentationLevel3}{{");
                result.AppendLine($"{indentationLevel4}v_{propertyName}._Value = value;");
                result.AppendLine($"{indentationLevel3}}}");
                result.AppendLine($"{indentationLevel2}}}");
            }
            // The obsolete annotation is repeated for the wrapper so that direct use of v_ is
            // flagged too.
            if (IsObsolete == true)
            {
                result.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            }
            result.Append($"{indentationLevel2}[NotNull] public {typeName}Value v_{propertyName} " + "{ get; }");
            return result.ToString();
        }

        /// <summary>
        /// Calculated primitive in the data object: a plain auto-property, or one per language
        /// suffix.
        /// </summary>
        private string sourceCodeForDynamicSingleValuePrimitivePocoProperty()
        {
            var csType = getPocoCodeType();
            var technicalName = TechnicalName;
            if (LanguageSpecific != true)
            {
                var result =
                    getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                    getNameAnnotation(indentationLevel2, System.Environment.NewLine) +
                    $"{indentationLevel2}public {csType} {technicalName} {{ get; set; }}";
                return result;
            }
            else
            {
                var result = new StringBuilder();
                foreach (var language in LanguageConfiguration.GetModelLanguages())
                {
                    var suffix = language.IsoCodeSuffix;
                    result.AppendLine(
                        getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                        getNameAnnotation(indentationLevel2, System.Environment.NewLine) +
                        $"{indentationLevel2}public {csType} {technicalName}{suffix} {{ get; set; }}");
                }
                return result.ToString();
            }
        }

        /// <summary>
        /// Calculated primitive in the entity: a lowercase cache field plus a getter that calls the
        /// matching Get method once and keeps the result. The language branch repeats this with
        /// suffixed field, property and Get names.
        /// </summary>
        private string sourceCodeForDynamicSingleValuePrimitiveProperty()
        {
            var csType = AttributeType?.CodeType;
            var technicalName = TechnicalName;
            var name = technicalName.StartLower();
            if (LanguageSpecific != true)
            {
                var result =
                    $"{indentationLevel2}protected {csType} {name};" +
                    System.Environment.NewLine +
                    getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                    $"{indentationLevel2}public {csType} {technicalName}" + System.Environment.NewLine +
                    $"{indentationLevel2}{{" + System.Environment.NewLine +
                    $"{indentationLevel2}   get" + System.Environment.NewLine +
                    $"{indentationLevel2}   {{" + System.Environment.NewLine +
                    $"{indentationLevel2}       if ({name} != null) return {name};" + System.Environment.NewLine +
                    $"{indentationLevel2}       {name} = Get{technicalName}();" + System.Environment.NewLine +
                    $"{indentationLevel2}       return {name};" + System.Environment.NewLine +
                    $"{indentationLevel2}   }}" + System.Environment.NewLine +
                    $"{indentationLevel2}}}";
                return result;
            }
            else
            {
                var result = new StringBuilder();
                foreach (var language in LanguageConfiguration.GetModelLanguages())
                {
                    var suffix = language.IsoCodeSuffix;
                    result.AppendLine(
                        $"{indentationLevel2}protected {csType} {name}{suffix};" +
                        System.Environment.NewLine +
                        getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                        $"{indentationLevel2}public {csType} {technicalName}{suffix}" + System.Environment.NewLine +
                        $"{indentationLevel2}{{" + System.Environment.NewLine +
                        $"{indentationLevel2}   get" + System.Environment.NewLine +
                        $"{indentationLevel2}   {{" + System.Environment.NewLine +
                        $"{indentationLevel2}       if ({name}{suffix} != null) return {name}{suffix};" +
                        System.Environment.NewLine +
                        $"{indentationLevel2}       {name}{suffix} = Get{technicalName}{suffix}();" +
                        System.Environment.NewLine +
                        $"{indentationLevel2}       return {name}{suffix};" + System.Environment.NewLine +
                        $"{indentationLevel2}   }}" + System.Environment.NewLine +
                        $"{indentationLevel2}}}");
                }
                return result.ToString();
            }
        }

        private string sourceCodeForDynamicMultiValuePrimitivePocoProperty()
        {
            var csType = AttributeType?.CodeType;
            var technicalName = TechnicalName;
            var name = technicalName.StartLower();
            if (LanguageSpecific != true)
            {
                var result =
                    getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                    getNameAnnotation(indentationLevel2, System.Environment.NewLine) +
                    $"{indentationLevel2}public System.Collections.Generic.IList<{csType}>? {technicalName} " + "{ get; set; }";
                return result;
            }
            else
            {
                var result = new StringBuilder();
                foreach (var language in LanguageConfiguration.GetModelLanguages())
                {
                    var suffix = language.IsoCodeSuffix;
                    result.AppendLine(
                        getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                        getNameAnnotation(indentationLevel2, System.Environment.NewLine) +
                        $"{indentationLevel2}public System.Collections.Generic.IList<{csType}>? {technicalName}{suffix} " + "{ get; set; }");
                }
                return result.ToString();
            }
        }

        /// <summary>
        /// Multi-valued counterpart of sourceCodeForDynamicSingleValuePrimitiveProperty. It caches
        /// an IList of the code type instead of a single value.
        /// </summary>
        private string sourceCodeForDynamicMultiValuePrimitiveProperty()
        {
            var csType = AttributeType?.CodeType;
            var technicalName = TechnicalName;
            var name = technicalName.StartLower();
            if (LanguageSpecific != true)
            {
                var result =
                    $"{indentationLevel2}protected System.Collections.Generic.IList<{csType}>? {name};" +
                    System.Environment.NewLine +
                    getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                    $"{indentationLevel2}public System.Collections.Generic.IList<{csType}>? {technicalName}" + System.Environment.NewLine +
                    $"{indentationLevel2}{{" + System.Environment.NewLine +
                    $"{indentationLevel2}   get" + System.Environment.NewLine +
                    $"{indentationLevel2}   {{" + System.Environment.NewLine +
                    $"{indentationLevel2}       if ({name} != null) return {name};" + System.Environment.NewLine +
                    $"{indentationLevel2}       {name} = Get{technicalName}();" + System.Environment.NewLine +
                    $"{indentationLevel2}       return {name};" + System.Environment.NewLine +
                    $"{indentationLevel2}   }}" + System.Environment.NewLine +
                    $"{indentationLevel2}}}";
                return result;
            }
            else
            {
                var result = new StringBuilder();
                foreach (var language in LanguageConfiguration.GetModelLanguages())
                {
                    var suffix = language.IsoCodeSuffix;
                    result.AppendLine(
                        $"{indentationLevel2}protected System.Collections.Generic.IList<{csType}>? {name}{suffix};" +
                        System.Environment.NewLine +
                        getObsoleteAnnotation(indentationLevel2, System.Environment.NewLine) +
                        $"{indentationLevel2}public System.Collections.Generic.IList<{csType}>? {technicalName}{suffix}" +
                        System.Environment.NewLine +
                        $"{indentationLevel2}{{" + System.Environment.NewLine +
                        $"{indentationLevel2}   get" + System.Environment.NewLine +
                        $"{indentationLevel2}   {{" + System.Environment.NewLine +
                        $"{indentationLevel2}       if ({name}{suffix} != null) return {name}{suffix};" +
                        System.Environment.NewLine +
                        $"{indentationLevel2}       {name}{suffix} = Get{technicalName}{suffix}();" +
                        System.Environment.NewLine +
                        $"{indentationLevel2}       return {name}{suffix};" + System.Environment.NewLine +
                        $"{indentationLevel2}   }}" + System.Environment.NewLine +
                        $"{indentationLevel2}}}");
                }
                return result.ToString();
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Throwing counterpart of IsIncomplete; both apply the same four checks. For example, a
        /// missing type gives: incomplete attribute "Price" in entity "Order": attribute type
        /// missing.
        /// </summary>
        public void AssureComplete()
        {
            var message = $"incomplete attribute \"{Name}\" " +
                          $"in entity \"{Entity?.Name}\"";
            if (string.IsNullOrEmpty(Name)) throw new Exception(message + ": name missing");
            if (string.IsNullOrEmpty(TechnicalName)) throw new Exception(message + ": technical name missing");
            if (AttributeType == null) throw new Exception(message + ": attribute type missing");
            if (AttributeType?.IsReference ?? false)
            {
                if (ReferencedEntity == null) throw new Exception(message + ": referenced entity missing");
            }
        }

        public bool IsIncomplete()
        {
            if (string.IsNullOrEmpty(Name)) return true;
            if (string.IsNullOrEmpty(TechnicalName)) return true;
            if (AttributeType == null) return true;
            if (AttributeType?.IsReference ?? false)
            {
                if (ReferencedEntity == null) return true;
            }

            return false;
        }

        /// <summary>
        /// Id, Loid, CreatedOn, UpdatedOn and SortKey always count as inherited, whatever the
        /// Inherited flag says. Many generators skip them for that reason.
        /// </summary>
        public bool IsInherited()
        {
            switch (TechnicalName)
            {
                case "Id":
                case "Loid":
                case "CreatedOn":
                case "UpdatedOn":
                case "SortKey":
                    return true;
            }
            return Inherited.IsTrue();
        }

        public bool IsCalculated()
        {
            return RunCodeForValue == true;
        }

        public bool IsTransient()
        {
            return Transient == true;
        }

        public bool IsReferenceById()
        {
            return AttributeType?.IsReferenceById == true;
        }

        public bool IsReferenceByLoid()
        {
            return AttributeType?.IsReferenceByLoid == true;
        }

        /// <summary>
        /// Returns the entity's attributes ordered by SortKey, optionally filtered by name. A null
        /// entity gives null, not an empty list.
        /// </summary>
        public static IList<Attribute> AllObjects(Entity entity, string searchString)
        {
            if (entity == null) return null;
            var sql =
                $@"select
    {GetColumnNamesAsString("x")}
from
    {TableName} x
where
    x.[{Atr.Entity}]={entity.Id}
    {getSearchStringCondition(searchString)}
order by
    x.[SortKey]";
            return ObjectsUsingSql(sql);
        }

        private static string getSearchStringCondition(string searchString)
        {
            // The search text goes through ToSqlString and is then wrapped in % on both sides, so
            // "Pri" matches any name containing Pri. Empty or whitespace text yields null, which
            // the interpolation renders as nothing.
            searchString = searchString?.ToSqlString();
            return string.IsNullOrWhiteSpace(searchString)
                ? null
                : $"and x.[{Atr.Name}] like '%{searchString}%'";
        }

        #endregion

        #region Database validation

        /// <summary>
        /// Stricter than GetIsValid: it also fails when a technical-name error message is present,
        /// and it treats whitespace-only names as missing.
        /// </summary>
        public bool IsInvalid()
        {
            if (string.IsNullOrWhiteSpace(Name)) return true;
            if (string.IsNullOrWhiteSpace(TechnicalName)) return true;
            if (AttributeType == null) return true;
            if (IsReference == true)
            {
                if (ReferencedEntity == null) return true;
            }
            if (!string.IsNullOrEmpty(ErrorMessageForTechnicalName)) return true;
            return false;
        }

        #endregion

        /// <summary>
        /// Fills this attribute from an imported XML attribute node and saves it.
        /// </summary>
        public void UpdateFromCanotisBosAttributeNode(XmlNode attributeNode)
        {
            Name = attributeNode.GetChildNodeValue("Name", "DefaultLanguage");
            TechnicalName = attributeNode.GetChildNodeValue("TechnicalName");
            var datatypeString = attributeNode.GetChildNodeAttributeValue("Datatype", "AttributeType", "Loid");
            // Some datatype keys are replaced by other keys before the lookup, so several imported
            // types end up as one model type.
            if ("f46bede5-b106-42e7-bdb2-25f0d86973a1".Equals(datatypeString, StringComparison.OrdinalIgnoreCase) ||
                "bf218525-2033-441c-96e8-5a3a6062d4a6".Equals(datatypeString, StringComparison.OrdinalIgnoreCase) ||
                "8d11fcdb-64b5-4db8-9d2f-023e5f2f6b2a".Equals(datatypeString, StringComparison.OrdinalIgnoreCase) ||
                "0e328950-4acf-400a-9614-c6223446ce8d".Equals(datatypeString, StringComparison.OrdinalIgnoreCase))
            {
                datatypeString = "49f581dc-a9ca-41ef-9933-5627d18e6383";
            }
            if ("2d93acc6-e04f-46d3-b855-3457013ecab2".Equals(datatypeString,
                    StringComparison.OrdinalIgnoreCase))
            {
                datatypeString = "281dc1d5-11a3-48a2-b443-e3d0d3397816";
            }
            if (!string.IsNullOrEmpty(datatypeString))
            {
                // new Guid throws FormatException for a non-empty key that is not a valid Guid. A
                // key that is missing from the map leaves AttributeType unchanged.
                var guid = new Guid(datatypeString);
                if (LegacyAttributeTypeMap.TryGetValue(guid, out var attributeType))
                {
                    AttributeType = attributeType;
                }
            }
            var entitySourceKey = attributeNode.GetChildNodeAttributeValue(
                "ReferencedEntity", "Entity", "Loid");
            if (!string.IsNullOrEmpty(entitySourceKey))
            {
                // The referenced entity is matched by the LegacyLoid stored on entities, not by
                // their current Loid.
                ReferencedEntity = ObjectByValue<Entity>(
                    "LegacyLoid", new Guid(entitySourceKey));
            }
            var isCollection = attributeNode.GetChildNodeValue("IsCollection");
            if ("true".Equals(isCollection, StringComparison.OrdinalIgnoreCase))
            {
                // A null MaximumCardinality means unbounded. A node that is not a collection keeps
                // the current value, which is 1 for new objects.
                MaximumCardinality = null;
            }
            var overridableExpression =
                "true".Equals(attributeNode.GetChildNodeValue("OverridableExpression"),
                    StringComparison.OrdinalIgnoreCase);
            // The node's expression is kept as a comment. When the node marks it as overridable, a
            // marker line and a blank line are put in front.
            Comment = overridableExpression
                ? "[X] overridable" + System.Environment.NewLine + System.Environment.NewLine +
                  attributeNode.GetChildNodeValue("Expression")
                : attributeNode.GetChildNodeValue("Expression");
            WriteToDatabase(true);
        }

        /// <summary>
        /// New attributes default to optional and single-valued, so IsSingleValue is true until
        /// changed.
        /// </summary>
        public override void InitializeNewObject()
        {
            base.InitializeNewObject();
            MinimumCardinality = 0;
            MaximumCardinality = 1;
        }

        /// <summary>
        /// Colours are recomputed for the attribute and its entity after every save, since validity
        /// and reference kind may have changed.
        /// </summary>
        public override void ExecuteSubsequentTasks()
        {
            base.ExecuteSubsequentTasks();
            updateColor();
            Entity?.UpdateColor();
        }

        public override void ExecuteTasksAfterDeleting()
        {
            base.ExecuteTasksAfterDeleting();
            Entity?.Touch();
        }

        #region Change handlers

        /// <summary>
        /// Picks the first widget type, in SortKey order, whose cardinalities accept this
        /// attribute's. It returns null when the type has no widget types or none fits.
        /// </summary>
        public WidgetType DefaultWidgetType
        {
            get
            {
                return AttributeType?.WidgetTypes?.OrderBy(x => x.SortKey)
                    .FirstOrDefault(x => x.CardinalitiesCompatibleTo(MinimumCardinality, MaximumCardinality));
            }
        }

        public void NameChanged(string previousValue, string newValue)
        {
            updateTechnicalName(previousValue, newValue);
        }

        public void TechnicalNameChanged(string previousValue, string newValue)
        {
            // Only a cleared technical name is regenerated from Name; a new non-empty value is
            // kept as entered.
            if (string.IsNullOrEmpty(newValue)) updateTechnicalName();
        }

        /// <summary>
        /// Syncs flags that depend on the type. FormatString is filled only when blank, so a user's
        /// format survives a type change, while UseLazyLoading is always reset to the type's
        /// default.
        /// </summary>
        public void AttributeTypeChanged(Abstract.Object previousValue, Abstract.Object newValue)
        {
            IsReference = AttributeType?.IsReference == true;
            EmbedInExportEnabled = IsReference;
            updateExcludeFromExportEnabled();
            if (string.IsNullOrWhiteSpace(FormatString))
            {
                FormatString = AttributeType?.DefaultFormatString;
            }
            UseLazyLoading = AttributeType?.DefaultLazyLoading;
            updateCanHaveSuggestedValues();
        }

        /// <summary>
        /// MaximumCardinality and MultiValued are mirrored in both directions. A MaximumCardinality
        /// of 1 gives MultiValued null, and null or 3 gives true. MultiValued true gives
        /// MaximumCardinality null, and false or null gives 1.
        /// </summary>
        public void MaximumCardinalityChanged(int? previousValue, int? newValue) => updateMultiValued();

        public void ReferencedEntityChanged(Abstract.Object previousValue, Abstract.Object newValue)
        {
            // The inverse-attribute choices depend on the referenced entity (see
            // GetAllowedInverseAttributes), so they are refreshed when it changes.
            v_InverseAttribute.OnReferenceableIdsUpdated();
        }

        public void InverseAttributeChanged(Abstract.Object previousValue, Abstract.Object newValue)
        {
            updateExcludeFromExportEnabled();
        }

        public void InverseAttributeTargetChanged(Abstract.Object previousValue, Abstract.Object newValue)
        {
            updateExcludeFromExportEnabled();
        }

        public void ObsoleteWarningChanged(bool? previousValue, bool? newValue)
        {
            updateIsObsolete();
        }

        public void ObsoleteErrorChanged(bool? previousValue, bool? newValue)
        {
            updateIsObsolete();
        }

        public void MultiValuedChanged(bool? previousValue, bool? newValue) => updateMaximumCardinality();

        #endregion

        #region Autocomplete values

        /// <summary>
        /// Inverse candidates are the reference attributes of the referenced entity, since one of
        /// them must point back.
        /// </summary>
        public override IList<Attribute> GetAllowedInverseAttributes()
        {
            return ReferencedEntity?.Attributes?.Where(x => x.IsReference == true).ToList();
        }

        /// <summary>
        /// Candidates are multi-valued attributes of this entity that reference the same entity,
        /// the lists that SourceCodeForUpdateFromXml searches. With no referenced entity the result
        /// is an empty list; with no owning entity it is null.
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForAllowedValuesAttribute()
        {
            var referencedEntity = ReferencedEntity;
            return referencedEntity == null
                ? new List<Attribute>()
                : Entity?.Attributes?
                    .Where(x => Equals(referencedEntity, x.ReferencedEntity))
                    .Where(x => x.MaximumCardinality is null or > 1).ToList();
        }

        public override IList<Attribute> GetAllowedValuesForSuggestedValuesAttribute()
        {
            return Entity?.StringAttributes?.Where(x => x.MaximumCardinality is null or > 1).ToList();
        }

        /// <summary>
        /// Candidates are single-valued attributes of this entity that reference the entity
        /// targeted by the inverse attribute. If the referenced entity, the inverse attribute or
        /// its referenced entity is missing, the result is empty.
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForInverseAttributeTarget()
        {
            var referencedEntity = ReferencedEntity;
            var inverseAttribute = InverseAttribute;
            var inverseAttributeReferencedEntity = inverseAttribute?.ReferencedEntity;
            return referencedEntity == null || inverseAttribute == null || inverseAttributeReferencedEntity == null
                ? new List<Attribute>()
                : Entity?.Attributes?
                    .Where(x => Equals(inverseAttribute.ReferencedEntity, x.ReferencedEntity))
                    .Where(x => x.MaximumCardinality == 1).ToList();
        }

        public override IList<Attribute> GetAllowedValuesForBooleanAttributes()
        {
            return Entity?.Attributes?
                .Where(x => Equals(x.AttributeType, AttributeTypeBase.Boolean))
                .Where(x => x.MaximumCardinality == 1).ToList();
        }

        public override IList<Attribute> GetAllowedValuesForStringAttributes()
        {
            return Entity?.StringAttributes?.Where(x => x.MaximumCardinality == 1).ToList();
        }

        /// <summary>
        /// Offers the distinct, non-blank groups already used in this entity, sorted
        /// alphabetically.
        /// </summary>
        public override IList<string> GetSuggestedGroups()
        {
            return Entity?.Attributes?.Where(x => !string.IsNullOrWhiteSpace(x.Group))
                .Select(x => x.Group)
                .Distinct()
                .OrderBy(x => x)
                .ToList();
        }

        #endregion

        #region Validity checks

        public override string GetErrorMessageForTechnicalName()
        {
            var sb = new StringBuilder();
            checkForDuplicateTechnicalName(sb);
            return sb.Length > 0 ? sb.ToString() : null;
        }

        /// <summary>
        /// The self-join counts other attributes in the same entity with the same technical name
        /// that were updated before this one. Only the later-updated duplicate gets the message.
        /// For example, if A was saved before B and both are named Price, B is flagged and A is
        /// not. An attribute without an entity is not checked.
        /// </summary>
        private void checkForDuplicateTechnicalName(StringBuilder result)
        {
            if (Entity == null) return;
            var sql =
                $@"select
    count(1)
from
    {TableName} x1
    inner join {TableName} x2
        on
            x2.{Atr.Entity}=x1.{Atr.Entity}
            and x2.{Atr.TechnicalName}=x1.{Atr.TechnicalName}
            and x2.Id<>x1.Id
            and x2.UpdatedOn>x1.UpdatedOn
where
    x2.Id={Id}";
            var count = Database.ExecuteScalarInt(sql);
            if (count == 0) return;
            if (result.Length > 0) result.AppendLine();
            result.Append("This technical name has already been used for another attribute in this entity.");
        }

        /// <summary>
        /// Emits one XSLT table row with the display name as header and the value cell chosen by
        /// type. Incomplete and inherited attributes produce no row.
        /// </summary>
        public string GenerateHtmlTemplateVerticalTableRow(string indentation)
        {
            if (IsIncomplete()) return null;
            if (IsInherited()) return null;
            var typeName = AttributeType?.TechnicalName;
            var technicalName = TechnicalName;
            if (string.IsNullOrEmpty(typeName)) return null;
            if (string.IsNullOrEmpty(technicalName)) return null;
            string value;
            switch (typeName)
            {
                case "ReferenceById":
                case "ReferenceByLoid":
                    // Single-value compositions get an empty cell. Embedded references and
                    // multi-value compositions get a nested horizontal table from the referenced
                    // entity. Other references show their element's text.
                    value = IsComposition() && IsSingleValue()
                        ? ""
                        : EmbedInExport == true || IsComposition() && !IsSingleValue()
                            ? ReferencedEntity?.GenerateHtmlTemplateHorizontalTable(Entity, technicalName)
                            : $"<xsl:value-of select=\"{generateHtmlTemplateFormattedValue(typeName, technicalName)}\"/>";
                    break;
                case "String":
                    value = $"<xsl:apply-templates select=\"{technicalName}\"/>";
                    break;
                case "File":
                    // File content is assumed to be Base64 PNG data and is shown as an inline
                    // image via a data URI.
                    value =
                        $"<xsl:element name=\"img\"><xsl:attribute name=\"src\">data:image/png;base64,<xsl:apply-templates select=\"{technicalName}\"/></xsl:attribute></xsl:element>";
                    break;
                default:
                    value =
                        $"<xsl:value-of select=\"{generateHtmlTemplateFormattedValue(typeName, technicalName)}\"/>";
                    break;
            }
            return $"{indentation}" +
                   $"<tr><th>{Name}</th><td class=\"fullWidth\">{value}</td></tr>";
        }

        public override bool? GetIsValid()
        {
            if (string.IsNullOrWhiteSpace(Name)) return false;
            if (string.IsNullOrWhiteSpace(TechnicalName)) return false;
            if (AttributeType == null) return false;
            if (IsReference == true)
            {
                if (ReferencedEntity == null) return false;
            }
            return true;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Maps a type name to the XPath expression for its value. Dates and times use picture
        /// strings, and the numbers pass a decimal-format name that the consuming stylesheet must
        /// declare. Unknown types fall back to the bare element name.
        /// </summary>
        private static string generateHtmlTemplateFormattedValue(string typeName, string technicalName)
        {
            switch (typeName)
            {
                case "Boolean": return $"{technicalName}";
                case "Date": return $"format-dateTime({technicalName}, '[D01].[M01].[Y]')";
                case "EmailAddress": return $"{technicalName}";
                case "File": return $"{technicalName}";
                case "Guid": return $"{technicalName}";
                case "Instant":
                    return $"format-dateTime({technicalName}, '[D01].[M01].[Y] [H01]:[m01]:[s01]')";
                case "Integer": return $"format-number({technicalName}, '#.##0', 'de')";
                case "KeyboardShortcut": return $"{technicalName}";
                case "PhoneNumber": return $"{technicalName}";
                case "Real": return $"format-number({technicalName}, '#.##0,00', 'de')";
                case "ReferenceById":
                case "ReferenceByLoid": return $"{technicalName}";
                case "Memo":
                case "String": return $"{technicalName}";
                case "Time": return $"format-time({technicalName}, '[H01]:[m01]')";
                case "Url": return $"{technicalName}";
                default: return $"{technicalName}";
            }
        }

        #endregion

        #region updateXX methods 

        private void updateIsObsolete()
        {
            IsObsolete = ObsoleteWarning == true || ObsoleteError == true;
        }

        private void updateMaximumCardinality()
        {
            MaximumCardinality = MultiValued != true ? 1 : null;
        }

        private void updateMultiValued()
        {
            MultiValued = MaximumCardinality != 1 ? true : null;
        }

        private void updateTechnicalName(string previousValue, string newValue)
        {
            TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
        }

        private void updateTechnicalName()
        {
            TechnicalName = Name?.TechnicalName();
        }

        private void updateExcludeFromExportEnabled()
        {
            ExcludeFromExportEnabled = IsComposition();
        }

        private void updateCanHaveSuggestedValues()
        {
            CanHaveSuggestedValues = Equals(AttributeType?.TechnicalName, "String");
        }

        /// <summary>
        /// Hidden overrides every other state, then invalid. A valid non-reference attribute gets
        /// default colours, a composition (inverse attribute without target) gets white on purple,
        /// and any other reference gets black on light green.
        /// </summary>
        private void updateColor()
        {
            if (Hidden == true)
            {
                ForeColor = "DarkGray";
                BackColor = null;
                return;
            }
            if (IsInvalid())
            {
                ForeColor = "White";
                BackColor = "Red";
                return;
            }
            ForeColor = null;
            BackColor = null;
            if (AttributeType?.IsReference != true) return;
            if (InverseAttribute != null && InverseAttributeTarget == null)
            {
                ForeColor = "White";
                BackColor = "MediumPurple";
                return;
            }
            ForeColor = "Black";
            BackColor = "LightGreen";
        }

        #endregion

        /// <summary>
        /// Returns the choices for this reference on a given object. An allowed-values list on that
        /// object is used when present. Otherwise all objects of the referenced class are returned,
        /// or, when an inverse attribute is set, only those whose inverse attribute holds the Id of
        /// the current object or of its inverse-attribute target.
        /// </summary>
        public IList<T> GetOptions<T>(object currentObject)
        {
            var listTypeName = ReferencedEntity?.CodeType;
            // Without a referenced class name there is nothing to list, so null is returned
            // instead of an empty list.
            if (listTypeName == null) return null;
            IList<T> result;
            var allowedValuesAttributeName = AllowedValuesAttribute?.TechnicalName;
            var inverseAttributeName = InverseAttribute?.TechnicalName;
            var inverseAttributeTargetName = InverseAttributeTarget?.TechnicalName;
            if (!string.IsNullOrEmpty(allowedValuesAttributeName))
            {
                result = currentObject?.GetObjects(allowedValuesAttributeName)?.Cast<T>().ToList();
            }
            else if (string.IsNullOrEmpty(inverseAttributeName))
            {
                // The referenced class is known only by its name at run time, so its static query
                // methods are invoked by reflection. A result that is not an IList becomes null.
                var allObjects = Reflection
                    .InvokeGenericStaticMethod(typeof(T), "AllObjectsNoParameters",
                        listTypeName) as System.Collections.IList;
                result = allObjects?.Cast<T>().ToList();
            }
            else
            {
                if (string.IsNullOrEmpty(inverseAttributeTargetName))
                {
                    result = (Reflection
                            .InvokeGenericStaticMethod(typeof(T), "ObjectsByIntValue", listTypeName, inverseAttributeName,
                                currentObject?.GetIdAsInt()) as System.Collections.IList)
                        ?.Cast<T>().ToList();
                }
                else
                {
                    // With an inverse-attribute target, candidates are filtered by the Id of the
                    // object held in that property of the current object, not by the current
                    // object's own Id.
                    var inverseAttributeTarget = currentObject?.GetProperty(inverseAttributeTargetName);
                    result = (Reflection
                            .InvokeGenericStaticMethod(typeof(T), "ObjectsByIntValue",
                                listTypeName, inverseAttributeName,
                                inverseAttributeTarget?.GetIdAsInt()) as System.Collections.IList)
                        ?.Cast<T>().ToList();
                }
            }
            return result;
        }
    }
}
