/*
 * Holds one record of the table VerwaltungVonAufgaben with eleven stored values: six references
 * kept by id, a search string, a creation date and three nullable flags, each wrapped in a value
 * object that the constructor binds to this instance and its column name. Loading flows in through
 * UpdateObjectFromPersistentValues or UpdateFromXml, and saving flows out through
 * AddUpdateAssignments, AddUpdateCommandParameters and WriteXml. All of these use the same column
 * names. Two derived values, Anzeige and the Aufgaben list, come from abstract methods, are cached
 * on first read and are dropped again by RefreshDynamicValues. The static members at the end
 * forward to the generic base helpers with the type fixed to VerwaltungVonAufgaben.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using static de.ixvivia.Charis.Conf.Logging;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Progress.Objects.Objects
{
	//<gen:classcomment/>
	public abstract class VerwaltungVonAufgabenBase: Object
	{
		#region Attributes

		//<gen:valueproperty property="Owner" attribute="Owner" valuevariablename="v_Owner" type="ReferenceByIdValue&lt;User&gt;" defaultvalue="null" issimpleattribute="false" isoptionalattribute="false" dependencycode="&quot;&quot;" indentlevel="1" delete_on_cascade="false"/>
		public ReferenceByIdValue<User> v_Owner { get; }
		/// <summary>
		/// Locks on this and assigns only when the new object is not Equals to the current one, so
		/// setting the same reference again leaves the value object alone; the other reference
		/// setters below follow the same pattern.
		/// </summary>
		public User Owner { get { return v_Owner._Value; } set { lock (this) { if(!Equals(v_Owner._Value, value)) v_Owner._Value = value; } } }
		/*gen:ref [valueproperty.userInterface] start*/
		/*gen:ref [valueproperty.userInterface] end*/

		//<gen:valueproperty property="Suchbegriff" attribute="Suchbegriff" valuevariablename="v_Suchbegriff" type="StringValue" defaultvalue="null" issimpleattribute="true" isoptionalattribute="false" dependencycode="&quot;&quot;" indentlevel="1" delete_on_cascade="false"/>
		public StringValue v_Suchbegriff { get; }
		/// <summary>
		/// Unlike the reference setters, this one assigns without an equality check, so any
		/// comparison is left to StringValue itself.
		/// </summary>
		public string Suchbegriff { get { return v_Suchbegriff._Value; } set { lock (this) { v_Suchbegriff._Value = value; } } }
		/*gen:ref [valueproperty.userInterface] start*/
		/*gen:ref [valueproperty.userInterface] end*/

		//<gen:valueproperty property="Bereich" attribute="Bereich" valuevariablename="v_Bereich" type="ReferenceByIdValue&lt;Aufgabenbereich&gt;" defaultvalue="null" issimpleattribute="false" isoptionalattribute="false" dependencycode="&quot;&quot;" indentlevel="1" delete_on_cascade="false"/>
		public ReferenceByIdValue<Aufgabenbereich> v_Bereich { get; }
		public Aufgabenbereich Bereich { get { return v_Bereich._Value; } set { lock (this) { if(!Equals(v_Bereich._Value, value)) v_Bereich._Value = value; } } }
		/*gen:ref [valueproperty.userInterface] start*/
		/*gen:ref [valueproperty.userInterface] end*/

		//<gen:valueproperty property="Organisation" attribute="Organisation" valuevariablename="v_Organisation" type="ReferenceByIdValue&lt;Organisation&gt;" defaultvalue="null" issimpleattribute="false" isoptionalattribute="false" dependencycode="&quot;&quot;" indentlevel="1" delete_on_cascade="false"/>
		public ReferenceByIdValue<Organisation> v_Organisation { get; }
		public Organisation Organisation { get { return v_Organisation._Value; } set { lock (this) { if(!Equals(v_Organisation._Value, value)) v_Organisation._Value = value; } } }
		/*gen:ref [valueproperty.userInterface] start*/
		/*gen:ref [valueproperty.userInterface] end*/

		//<gen:valueproperty property="ZugewiesenAn" attribute="ZugewiesenAn" valuevariablename="v_ZugewiesenAn" type="ReferenceByIdValue&lt;Mitarbeiter&gt;" defaultvalue="null" issimpleattribute="false" isoptionalattribute="false" dependencycode="&quot;&quot;" indentlevel="1" delete_on_cascade="false"/>
		public ReferenceByIdValue<Mitarbeiter> v_ZugewiesenAn { get; }
		public Mitarbeiter ZugewiesenAn { get { return v_ZugewiesenAn._Value; } set { lock (this) { if(!Equals(v_ZugewiesenAn._Value, value)) v_ZugewiesenAn._Value = value; } } }
		/*gen:ref [valueproperty.userInterface] start*/
		/*gen:ref [valueproperty.userInterface] end*/

		//<gen:valueproperty property="ErstelltVon" attribute="ErstelltVon" valuevariablename="v_ErstelltVon" type="ReferenceByIdValue&lt;Mitarbeiter&gt;" defaultvalue="null" issimpleattribute="false" isoptionalattribute="false" dependencycode="&quot;&quot;" indentlevel="1" delete_on_cascade="false"/>
		public ReferenceByIdValue<Mitarbeiter> v_ErstelltVon { get; }
		public Mitarbeiter ErstelltVon { get { return v_ErstelltVon._Value; } set { lock (this) { if(!Equals(v_ErstelltVon._Value, value)) v_ErstelltVon._Value = value; } } }
		/*gen:ref [valueproperty.userInterface] start*/
		/*gen:ref [valueproperty.userInterface] end*/

		//<gen:valueproperty property="ErstelltAm" attribute="ErstelltAm" valuevariablename="v_ErstelltAm" type="DateValue" defaultvalue="null" issimpleattribute="true" isoptionalattribute="false" dependencycode="&quot;&quot;" indentlevel="1" delete_on_cascade="false"/>
		public DateValue v_ErstelltAm { get; }
		/// <summary>
		/// Null stands for "no date"; XML reading maps an empty element to null here.
		/// </summary>
		public DateTime? ErstelltAm { get { return v_ErstelltAm._Value; } set { lock (this) { v_ErstelltAm._Value = value; } } }
		/*gen:ref [valueproperty.userInterface] start*/
		/*gen:ref [valueproperty.userInterface] end*/

		//<gen:valueproperty property="Ziel" attribute="Ziel" valuevariablename="v_Ziel" type="ReferenceByIdValue&lt;Ziel&gt;" defaultvalue="null" issimpleattribute="false" isoptionalattribute="false" dependencycode="&quot;&quot;" indentlevel="1" delete_on_cascade="false"/>
		public ReferenceByIdValue<Ziel> v_Ziel { get; }
		public Ziel Ziel { get { return v_Ziel._Value; } set { lock (this) { if(!Equals(v_Ziel._Value, value)) v_Ziel._Value = value; } } }
		/*gen:ref [valueproperty.userInterface] start*/
		/*gen:ref [valueproperty.userInterface] end*/

		//<gen:valueproperty property="Erledigt" attribute="Erledigt" valuevariablename="v_Erledigt" type="BooleanValue" defaultvalue="null" issimpleattribute="true" isoptionalattribute="false" dependencycode="&quot;&quot;" indentlevel="1" delete_on_cascade="false"/>
		public BooleanValue v_Erledigt { get; }
		/// <summary>
		/// Erledigt and NichtErledigt are stored in separate columns, and neither setter changes
		/// the other.
		/// </summary>
		public bool? Erledigt { get { return v_Erledigt._Value; } set { lock (this) { v_Erledigt._Value = value; } } }
		/*gen:ref [valueproperty.userInterface] start*/
		/*gen:ref [valueproperty.userInterface] end*/

		//<gen:valueproperty property="NichtErledigt" attribute="NichtErledigt" valuevariablename="v_NichtErledigt" type="BooleanValue" defaultvalue="null" issimpleattribute="true" isoptionalattribute="false" dependencycode="&quot;&quot;" indentlevel="1" delete_on_cascade="false"/>
		public BooleanValue v_NichtErledigt { get; }
		public bool? NichtErledigt { get { return v_NichtErledigt._Value; } set { lock (this) { v_NichtErledigt._Value = value; } } }
		/*gen:ref [valueproperty.userInterface] start*/
		/*gen:ref [valueproperty.userInterface] end*/

		//<gen:valueproperty property="AlleTrefferAnzeigen" attribute="AlleTrefferAnzeigen" valuevariablename="v_AlleTrefferAnzeigen" type="BooleanValue" defaultvalue="null" issimpleattribute="true" isoptionalattribute="false" dependencycode="&quot;&quot;" indentlevel="1" delete_on_cascade="false"/>
		public BooleanValue v_AlleTrefferAnzeigen { get; }
		public bool? AlleTrefferAnzeigen { get { return v_AlleTrefferAnzeigen._Value; } set { lock (this) { v_AlleTrefferAnzeigen._Value = value; } } }
		/*gen:ref [valueproperty.userInterface] start*/
		/*gen:ref [valueproperty.userInterface] end*/

		//<gen:method id="dynamicAttrDec" type="declaration">
		protected string anzeige;
		protected IList<Aufgabe> aufgaben;
		//</gen:method>

		//<gen:method id="dynamicAttrDef" type="definition">
		public string Anzeige
		{
			get
			{
				// A null result from GetAnzeige is not remembered, so in that case every read
				// calls GetAnzeige again.
				if(anzeige != null)
					return anzeige;
				anzeige = GetAnzeige();
				return anzeige;
			}
		}
		//</gen:method>

		//<gen:method id="compositionListPropertyDef" type="definition">
		public IList<Aufgabe> Aufgaben
		{
			// The list from GetAufgaben is cached and the same instance is returned on every read
			// until RefreshDynamicValues clears it, so changes a caller makes to it are seen by
			// later readers; a null result is fetched again on the next read.
			get { return aufgaben ?? (aufgaben = GetAufgaben()); }
		}
		//</gen:method>

		#endregion Attributes

		#region Constructor

		//<gen:constructor/>
		protected VerwaltungVonAufgabenBase()
		{
			//<gen:initializeattributes direct="true"/>
			v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
			// Each value object gets this owner and a name; that name must equal the key in
			// UpdateObjectFromPersistentValues, the entry in AddUpdateAssignments and ColumnNames,
			// or loading and saving of that value break apart.
			v_Suchbegriff = new StringValue(this, "Suchbegriff");
			v_Bereich = new ReferenceByIdValue<Aufgabenbereich>(this, "Bereich", false);
			v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
			v_ZugewiesenAn = new ReferenceByIdValue<Mitarbeiter>(this, "ZugewiesenAn", false);
			v_ErstelltVon = new ReferenceByIdValue<Mitarbeiter>(this, "ErstelltVon", false);
			v_ErstelltAm = new DateValue(this, "ErstelltAm");
			v_Ziel = new ReferenceByIdValue<Ziel>(this, "Ziel", false);
			v_Erledigt = new BooleanValue(this, "Erledigt");
			v_NichtErledigt = new BooleanValue(this, "NichtErledigt");
			v_AlleTrefferAnzeigen = new BooleanValue(this, "AlleTrefferAnzeigen");
		}
		#endregion Constructor

		#region Business Methods, Query Operations, and Action Operations

		/// <summary>
		/// TableName and DbTableName carry the same literal, so a rename has to change both.
		/// </summary>
		public static readonly string TableName = "VerwaltungVonAufgaben";
		public override string DbTableName { get { return "VerwaltungVonAufgaben"; } }

		//<gen:method id="displayMethodDecl" type="declaration">
		public abstract string GetAnzeige();
		//</gen:method>

		//<gen:method id="displayMethodDef" type="definition">
		//</gen:method>

		//<gen:method id="actionMethodDecl" type="declaration">
		public abstract string AlleFilterLöschen(IObjectAdministration admin);
		//</gen:method>

		//<gen:method id="actionMethodDef" type="definition">
		//</gen:method>

		//<gen:method id="actionMethodDecl" type="declaration">
		public abstract string AlsErledigtMarkieren(IObjectAdministration admin);
		//</gen:method>

		//<gen:method id="actionMethodDef" type="definition">
		//</gen:method>

		//<gen:method id="actionMethodDecl" type="declaration">
		public abstract string ErinnerungenVersenden(IObjectAdministration admin);
		//</gen:method>

		//<gen:method id="actionMethodDef" type="definition">
		//</gen:method>

		//<gen:method id="subSelectionDisplayMethodDef" type="definition">
		public virtual string AufgabeAusAufgabenÖffnen(IObjectAdministration admin)
		{
			// These three handlers pass the list name "Aufgaben", which matches the Aufgaben
			// property, to the admin and return null.
			admin.ActivateSelectedRow("Aufgaben");
			return null;
		}

		public virtual string AufgabeInAufgabenAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("Aufgaben", true);
			return null;
		}

		public virtual string AufgabeAusAufgabenLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Aufgaben");
			return null;
		}

		//</gen:method>

		//<gen:method id="abstractMethodDecl" type="declaration">
		public abstract IList<Aufgabe> GetAufgaben();
		//</gen:method>

		//<gen:method id="composedObjectsCountMethodDef" type="definition">
		public int GetCompositionObjectsCount()
		{
			// Returns 1 no matter how many entries Aufgaben holds.
			int count = 1;
			return count;
		}
		//</gen:method>

		//<gen:copyFromMethod/>
		public virtual void DeepCopyFrom(VerwaltungVonAufgaben source, ProgressObserver progressObserver = null)
		{
			// Progress is reported before anything is copied; with a null source the message is
			// null and the base copy also receives null.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			// Quiet mode surrounds the assignments, and the finally block ends it even if a setter
			// throws, so the object is never left in quiet mode.
			StartQuietMode();
			try
			{
				// With a null source every property is set to null, so copying from null clears
				// all eleven values; reference properties are set from the source's referenced
				// objects through the normal setters.
				Owner = source?.Owner;
				Suchbegriff = source?.Suchbegriff;
				Bereich = source?.Bereich;
				Organisation = source?.Organisation;
				ZugewiesenAn = source?.ZugewiesenAn;
				ErstelltVon = source?.ErstelltVon;
				ErstelltAm = source?.ErstelltAm;
				Ziel = source?.Ziel;
				Erledigt = source?.Erledigt;
				NichtErledigt = source?.NichtErledigt;
				AlleTrefferAnzeigen = source?.AlleTrefferAnzeigen;
			}
			finally
			{
				StopQuietMode();
			}
		}
		//<gen:deepLoadMethod/>
		public override void DeepLoad()
		{
			// Start time for the duration entry written in the finally block.
			var start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				// The if statements have empty bodies, so only the property reads themselves have
				// any effect; each base and own value is read once, in declaration order, inside
				// quiet mode.
				if(base.Id.HasValue) {}
				if(base.Loid.HasValue) {}
				if(base.CreatedOn.HasValue) {}
				if(base.UpdatedOn.HasValue) {}
				if(base.SortKey.HasValue) {}
				if(Owner != null) {}
				if(Suchbegriff != null) {}
				if(Bereich != null) {}
				if(Organisation != null) {}
				if(ZugewiesenAn != null) {}
				if(ErstelltVon != null) {}
				if(ErstelltAm.HasValue) {}
				if(Ziel != null) {}
				if(Erledigt.HasValue) {}
				if(NichtErledigt.HasValue) {}
				if(AlleTrefferAnzeigen.HasValue) {}
			}
			finally
			{
				StopQuietMode();
				// Logged in finally, so the duration is recorded even when loading throws.
				Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}

		#endregion Business Methods, Query Operations, and Action Operations

		#region Attribute Interface

		//<gen:method id="amendmentMethodDef" type="definition">
		public override void OnAmended()
		{
			// Adds nothing to the base handling.
			base.OnAmended();
		}
		//</gen:method>


		//<gen:method id="amendmentMethodDef" type="definition">
		public override bool IsAmended()
		{
			// Checks the base first and then each value in declaration order, returning true at
			// the first amended one; the cached Anzeige and Aufgaben take no part.
			if(base.IsAmended())
				return true;
			if(v_Owner.IsAmended())
				return true;
			if(v_Suchbegriff.IsAmended())
				return true;
			if(v_Bereich.IsAmended())
				return true;
			if(v_Organisation.IsAmended())
				return true;
			if(v_ZugewiesenAn.IsAmended())
				return true;
			if(v_ErstelltVon.IsAmended())
				return true;
			if(v_ErstelltAm.IsAmended())
				return true;
			if(v_Ziel.IsAmended())
				return true;
			if(v_Erledigt.IsAmended())
				return true;
			if(v_NichtErledigt.IsAmended())
				return true;
			if(v_AlleTrefferAnzeigen.IsAmended())
				return true;
			return false;
		}
		//</gen:method>

		//<gen:method id="dynamicValuesReInitMethodDef" type="definition">
		public override void ReinitValues()
		{
			// Reinitialises the base and then each value object; the cached anzeige and aufgaben
			// are not cleared here, only in RefreshDynamicValues.
			base.ReinitValues();
			v_Owner.Reinit();
			v_Suchbegriff.Reinit();
			v_Bereich.Reinit();
			v_Organisation.Reinit();
			v_ZugewiesenAn.Reinit();
			v_ErstelltVon.Reinit();
			v_ErstelltAm.Reinit();
			v_Ziel.Reinit();
			v_Erledigt.Reinit();
			v_NichtErledigt.Reinit();
			v_AlleTrefferAnzeigen.Reinit();
		}
		//</gen:method>

		//<gen:method id="transientValueReinitializationMethodDef" type="definition">
		public override void ResetTransientValues()
		{
			// Holds no transient values of its own, so it only defers to the base.
			base.ResetTransientValues();
		}
		//</gen:method>

		#endregion Attribute Interface

		#region Persistent Storage

		//<gen:method id="singleValueCompositionWriter" type="definition">
		protected override void WriteSingleValueCompositions()
		{
			// Holds no single-value compositions of its own; only the base writes any.
			base.WriteSingleValueCompositions();
		}
		//</gen:method>

		//<gen:method id="deleteCompositionsDef" type="definition">
		protected override void DeleteCompositions()
		{
			// CompositionPropertyNames is empty, so only the base deletes anything here.
			base.DeleteCompositions();
		}
		//</gen:method>

		//<gen:method id="dynamicValuesRefreshMethodDef" type="definition">
		protected override void RefreshDynamicValues()
		{
			// The base refreshes first, and then both caches are dropped so the next read of
			// Anzeige or Aufgaben calls GetAnzeige or GetAufgaben again.
			base.RefreshDynamicValues();
			anzeige = null;
			aufgaben = null;
		}
		//</gen:method>

		//<gen:method id="updateObjectFromPersistentValues" type="definition">
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			// Only keys present in the dictionary are assigned; for example a dictionary holding
			// just "Erledigt" changes v_Erledigt and leaves the other ten values as they were.
			base.UpdateObjectFromPersistentValues(value);
			if(value.ContainsKey("Owner"))
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			if(value.ContainsKey("Suchbegriff"))
				v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
			if(value.ContainsKey("Bereich"))
				v_Bereich.AssignValueQuietly(value["Bereich"], "Bereich");
			if(value.ContainsKey("Organisation"))
				v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
			if(value.ContainsKey("ZugewiesenAn"))
				v_ZugewiesenAn.AssignValueQuietly(value["ZugewiesenAn"], "ZugewiesenAn");
			if(value.ContainsKey("ErstelltVon"))
				v_ErstelltVon.AssignValueQuietly(value["ErstelltVon"], "ErstelltVon");
			if(value.ContainsKey("ErstelltAm"))
				v_ErstelltAm.AssignValueQuietly(value["ErstelltAm"], "ErstelltAm");
			if(value.ContainsKey("Ziel"))
				v_Ziel.AssignValueQuietly(value["Ziel"], "Ziel");
			if(value.ContainsKey("Erledigt"))
				v_Erledigt.AssignValueQuietly(value["Erledigt"], "Erledigt");
			if(value.ContainsKey("NichtErledigt"))
				v_NichtErledigt.AssignValueQuietly(value["NichtErledigt"], "NichtErledigt");
			if(value.ContainsKey("AlleTrefferAnzeigen"))
				v_AlleTrefferAnzeigen.AssignValueQuietly(value["AlleTrefferAnzeigen"], "AlleTrefferAnzeigen");
		}
		//</gen:method>

		//<gen:method id="addUpdateAssignmentsDef" type="definition">
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			// The names appended here must match the parameter names added in
			// AddUpdateCommandParameters, since each assignment is paired with the parameter of
			// the same name.
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "Suchbegriff");
			AddUpdateAssignment(assignments, "Bereich");
			AddUpdateAssignment(assignments, "Organisation");
			AddUpdateAssignment(assignments, "ZugewiesenAn");
			AddUpdateAssignment(assignments, "ErstelltVon");
			AddUpdateAssignment(assignments, "ErstelltAm");
			AddUpdateAssignment(assignments, "Ziel");
			AddUpdateAssignment(assignments, "Erledigt");
			AddUpdateAssignment(assignments, "NichtErledigt");
			AddUpdateAssignment(assignments, "AlleTrefferAnzeigen");
		}
		//</gen:method>

		//<gen:method id="addUpdateCommandParametersDef" type="definition">
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// References are passed as the Id of their value object and simple values as the
			// property value, mirroring how UpdateObjectFromPersistentValues receives them.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
			AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
			AddDbParameter(parameters, "Bereich", v_Bereich.Id);
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
			AddDbParameter(parameters, "ZugewiesenAn", v_ZugewiesenAn.Id);
			AddDbParameter(parameters, "ErstelltVon", v_ErstelltVon.Id);
			AddDbParameter(parameters, "ErstelltAm", ErstelltAm);
			AddDbParameter(parameters, "Ziel", v_Ziel.Id);
			AddDbParameter(parameters, "Erledigt", Erledigt);
			AddDbParameter(parameters, "NichtErledigt", NichtErledigt);
			AddDbParameter(parameters, "AlleTrefferAnzeigen", AlleTrefferAnzeigen);
		}
		//</gen:method>

		public static readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Bereich", "Organisation", "ZugewiesenAn", "ErstelltVon", "ErstelltAm", "Ziel", "Erledigt", "NichtErledigt", "AlleTrefferAnzeigen"};

		/// <summary>
		/// Holds the same entries as ColumnNames: the five base columns followed by the eleven own
		/// columns in declaration order.
		/// </summary>
		public static readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Bereich", "Organisation", "ZugewiesenAn", "ErstelltVon", "ErstelltAm", "Ziel", "Erledigt", "NichtErledigt", "AlleTrefferAnzeigen"};

		//<gen:memberCollection type="string[]" id="CompositionPropertyNames">
		public static readonly string[] CompositionPropertyNames = new string[0];
		//</gen:memberCollection>

		//<gen:memberCollection type="string" id="IdentifyingAttributeName">
		public static readonly string IdentifyingAttributeName = "";
		//</gen:memberCollection>

		#region XML Serialization

		//<gen:method id="xmlDeserializationMethodDef" type="definition">
		public override void UpdateFromXml(XmlNode node)
		{
			// After the base, each child element is matched by name; names without a case, such as
			// Anzeige and Aufgaben written by WriteXml, are skipped.
			base.UpdateFromXml(node);
			foreach(XmlNode childNode in node.ChildNodes)
			{
				var stringValue = childNode.InnerText;
				// The Loid attribute is optional; a missing attribute or missing attribute list
				// yields null.
				var loid = childNode.Attributes?["Loid"]?.Value;
				switch(childNode.Name)
				{
				case "Owner":
					// A reference is only resolved when a non-empty Loid is present: first by
					// Loid, and if that finds nothing, by the element text against a per-type
					// column (here AsString); with no Loid the property becomes null even if text
					// is present, and a malformed Loid makes Guid.Parse throw.
					Owner = !string.IsNullOrEmpty(loid) ? ObjectByValue<User>("Loid", Guid.Parse(loid)) ?? ObjectByValue<User>("AsString", stringValue) : null;
					break;
				case "Suchbegriff":
					// Taken verbatim, so an empty element gives an empty string rather than null.
					Suchbegriff = stringValue;
					break;
				case "Bereich":
					// Same lookup as Owner, with Bezeichnung as the fallback column.
					Bereich = !string.IsNullOrEmpty(loid) ? ObjectByValue<Aufgabenbereich>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Aufgabenbereich>("Bezeichnung", stringValue) : null;
					break;
				case "Organisation":
					// Same lookup, with Anzeige as the fallback column.
					Organisation = !string.IsNullOrEmpty(loid) ? ObjectByValue<Organisation>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Organisation>("Anzeige", stringValue) : null;
					break;
				case "ZugewiesenAn":
					ZugewiesenAn = !string.IsNullOrEmpty(loid) ? ObjectByValue<Mitarbeiter>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Mitarbeiter>("Anzeige", stringValue) : null;
					break;
				case "ErstelltVon":
					ErstelltVon = !string.IsNullOrEmpty(loid) ? ObjectByValue<Mitarbeiter>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Mitarbeiter>("Anzeige", stringValue) : null;
					break;
				case "ErstelltAm":
					// Parsed with the invariant culture so the result does not depend on the
					// machine's locale; empty text gives null, and unparseable text throws
					// FormatException.
					ErstelltAm = !string.IsNullOrEmpty(stringValue) ? DateTime.Parse(stringValue, CultureInfo.InvariantCulture) : (DateTime?) null;
					break;
				case "Ziel":
					Ziel = !string.IsNullOrEmpty(loid) ? ObjectByValue<Ziel>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Ziel>("Bezeichnung", stringValue) : null;
					break;
				case "Erledigt":
					// bool.Parse accepts "True" or "false" in any letter case and ignores
					// surrounding whitespace; any other non-empty text throws FormatException, and
					// empty text gives null.
					Erledigt = !string.IsNullOrEmpty(stringValue) ? bool.Parse(stringValue) : (bool?) null;
					break;
				case "NichtErledigt":
					NichtErledigt = !string.IsNullOrEmpty(stringValue) ? bool.Parse(stringValue) : (bool?) null;
					break;
				case "AlleTrefferAnzeigen":
					AlleTrefferAnzeigen = !string.IsNullOrEmpty(stringValue) ? bool.Parse(stringValue) : (bool?) null;
					break;
				}
			}
		}
		//</gen:method>

		//<gen:method id="xmlSerializationMethodDef" type="definition">
		public override void WriteXml(XmlWriter writer)
		{
			// Writes the base first and then each value in declaration order, followed by the
			// derived Anzeige and Aufgaben, which triggers their computation if they are not
			// cached yet.
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("Suchbegriff", Suchbegriff);
			writer.WriteElement("Bereich", Bereich);
			writer.WriteElement("Organisation", Organisation);
			writer.WriteElement("ZugewiesenAn", ZugewiesenAn);
			writer.WriteElement("ErstelltVon", ErstelltVon);
			writer.WriteElement("ErstelltAm", ErstelltAm);
			writer.WriteElement("Ziel", Ziel);
			writer.WriteElement("Erledigt", Erledigt);
			writer.WriteElement("NichtErledigt", NichtErledigt);
			writer.WriteElement("AlleTrefferAnzeigen", AlleTrefferAnzeigen);
			writer.WriteElement("Anzeige", Anzeige);
			// Each entry is cast to the base Object type for WriteElement; a null Aufgaben list
			// passes null through.
			writer.WriteElement("Aufgaben", Aufgaben?.Select(x => (Object) x).ToArray());
		}
		//</gen:method>

		#endregion XML Serialization

		#region Naming

		//<gen:methodWithComment id="entityNameMethodDef" commentId="entityNameComment" type="definition">
		public override string EntityName
		{
			// Fixed display name of the entity.
			get { return "Verwaltung von Aufgaben"; }
		}
		//</gen:methodWithComment>

		/// <summary gendoc="noUsersGuideEntry">
		/// Erstellt Aliastext für Spaltennamen, zB. für between statement.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			// Prefixes each entry of ColumnNames with the alias, e.g. prefix "v" gives v.Id,
			// v.Loid and so on, then joins them with ToCommaSeparatedString; a null prefix gives
			// ".Id".
			return ColumnNames.Select(name => prefix + "." + name).ToCommaSeparatedString();
		}
		#endregion  Naming

		#endregion Persistent Storage

		#region Basic Performance Interface

		public static VerwaltungVonAufgaben NewObject()
		{
			// Creates the object through the generic base factory, fixed to VerwaltungVonAufgaben.
			return NewObject<VerwaltungVonAufgaben>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// targetId is null when the target is null or not an Object.
			var targetId = (inverseAttributeTarget as Object)?.Id;
			// With no attribute name all objects are taken; otherwise only those whose named
			// attribute equals targetId, and objects without an Id are dropped.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonAufgaben>() : ObjectsByValue<VerwaltungVonAufgaben>(inverseAttributeName, targetId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id.GetValueOrDefault());
		}

		/// <summary>
		/// This and the lookups below forward to the generic base methods with the type fixed to
		/// VerwaltungVonAufgaben; settings may be null.
		/// </summary>
		public static IList<VerwaltungVonAufgaben> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<VerwaltungVonAufgaben>(settings);
		}

		public static VerwaltungVonAufgaben ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<VerwaltungVonAufgaben>(id, settings);
		}

		public static VerwaltungVonAufgaben ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<VerwaltungVonAufgaben>(loid, settings);
		}

		public static VerwaltungVonAufgaben OwnObject()
		{
			return OwnObject<VerwaltungVonAufgaben>();
		}

		/// <summary>
		/// One overload per value type, so the argument's static type decides which generic lookup
		/// is called.
		/// </summary>
		public static IList<VerwaltungVonAufgaben> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<VerwaltungVonAufgaben>(columnName, value);
		}

		public static IList<VerwaltungVonAufgaben> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<VerwaltungVonAufgaben>(columnName, value);
		}

		public static IList<VerwaltungVonAufgaben> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<VerwaltungVonAufgaben>(columnName, value);
		}

		public static IList<VerwaltungVonAufgaben> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<VerwaltungVonAufgaben>(columnName, value);
		}

		public static IList<VerwaltungVonAufgaben> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<VerwaltungVonAufgaben>(columnName, value);
		}

		public static IList<VerwaltungVonAufgaben> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<VerwaltungVonAufgaben>(columnName, value);
		}

		public static IList<VerwaltungVonAufgaben> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<VerwaltungVonAufgaben>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// value is cast with as, so any non-string value reaches LikeCondition as null.
			return BuildSelectStatement(typeof(VerwaltungVonAufgaben), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			// Builds a plain equality condition on the given column.
			return BuildSelectStatement(typeof(VerwaltungVonAufgaben), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			// No order columns and no table alias are passed here.
			return BuildSelectStatement(typeof(VerwaltungVonAufgaben), condition, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonAufgaben), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array, and null stays null so no
			// ordering is requested.
			return BuildSelectStatement(typeof(VerwaltungVonAufgaben), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonAufgaben), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			// tableNameInSql is passed on unchanged as the name used for the table in the SQL.
			return BuildSelectStatement(typeof(VerwaltungVonAufgaben), condition, orderByColumns, tableNameInSql, false);
		}
		#endregion Basic Performance Interface
	}
	/*gen:user_package_startmarker_file [usings-and-declarations] start*/
	/*gen:user_package_startmarker_file [usings-and-declarations] end*/
}
