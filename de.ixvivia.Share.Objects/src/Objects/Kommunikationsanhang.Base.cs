/*
 * Maps one row of the Kommunikationsanhang table to an object with three own values: a by-id
 * reference to a Kommunikation, the string Bezeichnung and a File Dokument. The constructor
 * creates a value wrapper for each, tied to this owner and its column name. Each property setter
 * locks the instance and writes through its wrapper. The overrides mostly run the base
 * implementation first and then handle the three columns in a fixed order, covering change
 * tracking, row loading, SQL update building, XML import and export, refresh and deletion. Static
 * helpers forward typed lookups and SELECT building to the generic base methods, using
 * Kommunikationsanhang as the type.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Objects.Objects;
using System.Linq;
using File = de.ixvivia.Charis.Objects.Objects.File;

namespace de.ixvivia.Share.Objects.Objects
{
    public abstract class KommunikationsanhangBase : Object
    {

        /// <summary>
        /// Hides the base static with new and holds the same text that DbTableName returns.
        /// </summary>
        public new static readonly string TableName = "Kommunikationsanhang";

        /// <summary>
        /// The last three names are the columns this class maps itself; the others are not handled
        /// anywhere in this class.
        /// </summary>
        public static readonly string[] ColumnNames =
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Kommunikation",
            "Bezeichnung",
            "Dokument"
        };
        /// <summary>
        /// Holds the same eight names, in the same order, as ColumnNames.
        /// </summary>
        public static readonly string[] AllColumnNames =
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Kommunikation",
            "Bezeichnung",
            "Dokument"
        };
        /// <summary>
        /// Empty, so no composition property is declared through this list.
        /// </summary>
        public new static readonly string[] CompositionPropertyNames =
        {
        };

        /// <summary>
        /// Bezeichnung is also the text ToString returns when it is set.
        /// </summary>
        public new static readonly string IdentifyingAttributeName = "Bezeichnung";

        public override string DbTableName => "Kommunikationsanhang";

        /// <summary>
        /// This text also forms the keys of KeyIdMap, the progress message in DeepCopyFrom and the
        /// label of the DeepLoad log entry.
        /// </summary>
        public override string ToString()
        {
            return Bezeichnung == null ? base.ToString() : Bezeichnung.ToString();
        }

        /// <summary>
        /// Returns the constant 1 whatever the object holds.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int amount = 1;
            return amount;
        }

        /// <summary>
        /// Kommunikation is not copied here. With a null source, Bezeichnung and Dokument both
        /// become null, and the observer receives a null message.
        /// </summary>
        public virtual void DeepCopyFrom(Kommunikationsanhang source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Paired with StopQuietMode in the finally block, so quiet mode ends even when the
            // Dokument setter throws during its database write.
            this.StartQuietMode();
            try
            {
                this.Bezeichnung = source?.Bezeichnung;
                this.Dokument = source?.Dokument;
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        /// <summary>
        /// The start time is taken before base.DeepLoad, so the logged duration includes the base
        /// loading.
        /// </summary>
        public override void DeepLoad()
        {
            var startTime = DateTime.Now;
            base.DeepLoad();
            this.StartQuietMode();
            try
            {
                if (!this.Id.HasValue)
                {
                }
                if (!this.Loid.HasValue)
                {
                }
                if (!this.CreatedOn.HasValue)
                {
                }
                if (!this.UpdatedOn.HasValue)
                {
                }
                if (!this.SortKey.HasValue)
                {
                }
                if (this.Kommunikation == null)
                {
                }
                if (this.Bezeichnung == null)
                {
                }
                if (this.Dokument?.Content == null)
                {
                }
            }
            finally
            {
                this.StopQuietMode();
                // Runs in finally, so a duration is logged even when loading throws.
                Logging.LogDuration(MethodInfo.GetCurrentMethod(), startTime, ToString());
            }
        }


        /// <summary>
        /// The wrappers must exist before any property is used, because every getter and setter
        /// dereferences them without a null check. The name passed to each wrapper matches the
        /// column string used in UpdateObjectFromPersistentValues and AddUpdateAssignments.
        /// </summary>
        protected KommunikationsanhangBase()
        {
            v_Kommunikation = new ReferenceByIdValue<Kommunikation>(this, "Kommunikation");
            v_Bezeichnung = new StringValue(this, "Bezeichnung");
            v_Dokument = new FileValue(this, "Dokument");
        }
        /// <summary>
        /// The setter assigns only when object.Equals reports a change, so setting the same
        /// reference again does not touch the wrapper.
        /// </summary>
        public Kommunikation Kommunikation
        {
            get { return v_Kommunikation._Value; }
            set
            {
                lock (this)
                {
                    if (!object.Equals(v_Kommunikation._Value, value))
                        v_Kommunikation._Value = value;
                }
            }
        }

        /// <summary>
        /// AddUpdateCommandParameters reads the stored Id from this wrapper rather than from the
        /// referenced object.
        /// </summary>
        public ReferenceByIdValue<Kommunikation> v_Kommunikation { get; }

        /// <summary>
        /// Bezeichnung des Dokuments.
        /// </summary>
        public string Bezeichnung
        {
            get {
                return v_Bezeichnung._Value;
            }
            // Unlike the Kommunikation setter, this one assigns on every call, even when the value
            // is unchanged.
            set
            {
                lock (this)
                {
                    v_Bezeichnung._Value = value;
                }
            }
        }

        public StringValue v_Bezeichnung { get; }

        /// <summary>
        /// The setter never stores the given File. It copies the File's content into a File owned
        /// by this attachment, created on first use, and writes that copy at once. For example,
        /// setting file A and then file B reuses the same owned File, which then holds B's data.
        /// Setting null only drops the reference; it does not delete the owned File.
        /// </summary>
        public File Dokument
        {
            get { return v_Dokument._Value; }
            set
            {
                lock (this)
                {
                    if (value == null)
                    {
                        v_Dokument._Value = null;
                    }
                    else
                    {
                        if (v_Dokument._Value == null)
                        {
                            v_Dokument._Value = NewObject<File>();
                        }
                        v_Dokument._Value.DeepCopyFrom(value);
                        // This write happens while the lock is still held, independent of when the
                        // attachment itself is saved.
                        v_Dokument._Value.WriteToDatabase(true);
                    }
                }
            }
        }

        /// <summary>
        /// Write-only. It hands a path to the FileValue and bypasses the copy-and-write steps of
        /// the Dokument setter.
        /// </summary>
        public string Dokument_AsFilePath
        {
            set
            {
                lock (this)
                {
                    v_Dokument.ValueAsFilePath = value;
                }
            }
        }

        public FileValue v_Dokument { get; }

        /// <summary>
        /// Passes the amended mark on to the referenced Kommunikation. When no reference is set,
        /// the propagation stops here.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            Kommunikation?.OnAmended();
        }

        /// <summary>
        /// Returns true as soon as the base or any one of the three wrappers reports a change.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Kommunikation.IsAmended()) return true;
            if (v_Bezeichnung.IsAmended()) return true;
            if (v_Dokument.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();

            v_Kommunikation.Reinit();
            v_Bezeichnung.Reinit();
            v_Dokument.Reinit();
        }


        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }


        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }
        /// <summary>
        /// Deletes the owned Dokument file along with this object. The referenced Kommunikation is
        /// only a reference and is left in place.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();

            Dokument?.DeleteInDatabase();
        }

        /// <summary>
        /// Also refreshes the referenced Kommunikation, if one is set.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();

            Kommunikation?.Refresh();
        }

        /// <summary>
        /// Only keys present in the dictionary are assigned, so a partial row leaves the other
        /// values as they are.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(
            IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            if (value.ContainsKey("Kommunikation"))
                    v_Kommunikation.AssignValueQuietly(value["Kommunikation"],
                        "Kommunikation");
            if (value.ContainsKey("Bezeichnung"))
                    v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"],
                        "Bezeichnung");
            if (value.ContainsKey("Dokument"))
                    v_Dokument.AssignValueQuietly(value["Dokument"],
                        "Dokument");
        }



        /// <summary>
        /// These names must match the parameter names added in AddUpdateCommandParameters.
        /// </summary>
        protected override void AddUpdateAssignments(
            List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

            AddUpdateAssignment(assignments, "Kommunikation");
            AddUpdateAssignment(assignments, "Bezeichnung");
            AddUpdateAssignment(assignments, "Dokument");
        }

        protected override void AddUpdateCommandParameters(
            List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

            // The reference is passed as its Id and Dokument as the File object itself. Any
            // conversion happens inside AddDbParameter.
            AddDbParameter(parameters, "Kommunikation",
                v_Kommunikation.Id);
            AddDbParameter(parameters, "Bezeichnung",
                Bezeichnung);
            AddDbParameter(parameters, "Dokument",
                Dokument);
        }

        /// <summary>
        /// Child elements are matched by name, and elements with any other name are ignored. A
        /// Dokument element leaves Dokument unchanged.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            foreach (XmlNode childNode in node.ChildNodes)
            {
                var text = childNode.InnerText;
                var loidString = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Kommunikation":
                        // With no Loid attribute, or an empty one, the reference becomes null even
                        // if the element has text. Otherwise the object is looked up by Loid, and
                        // if that finds nothing, by its AsString value compared to the element
                        // text. Guid.Parse throws on a malformed Loid.
                        Kommunikation =
                            string.IsNullOrEmpty(loidString)
                            ? null
                            : ObjectByValue<Kommunikation>("Loid",
                                Guid.Parse(loidString))
                                ?? ObjectByValue<Kommunikation>("AsString", text);
                        break;
                    case "Bezeichnung":
                        Bezeichnung = text;
                        break;
                    case "Dokument":
                        break;
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // The element names are the same ones UpdateFromXml reads back.
            writer.WriteElement("Kommunikation", this.Kommunikation);
            writer.WriteElement("Bezeichnung", this.Bezeichnung);
            writer.WriteElement("Dokument", this.Dokument);
        }

        public override string EntityName
        {
            get => "Kommunikationsanhang";
        }

        public new static Kommunikationsanhang NewObject()
        {
            return NewObject<Kommunikationsanhang>();
        }

        /// <summary>
        /// Objects without an Id are skipped. Each key is the object's ToString text, a space and
        /// v_Id.ToTechnicalString(), and each value is the Id. For example, Bezeichnung "Rechnung"
        /// gives a key of "Rechnung " followed by the technical id text. ToDictionary throws if two
        /// objects yield the same key.
        /// </summary>
        public new static IDictionary<string, int> KeyIdMap(
            string inverseAttributeName = null,
            object inverseAttributeTarget = null)
        {
            // If the target is not an Object, id is null and the filter compares the column with
            // null.
            var id = (inverseAttributeTarget as Object)?.Id;
            return string.IsNullOrEmpty(inverseAttributeName)
                ? AllObjects<Kommunikationsanhang>().Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",
                    x => x.Id.GetValueOrDefault())
                : ObjectsByValue<Kommunikationsanhang>(inverseAttributeName, id)
                    .Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",
                        x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// This method and the lookups that follow pass the arguments unchanged to the generic base
        /// method with this type.
        /// </summary>
        public new static IList<Kommunikationsanhang> AllObjects(
            DatabaseSettings settings = null)
        {
            return AllObjects<Kommunikationsanhang>(settings);
        }

        public new static Kommunikationsanhang ObjectById(int? id,
            DatabaseSettings settings = null)
        {
            return ObjectById<Kommunikationsanhang>(id, settings);
        }

        public new static Kommunikationsanhang ObjectByLoid(Guid? loid,
            DatabaseSettings settings = null)
        {
            return ObjectByLoid<Kommunikationsanhang>(loid, settings);
        }

        public new static Kommunikationsanhang OwnObject()
        {
            return OwnObject<Kommunikationsanhang>();
        }

        public new static IList<Kommunikationsanhang> ObjectsByValue(
            string columnName, bool? value)
        {
            return ObjectsByValue<Kommunikationsanhang>(
                columnName, value);
        }

        public new static IList<Kommunikationsanhang> ObjectsByValue(
            string columnName, Guid? value)
        {
            return ObjectsByValue<Kommunikationsanhang>(
                columnName, value);
        }

        public new static IList<Kommunikationsanhang> ObjectsByValue(
            string columnName, DateTime? value)
        {
            return ObjectsByValue<Kommunikationsanhang>(
                columnName, value);
        }

        public new static IList<Kommunikationsanhang> ObjectsByValue(
            string columnName, int? value)
        {
            return ObjectsByValue<Kommunikationsanhang>(
                columnName, value);
        }

        public new static IList<Kommunikationsanhang> ObjectsByValue(
            string columnName, decimal? value)
        {
            return ObjectsByValue<Kommunikationsanhang>(
                columnName, value);
        }

        public new static IList<Kommunikationsanhang> ObjectsByValue(
            string columnName, string value)
        {
            return ObjectsByValue<Kommunikationsanhang>(
                columnName, value);
        }

        public new static IList<Kommunikationsanhang> ObjectsUsingSql(
            string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Kommunikationsanhang>(sql, settings);
        }

        /// <summary>
        /// A value that is not a string reaches LikeCondition as null.
        /// </summary>
        public new static string BuildSelectStatementUsingLike(
            string columnName, object value)
        {
            return BuildSelectStatement(typeof(Kommunikationsanhang),
                new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds an equality condition on the given column.
        /// </summary>
        public new static string BuildSelectStatement(
            string columnName, object value)
        {
            return BuildSelectStatement(typeof(Kommunikationsanhang),
                new EqualCondition(new EqualColumn(columnName), value));
        }

        public new static string BuildSelectStatement(
            SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Kommunikationsanhang),
                condition, null);
        }

        public new static string BuildSelectStatement(SqlCondition condition,
            OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Kommunikationsanhang),
                condition, orderByColumns, null);
        }

        /// <summary>
        /// Wraps a single order column in a one-element array; null stays null, so no ordering is
        /// passed.
        /// </summary>
        public new static string BuildSelectStatement(SqlCondition condition,
            OrderByColumn orderByColumns, string name)
        {
            return BuildSelectStatement(typeof(Kommunikationsanhang),
                condition, orderByColumns == null
                    ? null
                    : new[] { orderByColumns }, name);
        }

        public new static string BuildSelectStatement(SqlCondition condition,
            IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Kommunikationsanhang),
                condition, orderByColumns, null);
        }

        public new static string BuildSelectStatement(SqlCondition condition,
            IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Kommunikationsanhang),
                condition, orderByColumns, tableNameInSql);
        }
    }
}
