/*
 * Represents one column of a table view, bound to an attribute. It turns cell values into display
 * text by attribute type, builds the member path used to reach a value, and picks an effective
 * format string. Change handlers keep name, format, comment, referenced entity, width, widget
 * class and colors in step with the attribute and other properties. It also adds its name to the
 * language-specific string list and takes English names back from it, writing only when the value
 * changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Generating.Code;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class TableViewColumn : Objects.TableViewColumnBase, Interfaces.ITableViewColumn
    {
        #region Methods
        /// <summary>
        /// Checks run in a fixed order. References use the object's ToString; Date and Instant use
        /// FormatString or FormatStrings.Date; Time uses FormatString or HH:mm. Only after these
        /// does the code type decide. A value not of the expected type gives null through the as
        /// cast.
        /// </summary>
        public string GetDisplayValue(object value, CultureInfo cultureInfo)
        {
            if (Attribute?.AttributeType?.IsReference == true)
            {
                return (value as Abstract.Object)?.ToString();
            }

            if (Equals(AttributeTypeBase.Date, Attribute?.AttributeType) || Equals(AttributeTypeBase.Instant, Attribute?.AttributeType))
            {
                var format = FormatString ?? FormatStrings.Date;
                return (value as DateTime?)?.ToString(format, cultureInfo);
            }

            if (Equals(AttributeTypeBase.Time, Attribute?.AttributeType))
            {
                var format = FormatString ?? "HH:mm";
                return (value as TimeSpan?)?.AsString(format);
            }

            switch (Attribute?.AttributeType?.CodeType)
            {
                // True shows a check mark; false, null and values that are not bool show an empty
                // string.
                case "bool?":
                    return ((value as bool?) ?? false) ? "√" : "";
                case "System.DateTime?":
                    return (value as DateTime?)?.ToString(FormatString, cultureInfo);
                case "System.TimeSpan?":
                    return (value as TimeSpan?)?.AsString(FormatString ?? "hh:mm");
                case "File":
                    return value?.ToString();
                case "System.Guid?":
                    var guid = value as Guid?;
                    return guid?.ToString();
                case "int?":
                    return (value as int?)?.ToString(FormatString, cultureInfo);
                // Without a FormatString, 1234.5 is shown as 1,234.50 with an English culture and
                // as 1.234,50 with a German one.
                case "decimal?":
                    return (value as decimal?)?.ToString(FormatString ?? "#,##0.00", cultureInfo);
                default:
                    return value?.ToString();
            }
        }
        #endregion
        #region Statics
        /// <summary>
        /// Finds the column by the string's ObjectId and, if it exists, stores the English text as
        /// Name_en.
        /// </summary>
        public static void UpdateLanguageSpecificString(LanguageSpecificString languageSpecificString)
        {
            var column = ObjectById(languageSpecificString.ObjectId);
            column?.UpdateNameEn(languageSpecificString.English);
        }
        #endregion
        #region Requests

        /// <summary>
        /// Null and empty count as equal here, so clearing an already empty name does not write.
        /// Otherwise the database is written only when the value really changes.
        /// </summary>
        private void UpdateNameEn(string english)
        {
            if (string.IsNullOrEmpty(Name_en)
                && string.IsNullOrEmpty(english))
                return;
            if (Equals(Name_en, english))
                return;
            Name_en = english;
            WriteToDatabase();
        }
        #endregion
        #region Language
        /// <summary>
        /// Adds an entry only when Name is not empty. An unsaved column with a null Id is recorded
        /// with ObjectId -1.
        /// </summary>
        public void AddLanguageSpecificStrings(IList<LanguageSpecificString> result, System.ComponentModel.BackgroundWorker worker)
        {
            worker?.ReportProgress(0, GetType().Name + " \"" + Name + "\"");
            if (!string.IsNullOrEmpty(Name))
                result.Add(new LanguageSpecificString { TypeName = GetType().Name, ObjectId = Id ?? -1, Value = Name, English = Name_en });
        }
        #endregion
        /// <summary>
        /// These checks compare the attribute type's technical name. With no attribute or no type,
        /// every one of them is false.
        /// </summary>
        public bool IsBoolean => "Boolean".Equals(typeName);
        public bool IsInteger => "Integer".Equals(typeName);
        public bool IsReal => "Real".Equals(typeName);
        public bool IsNumeric => IsInteger || IsReal;
        public bool IsDate => "Date".Equals(typeName);
        public bool IsTime => "Time".Equals(typeName);
        public bool IsInstant => "Instant".Equals(typeName);
        public bool IsDateTime => IsDate || IsTime || IsInstant;
        public string AttributeTechnicalName => Attribute?.TechnicalName;
        /// <summary>
        /// Booleans and times are read through a member with a v_ prefix plus ValueAsBoolean or
        /// ValueAsDateTime. For example, context t and technical name Active give
        /// t.v_Active.ValueAsBoolean. Other attributes use context.technicalName. When
        /// languagSpecific is set, the user's language IsoCode suffix is appended, which adds
        /// nothing if the user or language is not found. The user is looked up only for this last
        /// case.
        /// </summary>
        public string AttributePath(string context, bool languagSpecific, string username)
        {
            var technicalName = Attribute?.TechnicalName;
            if (IsBoolean)
            {
                var result = "v_" + technicalName + ".ValueAsBoolean";
                result = string.IsNullOrWhiteSpace(context) ? result : context + "." + result;
                Tracing.Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", is boolean: " + result);
                return result;
            }

            if (IsTime)
            {
                var result = "v_" + technicalName + ".ValueAsDateTime";
                result = string.IsNullOrWhiteSpace(context) ? result : context + "." + result;
                Tracing.Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", is time: " + result);
                return result;
            }

            var user = Abstract.Object.AssureUser(username, DatabaseSettings.UserDatabase);
            var other = string.IsNullOrWhiteSpace(context)
                ? (languagSpecific ? technicalName + user?.Language?.GetIsoCodeSuffix() : technicalName)
                : (languagSpecific ? context + "." + technicalName + user?.Language?.GetIsoCodeSuffix() : context + "." + technicalName);
            Tracing.Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", other: " + other);
            return other;
        }

        /// <summary>
        /// An explicit FormatString always wins. Otherwise reals get 0.00, integers 0, dates
        /// dd.MM.yyyy, times HH:mm and instants yyyy-MM-dd HH:mm:ss; any other type gives null.
        /// </summary>
        public string FormatStringEffektive
        {
            get
            {
                if (!string.IsNullOrEmpty(FormatString))
                    return FormatString;
                if (IsNumeric)
                    return IsReal ? "0.00" : "0";
                if (IsDateTime)
                {
                    if (IsDate)
                        return "dd.MM.yyyy";
                    if (IsTime)
                        return "HH:mm";
                    return "yyyy-MM-dd HH:mm:ss";
                }

                return null;
            }
        }

        #region Events

        /// <summary>
        /// The column's Entity follows its table view and becomes null when the view is removed.
        /// </summary>
        public void TableViewChanged(Abstract.Object previousValue, Abstract.Object newValue)
        {
            Entity = TableView?.Entity;
        }

        /// <summary>
        /// Takes name, format string, comment and referenced entity from the new attribute; with no
        /// attribute all four become null.
        /// </summary>
        public void AttributeChanged(Abstract.Object oldValue, Abstract.Object newValue)
        {
            var attribute = Attribute;
            Name = attribute?.Name;
            FormatString = Attribute?.FormatString;
            Comment = Attribute?.Comment;
            ReferencedEntity = attribute?.ReferencedEntity;
        }

        public void Name_enChanged(string previousValue, string newValue)
        {
        }

        /// <summary>
        /// Name and example value both feed the width calculation, so a change to either one
        /// recomputes Width.
        /// </summary>
        public void NameChanged(string previousValue, string newValue)
        {
            UpdateWidth();
        }

        public void WidgetTypeChanged(Abstract.Object previousValue, Abstract.Object newValue)
        {
            updateWidgetClassName();
        }

        public void ExampleValueChanged(string previousValue, string newValue)
        {
            UpdateWidth();
        }

        /// <summary>
        /// Recomputes the colors whenever Invisible changes; only true counts as invisible, and
        /// null is treated like false.
        /// </summary>
        public void InvisibleChanged(bool? previousValue, bool? newValue)
        {
            updateForegroundColor();
            updateBackgroundColor();
        }

        /// <summary>
        /// When Factories.ColumnHeader is null, Width becomes null.
        /// </summary>
        public void UpdateWidth()
        {
            Width = Factories.ColumnHeader?.CalculateColumnWidth(this);
        }

        #endregion
        #region Overrides

        public override void ExecuteSubsequentTasks()
        {
            base.ExecuteSubsequentTasks();
            AdministrationOfEntities.TouchOwn(DbSettings);
        }

        /// <summary>
        /// The allowed widget types are those of the attribute type; the result is null without an
        /// attribute or type.
        /// </summary>
        public override IList<WidgetType> GetAllowedWidgetTypes()
        {
            return Attribute?.AttributeType?.WidgetTypes;
        }

        /// <summary>
        /// A column with an embedded table view has no width of its own. Its name is then not
        /// editable either, since GetIsNameEnabled returns the same value.
        /// </summary>
        public override bool? GetHasOwnWidth()
        {
            return EmbeddedTableView == null;
        }

        public override bool? GetIsNameEnabled()
        {
            return GetHasOwnWidth();
        }

        /// <summary>
        /// Embedded table views are possible only for reference attributes; the result is null when
        /// the attribute or its type is missing.
        /// </summary>
        public override bool? GetIsEmbeddedTableViewEnabled()
        {
            return Attribute?.AttributeType?.IsReference;
        }

        #endregion
        #region Privates

        /// <summary>
        /// WidgetClass follows the chosen widget type's class name and becomes null when no widget
        /// type is set.
        /// </summary>
        private void updateWidgetClassName()
        {
            WidgetClass = WidgetType?.GetClassName();
        }

        private void updateForegroundColor()
        {
            BackgroundColor = Invisible == true ? "Black" : null;
        }

        private void updateBackgroundColor()
        {
            BackgroundColor = Invisible == true ? "LightGray" : null;
        }
        #endregion

        /// <summary>
        /// Technical name of the attribute type; it is the value every Is... check compares
        /// against.
        /// </summary>
        private string typeName => Attribute?.AttributeType?.TechnicalName;
    }
}
