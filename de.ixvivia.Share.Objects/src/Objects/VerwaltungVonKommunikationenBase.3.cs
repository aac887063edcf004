/*
 * Defines the abstract base of a filter and view object over communications. Twelve value holders
 * created in the constructor back the typed properties, and the same names drive loading from a
 * persisted dictionary, building update assignments and parameters, copying, and XML reading and
 * writing. Eleven of those values are persisted. AlleTrefferAnzeigen is carried only in memory,
 * copies and XML, and ResetTransientValues clears it. Three derived values (possible contact
 * persons, communications and the display text) are computed lazily by abstract methods, cached in
 * fields and dropped by RefreshDynamicValues. Row actions on the "Kommunikationen" grid are
 * forwarded to the IObjectAdministration passed in, and static helpers pin the generic lookups and
 * SELECT builders to VerwaltungVonKommunikationen.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Share.Objects.Objects
{
	#region Base
	/// <summary>
	/// Concrete behaviour comes from a subclass, which must supply the six actions, the
	/// contact-person list, the communications and the display text declared abstract below.
	/// </summary>
	public abstract class VerwaltungVonKommunikationenBase : Charis.Objects.Abstract.Object
	{
		
		#region Attributes
		
		public static readonly string      TableName                   = "VerwaltungVonKommunikationen";
		/// <summary>
		/// Sixteen names: Id, Loid, CreatedOn, UpdatedOn and SortKey, which no method here writes
		/// itself, followed by the eleven persisted values. AlleTrefferAnzeigen is absent, matching
		/// its omission from the load and update methods below.
		/// </summary>
		public static readonly string[]    ColumnNames                 = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Postfach", "Organisation", "Ansprechperson", "Suchbegriff", "DatumVon", "DatumBis", "EingängeAnzeigen", "AusgängeAnzeigen", "InterneAnzeigen", "AuchAusgeblendeteAnzeigen" };
		/// <summary>
		/// Currently identical to ColumnNames, entry for entry and in the same order.
		/// </summary>
		public static readonly string[]    AllColumnNames              = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Postfach", "Organisation", "Ansprechperson", "Suchbegriff", "DatumVon", "DatumBis", "EingängeAnzeigen", "AusgängeAnzeigen", "InterneAnzeigen", "AuchAusgeblendeteAnzeigen" };
		/// <summary>
		/// Empty, which agrees with GetCompositionObjectsCount and with
		/// WriteSingleValueCompositions and DeleteCompositions adding nothing to the base
		/// behaviour.
		/// </summary>
		public static readonly string[]    CompositionPropertyNames    = {  };
		public static readonly string	   IdentifyingAttributeName    = "";
		
		#region Owner
		/// ONLY FOR INTERNAL USE!!
		public ReferenceByIdValue<User> v_Owner { get; }
		#endregion
		#region Postfach
		/// ONLY FOR INTERNAL USE!!
		public ReferenceByIdValue<EMailPostfach> v_Postfach { get; }
		#endregion
		#region Organisation
		/// ONLY FOR INTERNAL USE!!
		public ReferenceByIdValue<Organisation> v_Organisation { get; }
		#endregion
		
		/// <summary>
		/// Cache for MöglicheAnsprechpersonen. Null means not yet computed, and
		/// RefreshDynamicValues resets it to null. UpdateFromXml also resolves Ansprechperson
		/// against this list.
		/// </summary>
		protected IList<Ansprechperson> möglicheAnsprechpersonen = null;
		#region Ansprechperson
		/// ONLY FOR INTERNAL USE!!
		public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }
		#endregion
		#region Suchbegriff
		/// ONLY FOR INTERNAL USE!!
		public StringValue v_Suchbegriff { get; }
		#endregion
		#region DatumVon
		/// ONLY FOR INTERNAL USE!!
		public DateValue v_DatumVon { get; }
		#endregion
		#region DatumBis
		/// ONLY FOR INTERNAL USE!!
		public DateValue v_DatumBis { get; }
		#endregion
		#region EingängeAnzeigen
		/// ONLY FOR INTERNAL USE!!
		public BooleanValue v_EingängeAnzeigen { get; }
		#endregion
		#region AusgängeAnzeigen
		/// ONLY FOR INTERNAL USE!!
		public BooleanValue v_AusgängeAnzeigen { get; }
		#endregion
		#region InterneAnzeigen
		/// ONLY FOR INTERNAL USE!!
		public BooleanValue v_InterneAnzeigen { get; }
		#endregion
		#region AuchAusgeblendeteAnzeigen
		/// ONLY FOR INTERNAL USE!!
		public BooleanValue v_AuchAusgeblendeteAnzeigen { get; }
		#endregion
		
		#region AlleTrefferAnzeigen
		/// ONLY FOR INTERNAL USE!!
		public BooleanValue v_AlleTrefferAnzeigen { get; }
		#endregion
		
		/// <summary>
		/// Cache for Kommunikationen, with the same null-means-not-computed rule, cleared by
		/// RefreshDynamicValues.
		/// </summary>
		protected IList<Kommunikation> kommunikationen = null;
		
		/// <summary>
		/// Cache for Anzeige, filled by GetAnzeige on first read and cleared by
		/// RefreshDynamicValues.
		/// </summary>
		protected string anzeige = null;
		
		#endregion
		
		/// <summary>
		/// Actions implemented by the concrete class. Like the grid actions below, each returns a
		/// string.
		/// </summary>
		public abstract string AlleFilterLöschen(IObjectAdministration admin);
		
		public abstract string GesamteTrefferlisteAusblenden(IObjectAdministration admin);
		
		public abstract string GesamteTrefferlisteEinblenden(IObjectAdministration admin);
		
		public abstract string EMailsAbrufen(IObjectAdministration admin);
		
		public abstract string EMailsAufräumen(IObjectAdministration admin, ParameterFürKommunkationenAufräumen parameter);
		
		public abstract string AlleKommunikationenAktualisieren(IObjectAdministration admin);
		/// <summary>
		/// The five grid actions each pass the fixed grid name "Kommunikationen" to admin and
		/// return null. Being virtual, a subclass can replace any of them.
		/// </summary>
		public virtual string KommunikationÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Kommunikationen");
			return null;
		}
		
		public virtual string KommunikationAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("Kommunikationen", true);
			return null;
		}
		
		public virtual string KommunikationLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Kommunikationen");
			return null;
		}
		
		public virtual string KommunikationNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Kommunikationen");
			return null;
		}
		
		public virtual string KommunikationNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Kommunikationen");
			return null;
		}
		
		/// <summary>
		/// Returns the constant 1 whatever the object holds. With CompositionPropertyNames empty,
		/// no composed objects add to it.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var compositionObjectsCount = 1;
			
			return compositionObjectsCount;
		}
		
		/// <summary>
		/// Supplies the list cached by MöglicheAnsprechpersonen. It runs again after each
		/// RefreshDynamicValues, or on every read if it returns null.
		/// </summary>
		public abstract IList<Ansprechperson> GetMöglicheAnsprechpersonen();
		
		/// <summary>
		/// Same literal as TableName.
		/// </summary>
		public override string DbTableName { get { return "VerwaltungVonKommunikationen"; } }
		
		/// <summary>
		/// Copies the base state and then all twelve values, including the non-persisted
		/// AlleTrefferAnzeigen, but not the three caches. A null source sets every value to null
		/// through the ?. operators. The observer, if any, is notified first with the source's
		/// text.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonKommunikationen source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);
			

			// The assignments run between StartQuietMode and StopQuietMode. The finally makes sure
			// StopQuietMode runs even when a setter throws.
			StartQuietMode();
			
			try
			{
				Owner = source?.Owner;
				Postfach = source?.Postfach;
				Organisation = source?.Organisation;
				Ansprechperson = source?.Ansprechperson;
				Suchbegriff = source?.Suchbegriff;
				DatumVon = source?.DatumVon;
				DatumBis = source?.DatumBis;
				EingängeAnzeigen = source?.EingängeAnzeigen;
				AusgängeAnzeigen = source?.AusgängeAnzeigen;
				InterneAnzeigen = source?.InterneAnzeigen;
				AuchAusgeblendeteAnzeigen = source?.AuchAusgeblendeteAnzeigen;
				AlleTrefferAnzeigen = source?.AlleTrefferAnzeigen;
			}
			finally
			{
				StopQuietMode();
			}
		}
		
		/// <summary>
		/// Time is taken before base.DeepLoad, so the logged duration covers the base load plus
		/// this method. The finally logs it and calls StopQuietMode even if loading throws.
		/// </summary>
		public override void DeepLoad()
		{
			var startDateTime = DateTime.Now;
			
			base.DeepLoad();

			StartQuietMode();

			try
			{
				if (Id == null) { };
				if (Loid == null) { };
				if (CreatedOn == null) { };
				if (UpdatedOn == null) { };
				if (SortKey == null) { };
				if (Owner == null) { };
				if (Postfach == null) { };
				if (Organisation == null) { };
				if (Ansprechperson == null) { };
				if (Suchbegriff == null) { };
				if (DatumVon == null) { };
				if (DatumBis == null) { };
				if (EingängeAnzeigen == null) { };
				if (AusgängeAnzeigen == null) { };
				if (InterneAnzeigen == null) { };
				if (AuchAusgeblendeteAnzeigen == null) { };
				if (AlleTrefferAnzeigen == null) { };
			}

			finally
			{
				StopQuietMode();
				Logging.LogDuration(MethodBase.GetCurrentMethod(), startDateTime, ToString());
			}
		}
	
		/// <summary>
		/// Binds each value holder to this object and to the name used as its column and dictionary
		/// key elsewhere in this file. The properties read these holders, so they exist before any
		/// property is used.
		/// </summary>
		protected VerwaltungVonKommunikationenBase()
		{
			v_Owner = new ReferenceByIdValue<User>(this, "Owner");
			v_Postfach = new ReferenceByIdValue<EMailPostfach>(this, "Postfach");
			v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation");
			v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson");
			v_Suchbegriff = new StringValue(this, "Suchbegriff");
			v_DatumVon = new DateValue(this, "DatumVon");
			v_DatumBis = new DateValue(this, "DatumBis");
			v_EingängeAnzeigen = new BooleanValue(this, "EingängeAnzeigen");
			v_AusgängeAnzeigen = new BooleanValue(this, "AusgängeAnzeigen");
			v_InterneAnzeigen = new BooleanValue(this, "InterneAnzeigen");
			v_AuchAusgeblendeteAnzeigen = new BooleanValue(this, "AuchAusgeblendeteAnzeigen");
			v_AlleTrefferAnzeigen = new BooleanValue(this, "AlleTrefferAnzeigen");
		}
	
		#region Props
	
		/// <summary>
		/// The four reference setters compare with Equals and skip the assignment when the value is
		/// unchanged, so setting the same object again leaves the holder untouched. The scalar
		/// setters below assign without this check. Every setter locks on this object.
		/// </summary>
		public User Owner
		{
			get
			{
				return v_Owner._Value;
			}
			set
			{
				lock (this)
				{
					if (!Equals(v_Owner._Value, value)) v_Owner._Value = value;
				}
			}
		}
	
		public EMailPostfach Postfach
		{
			get
			{
				return v_Postfach._Value;
			}
			set
			{
				lock (this)
				{
					if (!Equals(v_Postfach._Value, value)) v_Postfach._Value = value;
				}
			}
		}
	
		public Organisation Organisation
		{
			get
			{
				return v_Organisation._Value;
			}
			set
			{
				lock (this)
				{
					if (!Equals(v_Organisation._Value, value)) v_Organisation._Value = value;
				}
			}
		}
	
		/// <summary>
		/// Computed on first read via GetMöglicheAnsprechpersonen and kept until
		/// RefreshDynamicValues. A null result is not cached, so the abstract method is called
		/// again on the next read.
		/// </summary>
		public IList<Ansprechperson> MöglicheAnsprechpersonen
		{
			get
			{
				return möglicheAnsprechpersonen ?? (möglicheAnsprechpersonen = GetMöglicheAnsprechpersonen());
			}
		}
	
		public Ansprechperson Ansprechperson
		{
			get
			{
				return v_Ansprechperson._Value;
			}
			set
			{
				lock (this)
				{
					if (!Equals(v_Ansprechperson._Value, value)) v_Ansprechperson._Value = value;
				}
			}
		}
	
		public string Suchbegriff
		{
			get
			{
				return v_Suchbegriff._Value;
			}
			set
			{
				lock (this)
				{
					v_Suchbegriff._Value = value;
				}
			}
		}
	
		public DateTime? DatumVon
		{
			get
			{
				return v_DatumVon._Value;
			}
			set
			{
				lock (this)
				{
					v_DatumVon._Value = value;
				}
			}
		}
	
		public DateTime? DatumBis
		{
			get
			{
				return v_DatumBis._Value;
			}
			set
			{
				lock (this)
				{
					v_DatumBis._Value = value;
				}
			}
		}
	
		public bool? EingängeAnzeigen
		{
			get
			{
				return v_EingängeAnzeigen._Value;
			}
			set
			{
				lock (this)
				{
					v_EingängeAnzeigen._Value = value;
				}
			}
		}
	
		public bool? AusgängeAnzeigen
		{
			get
			{
				return v_AusgängeAnzeigen._Value;
			}
			set
			{
				lock (this)
				{
					v_AusgängeAnzeigen._Value = value;
				}
			}
		}
	
		public bool? InterneAnzeigen
		{
			get
			{
				return v_InterneAnzeigen._Value;
			}
			set
			{
				lock (this)
				{
					v_InterneAnzeigen._Value = value;
				}
			}
		}
	
		public bool? AuchAusgeblendeteAnzeigen
		{
			get
			{
				return v_AuchAusgeblendeteAnzeigen._Value;
			}
			set
			{
				lock (this)
				{
					v_AuchAusgeblendeteAnzeigen._Value = value;
				}
			}
		}
	
		/// <summary>
		/// Not in ColumnNames and not written by the update methods. It lives in memory, copies and
		/// XML, and ResetTransientValues sets it to null.
		/// </summary>
		public bool? AlleTrefferAnzeigen
		{
			get
			{
				return v_AlleTrefferAnzeigen._Value;
			}
			set
			{
				lock (this)
				{
					v_AlleTrefferAnzeigen._Value = value;
				}
			}
		}
	
		/// <summary>
		/// Same lazy caching as MöglicheAnsprechpersonen, through GetKommunikationen.
		/// </summary>
		public IList<Kommunikation> Kommunikationen
		{
			get
			{
				return kommunikationen ?? (kommunikationen = GetKommunikationen());
			}
		}
	
		/// <summary>
		/// Same pattern written out. A cached non-null text is returned; otherwise GetAnzeige is
		/// called and its result stored. A null result means GetAnzeige runs again on the next
		/// read.
		/// </summary>
		public string Anzeige
		{
			get
			{
				if (anzeige != null) return anzeige;
	
				anzeige = GetAnzeige();
	
				return anzeige;
			}
		}

		#endregion
		
		public abstract IList<Kommunikation> GetKommunikationen();
		
		public abstract string GetAnzeige();
		
		public override void OnAmended()
		{
			base.OnAmended();
		}
		
		/// <summary>
		/// True as soon as the base or any of the twelve holders reports a change. Because || stops
		/// at the first true, later holders are not asked.
		/// </summary>
		public override bool IsAmended()
		{
			return base.IsAmended()
			       || v_Owner.IsAmended()
			       || v_Postfach.IsAmended()
			       || v_Organisation.IsAmended()
			       || v_Ansprechperson.IsAmended()
			       || v_Suchbegriff.IsAmended()
			       || v_DatumVon.IsAmended()
			       || v_DatumBis.IsAmended()
			       || v_EingängeAnzeigen.IsAmended()
			       || v_AusgängeAnzeigen.IsAmended()
			       || v_InterneAnzeigen.IsAmended()
			       || v_AuchAusgeblendeteAnzeigen.IsAmended()
			       || v_AlleTrefferAnzeigen.IsAmended();
		}
		
		/// <summary>
		/// Calls Reinit on all twelve holders after the base. A value added to the constructor
		/// needs a line here as well as in IsAmended.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();

			v_Owner.Reinit();
			v_Postfach.Reinit();
			v_Organisation.Reinit();
			v_Ansprechperson.Reinit();
			v_Suchbegriff.Reinit();
			v_DatumVon.Reinit();
			v_DatumBis.Reinit();
			v_EingängeAnzeigen.Reinit();
			v_AusgängeAnzeigen.Reinit();
			v_InterneAnzeigen.Reinit();
			v_AuchAusgeblendeteAnzeigen.Reinit();
			v_AlleTrefferAnzeigen.Reinit();
		}
		
		/// <summary>
		/// Only AlleTrefferAnzeigen is reset here, through its setter, since it is the one value
		/// not persisted.
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
			AlleTrefferAnzeigen = null;
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}
		
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}
		
		/// <summary>
		/// Drops the three caches, so the next read of MöglicheAnsprechpersonen, Kommunikationen or
		/// Anzeige recomputes them.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			
			möglicheAnsprechpersonen = null;
			kommunikationen = null;
			anzeige = null;
		}
		
		/// <summary>
		/// Applies only the keys present in the dictionary. A missing key leaves the current value
		/// alone, and AlleTrefferAnzeigen has no key here. For example, a dictionary holding only
		/// Suchbegriff and DatumVon changes just those two holders.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			if (value.ContainsKey("Owner")) { v_Owner.AssignValueQuietly(value["Owner"], "Owner"); }
			if (value.ContainsKey("Postfach")) { v_Postfach.AssignValueQuietly(value["Postfach"], "Postfach"); }
			if (value.ContainsKey("Organisation")) { v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation"); }
			if (value.ContainsKey("Ansprechperson")) { v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson"); }
			if (value.ContainsKey("Suchbegriff")) { v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff"); }
			if (value.ContainsKey("DatumVon")) { v_DatumVon.AssignValueQuietly(value["DatumVon"], "DatumVon"); }
			if (value.ContainsKey("DatumBis")) { v_DatumBis.AssignValueQuietly(value["DatumBis"], "DatumBis"); }
			if (value.ContainsKey("EingängeAnzeigen")) { v_EingängeAnzeigen.AssignValueQuietly(value["EingängeAnzeigen"], "EingängeAnzeigen"); }
			if (value.ContainsKey("AusgängeAnzeigen")) { v_AusgängeAnzeigen.AssignValueQuietly(value["AusgängeAnzeigen"], "AusgängeAnzeigen"); }
			if (value.ContainsKey("InterneAnzeigen")) { v_InterneAnzeigen.AssignValueQuietly(value["InterneAnzeigen"], "InterneAnzeigen"); }
			if (value.ContainsKey("AuchAusgeblendeteAnzeigen")) { v_AuchAusgeblendeteAnzeigen.AssignValueQuietly(value["AuchAusgeblendeteAnzeigen"], "AuchAusgeblendeteAnzeigen"); }
		}
		
		/// <summary>
		/// Adds one assignment per persisted value, eleven in total. The names and order match
		/// AddUpdateCommandParameters, so each assignment has a parameter of the same name.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "Postfach");
			AddUpdateAssignment(assignments, "Organisation");
			AddUpdateAssignment(assignments, "Ansprechperson");
			AddUpdateAssignment(assignments, "Suchbegriff");
			AddUpdateAssignment(assignments, "DatumVon");
			AddUpdateAssignment(assignments, "DatumBis");
			AddUpdateAssignment(assignments, "EingängeAnzeigen");
			AddUpdateAssignment(assignments, "AusgängeAnzeigen");
			AddUpdateAssignment(assignments, "InterneAnzeigen");
			AddUpdateAssignment(assignments, "AuchAusgeblendeteAnzeigen");
		}
		
		/// <summary>
		/// References are passed as the holder's Id rather than the object, and scalar values as
		/// read through the properties. A null value is handed on as is to AddDbParameter.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);

			AddDbParameter(parameters, "Owner", v_Owner.Id);
			AddDbParameter(parameters, "Postfach", v_Postfach.Id);
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
			AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
			AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
			AddDbParameter(parameters, "DatumVon", DatumVon);
			AddDbParameter(parameters, "DatumBis", DatumBis);
			AddDbParameter(parameters, "EingängeAnzeigen", EingängeAnzeigen);
			AddDbParameter(parameters, "AusgängeAnzeigen", AusgängeAnzeigen);
			AddDbParameter(parameters, "InterneAnzeigen", InterneAnzeigen);
			AddDbParameter(parameters, "AuchAusgeblendeteAnzeigen", AuchAusgeblendeteAnzeigen);
		}

		/// <summary>
		/// Reads child elements by name. Unknown names, including the derived
		/// MöglicheAnsprechpersonen, Kommunikationen and Anzeige that WriteXml emits, fall through
		/// the switch and are ignored.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			
			foreach (XmlNode childNode in node.ChildNodes)
			{
				var textContent = childNode.InnerText;
				// Null when the element has no attributes or no Loid attribute.
				var loidAttribute = childNode.Attributes?["Loid"]?.Value;
				
				switch (childNode.Name)
				{
					case "Owner":
						// A reference is looked up by Loid first and, only if that finds nothing,
						// by its text ("AsString" for User, "Anzeige" for the others). A missing
						// or empty Loid sets the reference to null even when text is present, and
						// a malformed Loid makes Guid.Parse throw.
						Owner = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<User>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<User>("AsString", textContent) : null;
						break;
					case "Postfach":
						Postfach = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<EMailPostfach>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<EMailPostfach>("Anzeige", textContent) : null;
						break;
					case "Organisation":
						Organisation = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Organisation>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Organisation>("Anzeige", textContent) : null;
						break;
					case "Ansprechperson":
						// Resolved within MöglicheAnsprechpersonen instead of through a database
						// lookup, which computes that list if it is not cached. A null list yields
						// null. Guid.Parse runs again for every list element compared.
						Ansprechperson = !string.IsNullOrEmpty(loidAttribute) ? MöglicheAnsprechpersonen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? MöglicheAnsprechpersonen?.FirstOrDefault(x => Equals(x.Anzeige, textContent)) : null;
						break;
					case "Suchbegriff":
						// Taken as is: an empty element yields an empty string, not null.
						Suchbegriff = textContent;
						break;
					case "DatumVon":
						// Empty text yields null. Other text is parsed with the invariant culture,
						// so the accepted format does not depend on the machine's culture, and
						// unparsable text throws FormatException.
						DatumVon = !string.IsNullOrEmpty(textContent) ? DateTime.Parse(textContent, System.Globalization.CultureInfo.InvariantCulture) : (DateTime?)null;
						break;
					case "DatumBis":
						DatumBis = !string.IsNullOrEmpty(textContent) ? DateTime.Parse(textContent, System.Globalization.CultureInfo.InvariantCulture) : (DateTime?)null;
						break;
					case "EingängeAnzeigen":
						// bool.Parse accepts "true" or "false" in any letter case, so "True" gives
						// true. Text such as "1" or "yes" throws FormatException, and empty text
						// gives null.
						EingängeAnzeigen = !string.IsNullOrEmpty(textContent) ? bool.Parse(textContent) : (bool?)null;
						break;
					case "AusgängeAnzeigen":
						AusgängeAnzeigen = !string.IsNullOrEmpty(textContent) ? bool.Parse(textContent) : (bool?)null;
						break;
					case "InterneAnzeigen":
						InterneAnzeigen = !string.IsNullOrEmpty(textContent) ? bool.Parse(textContent) : (bool?)null;
						break;
					case "AuchAusgeblendeteAnzeigen":
						AuchAusgeblendeteAnzeigen = !string.IsNullOrEmpty(textContent) ? bool.Parse(textContent) : (bool?)null;
						break;
					case "AlleTrefferAnzeigen":
						AlleTrefferAnzeigen = !string.IsNullOrEmpty(textContent) ? bool.Parse(textContent) : (bool?)null;
						break;
				}
			}
		}
		
		/// <summary>
		/// After the base content, writes all twelve values plus the three derived values, so
		/// writing triggers their lazy computation. Lists are written as arrays of the base object
		/// type, and a null list passes null.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteElement("Owner", Owner);
			writer.WriteElement("Postfach", Postfach);
			writer.WriteElement("Organisation", Organisation);
			writer.WriteElement("MöglicheAnsprechpersonen", MöglicheAnsprechpersonen?.Select(x => x as Charis.Objects.Abstract.Object).ToArray());
			writer.WriteElement("Ansprechperson", Ansprechperson);
			writer.WriteElement("Suchbegriff", Suchbegriff);
			writer.WriteElement("DatumVon", DatumVon);
			writer.WriteElement("DatumBis", DatumBis);
			writer.WriteElement("EingängeAnzeigen", EingängeAnzeigen);
			writer.WriteElement("AusgängeAnzeigen", AusgängeAnzeigen);
			writer.WriteElement("InterneAnzeigen", InterneAnzeigen);
			writer.WriteElement("AuchAusgeblendeteAnzeigen", AuchAusgeblendeteAnzeigen);
			writer.WriteElement("AlleTrefferAnzeigen", AlleTrefferAnzeigen);
			writer.WriteElement("Kommunikationen", Kommunikationen?.Select(x => x as Charis.Objects.Abstract.Object).ToArray());
			writer.WriteElement("Anzeige", Anzeige);
		}

		public override string EntityName { get { return "Verwaltung von Kommunikationen"; } }

		/// <summary>
		/// The static helpers from here on fix the generic type to VerwaltungVonKommunikationen and
		/// pass the remaining arguments on unchanged.
		/// </summary>
		public static VerwaltungVonKommunikationen NewObject()
		{
			return NewObject<VerwaltungVonKommunikationen>();
		}

		/// <summary>
		/// Without an inverseAttributeName, all objects are taken. With one, only objects whose
		/// column of that name equals the target's Id are taken, and a target that is not an Object
		/// gives a null Id. Objects without an Id are skipped. Each key joins ToString and the
		/// technical Id text, and ToDictionary throws if two keys come out equal.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var targetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;

			return(string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonKommunikationen>() : ObjectsByValue<VerwaltungVonKommunikationen>(inverseAttributeName, targetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<VerwaltungVonKommunikationen> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<VerwaltungVonKommunikationen>(settings);
		}

		public static VerwaltungVonKommunikationen ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<VerwaltungVonKommunikationen>(id, settings);
		}

		public static VerwaltungVonKommunikationen ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<VerwaltungVonKommunikationen>(loid, settings);
		}

		public static VerwaltungVonKommunikationen OwnObject()
		{
			return OwnObject<VerwaltungVonKommunikationen>();
		}

		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}

		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}

		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}

		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}

		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}

		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}

		public static IList<VerwaltungVonKommunikationen> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<VerwaltungVonKommunikationen>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// The "as string" cast turns any non-string value, such as an int 5, into null for the
			// LIKE condition.
			return BuildSelectStatement(typeof(VerwaltungVonKommunikationen), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(VerwaltungVonKommunikationen), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(VerwaltungVonKommunikationen), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonKommunikationen), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array, while null stays null
			// rather than becoming an array holding null.
			return BuildSelectStatement(typeof(VerwaltungVonKommunikationen), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonKommunikationen), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(VerwaltungVonKommunikationen), condition, orderByColumns, tableNameInSql);
		}
	}
	#endregion
}
