/*
 * Stores an owner user and a search term in their own table, and derives from that term a list of
 * User rows plus a display of how many there are. The constructor creates the value wrappers
 * behind each property. The persistence overrides read and write only Owner and Suchbegriff, while
 * SelektierterBenutzerCore exists only in memory. Benutzer and Anzeige are computed on first read
 * and cached until RefreshDynamicValues clears them. The object converts to and from XML, JSON and
 * lightweight data objects, and the static members pass this type to the generic base lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Share.Objects.Objects
{
	public abstract class VerwaltungVonBenutzerCoreBase : Charis.Objects.Abstract.Object
	{

		/*
			Compositions Code Start
		*/

		public override string DbTableName => "VerwaltungVonBenutzerCore";
		public override Charis.Objects.Abstract.Object AddObjectFor (string attributeName)
		{
			// Only "Benutzer" yields a new object, a fresh User. Any other attribute name yields
			// null, so callers must handle a null result.
			switch (attributeName) {
					case "Benutzer":
						return NewObject<User>();
					default:
						return null;
			}
		}

		public virtual string BenutzerAusBenutzerÖffnen(IObjectAdministration admin, User targetObject)
		{
			// The ObjectList ties the shown user to this object's Benutzer attribute and its
			// SelektierterBenutzerCore attribute. The form can then move through the list and keep
			// the selection in step.
			admin.ShowObject(targetObject, Names.FormViews.User.BenutzerCoreBenutzer, new ObjectList<User>(admin, this, Names.Attributes.VerwaltungVonBenutzerCore.Benutzer, Names.Attributes.VerwaltungVonBenutzerCore.SelektierterBenutzerCore, Names.FormViews.User.BenutzerCoreBenutzer));
            return null;
		}


		public virtual string BenutzerInBenutzerAnlegen(IObjectAdministration admin)
		{
			// The new user is selected before it is shown, so the form opens with the selection
			// already pointing at the unsaved object.
			var obj = NewObject<User>();
			SelektierterBenutzerCore = obj;
			admin.ShowObject(obj, "Benutzer (Core) => Benutzer", new ObjectList<User>(admin, this, Names.Attributes.VerwaltungVonBenutzerCore.Benutzer, Names.Attributes.VerwaltungVonBenutzerCore.SelektierterBenutzerCore, Names.FormViews.User.BenutzerCoreBenutzer));
			return null;
		}


		public virtual string BenutzerAusBenutzerLöschen(IObjectAdministration admin, User targetObject)
		{
			// A null target is skipped by the null-conditional call, and the method still returns
			// null.
			targetObject?.DeleteInDatabase();
            return null;
		}


		public virtual string GetAnzeige()
		{
			// Benutzer is normally filled by GetBenutzer on first read, so this branch only
			// matters when that query yields null.
			if (Benutzer == null)
			{
				return null;
			}
			else
			{
				// The display is the number of users in the list. For example, three matching
				// users give Count 3, which is then formatted by ToDisplayStringDe.
				return Benutzer.Count.ToDisplayStringDe();
			}
		}

		public virtual IList<User> GetBenutzer()
		{
			// The escaped copy is what goes into the SQL, but the branch below tests the raw
			// Suchbegriff. For example, a null or "" term selects every user ordered by first and
			// last name. A term "Ma" selects users whose first name, last name or user name
			// contains "Ma".
			var suchbegriff = Suchbegriff?.ToSqlString();
			return ObjectsUsingSql<User>(string.IsNullOrEmpty(Suchbegriff) ? 
				$"select x.* from [User] x order by x.FirstName, x.LastName" :
				$"select x.* from [User] x where x.FirstName like '%{suchbegriff}%' or x.LastName like '%{suchbegriff}%' or x.UserName like '%{suchbegriff}%'" +
	             "order by x.FirstName, x.LastName", null);
		}

		public int GetCompositionObjectsCount()
		{
			var count = 0;
			{
				count += 1;
			}
			return count;
		}


		public virtual void DeepCopyFrom(VerwaltungVonBenutzerCore source,
		                                 ProgressObserver progressObserver = null)
		{
			// The observer is notified before anything is copied, once per call, with the source's
			// text form as the message.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			// Quiet mode wraps the assignments, and the finally block ends it even if an
			// assignment throws.
			StartQuietMode();
			try
			{
					// Owner and the selection are copied as references to the same User objects,
					// not as copies of those users.
					Owner = source?.Owner;
					Suchbegriff = source?.Suchbegriff;
					SelektierterBenutzerCore = source?.SelektierterBenutzerCore;
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			var start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode ();
			try {
				if (Id == null) {
					doNothing();
				}
				if (Loid == null) {
					doNothing();
				}
				if (CreatedOn == null) {
					doNothing();
				}
				if (UpdatedOn == null) {
					doNothing();
				}
				if (SortKey == null) {
					doNothing();
				}
				if (Owner == null) {
					doNothing();
				}
				if (Suchbegriff == null) {
					doNothing();
				}
				if (SelektierterBenutzerCore == null) {
					doNothing();
				}
			}
			finally
			{
				StopQuietMode();
				// The finally block logs the elapsed time since start even when loading fails.
				var method = MethodBase.GetCurrentMethod();
				if (method != null) {
					Log.LogDuration (method, start, ToString());
				}
			}
		}

		public User Owner
		{
			get => v_Owner._Value;
			set
			{
				// Assigning only on a real change means setting the same user again leaves the
				// wrapper untouched.
				if (!Equals(v_Owner._Value, value))
				{
					v_Owner._Value = value;
				}
			}
		}
		protected VerwaltungVonBenutzerCoreBase() : base()
		{
			// The names given here are the same keys used by UpdateObjectFromPersistentValues and
			// AddUpdateAssignment. Every property reads its wrapper, so these must exist before
			// any property access.
			v_Owner = new ReferenceByIdValue<User>(this, "Owner");
			v_Suchbegriff = new StringValue(this, "Suchbegriff");
			v_SelektierterBenutzerCore = new ReferenceByIdValue<User>(this, "SelektierterBenutzerCore");
		}
		public ReferenceByIdValue<User> v_Owner { get; }

		public string Suchbegriff
		{
			get => v_Suchbegriff._Value;
			set => v_Suchbegriff._Value = value;
		}
		public StringValue v_Suchbegriff { get; }

		/// <summary>
		/// Cache for Anzeige. A null result from GetAnzeige is not remembered, so it is recomputed
		/// on the next read.
		/// </summary>
		protected string anzeige;
		public string Anzeige
		{
			get
			{
				if (anzeige != null)
				{
					return anzeige;
				}
				anzeige = GetAnzeige();
				return anzeige;
			}
		}

		/// <summary>
		/// Cache for Benutzer, filled by the first read and dropped in RefreshDynamicValues. A
		/// later change to Suchbegriff takes effect only after that refresh.
		/// </summary>
		protected IList<User> benutzer;
		public IList<User> Benutzer
		{
			get
			{
				benutzer = benutzer ?? GetBenutzer();
				return benutzer;
			}
		}

		public User SelektierterBenutzerCore
		{
			get => v_SelektierterBenutzerCore._Value;
			set
			{
				// The selection has no column in ColumnNames and no update assignment. It is kept
				// only in memory for this object.
				if (!Equals(v_SelektierterBenutzerCore._Value, value))
				{
					v_SelektierterBenutzerCore._Value = value;
				}
			}
		}
		public ReferenceByIdValue<User> v_SelektierterBenutzerCore { get; }

		public override void OnAmended()
		{
			base.OnAmended();
		}

		public override bool IsAmended()
		{
			// SelektierterBenutzerCore is not checked, so changing only the selection does not
			// count as an amendment.
			if (base.IsAmended())
			{
				return true;
			}
			if (v_Owner.IsAmended())
			{
				return true;
			}
			if (v_Suchbegriff.IsAmended())
			{
				return true;
			}
			return false;
		}


		public override void ReinitValues()
		{
			base.ReinitValues();

			v_Owner.Reinit();
			v_Suchbegriff.Reinit();
			v_SelektierterBenutzerCore.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();

			// Clearing the transient selection goes through the setter, so nothing is written when
			// it is already null.
			SelektierterBenutzerCore = null;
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
			// Both caches are reset together because Anzeige is computed from Benutzer.
			anzeige = null;
			benutzer = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Keys that are missing leave the current value in place, so a partial dictionary
			// updates only the columns it carries.
			if (value.ContainsKey("Owner"))
			{
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			}
			if (value.ContainsKey("Suchbegriff"))
			{
				v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
			}
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);

			// Only these two columns are added to the update. The selection is never written to
			// the table.
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "Suchbegriff");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);

			// Owner is stored by the referenced user's Id. XML and the data objects refer to the
			// same user by Loid instead.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
				AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
		}

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
			// Each child element is matched by its name, and unknown names are ignored. Anzeige
			// and Benutzer, although WriteXml emits them, are not read back here.
			foreach (XmlNode childNode in node.ChildNodes)
			{
				var value = childNode.InnerText;
				var propertyName = childNode.Name;
				var loid = childNode.Attributes?["Loid"]?.Value;
				switch (propertyName)
				{
					case "Loid":
						Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
						// The object is written to the database as soon as a Loid element is read.
						// This happens before the remaining elements are applied.
						UpdateObjectInDatabase();
						break;
					case "Owner":
						// References are resolved from the element's Loid attribute, not its text.
						// A missing or empty attribute clears the reference.
						Owner = string.IsNullOrEmpty(loid) ? null : ObjectByValue<User>("Loid", Guid.Parse(loid));
						break;
					case "Suchbegriff":
						Suchbegriff = value;
						break;
					case "SelektierterBenutzerCore":
						SelektierterBenutzerCore = string.IsNullOrEmpty(loid) ? null : ObjectByValue<User>("Loid", Guid.Parse(loid));
						break;
					default:
						break;
				}
			}
			// Runs once after every element has been applied, still inside quiet mode.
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
			writer.WriteElement("Suchbegriff", Suchbegriff);
			// Reading Anzeige and Benutzer here may run the user query if the caches are empty.
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("Benutzer", Benutzer?.Select(x => x as Charis.Objects.Abstract.Object).ToArray());
			writer.WriteElement("SelektierterBenutzerCore", SelektierterBenutzerCore);
		}

		/*
			Compositions Code End
		*/

		public Share.Objects.DataObjects.VerwaltungVonBenutzerCore ToLightWeightDataObjectForFormView(Guid formViewLoid)
		{
			// Id, Loid, the timestamps and SortKey are always filled. Other fields are added only
			// when the form view is found, the entity with the fixed Loid below has attributes,
			// and NeedsDataFor accepts the matching attribute.
			var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			var result = new Share.Objects.DataObjects.VerwaltungVonBenutzerCore()
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			};
			if (formView == null) { 
				return result;
			}

			// The entity and its attributes are looked up again on every call, in the model
			// database.
			var attributes = Entity.ObjectByLoid(new Guid("197325d8-527e-4c76-bcdd-2ab86b3bbbe3"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any())
			{
				return result;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("44d52afb-186d-4e93-9e5a-d5c8c45d11f4"))))
			{
				result.Owner = Owner?.Loid;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("43c1d850-56c4-4adc-9918-56d9d64fbb22"))))
			{
				result.Suchbegriff = Suchbegriff;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f3cb7231-5a8d-4d15-accc-6d42d4f36001"))))
			{
				result.Anzeige = Anzeige;
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("66bd441b-1756-4096-9e68-86c5613071be"))))
			{
				result.Benutzer = Benutzer?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("14b6f1b2-7655-43eb-86f5-92f4637f7520"))))
			{
				result.SelektierterBenutzerCore = SelektierterBenutzerCore?.Loid;
			}
			return result;
		}
		public Share.Objects.DataObjects.VerwaltungVonBenutzerCore ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			// Works the same way as the form-view variant, but against a table view.
			var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			var result = new Share.Objects.DataObjects.VerwaltungVonBenutzerCore()
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			};
			if (tableView == null) { 
				return result;
			}

			var attributes = Entity.ObjectByLoid(new Guid("197325d8-527e-4c76-bcdd-2ab86b3bbbe3"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any())
			{
				return result;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("44d52afb-186d-4e93-9e5a-d5c8c45d11f4"))))
			{
				result.Owner = Owner?.Loid;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("43c1d850-56c4-4adc-9918-56d9d64fbb22"))))
			{
				result.Suchbegriff = Suchbegriff;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f3cb7231-5a8d-4d15-accc-6d42d4f36001"))))
			{
				result.Anzeige = Anzeige;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("66bd441b-1756-4096-9e68-86c5613071be"))))
			{
				// Users without a Loid are left out, so the list can be shorter than Benutzer.
				result.Benutzer = Benutzer?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("14b6f1b2-7655-43eb-86f5-92f4637f7520"))))
			{
				result.SelektierterBenutzerCore = SelektierterBenutzerCore?.Loid;
			}
			return result;
		}
		public Share.Objects.DataObjects.VerwaltungVonBenutzerCore ToLightWeightDataObject()
		{
			// Carries only the identity and timestamp fields and skips every attribute. No query
			// runs, unlike ToDataObject, which reads Anzeige and Benutzer.
			return new Share.Objects.DataObjects.VerwaltungVonBenutzerCore()
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};
		}

		public Share.Objects.DataObjects.VerwaltungVonBenutzerCore ToDataObject()
		{
			return new Share.Objects.DataObjects.VerwaltungVonBenutzerCore()
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
				, Owner = Owner?.Loid
				, Suchbegriff = Suchbegriff
				, Anzeige = Anzeige
				, Benutzer = Benutzer?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList()
				, SelektierterBenutzerCore = SelektierterBenutzerCore?.Loid
			};
		}

		public void UpdateFromDataObject(Share.Objects.DataObjects.VerwaltungVonBenutzerCore from)
		{
			// Loid and the two timestamps keep their current values when the incoming ones are
			// null. Owner, Suchbegriff and the selection are always overwritten. SortKey is not
			// taken over.
			StartBatchMode();
			try
			{
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				Owner = ObjectByLoid<User>(from.Owner);
				Suchbegriff = from.Suchbegriff;
				SelektierterBenutzerCore = ObjectByLoid<User>(from.SelektierterBenutzerCore);
			}
			finally
			{
				StopBatchMode();
			}
		}

		public static Share.Objects.DataObjects.VerwaltungVonBenutzerCore Deserialize(string json)
		{
			// Null or empty input returns null without parsing.
			if (string.IsNullOrEmpty(json))
			{
				return null;
			}
			try
			{
				// The Owner and selection Guids come from the keys "OwnerLoid" and
				// "SelektierterBenutzerCoreLoid". Anzeige and Benutzer are not read.
				using var document = JsonDocument.Parse(json);
				var element = document.RootElement;
				return new Share.Objects.DataObjects.VerwaltungVonBenutzerCore()
				{
					Loid = element.GetGuidValue("Loid"),
					CreatedOn = element.GetInstantValue("CreatedOn"),
					UpdatedOn = element.GetInstantValue("UpdatedOn"),
					SortKey = element.GetIntegerValue("SortKey")
				,	Owner = element.GetGuidValue("OwnerLoid")
				,	Suchbegriff = element.GetStringValue("Suchbegriff")
				,	SelektierterBenutzerCore = element.GetGuidValue("SelektierterBenutzerCoreLoid")
				};
			}
			catch (Exception e)
			{
				// Any parse or read error is logged together with the full JSON text, and the
				// caller gets null.
				Log.Error(e, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
				return null;
			}
		}

		public override string EntityName => "Verwaltung von Benutzer (Core)";
		public override string EntityTechnicalName => "VerwaltungVonBenutzerCore";
		public override bool IsModelData => false;
		public static readonly string TableName = "VerwaltungVonBenutzerCore";
		public static readonly string[] ColumnNames = new string[]{"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner","Suchbegriff"};
		public static readonly string[] AllColumnNames = new string[]{"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner","Suchbegriff"};
		public static readonly string[] CompositionPropertyNames = new string[]{};
		public static string GetColumnNamesAsString(string prefix)
		{
		    // Prefixes and brackets every column. For example, prefix "x" turns "Id" into
		    // "x.[Id]", and the items are joined by ToCommaSeparatedString.
		    return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		/*
		    Static access content starts here
		*/

		public static readonly string IdentifyingAttributeName = "";

		public static VerwaltungVonBenutzerCore NewObject()
		{
		    return NewObject<VerwaltungVonBenutzerCore>();
		}

		public static System.Collections.Generic.IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
		    // With no inverse attribute name every object is used. Otherwise only objects whose
		    // inverse column equals the target's Id are used.
		    var inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
		    // Objects without an Id are skipped. Each key is the object's text plus its technical
		    // Id, and ToDictionary throws if two objects produce the same key.
		    return ((string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonBenutzerCore>() : ObjectsByValue<VerwaltungVonBenutzerCore>(inverseAttributeName, inverseAttributeTargetId)) as System.Collections.Generic.IList<VerwaltungVonBenutzerCore>)
		        .Where(x => x.Id != null)
		        .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> AllObjects(ixvivia.Charis.Conf.DatabaseSettings settings = null)
		{
		    return AllObjects<VerwaltungVonBenutzerCore>(settings);
		}

		public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
		    // Returns at most 10 rows, oldest UpdatedOn first with Id as tie-break, so a caller
		    // can page forward with knownUpTo and knownUpToId. The additionalConditions text
		    // follows "1=1" and must therefore begin with "and".
		    return ObjectsUsingSql<VerwaltungVonBenutzerCore>(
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

		public static VerwaltungVonBenutzerCore ObjectById(int? id, ixvivia.Charis.Conf.DatabaseSettings settings = null)
		{
		    return ObjectById<VerwaltungVonBenutzerCore>(id, settings);
		}

		public static VerwaltungVonBenutzerCore ObjectByLoid(Guid? loid, ixvivia.Charis.Conf.DatabaseSettings settings = null)
		{
		    return ObjectByLoid<VerwaltungVonBenutzerCore>(loid, settings);
		}

		public static VerwaltungVonBenutzerCore OwnObject()
		{
		    return OwnObject<VerwaltungVonBenutzerCore>();
		}

		public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, bool? value)
		{
		    return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}

		public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, Guid? value)
		{
		    return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}

		public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, DateTime? value)
		{
		    return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}

		public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, int? value)
		{
		    return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}

		public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, decimal? value)
		{
		    return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}

		public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, string value)
		{
		    return ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);
		}

		public static System.Collections.Generic.IList<VerwaltungVonBenutzerCore> ObjectsUsingSql(string sql, ixvivia.Charis.Conf.DatabaseSettings settings = null)
		{
		    return ObjectsUsingSql<VerwaltungVonBenutzerCore>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
		    // A value that is not a string becomes null in the LIKE condition.
		    return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
		    return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
		    return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
		    return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
		    // A single order column is wrapped in a one-element array, and null stays null.
		    return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, System.Collections.Generic.IList<OrderByColumn> orderByColumns)
		{
		    return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, System.Collections.Generic.IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
		    return BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, tableNameInSql);
		}
		/*
		    Static access content ends here
		*/
	}

}
