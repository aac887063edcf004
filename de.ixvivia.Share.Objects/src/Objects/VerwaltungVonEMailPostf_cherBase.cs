/*
 * Base class for a record that has an Owner user reference, a list of EMailPostfach objects and
 * one selected EMailPostfach, with commands to open, create, delete and reorder entries of that
 * list. Only Owner is written to the row's columns; the list is loaded lazily from all
 * EMailPostfach rows and cached until RefreshDynamicValues, and the selection is cleared by
 * ResetTransientValues. The same three values are carried through XML import and export, full and
 * view-filtered data objects, and JSON deserialization, with bulk assignments wrapped in quiet or
 * batch mode. Static helpers delegate loading and SQL building to the generic Object methods for
 * this type.
 */
using System;
using System.Text.Json;
using System.Reflection;
using System.Xml;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using MimeKit;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Data;
using System.Data.Common;
using de.ixvivia.Share.Objects.Names.FormViews;
using de.ixvivia.Share.Objects.Names.Attributes;
using de.ixvivia.Share.Objects.Objects;
using de.ixvivia.Share.Objects.DataObjects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using User = de.ixvivia.Charis.Objects.Objects.User;


namespace de.ixvivia.Share.Objects.Objects
{
    public abstract class VerwaltungVonEMailPostfächerBase:de.ixvivia.Charis.Objects.Abstract.Object
    {
        public static readonly string TableName = "VerwaltungVonEMailPostfächer";
        /// <summary>
        /// The six persisted columns are the ones read and written for this table; neither
        /// EMailPostfächer nor SelektiertesEMailPostfach appears here, so neither has a column of
        /// its own in this table.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] CompositionPropertyNames = new string[] { };
        public static readonly string IdentifyingAttributeName = "";
        
        /// <summary>
        /// Cache behind the EMailPostfächer property; null means not loaded yet, and
        /// RefreshDynamicValues sets it back to null to force a reload.
        /// </summary>
        protected IList<EMailPostfach> eMailPostfächer;
        
        
        
        public override string DbTableName { get {
    return "VerwaltungVonEMailPostfächer";
} }
        
        /// <summary>
        /// Creates a fresh EMailPostfach for the attribute name "EMailPostfächer" and returns null
        /// for any other name, so callers must handle null for unknown attributes.
        /// </summary>
        public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            if("EMailPostfächer" == attributeName) return de.ixvivia.Charis.Objects.Abstract.Object.NewObject<EMailPostfach>();
            
            return null;
        }
        
        
        /// <summary>
        /// Shows the given mailbox in the EMailPostfach form view; the ObjectList ties that view to
        /// this object's EMailPostfächer list and its selection attribute. Always returns null.
        /// </summary>
        public virtual string EMailPostfachÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, EMailPostfach targetObject)
        {
            admin.ShowObject(targetObject, de.ixvivia.Share.Objects.Names.FormViews.EMailPostfach.EMailPostfach_, new de.ixvivia.Charis.Objects.ObjectList<EMailPostfach>(admin, this, de.ixvivia.Share.Objects.Names.Attributes.VerwaltungVonEMailPostfächer.EMailPostfächer, de.ixvivia.Share.Objects.Names.Attributes.VerwaltungVonEMailPostfächer.SelektiertesEMailPostfach, de.ixvivia.Share.Objects.Names.FormViews.EMailPostfach.EMailPostfach_));
            return null;
        }
        
        public virtual string EMailPostfachAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            // The new, not yet listed object becomes the selection before it is shown, so the
            // opened form and SelektiertesEMailPostfach refer to the same instance.
            var neuesObjekt = de.ixvivia.Charis.Objects.Abstract.Object.NewObject<EMailPostfach>();
            SelektiertesEMailPostfach = neuesObjekt;
            
            // Unlike EMailPostfachÖffnen, the form to show is named by the literal
            // "E-Mail-Postfach", while the ObjectList still uses the EMailPostfach_ form view
            // constant.
            admin.ShowObject(neuesObjekt, "E-Mail-Postfach", new de.ixvivia.Charis.Objects.ObjectList<EMailPostfach>(admin, this, de.ixvivia.Share.Objects.Names.Attributes.VerwaltungVonEMailPostfächer.EMailPostfächer, de.ixvivia.Share.Objects.Names.Attributes.VerwaltungVonEMailPostfächer.SelektiertesEMailPostfach, de.ixvivia.Share.Objects.Names.FormViews.EMailPostfach.EMailPostfach_));
            return null;
        }
        
        /// <summary>
        /// Deletes the target's database row and does nothing for a null target. The cached
        /// eMailPostfächer list and the selection are not changed here, so the deleted object
        /// remains in the list until RefreshDynamicValues clears the cache.
        /// </summary>
        public virtual string EMailPostfachLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, EMailPostfach targetObject)
        {
            if(targetObject != null)
                targetObject.DeleteInDatabase();
            return null;
        }
        
        public virtual string EMailPostfachNachOben(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, EMailPostfach targetObject)
        {
            // Returns without moving anything when the list is null; otherwise MoveUp reorders the
            // target within the cached list.
            if(EMailPostfächer == null) return null;
            EMailPostfächer.MoveUp(targetObject);
            return null;
        }
        
        public virtual string EMailPostfachNachUnten(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, EMailPostfach targetObject)
        {
            // Mirrors EMailPostfachNachOben, but moves the target one place down.
            if(EMailPostfächer == null) return null;
            EMailPostfächer.MoveDown(targetObject);
            return null;
        }
        
        public int GetCompositionObjectsCount()
        {
            // The count starts and stays at 1, since the class lists no composition properties.
            var count = 1;
            
            return count;
        }
        
        /// <summary>
        /// Runs the base copy first, then assigns Owner and the selection in quiet mode, so the
        /// copy points to the same User and EMailPostfach as the source rather than to copies. A
        /// null source leaves both references null, and the observer, when given, is advanced once
        /// with the source's text.
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonEMailPostfächer source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
                SelektiertesEMailPostfach = source?.SelektiertesEMailPostfach;
                
            }
            finally
            {
                // Quiet mode ends in finally, so an exception during the copy cannot leave the
                // object stuck in quiet mode.
                StopQuietMode();
            }
        }
        
        #region Value: Owner
        
        /// <summary>
        /// Holds the Owner reference; the constructor creates it, so it is never null on a
        /// constructed object.
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User> v_Owner { get; }
        
        public User Owner {
            get
            {
                return v_Owner._Value;
            }
            set
            {
                // Assigning a value equal to the current one under Object.Equals leaves v_Owner
                // untouched.
                if (!Object.Equals(v_Owner._Value, value))
                {
                    v_Owner._Value = value;
                }
            }
        }
        #endregion
        
        
        #region Value: EMailPostfächer
        
        public  IList<EMailPostfach> EMailPostfächer {
            get
            {
                // Loads every EMailPostfach row from this object's DbSettings on first read, not
                // just those linked to this record, and keeps the result until
                // RefreshDynamicValues resets the field.
                return eMailPostfächer ?? (eMailPostfächer = EMailPostfachBase.AllObjects(DbSettings));
            }
        }
        #endregion
        
        
        #region Value: SelektiertesEMailPostfach
        
        /// <summary>
        /// Holds the selected mailbox; it is created with a different last flag than v_Owner, is
        /// absent from the update assignments and parameters, and ResetTransientValues clears it.
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<EMailPostfach> v_SelektiertesEMailPostfach { get; }
        
        public EMailPostfach SelektiertesEMailPostfach {
            get
            {
                return v_SelektiertesEMailPostfach._Value;
            }
            set
            {
                // Same equality guard as the Owner setter.
                if (!Object.Equals(v_SelektiertesEMailPostfach._Value, value))
                {
                    v_SelektiertesEMailPostfach._Value = value;
                }
            }
        }
        #endregion
        
        /// <summary>
        /// After the base load, each value is read in quiet mode, with doNothing called when it is
        /// empty; the total time is logged in finally, so it is recorded even when a step throws.
        /// </summary>
        public override void DeepLoad()
        {
            var startTime = System.DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (!Id.HasValue) { doNothing(); }
                if (!Loid.HasValue) { doNothing(); }
                if (!CreatedOn.HasValue) { doNothing(); }
                if (!UpdatedOn.HasValue) { doNothing(); }
                if (!SortKey.HasValue) { doNothing(); }
                if (Owner == null) { doNothing(); }
                if (SelektiertesEMailPostfach == null) { doNothing(); }
                
            }
            finally
            {
                StopQuietMode();
                var method = System.Reflection.MethodBase.GetCurrentMethod();
                if(method != null)
                Log.LogDuration(method, startTime, this.ToString());
            }
        }
        
        /// <summary>
        /// Both value holders must exist before any property is used, because the Owner and
        /// SelektiertesEMailPostfach getters and setters dereference them without a null check.
        /// </summary>
        protected VerwaltungVonEMailPostfächerBase()
        {
            v_Owner = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User>(this, "Owner", false, false);
            v_SelektiertesEMailPostfach = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<EMailPostfach>(this, "SelektiertesEMailPostfach", false, true);
        }
        public override void OnAmended()
        {
            base.OnAmended();
            
        }
        
        /// <summary>
        /// Only v_Owner is checked next to the base state, so changing only the selection does not
        /// make this method report the object as amended.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if(v_Owner.IsAmended()) return true;
            return false;
        }
        
        public override void ReinitValues()
        {
            base.ReinitValues();
            // Both value holders are reset here, including the selection, which IsAmended does not
            // consider.
            v_Owner.Reinit();
            v_SelektiertesEMailPostfach.Reinit();
            
        }
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            
            // The selection is cleared on every transient reset; it is the only value this class
            // treats as transient.
            SelektiertesEMailPostfach = null;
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
            // Dropping the cache makes the next read of EMailPostfächer query the database again.
            eMailPostfächer = null;
        }
        
        
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only Owner is read from a persisted row, and only when its key is present; a row
            // without it keeps the current value. The assignment is quiet, so loading does not
            // look like an edit.
            if(value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }
        
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Owner is the only column this class adds to UPDATE statements;
            // AddUpdateCommandParameters has to add a parameter under the same name.
            AddUpdateAssignment(assignments, "Owner");
        }
        
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The parameter value is the referenced user's Id, not the User object.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }
        
        /// <summary>
        /// Child elements are matched by name and any other name is skipped. A Loid element sets
        /// the Loid and writes the object to the database at once, within the loop, before later
        /// elements are handled. Owner and SelektiertesEMailPostfach are looked up by the Loid
        /// attribute of their element, and an empty attribute sets them to null; new Guid throws
        /// FormatException on malformed text.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var childNodeText = childNode.InnerText;
                    var childNodeLoid = childNode.Attributes?["Loid"]?.Value;
                    
                    switch (childNode.Name)
                    {
                        case "Loid":
                            Loid = string.IsNullOrEmpty(childNodeText) ? null : new Guid(childNodeText); UpdateObjectInDatabase();
                            break;
                        case "Owner": Owner = string.IsNullOrEmpty(childNodeLoid) ? null : de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<User>("Loid", new Guid(childNodeLoid)); break;
                        // When no mailbox has the given Loid, the element's text is used to look
                        // one up by the "Anzeige" column.
                        case "SelektiertesEMailPostfach": SelektiertesEMailPostfach = string.IsNullOrEmpty(childNodeLoid) ? null : de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<EMailPostfach>("Loid", new Guid(childNodeLoid)) ?? de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<EMailPostfach>("Anzeige", childNodeText); break;
                        default: continue;
                    }
                }
                
                // Subsequent tasks run once after all children are applied, still in quiet mode.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }
        
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            
            writer.WriteElement("Owner", Owner);
            // The list is cast to base Object elements for writing; a null list is passed on as
            // null.
            writer.WriteElement("EMailPostfächer", EMailPostfächer?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());
            writer.WriteElement("SelektiertesEMailPostfach", SelektiertesEMailPostfach);
        }
        
        /// <summary>
        /// The base fields are always filled; the view is loaded from the model database by its
        /// Loid, and if it is not found only those fields are returned. Otherwise the entity with
        /// the fixed Loid supplies its attributes, and each of Owner, EMailPostfächer and
        /// SelektiertesEMailPostfach is copied only when the view NeedsDataFor the matching
        /// attribute. With no attributes the base-only result is returned.
        /// </summary>
        public  de.ixvivia.Share.Objects.DataObjects.VerwaltungVonEMailPostfächer ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            var formView = de.ixvivia.Charis.Objects.Objects.FormViewBase.ObjectByLoid(formViewLoid, de.ixvivia.Charis.Conf.DatabaseSettings.ModelDatabase);
            var result = new de.ixvivia.Share.Objects.DataObjects.VerwaltungVonEMailPostfächer
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
                
                
            };
            if (formView == null) return result;
            var dataObjectEntity = de.ixvivia.Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("9eb12cc1-32d8-4764-9ab3-e55780fecdbd"), de.ixvivia.Charis.Conf.DatabaseSettings.ModelDatabase);
            var formFieldDecisives = dataObjectEntity?.Attributes;
            if(formFieldDecisives == null || !formFieldDecisives.Any()) return result;
            
            var formFieldDecisiveAttribute = formFieldDecisives.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("8239cda8-a7e6-42e0-ae8a-7b967a52658b")));
            if (formView.NeedsDataFor(formFieldDecisiveAttribute)) { result.Owner = Owner?.Loid; }
            
            formFieldDecisiveAttribute = formFieldDecisives.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("edb0737d-d169-443c-8d25-a7197a3789b9")));
            // Only mailboxes that already have a Loid are listed, so unsaved ones without a Loid
            // are left out of the data object.
            if (formView.NeedsDataFor(formFieldDecisiveAttribute)) { result.EMailPostfächer = EMailPostfächer?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(); }
            
            formFieldDecisiveAttribute = formFieldDecisives.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("cd3082d5-865d-4ed4-bb31-8855da34772c")));
            if (formView.NeedsDataFor(formFieldDecisiveAttribute)) { result.SelektiertesEMailPostfach = SelektiertesEMailPostfach?.Loid; }
            
            return result;
        }
        /// <summary>
        /// Same selection of fields as ToLightWeightDataObjectForFormView, but checked against a
        /// table view.
        /// </summary>
        public  de.ixvivia.Share.Objects.DataObjects.VerwaltungVonEMailPostfächer ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = de.ixvivia.Charis.Objects.Objects.TableViewBase.ObjectByLoid(tableViewLoid, de.ixvivia.Charis.Conf.DatabaseSettings.ModelDatabase);
            var result = new de.ixvivia.Share.Objects.DataObjects.VerwaltungVonEMailPostfächer
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
                
                
            };
            if (tableView == null) return result;
            var dataObjectEntity = de.ixvivia.Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("9eb12cc1-32d8-4764-9ab3-e55780fecdbd"), de.ixvivia.Charis.Conf.DatabaseSettings.ModelDatabase);
            var formFieldDecisives = dataObjectEntity?.Attributes;
            if(formFieldDecisives == null || !formFieldDecisives.Any()) return result;
            
            var formFieldDecisiveAttribute = formFieldDecisives.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("8239cda8-a7e6-42e0-ae8a-7b967a52658b")));
            if (tableView.NeedsDataFor(formFieldDecisiveAttribute)) { result.Owner = Owner?.Loid; }
            
            formFieldDecisiveAttribute = formFieldDecisives.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("edb0737d-d169-443c-8d25-a7197a3789b9")));
            if (tableView.NeedsDataFor(formFieldDecisiveAttribute)) { result.EMailPostfächer = EMailPostfächer?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(); }
            
            formFieldDecisiveAttribute = formFieldDecisives.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("cd3082d5-865d-4ed4-bb31-8855da34772c")));
            if (tableView.NeedsDataFor(formFieldDecisiveAttribute)) { result.SelektiertesEMailPostfach = SelektiertesEMailPostfach?.Loid; }
            
            return result;
        }
        
        /// <summary>
        /// Copies only the base fields and leaves Owner, EMailPostfächer and
        /// SelektiertesEMailPostfach unset.
        /// </summary>
        public  de.ixvivia.Share.Objects.DataObjects.VerwaltungVonEMailPostfächer ToLightWeightDataObject()
        {
            return new de.ixvivia.Share.Objects.DataObjects.VerwaltungVonEMailPostfächer
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
                
                
            };
        }
        /// <summary>
        /// Always fills all three references as Loids. Reading EMailPostfächer here can load the
        /// full list if it is not cached yet.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.VerwaltungVonEMailPostfächer ToDataObject()
        {
            var result = new de.ixvivia.Share.Objects.DataObjects.VerwaltungVonEMailPostfächer
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
                
                
            };
            result.Owner = Owner?.Loid;
            result.EMailPostfächer = EMailPostfächer?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            result.SelektiertesEMailPostfach = SelektiertesEMailPostfach?.Loid;
            return result;
        }
        
        /// <summary>
        /// A null Loid, CreatedOn or UpdatedOn in from keeps the current value, while Owner and the
        /// selection are always reassigned from lookups by Loid with no fallback to the current
        /// value. SortKey and Id are not copied, and a null from throws a NullReferenceException.
        /// </summary>
        public  void UpdateFromDataObject(de.ixvivia.Share.Objects.DataObjects.VerwaltungVonEMailPostfächer from)
        {
            StartBatchMode();
            try
            {
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                Owner = Charis.Objects.Abstract.Object.ObjectByLoid<User>(from.Owner);
                SelektiertesEMailPostfach = Charis.Objects.Abstract.Object.ObjectByLoid<EMailPostfach>(from.SelektiertesEMailPostfach);
                
                
            }
            finally
            {
                // Batch mode ends in finally, so a failing lookup cannot leave it open.
                StopBatchMode();
            }
        }
        
        /// <summary>
        /// Reads only Loid, the timestamps, SortKey and the two references, which are stored under
        /// the keys "OwnerLoid" and "SelektiertesEMailPostfachLoid". An empty or null string
        /// returns null, and any parse error is logged together with the full JSON text and also
        /// returns null.
        /// </summary>
        public static de.ixvivia.Share.Objects.DataObjects.VerwaltungVonEMailPostfächer Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json)) return null;
            try
            {
                using var document = JsonDocument.Parse(json);
                var root = document.RootElement;
                return new de.ixvivia.Share.Objects.DataObjects.VerwaltungVonEMailPostfächer
                {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Owner = root.GetGuidValue("OwnerLoid"),
                    SelektiertesEMailPostfach = root.GetGuidValue("SelektiertesEMailPostfachLoid")
                };
            }
            catch (Exception e)
            {
                Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }
        public override string EntityName {
            get
            {
                return "Verwaltung von E-Mail-Postfächer";
            }
        }
        public override string EntityTechnicalName {
            get
            {
                return "VerwaltungVonEMailPostfächer";
            }
        }
        public override bool IsModelData {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// With prefix "x" this yields x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn], x.[SortKey]
        /// and x.[Owner], joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        
        public static VerwaltungVonEMailPostfächer NewObject()
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.NewObject<VerwaltungVonEMailPostfächer>();
        }
        
        /// <summary>
        /// Without an attribute name all objects are used; otherwise objects are filtered by that
        /// column against the target's Id, which is null when the target is not an Object. Objects
        /// without an Id are skipped. The key is the object's text plus its technical Id string,
        /// and ToDictionary throws ArgumentException if two objects give the same key.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName=null, object inverseAttributeTarget=null)
        {
            var id = (inverseAttributeTarget as Object)?.Id;
            return (
                string.IsNullOrEmpty(inverseAttributeName)
                ? AllObjects()
                : ObjectsByValue(inverseAttributeName, id)
            ).Where(x=>x.Id.HasValue).ToDictionary(
                x => $"{x} {x.v_Id.ToTechnicalString()}", 
                x => x.Id.GetValueOrDefault()
            );
        }
        
        public static IList<VerwaltungVonEMailPostfächer> AllObjects(de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<VerwaltungVonEMailPostfächer>(settings);
        }
        
        /// <summary>
        /// Returns at most 10 rows ordered by UpdatedOn and then Id, so a caller pages by passing
        /// the last row's UpdatedOn and Id as knownUpTo and knownUpToId. additionalConditions
        /// follows "1=1" directly, so it must start with its own "and"; both fragments are inserted
        /// into the SQL text unchanged, with x as the table alias.
        /// </summary>
        public static IList<VerwaltungVonEMailPostfächer> AllObjects(string additionalJoins, string additionalConditions, System.DateTime? knownUpTo, int? knownUpToId)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonEMailPostfächer>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
        }
        
        public static VerwaltungVonEMailPostfächer ObjectById(int? id, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectById<VerwaltungVonEMailPostfächer>(id, settings);
        }
        
        public static VerwaltungVonEMailPostfächer ObjectByLoid(Guid? loid, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<VerwaltungVonEMailPostfächer>(loid, settings);
        }
        
        public static VerwaltungVonEMailPostfächer OwnObject()
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<VerwaltungVonEMailPostfächer>();
        }
        
        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, bool? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }
        
        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, Guid? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }
        
        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, DateTime? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }
        
        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, int? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }
        
        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, decimal? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }
        
        public static IList<VerwaltungVonEMailPostfächer> ObjectsByValue(string columnName, string value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonEMailPostfächer>(columnName, value);
        }
        
        public static IList<VerwaltungVonEMailPostfächer> ObjectsUsingSql(string sql, de.ixvivia.Charis.Conf.DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonEMailPostfächer>(sql, settings);
        }
        
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null in the LIKE condition.
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), new LikeCondition(columnName, value as string), false);
        }
        
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), new EqualCondition(new EqualColumn(columnName), value), false);
        }
        
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, (OrderByColumn)null, false);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, orderByColumns, null, false);
        }
            
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single ordering column is wrapped in a one-element array, and a null one is passed
            // on as null.
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, orderByColumns == null? null : new OrderByColumn[] { orderByColumns }, name, false);
        }
            
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, orderByColumns, null, false);
        }
            
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(VerwaltungVonEMailPostfächer), condition, orderByColumns, tableNameInSql, false);
        }
    }
}
