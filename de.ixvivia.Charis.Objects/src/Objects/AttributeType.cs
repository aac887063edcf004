using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class AttributeType : AttributeTypeBase, IAttributeType
    {
        /// <summary>
        /// true, if the AttributeType represents a reference to another Object
        /// </summary>
        public bool IsReference => IsReferenceById || IsReferenceByLoid;

        /// <summary>
        /// An attribute type is the same whichever database it was read from: the designer's
        /// attributes hold those of the user database (copied there from the model), the
        /// comparisons with ReferenceByID, String … those of the model database.
        /// </summary>
        public override bool Equals(object obj) => ReferenceEquals(this, obj) || obj is AttributeType other && Loid != null && Equals(Loid, other.Loid);

        public override int GetHashCode() => Loid?.GetHashCode() ?? 0;

        /// <summary>
        /// true, if the AttributeType represents a reference by ID (Integer) to another Object
        /// </summary>
        public bool IsReferenceById => Equals(this, ReferenceByID);

        /// <summary>
        /// true, if the AttributeType represents a reference by lObID (Guid) to another Object
        /// </summary>
        public bool IsReferenceByLoid => Equals(this, ReferenceByLOID);

        /// <summary>
        /// Returns the default column width to be used in UI presentations of objects
        /// </summary>
        public int DefaultColumnWidth
        {
            get
            {
                // Matches on TechnicalName strings, so a type whose technical name differs from
                // these literals, for example after a rename, silently gets the default width of
                // 130.
                switch (TechnicalName)
                {
                    case "Boolean":
                        return 25;

                    case "Guid":
                        return 258;

                    case "Instant":
                        return 140;

                    case "Date":
                        return 82;

                    case "Time":
                        return 51;

                    case "Integer":
                        return 70;

                    case "Real":
                        return 80;

                    // References and the text-like types below list 130 explicitly, the same value
                    // as the default.
                    case "ReferenceById":
                    case "ReferenceByLoid":
                        return 130;

                    case "KeyboardShortcut":
                    case "Url":
                    case "EmailAddress":
                    case "PhoneNumber":
                        return 130;

                    case "File":
                        return 75;

                    default:
                        return 130;
                }
            }
        }

        /// <summary>
        /// Determines the basic type to be used in a definition of an attribute in object data grids.
        /// Some semantically specialized basic types (like files or keyboard shortcuts) share the same basic type with other attribute types.
        /// These types are mapped to their basic types in this method
        /// </summary>
        public string BasicTypeName()
        {
            switch (TechnicalName)
            {
                case "File":
                    return "int?";

                case "KeyboardShortcut":
                    return "string";

                // Only File and KeyboardShortcut are remapped, and every other type uses its
                // CodeType unchanged.
                default:
                    return CodeType;
            }
        }

        public void NameChanged(string previousValue, string newValue)
        {
            // Called on rename, and the technical name is recomputed from both the previous and
            // the new name.
            TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
        }

        public string GetFlutterName()
        {
            // Unlike the width and basic-type lookups, this compares against the type instances
            // rather than TechnicalName. Every result is a nullable type.
            if (Equals(this, Boolean)) return "bool?";
            if (Equals(this, Date)) return "DateTime?";
            if (Equals(this, EmailAddress)) return "String?";
            if (Equals(this, File)) return "String?";
            if (Equals(this, GUID)) return "String?";
            if (Equals(this, Instant)) return "DateTime?";
            if (Equals(this, IntegralNumber)) return "int?";
            if (Equals(this, KeyboardShortcut)) return "String?";
            if (Equals(this, PhoneNumber)) return "String?";
            if (Equals(this, RealNumber)) return "double?";
            if (Equals(this, ReferenceByID)) return "int?";
            if (Equals(this, ReferenceByLOID)) return "String?";
            if (Equals(this, String)) return "String?";
            if (Equals(this, Time)) return "Duration?";
            if (Equals(this, URL)) return "String?";
            if (Equals(this, Bytes)) return "String?";
            if (Equals(this, Memo)) return "String?";
            if (Equals(this, Geography)) return "String?";
            // Any attribute type not listed above throws, so a newly added type must be added here
            // before its Flutter type can be produced.
            throw new System.Exception("unsupported attribute type: " + Name);
        }
    }
}
