/*
 * Holds the persistent state of a VerwaltungVonBerechtigungenCore: the standard base columns plus
 * an Owner reference to a User, kept in the v_Owner value holder, and a lazily loaded
 * Berechtigungen list of Privilege objects. The Owner field is carried through the copy,
 * deep-load, amendment, persistent-value, update-statement, XML and data-transfer-object overrides
 * that the base class calls. Berechtigungen is cached on first access and cleared in
 * RefreshDynamicValues. The administration actions only forward row operations on that list to the
 * IObjectAdministration they receive.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public abstract partial class VerwaltungVonBerechtigungenCoreBase : Object
    {
        protected VerwaltungVonBerechtigungenCoreBase()
        {
            // v_Owner is get-only, so its holder can only be created here, and it must exist
            // before the Owner property or any override that touches it is used.
            this.v_Owner = new ReferenceByIdValue<User>(this, nameof(this.Owner), false);
        }

        public static readonly string TableName = "VerwaltungVonBerechtigungenCore";

        /// <summary>
        /// This is the list GetColumnNamesAsString turns into the select list of the batched query,
        /// and it matches AllColumnNames entry for entry.
        /// </summary>
        public static readonly string[] ColumnNames = [
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner",
        ];

        public static readonly string[] AllColumnNames = [
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner",
        ];

        public static readonly string[] CompositionPropertyNames = [
        ];

        public override string DbTableName
        {
            get
            {
                // Returns the same literal as TableName.
                return "VerwaltungVonBerechtigungenCore";
            }
        }

        #region Default Association

            public override Object AddObjectFor(string attributeName)
            {
                // Only Berechtigungen gets a new Privilege; any other attribute name falls through
                // and yields null.
                switch (attributeName)
                {
                    case nameof(Berechtigungen):
                        return Object.NewObject<Privilege>();
                }

                return null;
            }
        #endregion

        #region Default Actions

            public virtual string BerechtigungAusBerechtigungenÖffnen(IObjectAdministration admin)
            {
                admin.ActivateSelectedRow(nameof(Berechtigungen));
                return null;
            }

            public virtual string BerechtigungInBerechtigungenAnlegen(IObjectAdministration admin)
            {
                admin.AddRow(nameof(Berechtigungen), true);
                return null;
            }

            public virtual string BerechtigungAusBerechtigungenLöschen(IObjectAdministration admin)
            {
                admin.DeleteSelectedRow(nameof(Berechtigungen));
                // Unlike the other actions, this one returns a message text for the user after the
                // row is deleted; the others return null.
                return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
            }

            public virtual string BerechtigungAusBerechtigungenNachOben(IObjectAdministration admin)
            {
                admin.MoveUpSelectedRow(nameof(Berechtigungen));
                return null;
            }

            public virtual string BerechtigungAusBerechtigungenNachUnten(IObjectAdministration admin)
            {
                admin.MoveDownSelectedRow(nameof(Berechtigungen));
                return null;
            }
        #endregion

        #region Structure Checker
        public int GetCompositionObjectsCount()
        {
            // Starts at 1 and adds nothing, since CompositionPropertyNames is empty, so the result
            // is always 1.
            var count = 1;

            return count;
        }
        #endregion

        #region Reference
        public ReferenceByIdValue<User> v_Owner { get; }
        public User Owner
        {
            get
            {
                return this.v_Owner._Value;
            }
            set
            {
                // Assigning the user already held leaves v_Owner untouched.
                if (!object.Equals(this.v_Owner._Value, value))
                {
                    this.v_Owner._Value = value;
                }
            }
        }
        #endregion

        #region Dynamic Lists
        protected IList<Privilege> berechtigungen;
        public IList<Privilege> Berechtigungen
        {
            get
            {
                // The first access loads every Privilege through DbSettings, not only those linked
                // to this object. The list stays cached until RefreshDynamicValues sets the field
                // back to null.
                if (this.berechtigungen == null)
                {
                    this.berechtigungen = PrivilegeBase.AllObjects(DbSettings);
                }

                return this.berechtigungen;
            }
        }
        #endregion

        #region Common Methods
        public virtual void DeepCopyFrom(VerwaltungVonBerechtigungenCore source, ProgressObserver progressObserver = null)
        {
            // log and set status
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // call base
            base.DeepCopyFrom(source);

            // The finally block makes sure quiet mode is stopped even if the base copy or the
            // assignment throws.
            try
            {
                // prevent possible infinite loops
                this.StartQuietMode();

                // Copies the reference to the same User object rather than a copy of it; a null
                // source leaves Owner null.
                this.Owner = source?.Owner;
            }
            finally
            {
                // prevent possible infinite loops
                this.StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            var start = DateTime.Now;
            
            // reset properties
            base.DeepLoad();

            try
            {
                // prevent possible infinite loops
                this.StartQuietMode();

                // Each property is read only for its side effect of being loaded, and the result
                // is discarded.
                _ = this.Id.HasValue;
                _ = this.Loid.HasValue;
                _ = this.CreatedOn.HasValue;
                _ = this.UpdatedOn.HasValue;
                _ = this.SortKey.HasValue;

                _ = this.Owner;
            }
            finally
            {
                // prevent possible infinite loops
                this.StopQuietMode();

                // The duration is logged inside finally, so it is written even when loading a
                // property throws.
                if (MethodBase.GetCurrentMethod() is { } method)
                {
                    Log.LogDuration(method, start, this.ToString());
                }
            }
        }
        #endregion

        #region Amendments
        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            if (base.IsAmended())
            {
                return true;
            }

            // Returns true if the base values or the Owner reference report a change;
            // Berechtigungen is not checked.
            if (this.v_Owner.IsAmended())
            {
                return true;
            }

            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();

            this.v_Owner.Reinit();
        }

        /// <summary>
        /// Resets any transient values which have been loaded dynamically.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }
        #endregion

        #region Database Methods
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <summary>
        /// Clear internally cached dynamic relation values
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();

            this.berechtigungen = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Owner is assigned only when the dictionary has that key, so a partial value set
            // keeps the current owner. The quiet assignment updates the holder without going
            // through the Owner setter.
            if (value.ContainsKey("Owner"))
            {
                this.v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            }
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The assignment added here and the parameter added in AddUpdateCommandParameters both
            // use the name "Owner", so they must stay in step.
            base.AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Writes the referenced user's id, not the User object.
            base.AddDbParameter(parameters, "Owner", this.v_Owner.Id);
        }
        #endregion

        #region XML
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            try
            {
                this.StartQuietMode();

                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var value = childNode.InnerText;
                    // For Owner the reference is taken from the child's Loid attribute; the inner
                    // text is used only for the Loid element.
                    var key = childNode.Attributes?["Loid"]?.Value;

                    switch (childNode.Name)
                    {
                        case "Loid":
                            {
                                // A non-empty text that is not a valid Guid makes new Guid throw a
                                // FormatException; an empty one sets Loid to null.
                                var guid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value);
                                this.Loid = guid;
                                // The new Loid is written to the database at once, while the other
                                // elements only change the object in memory.
                                this.UpdateObjectInDatabase();
                            }
                            break;
                        case "Owner":
                            {
                                // Guid.Parse throws on a malformed attribute; a missing or empty
                                // attribute clears Owner. The User is looked up by its Loid
                                // column.
                                this.Owner = string.IsNullOrEmpty(key) ? null : Object.ObjectByValue<User>(nameof(User.Loid), Guid.Parse(key), null);
                            }
                            break;
                        case "Berechtigungen":
                            {
                                // Berechtigungen is written by WriteXml but skipped on import, and
                                // element names not listed here are ignored.
                                continue;
                            }
                    }
                }
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement(nameof(Owner), Owner);
            // Reading Berechtigungen here triggers the lazy load if it has not happened yet.
            writer.WriteElement(nameof(Berechtigungen), Berechtigungen?.Select(x => (Object)x).ToArray());
        }
        #endregion

        #region Data Transfer Object
        public de.ixvivia.DatabaseManager.Objects.DataObjects.VerwaltungVonBerechtigungenCore ToDataObject()
        {
            var result = new de.ixvivia.DatabaseManager.Objects.DataObjects.VerwaltungVonBerechtigungenCore()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Owner = this.Owner?.Loid,
            };
            // Privileges without a Loid are dropped, so the list can be shorter than
            // Berechtigungen; for example, three privileges of which one has no Loid give two
            // Guids.
            result.Berechtigungen = Berechtigungen?.Where(x => x.Loid.HasValue)
                    .Select(x => x.Loid.Value)
                    .ToList();
            return result;
        }

        /// <summary>
        /// Id, SortKey and Berechtigungen are not taken from the data object. Owner is resolved
        /// from its Loid, so a null Owner in the data object is handed to ObjectByLoid as null.
        /// </summary>
        public void UpdateFromDataObject(de.ixvivia.DatabaseManager.Objects.DataObjects.VerwaltungVonBerechtigungenCore from)
        {
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            this.Owner = Object.ObjectByLoid<User>(from.Owner);
        }
        #endregion

        public override string EntityName
        {
            get
            {
                // Fixed display name of the entity.
                return "Verwaltung von Berechtigungen (Core)";
            }
        }
    }
}
