/*
 * Persists one assist configuration record in the "KonfigurationAssist" table: two mailbox
 * references, a CSS text, a redirect address, an owned list of e-mail filter rules and a view of
 * all template contents. Scalar fields live in value wrappers created in the constructor, and the
 * change tracking, database, XML and deep-copy methods all work through those wrappers. The filter
 * rules and templates are loaded lazily on first access, cached in protected fields, and dropped
 * by RefreshDynamicValues so the next read queries again. Imports, copies and deep loads run
 * inside StartQuietMode/StopQuietMode, and StopQuietMode sits in a finally block so it runs even
 * when an exception is thrown.
 */
#nullable disable
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System.Data.Common;
using System;
using System.Linq;
using de.ixvivia.Charis.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Interfaces = de.ixvivia.Charis.Interfaces;


namespace de.ixvivia.Assist.Objects.Objects
{

	public abstract class KonfigurationAssistBase : Object
	{

		#region Construction

		protected KonfigurationAssistBase()
		{
			// The field names passed here are the keys that UpdateObjectFromPersistentValues and
			// AddUpdateAssignments use, so a renamed column has to change in all three places.
			v_EMailPostfachFürTicketeingang = new ReferenceByIdValue<EMailPostfach>(this, "EMailPostfachFürTicketeingang", false);
			v_EMailPostfachFürVersand = new ReferenceByIdValue<EMailPostfach>(this, "EMailPostfachFürVersand", false);
			v_CSSFürUnformatierteEMails = new MemoValue(this, "CSSFürUnformatierteEMails");
			v_AlleEMailVersendungenUmleitenNach = new EmailAddressValue(this, "AlleEMailVersendungenUmleitenNach");
		}

		#endregion


		#region Properties

		public override string DbTableName => "KonfigurationAssist";

		public EMailPostfach EMailPostfachFürTicketeingang
		{
			get { return v_EMailPostfachFürTicketeingang._Value; }
			set
			{
				// A value equal to the current one is not assigned, so the wrapper is left
				// untouched.
				if (!Equals(v_EMailPostfachFürTicketeingang._Value, value)) v_EMailPostfachFürTicketeingang._Value = value;
			}
		}

		public ReferenceByIdValue<EMailPostfach> v_EMailPostfachFürTicketeingang { get; }

		public EMailPostfach EMailPostfachFürVersand
		{
			get { return v_EMailPostfachFürVersand._Value; }
			set
			{
				if (!Equals(v_EMailPostfachFürVersand._Value, value)) v_EMailPostfachFürVersand._Value = value;
			}
		}

		public ReferenceByIdValue<EMailPostfach> v_EMailPostfachFürVersand { get; }

		public string CSSFürUnformatierteEMails
		{
			get { return v_CSSFürUnformatierteEMails._Value; }
			set
			{
				v_CSSFürUnformatierteEMails._Value = value;
			}
		}

		public MemoValue v_CSSFürUnformatierteEMails { get; }

		public IList<FilterkriteriumFürEMails> FilterkriteriumFürEMails
		{
			get
			{
				// Loads the rules whose KonfigurationAssist column holds this Id, then serves the
				// cached list until RefreshDynamicValues clears it.
				return filterkriteriumFürEMails ?? (filterkriteriumFürEMails = ObjectsByValue<FilterkriteriumFürEMails>("KonfigurationAssist", Id, DbSettings));
			}
		}
		protected IList<FilterkriteriumFürEMails> filterkriteriumFürEMails;

		public string AlleEMailVersendungenUmleitenNach
		{
			get { return v_AlleEMailVersendungenUmleitenNach._Value; }
			set
			{
				v_AlleEMailVersendungenUmleitenNach._Value = value;
			}
		}

		public EmailAddressValue v_AlleEMailVersendungenUmleitenNach { get; }

		public IList<Templateinhalt> Templateinhalt
		{
			// Loads every Templateinhalt object in these settings; the list is not filtered by
			// this configuration.
			get { return templateinhalt ??= TemplateinhaltBase.AllObjects(DbSettings); }
		}
		protected IList<Templateinhalt> templateinhalt;

		#endregion


		#region Change tracking

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Returns true as soon as the base object or any of the four scalar wrappers reports a
		/// change. Filter rules are not part of this check.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_EMailPostfachFürTicketeingang.IsAmended()) return true;
			if (v_EMailPostfachFürVersand.IsAmended()) return true;
			if (v_CSSFürUnformatierteEMails.IsAmended()) return true;
			if (v_AlleEMailVersendungenUmleitenNach.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_EMailPostfachFürTicketeingang.Reinit();
			v_EMailPostfachFürVersand.Reinit();
			v_CSSFürUnformatierteEMails.Reinit();
			v_AlleEMailVersendungenUmleitenNach.Reinit();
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
		/// The base compositions are deleted first, then each filter rule. Reading the property can
		/// load the rules from the database before they are deleted.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			if (FilterkriteriumFürEMails != null)
			{
				foreach (var child in FilterkriteriumFürEMails) child.DeleteInDatabase();
			}
		}

		/// <summary>
		/// Clearing both caches makes the next property read fetch fresh lists.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			filterkriteriumFürEMails = null;
			templateinhalt = null;
		}

		#endregion


		#region Mapping with database

		/// <summary>
		/// Columns missing from the dictionary leave their wrapper unchanged, so a partial row
		/// updates only the fields it contains.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("EMailPostfachFürTicketeingang")) v_EMailPostfachFürTicketeingang.AssignValueQuietly(value["EMailPostfachFürTicketeingang"], "EMailPostfachFürTicketeingang");
			if (value.ContainsKey("EMailPostfachFürVersand")) v_EMailPostfachFürVersand.AssignValueQuietly(value["EMailPostfachFürVersand"], "EMailPostfachFürVersand");
			if (value.ContainsKey("CSSFürUnformatierteEMails")) v_CSSFürUnformatierteEMails.AssignValueQuietly(value["CSSFürUnformatierteEMails"], "CSSFürUnformatierteEMails");
			if (value.ContainsKey("AlleEMailVersendungenUmleitenNach")) v_AlleEMailVersendungenUmleitenNach.AssignValueQuietly(value["AlleEMailVersendungenUmleitenNach"], "AlleEMailVersendungenUmleitenNach");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "EMailPostfachFürTicketeingang");
			AddUpdateAssignment(assignments, "EMailPostfachFürVersand");
			AddUpdateAssignment(assignments, "CSSFürUnformatierteEMails");
			AddUpdateAssignment(assignments, "AlleEMailVersendungenUmleitenNach");
		}

		/// <summary>
		/// The mailbox references are stored by their Id, while the text fields are passed as plain
		/// strings. Parameter names match the column names that AddUpdateAssignments adds.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "EMailPostfachFürTicketeingang", v_EMailPostfachFürTicketeingang.Id);
			AddDbParameter(parameters, "EMailPostfachFürVersand", v_EMailPostfachFürVersand.Id);
			AddDbParameter(parameters, "CSSFürUnformatierteEMails", CSSFürUnformatierteEMails);
			AddDbParameter(parameters, "AlleEMailVersendungenUmleitenNach", AlleEMailVersendungenUmleitenNach);
		}

		#endregion


		#region XML

		/// <summary>
		/// Applies child elements by their name, and element names it does not know are ignored.
		/// Filter rules are synchronised: rules matched by the XML are updated, new ones are
		/// created, and existing rules that match no entry are deleted.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					string value = child.InnerText;
					string loid = child.Attributes?["Loid"]?.Value;
					switch (child.Name)
					{
						case "Loid":
							// An empty Loid element clears the Loid, and the object is written at
							// once so it has a stored row before later elements are applied.
							Loid = (string.IsNullOrEmpty(value) ? null : new Guid?(new Guid(value)));
							WriteToDatabase(true);
							break;
						case "EMailPostfachFürTicketeingang":
							// The mailbox is found by the Loid attribute first and by its Anzeige
							// text second. When the element has no Loid attribute, the reference
							// becomes null even if text is present.
							EMailPostfachFürTicketeingang = string.IsNullOrEmpty(loid) ? null : ObjectByValue<EMailPostfach>("Loid", Guid.Parse(loid)) ?? ObjectByValue<EMailPostfach>("Anzeige", value);
							break;
						case "EMailPostfachFürVersand":
							EMailPostfachFürVersand = string.IsNullOrEmpty(loid) ? null : ObjectByValue<EMailPostfach>("Loid", Guid.Parse(loid)) ?? ObjectByValue<EMailPostfach>("Anzeige", value);
							break;
						case "CSSFürUnformatierteEMails": CSSFürUnformatierteEMails = value; break;
						case "FilterkriteriumFürEMails":

							// Lists every current rule; each rule that the XML matches is removed
							// from this list, and whatever is left at the end is deleted.
							var todeleteFilterkriteriumFürEMails = FilterkriteriumFürEMails.Cast<Object>().ToList();

							foreach (XmlNode grandchild in child.ChildNodes)
							{
								string compositionLoid = grandchild.GetChildNodeValue("Loid");
								string compositionTitel = grandchild.GetChildNodeValue("Titel");
								// A rule is matched by Loid first, then by Titel, and created if
								// neither matches. An entry without a Loid element skips the Loid
								// match. Guid.Parse throws when its Loid cannot be parsed.
								FilterkriteriumFürEMails composition = (string.IsNullOrEmpty(compositionLoid) ? null : CompositionByValue<FilterkriteriumFürEMails>("KonfigurationAssist", "Loid", Guid.Parse(compositionLoid))) ?? CompositionByValue<FilterkriteriumFürEMails>("KonfigurationAssist", "Titel", compositionTitel) ?? NewComposition<FilterkriteriumFürEMails>("KonfigurationAssist");
								// A newly created composition is not in the list, so removing it
								// has no effect.
								todeleteFilterkriteriumFürEMails.Remove(composition);
								composition.UpdateFromXml(grandchild);
								// The parent link is set after UpdateFromXml so that any parent
								// value read from the XML is overwritten by this object.
								composition.KonfigurationAssist = this as KonfigurationAssist;
								composition.WriteToDatabase(true);
							}
							foreach (var toDelete in todeleteFilterkriteriumFürEMails) toDelete.DeleteInDatabase();

							break;
						case "AlleEMailVersendungenUmleitenNach": AlleEMailVersendungenUmleitenNach = value; break;
						// Template contents are exported but deliberately skipped on import.
						case "Templateinhalt": break;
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
			writer.WriteElement("EMailPostfachFürTicketeingang", EMailPostfachFürTicketeingang);
			writer.WriteElement("EMailPostfachFürVersand", EMailPostfachFürVersand);
			writer.WriteElement("CSSFürUnformatierteEMails", CSSFürUnformatierteEMails);
			writer.IncludeElement("FilterkriteriumFürEMails", FilterkriteriumFürEMails?.Select(x => (Object)x).ToArray());
			writer.WriteElement("AlleEMailVersendungenUmleitenNach", AlleEMailVersendungenUmleitenNach);
			writer.WriteElement("Templateinhalt", Templateinhalt?.Select(x => (Object)x).ToArray());
		}

		#endregion


		#region DataObject

		/// <summary>
		/// References and child lists are exported as Loids. Example: three filter rules, one of
		/// them without a Loid, give a list of two Guids.
		/// </summary>
		public DataObjects.KonfigurationAssist ToDataObject()
		{
			var result = new DataObjects.KonfigurationAssist
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			};
			result.EMailPostfachFürTicketeingang = EMailPostfachFürTicketeingang?.Loid;
			result.EMailPostfachFürVersand = EMailPostfachFürVersand?.Loid;
			result.CSSFürUnformatierteEMails = CSSFürUnformatierteEMails;
			result.FilterkriteriumFürEMails = FilterkriteriumFürEMails?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			result.AlleEMailVersendungenUmleitenNach = AlleEMailVersendungenUmleitenNach;
			result.Templateinhalt = Templateinhalt?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			return result;
		}

		/// <summary>
		/// Only the scalar fields and the mailbox references are taken over; Id, SortKey, the
		/// filter rules and the templates are left as they are.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.KonfigurationAssist from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			EMailPostfachFürTicketeingang = ObjectByLoid<EMailPostfach>(from.EMailPostfachFürTicketeingang);
			EMailPostfachFürVersand = ObjectByLoid<EMailPostfach>(from.EMailPostfachFürVersand);
			CSSFürUnformatierteEMails = from.CSSFürUnformatierteEMails;
			AlleEMailVersendungenUmleitenNach = from.AlleEMailVersendungenUmleitenNach;
		}

		#endregion


		#region Management

		public abstract string NeueEMailsAbrufen(Interfaces.IObjectAdministration admin);
		

		public override string EntityName { get { return "Konfiguration Assist"; } }

		/// <summary>
		/// Returns a new unsaved child for the named list, or null for any other attribute name.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				case "FilterkriteriumFürEMails": return NewComposition<FilterkriteriumFürEMails>("KonfigurationAssist");
				case "Templateinhalt": return NewObject<Templateinhalt>();
				
			}
			return null;
		}
		
		/// <summary>
		/// This method and the ones below forward a single row action on the named admin table and
		/// return null.
		/// </summary>
		public virtual string FilterkriteriumFürEMailsAusFilterkriteriumFürEMailsÖffnen(Interfaces.IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("FilterkriteriumFürEMails");
			return null;
		}

		public virtual string FilterkriteriumFürEMailsInFilterkriteriumFürEMailsAnlegen(Interfaces.IObjectAdministration admin)
		{
			admin.AddRow("FilterkriteriumFürEMails", true);
			return null;
		}
		
		public virtual string FilterkriteriumFürEMailsAusFilterkriteriumFürEMailsLöschen(Interfaces.IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("FilterkriteriumFürEMails");
			return null;
		}
		
		public virtual string FilterkriteriumFürEMailsAusFilterkriteriumFürEMailsNachOben(Interfaces.IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("FilterkriteriumFürEMails");
			return null;
		}

		public virtual string FilterkriteriumFürEMailsAusFilterkriteriumFürEMailsNachUnten(Interfaces.IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("FilterkriteriumFürEMails");
			return null;
		}
		
		public virtual string EMailPostfachAusEMailPostfachÖffnen(Interfaces.IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("EMailPostfach");
			return null;
		}

		public virtual string EMailPostfachInEMailPostfachAnlegen(Interfaces.IObjectAdministration admin)
		{
			admin.AddRow("EMailPostfach", true);
			return null;
		}

		public virtual string EMailPostfachAusEMailPostfachLöschen(Interfaces.IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("EMailPostfach");
			return null;
		}

		public virtual string EMailPostfachAusEMailPostfachNachOben(Interfaces.IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("EMailPostfach");
			return null;
		}

		public virtual string EMailPostfachAusEMailPostfachNachUnten(Interfaces.IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("EMailPostfach");
			return null;
		}
		
		public virtual string TemplateAusTemplatesÖffnen(Interfaces.IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Templates");
			return null;
		}

		public virtual string TemplateInTemplatesAnlegen(Interfaces.IObjectAdministration admin)
		{
			admin.AddRow("Templates", true);
			return null;
		}

		public virtual string TemplateAusTemplatesLöschen(Interfaces.IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Templates");
			return null;
		}

		public virtual string TemplateAusTemplatesNachOben(Interfaces.IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Templates");
			return null;
		}

		public virtual string TemplateAusTemplatesNachUnten(Interfaces.IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Templates");
			return null;
		}

		public virtual string TemplateinhaltAusTemplateinhaltÖffnen(Interfaces.IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Templateinhalt");
			return null;
		}

		public virtual string TemplateinhaltInTemplateinhaltAnlegen(Interfaces.IObjectAdministration admin)
		{
			admin.AddRow("Templateinhalt", true);
			return null;
		}

		public virtual string TemplateinhaltAusTemplateinhaltLöschen(Interfaces.IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Templateinhalt");
			return null;
		}

		public virtual string TemplateinhaltAusTemplateinhaltNachOben(Interfaces.IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Templateinhalt");
			return null;
		}

		public virtual string TemplateinhaltAusTemplateinhaltNachUnten(Interfaces.IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Templateinhalt");
			return null;
		}
		
		
		/// <summary>
		/// Counts this object plus what each filter rule reports for itself. Example: two rules
		/// that each return 1 give 3.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int count = 1;
			count += FilterkriteriumFürEMails?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
			return count;
		}

		/// <summary>
		/// Mailbox references are shared with the source rather than copied. The existing filter
		/// rules are deleted and replaced by fresh deep copies of the source rules.
		/// </summary>
		public virtual void DeepCopyFrom(KonfigurationAssist source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage($"{source}");
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				this.EMailPostfachFürTicketeingang = source?.EMailPostfachFürTicketeingang;
				this.EMailPostfachFürVersand = source?.EMailPostfachFürVersand;
				this.CSSFürUnformatierteEMails = source?.CSSFürUnformatierteEMails;
				this.AlleEMailVersendungenUmleitenNach = source?.AlleEMailVersendungenUmleitenNach;
				DeleteAllFilterkriteriumFürEMails();
				CopyFilterkriteriumFürEMailsFrom(source?.FilterkriteriumFürEMails, progressObserver);
				
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Each rule is deleted in the database; the cached list is not cleared here.
		/// </summary>
		public void DeleteAllFilterkriteriumFürEMails()
		{
			if (this.FilterkriteriumFürEMails == null) return;
			foreach (var existingComposition in this.FilterkriteriumFürEMails)
			{
				existingComposition.DeleteInDatabase();
			}
		}

		/// <summary>
		/// Each source rule becomes a new composition that is deep-copied, attached to this object
		/// and written. A null list copies nothing.
		/// </summary>
		public void CopyFilterkriteriumFürEMailsFrom(IList<FilterkriteriumFürEMails> sourceComps, ProgressObserver progressObserver = null)
		{
			if (sourceComps == null) return;
			foreach (var sourceComp in sourceComps)
			{
				var comp = this.NewComposition<FilterkriteriumFürEMails>("KonfigurationAssist");
				comp.DeepCopyFrom(sourceComp, progressObserver);
				comp.KonfigurationAssist = this as KonfigurationAssist;
				comp.WriteToDatabase(true);
			}
		}

		/// <summary>
		/// Reads every property and discards the result, then deep-loads each filter rule. The
		/// elapsed time is logged in the finally block, so it is logged even when loading fails.
		/// </summary>
		public override void DeepLoad()
		{
			var from = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (!Id.HasValue) { }
				if (!Loid.HasValue) { }
				if (!CreatedOn.HasValue) { }
				if (!UpdatedOn.HasValue) { }
				if (!SortKey.HasValue) { }
				_ = EMailPostfachFürTicketeingang;
				_ = EMailPostfachFürVersand;
				_ = CSSFürUnformatierteEMails;
				_ = AlleEMailVersendungenUmleitenNach;
				foreach (var item in FilterkriteriumFürEMails)
				{
					item.DeepLoad();
				}
			}
			finally
			{
				StopQuietMode();
				de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(MethodInfo.GetCurrentMethod(), from, ToString());
			}
		}

		#endregion


		#region Database mapping

		public static readonly string TableName = "KonfigurationAssist";
		/// <summary>
		/// ColumnNames lists the stored columns only; the filter rules are tracked separately in
		/// CompositionPropertyNames.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "EMailPostfachFürTicketeingang", "EMailPostfachFürVersand", "CSSFürUnformatierteEMails", "AlleEMailVersendungenUmleitenNach" };
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "EMailPostfachFürTicketeingang", "EMailPostfachFürVersand", "CSSFürUnformatierteEMails", "AlleEMailVersendungenUmleitenNach" };
		public static readonly string[] CompositionPropertyNames = { "FilterkriteriumFürEMails" };

		/// <summary>
		/// Prefixes and brackets each column. Example: prefix "x" gives x.[Id], x.[Loid] and so on,
		/// joined by commas.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		#endregion


		#region Identifiing attributes

		public static readonly string IdentifyingAttributeName = "";

		#endregion


		#region Factory methods

		public static KonfigurationAssist NewObject()
		{
			return NewObject<KonfigurationAssist>();
		}

		/// <summary>
		/// Without an inverse attribute every object is used, otherwise only objects whose inverse
		/// column holds the target's Id. Objects without an Id are skipped, and each key combines
		/// the object's text with its technical Id.
		/// </summary>
		public static System.Collections.Generic.IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var targetId = (inverseAttributeTarget as Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<KonfigurationAssist> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<KonfigurationAssist>(settings);
		}
		
		/// <summary>
		/// Returns at most ten rows ordered by UpdatedOn and then Id, starting after the known
		/// position. additionalConditions is appended after "1=1", so it has to begin with a
		/// connector such as "and".
		/// </summary>
		public static IList<KonfigurationAssist> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			var sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
			return ObjectsUsingSql(sql);
		}

		public static KonfigurationAssist ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<KonfigurationAssist>(id, settings);
		}

		public static KonfigurationAssist ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<KonfigurationAssist>(loid, settings);
		}

		public static KonfigurationAssist OwnObject()
		{
			return OwnObject<KonfigurationAssist>();
		}

		/// <summary>
		/// These overloads run the same query by column value and differ only in the parameter
		/// type.
		/// </summary>
		public static IList<KonfigurationAssist> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<KonfigurationAssist>(columnName, value);
		}

		public static IList<KonfigurationAssist> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<KonfigurationAssist>(columnName, value);
		}

		public static IList<KonfigurationAssist> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<KonfigurationAssist>(columnName, value);
		}

		public static IList<KonfigurationAssist> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<KonfigurationAssist>(columnName, value);
		}

		public static IList<KonfigurationAssist> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<KonfigurationAssist>(columnName, value);
		}

		public static IList<KonfigurationAssist> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<KonfigurationAssist>(columnName, value);
		}

		public static IList<KonfigurationAssist> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<KonfigurationAssist>(sql, settings);
		}

		/// <summary>
		/// A value that is not a string is passed to the condition as null.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(KonfigurationAssist), new LikeCondition(columnName, value as string));
		}
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(KonfigurationAssist), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(KonfigurationAssist), condition, (OrderByColumn)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(KonfigurationAssist), condition, orderByColumns, null);
		}


		/// <summary>
		/// A single ordering column is wrapped in an array, and null stays null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			return BuildSelectStatement(typeof(KonfigurationAssist), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(KonfigurationAssist), condition, orderByColumns);
		}



		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(KonfigurationAssist), condition, orderByColumns, tableNameInSql);
		}

		#endregion
	}

}
