using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;
using de.ixvivia.GermanGrammar;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Model attribute of an Entity. A MaximumCardinality of 1 means single-valued, and any other
    /// value, including null, means multi-valued. An attribute counts as a composition when it has
    /// an InverseAttribute but no InverseAttributeTarget.
    /// </summary>
    public class Attribute : AttributeBase, IAttribute
    {
        #region generateCode

        /// <summary>
        /// The indentation strings are copied from SourceCodeSettings once, when the type is first
        /// used, so a later change to those settings does not reach this class.
        /// </summary>
        private static readonly string indentationLevel2 = SourceCodeSettings.IndentationLevel2;
        private static readonly string indentationLevel3 = SourceCodeSettings.IndentationLevel3;
        private static readonly string indentationLevel4 = SourceCodeSettings.IndentationLevel4;
        private static readonly string indentationLevel5 = SourceCodeSettings.IndentationLevel5;
        private static readonly string indentationLevel6 = SourceCodeSettings.IndentationLevel6;

        #region public

        /// <summary>
        /// Fully qualified name of the owning entity's object class, built from the objects
        /// namespace and the entity's technical name. It is null when there is no entity or its
        /// technical name is empty, so generated code never receives a bare namespace with a
        /// trailing dot.
        /// </summary>
        public string GetEntityName()
        {
            string name = Entity?.TechnicalName;
            return string.IsNullOrEmpty(name)
                ? null
                : SourceCodeSettings.NamespaceObjects + "." + name;
        }

        /// <summary>
        /// Same pattern as GetEntityName, but for the referenced entity and in the data-object
        /// namespace.
        /// </summary>
        public string GetReferencedEntityPocoName()
        {
            string name = ReferencedEntity?.TechnicalName;
            return string.IsNullOrEmpty(name)
                ? null
                : SourceCodeSettings.NamespaceDataObjects + "." + name;
        }

        /// <summary>
        /// Type name used for generic arguments and return types in generated code. For File
        /// attributes it is the attribute type's CodeType; otherwise it is the referenced entity's
        /// unqualified technical name, or null when no entity is referenced.
        /// </summary>
        public string GetReferencedEntityName()
        {
            return object.Equals(AttributeType, AttributeTypeBase.File)
                ? AttributeType.CodeType
                : ReferencedEntity?.TechnicalName;
        }

        /// <summary>
        /// Emits static string properties that map each attribute name to itself, one per model
        /// language when LanguageSpecific is true. Example: in entity Order, an attribute named
        /// Order gives public static string Order_ =&gt; "Order"; the underscore changes only the
        /// identifier, and the string keeps the real name.
        /// </summary>
        public string SourceCodeForAttributeNames()
        {
            // begin is taken before the try so that the finally block can log the duration even
            // when the method returns early or throws.
            DateTime begin = DateTime.Now;
            try
            {
                string attributeName = TechnicalName;
                if (string.IsNullOrEmpty(attributeName)) return null;
                string sourceCodeName =
                    object.Equals(attributeName, Entity?.TechnicalName)
                        ? attributeName + "_"
                        : attributeName;
                // LanguageSpecific is nullable. Only an explicit true takes the per-language path;
                // null and false both produce a single line.
                if (LanguageSpecific != true)
                    return $"{indentationLevel3}public static string {sourceCodeName} => \"{attributeName}\";";

                StringBuilder sb = new StringBuilder();
                // Each model language appends its IsoCodeSuffix to both the identifier and the
                // string value, so with suffix S the attribute Title becomes TitleS => "TitleS".
                foreach (Language language in LanguageConfiguration.GetModelLanguages())
                {
                    string suffix = language.IsoCodeSuffix;
                    sb.AppendLine(
                        $"{indentationLevel3}public static string {sourceCodeName}{suffix} => \"{attributeName}{suffix}\";");
                }

                return sb.ToString();
            }
            finally
            {
                Tracing.Log.LogDuration(MethodInfo.GetCurrentMethod(), begin);
            }
        }

        /// <summary>
        /// The per-language variant joins the per-language results with line breaks. Entries that
        /// are only whitespace are skipped; this matters because the single-language overload
        /// returns bare indentation instead of null when it has nothing to emit.
        /// </summary>
        public string SourceCodeForDeserializeFromJson()
        {
            if (LanguageSpecific != true)
                return SourceCodeForDeserializeFromJson(null);
            StringBuilder sb = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                string code = SourceCodeForDeserializeFromJson(language);
                if (string.IsNullOrWhiteSpace(code))
                    continue;
                if (sb.Length > 0) sb.AppendLine();
                sb.Append(code);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Uses the same join rule as SourceCodeForDeserializeFromJson. Whitespace-only entries,
        /// such as the bare indentation returned for multi-valued scalars, are dropped, so no empty
        /// lines appear.
        /// </summary>
        public string SourceCodeForUpdateFromDataObject()
        {
            if (LanguageSpecific != true)
                return SourceCodeForUpdateFromDataObject(null);
            StringBuilder sb = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                string code = SourceCodeForUpdateFromDataObject(language);
                if (string.IsNullOrWhiteSpace(code))
                    continue;
                if (sb.Length > 0) sb.AppendLine();
                sb.Append(code);
            }

            return sb.ToString();
        }

        /// <summary>
        /// prefix and suffix wrap each generated assignment; with a comma as suffix, each
        /// assignment can serve as an object-initializer entry. Per-language entries after the
        /// first start on a new line indented to level 4, because the caller positions only the
        /// first line.
        /// </summary>
        public string SourceCodeForToDataObject(string prefix = null, string suffix = null)
        {
            if (LanguageSpecific != true)
                return SourceCodeForToDataObject(prefix, suffix, null);
            StringBuilder sb = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                string code = SourceCodeForToDataObject(prefix, suffix, language);
                if (string.IsNullOrWhiteSpace(code))
                    continue;
                if (sb.Length > 0)
                {
                    sb.AppendLine();
                    sb.Append(indentationLevel4);
                }

                sb.Append(code);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Produces one switch case per language. Unlike the other joiners it does not skip empty
        /// results, so a language whose case returns null contributes an empty line.
        /// </summary>
        public string SourceCodeForUpdateFromXml()
        {
            if (LanguageSpecific != true)
                return SourceCodeForUpdateFromXml(null);
            StringBuilder sb = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                sb.AppendLine(SourceCodeForUpdateFromXml(language));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds one case of a switch over XML element names that reads the element into the
        /// attribute. The generated text relies on childNode, innerText, loidAttribute and
        /// unconfirmed being declared in the enclosing generated method. The method returns null
        /// when no case should exist at all.
        /// </summary>
        public string SourceCodeForUpdateFromXml(Language language)
        {
            StringBuilder result = new StringBuilder();
            // Computed before the guards. A null language gives a null suffix, so the plain
            // technical name is used.
            string attributeName = TechnicalName + language?.IsoCodeSuffix;
            if (IsIncomplete()) return null;
            // Inherited attributes get no case here, with the exception of Loid.
            if (IsInherited() && !object.Equals(TechnicalName, "Loid")) return null;
            // Calculated values are not read back. A calculated composition passes this check, but
            // it continues only if it is embedded, and IsEmbeddedInXml rejects calculated
            // compositions unless EmbedInExport is set.
            if (IsCalculated() && !IsComposition()) return null;
            // Compositions that are not embedded are written with WriteElement rather than
            // IncludeElement, so there are no nested child nodes to read back.
            if (IsComposition() && !IsEmbeddedInXml()) return null;
            string attributeTypeName = AttributeType?.TechnicalName;
            result.AppendLine($"case \"{attributeName}\":");
            // keyAttributeName is the identifying attribute of the referenced entity, which is
            // looked up again by its Name. It serves as the fallback key when no object matches by
            // Loid.
            if (IsReference.ValueAsBoolean())
            {
                string keyAttributeName =
                    ObjectByValue<Entity>("Name", ReferencedEntity?.Name)?.IdentifyingAttribute?.TechnicalName;
                if (IsComposition())
                {
                    string inverseAttributeName = InverseAttribute?.TechnicalName;
                    // Single-valued composition: the generated code reuses the existing part whose
                    // inverse attribute equals this object's Id, or creates one, then reads it
                    // from the child node, links it back to this object and stores it.
                    if (IsSingleValue())
                    {
                        result.AppendLine("    {");
                        result.AppendLine("        var composition =");
                        result.AppendLine(
                            $"            ObjectByValue<{GetReferencedEntityName()}>(\"{inverseAttributeName}\", Id)");
                        result.AppendLine(
                            $"            ?? NewComposition<{GetReferencedEntityName()}>(\"{inverseAttributeName}\");");
                        result.AppendLine("        composition.UpdateFromXml(childNode);");
                        result.AppendLine($"        composition.{inverseAttributeName} = this as {GetEntityName()};");
                        result.AppendLine("        composition.UpdateObjectInDatabase();");
                        result.AppendLine("    }");
                    }
                    else
                    {
                        // The owner is stored first, then its current parts are copied into
                        // unconfirmed. Each XML child that matches a part removes that part from
                        // the list, and any part left afterwards was absent from the XML and is
                        // deleted. For calculated compositions the list may be null, hence the
                        // null-conditional form with an empty fallback.
                        result.AppendLine("    UpdateObjectInDatabase();");
                        result.AppendLine(IsCalculated()
                            ? "    unconfirmed = " + attributeName + "?.Cast<de.ixvivia.Charis.Objects.Abstract.Object>().ToList() ?? new List<de.ixvivia.Charis.Objects.Abstract.Object>();"
                            : "    unconfirmed = " + attributeName + ".Cast<de.ixvivia.Charis.Objects.Abstract.Object>().ToList();");
                        result.AppendLine("    foreach (XmlNode compositionNode in childNode.ChildNodes)");
                        result.AppendLine("    {");
                        // Each child node is matched in this order: by Loid if it has one, then by
                        // the identifying attribute if the entity has one, and otherwise a new
                        // composition is created.
                        result.AppendLine("        var compLoid = compositionNode.GetChildNodeValue(\"Loid\");");
                        result.AppendLine(
                            $"        var compName = compositionNode.GetChildNodeValue(\"{keyAttributeName ?? "AsString"}\");");
                        result.AppendLine("        var composition =");
                        result.AppendLine(
                            $"            (string.IsNullOrEmpty(compLoid) ? null : CompositionByValue<{GetReferencedEntityName()}>(\"{inverseAttributeName}\", \"Loid\", Guid.Parse(compLoid)))");
                        if (!string.IsNullOrEmpty(keyAttributeName))
                            result.AppendLine(
                                $"            ?? CompositionByValue<{GetReferencedEntityName()}>(\"{inverseAttributeName}\", \"{keyAttributeName}\", compName)");
                        result.AppendLine(
                            $"            ?? NewComposition<{GetReferencedEntityName()}>(\"{inverseAttributeName}\");");
                        // List.Remove simply returns false for a freshly created composition,
                        // because it was never in unconfirmed.
                        result.AppendLine("        unconfirmed.Remove(composition);");
                        result.AppendLine("        composition.UpdateFromXml(compositionNode);");
                        result.AppendLine(
                            $"        composition.{inverseAttributeName} = this as {GetEntityName()};");
                        result.AppendLine("        composition.UpdateObjectInDatabase();");
                        result.AppendLine("    }");
                        result.AppendLine(
                            "    foreach (var composition in unconfirmed) composition.DeleteInDatabase();");
                    }
                }
                else if (IsSingleValue())
                {
                    // Single-valued association: an empty Loid attribute clears the reference.
                    // Without AllowedValuesAttribute the generated code looks the object up in the
                    // database by Loid and then by key attribute against the element text. With
                    // AllowedValuesAttribute it searches only the list held by that attribute, so
                    // a value outside that list resolves to null.
                    if (AllowedValuesAttribute == null)
                    {
                        result.AppendLine($"    {attributeName} = string.IsNullOrEmpty(loidAttribute)");
                        result.AppendLine("        ? null ");
                        if (string.IsNullOrEmpty(keyAttributeName))
                        {
                            result.AppendLine(
                                $"        : ObjectByValue<{GetReferencedEntityName()}>(\"Loid\", Guid.Parse(loidAttribute));");
                        }
                        else
                        {
                            result.AppendLine(
                                $"        : ObjectByValue<{GetReferencedEntityName()}>(\"Loid\", Guid.Parse(loidAttribute)) ");
                            result.AppendLine(
                                $"        ?? ObjectByValue<{GetReferencedEntityName()}>(\"{keyAttributeName}\", innerText);");
                        }
                    }
                    else
                    {
                        var allowedValueAttribute = AllowedValuesAttribute.TechnicalName;
                        result.AppendLine($"    {attributeName} = string.IsNullOrEmpty(loidAttribute)");
                        result.AppendLine("        ? null ");
                        if (string.IsNullOrEmpty(keyAttributeName))
                        {
                            result.AppendLine(
                                $"        : {allowedValueAttribute}?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid));");
                        }
                        else
                        {
                            result.AppendLine(
                                $"        : {allowedValueAttribute}?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ");
                            result.AppendLine(
                                $"        ?? {allowedValueAttribute}?.FirstOrDefault(x => Equals(x.{keyAttributeName}, innerText));");
                        }
                    }
                }
            }
            else if (IsMultiValue())
            {
                // Multi-valued scalars get no case at all. A multi-valued association passes
                // through the reference branch above without adding a statement, so its case only
                // breaks.
                return null;
            }
            else
            {
                // Scalars dispatch on the type's technical name. Numbers, dates and times are
                // parsed with the invariant culture, so the XML reads the same on any machine
                // locale, and empty text becomes null. A type name not listed here yields a case
                // that only breaks.
                switch (attributeTypeName)
                {
                    case "Boolean":
                        result.AppendLine(
                            $"    {attributeName} = string.IsNullOrEmpty(innerText) ? (bool?) null : bool.Parse(innerText);");
                        break;
                    case "Instant":
                    case "Date":
                        result.AppendLine(
                            $"    {attributeName} = string.IsNullOrEmpty(innerText) ? (DateTime?) null : DateTime.Parse(innerText, CultureInfo.InvariantCulture);");
                        break;
                    case "Memo":
                    case "EmailAddress":
                    case "KeyboardShortcut":
                    case "PhoneNumber":
                    case "String":
                    case "Url":
                        result.AppendLine($"    {attributeName} = innerText;");
                        break;
                    case "File":
                        result.AppendLine(
                            $"    {attributeName} = de.ixvivia.Charis.Objects.Objects.File.FromXmlNode(childNode);");
                        break;
                    case "Guid":
                        result.AppendLine(
                            $"    {attributeName} = string.IsNullOrEmpty(innerText) ? (Guid?) null : new Guid(innerText);");
                        // Once the Loid element has been read, the generated code writes the
                        // object at once, so cases for later elements work on a stored object with
                        // that Loid.
                        if (object.Equals(TechnicalName, "Loid"))
                        {
                            result.AppendLine(
                                "    UpdateObjectInDatabase();");
                        }
                        break;
                    case "Integer":
                        result.AppendLine(
                            $"    {attributeName} = string.IsNullOrEmpty(innerText) ? (int?) null : int.Parse(innerText, CultureInfo.InvariantCulture);");
                        break;
                    case "Real":
                        result.AppendLine(
                            $"    {attributeName} = string.IsNullOrEmpty(innerText) ? (decimal?) null : decimal.Parse(innerText, CultureInfo.InvariantCulture);");
                        break;
                    case "Time":
                        result.AppendLine(
                            $"    {attributeName} = string.IsNullOrEmpty(innerText) ? (TimeSpan?) null : TimeSpan.Parse(innerText, CultureInfo.InvariantCulture);");
                        break;
                }
            }

            // Every case, including those that emit nothing else, ends with break so that the
            // generated switch compiles.
            result.Append("    break;");
            return result.ToString();
        }

        /// <summary>
        /// Joins the writer lines per language with line breaks; a null per-language result becomes
        /// an empty line.
        /// </summary>
        public string SourceCodeForWriteXml()
        {
            if (LanguageSpecific != true)
                return SourceCodeForWriteXml(null);
            StringBuilder result = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                result.AppendLine(SourceCodeForWriteXml(language));
            }

            return result.ToString();
        }

        /// <summary>
        /// Inherited attributes, Loid included, are never written here, although the reader still
        /// keeps a case for Loid.
        /// </summary>
        public string SourceCodeForWriteXml(Language language)
        {
            if (IsIncomplete()) return null;
            if (IsInherited()) return null;
            string attributeTypeName = AttributeType?.TechnicalName;
            string attributeName = TechnicalName + language?.IsoCodeSuffix;
            if (string.IsNullOrEmpty(attributeTypeName) || string.IsNullOrEmpty(attributeName)) return null;
            // Five output shapes, chosen by reference, embedding and cardinality. Only embedded
            // references use IncludeElement, which pairs with the nested child nodes that
            // SourceCodeForUpdateFromXml reads. Multi-valued references are passed as an Object
            // array. Multi-valued scalars are passed as one comma-separated string with nulls
            // dropped, so values 1, null and 3 are joined from "1" and "3".
            string writer =
                IsReference == true
                    ? IsEmbeddedInXml()
                        ? MaximumCardinality == 1
                            ? "writer.IncludeElement(\"" + attributeName + "\", " + attributeName + ");"
                            : "writer.IncludeElement(\"" + attributeName + "\", " + attributeName + "?.Select(x=>x as Object).ToArray()" + ");"
                        : MaximumCardinality == 1
                            ? "writer.WriteElement(\"" + attributeName + "\", " + attributeName + ");"
                            : "writer.WriteElement(\"" + attributeName + "\", " + attributeName + "?.Select(x=>x as Object).ToArray()" + ");"
                    : MaximumCardinality == 1
                        ? "writer.WriteElement(\"" + attributeName + "\", " + attributeName + ");"
                        : "writer.WriteElement(\"" + attributeName + "\", " + attributeName + "?.Where(x=>x!=null).Select(x=>x.ToString()).ToCommaSeparatedString());";
            return indentationLevel3 + writer;
        }

        /// <summary>
        /// Produces one object-initializer entry that reads the attribute from a JSON root. Only
        /// single-valued attributes of types other than File, Bytes and Geography produce an entry.
        /// All others leave result null, and the method then returns only the indentation string,
        /// which the joiner treats as empty.
        /// </summary>
        public string SourceCodeForDeserializeFromJson(Language language)
        {
            if (IsIncomplete()) return null;
            if (IsCalculated()) return null;
            // Id is never read from JSON.
            if ("Id".Equals(TechnicalName)) return null;
            // The JSON key uses the ASCII-only name plus the language suffix, while the C# target
            // uses the technical name, so the two can differ for names containing non-ASCII
            // characters.
            string jsonName = GetAsciiOnlyName() + language?.IsoCodeSuffix;
            string attributeName = TechnicalName + language?.IsoCodeSuffix;
            if (string.IsNullOrEmpty(jsonName) || string.IsNullOrEmpty(attributeName)) return null;
            string result = null;
            if (MaximumCardinality == 1 && !object.Equals(AttributeType, AttributeTypeBase.File))
            {
                // Both reference kinds read a GUID from the key with Loid appended, so attribute
                // Customer reads "CustomerLoid"; the two branches emit identical text.
                if (object.Equals(AttributeType, AttributeTypeBase.ReferenceByID))
                {
                    result = $"{attributeName} = root.Get{AttributeTypeBase.GUID.TechnicalName}Value(\"{jsonName}Loid\"),";
                }
                else if (object.Equals(AttributeType, AttributeTypeBase.ReferenceByLOID))
                {
                    result = $"{attributeName} = root.Get{AttributeTypeBase.GUID.TechnicalName}Value(\"{jsonName}Loid\"),";
                }
                else if (!object.Equals(AttributeType, AttributeTypeBase.Bytes) &&
                         !object.Equals(AttributeType, AttributeTypeBase.Geography))
                {
                    // The getter name is formed from the type's technical name, so a type String
                    // calls root.GetStringValue.
                    result = $"{attributeName} = root.Get{AttributeType?.TechnicalName}Value(\"{jsonName}\"),";
                }
            }

            return indentationLevel5 + result;

        }

        /// <summary>
        /// Emits one statement that copies a value from a data object named from into this object,
        /// or bare indentation when nothing is copied.
        /// </summary>
        public string SourceCodeForUpdateFromDataObject(Language language)
        {
            if (IsIncomplete()) return null;
            if (IsCalculated()) return null;
            // Of the inherited attributes, only Loid, CreatedOn and UpdatedOn are copied; Id and
            // SortKey are excluded just below.
            if (IsInherited() && !object.Equals("Loid", TechnicalName)
                              && !object.Equals("CreatedOn", TechnicalName)
                              && !object.Equals("UpdatedOn", TechnicalName)) return null;
            string attributeName = TechnicalName + language?.IsoCodeSuffix;
            if (string.IsNullOrEmpty(attributeName)) return null;
            if (object.Equals("Id", attributeName)) return null;
            if (object.Equals("SortKey", attributeName)) return null;
            string result;
            if (!IsFile())
            {
                // Single scalars are copied directly, and Time arrives as milliseconds and is
                // turned back into a TimeSpan. Multi-valued scalars, multi-valued associations and
                // all compositions copy nothing. Single associations are resolved by Loid, and
                // File attributes go through Update{Name}AsBase64 together with the separate
                // _FileName field.
                if (IsReference != true)
                    if (MaximumCardinality == 1)
                        if (object.Equals(AttributeType, AttributeTypeBase.Time))
                            result = $"{attributeName} = from.{attributeName} == null ? null : TimeSpan.FromMilliseconds(from.{attributeName}.Value);";
                        else 
                            result = attributeName + " = from." + attributeName + ";";
                    else result = null;
                else if (!IsComposition())
                    result = MaximumCardinality == 1
                        ? $"{attributeName} = ObjectByLoid<{SourceCodeSettings.NamespaceObjects}.{ReferencedEntity?.TechnicalName}>(from.{attributeName});"
                        : null;
                else
                    result = null;
            }
            else result = $"Update{attributeName}AsBase64(from.{attributeName}, from.{attributeName}_FileName);";
            // For these three attributes, a null incoming value must not wipe the current one, so
            // "Loid = from.Loid;" becomes "Loid = from.Loid ?? Loid;". Replace acts on every
            // semicolon, which works only because each statement here has exactly one.
            if (object.Equals("Loid", TechnicalName) || object.Equals("CreatedOn", TechnicalName) || object.Equals("UpdatedOn", TechnicalName))
                return indentationLevel4 + result?.Replace(";", " ?? " + attributeName + ";");
            return indentationLevel4 + result;
        }

        /// <summary>
        /// Counterpart of SourceCodeForUpdateFromDataObject: emits the assignment that fills a data
        /// object from this object. File yields two lines, the base64 content and a file name built
        /// from Name and Extension. Time becomes whole milliseconds with halves rounded away from
        /// zero, so 1.5 ms gives 2 and -1.5 ms gives -2.
        /// </summary>
        public string SourceCodeForToDataObject(string prefix, string suffix, Language language)
        {
            if (IsIncomplete())
                return null;
            string attributeName = TechnicalName + language?.IsoCodeSuffix;
            if (string.IsNullOrEmpty(attributeName))
                return null;
            if (IsFile())
            {
                return
                    $@"{prefix}{attributeName} = {attributeName}?.ToBase64(){suffix}
{indentationLevel4}{prefix}{attributeName}_FileName = $""{{{attributeName}?.Name}}{{{attributeName}?.Extension}}""{suffix}";
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.Time))
            {
                return
                    $@"{prefix}{attributeName} = {attributeName} == null ? null : (int)Math.Round({attributeName}.Value.TotalMilliseconds, MidpointRounding.AwayFromZero){suffix}";
            }
            else if (IsReference != true)
            {
                // Multi-valued scalars are copied into a new list without nulls. Multi-valued
                // references become the list of their Loid values, skipping objects whose Loid is
                // null, and a single reference becomes its Loid.
                return MaximumCardinality != 1
                    ? prefix + attributeName + " = " + attributeName + "?.Where(x=>x!=null).Select(x=>x).ToList()" +
                      suffix
                    : prefix + attributeName + " = " + attributeName + suffix;
            }
            else
            {
                return MaximumCardinality != 1
                    ? prefix + attributeName + " = " + attributeName + "?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList()" + suffix
                    : prefix + attributeName + " = " + attributeName + "?.Loid" + suffix;
            }
        }

        #endregion

        #region important attribute properties

        /// <summary>
        /// True for a single-valued reference that some attribute of the referenced entity names as
        /// its InverseAttribute, where that attribute also points back to this attribute's entity.
        /// </summary>
        public bool IsOwnerReference()
        {
            if (AttributeType?.IsReference != true)
                return false;

            if (MaximumCardinality != 1)
                return false;

            return
                ReferencedEntity?.Attributes?.Any(
                    x =>
                        object.Equals(x.ReferencedEntity, Entity) &&
                        object.Equals(x.InverseAttribute, this)) == true;
        }

        /// <summary>
        /// Variant checked against a given owner entity: the reference must point to that entity
        /// and be mandatory, with MinimumCardinality 1. MaximumCardinality is not checked here.
        /// </summary>
        public bool IsOwnerReference(Entity ownerEntity)
        {
            if (AttributeType?.IsReference != true)
                return false;

            return ownerEntity.Equals(ReferencedEntity) && MinimumCardinality == 1;
        }

        /// <summary>
        /// Compares the type's technical name with "File" case-sensitively, whereas
        /// SourceCodeForDeleteCompositions ignores case.
        /// </summary>
        public bool IsFile()
        {
            return "File".Equals(AttributeType?.TechnicalName);
        }

        /// <summary>
        /// Setting InverseAttributeTarget as well turns the same inverse link into an association;
        /// see IsAssociationReference.
        /// </summary>
        public bool IsComposition()
        {
            return InverseAttribute != null && InverseAttributeTarget == null;
        }

        /// <summary>
        /// A null MaximumCardinality, meaning unbounded, counts as multi-valued.
        /// </summary>
        public bool IsSingleValue()
        {
            return MaximumCardinality == 1;
        }

        public bool IsMultiValue()
        {
            return !IsSingleValue();
        }

        /// <summary>
        /// Non-references are never embedded. EmbedInExport forces embedding for any reference;
        /// otherwise only compositions that are neither calculated nor excluded from export are
        /// embedded.
        /// </summary>
        public bool IsEmbeddedInXml()
        {
            if (IsReference != true) return false;
            if (EmbedInExport == true) return true;
            return IsComposition() && !IsCalculated() && ExcludeFromExport != true;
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
        /// Declares the change callback signature that an entity interface expects, one per
        /// language. Reference attributes use the base Object type for both parameters, which is
        /// the shape of AttributeTypeChanged further down in this class.
        /// </summary>
        public string SourceCodeForChangedMethod()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (RunCodeWhenChanged != true) return null;
            string typeName =
                (AttributeType?.IsReference ?? false)
                    ? "de.ixvivia.Charis.Objects.Abstract.Object"
                    : AttributeType?.CodeType;
            if (LanguageSpecific != true)
                return $"{indentationLevel2}void {TechnicalName}Changed({typeName} previousValue, {typeName} newValue);";
            StringBuilder methods = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                string suffix = language.IsoCodeSuffix;
                methods.AppendLine(
                    $"{indentationLevel2}void {TechnicalName}{suffix}Changed({typeName} previousValue, {typeName} newValue);");
            }

            return methods.ToString();
        }

        public string SourceCodeForValueMethod()
        {
            if (LanguageSpecific != true)
                return SourceCodeForValueMethod(null);
            StringBuilder methods = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                methods.AppendLine(SourceCodeForValueMethod(language));
            }

            return methods.ToString();
        }

        /// <summary>
        /// For calculated attributes, emits Get{Name}{suffix}(): abstract when no Implementation is
        /// stored, otherwise virtual with the stored lines as its body. A single reference returns
        /// T?, a multi-valued attribute returns IList&lt;...&gt;?, and a single scalar returns the
        /// type's CodeType.
        /// </summary>
        public string SourceCodeForValueMethod(Language language)
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (!IsCalculated()) return null;
            string suffix = language?.IsoCodeSuffix;
            AttributeType type = AttributeType;
            string entityName = GetReferencedEntityName();
            string returnType =
                type?.IsReference == true
                    ? MaximumCardinality == 1
                        ? entityName + "?"
                        : "IList<" + entityName + ">?"
                    : MaximumCardinality == 1
                        ? type?.CodeType
                        : "IList<" + type?.CodeType + ">?";
            string implementation = Implementation;
            // An abstract member means the generated class containing it must itself be declared
            // abstract.
            if (string.IsNullOrWhiteSpace(implementation))
                return $"{indentationLevel2}public abstract {returnType} Get{TechnicalName}{suffix}();";
            StringBuilder methods = new StringBuilder();
            methods.AppendLine(
                $"{indentationLevel2}public virtual {returnType} Get{TechnicalName}{suffix}()");
            methods.AppendLine($"{indentationLevel2}{{");
            // Splits on the platform newline first, then on a lone CR or LF, so CRLF, CR and LF
            // text all split into lines. Blank lines are dropped and each kept line is indented to
            // level 3 while keeping its own leading spaces: "a\r\n\r\n  b" yields "a" and "  b".
            string[] lines = System.Text.RegularExpressions.Regex.Split(implementation, Environment.NewLine + "|\r|\n");
            foreach (string line in lines)
            {
                if (!string.IsNullOrWhiteSpace(line))
                    methods.AppendLine($"{indentationLevel3}{line}");
            }

            methods.Append($"{indentationLevel2}}}");
            return methods.ToString();
        }

        /// <summary>
        /// Interface counterpart of SourceCodeForValueMethod, using the same return-type rules but
        /// without a body.
        /// </summary>
        public string InterfaceSourceCodeForValueMethod()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (!IsCalculated()) return null;
            AttributeType type = AttributeType;
            string entityName = GetReferencedEntityName();
            string returnType =
                type?.IsReference == true
                    ? MaximumCardinality == 1
                        ? entityName + "?"
                        : "IList<" + entityName + ">?"
                    : MaximumCardinality == 1
                        ? type?.CodeType
                        : "IList<" + type?.CodeType + ">?";
            if (LanguageSpecific != true)
                return indentationLevel2 + returnType + " Get" + TechnicalName + "();";
            StringBuilder methods = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                methods.AppendLine(
                    $"{indentationLevel2}{returnType} Get{TechnicalName}{language.IsoCodeSuffix}();");
            }

            return methods.ToString();
        }

        /// <summary>
        /// Adds one column name to the update assignment list. Only complete, own, non-composition,
        /// non-calculated, non-transient, single-valued attributes qualify.
        /// SourceCodeForAddUpdateCommandParameter applies exactly the same filter, so assignments
        /// and parameters stay in step.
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
                return indentationLevel3 + "AddUpdateAssignment(assignments, \"" + TechnicalName + "\");";
            StringBuilder result = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                result.AppendLine(indentationLevel3 + "AddUpdateAssignment(assignments, \"" + TechnicalName + language.IsoCodeSuffix + "\");");
            }

            return result.ToString();
        }

        public string SourceCodeForAddUpdateCommandParameter()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsComposition()) return null;
            if (IsCalculated()) return null;
            if (IsTransient()) return null;
            if (MaximumCardinality != 1) return null;
            string attribute = TechnicalName;
            if (LanguageSpecific != true)
            {
                // References store the key of the referenced object, taken from the v_ value
                // holder: Id for reference by Id and Loid for reference by Loid. Other types pass
                // the property value. The per-language branch below always passes the property
                // value.
                return IsReferenceById()
                    ? indentationLevel3 + "AddDbParameter(parameters, \"" + attribute + "\", v_" + attribute + ".Id);"
                    : IsReferenceByLoid()
                        ? indentationLevel3 + "AddDbParameter(parameters, \"" + attribute + "\", v_" + attribute + ".Loid);"
                        : indentationLevel3 + "AddDbParameter(parameters, \"" + attribute + "\", " + attribute + ");";
            }

            StringBuilder result = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                string suffix = language.IsoCodeSuffix;
                result.AppendLine(indentationLevel3 + "AddDbParameter(parameters, \"" + attribute + suffix + "\", " +
                                  attribute + suffix + ");");
            }

            return result.ToString();
        }

        /// <summary>
        /// Each single-valued stored attribute contributes a line that makes IsAmended return true
        /// once its value holder reports a change. A single composition instead asks its part
        /// object through the lower-cased backing field.
        /// </summary>
        public string SourceCodeForIsAmended()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (!IsSingleValue()) return null;
            if (IsCalculated()) return null;
            string result = "";
            string attribute = TechnicalName;
            string prefix = attribute.StartLower();
            if (IsComposition()) return indentationLevel3 + "if (" + prefix + "?._Value?.IsAmended() == true) return true;";

            if (LanguageSpecific != true)
            {
                result = indentationLevel3 + "if (v_" + attribute + ".IsAmended()) return true;";
            }
            else
            {
                StringBuilder methods = new StringBuilder();
                foreach (Language language in LanguageConfiguration.GetModelLanguages())
                {
                    string suffix = language.IsoCodeSuffix;
                    methods.AppendLine(indentationLevel3 + "if (v_" + attribute + suffix + ".IsAmended()) return true;");
                }

                result = methods.ToString();
            }

            return result;
        }

        /// <summary>
        /// Uses the same filter as SourceCodeForIsAmended. Compositions reinitialise the part's own
        /// values, and other attributes reset their value holder.
        /// </summary>
        public string SourceCodeForReinitValue()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (!IsSingleValue()) return null;
            if (IsCalculated()) return null;
            string result = "";
            string attribute = TechnicalName;
            if (IsComposition()) return indentationLevel3 + "v_" + attribute + "._Value?.ReinitValues();";
            if (LanguageSpecific != true)
            {
                result = indentationLevel3 + "v_" + attribute + ".Reinit();";
            }
            else
            {
                StringBuilder methods = new StringBuilder();
                foreach (Language language in LanguageConfiguration.GetModelLanguages())
                {
                    string suffix = language.IsoCodeSuffix;
                    methods.AppendLine(indentationLevel3 + "v_" + attribute + suffix + ".Reinit();");
                }

                result = methods.ToString();
            }

            return result;
        }

        public string SourceCodeForWriteSingleValueComposition()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (!IsComposition()) return null;
            if (!IsSingleValue()) return null;
            string attribute = TechnicalName;
            return indentationLevel3 + attribute + "?.WriteToDatabase(false);";
        }

        /// <summary>
        /// File attributes are deleted together with the owner even though they are not
        /// compositions, and the type name is compared ignoring case. Compositions delete their
        /// single part, or each part of the list behind a null guard.
        /// </summary>
        public string SourceCodeForDeleteCompositions()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            string attribute = TechnicalName;
            if ("file".IsEqualIgnoreCase(AttributeType?.TechnicalName))
                return indentationLevel3 + attribute + "?.DeleteInDatabase();";
            if (!IsComposition()) return null;
            return IsSingleValue()
                ? indentationLevel3 + attribute + "?.DeleteInDatabase();"
                : indentationLevel3 + "if (" + attribute + " != null) foreach (var obj in " + attribute +
                  ") obj.DeleteInDatabase();";
        }

        /// <summary>
        /// Joins the per-language results with a line break between them.
        /// </summary>
        public string SourceCodeForRefreshDynamicValues()
        {
            if (LanguageSpecific != true)
                return SourceCodeForRefreshDynamicValues(null);
            StringBuilder methods = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                if (methods.Length > 0) methods.AppendLine();
                methods.Append(SourceCodeForRefreshDynamicValues(language));
            }

            return methods.ToString();
        }

        /// <summary>
        /// Emits the statement that drops a cached value so it is recomputed or reloaded on the
        /// next access. Only calculated or multi-valued attributes take part, and inherited ones
        /// only if they are reference compositions. Multi-valued references and calculated values
        /// reset the lower-cased backing field to null, which the generated getters test before
        /// reloading or calling Get{Name}(). Any remaining case clears its v_ value holder quietly.
        /// </summary>
        public string SourceCodeForRefreshDynamicValues(Language language)
        {
            if (IsTransient()) return null;
            string suffix = language?.IsoCodeSuffix;
            if (IsIncomplete()) return null;
            if (!IsCalculated() && !IsMultiValue()) return null;
            if (IsInherited())
            {
                if (!IsReference.ValueAsBoolean()) return null;
                if (!IsComposition()) return null;
            }

            string attributeName = TechnicalName;
            string variableName = attributeName.StartLower();
            if (IsMultiValueReference()) return indentationLevel3 + variableName + suffix + " = null;";
            if (IsCalculated() && IsMultiValue()) return indentationLevel3 + variableName + suffix + " = null;";
            if (IsCalculated() && IsSingleValue()) return indentationLevel3 + variableName + suffix + " = null;";
            return IsReference != true ? $"{indentationLevel3}v_{attributeName}{suffix}.AssignValueQuietly(null);" : indentationLevel3 + variableName + suffix + ".AssignValueQuietly((int?) null);";
        }

        /// <summary>
        /// Transient stored values are set to null. A multi-valued transient reference instead
        /// resets its untyped {Name}Objects list, the store that
        /// sourceCodeForMultiValueReferenceProperty declares for transient attributes. The
        /// per-language branch always uses the plain name.
        /// </summary>
        public string SourceCodeForResetTransientValues()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsCalculated()) return null;
            if (!IsTransient()) return null;
            string attributeName = TechnicalName;
            if (LanguageSpecific != true)
            {
                return (IsReference == true && IsMultiValue())
                    ? indentationLevel3 + attributeName + "Objects = null;"
                    : indentationLevel3 + attributeName + " = null;";
            }

            StringBuilder methods = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                string suffix = language.IsoCodeSuffix;
                methods.AppendLine(indentationLevel3 + attributeName + suffix + " = null;");
            }

            return methods.ToString();
        }

        /// <summary>
        /// The generated code copies from a dictionary named value only when it contains the
        /// column's key, so a partial read leaves the other value holders untouched.
        /// </summary>
        public string SourceCodeForUpdateObjectFromPersistentValues()
        {
            if (IsInherited()) return null;
            if (IsIncomplete()) return null;
            if (IsCalculated()) return null;
            if (IsTransient()) return null;
            if (IsComposition()) return null;
            if (MaximumCardinality != 1) return null;
            string attribute = TechnicalName;

            if (LanguageSpecific != true)
                return $"{indentationLevel3}if (value.ContainsKey(\"{attribute}\")) " +
                       $"v_{attribute}.AssignValueQuietly(value[\"{attribute}\"], \"{attribute}\");";

            StringBuilder result = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                string suffix = language.IsoCodeSuffix;
                result.AppendLine($"{indentationLevel3}if (value.ContainsKey(\"{attribute}{suffix}\")) " +
                                  $"v_{attribute}{suffix}.AssignValueQuietly(value[\"{attribute}{suffix}\"], \"{attribute}{suffix}\");");
            }

            return result.ToString();
        }

        /// <summary>
        /// Creates the v_ value holder for each stored single-valued attribute. The holder class is
        /// named after the type's technical name, so a type String gives v_Title = new
        /// StringValue(this, "Title"). The generated v_ properties are get-only, so this code can
        /// assign them only inside a constructor.
        /// </summary>
        public string SourceCodeForInitProperty()
        {
            if (IsIncomplete()) return null;
            if (IsInherited()) return null;
            string contentType = AttributeType?.TechnicalName;
            if (AttributeType?.IsReference != true)
            {
                if (MaximumCardinality != 1) return null;
                if (IsCalculated()) return null;
                if (LanguageSpecific != true)
                    return indentationLevel3 + "v_" + TechnicalName + " = new " + contentType + "Value(this, \"" +
                           TechnicalName + "\"" + transientArgument() + ");";
                StringBuilder methods = new StringBuilder();
                foreach (Language language in LanguageConfiguration.GetModelLanguages())
                {
                    string suffix = language.IsoCodeSuffix;
                    methods.AppendLine(indentationLevel3 + "v_" + TechnicalName + suffix + " = new " + contentType +
                                       "Value(this, \"" + TechnicalName + suffix + "\"" + transientArgument() + ");");
                }

                return methods.ToString();
            }

            // Compositions build their holder lazily inside the v_ property itself, and
            // multi-valued or calculated references have no holder. Only references by Id and by
            // Loid get one; any other reference type returns null.
            if (IsComposition()) return null;
            string contentName = GetReferencedEntityName();
            if (MaximumCardinality != 1) return null;
            if (IsCalculated()) return null;
            if (IsReferenceById())
                return indentationLevel3 + "v_" + TechnicalName + " = " + "new ReferenceByIdValue<" + contentName +
                       ">(this, \"" + TechnicalName + "\"" + transientArgument() + ");";
            if (IsReferenceByLoid())
                return indentationLevel3 + "v_" + TechnicalName + " = " + "new ReferenceByLoidValue<" + contentName +
                       ">(this, \"" + TechnicalName + "\"" + transientArgument() + ");";
            return null;
        }

        /// <summary>
        /// Named argument appended to the holder constructor only for transient attributes.
        /// </summary>
        private string transientArgument()
        {
            return IsTransient() ? ", isTransient: true" : string.Empty;
        }

        /// <summary>
        /// Emits the data-object property. References and compositions are represented as Guid? or
        /// IList&lt;Guid&gt;? rather than as objects, and calculated attributes also become plain
        /// auto-properties. The method throws when the model is incomplete or the attribute has its
        /// entity's name.
        /// </summary>
        public string SourceCodeForPocoProperty()
        {
            AssureComplete();
            // The data-object class carries the entity's technical name (see
            // GetReferencedEntityPocoName), and C# does not allow a member named like its
            // enclosing type.
            if (object.Equals(TechnicalName, Entity?.TechnicalName))
                throw new Exception($"entity \"{Entity?.TechnicalName}\", attribute \"{TechnicalName}\": " +
                                    "attribute name must not be equal to entity name");
            if (!IsCalculated())
            {
                if (!IsReference.ValueAsBoolean())
                    return IsSingleValue()
                        ? sourceCodeForSingleValuePrimitivePocoProperty()
                        : sourceCodeForMultiValuePrimitivePocoProperty();
                if (!IsComposition())
                {
                    return IsSingleValue()
                        ? sourceCodeForSingleValueReferencePocoProperty()
                        : sourceCodeForMultiValueReferencePocoProperty();
                }

                return IsSingleValue()
                    ? sourceCodeForSingleValueCompositionPocoProperty()
                    : sourceCodeForMultiValueCompositionPocoProperty();
            }

            if (!IsReference.ValueAsBoolean())
                return IsSingleValue()
                    ? sourceCodeForDynamicSingleValuePrimitivePocoProperty()
                    : sourceCodeForDynamicMultiValuePrimitivePocoProperty();
            return IsSingleValue()
                ? sourceCodeForDynamicSingleValueReferencePocoProperty()
                : sourceCodeForDynamicMultiValueReferencePocoProperty();
        }

        /// <summary>
        /// Emits the object-class property. Inherited non-composition attributes are already
        /// declared in the base class: scalars are skipped, and references are redeclared with the
        /// concrete referenced type.
        /// </summary>
        public string SourceCodeForProperty()
        {
            AssureComplete();
            if (!IsComposition() && IsInherited())
            {
                if (IsReference != true)
                    return null;
                return IsSingleValue()
                    ? sourceCodeForInheritedSingleValueReferenceProperty()
                    : sourceCodeForInheritedMultiValueReferenceProperty();
            }

            if (!IsCalculated())
            {
                if (IsReference != true)
                    return sourceCodeForPrimitiveProperty();
                if (!IsComposition())
                {
                    return IsSingleValue()
                        ? sourceCodeForSingleValueReferenceProperty()
                        : sourceCodeForMultiValueReferenceProperty();
                }

                return IsSingleValue()
                    ? sourceCodeForSingleValueCompositionProperty()
                    : sourceCodeForMultiValueCompositionProperty();
            }

            if (IsReference != true)
                return IsSingleValue()
                    ? sourceCodeForDynamicSingleValuePrimitiveProperty()
                    : sourceCodeForDynamicMultiValuePrimitiveProperty();
            return IsSingleValue()
                ? sourceCodeForDynamicSingleValueReferenceProperty()
                : sourceCodeForDynamicMultiValueReferenceProperty();
        }

        /// <summary>
        /// Returns null when Name equals TechnicalName. Prefix and suffix are added only when an
        /// annotation is produced, so callers can concatenate the result without leaving stray
        /// indentation or newlines.
        /// </summary>
        private string getNameAnnotation(string prefix = null, string suffix = null)
        {
            if (object.Equals(Name, TechnicalName))
                return null;
            string result =
                "[Name(\"" + Name + "\")]";
            return prefix + result + suffix;
        }

        /// <summary>
        /// Always produced; the JSON key is the StartLower form of the technical name.
        /// </summary>
        private string getJsonNameAnnotation(string prefix = null, string suffix = null)
        {
            string result =
                "[JsonPropertyName(\"" + TechnicalName.StartLower() + "\")]";
            return prefix + result + suffix;
        }

        /// <summary>
        /// Compares Name plus the suffix with the unsuffixed TechnicalName, so a language-specific
        /// attribute gets an annotation whenever its suffix is non-empty.
        /// </summary>
        private string getNameLanguageAnnotation(Language language, string prefix = null, string suffix = null)
        {
            string languageSuffix = language?.IsoCodeSuffix;
            string name = Name + languageSuffix;
            if (object.Equals(name, TechnicalName))
                return null;
            string result =
                "[Name(\"" + name + "\")]";
            return prefix + result + suffix;
        }

        private string getJsonNameLanguageAnnotation(Language language, string prefix = null, string suffix = null)
        {
            string languageSuffix = language?.IsoCodeSuffix;
            string name = TechnicalName.StartLower() + languageSuffix;
            string result =
                "[JsonPropertyName(\"" + name + "\")]";
            return prefix + result + suffix;
        }

        /// <summary>
        /// Double quotes in the message are escaped for the C# literal. ObsoleteWarning produces a
        /// warning-only attribute; every other obsolete case passes true, which makes any use of
        /// the property a compile error.
        /// </summary>
        private string getObsoleteAnnotation(string prefix = null, string suffix = null)
        {
            if (IsObsolete != true) return null;
            string message = string.IsNullOrWhiteSpace(ObsoleteMessage)
                ? "This property is obsolete."
                : ObsoleteMessage.Replace("\"", "\\\"");
            string result =
                ObsoleteWarning == true
                    ? "[System.Obsolete(\"" + message + "\")]"
                    : "[System.Obsolete(\"" + message + "\", true)]";
            return prefix + result + suffix;
        }

        /// <summary>
        /// The redeclared property reads through the base class's value: the getter resolves the
        /// stored Id or Loid to the concrete type, and the setter writes the key only when it
        /// differs. Calculated attributes get no setter.
        /// </summary>
        private string
            sourceCodeForInheritedSingleValueReferenceProperty() // overrides base class property with ReferenceBase
        {
            string attributeName = TechnicalName;
            string contentType = GetReferencedEntityName();
            StringBuilder sb = new StringBuilder();
            sb.Append($"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}");
            sb.AppendLine($"{indentationLevel2}public {contentType}? {attributeName}");
            sb.AppendLine($"{indentationLevel2}{{");
            sb.AppendLine(IsReferenceById()
                              ? $"{indentationLevel3}get => ObjectById<{contentType}>(base.{attributeName}?.Id);"
                              : $"{indentationLevel3}get => ObjectByLoid<{contentType}>(base.{attributeName}?.Loid);");
            if (IsCalculated() != true)
            {
                sb.AppendLine($"{indentationLevel3}set");
                sb.AppendLine($"{indentationLevel3}{{");
                sb.AppendLine(IsReferenceById()
                                  ? $"{indentationLevel4}if (!Equals(base.{attributeName}?.Id, value?.Id)) " +
                                    $"base.v_{attributeName}.Id = value?.Id;"
                                  : $"{indentationLevel4}if (!Equals(base.{attributeName}?.Loid, value?.Loid)) " +
                                    $"base.v_{attributeName}.Loid = value?.Loid;");
                sb.AppendLine($"{indentationLevel3}}}");
            }

            sb.AppendLine($"{indentationLevel2}}}");
            return sb.ToString();
        }

        /// <summary>
        /// Read-only list that maps each base reference to an object of the concrete type by Id or
        /// Loid.
        /// </summary>
        private string
            sourceCodeForInheritedMultiValueReferenceProperty() // overrides base class property with ReferenceBase
        {
            string attributeName = TechnicalName;
            string contentType = GetReferencedEntityName();
            StringBuilder sb = new StringBuilder();
            sb.Append($"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}");
            sb.AppendLine($"{indentationLevel2}public System.Collections.Generic.IList<{contentType}>? {attributeName} =>");
            sb.AppendLine(IsReferenceById()
                              ? $"{indentationLevel3}base.{attributeName}?.Select(x => ObjectById<{contentType}>(x.Id)).ToList();"
                              : $"{indentationLevel3}base.{attributeName}?.Select(x => ObjectByLoid<{contentType}>(x.Loid)).ToList();");
            return sb.ToString();
        }

        /// <summary>
        /// A multi-valued composition appears in the data object as the list of its parts' Guids.
        /// </summary>
        private string sourceCodeForMultiValueCompositionPocoProperty()
        {
            string attributeName = TechnicalName;
            StringBuilder sb = new StringBuilder();
            if (IsObsolete == true)
                sb.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            if (!object.Equals(Name, TechnicalName))
                sb.AppendLine($"{indentationLevel2}{getNameAnnotation()}");
            sb.AppendLine($"{indentationLevel2}{getJsonNameAnnotation()}");
            sb.AppendLine(
                $"{indentationLevel2}public System.Collections.Generic.IList<System.Guid>? {attributeName} {{ get; set; }}");
            return sb.ToString();
        }

        /// <summary>
        /// Parts are loaded on first access by querying the referenced objects whose inverse
        /// attribute equals this object's Id. They are cached in the lower-cased field until
        /// SourceCodeForRefreshDynamicValues resets it to null.
        /// </summary>
        private string sourceCodeForMultiValueCompositionProperty()
        {
            string attributeName = TechnicalName;
            string variableName = attributeName.StartLower();
            string inverseAttributeName = InverseAttribute?.TechnicalName;
            string contentType = GetReferencedEntityName();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine($"{indentationLevel2}protected System.Collections.Generic.IList<{contentType}>? {variableName};");
            if (IsObsolete == true)
                 sb.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            sb.AppendLine($"{indentationLevel2}public System.Collections.Generic.IList<{contentType}>? {attributeName} =>");
            sb.AppendLine($"{indentationLevel3}{variableName} " +
                          $"?? ({variableName} = ObjectsByValue<{contentType}>(\"{inverseAttributeName}\", Id, DbSettings));");
            return sb.ToString();
        }

        private string sourceCodeForSingleValueCompositionPocoProperty()
        {
            string attributeName = TechnicalName;
            StringBuilder sb = new StringBuilder();
            if (IsObsolete == true)
                sb.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            if (!object.Equals(Name, TechnicalName))
                sb.AppendLine($"{indentationLevel2}{getNameAnnotation()}");
            sb.AppendLine($"{indentationLevel2}{getJsonNameAnnotation()}");
            sb.AppendLine($"{indentationLevel2}public System.Guid? {attributeName} {{ get; set; }}");
            return sb.ToString();
        }

        /// <summary>
        /// The public property reads from v_{Name}. That getter creates the ReferenceByIdValue
        /// holder on demand, fills an empty holder with the existing part found by inverse
        /// attribute and Id or with a new composition, and calls AssureUptoDate on the part at
        /// every access.
        /// </summary>
        private string sourceCodeForSingleValueCompositionProperty()
        {
            string attributeName = TechnicalName;
            string variableName = attributeName.StartLower();
            string inverseAttributeName = InverseAttribute?.TechnicalName;
            string contentType = GetReferencedEntityName();
            StringBuilder sb = new StringBuilder();
            if (IsObsolete == true)
                sb.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            sb.AppendLine($"{indentationLevel2}public {contentType}? {attributeName} => v_{attributeName}._Value;");
            sb.AppendLine($"{indentationLevel2}protected ReferenceByIdValue<{contentType}> {variableName};");
            sb.AppendLine(
                $"{indentationLevel2}[NotNull] public ReferenceByIdValue<{contentType}> v_{attributeName}");
            sb.AppendLine($"{indentationLevel2}{{");
            sb.AppendLine($"{indentationLevel3}get");
            sb.AppendLine($"{indentationLevel3}{{");
            sb.AppendLine($"{indentationLevel4}if ({variableName} == null)");
            sb.AppendLine($"{indentationLevel4}{{");
            sb.AppendLine($"{indentationLevel5}{variableName} = new ReferenceByIdValue<{contentType}>(this, \"{attributeName}\");");
            sb.AppendLine($"{indentationLevel4}}}");
            sb.AppendLine(
                $"{indentationLevel4}if ({variableName}._Value == null)");
            sb.AppendLine($"{indentationLevel4}{{");
            sb.AppendLine($"{indentationLevel5}var obj = ObjectByValueDeleteOthers<{contentType}>(\"{inverseAttributeName}\", Id)");
            sb.AppendLine($"{indentationLevel6}?? NewComposition<{contentType}>(\"{inverseAttributeName}\");");
            sb.AppendLine($"{indentationLevel5}{variableName}.AssignValueQuietly(obj);");
            sb.AppendLine($"{indentationLevel4}}}");
            sb.AppendLine($"{indentationLevel4}{variableName}._Value?.AssureUptoDate();");
            sb.AppendLine($"{indentationLevel4}return {variableName};");
            sb.AppendLine($"{indentationLevel3}}}");
            sb.Append($"{indentationLevel2}}}");
            return sb.ToString();
        }

        /// <summary>
        /// Multi-valued associations are Guid lists in data objects. Each annotation carries its
        /// own newline, so an absent one leaves no gap.
        /// </summary>
        private string sourceCodeForMultiValueReferencePocoProperty()
        {
            string attributeName = TechnicalName;
            return $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}{getNameAnnotation(indentationLevel2, Environment.NewLine)}{getJsonNameAnnotation(indentationLevel2, Environment.NewLine)}{indentationLevel2}public System.Collections.Generic.IList<System.Guid>? {attributeName}  {{ get; set; }}";
        }

        /// <summary>
        /// Transient multi-valued references keep an untyped settable list {Name}Objects and expose
        /// a typed view by casting, and Cast throws if the list holds an object of another type.
        /// Stored ones cache the result of {T}Base.AllObjects(DbSettings) in the lower-cased field
        /// on first access.
        /// </summary>
        private string sourceCodeForMultiValueReferenceProperty()
        {
            string attributeName = TechnicalName;
            string variableName = attributeName.StartLower();
            string contentType = GetReferencedEntityName();
            if (IsTransient())
                return $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}" +
                       $"{indentationLevel2}public System.Collections.IList {attributeName}Objects {{ get; set; }}" +
                       Environment.NewLine +
                       $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}" +
                       $"{indentationLevel2}public System.Collections.Generic.IList<{contentType}>? {attributeName} =>" + Environment.NewLine +
                       $"{indentationLevel3}{attributeName}Objects?.Cast<{contentType}>().ToList();";
            return $"{indentationLevel2}protected System.Collections.Generic.IList<{contentType}>? {variableName};" + Environment.NewLine +
                   $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}" +
                   $"{indentationLevel2}public System.Collections.Generic.IList<{contentType}>? {attributeName} =>" + Environment.NewLine +
                   $"{indentationLevel3}{variableName} ?? ({variableName} = {GetReferencedEntityName()}Base.AllObjects(DbSettings));";
        }

        /// <summary>
        /// A calculated multi-valued reference uses the same Guid-list form in data objects as a
        /// stored one.
        /// </summary>
        private string sourceCodeForDynamicMultiValueReferencePocoProperty()
        {
            string attributeName = TechnicalName;
            return $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}{getNameAnnotation(indentationLevel2, Environment.NewLine)}{getJsonNameAnnotation(indentationLevel2, Environment.NewLine)}{indentationLevel2}public System.Collections.Generic.IList<System.Guid>? {attributeName} {{ get; set; }}";
        }

        /// <summary>
        /// On first access this calls the Get{Name}() method from SourceCodeForValueMethod and
        /// caches the result in the field that SourceCodeForRefreshDynamicValues clears.
        /// </summary>
        private string sourceCodeForDynamicMultiValueReferenceProperty()
        {
            string attributeName = TechnicalName;
            string variableName = attributeName.StartLower();
            string contentType = GetReferencedEntityName();
            return $"{indentationLevel2}protected System.Collections.Generic.IList<{contentType}>? {variableName};" + Environment.NewLine +
                   $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}" +
                   $"{indentationLevel2}public System.Collections.Generic.IList<{contentType}>? {attributeName} =>" + Environment.NewLine +
                   $"{indentationLevel3}{variableName}" + Environment.NewLine +
                   $"{indentationLevel3}?? ({variableName} = Get{attributeName}());";
        }

        /// <summary>
        /// A single association is its Guid key in data objects.
        /// </summary>
        private string sourceCodeForSingleValueReferencePocoProperty()
        {
            string attributeName = TechnicalName;
            StringBuilder sb = new StringBuilder();
            if (IsObsolete == true)
                sb.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            if (!object.Equals(Name, TechnicalName))
                sb.AppendLine($"{indentationLevel2}{getNameAnnotation()}");
            sb.AppendLine($"{indentationLevel2}{getJsonNameAnnotation()}");
            sb.AppendLine($"{indentationLevel2}public System.Guid? {attributeName}  {{ get; set; }}");
            return sb.ToString();
        }

        /// <summary>
        /// Property over the v_ holder of type {TypeName}Value&lt;T&gt;, for example
        /// ReferenceByIdValue&lt;T&gt;, which SourceCodeForInitProperty creates. With lazy loading,
        /// the getter reads all columns once when the value is empty (ReadAllColumns prevents
        /// repeated reads) and returns whatever was loaded. The setter first forces that full read
        /// and then assigns only when the value differs.
        /// </summary>
        private string sourceCodeForSingleValueReferenceProperty()
        {
            string valueType = AttributeType?.TechnicalName;
            string attributeName = TechnicalName;
            string contentType = GetReferencedEntityName();
            StringBuilder sb = new StringBuilder();
            if (IsObsolete == true)
                sb.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            sb.AppendLine($"{indentationLevel2}public {contentType}? {attributeName}");
            sb.AppendLine($"{indentationLevel2}{{");
            if (UseLazyLoading == true)
            {
                sb.AppendLine($"{indentationLevel3}get");
                sb.AppendLine($"{indentationLevel3}{{");
                sb.AppendLine($"{indentationLevel4}if (v_{attributeName}._Value != null) return v_{attributeName}._Value;");
                sb.AppendLine($"{indentationLevel4}if (ReadAllColumns) return v_{attributeName}._Value;");
                sb.AppendLine($"{indentationLevel4}ReadAllColumns = true;");
                sb.AppendLine($"{indentationLevel4}ReadFromDatabase();");
                sb.AppendLine($"{indentationLevel4}OnAmended();");
                sb.AppendLine($"{indentationLevel4}return v_{attributeName}._Value;");
                sb.AppendLine($"{indentationLevel3}}}");
            }
            else
            {
                sb.AppendLine($"{indentationLevel3}get => v_{attributeName}._Value;");
            }
            sb.AppendLine($"{indentationLevel3}set");
            sb.AppendLine($"{indentationLevel3}{{");
            if (UseLazyLoading == true)
            {
                sb.AppendLine($"{indentationLevel4}if (!ReadAllColumns)");
                sb.AppendLine($"{indentationLevel4}{{");
                sb.AppendLine($"{indentationLevel5}ReadAllColumns = true;");
                sb.AppendLine($"{indentationLevel5}ReadFromDatabase();");
                sb.AppendLine($"{indentationLevel5}OnAmended();");
                sb.AppendLine($"{indentationLevel4}}}");
            }
            sb.AppendLine($"{indentationLevel4}if (!Equals(v_{attributeName}._Value, value)) v_{attributeName}._Value = value;");
            sb.AppendLine($"{indentationLevel3}}}");
            sb.AppendLine($"{indentationLevel2}}}");
            sb.Append($"{indentationLevel2}[NotNull] public {valueType}Value<{contentType}> v_{attributeName} {{ get; }}");
            return sb.ToString();
        }

        /// <summary>
        /// A calculated single reference is also a Guid key in data objects.
        /// </summary>
        private string sourceCodeForDynamicSingleValueReferencePocoProperty()
        {
            string attributeName = TechnicalName;
            return $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}{indentationLevel2}public System.Guid? {attributeName} {{ get; set; }}";
        }

        /// <summary>
        /// The calculated single reference is cached in a field and computed by Get{Name}() while
        /// that field is null. The inner lines use fixed spaces after level-2 indentation rather
        /// than the higher indentation constants.
        /// </summary>
        private string sourceCodeForDynamicSingleValueReferenceProperty()
        {
            string attributeName = TechnicalName;
            string variableName = attributeName.StartLower();
            string contentType = GetReferencedEntityName();
            return $"{indentationLevel2}protected {contentType} {variableName};" + Environment.NewLine +
                   $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}" +
                   $"{indentationLevel2}public {contentType}? {attributeName}" + Environment.NewLine +
                   $"{indentationLevel2}{{" + Environment.NewLine +
                   $"{indentationLevel2}   get" + Environment.NewLine +
                   $"{indentationLevel2}   {{" + Environment.NewLine +
                   $"{indentationLevel2}       if ({variableName} != null) return {variableName};" + Environment.NewLine +
                   $"{indentationLevel2}       {variableName} = Get{attributeName}();" + Environment.NewLine +
                   $"{indentationLevel2}       return {variableName};" + Environment.NewLine +
                   $"{indentationLevel2}   }}" + Environment.NewLine +
                   $"{indentationLevel2}}}";
        }

        /// <summary>
        /// Language dispatch: one property per model language, or a single one without a suffix.
        /// </summary>
        private string sourceCodeForMultiValuePrimitivePocoProperty()
        {
            if (LanguageSpecific != true)
                return sourceCodeForMultiValuePrimitivePocoProperty(null);
            StringBuilder sb = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                sb.AppendLine(sourceCodeForMultiValuePrimitivePocoProperty(language));
            }

            return sb.ToString();
        }

        private string sourceCodeForSingleValuePrimitivePocoProperty()
        {
            if (LanguageSpecific != true)
                return sourceCodeForSingleValuePrimitivePocoProperty(null);
            StringBuilder sb = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                sb.AppendLine(sourceCodeForSingleValuePrimitivePocoProperty(language));
            }

            return sb.ToString();
        }

        private string sourceCodeForPrimitiveProperty()
        {
            if (LanguageSpecific != true)
                return sourceCodeForPrimitiveProperty(null);
            StringBuilder sb = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                sb.AppendLine(sourceCodeForPrimitiveProperty(language));
            }

            return sb.ToString();
        }

        /// <summary>
        /// A multi-valued scalar appears in data objects as a list of the POCO type.
        /// </summary>
        private string sourceCodeForMultiValuePrimitivePocoProperty(Language language)
        {
            // any necessary type conversion between database type and poco type should be implemented at a higher level
            // method sourceCodeForPrimitive provides the implementation
            string pocoType = getPocoCodeType();
            string attribute = TechnicalName;
            string suffix = language?.IsoCodeSuffix;
            string attributeName = attribute + suffix;
            StringBuilder sb = new StringBuilder();
            if (IsObsolete == true)
                sb.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            if (!object.Equals(Name, TechnicalName))
                sb.AppendLine($"{indentationLevel2}{getNameAnnotation()}");
            sb.AppendLine($"{indentationLevel2}{getJsonNameLanguageAnnotation(language)}");
            sb.AppendLine(
                $"{indentationLevel2}public System.Collections.Generic.IList<{pocoType}>? {attributeName} {{ get; set; }}");
            return sb.ToString();
        }

        /// <summary>
        /// The POCO type differs from the object type in two cases: File travels as a base64 string
        /// and Time as int milliseconds. This matches the conversions in SourceCodeForToDataObject
        /// and SourceCodeForUpdateFromDataObject.
        /// </summary>
        private string getPocoCodeType()
        {
            return object.Equals(AttributeType, AttributeTypeBase.File) ? "string?" :
                object.Equals(AttributeType, AttributeTypeBase.Time) ? "int?" : 
                AttributeType?.CodeType;
        }
        
        /// <summary>
        /// Single scalar in the data object. File attributes get a companion {Name}_FileName string
        /// carrying the name and extension.
        /// </summary>
        private string sourceCodeForSingleValuePrimitivePocoProperty(Language language)
        {
            // any necessary type conversion between database type and poco type should be implemented at a higher level
            // method sourceCodeForPrimitive provides the implementation
            string pocoType = getPocoCodeType();
            string attribute = TechnicalName;
            string suffix = language?.IsoCodeSuffix;
            string attributeName = attribute + suffix;
            StringBuilder sb = new StringBuilder();
            if (IsObsolete == true)
                sb.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            if (!object.Equals(Name, TechnicalName))
                sb.AppendLine($"{indentationLevel2}{getNameLanguageAnnotation(language)}");
            sb.AppendLine($"{indentationLevel2}{getJsonNameLanguageAnnotation(language)}");
            // Time is declared explicitly as int?, the same type that getPocoCodeType returns for
            // it.
            if (object.Equals(AttributeType,AttributeTypeBase.Time))
                sb.AppendLine($"{indentationLevel2}public int? {attributeName} {{ get; set; }}");
            else
                sb.AppendLine($"{indentationLevel2}public {pocoType} {attributeName} {{ get; set; }}");
            if (object.Equals(AttributeType, AttributeTypeBase.File))
                sb.AppendLine($"{indentationLevel2}public string? {attributeName}_FileName {{ get; set; }}");
            return sb.ToString();
        }

        /// <summary>
        /// Object-class property for a stored scalar, backed by a get-only v_{Name} holder of class
        /// {TypeName}Value. File attributes get a copying setter plus helper members.
        /// </summary>
        private string sourceCodeForPrimitiveProperty(Language language)
        {
            string valueType = AttributeType?.TechnicalName;
            string contentType = AttributeType?.CodeType;
            string attribute = TechnicalName;
            string suffix = language?.IsoCodeSuffix;
            string attributeName = attribute + suffix;
            StringBuilder sb = new StringBuilder();
            if (object.Equals(AttributeType, AttributeTypeBase.File))
            {
                // Type name for NewObject: one trailing '?' is removed, so "File?" becomes "File"
                // and "File" stays as it is. Null or empty stays unchanged.
                string nonNullableContentType = string.IsNullOrEmpty(contentType) || !contentType.EndsWith('?')
                    ? contentType
                    : contentType[..^1];
                if (IsObsolete == true)
                    sb.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
                sb.AppendLine($"{indentationLevel2}public {contentType} {attributeName}");
                sb.AppendLine($"{indentationLevel2}{{");
                if (UseLazyLoading == true)
                {
                    sb.AppendLine($"{indentationLevel3}get");
                    sb.AppendLine($"{indentationLevel3}{{");
                    sb.AppendLine($"{indentationLevel4}if (v_{attributeName}._Value != null) return v_{attributeName}._Value;");
                    sb.AppendLine($"{indentationLevel4}if (ReadAllColumns) return v_{attributeName}._Value;");
                    sb.AppendLine($"{indentationLevel4}ReadAllColumns = true;");
                    sb.AppendLine($"{indentationLevel4}ReadFromDatabase();");
                    sb.AppendLine($"{indentationLevel4}OnAmended();");
                    sb.AppendLine($"{indentationLevel4}return v_{attributeName}._Value;");
                    sb.AppendLine($"{indentationLevel3}}}");
                }
                else
                {
                    sb.AppendLine($"{indentationLevel3}get => v_{attributeName}._Value;");
                }
                sb.AppendLine($"{indentationLevel3}set");
                sb.AppendLine($"{indentationLevel3}{{");
                // Unlike other scalars, the File setter always forces a full read first, whatever
                // UseLazyLoading says. Null clears the value, and a value equal to the current one
                // is ignored. Otherwise the content is deep-copied into the existing file object,
                // or a new one, which is then written to the database, so the caller's own
                // instance is never stored.
                sb.AppendLine($"{indentationLevel4}if (!ReadAllColumns)");
                sb.AppendLine($"{indentationLevel4}{{");
                sb.AppendLine($"{indentationLevel5}ReadAllColumns = true;");
                sb.AppendLine($"{indentationLevel5}ReadFromDatabase();");
                sb.AppendLine($"{indentationLevel5}OnAmended();");
                sb.AppendLine($"{indentationLevel4}}}");
                sb.AppendLine($"{indentationLevel4}if (value == null)");
                sb.AppendLine($"{indentationLevel4}{{");
                sb.AppendLine($"{indentationLevel5}v_{attributeName}._Value = null;");
                sb.AppendLine($"{indentationLevel5}return;");
                sb.AppendLine($"{indentationLevel4}}}");
                sb.AppendLine($"{indentationLevel4}if (v_{attributeName}._Value != null && Equals(v_{attributeName}._Value, value))");
                sb.AppendLine($"{indentationLevel4}{{");
                sb.AppendLine($"{indentationLevel5}return;");
                sb.AppendLine($"{indentationLevel4}}}");
                sb.AppendLine($"{indentationLevel4}v_{attributeName}._Value ??= NewObject<{nonNullableContentType}>();");
                sb.AppendLine($"{indentationLevel4}v_{attributeName}._Value.DeepCopyFrom(value);");
                sb.AppendLine($"{indentationLevel4}v_{attributeName}._Value.WriteToDatabase();");
                sb.AppendLine($"{indentationLevel3}}}");
                sb.AppendLine($"{indentationLevel2}}}");
                // Write-only helper; loading from a path is delegated to the holder's
                // ValueAsFilePath.
                sb.AppendLine($"{indentationLevel2}public string? {attributeName}_AsFilePath");
                sb.AppendLine($"{indentationLevel2}{{");
                sb.AppendLine($"{indentationLevel3}set");
                sb.AppendLine($"{indentationLevel3}{{");
                sb.AppendLine($"{indentationLevel4}v_{attributeName}.ValueAsFilePath = value;");
                sb.AppendLine($"{indentationLevel3}}}");
                sb.AppendLine($"{indentationLevel2}}}");
                sb.AppendLine();
                // Empty base64 clears the value. Otherwise the bytes go to a temp file named after
                // the given file name and are loaded through {Name}_AsFilePath. The file is
                // deleted right after, so the holder must read it completely during that
                // assignment.
                sb.AppendLine(
                    $"{indentationLevel2}public void Update{attributeName}AsBase64(string? base64String, string? fileNameWithExtension)");
                sb.AppendLine($"{indentationLevel2}{{");
                sb.AppendLine($"{indentationLevel3}if (string.IsNullOrEmpty(base64String))");
                sb.AppendLine($"{indentationLevel3}{{");
                sb.AppendLine($"{indentationLevel4}{attributeName} = null;");
                sb.AppendLine($"{indentationLevel4}return;");
                sb.AppendLine($"{indentationLevel3}}}");
                sb.AppendLine($"{indentationLevel3}var effectiveFilename =");
                sb.AppendLine($"{indentationLevel4}fileNameWithExtension");
                // Without a file name, the current tick count in hex is used, so ticks 0x1F gives
                // "1F.tmp".
                sb.AppendLine($"{indentationLevel4}?? $\"{{DateTime.Now.Ticks:X}}.tmp\";");
                sb.AppendLine($"{indentationLevel3}var filePath =");
                sb.AppendLine($"{indentationLevel4}effectiveFilename.GetTempFileFromFileNameWithExtension()");
                sb.AppendLine($"{indentationLevel4}?? throw new Exception(\"temp file can not be crated\");");
                sb.AppendLine($"{indentationLevel3}var bytes = Convert.FromBase64String(base64String);");
                sb.AppendLine($"{indentationLevel3}System.IO.File.WriteAllBytes(filePath, bytes);");
                sb.AppendLine($"{indentationLevel3}{attributeName}_AsFilePath = filePath;");
                sb.AppendLine($"{indentationLevel3}System.IO.File.Delete(filePath);");
                sb.AppendLine($"{indentationLevel2}}}");
                sb.AppendLine();
                // Image view of the file, null when no file is set.
                sb.AppendLine(
                    $"{indentationLevel2}public System.Drawing.Image? {attributeName}_Image => {attributeName}?.GetImage(true);");
            }
            else
            {
                // Other scalars assign straight to the holder; the setter forces the full read
                // first only under lazy loading.
                if (IsObsolete == true)
                    sb.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
                sb.AppendLine($"{indentationLevel2}public {contentType} {attributeName}");
                sb.AppendLine($"{indentationLevel2}{{");
                if (UseLazyLoading == true)
                {
                    sb.AppendLine($"{indentationLevel3}get");
                    sb.AppendLine($"{indentationLevel3}{{");
                    sb.AppendLine($"{indentationLevel4}if (v_{attributeName}._Value != null) return v_{attributeName}._Value;");
                    sb.AppendLine($"{indentationLevel4}if (ReadAllColumns) return v_{attributeName}._Value;");
                    sb.AppendLine($"{indentationLevel4}ReadAllColumns = true;");
                    sb.AppendLine($"{indentationLevel4}ReadFromDatabase();");
                    sb.AppendLine($"{indentationLevel4}OnAmended();");
                    sb.AppendLine($"{indentationLevel4}return v_{attributeName}._Value;");
                    sb.AppendLine($"{indentationLevel3}}}");
                }
                else
                {
                    sb.AppendLine($"{indentationLevel3}get => v_{attributeName}._Value;");
                }
                sb.AppendLine($"{indentationLevel3}set");
                sb.AppendLine($"{indentationLevel3}{{");
                if (UseLazyLoading == true)
                {
                    sb.AppendLine($"{indentationLevel4}if (!ReadAllColumns)");
                    sb.AppendLine($"{indentationLevel4}{{");
                    sb.AppendLine($"{indentationLevel5}ReadAllColumns = true;");
                    sb.AppendLine($"{indentationLevel5}ReadFromDatabase();");
                    sb.AppendLine($"{indentationLevel5}OnAmended();");
                    sb.AppendLine($"{indentationLevel4}}}");
                }
                sb.AppendLine($"{indentationLevel4}v_{attributeName}._Value = value;");
                sb.AppendLine($"{indentationLevel3}}}");
                sb.AppendLine($"{indentationLevel2}}}");
            }

            if (IsObsolete == true)
                sb.AppendLine($"{indentationLevel2}{getObsoleteAnnotation()}");
            // Holder property named v_{Name}, for example StringValue v_Title for a type String;
            // SourceCodeForInitProperty emits the matching constructor assignment.
            sb.Append($"{indentationLevel2}[NotNull] public {valueType}Value v_{attributeName} {{ get; }}");
            return sb.ToString();
        }

        /// <summary>
        /// Calculated single scalar in the data object: a plain settable property, and File again
        /// adds _FileName. The per-language branch uses the unsuffixed Name annotation.
        /// </summary>
        private string sourceCodeForDynamicSingleValuePrimitivePocoProperty()
        {
            StringBuilder sb = new StringBuilder();
            // any necessary type conversion between database type and poco type should be implemented at a higher level
            // method sourceCodeForPrimitive provides the implementation
            string pocoType = getPocoCodeType();
            string attributeName = TechnicalName;
            if (LanguageSpecific != true)
            {
                sb.AppendLine(
                    $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}{getNameAnnotation(indentationLevel2, Environment.NewLine)}{getJsonNameAnnotation(indentationLevel2, Environment.NewLine)}{indentationLevel2}public {pocoType} {attributeName} {{ get; set; }}");
                if (object.Equals(AttributeType, AttributeTypeBase.File))
                    sb.AppendLine($"{indentationLevel2}public string? {attributeName}_FileName {{ get; set; }}");
            }
            else
            {
                foreach (Language language in LanguageConfiguration.GetModelLanguages())
                {
                    string suffix = language.IsoCodeSuffix;
                    sb.AppendLine(
                        $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}{getNameAnnotation(indentationLevel2, Environment.NewLine)}{getJsonNameLanguageAnnotation(language, indentationLevel2, Environment.NewLine)}{indentationLevel2}public {pocoType} {attributeName}{suffix} {{ get; set; }}");
                    if (object.Equals(AttributeType, AttributeTypeBase.File))
                        sb.AppendLine($"{indentationLevel2}public string? {attributeName}{suffix}_FileName {{ get; set; }}");
                }

            }

            return sb.ToString();
        }

        /// <summary>
        /// The lower-cased field caches the result of Get{Name}{suffix}() and is recomputed after
        /// SourceCodeForRefreshDynamicValues sets it to null.
        /// </summary>
        private string sourceCodeForDynamicSingleValuePrimitiveProperty()
        {
            string contentType = AttributeType?.CodeType;
            string attributeName = TechnicalName;
            string variableName = attributeName.StartLower();
            if (LanguageSpecific != true)
            {
                return $"{indentationLevel2}protected {contentType} {variableName};" + Environment.NewLine +
                       $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}" +
                       $"{indentationLevel2}public {contentType} {attributeName}" + Environment.NewLine +
                       $"{indentationLevel2}{{" + Environment.NewLine +
                       $"{indentationLevel2}   get" + Environment.NewLine +
                       $"{indentationLevel2}   {{" + Environment.NewLine +
                       $"{indentationLevel2}       if ({variableName} != null) return {variableName};" + Environment.NewLine +
                       $"{indentationLevel2}       {variableName} = Get{attributeName}();" + Environment.NewLine +
                       $"{indentationLevel2}       return {variableName};" + Environment.NewLine +
                       $"{indentationLevel2}   }}" + Environment.NewLine +
                       $"{indentationLevel2}}}";
            }

            StringBuilder sb = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                string suffix = language.IsoCodeSuffix;
                sb.AppendLine($"{indentationLevel2}protected {contentType} {variableName}{suffix};" +
                              Environment.NewLine +
                              $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}" +
                              $"{indentationLevel2}public {contentType} {attributeName}{suffix}" +
                              Environment.NewLine +
                              $"{indentationLevel2}{{" + Environment.NewLine +
                              $"{indentationLevel2}   get" + Environment.NewLine +
                              $"{indentationLevel2}   {{" + Environment.NewLine +
                              $"{indentationLevel2}       if ({variableName}{suffix} != null) return {variableName}{suffix};" +
                              Environment.NewLine +
                              $"{indentationLevel2}       {variableName}{suffix} = Get{attributeName}{suffix}();" +
                              Environment.NewLine +
                              $"{indentationLevel2}       return {variableName}{suffix};" + Environment.NewLine +
                              $"{indentationLevel2}   }}" + Environment.NewLine +
                              $"{indentationLevel2}}}");
            }

            return sb.ToString();
        }

        /// <summary>
        /// A calculated multi-valued scalar is a nullable list in the data object.
        /// </summary>
        private string sourceCodeForDynamicMultiValuePrimitivePocoProperty()
        {
            string contentType = AttributeType?.CodeType;
            string attributeName = TechnicalName;
            string variableName = attributeName.StartLower();
            if (LanguageSpecific != true)
            {
                return
                    $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}{getNameAnnotation(indentationLevel2, Environment.NewLine)}{getJsonNameAnnotation(indentationLevel2, Environment.NewLine)}{indentationLevel2}public System.Collections.Generic.IList<{contentType}>? {attributeName} {{ get; set; }}";
            }

            StringBuilder sb = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                string suffix = language.IsoCodeSuffix;
                sb.AppendLine(
                    $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}{getNameAnnotation(indentationLevel2, Environment.NewLine)}{getJsonNameLanguageAnnotation(language, indentationLevel2, Environment.NewLine)}{indentationLevel2}public System.Collections.Generic.IList<{contentType}>? {attributeName}{suffix} {{ get; set; }}");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Same caching as the single calculated form, with an IList field.
        /// </summary>
        private string sourceCodeForDynamicMultiValuePrimitiveProperty()
        {
            string contentType = AttributeType?.CodeType;
            string attributeName = TechnicalName;
            string variableName = attributeName.StartLower();
            if (LanguageSpecific != true)
            {
                return $"{indentationLevel2}protected System.Collections.Generic.IList<{contentType}>? {variableName};" + Environment.NewLine +
                       $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}" +
                       $"{indentationLevel2}public System.Collections.Generic.IList<{contentType}>? {attributeName}" + Environment.NewLine +
                       $"{indentationLevel2}{{" + Environment.NewLine +
                       $"{indentationLevel2}   get" + Environment.NewLine +
                       $"{indentationLevel2}   {{" + Environment.NewLine +
                       $"{indentationLevel2}       if ({variableName} != null) return {variableName};" + Environment.NewLine +
                       $"{indentationLevel2}       {variableName} = Get{attributeName}();" + Environment.NewLine +
                       $"{indentationLevel2}       return {variableName};" + Environment.NewLine +
                       $"{indentationLevel2}   }}" + Environment.NewLine +
                       $"{indentationLevel2}}}";
            }

            StringBuilder sb = new StringBuilder();
            foreach (Language language in LanguageConfiguration.GetModelLanguages())
            {
                string suffix = language.IsoCodeSuffix;
                sb.AppendLine($"{indentationLevel2}protected System.Collections.Generic.IList<{contentType}>? {variableName}{suffix};" +
                              Environment.NewLine +
                              $"{getObsoleteAnnotation(indentationLevel2, Environment.NewLine)}" +
                              $"{indentationLevel2}public System.Collections.Generic.IList<{contentType}>? {attributeName}{suffix}" +
                              Environment.NewLine +
                              $"{indentationLevel2}{{" + Environment.NewLine +
                              $"{indentationLevel2}   get" + Environment.NewLine +
                              $"{indentationLevel2}   {{" + Environment.NewLine +
                              $"{indentationLevel2}       if ({variableName}{suffix} != null) return {variableName}{suffix};" +
                              Environment.NewLine +
                              $"{indentationLevel2}       {variableName}{suffix} = Get{attributeName}{suffix}();" +
                              Environment.NewLine +
                              $"{indentationLevel2}       return {variableName}{suffix};" + Environment.NewLine +
                              $"{indentationLevel2}   }}" + Environment.NewLine +
                              $"{indentationLevel2}}}");
            }

            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Throwing counterpart of IsIncomplete with the same four checks; the message names the
        /// first missing part, together with the attribute and entity names.
        /// </summary>
        public void AssureComplete()
        {
            string message = $"incomplete attribute \"{Name}\" " +
                             $"in entity \"{Entity?.Name}\"";
            if (string.IsNullOrEmpty(Name)) throw new Exception(message + ": name missing");
            if (string.IsNullOrEmpty(TechnicalName)) throw new Exception(message + ": technical name missing");
            if (AttributeType == null) throw new Exception(message + ": attribute type missing");
            if (AttributeType?.IsReference == true && ReferencedEntity == null)
                throw new Exception(message + ": referenced entity missing");
        }

        /// <summary>
        /// Empty strings fail here, but whitespace-only names pass, whereas IsInvalid and
        /// GetIsValid reject whitespace too.
        /// </summary>
        public bool IsIncomplete()
        {
            if (string.IsNullOrEmpty(Name)) return true;
            if (string.IsNullOrEmpty(TechnicalName)) return true;
            if (AttributeType == null) return true;
            if (AttributeType?.IsReference == true && ReferencedEntity == null) return true;
            return false;
        }

        /// <summary>
        /// The core columns Id, Loid, CreatedOn, UpdatedOn and SortKey always count as inherited,
        /// whatever the Inherited flag says.
        /// </summary>
        public bool IsInherited()
        {
            if ("Id".Equals(TechnicalName) ||
                "Loid".Equals(TechnicalName) ||
                "CreatedOn".Equals(TechnicalName) ||
                "UpdatedOn".Equals(TechnicalName) ||
                "SortKey".Equals(TechnicalName))
                return true;

            return
                Inherited.IsTrue();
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
            return AttributeType?.IsReferenceById ?? false;
        }

        public bool IsReferenceByLoid()
        {
            return AttributeType?.IsReferenceByLoid ?? false;
        }

        /// <summary>
        /// True when no per-attribute update endpoint should be generated: obsolete, calculated,
        /// multi-valued or composition attributes, transient ones without change code, and core
        /// columns except SortKey, which does get one.
        /// </summary>
        public bool SkipWebApiGenerateSpecificUpdateMethods()
        {
            if (ObsoleteWarning == true) return true;
            if (ObsoleteError == true) return true;
            if (RunCodeForValue == true) return true;
            if (Transient == true)
                if (RunCodeWhenChanged != true)
                    return true;
            if (IsMultiValue()) return true;
            if (IsComposition()) return true;
            if (IsCoreAttribute && !object.Equals(TechnicalName, "SortKey")) return true;
            return false;
        }

        /// <summary>
        /// Emits a Dart method that sends a new value through the entity's provider, addressed by
        /// the object's Loid and the form view's Loid in hyphenated form (format D). It then
        /// returns the next error popped from the application error list, or null if the widget was
        /// disposed meanwhile. Single compositions pass the part model, single associations a
        /// NamedLoid, and File a base64 string with a file name. Multi-valued references produce an
        /// empty string.
        /// </summary>
        public string GetFlutterFormWidgetSpecificUpdateMethod(FormView formView)
        {
            if (Entity == null) return "";
            if (AttributeType == null) return "";
            StringBuilder code = new StringBuilder();
            string methodName = GetFlutterName().StartUpper();
            string flutterType = Entity.GetFlutterModelClassName();
            if (AttributeType.IsReference)
            {
                if (ReferencedEntity == null) return "";
                if (IsSingleValueCompositionReference)
                {
                    string flutterReferenceType = ReferencedEntity.GetFlutterModelClassName();
                    if (code.Length > 0) code.AppendLine();
                    code.AppendLine(
                        $@"  //generated by {MethodInfo.GetCurrentMethod()?.Fullname()}
  Future<ApplicationError?> update{methodName}({flutterReferenceType}? newValue) async {{
    await ref
        .read({flutterType.StartLower()}Provider(
          loidWithContext(
              data!.loid!,
              formViewLoid: '{formView.Loid:D}'
          )
        ).notifier)
        .update{methodName}AndUpdateState(newValue: newValue);
    if (!mounted) return null;
    return ref.read(applicationErrorListProvider.notifier).pop();
  }}");
                }
                else if (IsSingleValueAssociationReference)
                {
                    if (code.Length > 0) code.AppendLine();
                    code.AppendLine(
                        $@"  //generated by {MethodInfo.GetCurrentMethod()?.Fullname()}
  Future<ApplicationError?> update{methodName}(NamedLoid? newValue) async {{
    await ref
        .read({flutterType.StartLower()}Provider(
          loidWithContext(
              data!.loid!,
              formViewLoid: '{formView.Loid:D}'
          )
        ).notifier)
        .update{methodName}AndUpdateState(newValue: newValue);
    if (!mounted) return null;
    return ref.read(applicationErrorListProvider.notifier).pop();
  }}");
                }
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.File))
            {
                if (code.Length > 0) code.AppendLine();
                string flutterTypeName = AttributeType.GetFlutterName();
                code.AppendLine(
                    $@"  //generated by {MethodInfo.GetCurrentMethod()?.Fullname()}
  Future<ApplicationError?> update{methodName}(
      {flutterTypeName} newValue, String? fileNameWithExtension,) async {{
    await ref
        .read({flutterType.StartLower()}Provider(
          loidWithContext(
              data!.loid!,
              formViewLoid: '{formView.Loid:D}'
          )
        ).notifier)
        .update{methodName}AndUpdateState(
          base64String: newValue,
          fileNameWithExtension: fileNameWithExtension,
        );
    if (!mounted) return null;
    return ref.read(applicationErrorListProvider.notifier).pop();
  }}");
            }
            else
            {
                if (code.Length > 0) code.AppendLine();
                string flutterTypeName = AttributeType.GetFlutterName();
                code.AppendLine(
                    $@"  //generated by {MethodInfo.GetCurrentMethod()?.Fullname()}
  Future<ApplicationError?> update{methodName}({flutterTypeName} newValue) async {{
    await ref
        .read({flutterType.StartLower()}Provider(
          loidWithContext(
              data!.loid!,
              formViewLoid: '{formView.Loid:D}'
          )
        ).notifier)
        .update{methodName}AndUpdateState(newValue: newValue);
    if (!mounted) return null;
    return ref.read(applicationErrorListProvider.notifier).pop();
  }}");
            }

            return code.ToString();
        }

        /// <summary>
        /// Emits the Dart tryUpdate method. It converts the controller text to the attribute's type
        /// (bool by comparing with 'true', dates with DateTime.tryParse, numbers with tryParse,
        /// Time with toDuration) and sends it. On error, an unmounted widget restores the data at
        /// once; otherwise an error dialog is shown whose callback restores both the data and the
        /// controller text. References get no method.
        /// </summary>
        public string GetFlutterFormWidgetSpecificTryUpdateMethod()
        {
            StringBuilder code = new StringBuilder();
            string attributeName = GetFlutterName();
            string methodName = attributeName.StartUpper();
            if (object.Equals(AttributeType, AttributeTypeBase.Boolean))
            {
                code.AppendLine($@"
  Future<void> tryUpdate{methodName}(TextEditingController controller) async {{
    final previousValue = data?.{attributeName};
    final newValue = controller.text;
    final error = await update{methodName}(newValue == 'true');
    if (error == null) return;
    if (!mounted) {{
      data?.{attributeName} = previousValue;
      return;
    }}
    ErrorDialog.show(context, error, () {{
      data?.{attributeName} = previousValue;
      controller.text = previousValue == true ? 'true' : 'false';
    }});
  }}");
            } 
            else if (object.Equals(AttributeType, AttributeTypeBase.Instant))
            {
                code.AppendLine($@"
  Future<void> tryUpdate{methodName}(TextEditingController controller) async {{
    final previousValue = data?.{attributeName};
    final newValue = controller.text;
    final error = await update{methodName}(DateTime.tryParse(newValue));
    if (error == null) return;
    if (!mounted) {{
      data?.{attributeName} = previousValue;
      return;
    }}
    ErrorDialog.show(context, error, () {{
      data?.{attributeName} = previousValue;
      controller.text = previousValue?.toIso8601String() ?? '';
    }});
  }}");
            } 
            else if (object.Equals(AttributeType, AttributeTypeBase.Date))
            {
                code.AppendLine($@"
  Future<void> tryUpdate{methodName}(TextEditingController controller) async {{
    final previousValue = data?.{attributeName};
    final newValue = controller.text;
    final error = await update{methodName}(DateTime.tryParse(newValue));
    if (error == null) return;
    if (!mounted) {{
      data?.{attributeName} = previousValue;
      return;
    }}
    ErrorDialog.show(context, error, () {{
      data?.{attributeName} = previousValue;
      controller.text = previousValue?.toString() ?? '';
    }});
  }}");
            } 
            else if (object.Equals(AttributeType, AttributeTypeBase.Time))
            {
                code.AppendLine($@"
  Future<void> tryUpdate{methodName}(TextEditingController controller) async {{
    final previousValue = data?.{attributeName};
    final newValue = controller.text;
    final error = await update{methodName}(newValue.toDuration());
    if (error == null) return;
    if (!mounted) {{
      data?.{attributeName} = previousValue;
      return;
    }}
    ErrorDialog.show(context, error, () {{
      data?.{attributeName} = previousValue;
      controller.text = previousValue?.toString() ?? '';
    }});
  }}");
            } 
            else if (object.Equals(AttributeType, AttributeTypeBase.IntegralNumber))
            {
                code.AppendLine($@"
  Future<void> tryUpdate{methodName}(TextEditingController controller) async {{
    final previousValue = data?.{attributeName};
    final newValue = controller.text;
    final error = await update{methodName}(int.tryParse(newValue));
    if (error == null) return;
    if (!mounted) {{
      data?.{attributeName} = previousValue;
      return;
    }}
    ErrorDialog.show(context, error, () {{
      data?.{attributeName} = previousValue;
      controller.text = previousValue?.toString() ?? '';
    }});
  }}");
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.RealNumber))
            {
                code.AppendLine($@"
  Future<void> tryUpdate{methodName}(TextEditingController controller) async {{
    final previousValue = data?.{attributeName};
    final newValue = controller.text;
    final error = await update{methodName}(double.tryParse(newValue));
    if (error == null) return;
    if (!mounted) {{
      data?.{attributeName} = previousValue;
      return;
    }}
    ErrorDialog.show(context, error, () {{
      data?.{attributeName} = previousValue;
      controller.text = previousValue?.toString() ?? '';
    }});
  }}");
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.File))
            {
                code.AppendLine($@"
  Future<void> tryUpdate{methodName}(TextEditingController controller) async {{
    final previousValue = data?.{attributeName};
    final newValue = controller.text;
    final error = await update{methodName}(newValue, data?.{attributeName}_fileName);
    if (error == null) return;
    if (!mounted) {{
      data?.{attributeName} = previousValue;
      return;
    }}
    ErrorDialog.show(context, error, () {{
      data?.{attributeName} = previousValue;
      controller.text = previousValue ?? '';
    }});
  }}");
            }
            else if (IsReference != true)
            {
                code.AppendLine($@"
  Future<void> tryUpdate{methodName}(TextEditingController controller) async {{
    final previousValue = data?.{attributeName};
    final newValue = controller.text;
    final error = await update{methodName}(newValue);
    if (error == null) return;
    if (!mounted) {{
      data?.{attributeName} = previousValue;
      return;
    }}
    ErrorDialog.show(context, error, () {{
      data?.{attributeName} = previousValue;
      controller.text = previousValue ?? '';
    }});
  }}");
            }
            return code.ToString();
        }

        /// <summary>
        /// Initial controller text per type: dates, times, instants and reals go through format
        /// helpers, integers through toString, and anything else is shown raw or as empty.
        /// </summary>
        public string getFlutterFormWidgetInit()
        {
            StringBuilder code = new StringBuilder();
            string attributeName = GetFlutterName().StartLower();
            if (object.Equals(AttributeType, AttributeTypeBase.Date))
            {
                code.AppendLine($"_{attributeName}Controller.text = formatDate(data?.{attributeName});");
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.Time))
            {
                code.AppendLine($"_{attributeName}Controller.text = formatDuration(data?.{attributeName});");
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.Instant))
            {
                code.AppendLine($"_{attributeName}Controller.text = formatDateTime(data?.{attributeName});");
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.IntegralNumber))
            {
                code.AppendLine($"_{attributeName}Controller.text = data?.{attributeName}?.toString() ?? '';");
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.RealNumber))
            {
                code.AppendLine($"_{attributeName}Controller.text = formatDouble(data?.{attributeName});");
            }
            else
            {
                code.AppendLine($"_{attributeName}Controller.text = data?.{attributeName} ?? '';");
            }

            return code.ToString();
        }

        /// <summary>
        /// Adds a focus listener that parses the controller text by type and sends the update when
        /// the field loses focus.
        /// </summary>
        public string getFlutterInitStateCode()
        {
            StringBuilder code = new StringBuilder();
            string attributeName = GetFlutterName().StartLower();
            if (object.Equals(AttributeType, AttributeTypeBase.Date))
            {
                code.AppendLine(
                    $@"    _{attributeName}FocusNode.addListener(() async {{
      if (!_{attributeName}FocusNode.hasFocus) {{
        await update{attributeName.StartUpper()}(_{attributeName}Controller.text.toDateTime());
      }}
    }});");
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.Time))
            {
                code.AppendLine(
                    $@"    _{attributeName}FocusNode.addListener(() async {{
      if (!_{attributeName}FocusNode.hasFocus) {{
        await update{attributeName.StartUpper()}(_{attributeName}Controller.text.toDuration());
      }}
    }});");
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.Instant))
            {
                code.AppendLine(
                    $@"    _{attributeName}FocusNode.addListener(() async {{
      if (!_{attributeName}FocusNode.hasFocus) {{
        await update{attributeName.StartUpper()}(_{attributeName}Controller.text.toDateTime());
      }}
    }});");
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.IntegralNumber))
            {
                code.AppendLine(
                    $@"    _{attributeName}FocusNode.addListener(() async {{
      if (!_{attributeName}FocusNode.hasFocus) {{
        await update{attributeName.StartUpper()}(int.tryParse(_{attributeName}Controller.text));
      }}
    }});");
            }
            else if (object.Equals(AttributeType, AttributeTypeBase.RealNumber))
            {
                code.AppendLine(
                    $@"    _{attributeName}FocusNode.addListener(() async {{
      if (!_{attributeName}FocusNode.hasFocus) {{
        await update{attributeName.StartUpper()}(_{attributeName}Controller.text.toDouble());
      }}
    }});");
            }
            else
            {
                code.AppendLine(
                    $@"    _{attributeName}FocusNode.addListener(() async {{
      if (!_{attributeName}FocusNode.hasFocus) {{
        await update{attributeName.StartUpper()}(_{attributeName}Controller.text);
      }}
    }});");
            }

            return code.ToString();
        }

        /// <summary>
        /// Emits an HTTP GET endpoint that validates the token, finds the object by Loid, clears
        /// this attribute, stores the object and returns its data object; exceptions inside the try
        /// become a Problem response.
        /// </summary>
        public string GenerateWebApiSpecificDeleteMethod(Application application)
        {
            StringBuilder result = new StringBuilder();
            string attributeName = TechnicalName;
            string methodName = GetFlutterName();
            string databaseName = application.DatabaseName;
            string entityName = Entity?.TechnicalName;
            // The route segment uses the Flutter name, while the C# method name uses the technical
            // name.
            result.AppendLine($@"    [HttpGet(""delete/{methodName}"")]
    public ActionResult<{databaseName}.Objects.DataObjects.{entityName}?> Delete{attributeName}(
        string token, string loidString)
    {{
        SecurityValidator.AssureTokenIsValid(token);
        var obj = {databaseName}.Objects.Objects.{entityName}Base.ObjectByLoid(new Guid(loidString));
        if (obj == null) return BadRequestObjectNotFound();
        try
        {{");
            // Assigning null to a File attribute goes through the generated setter's null branch.
            result.AppendLine($"            obj.{attributeName} = null;");
            result.Append(@"            obj.WriteToDatabase();
            return Ok(obj.ToDataObject());
        }
        catch (Exception e)
        {
            return Problem(e);
        }
    }");

            return result.ToString();
        }

        /// <summary>
        /// Update endpoint counterpart of the delete method. The body type follows the data-object
        /// conventions: references arrive as Loid text resolved with ObjectByLoid, Time as int
        /// milliseconds, File as a base64 body with the file name as a separate parameter, and
        /// others as the attribute's CodeType.
        /// </summary>
        public string GenerateWebApiSpecificUpdateMethod(Application application)
        {
            StringBuilder result = new StringBuilder();
            string attributeName = TechnicalName;
            string methodName = GetFlutterName();
            string databaseName = application.DatabaseName;
            string entityName = Entity?.TechnicalName;
            string parameterType =
                IsReference == true
                    ? "string"
                    : object.Equals(AttributeType, AttributeTypeBase.Time)
                        ? "int"
                        : AttributeType?.CodeType;
            string referencedEntityName = ReferencedEntity?.TechnicalName;
            result.AppendLine($@"    [HttpPost(""update/{methodName}"")]
    public ActionResult<{databaseName}.Objects.DataObjects.{entityName}?> Update{attributeName}(");
            if (object.Equals(AttributeType, AttributeTypeBase.File))
                result.AppendLine(
                    "        string token, string loidString, string fileNameWithExtension, [FromBody] string base64String)");
            else if (object.Equals(AttributeType, AttributeTypeBase.Time))
                result.AppendLine($"        string token, string loidString, [FromBody] {parameterType} newValue)");
            else result.AppendLine($"        string token, string loidString, [FromBody] {parameterType} newValue)");
            result.AppendLine(
                $@"    {{
        SecurityValidator.AssureTokenIsValid(token);
        var obj = {databaseName}.Objects.Objects.{entityName}Base.ObjectByLoid(new Guid(loidString));
        if (obj == null) return BadRequestObjectNotFound();
        try
        {{");
            if (IsReference == true)
                result.AppendLine(
                    $"            obj.{attributeName} = {databaseName}.Objects.Objects.{referencedEntityName}Base.ObjectByLoid(new Guid(newValue));");
            else if (object.Equals(AttributeType, AttributeTypeBase.File))
                result.AppendLine($"            obj.Update{attributeName}AsBase64(base64String, fileNameWithExtension);");
            else if (object.Equals(AttributeType, AttributeTypeBase.Time))
                result.AppendLine($"            obj.{attributeName} = TimeSpan.FromMilliseconds(newValue);");
            else
                result.AppendLine($"            obj.{attributeName} = newValue;");
            result.Append(@"            obj.WriteToDatabase();
            return Ok(obj.ToDataObject());
        }
        catch (Exception e)
        {
            return Problem(e);
        }
    }");

            return result.ToString();
        }
        #endregion

        #region other non persistent properties and stuff

        /// <summary>
        /// The same five names that IsInherited always treats as inherited.
        /// </summary>
        public bool IsCoreAttribute => TechnicalName is "Id" or "Loid" or "CreatedOn" or "UpdatedOn" or "SortKey";

        public bool IsSingleValueCompositionReference => IsComposition() && IsSingleValue();
        public bool IsMultiValueCompositionReference => IsComposition() && IsMultiValue();

        public bool IsSingleValueAssociationReference => IsAssociationReference && IsSingleValue();
        public bool IsMultiValueAssociationReference => IsAssociationReference && IsMultiValue();
        
        /// <summary>
        /// A reference that is not a composition: either it has no inverse attribute, or its
        /// inverse comes with an InverseAttributeTarget. With InverseAttribute set and no target it
        /// is a composition, and this yields false.
        /// </summary>
        public bool IsAssociationReference => IsReference == true && (InverseAttribute == null || InverseAttribute != null && InverseAttributeTarget != null);

        /// <summary>
        /// Unique-value enforcement is offered only for the listed scalar types; all other types,
        /// such as Boolean, Time, File or references, get false.
        /// </summary>
        public override bool? GetEnforceUniqueValuesEnabled()
        {
            return object.Equals(AttributeType, AttributeTypeBase.Date) ||
                   object.Equals(AttributeType, AttributeTypeBase.EmailAddress) ||
                   object.Equals(AttributeType, AttributeTypeBase.GUID) ||
                   object.Equals(AttributeType, AttributeTypeBase.IntegralNumber) ||
                   object.Equals(AttributeType, AttributeTypeBase.KeyboardShortcut) ||
                   object.Equals(AttributeType, AttributeTypeBase.PhoneNumber) ||
                   object.Equals(AttributeType, AttributeTypeBase.RealNumber) ||
                   object.Equals(AttributeType, AttributeTypeBase.String) ||
                   object.Equals(AttributeType, AttributeTypeBase.URL) ||
                   object.Equals(AttributeType, AttributeTypeBase.Memo);
        }
        #endregion
        
        #region (all) (static) objects

        /// <summary>
        /// Loads the attributes of one entity by SQL, filtered by entity Id and optionally by name,
        /// and ordered by SortKey. A null entity returns null.
        /// </summary>
        public new static IList<Attribute> AllObjects(Entity entity, string searchString)
        {
            if (entity == null) return null;
            string commandText = "select\r\n" +
                                 "    " + GetColumnNamesAsString("x") + "\r\n" +
                                 "from\r\n" +
                                 "    " + AttributeBase.TableName + " x\r\n" +
                                 "where\r\n" +
                                 "    x.[" + Names.Attributes.Attribute.Entity + "]=" + entity.Id + "\r\n" +
                                 "    " + getSearchStringCondition(searchString) + "\r\n" +
                                 "order by\r\n" +
                                 "    x.[SortKey]";
            return ObjectsUsingSql(commandText);
        }
        
        /// <summary>
        /// A blank search string gives null, which leaves that where-clause line as bare
        /// indentation. Otherwise a LIKE with wildcards on both sides matches the text anywhere in
        /// the name, so "Date" finds "StartDate".
        /// </summary>
        private static string getSearchStringCondition(string searchString)
        {
            searchString = searchString?.ToSqlString();
            return !string.IsNullOrWhiteSpace(searchString) ? "and x.[" + Names.Attributes.Attribute.Name + "] like '%" + searchString + "%'" : null;
        }        
        
        #endregion
        
        #region constructing and initializing

        /// <summary>
        /// Shared counter for the parameterless constructor: new attributes receive Ids -1, -2, -3
        /// and so on, one lower per instance.
        /// </summary>
        private static int nextVirtualId = -1;

        public Attribute()
        {
            Id = nextVirtualId--;
            DbSettings = DatabaseSettings.ModelDatabase;
        }

        /// <summary>
        /// This overload does not run the parameterless constructor, so it assigns no virtual Id
        /// and no DbSettings. It adds the new attribute to the entity's list when both the entity
        /// and its list exist.
        /// </summary>
        public Attribute(Entity entity)
        {
            Entity = entity;
            Entity?.Attributes?.Add(this);
        }

        private static IDictionary<Guid, AttributeType> legacyAttributeTypeMap;

        /// <summary>
        /// Built on first access from all attribute types that have a LegacyLoid, then cached in
        /// the static field for all later calls. Dictionary.Add throws if two types share a
        /// LegacyLoid, and when no types load, an empty map is cached.
        /// </summary>
        public static IDictionary<Guid, AttributeType> LegacyAttributeTypeMap
        {
            get
            {
                if (legacyAttributeTypeMap != null) return legacyAttributeTypeMap;

                legacyAttributeTypeMap = new Dictionary<Guid, AttributeType>();
                IList<AttributeType> attributeTypes = AttributeType.AllObjects<AttributeType>();
                if (attributeTypes != null)
                {
                    foreach (AttributeType attributeType in attributeTypes)
                    {
                        if (attributeType.LegacyLoid.HasValue) legacyAttributeTypeMap.Add(attributeType.LegacyLoid.Value, attributeType);
                    }
                }

                return legacyAttributeTypeMap;
            }
        }

        /// <summary>
        /// Like GetIsValid, but the attribute is also invalid when its technical name has an error
        /// message, such as the duplicate report from checkForDuplicateTechnicalName.
        /// </summary>
        public bool IsInvalid()
        {
            if (string.IsNullOrWhiteSpace(Name)) return true;
            if (string.IsNullOrWhiteSpace(TechnicalName)) return true;
            if (AttributeType == null) return true;
            if (IsReference == true && ReferencedEntity == null) return true;
            if (!string.IsNullOrEmpty(ErrorMessageForTechnicalName)) return true;
            return false;
        }

        /// <summary>
        /// Imports the name, technical name, type, referenced entity, collection flag and
        /// expression from an XML attribute node in the legacy format, then writes the attribute
        /// immediately.
        /// </summary>
        public void UpdateFromCanotisBosAttributeNode(System.Xml.XmlNode attributeNode)
        {
            Name = attributeNode.GetChildNodeValue("Name", "DefaultLanguage");
            TechnicalName = attributeNode.GetChildNodeValue("TechnicalName");
            string attributeTypeLoid = attributeNode.GetChildNodeAttributeValue("Datatype", "AttributeType", "Loid");
            // Several legacy type Loids are folded onto one type Loid, and one onto another,
            // before the map lookup. A Loid missing from the map leaves AttributeType unchanged.
            if ("f46bede5-b106-42e7-bdb2-25f0d86973a1".Equals(attributeTypeLoid, StringComparison.OrdinalIgnoreCase)||
                "bf218525-2033-441c-96e8-5a3a6062d4a6".Equals(attributeTypeLoid, StringComparison.OrdinalIgnoreCase)||
                "8d11fcdb-64b5-4db8-9d2f-023e5f2f6b2a".Equals(attributeTypeLoid, StringComparison.OrdinalIgnoreCase)||
                "0e328950-4acf-400a-9614-c6223446ce8d".Equals(attributeTypeLoid, StringComparison.OrdinalIgnoreCase))
            {
                attributeTypeLoid = "49f581dc-a9ca-41ef-9933-5627d18e6383";
            }
            if ("2d93acc6-e04f-46d3-b855-3457013ecab2".Equals(attributeTypeLoid, StringComparison.OrdinalIgnoreCase))
            {
                attributeTypeLoid = "281dc1d5-11a3-48a2-b443-e3d0d3397816";
            }

            if (!string.IsNullOrEmpty(attributeTypeLoid))
            {
                Guid loid = new Guid(attributeTypeLoid);
                if (LegacyAttributeTypeMap.TryGetValue(loid, out AttributeType attributeType))
                    this.AttributeType = attributeType;
            }

            // The referenced entity is matched on its LegacyLoid rather than its Loid.
            string referencedEntityLoid = attributeNode.GetChildNodeAttributeValue("ReferencedEntity", "Entity", "Loid");
            if (!string.IsNullOrEmpty(referencedEntityLoid))
            {
                ReferencedEntity = ObjectByValue<Entity>("LegacyLoid", new Guid(referencedEntityLoid));
            }

            // Only an explicit true marks a collection, by making MaximumCardinality unbounded;
            // otherwise the current cardinality stays.
            string isCollection = attributeNode.GetChildNodeValue("IsCollection");
            if ("true".Equals(isCollection, StringComparison.OrdinalIgnoreCase)) MaximumCardinality = null;

            // The expression is stored in Comment; overridable expressions are preceded by a "[X]
            // overridable" line and a blank line.
            var overridable = "true".Equals(attributeNode.GetChildNodeValue("OverridableExpression"), StringComparison.OrdinalIgnoreCase);
            Comment = overridable
                        ? "[X] overridable" + Environment.NewLine + Environment.NewLine +
                          attributeNode.GetChildNodeValue("Expression")
                        : attributeNode.GetChildNodeValue("Expression");
            
            WriteToDatabase(true);
        }
        
        #endregion
        
        #region callbacks

        /// <summary>
        /// New attributes start optional and single-valued, with cardinality 0..1.
        /// </summary>
        public override void InitializeNewObject()
        {
            base.InitializeNewObject();
            MinimumCardinality = 0;
            MaximumCardinality = 1;
        }

        /// <summary>
        /// After saving, the attribute's own colors are recomputed and its entity updates its
        /// colors too.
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

        /// <summary>
        /// First widget type of the attribute type, ordered by SortKey, whose cardinalities fit
        /// this attribute; null if none fits.
        /// </summary>
        public WidgetType DefaultWidgetType =>
            AttributeType?.WidgetTypes?.OrderBy(x => x.SortKey)
                .FirstOrDefault(x => x.CardinalitiesCompatibleTo(MinimumCardinality, MaximumCardinality));

        /// <summary>
        /// Renaming derives the technical name from the old and new name through the TechnicalName
        /// extension.
        /// </summary>
        public void NameChanged(string previousValue, string newValue)
        {
            updateTechnicalName(previousValue, newValue);
        }

        /// <summary>
        /// Clearing the technical name regenerates it from Name; any non-empty value is kept as
        /// entered.
        /// </summary>
        public void TechnicalNameChanged(string previousValue, string newValue)
        {
            if (string.IsNullOrEmpty(newValue)) updateTechnicalName();
        }

        /// <summary>
        /// Changing the type recomputes the derived flags. IsReference follows the type,
        /// EmbedInExport is enabled only for references, and the export exclusion flag is
        /// recomputed. A default format string is set only when none exists, lazy loading is always
        /// reset to the type's default, and String alone allows suggested values.
        /// </summary>
        public void AttributeTypeChanged(Object previousValue, Object newValue)
        {
            IsReference = AttributeType?.IsReference ?? false;
            EmbedInExportEnabled = IsReference;
            updateExcludeFromExportEnabled();
            if (string.IsNullOrWhiteSpace(FormatString)) FormatString = AttributeType?.DefaultFormatString;
            UseLazyLoading = AttributeType?.DefaultLazyLoading;
            updateCanHaveSuggestedValues();
        }

        /// <summary>
        /// This callback and MultiValuedChanged keep the two fields in step: MaximumCardinality 1
        /// maps to MultiValued null and anything else to true, while MultiValued true maps to
        /// unbounded (null) and anything else to 1.
        /// </summary>
        public void MaximumCardinalityChanged(int? previousValue, int? newValue)
        {
            updateMultiValued();
        }

        /// <summary>
        /// Entities marked ReferencedByLOID force the ReferenceByLOID type; if the type is later
        /// changed away, GetWarnMessageForAttributeType reports it. The inverse attribute choices
        /// are refreshed because they depend on the referenced entity.
        /// </summary>
        public void ReferencedEntityChanged(Object previousValue, Object newValue)
        {
            if (ReferencedEntity?.ReferencedByLOID == true)
                AttributeType = AttributeTypeBase.ReferenceByLOID;
            v_InverseAttribute.OnReferenceableIdsUpdated();
        }

        public void InverseAttributeChanged(Object previousValue, Object newValue)
        {
            updateExcludeFromExportEnabled();
        }

        public void InverseAttributeTargetChanged(Object previousValue, Object newValue)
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

        public void MultiValuedChanged(bool? previousValue, bool? newValue)
        {
            updateMaximumCardinality();
        }

        #endregion

        #region lists

        /// <summary>
        /// Any reference attribute of the referenced entity can serve as the inverse.
        /// </summary>
        public override IList<Attribute> GetAllowedInverseAttributes()
        {
            return ReferencedEntity?.Attributes?.Where(x => x.IsReference == true).ToList();
        }

        /// <summary>
        ///     Falls 1:n
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForAllowedValuesAttribute()
        {
            Entity referencedEntity = ReferencedEntity;
            // No referenced entity yields an empty list, whereas a missing entity or attribute
            // list yields null.
            if (referencedEntity == null) return new List<Attribute>();
            return Entity?.Attributes?
                .Where(x => object.Equals(referencedEntity, x.ReferencedEntity))
                .Where(x => x.MaximumCardinality == null || x.MaximumCardinality > 1).ToList();
        }

        /// <summary>
        /// Multi-valued string attributes of the own entity.
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForSuggestedValuesAttribute()
        {
            return Entity?.StringAttributes?.Where(x => x.MaximumCardinality == null || x.MaximumCardinality > 1).ToList();
        }

        /// <summary>
        /// Own-entity attributes that reference the same entity as the inverse attribute does and
        /// are single-valued; a null MaximumCardinality counts as 0 here and is excluded. The local
        /// named inverseAttribute holds an entity, not an attribute.
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForInverseAttributeTarget()
        {
            Entity referencedEntity = ReferencedEntity;
            Entity inverseAttribute = InverseAttribute?.ReferencedEntity;
            if (referencedEntity == null || InverseAttribute == null || inverseAttribute == null)
                return new List<Attribute>();
            return Entity?.Attributes?
                .Where(x => object.Equals(InverseAttribute.ReferencedEntity, x.ReferencedEntity))
                .Where(x => x.MaximumCardinality.GetValueOrDefault() == 1).ToList();
        }

        /// <summary>
        /// Single-valued Boolean attributes of the own entity.
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForBooleanAttributes()
        {
            return Entity?.Attributes?
                .Where(x => object.Equals(x.AttributeType, AttributeTypeBase.Boolean))
                .Where(x => x.MaximumCardinality == 1).ToList();
        }

        /// <summary>
        /// Single-valued string attributes of the own entity.
        /// </summary>
        public override IList<Attribute> GetAllowedValuesForStringAttributes()
        {
            return Entity?.StringAttributes?
                .Where(x => x.MaximumCardinality == 1).ToList();
        }

        /// <summary>
        /// Distinct, non-blank group names of the entity's attributes, sorted alphabetically.
        /// </summary>
        public override IList<string> GetSuggestedGroups()
        {
            return Entity?.Attributes?
                .Where(x => !string.IsNullOrWhiteSpace(x.Group))
                .Select(x => x.Group)
                .Distinct().OrderBy(x => x).ToList();
        }

        #endregion

        #region warn and error messages

        /// <summary>
        /// Only a warning: the type is not ReferenceByLOID although the referenced entity is
        /// referenced by LOID.
        /// </summary>
        public override string GetWarnMessageForAttributeType()
        {
            if (ReferencedEntity?.ReferencedByLOID == true && !object.Equals(AttributeType, AttributeTypeBase.ReferenceByLOID))
                return "entity \"" + ReferencedEntity.Name + "\" should be referenced by LOID";
            return null;
        }

        public override string GetErrorMessageForTechnicalName()
        {
            StringBuilder result = new StringBuilder();
            checkForDuplicateTechnicalName(result);
            return result.Length > 0 ? result.ToString() : null;
        }

        /// <summary>
        /// Counts other attributes of the same entity with the same technical name that were
        /// updated earlier than this one. Only the later-updated attribute of a duplicate pair gets
        /// the message: if A was saved before B with the same name, B reports and A stays valid.
        /// </summary>
        private void checkForDuplicateTechnicalName(StringBuilder result)
        {
            if (Entity == null) return;

            int? numberOfDuplicates = Database.ExecuteScalarInt(
                "select\r\n" +
                "    count(1)\r\n" +
                "from\r\n" +
                "    " + TableName + " x1\r\n" +
                "    inner join " + TableName + " x2\r\n" +
                "        on\r\n" +
                $"            x2.{Names.Attributes.Attribute.Entity}=x1.{Names.Attributes.Attribute.Entity}\r\n" +
                $"            and x2.{Names.Attributes.Attribute.TechnicalName}=x1.{Names.Attributes.Attribute.TechnicalName}\r\n" +
                "            and x2.Id<>x1.Id\r\n" +
                "            and x2.UpdatedOn>x1.UpdatedOn\r\n" +
                "where\r\n" +
                "    x2.Id=" + Id
            );
            if (numberOfDuplicates == 0) return;
            if (result.Length > 0) result.AppendLine();
            result.Append("This technical name has already been used for another attribute in this entity.");
        }

        #endregion
        
        #region html template

        /// <summary>
        /// Emits an XSLT table row with the attribute's display name as header. Single compositions
        /// leave the cell empty, strings apply templates, and files become an inline PNG data
        /// image. Embedded references render the referenced entity's horizontal table, and
        /// everything else goes through xsl:value-of with a formatted expression.
        /// </summary>
        public string GenerateHtmlTemplateVerticalTableRow(string indentation)
        {
            if (IsIncomplete()) return null;
            if (IsInherited()) return null;
            string attributeTypeName = AttributeType?.TechnicalName;
            string attributeName = TechnicalName;
            if (string.IsNullOrEmpty(attributeTypeName)) return null;
            if (string.IsNullOrEmpty(attributeName)) return null;
            string result;
            switch (attributeTypeName)
            {
                case "ReferenceById" when IsComposition() && IsSingleValue():
                case "ReferenceByLoid" when IsComposition() && IsSingleValue():
                    result = "";
                    break;
                case "String":
                    result = "<xsl:apply-templates select=\"" + attributeName + "\"/>";
                    break;
                case "File":
                    result = "<xsl:element name=\"img\"><xsl:attribute name=\"src\">data:image/png;base64,<xsl:apply-templates select=\"" + attributeName + "\"/></xsl:attribute></xsl:element>";
                    break;
                default:
                {
                    if (attributeTypeName is "ReferenceById" or "ReferenceByLoid" && IsEmbeddedInXml())
                        result = ReferencedEntity?.GenerateHtmlTemplateHorizontalTable(this.Entity, attributeName);
                    else
                    {
                        string codeBlock = generateHtmlTemplateFormattedValue(attributeTypeName, attributeName);
                        result = "<xsl:value-of select=\"" + codeBlock + "\"/>";
                    }
                    break;
                }
            }
            return $"{indentation}<tr><th>{Name}</th><td class=\"fullWidth\">{result}</td></tr>";
        }

        #endregion
        
        #region validation

        /// <summary>
        /// Same checks as IsInvalid without the technical-name error, returning false where
        /// IsInvalid returns true.
        /// </summary>
        public override bool? GetIsValid()
        {
            if (string.IsNullOrWhiteSpace(Name)) return false;
            if (string.IsNullOrWhiteSpace(TechnicalName)) return false;
            if (AttributeType == null) return false;
            if (IsReference == true && ReferencedEntity == null) return false;
            return true;
        }

        #endregion

        #region helper methods

        /// <summary>
        /// Builds the XPath expression for a value. Dates, instants and times are formatted, while
        /// integers and reals use a decimal format named 'de' that the stylesheet must declare,
        /// with '.' for grouping and ',' for decimals: 1234 as Integer shows 1.234, and 1234.5 as
        /// Real shows 1.234,50. Each format call is guarded, so an empty element yields the empty
        /// sequence instead of being formatted. All other types return the element name unchanged.
        /// </summary>
        private static string generateHtmlTemplateFormattedValue(string typeName, string technicalName)
        {
            string result;
            switch (typeName)
            {
                case "Boolean":
                    result = technicalName;
                    break;
                case "Date":
                    result = "if (normalize-space(" + technicalName + ") != ''" + ") then format-dateTime(" + technicalName + ", '[D01].[M01].[Y]') else ()";
                    break;
                case "EmailAddress":
                    result = technicalName;
                    break;
                case "File":
                    result = technicalName;
                    break;
                case "Guid":
                    result = technicalName;
                    break;
                case "Instant":
                    result = "if (normalize-space(" + technicalName + ") != ''" + ") then format-dateTime(" + technicalName + ", '[D01].[M01].[Y] [H01]:[m01]:[s01]') else ()";
                    break;
                case "Integer":
                    result = "if (normalize-space(" + technicalName + ") != ''" + ") then format-number(" + technicalName + ", '#.##0', 'de') else ()";
                    break;
                case "KeyboardShortcut":
                    result = technicalName;
                    break;
                case "PhoneNumber":
                    result = technicalName;
                    break;
                case "Real":
                    result = "if (normalize-space(" + technicalName + ") != ''" + ") then format-number(" + technicalName + ", '#.##0,00', 'de') else ()";
                    break;
                case "ReferenceById":
                case "ReferenceByLoid":
                    result = technicalName;
                    break;
                case "Memo":
                case "String":
                    result = technicalName;
                    break;
                case "Time":
                    result = "if (normalize-space(" + technicalName + ") != ''" + ") then format-time(" + technicalName + ", '[H01]:[m01]') else ()";
                    break;
                case "Url":
                    result = technicalName;
                    break;
                default:
                    result = technicalName;
                    break;
            }
            return result;
        }

        /// <summary>
        /// IsObsolete mirrors ObsoleteWarning or ObsoleteError and controls whether
        /// getObsoleteAnnotation emits anything.
        /// </summary>
        private void updateIsObsolete()
        {
            IsObsolete = ObsoleteWarning == true || ObsoleteError == true;
        }

        private void updateMaximumCardinality()
        {
            MaximumCardinality = MultiValued == true
                ? null
                : 1;
        }

        private void updateMultiValued()
        {
            MultiValued = MaximumCardinality != 1
                ? true
                : null;
        }

        private void updateTechnicalName(string previousValue, string newValue)
        {
            TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
        }

        private void updateTechnicalName()
        {
            string name = Name;
            TechnicalName = name?.TechnicalName();
        }

        /// <summary>
        /// Exclusion from export can be set only for compositions, the only references that
        /// IsEmbeddedInXml embeds without EmbedInExport.
        /// </summary>
        private void updateExcludeFromExportEnabled()
        {
            ExcludeFromExportEnabled = IsComposition();
        }

        private void updateCanHaveSuggestedValues()
        {
            CanHaveSuggestedValues = object.Equals(AttributeType?.TechnicalName, "String");
        }

        /// <summary>
        /// Hidden attributes get gray text, and invalid ones white text on red. Otherwise
        /// non-references keep default colors, compositions get white on purple and associations
        /// black on green.
        /// </summary>
        private void updateColor()
        {
            if (Hidden == true)
            {
                ForeColor = "DarkGray";
                BackColor = null;
            }
            else if (IsInvalid())
            {
                ForeColor = "White";
                BackColor = "Red";
            }
            else
            {
                ForeColor = null;
                BackColor = null;

                if (AttributeType?.IsReference != true) return;

                if (InverseAttribute != null && InverseAttributeTarget == null)
                {
                    // composition
                    ForeColor = "White";
                    BackColor = "MediumPurple";
                }
                else
                {
                    // association
                    ForeColor = "Black";
                    BackColor = "LightGreen";
                }
            }
        }

        /// <summary>
        /// Options for a reference field, resolved by reflection on the referenced entity's code
        /// type. If AllowedValuesAttribute is set, the options are the list it holds on the current
        /// object. Without an inverse attribute, all objects are returned. Otherwise the result is
        /// the objects whose inverse attribute equals the current object's Id, or, with an
        /// InverseAttributeTarget, the Id of the object in that property of the current object; a
        /// null current object queries with a null Id.
        /// </summary>
        public IList<T> GetOptions<T>(object currentObject)
        {
            Type type = ReferencedEntity?.CodeType;
            if (type == null) return null;
            string allowedValuesAttributeName = AllowedValuesAttribute?.TechnicalName;
            string inverseAttributeName = InverseAttribute?.TechnicalName;
            string inverseAttributeTargetName = InverseAttributeTarget?.TechnicalName;
            if (!string.IsNullOrEmpty(allowedValuesAttributeName))
                return currentObject?.GetObjects(allowedValuesAttributeName)?.Cast<T>().ToList();
            if (string.IsNullOrEmpty(inverseAttributeName))
                return (Reflection.InvokeGenericStaticMethod(typeof(T), "AllObjectsNoParameters", type) as IList)?.Cast<T>().ToList();
            return string.IsNullOrEmpty(inverseAttributeTargetName)
                ? (Reflection.InvokeGenericStaticMethod(typeof(T), "ObjectsByIntValue", type,
                              inverseAttributeName, currentObject != null ? (int?)currentObject.GetIdAsInt() : null) as
                          IList)?.Cast<T>().ToList()
                : (Reflection.InvokeGenericStaticMethod(typeof(T), "ObjectsByIntValue", type,
                              inverseAttributeName, currentObject != null ? (int?)Reflection.GetProperty(currentObject, inverseAttributeTargetName)?.GetIdAsInt() : null) as
                          IList)?.Cast<T>().ToList();
        }

        /// <summary>
        /// Display name for a focused-row attribute. In German, the adjective follows the
        /// grammatical gender reported for the referenced entity's name: f gives Selektierte, m
        /// gives Selektierter, and anything else gives Selektiertes, so m for Kunde yields
        /// "Selektierter Kunde".
        /// </summary>
        public string GetNameForAttributeForFocusedRow()
        {
            if (ReferencedEntity == null) return null;
            if (string.IsNullOrWhiteSpace(ReferencedEntity.Name)) return null;
            if (IsGerman())
            {
                de.ixvivia.GermanGrammar.GermanGrammar dyn = new de.ixvivia.GermanGrammar.GermanGrammar(ReferencedEntity.Name);
                return (object.Equals(dyn.Wiktionary?.Genus, "f") ? "Selektierte"
                        : object.Equals(dyn.Wiktionary?.Genus, "m") ? "Selektierter" : "Selektiertes") +
                       " " + ReferencedEntity.Name;
            }

            return "selected " + ReferencedEntity.Name;
        }

        /// <summary>
        /// Creates a transient reference attribute on the own entity with the same referenced
        /// entity and type; null when either is missing.
        /// </summary>
        public Attribute CreateAttributeForFocusedRow()
        {
            if (ReferencedEntity == null) return null;
            if (AttributeType == null) return null;
            return Entity?.CreateTransientReferenceAttribute(
                GetNameForAttributeForFocusedRow(),
                ReferencedEntity,
                AttributeType);
        }

        /// <summary>
        /// Falls back to "Attribute" plus the Id in four digits when there is no ASCII name, so Id
        /// 7 gives Attribute0007 and the virtual Id -3 gives Attribute-0003.
        /// </summary>
        public string GetAsciiOnlyName()
        {
            return TechnicalName?.ToAsciiOnly() ?? $"Attribute{Id:0000}";
        }

        /// <summary>
        /// Name used for Dart members and for Web API route segments.
        /// </summary>
        public string GetFlutterName()
        {
            return GetAsciiOnlyName().StartLower();
        }

        /// <summary>
        /// Searches the widgets of all the entity's form views for the first one whose
        /// AttributeForFocusedRow is this attribute and returns that widget's Attribute, or null
        /// when none matches.
        /// </summary>
        public Attribute FocusableListAttribute =>
            Entity?
                .FormViews?
                .SelectMany(x => x.Widgets ?? new List<FormViewWidget>())
                .Where(x => x.Attribute != null)
                .FirstOrDefault(x => object.Equals(x.AttributeForFocusedRow, this))?
                .Attribute;

        #endregion
    }
}
