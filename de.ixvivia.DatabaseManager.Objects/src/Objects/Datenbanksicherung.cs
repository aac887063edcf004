/*
 * Maps one table row to an object whose scalar and reference columns sit in typed value holders,
 * plus two composition children that live in their own rows and point back at this object's Id.
 * Database reads enter through UpdateObjectFromPersistentValues and writes leave through
 * AddUpdateAssignments and AddUpdateCommandParameters, so the two must name the same columns. The
 * compositions are looked up or created lazily by the v_ getters, and that step runs from any code
 * reading Wiederholungsintervall or Zugangsdaten: deep copy, deep load, XML export, data-object
 * conversion and deletion. XML import, XML export and a flat data object exchange references by
 * Loid. Static helpers build SELECT text and typed lists for the concrete Datenbanksicherung type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using System.Xml;
using System.Globalization;
using de.ixvivia.Charis.Conf.Tracing;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects {

	public partial class Datenbanksicherung : DatenbanksicherungBase {

	}
	/// <summary>
	/// Every `this as Datenbanksicherung` cast below assumes the runtime type is
	/// Datenbanksicherung; for any other subclass those casts yield null, and the compositions'
	/// back references are then set to null.
	/// </summary>
	public abstract class DatenbanksicherungBase : Object {
		public readonly static string TableName = "Datenbanksicherung";

		/// <summary>
		/// GetColumnNamesAsString builds its select list from this array. A new column also needs a
		/// holder in the constructor and entries in UpdateObjectFromPersistentValues,
		/// AddUpdateAssignments and AddUpdateCommandParameters.
		/// </summary>
		public readonly static string[] ColumnNames = new string[] {"Id","Loid","CreatedOn","UpdatedOn","SortKey","OwnerDatenbankname","Aktiv","AufServer","Nach","LetzteAutomatischeSicherungAm","Anzeige","Zielverzeichnis","MaximaleAnzahlDateienImZielverzeichnis","MaximaleAnzahlMegabytesImZielverzeichnis"};

		public readonly static string[] AllColumnNames = new string[] {"Id","Loid","CreatedOn","UpdatedOn","SortKey","OwnerDatenbankname","Aktiv","AufServer","Nach","LetzteAutomatischeSicherungAm","Anzeige","Zielverzeichnis","MaximaleAnzahlDateienImZielverzeichnis","MaximaleAnzahlMegabytesImZielverzeichnis"};

		/// <summary>
		/// These names are not columns of this table. Each child row refers back through its own
		/// column, "Datenbanksicherung" or "DatenbanksicherungOwner".
		/// </summary>
		public readonly static string[] CompositionPropertyNames = new string[] {"Wiederholungsintervall","Zugangsdaten"};

		/// <summary>
		/// Anzeige is also the text ToString returns when it is set.
		/// </summary>
		public readonly static string IdentifyingAttributeName = "Anzeige";

		public override string DbTableName {
			get => TableName;
		}

		/// <summary>
		/// Both stay null until the matching v_ getter first runs. IsAmended reads these fields
		/// directly, so checking for changes never triggers a composition lookup.
		/// </summary>
		protected ReferenceByIdValue<Zeitdauer>? wiederholungsintervall;
		protected ReferenceByIdValue<Datenbankzugangsdaten>? zugangsdaten;
		#region Object
		public override string ToString() {
			if (Anzeige != null) {
				return this.Anzeige.ToString();
			}
			return base.ToString();
		}
		
		/// <summary>
		/// Reading the two properties runs the lazy lookup-or-create in the v_ getters. If each
		/// composition reports 1, the result is 1 + 1 + 1 = 3.
		/// </summary>
		public int GetCompositionObjectsCount() {
			return 1 + this.Wiederholungsintervall.GetCompositionObjectsCount() + this.Zugangsdaten.GetCompositionObjectsCount();
		}

		/// <summary>
		/// With a null source, every scalar becomes null through ?. and null goes to both
		/// composition copies. The assignments run between StartQuietMode and StopQuietMode, and
		/// the finally block ends quiet mode even when a composition copy throws.
		/// </summary>
		public virtual void DeepCopyFrom(Datenbanksicherung? source, ProgressObserver? progressObserver = null) {
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try {
				Aktiv = source?.Aktiv;
				AufServer = source?.AufServer;
				Nach = source?.Nach;
				LetzteAutomatischeSicherungAm = source?.LetzteAutomatischeSicherungAm;
				Anzeige = source?.Anzeige;
				Zielverzeichnis = source?.Zielverzeichnis;
				MaximaleAnzahlDateienImZielverzeichnis = source?.MaximaleAnzahlDateienImZielverzeichnis;
				MaximaleAnzahlMegabytesImZielverzeichnis = source?.MaximaleAnzahlMegabytesImZielverzeichnis;
				// Each composition copy writes its child row at once, so the children are
				// persisted during the copy even if the parent is never saved afterwards.
				this.CopyWiederholungsintervallFrom(source?.Wiederholungsintervall, progressObserver);
				this.CopyZugangsdatenFrom(source?.Zugangsdaten, progressObserver);
			} finally {
				StopQuietMode();
			}
		}
		
		/// <summary>
		/// Copies into the existing composition rather than replacing it, then points its back
		/// reference at this object before writing. Without that step the copied child would still
		/// refer to the source's owner.
		/// </summary>
		public void CopyWiederholungsintervallFrom(Zeitdauer? sourceComp, ProgressObserver? progressObserver = null) {
			Wiederholungsintervall.DeepCopyFrom(sourceComp, progressObserver);
			Wiederholungsintervall.Datenbanksicherung = this as Datenbanksicherung;
			Wiederholungsintervall.WriteToDatabase(true);
		}

		/// <summary>
		/// Same sequence as CopyWiederholungsintervallFrom, but the back reference here is
		/// DatenbanksicherungOwner, matching the column the v_Zugangsdaten getter searches by.
		/// </summary>
		public void CopyZugangsdatenFrom(Datenbankzugangsdaten? sourceComp, ProgressObserver? progressObserver = null) {
			Zugangsdaten.DeepCopyFrom(sourceComp, progressObserver);
			Zugangsdaten.DatenbanksicherungOwner = this as Datenbanksicherung;
			Zugangsdaten.WriteToDatabase(true);
		}
		
		/// <summary>
		/// fromTime is taken before base.DeepLoad, so the logged duration covers the base load,
		/// every holder read and both composition loads.
		/// </summary>
		public override void DeepLoad() {
			var fromTime = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try {
				// The discards only touch each getter so that its holder is read while in quiet
				// mode. The values themselves are not used.
				_ = this.Id.HasValue;
				_ = this.Loid.HasValue;
				_ = this.CreatedOn.HasValue;
				_ = this.UpdatedOn.HasValue;
				_ = this.SortKey.HasValue;
				_ = this.OwnerDatenbankname;
				_ = this.Aktiv;
				_ = this.AufServer;
				_ = this.Nach;
				_ = this.LetzteAutomatischeSicherungAm;
				_ = this.Anzeige;
				_ = this.Zielverzeichnis;
				_ = this.MaximaleAnzahlDateienImZielverzeichnis;
				_ = this.MaximaleAnzahlMegabytesImZielverzeichnis;
				Wiederholungsintervall.DeepLoad();
				Zugangsdaten.DeepLoad();
			} finally {
				// Quiet mode ends and the duration is logged in finally, so a failing load is
				// still timed and still leaves quiet mode.
				StopQuietMode();
				var method = System.Reflection.MethodBase.GetCurrentMethod();
				if (method != null) {
					Tracing.Log.LogDuration(method, fromTime, this.ToString());
				}
			}
		}
		#endregion
		#region constructors
		/// <summary>
		/// Each holder gets the column name it is stored under. UpdateObjectFromPersistentValues
		/// and AddUpdateAssignment address columns by those same strings. The compositions have no
		/// holder here because their v_ getters create one on first use.
		/// </summary>
		protected DatenbanksicherungBase() : base() {
		v_OwnerDatenbankname = new ReferenceByIdValue<Datenbankname>(this, "OwnerDatenbankname", false);
		v_Aktiv = new BooleanValue(this, "Aktiv");
		v_AufServer = new ReferenceByIdValue<Server>(this, "AufServer", false);
		v_Nach = new TimeValue(this, "Nach");
		v_LetzteAutomatischeSicherungAm = new InstantValue(this, "LetzteAutomatischeSicherungAm");
		v_Anzeige = new StringValue(this, "Anzeige");
		v_Zielverzeichnis = new StringValue(this, "Zielverzeichnis");
		v_MaximaleAnzahlDateienImZielverzeichnis = new IntegerValue(this, "MaximaleAnzahlDateienImZielverzeichnis");
		v_MaximaleAnzahlMegabytesImZielverzeichnis = new IntegerValue(this, "MaximaleAnzahlMegabytesImZielverzeichnis");
		}
		#endregion
		#region Properties

		public Datenbankname? OwnerDatenbankname {
			get => v_OwnerDatenbankname._Value;
			// Reference setters compare with Equals and skip the holder when the same object is
			// assigned again. The scalar setters below always assign.
			set {
				if (!Equals(v_OwnerDatenbankname._Value, value)) {
					v_OwnerDatenbankname._Value = value;
				}
			}
		}
		public ReferenceByIdValue<Datenbankname> v_OwnerDatenbankname { get; }
		public bool? Aktiv {
			get => v_Aktiv._Value;
			set {
				v_Aktiv._Value = value;
			}
		}
		public de.ixvivia.Charis.Objects.Values.BooleanValue v_Aktiv { get; }
		public Server? AufServer {
			get => v_AufServer._Value;
			set {
				if (!Equals(v_AufServer._Value, value)) {
					v_AufServer._Value = value;
				}
			}
		}
		public ReferenceByIdValue<Server> v_AufServer { get; }
		public TimeSpan? Nach {
			get => v_Nach._Value;
			set {
				v_Nach._Value = value;
			}
		}
		public TimeValue v_Nach { get; }

		public Zeitdauer? Wiederholungsintervall => v_Wiederholungsintervall._Value;
		/// <summary>
		/// On first access the getter creates the holder. If the holder has no value, it fetches
		/// the child whose "Datenbanksicherung" column equals this Id, or creates a new composition
		/// tied to that column. So Wiederholungsintervall returns a value whenever the lookup or
		/// NewComposition does, and merely reading it can bring a new child into existence.
		/// </summary>
		public ReferenceByIdValue<Zeitdauer> v_Wiederholungsintervall {
			get{
				if (this.wiederholungsintervall == null) {
					this.wiederholungsintervall = new ReferenceByIdValue<Zeitdauer>(this, "Wiederholungsintervall", false);
				}
				if (this.wiederholungsintervall._Value == null)
				{
					var composition = ObjectByValueDeleteOthers<Zeitdauer>("Datenbanksicherung", Id) ?? NewComposition<Zeitdauer>("Datenbanksicherung");
					this.wiederholungsintervall.AssignValueQuietly(composition);
				}
				// AssureUptoDate runs on every access, not only when the composition was just
				// fetched.
				this.wiederholungsintervall._Value?.AssureUptoDate();
				return this.wiederholungsintervall;
			}
		}
		public Datenbankzugangsdaten? Zugangsdaten => v_Zugangsdaten._Value;
		/// <summary>
		/// Works like v_Wiederholungsintervall, but matches on "DatenbanksicherungOwner". That name
		/// must stay in step with CopyZugangsdatenFrom and the Zugangsdaten case in UpdateFromXml.
		/// </summary>
		public ReferenceByIdValue<Datenbankzugangsdaten> v_Zugangsdaten {
			get{
				if (this.zugangsdaten == null) {
					this.zugangsdaten = new ReferenceByIdValue<Datenbankzugangsdaten>(this, "Zugangsdaten", false);
				}
				if (this.zugangsdaten._Value == null)
				{
					var composition = ObjectByValueDeleteOthers<Datenbankzugangsdaten>("DatenbanksicherungOwner", Id) ?? NewComposition<Datenbankzugangsdaten>("DatenbanksicherungOwner");
					this.zugangsdaten.AssignValueQuietly(composition);
				}
				this.zugangsdaten._Value?.AssureUptoDate();
				return this.zugangsdaten;
			}
		}

		public DateTime? LetzteAutomatischeSicherungAm {
			get => v_LetzteAutomatischeSicherungAm._Value;
			set {
				v_LetzteAutomatischeSicherungAm._Value = value;
			}
		}
		public InstantValue v_LetzteAutomatischeSicherungAm { get; }
		public string? Anzeige {
			get => v_Anzeige._Value;
			set {
				v_Anzeige._Value = value;
			}
		}
		public StringValue v_Anzeige { get; }
		public string? Zielverzeichnis {
			get => v_Zielverzeichnis._Value;
			set {
				v_Zielverzeichnis._Value = value;
			}
		}
		public StringValue v_Zielverzeichnis { get; }
		public int? MaximaleAnzahlDateienImZielverzeichnis {
			get => v_MaximaleAnzahlDateienImZielverzeichnis._Value;
			set {
				v_MaximaleAnzahlDateienImZielverzeichnis._Value = value;
			}
		}
		public IntegerValue v_MaximaleAnzahlDateienImZielverzeichnis { get; }
		public int? MaximaleAnzahlMegabytesImZielverzeichnis {
			get => v_MaximaleAnzahlMegabytesImZielverzeichnis._Value;
			set {
				v_MaximaleAnzahlMegabytesImZielverzeichnis._Value = value;
			}
		}
		public IntegerValue v_MaximaleAnzahlMegabytesImZielverzeichnis { get; }
		#endregion
		#region Base Functions

		/// <summary>
		/// The amendment is passed on to the referenced Datenbankname as well, when one is set.
		/// </summary>
		public override void OnAmended() {
			base.OnAmended();
			this.OwnerDatenbankname?.OnAmended();
		}

		/// <summary>
		/// Returns at the first amended holder, in declaration order. A composition whose getter
		/// never ran counts as unamended without being loaded.
		/// </summary>
		public override bool IsAmended() {
			if (base.IsAmended()) {
				return true;
			}
			if (v_OwnerDatenbankname.IsAmended()) {
			    return true;
			}
			if (v_Aktiv.IsAmended()) {
			    return true;
			}
			if (v_AufServer.IsAmended()) {
			    return true;
			}
			if (v_Nach.IsAmended()) {
			    return true;
			}
			if (v_LetzteAutomatischeSicherungAm.IsAmended()) {
			    return true;
			}
			if (v_Anzeige.IsAmended()) {
			    return true;
			}
			if (v_Zielverzeichnis.IsAmended()) {
			    return true;
			}
			if (v_MaximaleAnzahlDateienImZielverzeichnis.IsAmended()) {
			    return true;
			}
			if (v_MaximaleAnzahlMegabytesImZielverzeichnis.IsAmended()) {
			    return true;
			}
			if (this.wiederholungsintervall?._Value?.IsAmended() == true) {
			    return true;
			}
			if (this.zugangsdaten?._Value?.IsAmended() == true) {
			    return true;
			}
			return false;
		}

		/// <summary>
		/// Only the holders made in the constructor are reinitialised. The composition holders keep
		/// their current children.
		/// </summary>
		public override void ReinitValues() {
			base.ReinitValues();
			v_OwnerDatenbankname.Reinit();
			v_Aktiv.Reinit();
			v_AufServer.Reinit();
			v_Nach.Reinit();
			v_LetzteAutomatischeSicherungAm.Reinit();
			v_Anzeige.Reinit();
			v_Zielverzeichnis.Reinit();
			v_MaximaleAnzahlDateienImZielverzeichnis.Reinit();
			v_MaximaleAnzahlMegabytesImZielverzeichnis.Reinit();
		}

		public override void ResetTransientValues() {
			base.ResetTransientValues();
		}

		/// <summary>
		/// The children are written after the base write, with useComposition: false. Reading the
		/// properties here can create a child that did not exist yet, which then gets written.
		/// </summary>
		protected override void WriteSingleValueCompositions() {
			base.WriteSingleValueCompositions();
			this.Wiederholungsintervall?.WriteToDatabase(useComposition: false);
			this.Zugangsdaten?.WriteToDatabase(useComposition: false);
		}

		/// <summary>
		/// Deletion goes through the properties, so a composition never loaded is first fetched, or
		/// created, and then deleted.
		/// </summary>
		protected override void DeleteCompositions() {
			base.DeleteCompositions();
			this.Wiederholungsintervall?.DeleteInDatabase();
			this.Zugangsdaten?.DeleteInDatabase();
		}

		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
			OwnerDatenbankname?.Refresh();
		}
		#endregion
		#region SqlBase Functions
		/// <summary>
		/// Only keys present in the dictionary are applied, so a row holding some of the columns
		/// leaves the other holders unchanged. Values go through AssignValueQuietly rather than the
		/// property setters.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value) {
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("OwnerDatenbankname")) {
				v_OwnerDatenbankname.AssignValueQuietly(value["OwnerDatenbankname"], "OwnerDatenbankname");
			}
			if (value.ContainsKey("Aktiv")) {
				v_Aktiv.AssignValueQuietly(value["Aktiv"], "Aktiv");
			}
			if (value.ContainsKey("AufServer")) {
				v_AufServer.AssignValueQuietly(value["AufServer"], "AufServer");
			}
			if (value.ContainsKey("Nach")) {
				v_Nach.AssignValueQuietly(value["Nach"], "Nach");
			}
			if (value.ContainsKey("LetzteAutomatischeSicherungAm")) {
				v_LetzteAutomatischeSicherungAm.AssignValueQuietly(value["LetzteAutomatischeSicherungAm"], "LetzteAutomatischeSicherungAm");
			}
			if (value.ContainsKey("Anzeige")) {
				v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
			}
			if (value.ContainsKey("Zielverzeichnis")) {
				v_Zielverzeichnis.AssignValueQuietly(value["Zielverzeichnis"], "Zielverzeichnis");
			}
			if (value.ContainsKey("MaximaleAnzahlDateienImZielverzeichnis")) {
				v_MaximaleAnzahlDateienImZielverzeichnis.AssignValueQuietly(value["MaximaleAnzahlDateienImZielverzeichnis"], "MaximaleAnzahlDateienImZielverzeichnis");
			}
			if (value.ContainsKey("MaximaleAnzahlMegabytesImZielverzeichnis")) {
				v_MaximaleAnzahlMegabytesImZielverzeichnis.AssignValueQuietly(value["MaximaleAnzahlMegabytesImZielverzeichnis"], "MaximaleAnzahlMegabytesImZielverzeichnis");
			}
		}

		/// <summary>
		/// Each column named here gets its value from a parameter of the same name in
		/// AddUpdateCommandParameters, so the two lists have to match.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			base.AddUpdateAssignment(assignments, "OwnerDatenbankname");
			base.AddUpdateAssignment(assignments, "Aktiv");
			base.AddUpdateAssignment(assignments, "AufServer");
			base.AddUpdateAssignment(assignments, "Nach");
			base.AddUpdateAssignment(assignments, "LetzteAutomatischeSicherungAm");
			base.AddUpdateAssignment(assignments, "Anzeige");
			base.AddUpdateAssignment(assignments, "Zielverzeichnis");
			base.AddUpdateAssignment(assignments, "MaximaleAnzahlDateienImZielverzeichnis");
			base.AddUpdateAssignment(assignments, "MaximaleAnzahlMegabytesImZielverzeichnis");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			// Reference columns store the target's Id, read from the holder, rather than the
			// referenced object itself.
			base.AddDbParameter(parameters, "OwnerDatenbankname", v_OwnerDatenbankname.Id);
			base.AddDbParameter(parameters, "Aktiv", Aktiv);
			base.AddDbParameter(parameters, "AufServer", v_AufServer.Id);
			base.AddDbParameter(parameters, "Nach", Nach);
			base.AddDbParameter(parameters, "LetzteAutomatischeSicherungAm", LetzteAutomatischeSicherungAm);
			base.AddDbParameter(parameters, "Anzeige", Anzeige);
			base.AddDbParameter(parameters, "Zielverzeichnis", Zielverzeichnis);
			base.AddDbParameter(parameters, "MaximaleAnzahlDateienImZielverzeichnis", MaximaleAnzahlDateienImZielverzeichnis);
			base.AddDbParameter(parameters, "MaximaleAnzahlMegabytesImZielverzeichnis", MaximaleAnzahlMegabytesImZielverzeichnis);
		}
		#endregion
		#region Xml

		/// <summary>
		/// Child elements are matched by name, so their order does not matter and unknown names are
		/// skipped. Empty text becomes null for parsed fields. Malformed text makes Parse throw,
		/// and finally still ends quiet mode.
		/// </summary>
		public override void UpdateFromXml(XmlNode node) {
			base.UpdateFromXml(node);
			StartQuietMode();
			try {
				foreach (XmlNode childNode in node.ChildNodes) {
					var value = childNode.InnerText;
					var valueLoid = childNode.Attributes?["Loid"]?.Value;
					switch(childNode.Name){
						case "Loid":
							// Setting Loid writes the object to the database at once, before the
							// remaining elements are applied.
							Loid = (!string.IsNullOrEmpty(value)) ? new Guid(value) : null;
							UpdateObjectInDatabase();
							break;
						case "OwnerDatenbankname":
							// The reference resolves only when the Loid attribute is non-empty:
							// first by Loid, then by Name against the element text. An element
							// with text but no Loid attribute, such as
							// <OwnerDatenbankname>X</OwnerDatenbankname>, sets the reference to
							// null.
							OwnerDatenbankname = (!string.IsNullOrEmpty(valueLoid)) ? (Datenbankname?)Object.ObjectByValue<Datenbankname>("Loid", Guid.Parse(valueLoid)) ?? Object.ObjectByValue<Datenbankname>("Name", value) : null;
							break;
						case "Aktiv":
							Aktiv = (!string.IsNullOrEmpty(value)) ? Boolean.Parse(value) : null;
							break;
						case "AufServer":
							// Same rule as OwnerDatenbankname, but the fallback matches the
							// element text against Server's Anzeige column.
							AufServer = (!string.IsNullOrEmpty(valueLoid)) ? (Server?)Object.ObjectByValue<Server>("Loid", Guid.Parse(valueLoid)) ?? Object.ObjectByValue<Server>("Anzeige", value) : null;
							break;
						case "Nach":
							Nach = (!string.IsNullOrEmpty(value)) ? TimeSpan.Parse(value, CultureInfo.InvariantCulture) : null;
							break;
						case "Wiederholungsintervall":
							// Each child element goes through the lookup-or-create, is applied,
							// gets its back reference and is saved at once.
							foreach (XmlNode childChildNode in childNode.ChildNodes) {
								Zeitdauer composition = ObjectByValue<Zeitdauer>("Datenbanksicherung", Id) ?? NewComposition<Zeitdauer>("Datenbanksicherung");
								composition.UpdateFromXml(childChildNode);
								composition.Datenbanksicherung = this as Datenbanksicherung;
								composition.UpdateObjectInDatabase();
							}
							break;
						case "Zugangsdaten":
							foreach (XmlNode childChildNode in childNode.ChildNodes) {
								Datenbankzugangsdaten composition = ObjectByValue<Datenbankzugangsdaten>("DatenbanksicherungOwner", Id) ?? NewComposition<Datenbankzugangsdaten>("DatenbanksicherungOwner");
								composition.UpdateFromXml(childChildNode);
								composition.DatenbanksicherungOwner = this as Datenbanksicherung;
								composition.UpdateObjectInDatabase();
							}
							break;
						case "LetzteAutomatischeSicherungAm":
							LetzteAutomatischeSicherungAm = (!string.IsNullOrEmpty(value)) ? DateTime.Parse(value, CultureInfo.InvariantCulture) : null;
							break;
						case "Anzeige":
							// The inner text is taken as is, so an empty element stores "" rather
							// than null, unlike the parsed fields.
							Anzeige = value;
							break;
						case "Zielverzeichnis":
							Zielverzeichnis = value;
							break;
						case "MaximaleAnzahlDateienImZielverzeichnis":
							MaximaleAnzahlDateienImZielverzeichnis = (!string.IsNullOrEmpty(value)) ? Int32.Parse(value, CultureInfo.InvariantCulture) : null;
							break;
						case "MaximaleAnzahlMegabytesImZielverzeichnis":
							MaximaleAnzahlMegabytesImZielverzeichnis = (!string.IsNullOrEmpty(value)) ? Int32.Parse(value, CultureInfo.InvariantCulture) : null;
							break;
					}
				}
			} finally {
				StopQuietMode();
			}
		}

		/// <summary>
		/// The compositions go through IncludeElement between the scalar elements. Reading the two
		/// properties here can create children just for the export.
		/// </summary>
		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);
			writer.WriteElement("OwnerDatenbankname", OwnerDatenbankname);
			writer.WriteElement("Aktiv", Aktiv);
			writer.WriteElement("AufServer", AufServer);
			writer.WriteElement("Nach", Nach);
			writer.IncludeElement("Wiederholungsintervall", Wiederholungsintervall);
			writer.IncludeElement("Zugangsdaten", Zugangsdaten);
			writer.WriteElement("LetzteAutomatischeSicherungAm", LetzteAutomatischeSicherungAm);
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("Zielverzeichnis", Zielverzeichnis);
			writer.WriteElement("MaximaleAnzahlDateienImZielverzeichnis", MaximaleAnzahlDateienImZielverzeichnis);
			writer.WriteElement("MaximaleAnzahlMegabytesImZielverzeichnis", MaximaleAnzahlMegabytesImZielverzeichnis);
		}
		#endregion
		#region DbI

		/// <summary>
		/// References and compositions become the Loid of their target, or null when there is none.
		/// </summary>
		public DataObjects.Datenbanksicherung ToDataObject() {
			return new DataObjects.Datenbanksicherung
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				OwnerDatenbankname = this.OwnerDatenbankname?.Loid,
				Aktiv = this.Aktiv,
				AufServer = this.AufServer?.Loid,
				Nach = this.Nach,
				Wiederholungsintervall = this.Wiederholungsintervall?.Loid,
				Zugangsdaten = this.Zugangsdaten?.Loid,
				LetzteAutomatischeSicherungAm = this.LetzteAutomatischeSicherungAm,
				Anzeige = this.Anzeige,
				Zielverzeichnis = this.Zielverzeichnis,
				MaximaleAnzahlDateienImZielverzeichnis = this.MaximaleAnzahlDateienImZielverzeichnis,
				MaximaleAnzahlMegabytesImZielverzeichnis = this.MaximaleAnzahlMegabytesImZielverzeichnis
			};
		}
		
		/// <summary>
		/// Id and SortKey are not taken over and the compositions are left alone. References are
		/// resolved again by Loid through ObjectByLoid.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.Datenbanksicherung from) {
			this.Loid = from.Loid;
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;
			OwnerDatenbankname = Object.ObjectByLoid<Datenbankname>(from.OwnerDatenbankname);
			Aktiv = from.Aktiv;
			AufServer = Object.ObjectByLoid<Server>(from.AufServer);
			Nach = from.Nach;
			LetzteAutomatischeSicherungAm = from.LetzteAutomatischeSicherungAm;
			Anzeige = from.Anzeige;
			Zielverzeichnis = from.Zielverzeichnis;
			MaximaleAnzahlDateienImZielverzeichnis = from.MaximaleAnzahlDateienImZielverzeichnis;
			MaximaleAnzahlMegabytesImZielverzeichnis = from.MaximaleAnzahlMegabytesImZielverzeichnis;
		}

		#endregion
		#region SQL

		public override string EntityName => "Datenbanksicherung";

		/// <summary>
		/// For prefix "x" this yields x.[Id], x.[Loid] and so on through
		/// x.[MaximaleAnzahlMegabytesImZielverzeichnis], joined by ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) {
			return ColumnNames.Select(name => prefix + ".["+name+"]").ToCommaSeparatedString();
		}
		
		public static new Datenbanksicherung NewObject() {
			return Object.NewObject<Datenbanksicherung>();
		}
		
		/// <summary>
		/// With no attribute name, all objects are used. Otherwise only those whose column equals
		/// the target's Id are used, and a target that is not an Object gives a null Id. The key is
		/// ToString, a space and the technical Id string, so two objects with the same Anzeige, say
		/// Ids 7 and 8, get distinct keys. Objects without an Id are filtered out before the ?? 0
		/// fallback.
		/// </summary>
		public static new IDictionary<string, int>KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null) {
			var inverseAttributeId = (inverseAttributeTarget as Object)?.Id;
			return
				(string.IsNullOrEmpty(inverseAttributeName)
					? AllObjects()
					: ObjectsByValue(inverseAttributeName, inverseAttributeId)).Where(x => (x.Id != null))
				.ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id ?? 0);
		}
		
		public static new IList<Datenbanksicherung> AllObjects(DatabaseSettings? settings = null) {
			return Object.AllObjects<Datenbanksicherung>(settings);
		}

		/// <summary>
		/// Returns at most 10 rows ordered by UpdatedOn and then Id. knownUpTo and knownUpToId go
		/// to GetKnownUpToSqlCondition so a caller can pass the last row it saw to get the next
		/// batch.
		/// </summary>
		public static new IList<Datenbanksicherung> AllObjects(
		    string additionalJoins, 
		    string additionalConditions,
			DateTime? knownUpTo, 
			int? knownUpToId
		) {
			// additionalJoins and additionalConditions are inserted as SQL text as they are. The
			// "1=1" lets each appended condition start with "and".
			return Object.ObjectsUsingSql<Datenbanksicherung>(
$@"select top 10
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
		
		public static new Datenbanksicherung? ObjectById(int? id, DatabaseSettings? settings = null) {
			return Object.ObjectById<Datenbanksicherung>(id, settings);
		}
		
		public static new Datenbanksicherung? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) {
			return Object.ObjectByLoid<Datenbanksicherung>(loid, settings);
		}
		
		public static new Datenbanksicherung OwnObject() {
			return Object.OwnObject<Datenbanksicherung>();
		}
		
		public static new IList<Datenbanksicherung> ObjectsByValue(string columnName, bool? value) {
			return Object.ObjectsByValue<Datenbanksicherung>(columnName, value);
		}
		
		public static new IList<Datenbanksicherung> ObjectsByValue(string columnName, Guid? value) {
			return Object.ObjectsByValue<Datenbanksicherung>(columnName, value);
		}
		
		public static new IList<Datenbanksicherung> ObjectsByValue(string columnName, DateTime? value) {
			return Object.ObjectsByValue<Datenbanksicherung>(columnName, value);
		}
		
		public static new IList<Datenbanksicherung> ObjectsByValue(string columnName, int? value) {
			return Object.ObjectsByValue<Datenbanksicherung>(columnName, value);
		}
		
		public static new IList<Datenbanksicherung> ObjectsByValue(string columnName, decimal? value) {
			return Object.ObjectsByValue<Datenbanksicherung>(columnName, value);
		}
		
		public static new IList<Datenbanksicherung> ObjectsByValue(string columnName, string? value) {
			return Object.ObjectsByValue<Datenbanksicherung>(columnName, value);
		}
		
		public static new IList<Datenbanksicherung> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) {
			return Object.ObjectsUsingSql<Datenbanksicherung>(sql, settings);
		}
		
		/// <summary>
		/// value is cast with as string, so any non-string value becomes null in the LikeCondition.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object? value) {
			return BuildSelectStatement(typeof(Datenbanksicherung), new LikeCondition(columnName, value as string), distinct: false);
		}
		
		public static string BuildSelectStatement(string columnName, object? value) {
			return BuildSelectStatement(typeof(Datenbanksicherung), new EqualCondition(new EqualColumn(columnName), value), distinct: false);
		}
		
		public static string BuildSelectStatement(SqlCondition condition) {
			return BuildSelectStatement(typeof(Datenbanksicherung), condition, orderByColumns: null, distinct: false);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns) {
			return BuildSelectStatement(typeof(Datenbanksicherung), condition, orderByColumns, tableNameInSql: null, distinct: false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name) {
			// A single order column is wrapped in a one-element array, and null is passed on as
			// null.
			return BuildSelectStatement(typeof(Datenbanksicherung), condition, orderByColumns == null ? null : new [] {orderByColumns}, name, distinct: false);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns) {
			return BuildSelectStatement(typeof(Datenbanksicherung), condition, orderByColumns, tableNameInSql: null, distinct: false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql) {
			return BuildSelectStatement(typeof(Datenbanksicherung), condition, orderByColumns, tableNameInSql, distinct: false);
		}
		#endregion
	}
}
