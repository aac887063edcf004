/*
 * Abstract base for a persisted monitored-service record that holds a solution reference, an
 * active flag, a service-configuration reference, the time of the last OK status and a maximum
 * outage in minutes. Each of these sits in a value wrapper built in the constructor, and that
 * wrapper drives change detection, reinitialisation, loading from a column dictionary and the SQL
 * update assignments and parameters, always in the same five-name order. Two derived values, the
 * allowed configurations and the overrun flag, come from abstract methods that subclasses
 * implement; they are cached in fields until RefreshDynamicValues clears them. XML import and
 * export, data-object conversion, deep copy and deep load all go through the public properties.
 * Static helpers query instances of the ÜberwachterDienst table by id, Loid, column value or raw
 * SQL.
 */
using System;
using System.Data.Common;
using System.Xml;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.SolutionManager.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.SolutionManager.Objects.DataObjects;
using System.Collections.Generic;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using System.Reflection;
using System.Globalization;
using de.ixvivia.Charis.Objects.Values;


namespace de.ixvivia.SolutionManager.Objects.Objects;


public abstract class ÜberwachterDienstBase : Object
{

	#region [Attributes]

	#region List-Section ([List]List/Value)

	/// <summary>
	/// Die Lösung
	/// </summary>
	public Lösung? Lösung
	{
		get { return v_Lösung._Value; }
		set
		{
			// The wrapper is left untouched when an object that Equals the current one is assigned
			// again.
			if (!Equals(v_Lösung._Value, value))
				v_Lösung._Value = value;
		}
	}
	/// <summary>
	/// Die Lösung als ValueReferenceByIdValue
	/// </summary>
	public ReferenceByIdValue<Lösung> v_Lösung { get; }
	/// <summary>
	/// All five wrappers are created here, bound to this instance and keyed by property name. Every
	/// property, load, write and XML member reads them, so they must exist before any of those run.
	/// </summary>
	protected ÜberwachterDienstBase()
	{

		v_Lösung = new ReferenceByIdValue<Lösung>(this, nameof(Lösung), false);
		v_Aktiv = new BooleanValue(this, nameof(Aktiv));
		v_Dienstkonfiguration = new ReferenceByIdValue<Dienstkonfiguration>(this, nameof(Dienstkonfiguration), false);
		v_ZeitpunktDerLetztenOKStatusMeldung = new  InstantValue(this, nameof(ZeitpunktDerLetztenOKStatusMeldung));
		v_MaximaleAusfallzeitInMinuten = new RealValue(this, nameof(MaximaleAusfallzeitInMinuten));
	}
	#endregion

	#region Values-Section (flagged "Values")
	/// <summary>
	/// Aktiv
	/// </summary>
	public bool? Aktiv
	{
		get => v_Aktiv._Value;
		set => v_Aktiv._Value = value;
	}
	public BooleanValue v_Aktiv { get; }
	#endregion

	#region Lists-Section (flagged "Lists")
	/// <summary>
	/// Cache for the allowed configurations. Null means not computed yet, and RefreshDynamicValues
	/// sets it back to null.
	/// </summary>
	protected IList<Dienstkonfiguration>? erlaubteDienstkonfigurationen;

	public IList<Dienstkonfiguration>? ErlaubteDienstkonfigurationen
	{
		get
		{
			// Computed on first access only. If the subclass returns null, the cache stays null
			// and the abstract method runs again on every read.
			return erlaubteDienstkonfigurationen ??= GetErlaubteDienstkonfigurationen();
		}
	}
	/// <summary>
	/// Supplied by the subclass. UpdateFromXml uses it to resolve the Dienstkonfiguration element,
	/// and WriteXml and ToDataObject export it.
	/// </summary>
	public abstract IList<Dienstkonfiguration>? GetErlaubteDienstkonfigurationen();

	#endregion

	#region Section-Singles ([Single] in List-Section)
	/// <summary>
	/// Die Dienstkonfiguration
	/// </summary>
	public Dienstkonfiguration? Dienstkonfiguration
	{
		get { return v_Dienstkonfiguration._Value; }
		set
		{
			if (!Equals(v_Dienstkonfiguration._Value, value))
				v_Dienstkonfiguration._Value = value;
		}
	}
	/// <summary>
	/// Die Dienstkonfiguration als ValueReferenceByIdValue
	/// </summary>
	public ReferenceByIdValue<Dienstkonfiguration> v_Dienstkonfiguration { get; }
	/// <summary>
	/// Zeitpunkt der letzten OK-Statusmeldung
	/// </summary>
	public DateTime? ZeitpunktDerLetztenOKStatusMeldung
	{
		get => v_ZeitpunktDerLetztenOKStatusMeldung._Value;
		set => v_ZeitpunktDerLetztenOKStatusMeldung._Value = value;
	}
	public InstantValue v_ZeitpunktDerLetztenOKStatusMeldung { get; }
	/// <summary>
	/// Maximale Anzahl von Minuten ohne OK-Status
	/// </summary>
	public decimal? MaximaleAusfallzeitInMinuten
	{
		get => v_MaximaleAusfallzeitInMinuten._Value;
		set => v_MaximaleAusfallzeitInMinuten._Value = value;
	}
	public RealValue v_MaximaleAusfallzeitInMinuten { get; }
	#endregion

	#region Transient-Section ([Transient])
	/// <summary>
	/// Transient cache for the overrun flag. Null means not computed yet; RefreshDynamicValues
	/// clears it, but ResetTransientValues does not.
	/// </summary>
	protected bool? istMaximaleAusfallzeitÜberschritten;

	public bool? IstMaximaleAusfallzeitÜberschritten
	{
		get
		{
			// A stored true or false is returned as is. A null result from the subclass is not
			// cached, so the method is called again on the next read.
			if (istMaximaleAusfallzeitÜberschritten.HasValue)
				return istMaximaleAusfallzeitÜberschritten;
			istMaximaleAusfallzeitÜberschritten = GetIstMaximaleAusfallzeitÜberschritten();
			return istMaximaleAusfallzeitÜberschritten;
		}

	}
	public abstract bool? GetIstMaximaleAusfallzeitÜberschritten();
	#endregion

	#endregion

	#region OnAmend

	/// <summary>
	/// Passes the amended notification on to the referenced Lösung when one is set.
	/// </summary>
	public override void OnAmended()
	{
		base.OnAmended();
		Lösung?.OnAmended();
	}

	#endregion

	#region IsAmended

	/// <summary>
	/// Returns true as soon as the base or any one of the five wrappers reports a change. The two
	/// cached derived values play no part here.
	/// </summary>
	public override bool IsAmended()
	{
		if (base.IsAmended())
			return true;

		if ( v_Lösung.IsAmended()) return true;
		if ( v_Aktiv.IsAmended()) return true;
		if ( v_Dienstkonfiguration.IsAmended()) return true;
		if ( v_ZeitpunktDerLetztenOKStatusMeldung.IsAmended()) return true;
		if ( v_MaximaleAusfallzeitInMinuten.IsAmended()) return true;


		return false;
	}

	#endregion

	#region ReinitValues

	/// <summary>
	/// Base values are reset first, then each of the five wrappers, in declaration order.
	/// </summary>
	public override void ReinitValues()
	{
		base.ReinitValues();

		v_Lösung.Reinit();
		v_Aktiv.Reinit();
		v_Dienstkonfiguration.Reinit();
		v_ZeitpunktDerLetztenOKStatusMeldung.Reinit();
		v_MaximaleAusfallzeitInMinuten.Reinit();

	}

	/// <summary>
	/// Resets no fields of this class; the two derived caches are cleared only in
	/// RefreshDynamicValues.
	/// </summary>
	public override void ResetTransientValues()
	{
		base.ResetTransientValues();

	}

	#endregion

	#region Write

	protected override void WriteSingleValueCompositions()
	{
		base.WriteSingleValueCompositions();

	}
	#endregion

	#region Delete
	protected override void DeleteCompositions()
	{
		base.DeleteCompositions();

	}
	#endregion

	#region Dynamic

	/// <summary>
	/// Clearing both caches makes the next read of ErlaubteDienstkonfigurationen or
	/// IstMaximaleAusfallzeitÜberschritten call the abstract methods again; the referenced Lösung
	/// is refreshed too.
	/// </summary>
	protected override void RefreshDynamicValues()
	{
		base.RefreshDynamicValues();
		erlaubteDienstkonfigurationen = null;
		istMaximaleAusfallzeitÜberschritten = null;

		Lösung?.Refresh();

	}
	#endregion

	#region Load

	/// <summary>
	/// Only keys in the dictionary are applied, so a row carrying just "Aktiv" updates that flag
	/// and leaves the other four values as they were.
	/// </summary>
	protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
	{
		base.UpdateObjectFromPersistentValues(value);

		if (value.ContainsKey("Lösung")) v_Lösung.AssignValueQuietly(value["Lösung"], "Lösung");
		if (value.ContainsKey("Aktiv")) v_Aktiv.AssignValueQuietly(value["Aktiv"], "Aktiv");
		if (value.ContainsKey("Dienstkonfiguration")) v_Dienstkonfiguration.AssignValueQuietly(value["Dienstkonfiguration"], "Dienstkonfiguration");
		if (value.ContainsKey("ZeitpunktDerLetztenOKStatusMeldung")) v_ZeitpunktDerLetztenOKStatusMeldung.AssignValueQuietly(value["ZeitpunktDerLetztenOKStatusMeldung"], "ZeitpunktDerLetztenOKStatusMeldung");
		if (value.ContainsKey("MaximaleAusfallzeitInMinuten")) v_MaximaleAusfallzeitInMinuten.AssignValueQuietly(value["MaximaleAusfallzeitInMinuten"], "MaximaleAusfallzeitInMinuten");
	}


	/// <summary>
	/// These five names must match those in AddUpdateCommandParameters, ColumnNames and
	/// UpdateObjectFromPersistentValues. A new column has to be added to all four.
	/// </summary>
	protected override void AddUpdateAssignments(List<string> assignments)
	{
		base.AddUpdateAssignments(assignments);
		AddUpdateAssignment(assignments, "Lösung");
		AddUpdateAssignment(assignments, "Aktiv");
		AddUpdateAssignment(assignments, "Dienstkonfiguration");
		AddUpdateAssignment(assignments, "ZeitpunktDerLetztenOKStatusMeldung");
		AddUpdateAssignment(assignments, "MaximaleAusfallzeitInMinuten");

	}

	protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
	{
		base.AddUpdateCommandParameters(parameters);
		// References are passed as the wrapper's Id, not the object; the three scalar values go
		// through their properties.
		AddDbParameter(parameters, "Lösung", v_Lösung.Id);
		AddDbParameter(parameters, "Aktiv", Aktiv);
		AddDbParameter(parameters, "Dienstkonfiguration", v_Dienstkonfiguration.Id);
		AddDbParameter(parameters, "ZeitpunktDerLetztenOKStatusMeldung", ZeitpunktDerLetztenOKStatusMeldung);
		AddDbParameter(parameters, "MaximaleAusfallzeitInMinuten", MaximaleAusfallzeitInMinuten);
	}

	#endregion

	#region XmlSerialization

	/// <summary>
	/// Child elements are matched by name, and names not listed in the switch are skipped. Quiet
	/// mode wraps the whole loop in try/finally, so it is stopped even when a Parse call throws.
	/// </summary>
	public override void UpdateFromXml(XmlNode node)
	{
		base.UpdateFromXml(node);
		StartQuietMode();
		try
		{
			foreach (XmlNode subNode in node.ChildNodes)
			{
				var elementText = subNode.InnerText;
				var loidAttribute = subNode.Attributes?["Loid"]?.Value;

				switch (subNode.Name)
				{
					case "Loid":
						// An empty Loid element sets Loid to null. Either way the object is
						// written to the database straight away, before later elements are read.
						Loid = !string.IsNullOrEmpty(elementText) ? new Guid(elementText) : null;
						UpdateObjectInDatabase();
						break;

					case "Lösung":
						// The lookup is by the Loid attribute first. Only when that attribute is
						// present but finds nothing is the element text tried as
						// VollständigerName. With no attribute the reference becomes null even if
						// text is present.
						var lös = string.IsNullOrEmpty(loidAttribute) ? null : Object.ObjectByValue<Lösung>("Loid", Guid.Parse(loidAttribute));
						if (!string.IsNullOrEmpty(loidAttribute))
							lös ??= Object.ObjectByValue<Lösung>("VollständigerName", elementText);
						Lösung = lös;
						break;

					case "Aktiv":
						// bool.Parse accepts "true" or "False" in any letter case, and any other
						// non-empty text throws. Empty text gives null.
						Aktiv = !string.IsNullOrEmpty(elementText) ? bool.Parse(elementText) : null;
						break;

					case "Dienstkonfiguration":
						// Only configurations in the allowed list can be chosen: first by matching
						// Loid, then by Anzeige equal to the element text. A null list or a
						// missing attribute gives null.
						var di = string.IsNullOrEmpty(loidAttribute) ? null : ErlaubteDienstkonfigurationen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid));
						if (!string.IsNullOrEmpty(loidAttribute))
							di ??= ErlaubteDienstkonfigurationen?.FirstOrDefault(x => Equals(x.Anzeige, elementText));
						Dienstkonfiguration = di;
						break;

					case "ZeitpunktDerLetztenOKStatusMeldung":
						// Invariant culture keeps the accepted date format independent of the
						// machine's regional settings.
						ZeitpunktDerLetztenOKStatusMeldung = !string.IsNullOrEmpty(elementText) ? DateTime.Parse(elementText, CultureInfo.InvariantCulture) : null;
						break;

					case "MaximaleAusfallzeitInMinuten":
						// Invariant culture reads "12.5" as twelve and a half even on systems
						// whose decimal separator is a comma.
						MaximaleAusfallzeitInMinuten = !string.IsNullOrEmpty(elementText) ? decimal.Parse(elementText, CultureInfo.InvariantCulture) : null;
						break;

				}
			}
			// The finally block still runs after this return, so quiet mode is always stopped.
			return;
		}
		finally
		{
			StopQuietMode();
		}
	}

	/// <summary>
	/// The export also writes the allowed configurations and the overrun flag. Both are computed on
	/// demand by their getters, and UpdateFromXml does not read either back.
	/// </summary>
	public override void WriteXml(XmlWriter writer)
	{
		base.WriteXml(writer);
		writer.WriteElement("Lösung", Lösung);
		writer.WriteElement("Aktiv", Aktiv);
		writer.WriteElement("ErlaubteDienstkonfigurationen", ErlaubteDienstkonfigurationen?.Select(x => (Object)x).ToArray());
		writer.WriteElement("Dienstkonfiguration", Dienstkonfiguration);
		writer.WriteElement("ZeitpunktDerLetztenOKStatusMeldung", ZeitpunktDerLetztenOKStatusMeldung);
		writer.WriteElement("MaximaleAusfallzeitInMinuten", MaximaleAusfallzeitInMinuten);
		writer.WriteElement("IstMaximaleAusfallzeitÜberschritten", IstMaximaleAusfallzeitÜberschritten);

	}

	#endregion

	#region DataObjects


	/// <summary>
	/// Represents a ÜberwachterDienst database object, but in a lightweighted version.
	/// </summary>
	public DataObjects.ÜberwachterDienst ToLightWeightDataObject()
	{
		// The light version leaves out the allowed list, and references are reduced to their Loid,
		// or null when unset.
		return new DataObjects.ÜberwachterDienst
		{
			Id = Id,
			Loid = Loid,
			CreatedOn = CreatedOn,
			UpdatedOn = UpdatedOn,
			SortKey = SortKey,
			Lösung = Lösung?.Loid,
			Aktiv = Aktiv,
			Dienstkonfiguration = Dienstkonfiguration?.Loid,
			ZeitpunktDerLetztenOKStatusMeldung = ZeitpunktDerLetztenOKStatusMeldung,
			MaximaleAusfallzeitInMinuten = MaximaleAusfallzeitInMinuten,
			IstMaximaleAusfallzeitÜberschritten = IstMaximaleAusfallzeitÜberschritten,

		};
	}

	/// <summary>
	/// Represents a ÜberwachterDienst database object.
	/// </summary>
	public DataObjects.ÜberwachterDienst ToDataObject()
	{
		// The allowed list is exported as Loids; configurations whose Loid is null are dropped.
		return new DataObjects.ÜberwachterDienst
		{
			Id = Id,
			Loid = Loid,
			CreatedOn = CreatedOn,
			UpdatedOn = UpdatedOn,
			SortKey = SortKey,
			Lösung = Lösung?.Loid,
			Aktiv = Aktiv,
			ErlaubteDienstkonfigurationen = ErlaubteDienstkonfigurationen?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
			Dienstkonfiguration = Dienstkonfiguration?.Loid,
			ZeitpunktDerLetztenOKStatusMeldung = ZeitpunktDerLetztenOKStatusMeldung,
			MaximaleAusfallzeitInMinuten = MaximaleAusfallzeitInMinuten,
			IstMaximaleAusfallzeitÜberschritten = IstMaximaleAusfallzeitÜberschritten,

		};
	}

	/// <summary>
	/// Updates the ÜberwachterDienst from a deserialized database object.
	/// </summary>
	public void UpdateFromDataObject(DataObjects.ÜberwachterDienst from)
	{
		// Id, SortKey and the two derived values are not taken over. References are looked up by
		// Loid, so a Loid with no matching object gives a null reference.
		Loid = from.Loid;
		CreatedOn = from.CreatedOn;
		UpdatedOn = from.UpdatedOn;
		Lösung = ObjectByLoid<Lösung>(from.Lösung);
		Aktiv = from.Aktiv;
		Dienstkonfiguration = ObjectByLoid<Dienstkonfiguration>(from.Dienstkonfiguration);
		ZeitpunktDerLetztenOKStatusMeldung = from.ZeitpunktDerLetztenOKStatusMeldung;
		MaximaleAusfallzeitInMinuten = from.MaximaleAusfallzeitInMinuten;

	}


	#endregion

	#region DeepCopy

	/// <summary>
	/// Copies four values but not Lösung. With a null source, each of the four becomes null, and
	/// the base copy runs before quiet mode starts.
	/// </summary>
	public virtual void DeepCopyFrom(ÜberwachterDienst source, ProgressObserver? progressObserver = null)
	{
		// Progress is reported before anything is copied, using the source's text or null.
		progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
		base.DeepCopyFrom(source);
		StartQuietMode();
		try
		{

			Aktiv = source?.Aktiv;
			Dienstkonfiguration = source?.Dienstkonfiguration;
			ZeitpunktDerLetztenOKStatusMeldung = source?.ZeitpunktDerLetztenOKStatusMeldung;
			MaximaleAusfallzeitInMinuten = source?.MaximaleAusfallzeitInMinuten;
		}
		finally
		{
			StopQuietMode();
		}

	}

	#endregion

	#region DeepLoader

	/// <summary>
	/// Load everything.
	/// </summary>
	public override void DeepLoad()
	{
		// Start time for the duration that the finally block logs.
		var start = DateTime.Now;
		base.DeepLoad();
		StartQuietMode();
		try
		{

			// Each discarded read runs that property's getter, forcing it to load. The two cached
			// derived values are not read here.
			_ = Id;
			_ = Loid;
			_ = CreatedOn;
			_ = UpdatedOn;
			_ = SortKey;
			_ = Lösung;
			_ = Aktiv;
			_ = Dienstkonfiguration;
			_ = ZeitpunktDerLetztenOKStatusMeldung;
			_ = MaximaleAusfallzeitInMinuten;

		}
		finally
		{
			StopQuietMode();

			// The duration is logged in the finally block, so it is recorded even when loading
			// throws.
			MethodBase? mb = MethodBase.GetCurrentMethod();
			if (mb is not null)
				Log.LogDuration(mb, start, ToString());
		}
	}
	#endregion

	/// <summary>
	/// Name of the visible entity domain.
	/// </summary>
	public override string EntityName => "Überwachter Dienst";

	/// <summary>
	/// Holds the same string as the static TableName, which the raw SQL in AllObjects uses. The two
	/// must stay the same.
	/// </summary>
	public override string DbTableName => "ÜberwachterDienst";

	public static readonly string TableName = "ÜberwachterDienst";

	#region ColumnNames

	/// <summary>
	/// Array of all column names used for SELECTs.
	/// </summary>
	public static readonly string[] ColumnNames = [
		"Id",
		"Loid",
		"CreatedOn",
		"UpdatedOn",
		"SortKey",
		"Lösung",
		"Aktiv",
		"Dienstkonfiguration",
		"ZeitpunktDerLetztenOKStatusMeldung",
		"MaximaleAusfallzeitInMinuten"
	];

	/// <summary>
	/// Get a comma separated string of all column names for select or update statements.
	/// </summary>
	public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();

	/// <summary>
	/// Array of ALL column names.
	/// </summary>
	public static readonly string[] AllColumnNames = [
		"Id",
		"Loid",
		"CreatedOn",
		"UpdatedOn",
		"SortKey",
		"Lösung",
		"Aktiv",
		"Dienstkonfiguration",
		"ZeitpunktDerLetztenOKStatusMeldung",
		"MaximaleAusfallzeitInMinuten"
	];
	#endregion

	#region CompositionPropertyNames

	/// <summary>
	/// Only ErlaubteDienstkonfigurationen gets a new Dienstkonfiguration; any other name returns
	/// null.
	/// </summary>
	public override Object? AddObjectFor(string attributeName)
	{
		return attributeName switch
		{
			"ErlaubteDienstkonfigurationen" => Object.NewObject<Dienstkonfiguration>(),
			_ => null
		};
	}

	/// <summary>
	/// Returns 1 whatever the state of the object.
	/// </summary>
	public int GetCompositionObjectsCount()
	{
		int count = 1;
		return count;
	}

	/// <summary>
	/// Array of all attribute names that have a composition type (Heritage or Composition).
	/// </summary>
	public static readonly string[] CompositionPropertyNames = Array.Empty<string>();

	#endregion

	/// <summary>
	/// Attributename that identifies the instance in user interaction.
	/// </summary>
	public static readonly string IdentifyingAttributeName = "";

	/// <summary>
	/// Creates a new instance of a ÜberwachterDienst.
	/// </summary>
	public static ÜberwachterDienst NewObject() => Object.NewObject<ÜberwachterDienst>();

	/// <summary>
	/// Dictionary of Keys to object for references.
	/// </summary>

	public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
	{
		// targetId is null when the target is null or not an Object, and that null is then the
		// value filtered on.
		var targetId = (inverseAttributeTarget as Object)?.Id;
		IList<ÜberwachterDienst> objects;

		// A null or empty attribute name returns every instance; otherwise instances are filtered
		// where that column equals the target's Id.
		if (string.IsNullOrEmpty(inverseAttributeName) )
			objects = AllObjects();
		else
			objects = ObjectsByValue(inverseAttributeName, targetId);

		// Instances without an Id are skipped. The key joins the display text with the technical
		// id, so two instances both shown as "Web" get distinct keys; a repeated key would still
		// make ToDictionary throw.
		return objects.Where(x => x.Id != null)
			.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.GetValueOrDefault());
	}

	/// <summary>
	/// Get all instances.
	/// </summary>
	public static IList<ÜberwachterDienst> AllObjects(DatabaseSettings? settings = null) => Object.AllObjects<ÜberwachterDienst>(settings);
	/// <summary>
	/// All instances using joins and known tags.
	/// </summary>
	public static IList<ÜberwachterDienst> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) =>
		ObjectsUsingSql($@"select top 10
    {ÜberwachterDienst.GetColumnNamesAsString("x")} 
from 
    {ÜberwachterDienst.TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");


	/// <summary>
	/// Get an instance by its Id.
	/// </summary>
	public static ÜberwachterDienst? ObjectById(int? id, DatabaseSettings? settings = null) => Object.ObjectById<ÜberwachterDienst>(id, settings);
	/// <summary>
	/// Get an instance by its Loid.
	/// </summary>
	public static ÜberwachterDienst? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) => Object.ObjectByLoid<ÜberwachterDienst>(loid, settings);
	/// <summary>
	/// The current own instance.
	/// </summary>
	public static ÜberwachterDienst? OwnObject() => Object.OwnObject<ÜberwachterDienst>();
	/// <summary>
	/// Get all instances filtered by column name and value.
	/// </summary>
	public static IList<ÜberwachterDienst> ObjectsByValue(string columnName, bool? value) => Object.ObjectsByValue<ÜberwachterDienst>(columnName, value);
	/// <summary>
	/// Get all instances filtered by column name and value.
	/// </summary>
	public static IList<ÜberwachterDienst> ObjectsByValue(string columnName, Guid? value) => Object.ObjectsByValue<ÜberwachterDienst>(columnName, value);
	/// <summary>
	/// Get all instances filtered by column name and value.
	/// </summary>
	public static IList<ÜberwachterDienst> ObjectsByValue(string columnName, DateTime? value) => Object.ObjectsByValue<ÜberwachterDienst>(columnName, value);
	/// <summary>
	/// Get all instances filtered by column name and value.
	/// </summary>
	public static IList<ÜberwachterDienst> ObjectsByValue(string columnName, int? value) => Object.ObjectsByValue<ÜberwachterDienst>(columnName, value);
	/// <summary>
	/// Get all instances filtered by column name and value.
	/// </summary>
	public static IList<ÜberwachterDienst> ObjectsByValue(string columnName, decimal? value) => Object.ObjectsByValue<ÜberwachterDienst>(columnName, value);
	/// <summary>
	/// Get all instances filtered by column name and value.
	/// </summary>
	public static IList<ÜberwachterDienst> ObjectsByValue(string columnName, string? value) => Object.ObjectsByValue<ÜberwachterDienst>(columnName, value);
	/// <summary>
	/// Gets a list of instances that matches the sql condition.
	/// </summary>
	public static IList<ÜberwachterDienst> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) => Object.ObjectsUsingSql<ÜberwachterDienst>(sql, settings);

	/// <summary>
	/// A value that is not a string becomes null in the LIKE condition.
	/// </summary>
	public static string BuildSelectStatementUsingLike(string columnName, object? value)
	{
		var condition = new LikeCondition(columnName, value as string);
		return BuildSelectStatement(typeof(ÜberwachterDienst), condition, false);
	}

	/// <summary>
	/// Builds an equality condition on one column with no ordering.
	/// </summary>
	public static string BuildSelectStatement(string columnName, object? value)
	{
		var condition = new EqualCondition(new EqualColumn(columnName), value);
		return BuildSelectStatement(typeof(ÜberwachterDienst), condition, false);
	}

	public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(ÜberwachterDienst), condition, (OrderByColumn?)null, false);
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(ÜberwachterDienst), condition, orderByColumns, null, false);
	/// <summary>
	/// A single order column is wrapped into a one-element list, and null means no ordering; name
	/// is passed as the table name used in the SQL.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(ÜberwachterDienst), condition, orderByColumns is null ? null : [orderByColumns], name, false);
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(ÜberwachterDienst), condition, orderByColumns, null, false);
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(ÜberwachterDienst), condition, orderByColumns, tableNameInSql, false);
}
