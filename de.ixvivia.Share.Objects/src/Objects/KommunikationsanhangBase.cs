using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Share.Objects.Objects
{
    
    /// <summary>
    /// KommunikationsanhangBase provides a base implementation of the business object 
    /// Kommunikationsanhang, which extends de.ixvivia.Charis.Objects.Abstract.Object.
    /// </summary>
    public abstract class KommunikationsanhangBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        
        #region ObjectIdentity
        
        /// <summary>
        /// Name der atomaren Tabelle von diesem Objekt
        /// </summary>
        public static readonly string TableName = "Kommunikationsanhang";
        
        /// <summary>
        /// All column names that appear in the table.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Kommunikation", "Bezeichnung", "Dokument" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Kommunikation", "Bezeichnung", "Dokument" };
        
        /// <summary>
        /// All property names that represent compositions, e.g. object graphs.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = [];
        
        /// <summary>
        /// The default implementation of GetColumnNamesAsString() calls this method
        /// so that each business class can determine how to present its columns by name.
        /// </summary>
        /// <param name="prefix">Table name to prefix the column names with</param>
        /// <returns>A comma separated list that can be used in the select part of an SQL statement</returns>
        public static string GetColumnNamesAsString(string prefix)
        {
            // For prefix "x" this yields x.[Id], x.[Loid] through x.[Dokument], comma-separated.
            // Only the column names are bracketed, and the prefix is inserted as given.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        
        /// <inheritdoc/>
        public override string DbTableName => "Kommunikationsanhang";
        
        /// <inheritdoc/>
        public override string EntityName => "Kommunikationsanhang";

        /// <inheritdoc/>
        public override string EntityTechnicalName => "Kommunikationsanhang";

        /// <inheritdoc/>
        public override bool IsModelData => false;
        
        /// <summary>
        /// An identifying attribute, i.e. an attribute whose value can be presented as the name
        /// of this object, e.g. in drop-down boxes or in search results. If the data type of the
        /// attribute is not a string, make sure to override ToString() in Kommunikationsanhang.cs.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Bezeichnung";

        /// <inheritdoc/>
        public override string ToString()
        {
            // An empty Bezeichnung is returned as is; only null falls back to the base text.
            if (Bezeichnung != null)
            {
                return Bezeichnung;
            }

            return base.ToString();
        }
        
        public int GetCompositionObjectsCount()
        {
            var compositionsCount = 1;
            
            return compositionsCount;
        }

        /// <inheritdoc/>
        public virtual void DeepCopyFrom(Kommunikationsanhang source, ProgressObserver? progressObserver = null)
        {
            // Reported before copying, with a null message when source is null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

            // Quiet mode is ended in finally, even when a copy throws.
            StartQuietMode();

            try
            {
                // Only Bezeichnung and Dokument are copied. The Kommunikation link is left as it
                // is, and Dokument goes through its setter, so the file is copied and written at
                // once.
                Bezeichnung = source?.Bezeichnung;
                Dokument = source?.Dokument;

            } finally
            {
                StopQuietMode();
            }
        }

        /// <inheritdoc/>
        public override void DeepLoad()
        {
            // Captured before base.DeepLoad, so the logged duration includes the base load.
            var now = DateTime.Now;
            
            base.DeepLoad();
            
            StartQuietMode();

            try
            {
                // The branch bodies do nothing, so any effect of these checks comes from reading
                // each property. Dokument is read down to its Content.
                if(Id == null) { doNothing(); }
                if(Loid == null) { doNothing(); }
                if(CreatedOn == null) { doNothing(); }
                if(UpdatedOn == null) { doNothing(); }
                if(SortKey == null) { doNothing(); }
                if(Kommunikation == null) { doNothing(); }
                if(Bezeichnung == null) { doNothing(); }
                if(Dokument?.Content == null) { doNothing(); }
            }
            finally
            {
                StopQuietMode();
                var method = System.Reflection.MethodBase.GetCurrentMethod();
                if (method != null)
                {
                    Tracing.Log.LogDuration(method, now, ToString());
                }
            }
        }

        protected KommunikationsanhangBase() : base()
        {
            // The names given here are the column names used when values come back from the
            // database in UpdateObjectFromPersistentValues.
            v_Kommunikation = new ReferenceByIdValue<Kommunikation>(this, "Kommunikation", false, false);
            v_Bezeichnung = new StringValue(this, "Bezeichnung", false);
            v_Dokument = new FileValue(this, "Dokument", false);
        }
        #endregion
        
        #region Bindings
        public Kommunikation? Kommunikation
        {
            get => v_Kommunikation._Value;
            set
            {
                // An equal value is not reassigned, so setting the same Kommunikation again leaves
                // the FileValue's state untouched.
                if (!object.Equals(v_Kommunikation._Value, value))
                {
                    v_Kommunikation._Value = value;
                }
            }
        }
        
        public ReferenceByIdValue<Kommunikation?> v_Kommunikation { get; }


        public string? Bezeichnung
        {
            get => v_Bezeichnung._Value;
            set => v_Bezeichnung._Value = value;
        }
        
        public StringValue v_Bezeichnung { get; }


        public File? Dokument
        {
            get => v_Dokument._Value;
            set
            {
                // ReadAllColumns is set before ReadFromDatabase is called, so the full reload runs
                // at most once per object, on the first assignment. It always runs before the
                // value below is applied.
                if (!ReadAllColumns)
                {
                    ReadAllColumns = true;
                    ReadFromDatabase();
                    OnAmended();
                }

                // Null clears the reference. The stored File is not deleted here.
                if (value == null)
                {
                    v_Dokument._Value = null;
                    return;
                }

                // An equal file is neither copied nor written again.
                if (v_Dokument._Value != null && v_Dokument._Value.Equals(value))
                {
                    return;
                }

                if (v_Dokument._Value == null)
                {
                    v_Dokument._Value = Charis.Objects.Abstract.Object.NewObject<de.ixvivia.Charis.Objects.Objects.File>();
                }
                // The passed File is never stored. Its content is copied into the File this
                // attachment already holds, or into a new one, and written to the database at
                // once. That File belongs to this attachment and is deleted with it in
                // DeleteCompositions.
                v_Dokument._Value.DeepCopyFrom(value);
                v_Dokument._Value.WriteToDatabase(true);
            }
        }

        public string? Dokument_AsFilePath
        {
            set => v_Dokument.ValueAsFilePath = value;
        }

        public void UpdateDokumentAsBase64(string? base64String, string? fileNameWithExtension)
        {
            // A null or empty string clears the document and goes through the Dokument setter.
            if (string.IsNullOrEmpty(base64String))
            {
                Dokument = null;
                return;
            }

            if (fileNameWithExtension == null)
            {
                // Without a name, a hex tick count is used: 255 ticks would give "FF.tmp".
                fileNameWithExtension = $"{DateTime.Now.Ticks:X}.tmp";
            }

            var filePath = fileNameWithExtension.GetTempFileFromFileNameWithExtension();

            if (filePath == null)
            {
                throw new Exception("temp file can not be crated");
            }

            // Convert.FromBase64String throws FormatException on malformed input. This happens
            // before any temp file is written.
            var data = Convert.FromBase64String(base64String);
            
            System.IO.File.WriteAllBytes(filePath, data);
            
            // This path sets the FileValue directly and bypasses the Dokument setter, so the
            // one-time reload there does not run. Only the empty-input branch above goes through
            // that setter.
            Dokument_AsFilePath = filePath;
            
            // The temp file is deleted right after the assignment, so the assignment must take in
            // the file's content and not keep the path.
            System.IO.File.Delete(filePath);
        }



        public Image? Dokument_Image
        {
            // Null when there is no document.
            get => Dokument?.GetImage(true);
        }
        

        public FileValue v_Dokument { get; }
        #endregion
        
        #region Amendments
        public override void OnAmended()
        {
            base.OnAmended();
            // A change to an attachment is also reported to its Kommunikation.
            Kommunikation?.OnAmended();
        }

        public override bool IsAmended()
        {
            // Returns on the first changed value. The base state is checked before the three own
            // values.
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

        #endregion

        #region Commit
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }
        
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            // The stored file is deleted together with the attachment.
            Dokument?.DeleteInDatabase();
        }
        #endregion

        #region Refresh
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            
            // The parent Kommunikation is refreshed together with this object.
            Kommunikation?.Refresh();
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            
            if (value.ContainsKey("Kommunikation"))
            {
                // Only keys present in the dictionary are applied. Values for absent keys are
                // kept, and assignments here happen quietly.
                v_Kommunikation.AssignValueQuietly(value["Kommunikation"], "Kommunikation");
            }

            if (value.ContainsKey("Bezeichnung"))
            {
                v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
            }

            if (value.ContainsKey("Dokument"))
            {
                v_Dokument.AssignValueQuietly(value["Dokument"], "Dokument");
            }
        }
        #endregion

        #region UpdateInDatabase

        /// <inheritdoc/>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Each column name must match a parameter added in AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, "Kommunikation");
            AddUpdateAssignment(assignments, "Bezeichnung");
            AddUpdateAssignment(assignments, "Dokument");
        }

        /// <inheritdoc/>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The reference is stored by its Id. Parameter names must match the assignment names
            // added in AddUpdateAssignments.
            AddDbParameter(parameters, "Kommunikation", v_Kommunikation.Id);
            AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
            AddDbParameter(parameters, "Dokument", Dokument);
        }
        #endregion

        #region ToXml

        /// <inheritdoc/>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            
            // Quiet mode is ended in finally, even when an element throws.
            StartQuietMode();

            try
            {
                foreach (XmlNode xmlNode in node.ChildNodes)
                {
                    var value = xmlNode.InnerText;
                    var loid = xmlNode.Attributes?["Loid"]?.Value as string;

                    // Elements with other names are ignored, so missing elements leave the current
                    // values unchanged.
                    switch (xmlNode.Name)
                    {
                        case "Loid":
                            if (!string.IsNullOrEmpty(value))
                            {
                                // A malformed Loid makes the Guid constructor throw. A valid one
                                // is written to the database at once, before the remaining
                                // elements are applied.
                                base.Loid = new Guid(value);
                                UpdateObjectInDatabase();
                            }
                            break;
                        case "Kommunikation":
                            // The reference is taken from the element's Loid attribute, not its
                            // inner text. A missing or empty attribute clears it, and a malformed
                            // Guid makes Guid.Parse throw.
                            Kommunikation = string.IsNullOrEmpty(loid) ? null : Charis.Objects.Abstract.Object.ObjectByValue<Kommunikation>("Loid", Guid.Parse(loid));
                            break;
                        case "Bezeichnung":
                            Bezeichnung = value;
                            break;
                        case "Dokument":
                            Dokument = File.FromXmlNode(xmlNode);
                            break;
                    }
                }
                
                // Runs only after every child element has been applied.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <inheritdoc/>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Kommunikation", Kommunikation);
            writer.WriteElement("Bezeichnung", Bezeichnung);
            writer.WriteElement("Dokument", Dokument);
        }

        /// <summary>
        /// Gibt eine lichtgewichtige Kopie dieses Objekts zurück, 
        /// die ausschließlich für die FormView eingesetzt werden kann. 
        /// Diese Kopie enthält nur Werte und Kompositionen, die für die durch
        /// <see cref="formViewLoid"/> adressierte FormView benötigt werden.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.Kommunikationsanhang ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            var formView = Charis.Objects.Objects.FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var result = new de.ixvivia.Share.Objects.DataObjects.Kommunikationsanhang()
            {
                Id = Id, 
                Loid = Loid, 
                CreatedOn = CreatedOn, 
                UpdatedOn = UpdatedOn, 
                SortKey = SortKey,
            };

            // Without the view, or without the entity's attributes, the copy carries only the
            // identity fields and SortKey.
            if (formView == null)
            {
                return result;
            }
            
            var kommunikationsanhang_cEntityGuid = new Guid("82225875-71de-4067-ad80-77944568b863");
            var attributes = Charis.Objects.Objects.EntityBase.ObjectByLoid(kommunikationsanhang_cEntityGuid, DatabaseSettings.ModelDatabase)?.Attributes;
            
            if (attributes == null || !attributes.Any())
            {
                return result;
            }

			// Each block copies a value only when the view needs the attribute with the given
			// Loid. Values the view does not need stay unset on the copy.
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("c5e84c07-6407-4330-87f4-6be5e88dda9d"))))
            {
                result.Kommunikation = Kommunikation?.Loid;
            }

			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("767300c3-a722-46f7-8212-1563386fd51d"))))
            {
                result.Bezeichnung = Bezeichnung;
            }

			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("d1eafff6-74c7-4e70-b774-b2b0a8634050"))))
            {
                result.Dokument = Dokument?.ToBase64();
                
				// With no document, both operands are null and the concatenation gives an empty
				// string, not null.
				result.Dokument_FileName = Dokument?.Name + Dokument?.Extension;
            }

            return result;
        }
        
        /// <summary>
        /// Gibt eine lichtgewichtige Kopie dieses Objekts zurück, 
        /// die ausschließlich für eine Tabelle (TableView) eingesetzt werden kann. 
        /// Diese Kopie enthält nur Werte und Kompositionen, die für die durch
        /// <see cref="tableViewLoid"/> adressierte TableView benötigt werden.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.Kommunikationsanhang ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = Charis.Objects.Objects.TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new de.ixvivia.Share.Objects.DataObjects.Kommunikationsanhang()
            {
                Id = Id, 
                Loid = Loid, 
                CreatedOn = CreatedOn, 
                UpdatedOn = UpdatedOn, 
                SortKey = SortKey,
            };
            
            if (tableView == null)
            {
                return result;
            }
            
            var kommunikationsanhang_cEntityGuid = new Guid("82225875-71de-4067-ad80-77944568b863");
            var attributes = Charis.Objects.Objects.EntityBase.ObjectByLoid(kommunikationsanhang_cEntityGuid, DatabaseSettings.ModelDatabase)?.Attributes;
            
            if (attributes == null || !attributes.Any())
            {
                return result;
            }

			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("c5e84c07-6407-4330-87f4-6be5e88dda9d"))))
            {
                result.Kommunikation = Kommunikation?.Loid;
            }

			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("767300c3-a722-46f7-8212-1563386fd51d"))))
            {
                result.Bezeichnung = Bezeichnung;
            }

			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("d1eafff6-74c7-4e70-b774-b2b0a8634050"))))
            {
                result.Dokument = Dokument?.ToBase64();
                
				result.Dokument_FileName = Dokument?.Name + Dokument?.Extension;
            }


            return result;
        }

        /// <summary>
        /// Gibt eine lichtgewichtige Kopie dieses Objekts zurück, 
        /// die ausschließlich für Suchzwecke eingesetzt werden kann. 
        /// Diese Kopie enthält lediglich die atomaren Werte.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.Kommunikationsanhang ToLightWeightDataObject()
        {
            // Carries no Kommunikation and no Dokument, so no file content is loaded or encoded.
            return new de.ixvivia.Share.Objects.DataObjects.Kommunikationsanhang()
            {
                Id = Id, 
                Loid = Loid, 
                CreatedOn = CreatedOn, 
                UpdatedOn = UpdatedOn, 
                SortKey = SortKey,
                Bezeichnung = Bezeichnung,
            };
        }
        
        /// <summary>
        /// Gibt eine vollständige Kopie dieses Objekts zurück.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.Kommunikationsanhang ToDataObject()
        {
            // Dokument is encoded in full. Dokument_FileName is an empty string when there is no
            // document.
            return new de.ixvivia.Share.Objects.DataObjects.Kommunikationsanhang()
            {
                Id = Id, 
                Loid = Loid, 
                CreatedOn = CreatedOn, 
                UpdatedOn = UpdatedOn, 
                SortKey = SortKey,
                Kommunikation = Kommunikation?.Loid,
                Bezeichnung = Bezeichnung,
                Dokument = Dokument?.ToBase64(),
                Dokument_FileName = Dokument?.Name + Dokument?.Extension,
            };
        }

        /// <summary>
        /// Schreibt die Werteigenschaften des datentransferklassenartigen Objekts "from"
        /// in dieses Objekt.
        /// </summary>
        public void UpdateFromDataObject(de.ixvivia.Share.Objects.DataObjects.Kommunikationsanhang from)
        {
            // Batch mode is ended in finally, even when an assignment throws.
            StartBatchMode();

            try
            {
                // Loid, CreatedOn and UpdatedOn keep their current values when the source has
                // none. Kommunikation, Bezeichnung and Dokument are always overwritten, so a null
                // there clears them. SortKey is not taken over.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                // A null or unknown Loid in the source leaves the attachment without a
                // Kommunikation.
                Kommunikation = Charis.Objects.Abstract.Object.ObjectByLoid<Kommunikation?>(from.Kommunikation);
                Bezeichnung = from.Bezeichnung;
                // A null or empty Dokument in the source clears the stored file.
                UpdateDokumentAsBase64(from.Dokument, from.Dokument_FileName);
            } finally
            {
                StopBatchMode();
            }
        }
        
        #endregion

        #region Factory


        /// <summary>
        /// Deserialisiert einen JSON-String und gibt ein datentransferklassenartiges Objekt zurück.
        /// </summary>
        public static de.ixvivia.Share.Objects.DataObjects.Kommunikationsanhang? Deserialize(string? json)
        {
            // Null or empty input gives null without parsing.
            if (string.IsNullOrEmpty(json)) return null;

            // Any parse or conversion error is logged with the input and turned into null, so this
            // method never throws.
            try
            {
                using var doc  = JsonDocument.Parse(json);
                var       root = doc.RootElement;
                
                return new de.ixvivia.Share.Objects.DataObjects.Kommunikationsanhang()
                {
                    Loid = root.GetGuidValue("Loid"), 
                    CreatedOn = root.GetInstantValue("CreatedOn"), 
                    UpdatedOn = root.GetInstantValue("UpdatedOn"), 
                    SortKey = root.GetIntegerValue("SortKey"),
                    Kommunikation = root.GetGuidValue("KommunikationLoid"), 
                    Bezeichnung = root.GetStringValue("Bezeichnung")
                };
            } catch (Exception e)
            {
                Tracing.Log.Error(e, $"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
                return null;
            }
        }
        
        /// <summary>
        /// Returns a new Kommunikationsanhang object 
        /// as a blank template filled with known default values, 
        /// e.g. to create a new instance.
        /// </summary>
        public static Kommunikationsanhang NewObject()
        {
            return Charis.Objects.Abstract.Object.NewObject<Kommunikationsanhang>();
        }

        /// <summary>
        /// Returns a mapping of each Kommunikationsanhang's name and technical id to its Id,
        /// the primary key in the database.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
        {
            // A target that is not a business object filters by a null Id.
            var required = inverseAttributeTarget is de.ixvivia.Charis.Objects.Abstract.Object obj ? obj.Id : null as int?;

            // Objects without an Id are skipped. Each key is ToString() plus a space plus the Id's
            // technical string, and two equal keys make ToDictionary throw ArgumentException.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, required)).Where(x => x.Id != null).ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Returns all Kommunikationsanhangs as a list.
        /// </summary>
        public static IList<Kommunikationsanhang> AllObjects(DatabaseSettings? settings = null)
        {
            return Charis.Objects.Abstract.Object.AllObjects<Kommunikationsanhang>(settings);
        }

        public static IList<Kommunikationsanhang> AllObjects(
            string additionalJoins,
            string additionalConditions,
            DateTime? knownUpTo,
            int? knownUpToId)
        {
            // Pages of at most ten rows, ordered by UpdatedOn with Id breaking ties, continue
            // after the position given by knownUpTo and knownUpToId. The joins and conditions are
            // inserted verbatim. "1=1" lets each condition start with "and".
            var sql = $@"select top 10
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
    x.Id asc";

            return ObjectsUsingSql(sql);
        }
        
        /// <summary>
        /// Returns the Kommunikationsanhang object with the given id.
        /// </summary>
        public static Kommunikationsanhang? ObjectById(int? id, DatabaseSettings? settings = null)
        {
            return Charis.Objects.Abstract.Object.ObjectById<Kommunikationsanhang>(id, settings);
        }
        
        /// <summary>
        /// Returns the Kommunikationsanhang object with the given loid.
        /// </summary>
        public static Kommunikationsanhang? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
        {
            return Charis.Objects.Abstract.Object.ObjectByLoid<Kommunikationsanhang>(loid, settings);
        }
        
        /// <summary>
        /// Returns the one and only Kommunikationsanhang object in the database.
        /// </summary>
        public static Kommunikationsanhang? OwnObject()
        {
            return Charis.Objects.Abstract.Object.OwnObject<Kommunikationsanhang>();
        }

        /// <summary>
        /// Returns all Kommunikationsanhangs that have the given value in the given column.
        /// </summary>
        public static IList<Kommunikationsanhang> ObjectsByValue(string columnName, bool? value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<Kommunikationsanhang>(columnName, value);
        }

        /// <summary>
        /// Returns all Kommunikationsanhangs that have the given value in the given column.
        /// </summary>
        public static IList<Kommunikationsanhang> ObjectsByValue(string columnName, Guid? value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<Kommunikationsanhang>(columnName, value);
        }

        /// <summary>
        /// Returns all Kommunikationsanhangs that have the given value in the given column.
        /// </summary>
        public static IList<Kommunikationsanhang> ObjectsByValue(string columnName, DateTime? value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<Kommunikationsanhang>(columnName, value);
        }

        /// <summary>
        /// Returns all Kommunikationsanhangs that have the given value in the given column.
        /// </summary>
        public static IList<Kommunikationsanhang> ObjectsByValue(string columnName, int? value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<Kommunikationsanhang>(columnName, value);
        }

        /// <summary>
        /// Returns all Kommunikationsanhangs that have the given value in the given column.
        /// </summary>
        public static IList<Kommunikationsanhang> ObjectsByValue(string columnName, decimal? value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<Kommunikationsanhang>(columnName, value);
        }

        /// <summary>
        /// Returns all Kommunikationsanhangs that have the given value in the given column.
        /// </summary>
        public static IList<Kommunikationsanhang> ObjectsByValue(string columnName, string? value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<Kommunikationsanhang>(columnName, value);
        }

        /// <summary>
        /// Returns all Kommunikationsanhangs that match the given SQL statement.
        /// </summary>
        public static IList<Kommunikationsanhang> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
        {
            return Charis.Objects.Abstract.Object.ObjectsUsingSql<Kommunikationsanhang>(sql, settings);
        }

        /// <summary>
        /// Builds a SQL SELECT statement for the given condition and order by columns.
        /// The column name must be the name of a column as you find it in the property
        /// ColumnNames (not the property name of the business object).
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string turns into a null pattern.
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kommunikationsanhang), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds a SQL SELECT statement for the given condition and order by columns.
        /// The column name must be the name of a column as you find it in the property
        /// ColumnNames (not the property name of the business object).
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kommunikationsanhang), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Builds a SQL SELECT statement for the given condition and order by columns.
        /// The column name must be the name of a column as you find it in the property
        /// ColumnNames (not the property name of the business object).
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kommunikationsanhang), condition);
        }

        /// <summary>
        /// Builds a SQL SELECT statement for the given condition and order by columns.
        /// The column name must be the name of a column as you find it in the property
        /// ColumnNames (not the property name of the business object).
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kommunikationsanhang), condition, orderByColumns);
        }
        
        /// <summary>
        /// Builds a SQL SELECT statement for the given condition and order by columns.
        /// The column name must be the name of a column as you find it in the property
        /// ColumnNames (not the property name of the business object).
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A null order column is passed as null, not as a list holding null.
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kommunikationsanhang), condition, orderByColumns == null? null : [orderByColumns], name);
        }

        /// <summary>
        /// Builds a SQL SELECT statement for the given condition and order by columns.
        /// The column name must be the name of a column as you find it in the property
        /// ColumnNames (not the property name of the business object).
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns)
        {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kommunikationsanhang), condition, orderByColumns);
        }
        
        /// <summary>
        /// Builds a SQL SELECT statement for the given condition and order by columns.
        /// The column name must be the name of a column as you find it in the property
        /// ColumnNames (not the property name of the business object).
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql)
        {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kommunikationsanhang), condition, orderByColumns, tableNameInSql);
        }
        #endregion
    }
}
