/*
 * Adds the persistent Name value to the sorting-direction object and wires it into each lifecycle
 * step the base object defines: copying, loading, amendment tracking, reinitialising, database
 * updates, XML round-tripping and conversion to and from the lightweight data object. Name is held
 * in a StringValue, and every one of these overrides calls the base implementation first and then
 * handles Name. XML and database writes use the key "Name", which must match the one used when
 * reading back. Copying and XML reading run inside quiet mode, which is closed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract partial class SortingDirectionBase : Abstract.Object
    {
        public override string DbTableName
        {
            get => "SortingDirection";
        }

        public override string ToString()
        {
            // Falls back to the base text only while Name is null; an empty string is still
            // returned as is.
            return Name == null ? base.ToString() : Name;
        }

        /// <summary>
        /// gibt die Zahl an Objekten dieses Typs zurück, wie sie in einer Collection angezeigt würden, wenn sie mit der Methode AddToCollection in eine solche eingruppiert würden.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            // This type has no compositions, so the count is always 1, the object itself.
            var count = 1;
            return count;
        }

        public virtual void DeepCopyFrom(SortingDirection source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // The base part is copied before quiet mode starts; only the Name assignment runs
            // inside it. A null source gives a null Name.
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Name = source?.Name;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // Taken before base.DeepLoad so the logged duration covers the base load as well.
            var startTime = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (!Id.HasValue)
                {
                }

                if (!Loid.HasValue)
                {
                }

                if (!CreatedOn.HasValue)
                {
                }

                if (!UpdatedOn.HasValue)
                {
                }

                if (!SortKey.HasValue)
                {
                }

                if (Name == null)
                {
                }
            }
            finally
            {
                StopQuietMode();
                // Logging sits in the finally block, so a duration is written even when loading
                // throws; it is skipped if reflection yields no method.
                MethodBase mb = MethodInfo.GetCurrentMethod();
                if (mb != null)
                {
                    Log.LogDuration(mb, startTime, ToString());
                }
            }
        }

        protected SortingDirectionBase()
        {
            // The value object is created here, in the constructor, because the Name property
            // reads and writes through it and would otherwise hit a null reference.
            v_Name = new StringValue(this, "Name");
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get => v_Name._Value;
            set
            {
                v_Name._Value = value;
            }
        }

        public StringValue v_Name { get; }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // The object counts as amended if either the base fields or the Name value report a
            // change.
            if (base.IsAmended()) return true;
            else if (v_Name.IsAmended()) return true;
            else return false;
        }

        /// <summary>
        /// setzt den aktuellen Wert der Felder des Objektes aus dem letzten von der Datenbank zurück gelesenen Zustand erneut.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Name.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // A dictionary without a "Name" key leaves the current Name unchanged instead of
            // clearing it.
            if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The column added here and the parameter added in AddUpdateCommandParameters must use
            // the same name, "Name", so the update statement and its parameters match.
            AddUpdateAssignment(assignments, "Name");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Name", Name);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode property in node.ChildNodes)
                {
                    var value = property.InnerText;
                    // The Loid attribute is read for every element but is not used in the cases
                    // below.
                    var loid = property.Attributes?["Loid"]?.Value;
                    switch (property.Name)
                    {
                        case "Loid":
                            // Empty text clears the Loid; non-empty text that is not a valid GUID
                            // makes the Guid constructor throw. The database update runs right
                            // away, inside quiet mode.
                            Loid = string.IsNullOrEmpty(value) ? (Guid?) null : new Guid(value);
                            UpdateObjectInDatabase();
                            break;
                        case "Name":
                            // Elements with any other name fall through the switch and are
                            // ignored.
                            Name = value;
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Written after the base elements under the name that UpdateFromXml reads back.
            writer.WriteElement("Name", Name);
        }

        public DataObjects.SortingDirection ToLightWeightDataObject()
        {
            // Copies the same six fields as ToDataObject.
            return new DataObjects.SortingDirection
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name
            };
        }

        public DataObjects.SortingDirection ToDataObject()
        {
            return new DataObjects.SortingDirection
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name
            };
        }

        public void UpdateFromDataObject(DataObjects.SortingDirection from)
        {
            // Id and SortKey are not taken from the data object, so they keep their current
            // values.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Name = from.Name;
        }
    }
}
