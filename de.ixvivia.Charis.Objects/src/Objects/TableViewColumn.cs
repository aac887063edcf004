/*
 * Describes one table-view column and how its cell values are turned into text. GetDisplayValue
 * picks a formatting branch from the column attribute's type, and FormatString overrides the
 * built-in default formats. FormatStringEffektive applies a similar fallback chain of its own.
 * AttributePath builds a dotted member path for the attribute: boolean and time attributes map to
 * a typed value under a "v_" prefix, and other attributes can get the user's language ISO suffix.
 * The ...Changed handlers keep derived fields such as name, format, width, widget class and
 * colours in step. The language methods export Name and import Name_de.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class TableViewColumn : TableViewColumnBase, ITableViewColumn
    {
        #region methods

        /// <summary>
        /// Reference types are checked first, then Date/Instant and Time by equality with shared
        /// AttributeTypeBase values, and only after that the CodeType string. So a Date column uses
        /// FormatStrings.Date when FormatString is null, whatever its CodeType says. A value whose
        /// runtime type does not match its branch, such as a string in a Date column, becomes null
        /// through the as-cast instead of throwing.
        /// </summary>
        public string GetDisplayValue(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (Attribute?.AttributeType?.IsReference == true)
            {
                return (value as Abstract.Object)?.ToString();
            }
            else if ((AttributeTypeBase.Date.Equals(Attribute?.AttributeType)) ||
                     (AttributeTypeBase.Instant.Equals(Attribute?.AttributeType)))
            {
                string format = FormatString ?? FormatStrings.Date;
                return (value as DateTime?)?.ToString(format, cultureInfo);
            }
            else if (AttributeTypeBase.Time.Equals(Attribute?.AttributeType))
            {
                string format = FormatString ?? "HH:mm";
                return (value as TimeSpan?)?.AsString(format);
            }
            else
            {
                switch (Attribute?.AttributeType?.CodeType)
                {
                    case ("File"):
                        return value?.ToString();
                    case "System.Guid?":
                        return (value as Guid?)?.ToString();
                    case "bool?":
                        // A null value and false both render as an empty string; only true shows
                        // the check mark.
                        return (value as bool?).GetValueOrDefault() ? "√" : "";
                    case "int?":
                        // With a null FormatString, int.ToString(null, culture) uses the general
                        // format, so 1234 gives "1234".
                        return (value as int?)?.ToString(FormatString, cultureInfo);
                    case "decimal?":
                        // The default pattern groups thousands and keeps two decimals: 1234.5
                        // gives "1,234.50" under an English culture and "1.234,50" under a German
                        // one.
                        return (value as decimal?)?.ToString(FormatString ?? "#,##0.00", cultureInfo);
                    case "System.DateTime?":
                        return (value as DateTime?)?.ToString(FormatString, cultureInfo);
                    case "System.TimeSpan?":
                        return (value as TimeSpan?)?.AsString(FormatString ?? "hh:mm");
                    default:
                        return value?.ToString();
                }
            }
        }

        /// <summary>
        /// The column is looked up by ObjectId, and nothing happens if none is found. An id
        /// belonging to an object of another type makes the explicit cast throw
        /// InvalidCastException.
        /// </summary>
        public static void UpdateLanguageSpecificString(LanguageSpecificString languageSpecificString)
        {
            TableViewColumn? tableViewColumn = (TableViewColumn?)ObjectById(languageSpecificString.ObjectId, null);
            tableViewColumn?.UpdateNameDe(languageSpecificString.German);
        }

        private void UpdateNameDe(string? german)
        {
            // Null and empty count as equal here, so switching between them does not cause a
            // database write.
            if (string.IsNullOrEmpty(Name_de) && string.IsNullOrEmpty(german))
            {
                return;
            }
            if (Equals(Name_de, german))
            {
                return;
            }
            Name_de = german;

            // This is reached only when the German name really differs, so re-importing unchanged
            // strings writes nothing.
            WriteToDatabase(true);
        }

        public void AddLanguageSpecificStrings(IList<LanguageSpecificString> result, System.ComponentModel.BackgroundWorker? worker)
        {
            // The progress percentage is always 0; only the message text names the current column.
            worker?.ReportProgress(0, GetType().Name + " \"" + Name + "\"");

            if (!string.IsNullOrEmpty(Name))
            {
                // A column that has no Id yet is exported with ObjectId -1.
                LanguageSpecificString? languageSpecificString = new()
                {
                    TypeName = GetType().Name,
                    ObjectId = Id ?? -1,
                    Value = Name,
                    German = Name_de
                };
                result.Add(languageSpecificString);
            }
        }

        /// <summary>
        /// The attribute type's TechnicalName drives every Is... flag below; a missing attribute or
        /// type makes all of them false.
        /// </summary>
        private string? typeName => Attribute?.AttributeType?.TechnicalName;

        public bool IsBoolean => "Boolean".Equals(typeName);
        public bool IsInteger => "Integer".Equals(typeName);
        public bool IsReal => "Real".Equals(typeName);
        public bool IsNumeric => IsInteger || IsReal;
        public bool IsDate => "Date".Equals(typeName);
        public bool IsTime => "Time".Equals(typeName);
        public bool IsInstant => "Instant".Equals(typeName);
        public bool IsDateTime => IsDate || IsTime || IsInstant;

        public string? AttributeTechnicalName => Attribute?.TechnicalName;

        /// <summary>
        /// The boolean and time branches ignore languagSpecific and username. For example, context
        /// "order" with boolean attribute "paid" gives "order.v_paid.ValueAsBoolean". A
        /// non-language-specific text attribute "amount" gives "order.amount", and with an empty
        /// context just "amount".
        /// </summary>
        public string? AttributePath(string? context, bool languagSpecific, string? username)
        {
            string? technicalName = Attribute?.TechnicalName;

            if (IsBoolean)
            {
                string t = "v_" + technicalName + ".ValueAsBoolean";
                string p = string.IsNullOrWhiteSpace(context) ? t : context + "." + t;
                Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", is boolean: " + p);
                return p;
            }
            else if (IsTime)
            {
                string t = "v_" + technicalName + ".ValueAsDateTime";
                string p = string.IsNullOrWhiteSpace(context) ? t : context + "." + t;
                Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", is time: " + p);
                return p;
            }
            else
            {
                // The user is resolved only in this branch. If the user or its language is null,
                // the suffix drops out and the plain name is returned even when languagSpecific is
                // true.
                User? u = AssureUser(username, DatabaseSettings.UserDatabase);
                string? p = !string.IsNullOrWhiteSpace(context)
                    ? (languagSpecific ? $"{context}.{technicalName}{u?.Language?.GetIsoCodeSuffix()}" : $"{context}.{technicalName}")
                    : (languagSpecific ? $"{technicalName}{u?.Language?.GetIsoCodeSuffix()}" : technicalName);
                Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", other: " + p);
                return p;
            }
        }

        /// <summary>
        /// This decides by TechnicalName and uses fixed patterns: Real gives "0.00", Integer "0",
        /// Date "dd.MM.yyyy", Time "HH:mm" and Instant "yyyy-MM-dd HH:mm:ss". An empty FormatString
        /// counts as unset here, whereas GetDisplayValue falls back only on null.
        /// </summary>
        public string? FormatStringEffektive
        {
            get
            {
                if (!string.IsNullOrEmpty(FormatString))
                {
                    return FormatString;
                }
                else if (IsNumeric)
                {
                    return IsReal ? "0.00" : "0";
                }
                else if (IsDateTime)
                {
                    return IsDate ? "dd.MM.yyyy" : IsTime ? "HH:mm" : "yyyy-MM-dd HH:mm:ss";
                }
                else
                {
                    return null;
                }
            }
        }

        public void TableViewChanged(Abstract.Object? previousValue, Abstract.Object? newValue)
        {
            // The column's Entity follows its table view's Entity; a null TableView clears it.
            Entity = TableView?.Entity;
        }

        public void AttributeChanged(Abstract.Object? oldValue, Abstract.Object? newValue)
        {
            // The name, format, comment and referenced entity are copied from the new attribute,
            // replacing any values set by hand. A null attribute clears all four.
            var attribute = Attribute;
            Name = attribute?.Name;
            FormatString = Attribute?.FormatString;
            Comment = Attribute?.Comment;
            ReferencedEntity = attribute?.ReferencedEntity;
        }

        /// <summary>
        /// Width depends on the header text and the example value, so either change recalculates
        /// it.
        /// </summary>
        public void NameChanged(string? previousValue, string? newValue)
        {
            UpdateWidth();
        }

        public void Name_deChanged(string? previousValue, string? newValue)
        {
        }

        public void WidgetTypeChanged(Abstract.Object? previousValue, Abstract.Object? newValue)
        {
            updateWidgetClassName();
        }

        public void ExampleValueChanged(string? previousValue, string? newValue)
        {
            UpdateWidth();
        }

        public void InvisibleChanged(bool? previousValue, bool? newValue)
        {
            updateForegroundColor();
            updateBackgroundColor();
        }

        #endregion methods

        #region internal
        public void UpdateWidth()
        {
            // Width becomes null when no column-header factory is available.
            Width = Factories.ColumnHeader?.CalculateColumnWidth(this);
        }

        public override void ExecuteSubsequentTasks()
        {
            base.ExecuteSubsequentTasks();
            // The own entities are touched only after the base class has finished its subsequent
            // tasks.
            AdministrationOfEntities.TouchOwn(DbSettings);
        }

        public override IList<WidgetType>? GetAllowedWidgetTypes()
        {
            return Attribute?.AttributeType?.WidgetTypes;
        }

        /// <summary>
        /// A column that embeds a table view has no width of its own, and its name is disabled as
        /// well.
        /// </summary>
        public override bool? GetHasOwnWidth() { return EmbeddedTableView == null; }
        public override bool? GetIsNameEnabled() { return GetHasOwnWidth(); }
        /// <summary>
        /// Only reference attributes may embed a table view; this is null when the attribute type
        /// is unknown.
        /// </summary>
        public override bool? GetIsEmbeddedTableViewEnabled() => Attribute?.AttributeType?.IsReference;

        private void updateWidgetClassName()
        {
            WidgetClass = WidgetType?.GetClassName();
        }

        private void updateForegroundColor()
        {
            BackgroundColor = Invisible.GetValueOrDefault() ? "Black" : null;
        }

        private void updateBackgroundColor()
        {
            BackgroundColor = Invisible.GetValueOrDefault() ? "LightGray" : null;
        }

        #endregion internal
    }
}
