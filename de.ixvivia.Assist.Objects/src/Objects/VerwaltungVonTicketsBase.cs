/*
 * Stores one saved ticket search: an owner, a search text, three reference filters and three
 * nullable flags. Each is kept in a value wrapper and mapped to the VerwaltungVonTickets table, to
 * XML and to a data object. The ticket list, display text and count come from abstract getters
 * that a subclass supplies; they are cached lazily until RefreshDynamicValues clears them. Rows
 * are read through UpdateObjectFromPersistentValues and written through AddUpdateAssignments and
 * AddUpdateCommandParameters, which name the same eight columns in the same order. The static
 * finders pass the concrete VerwaltungVonTickets type to the generic base helpers.
 */
using de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using System;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
	// Generated class for Object VerwaltungVonTickets
	// modification is permitted , but will be lost if the file is regenerated from repository
	public abstract class VerwaltungVonTicketsBase : de.ixvivia.Charis.Objects.Abstract.Object

	{

		#region statics

		/// <summary>
		/// Used as the table name in the hand-built SQL of AllObjects with joins. DbTableName
		/// returns the same literal, so a rename must change both.
		/// </summary>
		public static readonly string TableName = "VerwaltungVonTickets";

		///<summary>
		///list of column names 'inherited' from Object, followed by all column names of this class
		///</summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suche", "FilterDringlichkeit", "FilterAbrechenbarkeit", "FilterOrganisation", "AuchZusammengeführte", "MitHandlungsbedarf", "AlleTrefferAnzeigen" };

		///<summary>
		///list of all column names treated during CRUD operations, i.e. generated and standard
		///</summary>
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suche", "FilterDringlichkeit", "FilterAbrechenbarkeit", "FilterOrganisation", "AuchZusammengeführte", "MitHandlungsbedarf", "AlleTrefferAnzeigen" };

		///<summary>
		///list of composition property names
		///</summary>
		public static readonly string[] CompositionPropertyNames = new string[0];

		public static readonly string IdentifyingAttributeName = "";
		#endregion statics


		#region values

		/// <summary>
		/// Each wrapper holds the current value and tracks amendment, reinitialisation and quiet
		/// assignment. The typed properties below read and write through _Value, and the reference
		/// wrappers also expose the Id that is written to the database.
		/// </summary>
		public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User> v_Owner { get; }

		public de.ixvivia.Charis.Objects.Values.StringValue v_Suche { get; }

		public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Dringlichkeit> v_FilterDringlichkeit { get; }

		public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Abrechenbarkeit> v_FilterAbrechenbarkeit { get; }

		public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Organisation> v_FilterOrganisation { get; }

		public de.ixvivia.Charis.Objects.Values.BooleanValue v_AuchZusammengeführte { get; }

		public de.ixvivia.Charis.Objects.Values.BooleanValue v_MitHandlungsbedarf { get; }

		public de.ixvivia.Charis.Objects.Values.BooleanValue v_AlleTrefferAnzeigen { get; }
		#endregion values


		#region properties

		/// <summary>
		/// Reference setters assign only when Equals reports a different object, so assigning the
		/// current reference leaves the wrapper untouched. The string and boolean setters below
		/// assign without this guard.
		/// </summary>
		public User Owner
		{
			get => v_Owner._Value;
			set
			{
				if (!Equals(v_Owner._Value, value)) v_Owner._Value = value;
			}
		}
		public string Suche
		{
			get => v_Suche._Value;
			set
			{
				v_Suche._Value = value;
			}
		}
		public Dringlichkeit FilterDringlichkeit
		{
			get => v_FilterDringlichkeit._Value;
			set
			{
				if (!Equals(v_FilterDringlichkeit._Value, value)) v_FilterDringlichkeit._Value = value;
			}
		}
		public Abrechenbarkeit FilterAbrechenbarkeit
		{
			get => v_FilterAbrechenbarkeit._Value;
			set
			{
				if (!Equals(v_FilterAbrechenbarkeit._Value, value)) v_FilterAbrechenbarkeit._Value = value;
			}
		}
		public Organisation FilterOrganisation
		{
			get => v_FilterOrganisation._Value;
			set
			{
				if (!Equals(v_FilterOrganisation._Value, value)) v_FilterOrganisation._Value = value;
			}
		}
		/// <summary>
		/// Nullable, so null means unset; UpdateFromXml maps empty element text to null.
		/// </summary>
		public bool? AuchZusammengeführte
		{
			get => v_AuchZusammengeführte._Value;
			set
			{
				v_AuchZusammengeführte._Value = value;
			}
		}
		public bool? MitHandlungsbedarf
		{
			get => v_MitHandlungsbedarf._Value;
			set
			{
				v_MitHandlungsbedarf._Value = value;
			}
		}
		public bool? AlleTrefferAnzeigen
		{
			get => v_AlleTrefferAnzeigen._Value;
			set
			{
				v_AlleTrefferAnzeigen._Value = value;
			}
		}
		#endregion properties

		/// <summary>
		/// Cache for Tickets; null means not yet computed or cleared by RefreshDynamicValues.
		/// </summary>
		protected System.Collections.Generic.IList<Ticket> tickets;

		/// <summary>
		/// Calls GetTickets on the first read and keeps the result in the field. If GetTickets
		/// returns null, the ?? calls it again on every read.
		/// </summary>
		public System.Collections.Generic.IList<Ticket> Tickets { get { return tickets ?? (tickets = GetTickets()); } }
		protected string anzeige;

		/// <summary>
		/// Lazily computed like Tickets; a null result from GetAnzeige is not cached and is
		/// recomputed on the next read.
		/// </summary>
		public string Anzeige { get { return anzeige ?? (anzeige = GetAnzeige()); } }
		protected int? anzahl;

		/// <summary>
		/// Because the cache is int?, a null from GetAnzahl is recomputed on every access, while 0
		/// is cached.
		/// </summary>
		public int? Anzahl { get { return anzahl ?? (anzahl = GetAnzahl()); } }
		///<summary>constructor</summary>
		protected VerwaltungVonTicketsBase() : base()
		{
			// Each wrapper receives this object and its column name. These names must match
			// ColumnNames and the keys read in UpdateObjectFromPersistentValues and UpdateFromXml.
			v_Owner = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User>(this, "Owner", false);
			v_Suche = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Suche");
			v_FilterDringlichkeit = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Dringlichkeit>(this, "FilterDringlichkeit", false);
			v_FilterAbrechenbarkeit = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Abrechenbarkeit>(this, "FilterAbrechenbarkeit", false);
			v_FilterOrganisation = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Organisation>(this, "FilterOrganisation", false);
			v_AuchZusammengeführte = new de.ixvivia.Charis.Objects.Values.BooleanValue(this, "AuchZusammengeführte");
			v_MitHandlungsbedarf = new de.ixvivia.Charis.Objects.Values.BooleanValue(this, "MitHandlungsbedarf");
			v_AlleTrefferAnzeigen = new de.ixvivia.Charis.Objects.Values.BooleanValue(this, "AlleTrefferAnzeigen");
		}

		public override string DbTableName => "VerwaltungVonTickets";

		// creates an object according to the given attribute name, returns null if an object cannot be created; e.g. used by XML read
		public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			// Only "Tickets" yields a new Ticket child when reading XML; any other name returns
			// null, so the caller creates no child object for it.
			switch (attributeName)
			{
				case "Tickets":
					return Object.NewObject<Ticket>();
				default:
					return null;
			}
		}
		public abstract string TicketnummerKopieren(IObjectAdministration admin);

		public abstract string TicketTitelKopieren(IObjectAdministration admin);

		/// <summary>
		/// Opens the row selected in the "Tickets" list through admin and returns null; subclasses
		/// may override it.
		/// </summary>
		public virtual string TicketAusTicketsÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Tickets");
			return null;
		}

		/// <summary>
		/// Adds a new row to the "Tickets" list through admin, passing true, and returns null.
		/// </summary>
		public virtual string TicketInTicketsAnlegen(IObjectAdministration admin, ParameterFürNeuesTicket parameter)
		{
			admin.AddRow("Tickets", true);
			return null;
		}

		/// <summary>
		/// Deletes the selected row of the "Tickets" list through admin and returns null.
		/// </summary>
		public virtual string TicketAusTicketsLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Tickets");
			return null;
		}

		public abstract string FilterZurücksetzen(IObjectAdministration admin);

		/// <summary>
		/// Subclasses compute these values. They are called from the lazy properties, so WriteXml
		/// and ToDataObject trigger them too.
		/// </summary>
		public abstract System.Collections.Generic.IList<Ticket> GetTickets();
		public abstract string GetAnzeige();
		public abstract int? GetAnzahl();

		/// <summary>
		/// Returns 1 whatever the object's state.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int count = 1;
			return count;
		}

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Checks the base first, then each wrapper in turn, and returns true at the first amended
		/// one. The computed Tickets, Anzeige and Anzahl are not checked.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_Owner.IsAmended()) return true;
			if (v_Suche.IsAmended()) return true;
			if (v_FilterDringlichkeit.IsAmended()) return true;
			if (v_FilterAbrechenbarkeit.IsAmended()) return true;
			if (v_FilterOrganisation.IsAmended()) return true;
			if (v_AuchZusammengeführte.IsAmended()) return true;
			if (v_MitHandlungsbedarf.IsAmended()) return true;
			if (v_AlleTrefferAnzeigen.IsAmended()) return true;
			return false;
		}

		/// <summary>
		/// Base first, then every wrapper; a new column needs its own Reinit call here.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Owner.Reinit();
			v_Suche.Reinit();
			v_FilterDringlichkeit.Reinit();
			v_FilterAbrechenbarkeit.Reinit();
			v_FilterOrganisation.Reinit();
			v_AuchZusammengeführte.Reinit();
			v_MitHandlungsbedarf.Reinit();
			v_AlleTrefferAnzeigen.Reinit();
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

		/// <summary>
		/// Clears the three caches, so the next read of Tickets, Anzeige or Anzahl calls its
		/// abstract getter again.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			tickets = null;
			anzeige = null;
			anzahl = null;
		}

		/// <summary>
		/// Only keys present in the dictionary are assigned, so a partial row leaves the other
		/// values as they are. For example, a dictionary holding only "Suche" changes v_Suche
		/// alone.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			if (value.ContainsKey("Suche")) v_Suche.AssignValueQuietly(value["Suche"], "Suche");
			if (value.ContainsKey("FilterDringlichkeit")) v_FilterDringlichkeit.AssignValueQuietly(value["FilterDringlichkeit"], "FilterDringlichkeit");
			if (value.ContainsKey("FilterAbrechenbarkeit")) v_FilterAbrechenbarkeit.AssignValueQuietly(value["FilterAbrechenbarkeit"], "FilterAbrechenbarkeit");
			if (value.ContainsKey("FilterOrganisation")) v_FilterOrganisation.AssignValueQuietly(value["FilterOrganisation"], "FilterOrganisation");
			if (value.ContainsKey("AuchZusammengeführte")) v_AuchZusammengeführte.AssignValueQuietly(value["AuchZusammengeführte"], "AuchZusammengeführte");
			if (value.ContainsKey("MitHandlungsbedarf")) v_MitHandlungsbedarf.AssignValueQuietly(value["MitHandlungsbedarf"], "MitHandlungsbedarf");
			if (value.ContainsKey("AlleTrefferAnzeigen")) v_AlleTrefferAnzeigen.AssignValueQuietly(value["AlleTrefferAnzeigen"], "AlleTrefferAnzeigen");
		}

		//Assignments to Update
		protected override void AddUpdateAssignments(System.Collections.Generic.List<string> assignments)
		{
			// Base columns come first, then the eight columns of this class, in the same order as
			// the parameters in AddUpdateCommandParameters.
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "Suche");
			AddUpdateAssignment(assignments, "FilterDringlichkeit");
			AddUpdateAssignment(assignments, "FilterAbrechenbarkeit");
			AddUpdateAssignment(assignments, "FilterOrganisation");
			AddUpdateAssignment(assignments, "AuchZusammengeführte");
			AddUpdateAssignment(assignments, "MitHandlungsbedarf");
			AddUpdateAssignment(assignments, "AlleTrefferAnzeigen");
		}

		//Parameters to Update
		protected override void AddUpdateCommandParameters(System.Collections.Generic.List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Reference columns pass the wrapper's Id, not the referenced object. Scalar columns
			// pass the property value, including null.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
			AddDbParameter(parameters, "Suche", Suche);
			AddDbParameter(parameters, "FilterDringlichkeit", v_FilterDringlichkeit.Id);
			AddDbParameter(parameters, "FilterAbrechenbarkeit", v_FilterAbrechenbarkeit.Id);
			AddDbParameter(parameters, "FilterOrganisation", v_FilterOrganisation.Id);
			AddDbParameter(parameters, "AuchZusammengeführte", AuchZusammengeführte);
			AddDbParameter(parameters, "MitHandlungsbedarf", MitHandlungsbedarf);
			AddDbParameter(parameters, "AlleTrefferAnzeigen", AlleTrefferAnzeigen);
		}

		public override void UpdateFromXml(XmlNode node)
		{
			// Quiet mode wraps the loop. The finally block makes StopQuietMode run even when Guid
			// or bool parsing throws on malformed text.
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					// Reference elements carry their key in a Loid attribute, while scalar
					// elements carry their value as inner text.
					string text = child.InnerText;
					string loidText = child.Attributes?["Loid"]?.Value;

					// Elements not listed here, such as Tickets, Anzeige and Anzahl written by
					// WriteXml, are ignored.
					switch (child.Name)
					{
                        // An empty Loid becomes null. The object is then written to the database
                        // immediately with true, before the remaining child elements are applied.
                        // Malformed text makes new Guid throw FormatException.
                        case "Loid":
                            Loid = string.IsNullOrEmpty(text) ? null : new Guid(text);
                            WriteToDatabase(true);
                            break;
						case "Owner":
							// Owner is resolved by Loid only, with no fallback. A missing or empty
							// Loid attribute clears Owner.
							Owner = string.IsNullOrEmpty(loidText) ? null : ObjectByValue<User>("Loid", System.Guid.Parse(loidText));
							break;
						case "Suche":
							Suche = text;
							break;
						case "FilterDringlichkeit":
							// Looks up by Loid first and falls back to Bezeichnung equal to the
							// element text. The fallback runs only when a Loid attribute is
							// present. For example, an unknown GUID with text A is looked up by
							// Bezeichnung A, while text A with no Loid attribute yields null.
							FilterDringlichkeit = !string.IsNullOrEmpty(loidText) ? ObjectByValue<Dringlichkeit>("Loid", System.Guid.Parse(loidText)) ?? ObjectByValue<Dringlichkeit>("Bezeichnung", text) : null;
							break;
						case "FilterAbrechenbarkeit":
							FilterAbrechenbarkeit = !string.IsNullOrEmpty(loidText) ? ObjectByValue<Abrechenbarkeit>("Loid", System.Guid.Parse(loidText)) ?? ObjectByValue<Abrechenbarkeit>("Bezeichnung", text) : null;
							break;
						case "FilterOrganisation":
							// Like the filters above, but the fallback matches the element text
							// against Kurzform.
							FilterOrganisation = !string.IsNullOrEmpty(loidText) ? ObjectByValue<Organisation>("Loid", System.Guid.Parse(loidText)) ?? ObjectByValue<Organisation>("Kurzform", text) : null;
							break;
						case "AuchZusammengeführte":
							// bool.Parse accepts "true" or "false" in any letter case. Any other
							// non-empty text throws, which ends the loop and leaves the following
							// elements unapplied.
							AuchZusammengeführte = string.IsNullOrEmpty(text) ? null : bool.Parse(text);
							break;
						case "MitHandlungsbedarf":
							MitHandlungsbedarf = string.IsNullOrEmpty(text) ? null : bool.Parse(text);
							break;
						case "AlleTrefferAnzeigen":
							AlleTrefferAnzeigen = string.IsNullOrEmpty(text) ? null : bool.Parse(text);
							break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}
		
		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			// Writes the base elements, then this class's elements in a fixed order. These include
			// the computed Tickets, Anzeige and Anzahl, which forces their lazy computation.
			// UpdateFromXml does not read those three back.
			base.WriteXml(writer);
			XmlWriterExtension.WriteElement(writer, "Owner", Owner);
			// Each Ticket is cast to the base Object for the array overload; a null list passes
			// null.
			XmlWriterExtension.WriteElement(writer, "Tickets", Tickets?.Select(x => (Object) x).ToArray());
			XmlWriterExtension.WriteElement(writer, "Suche", Suche);
			XmlWriterExtension.WriteElement(writer, "FilterDringlichkeit", FilterDringlichkeit);
			XmlWriterExtension.WriteElement(writer, "FilterAbrechenbarkeit", FilterAbrechenbarkeit);
			XmlWriterExtension.WriteElement(writer, "FilterOrganisation", FilterOrganisation);
			XmlWriterExtension.WriteElement(writer, "AuchZusammengeführte", AuchZusammengeführte);
			XmlWriterExtension.WriteElement(writer, "MitHandlungsbedarf", MitHandlungsbedarf);
			XmlWriterExtension.WriteElement(writer, "Anzeige", Anzeige);
			XmlWriterExtension.WriteElement(writer, "Anzahl", Anzahl);
			XmlWriterExtension.WriteElement(writer, "AlleTrefferAnzeigen", AlleTrefferAnzeigen);
		}
		
		public DataObjects.VerwaltungVonTickets ToDataObject()
		{
			// Base fields are copied as they are. References become their Loid, and tickets become
			// a list of Loids that skips tickets without one. For example, three tickets with one
			// still lacking a Loid give a list of two Guids.
			var result = new DataObjects.VerwaltungVonTickets
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			};
			result.Owner = Owner?.Loid;
			result.Tickets = Tickets?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			result.Suche = Suche;
			result.FilterDringlichkeit = FilterDringlichkeit?.Loid;
			result.FilterAbrechenbarkeit = FilterAbrechenbarkeit?.Loid;
			result.FilterOrganisation = FilterOrganisation?.Loid;
			result.AuchZusammengeführte = AuchZusammengeführte;
			result.MitHandlungsbedarf = MitHandlungsbedarf;
			result.Anzeige = Anzeige;
			result.Anzahl = Anzahl;
			result.AlleTrefferAnzeigen = AlleTrefferAnzeigen;
			return result;
		}

		/// <summary>
		/// Id, SortKey and the computed values are not taken from the data object. References are
		/// resolved by Loid, and there is no quiet mode here, unlike DeepCopyFrom.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonTickets from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Owner = ObjectByLoid<User>(from.Owner);
			Suche = from.Suche;
			FilterDringlichkeit = ObjectByLoid<Dringlichkeit>(from.FilterDringlichkeit);
			FilterAbrechenbarkeit = ObjectByLoid<Abrechenbarkeit>(from.FilterAbrechenbarkeit);
			FilterOrganisation = ObjectByLoid<Organisation>(from.FilterOrganisation);
			AuchZusammengeführte = from.AuchZusammengeführte;
			MitHandlungsbedarf = from.MitHandlungsbedarf;
			AlleTrefferAnzeigen = from.AlleTrefferAnzeigen;
		}
		
		public virtual void DeepCopyFrom(VerwaltungVonTickets source, ProgressObserver progressObserver = null)
		{
			// Progress is reported before copying. With a null source, the ?. operators set every
			// property below to null. Referenced objects are shared with the source, not
			// duplicated.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				Owner = source?.Owner;
				Suche = source?.Suche;
				FilterDringlichkeit = source?.FilterDringlichkeit;
				FilterAbrechenbarkeit = source?.FilterAbrechenbarkeit;
				FilterOrganisation = source?.FilterOrganisation;
				AuchZusammengeführte = source?.AuchZusammengeführte;
				MitHandlungsbedarf = source?.MitHandlungsbedarf;
				AlleTrefferAnzeigen = source?.AlleTrefferAnzeigen;
			}
			finally
			{
				StopQuietMode();
			}
		}

		#region overrides

		public override void DeepLoad()
		{
			// Timing starts before base.DeepLoad. The finally block stops quiet mode and logs the
			// duration with the method and ToString, even if loading throws.
			var start = DateTime.Now;
			base.DeepLoad();

			StartQuietMode();
			
			try
			{
				if (Id == null)
				{
				}

				if (Loid == null)
				{
				}

				if (CreatedOn == null)
				{
				}

				if (UpdatedOn == null)
				{
				}

				if (SortKey == null)
				{
				}

				if (Owner == null)
				{
				}

				if (Suche == null)
				{
				}

				if (FilterDringlichkeit == null)
				{
				}

				if (FilterAbrechenbarkeit == null)
				{
				}

				if (FilterOrganisation == null)
				{
				}

				if (AuchZusammengeführte == null) { }

				if (MitHandlungsbedarf == null) { }

				if (AlleTrefferAnzeigen == null) { }

			}
			finally
			{
				StopQuietMode();
				Log.LogDuration(MethodInfo.GetCurrentMethod(), start, ToString());
			}
		}

		#endregion overrides


		#region inspection

		///<summary>Name of the entity class</summary>
		public override string EntityName => "Verwaltung von Tickets";

		/// <summary>
		/// Prefixes and brackets each column name, then joins them with ToCommaSeparatedString;
		/// prefix "x" gives items such as x.[Id] and x.[Suche].
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => prefix + ".[" + name + "]").ToArray().ToCommaSeparatedString(); }
		#endregion inspection


		#region construction and finding

		/// <summary>
		/// Create an object. The object can then be written to the database using WriteToDatabase.
		/// If this function fails it returns null
		/// </summary> 
		public static VerwaltungVonTickets NewObject()
		{
			return NewObject<VerwaltungVonTickets>();
		}

		/// <summary>
		/// Generates a dictionary for Ids to be used by AttribgueEditorVariable
		/// if an attribute name and a target are given, only objects for this context are selected
		/// </summary>
		public static System.Collections.Generic.IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// The Id is null when the target is not an Object. Objects without an Id are dropped.
			// Each key is the object's ToString plus its technical Id string, and ToDictionary
			// throws ArgumentException if two objects produce the same key.
			int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		///<summary>
		///Find all objects using an own SQL statement with default connection settings
		///</summary>
		public static IList<VerwaltungVonTickets> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<VerwaltungVonTickets>(settings);
		}

		///<summary>
		///With this static function you can use own sql joins/conditions/ etc. and give the result as list of objects
		///</summary>
		public static IList<VerwaltungVonTickets> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most 10 rows, oldest UpdatedOn first, with Id breaking ties. Joins and
			// conditions are inserted verbatim. Because conditions follow 1=1, they must start
			// with a connective such as "and". GetKnownUpToSqlCondition adds the continuation
			// condition for knownUpTo and knownUpToId.
			string statement = $@"select top 10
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

			return ObjectsUsingSql<VerwaltungVonTickets>(statement);
		}

		///<summary>
		///Find object by Id
		///</summary>
		public static VerwaltungVonTickets ObjectById(int? id, DatabaseSettings settings = null)
		{
			// Delegates to the generic lookup with the concrete type; settings null selects the
			// default connection.
			return ObjectById<VerwaltungVonTickets>(id, settings);
		}

		///<summary>
		///Find an object using its Loid with default connection settings
		///</summary>
		public static VerwaltungVonTickets ObjectByLoid(System.Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<VerwaltungVonTickets>(loid, settings);
		}

		///<summary>
		///Find the first object. No guarantee is made on which object is selected, but in tenant and cloud projects it's usually
		///the object for the current configuration.
		///</summary>
		public static VerwaltungVonTickets OwnObject()
		{
			return OwnObject<VerwaltungVonTickets>();
		}
		#endregion construction and finding

		#region selecting

		/// <summary>
		/// Find all objects with the given bool value
		/// </summary>
		public static IList<VerwaltungVonTickets> ObjectsByValue(string columnName, bool? value)
		{
			// The overload is chosen by the static type of value. A bare null literal is ambiguous
			// between these overloads and does not compile without a cast.
			return ObjectsByValue<VerwaltungVonTickets>(columnName, value);
		}

		/// <summary>
		/// Find all objects with the given guid value
		/// </summary>
		public static IList<VerwaltungVonTickets> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<VerwaltungVonTickets>(columnName, value);
		}

		/// <summary>
		/// Find all objects with the given DateTime value
		/// </summary>
		public static IList<VerwaltungVonTickets> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<VerwaltungVonTickets>(columnName, value);
		}

		/// <summary>
		/// Find all objects with the given int value
		/// </summary>
		public static IList<VerwaltungVonTickets> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<VerwaltungVonTickets>(columnName, value);
		}

		/// <summary>
		/// Find all objects with the given decimal? value
		/// </summary>
		public static IList<VerwaltungVonTickets> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<VerwaltungVonTickets>(columnName, value);
		}

		/// <summary>
		/// Find all objects with the given string value
		/// </summary>
		public static IList<VerwaltungVonTickets> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<VerwaltungVonTickets>(columnName, value);
		}

		/// <summary>
		/// Find all objects using the given arbitrary sql condition as where clause.
		/// Make sure to properly quote the arguments.
		/// </summary>
		public static IList<VerwaltungVonTickets> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			// The SQL is passed through unchanged to the generic helper.
			return ObjectsUsingSql<VerwaltungVonTickets>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// The value is cast with as, so a non-string value reaches LikeCondition as null.
			return BuildSelectStatement(typeof(VerwaltungVonTickets), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			// Builds an equality condition on the single named column.
			return BuildSelectStatement(typeof(VerwaltungVonTickets), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(VerwaltungVonTickets), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonTickets), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array; null stays null, so no
			// ordering is passed.
			return BuildSelectStatement(typeof(VerwaltungVonTickets), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonTickets), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(VerwaltungVonTickets), condition, orderByColumns, tableNameInSql);
		}

		#endregion selecting
	}
}
