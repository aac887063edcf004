/*
 * Holds the stored fields of an Ansprechperson record, and its three child collections of phone
 * numbers, addresses and e-mail addresses, and moves them between database rows, XML and other
 * instances. Each scalar property wraps a value object that the constructor binds to a column
 * name. The persistence overrides walk these value objects, in the same attribute order, to load
 * rows, detect changes, build SQL assignments and parameters, and reset state. The child
 * collections are queried lazily by the owner's Id and cached in private fields until
 * RefreshDynamicValues clears them. DeepCopyFrom and UpdateFromXml rebuild or reconcile those
 * children, writing each one to the database with its back-reference pointing here. The static
 * members forward to the generic base helpers with Ansprechperson as the concrete type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Share.Objects;
using de.ixvivia.Share.Objects.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects {
	public abstract class AnsprechpersonBase : Object {
		/// <summary>
		/// Unlike the other setters, this one assigns only when object.Equals reports a different
		/// value, so re-assigning the same Organisation leaves the value object untouched. All
		/// setters lock on this to serialize writes.
		/// </summary>
		public Organisation Organisation {
			get => v_Organisation._Value;
			set {
				lock (this) {
				if (!object.Equals(v_Organisation._Value, value)) v_Organisation._Value = value;
				}
			}
		}
		/// <summary>
		/// The reference is persisted by id: AddUpdateCommandParameters writes v_Organisation.Id
		/// rather than the object itself.
		/// </summary>
		public ReferenceByIdValue<Organisation> v_Organisation { get; }
		
		
		public string Anzeige {
			get => v_Anzeige._Value;
			set { lock (this) { v_Anzeige._Value = value; } }
			
		}
		public StringValue v_Anzeige { get; }

				
		public string Vorname {
			get => v_Vorname._Value;
			set { lock (this) { v_Vorname._Value = value; } }
			
		}
		public StringValue v_Vorname { get; }

				
		public string Nachname {
			get => v_Nachname._Value;
			set { lock (this) { v_Nachname._Value = value; } }
			
		}
		public StringValue v_Nachname { get; }

				
		public string Bezeichnung {
			get => v_Bezeichnung._Value;
			set { lock (this) { v_Bezeichnung._Value = value; } }
			
		}
		public StringValue v_Bezeichnung { get; }

				
		public string Funktion {
			get => v_Funktion._Value;
			set { lock (this) { v_Funktion._Value = value; } }
			
		}
		public StringValue v_Funktion { get; }

				
		public string EMailAdresse {
			get => v_EMailAdresse._Value;
			set { lock (this) { v_EMailAdresse._Value = value; } }
			
		}
		/// <summary>
		/// Although the property is a plain string, it is backed by EmailAddressValue rather than
		/// StringValue. It is a single column, separate from the EMailAdressen child collection.
		/// </summary>
		public EmailAddressValue v_EMailAdresse { get; }

				
		public string Bemerkung {
			get => v_Bemerkung._Value;
			set { lock (this) { v_Bemerkung._Value = value; } }
			
		}
		public StringValue v_Bemerkung { get; }

				
		public string Domäne {
			get => v_Domäne._Value;
			set { lock (this) { v_Domäne._Value = value; } }
			
		}
		public StringValue v_Domäne { get; }

				
		/// <summary>
		/// Nullable, so a row or XML element without a value maps to null rather than false.
		/// </summary>
		public bool? EMailsBeiEmpfangAusblenden {
			get => v_EMailsBeiEmpfangAusblenden._Value;
			set { lock (this) { v_EMailsBeiEmpfangAusblenden._Value = value; } }
			
		}
		public BooleanValue v_EMailsBeiEmpfangAusblenden { get; }

		/// <summary>
		/// A null field means not yet loaded. The first read of Telefonnummern queries the child
		/// rows whose "Ansprechperson" column equals this Id.
		/// </summary>
		private IList<Telefonnummer> telefonnummern;
		public IList<Telefonnummer> Telefonnummern {
			// If the query itself yields null, nothing is cached and every later read queries
			// again.
			get { return telefonnummern ?? (telefonnummern = ObjectsByValue<Telefonnummer>("Ansprechperson", Id, DbSettings)); }
		}

		/// <summary>
		/// Cache for the display text produced by the abstract GetTelefonnummerAnzeige. A null
		/// result is not cached, so the method runs again on the next read. RefreshDynamicValues
		/// resets the cache.
		/// </summary>
		protected string telefonnummerAnzeige;
		public string TelefonnummerAnzeige {
			get {
				if (telefonnummerAnzeige != null)
					return telefonnummerAnzeige;
				telefonnummerAnzeige = GetTelefonnummerAnzeige();
				return telefonnummerAnzeige;
			}
			
		}
		/// <summary>
		/// Same caching scheme as telefonnummerAnzeige, but filled from
		/// GetMobiltelefonnummerAnzeige.
		/// </summary>
		protected string mobiltelefonnummerAnzeige;
		public string MobiltelefonnummerAnzeige {
			get {
				if (mobiltelefonnummerAnzeige != null)
					return mobiltelefonnummerAnzeige;
				mobiltelefonnummerAnzeige = GetMobiltelefonnummerAnzeige();
				return mobiltelefonnummerAnzeige;
			}
			
		}
		public string Titel {
			get => v_Titel._Value;
			set { lock (this) { v_Titel._Value = value; } }
			
		}
		public StringValue v_Titel { get; }

		/// <summary>
		/// Lazily loaded like telefonnummern, with the same "Ansprechperson" column and Id.
		/// </summary>
		private IList<Adresse> adressen;
		public IList<Adresse> Adressen {
			get { return adressen ?? (adressen = ObjectsByValue<Adresse>("Ansprechperson", Id, DbSettings)); }
		}

		/// <summary>
		/// Child objects held in their own table, not the single EMailAdresse column.
		/// </summary>
		private IList<EMailAdresse> eMailAdressen;
		public IList<EMailAdresse> EMailAdressen {
			get { return eMailAdressen ?? (eMailAdressen = ObjectsByValue<EMailAdresse>("Ansprechperson", Id, DbSettings)); }
		}
		/// <summary>
		/// Subclasses inherit the static TableName, so every Ansprechperson type maps to the same
		/// table.
		/// </summary>
		public override string DbTableName { get { return TableName; } }
		
		
		/// <summary>
		/// Falls back to the base text when Anzeige is null. The result appears in KeyIdMap keys,
		/// progress messages and the DeepLoad log.
		/// </summary>
		public override string ToString() { return Anzeige == null ? base.ToString() : Anzeige.ToString(); }
		
		
		
		/// <summary>
		/// Subclasses supply these operations. They take the administration surface and return a
		/// string.
		/// </summary>
		public abstract string AutomatischeErkennung(IObjectAdministration admin);

		public abstract string KommunikationenAnzeigen(IObjectAdministration admin);

		/// <summary>
		/// The row operations below all forward to admin with the grid name "EMailAdressen" or
		/// "Telefonnummern", which matches the composition property names, and return null. They
		/// are virtual so a subclass can replace them.
		/// </summary>
		public virtual string EMailAdresseAusEMailAdressenÖffnen(IObjectAdministration admin) {
			admin.ActivateSelectedRow("EMailAdressen");
			return null;
		}

		public virtual string EMailAdresseInEMailAdressenAnlegen(IObjectAdministration admin) {
			admin.AddRow("EMailAdressen", true);
			return null;
		}

		public virtual string EMailAdresseAusEMailAdressenLöschen(IObjectAdministration admin) {
			admin.DeleteSelectedRow("EMailAdressen");
			return null;
		}

		public virtual string EMailAdresseAusEMailAdressenNachOben(IObjectAdministration admin) {
			admin.MoveUpSelectedRow("EMailAdressen");
			return null;
		}

		public virtual string EMailAdresseAusEMailAdressenNachUnten(IObjectAdministration admin) {
			admin.MoveDownSelectedRow("EMailAdressen");
			return null;
		}

		/// <summary>
		/// Called only through the TelefonnummerAnzeige cache in this class.
		/// </summary>
		public abstract string GetTelefonnummerAnzeige();

		public abstract string GetMobiltelefonnummerAnzeige();

		public virtual string TelefonnummerAusTelefonnummernÖffnen(IObjectAdministration admin) {
			admin.ActivateSelectedRow("Telefonnummern");
			return null;
		}

		public virtual string TelefonnummerInTelefonnummernAnlegen(IObjectAdministration admin) {
			admin.AddRow("Telefonnummern", true);
			return null;
		}

		public virtual string TelefonnummerAusTelefonnummernLöschen(IObjectAdministration admin) {
			admin.DeleteSelectedRow("Telefonnummern");
			return null;
		}

		public virtual string TelefonnummerAusTelefonnummernNachOben(IObjectAdministration admin) {
			admin.MoveUpSelectedRow("Telefonnummern");
			return null;
		}

		public virtual string TelefonnummerAusTelefonnummernNachUnten(IObjectAdministration admin) {
			admin.MoveDownSelectedRow("Telefonnummern");
			return null;
		}

		/// <summary>
		/// Counts this object as 1, then adds each child's own recursive count. For example, two
		/// phone numbers counting 1 each, one address counting 1 and no e-mail addresses give 1 + 2
		/// + 1 + 0 = 4. Reading the three properties triggers their lazy loads.
		/// </summary>
		public int GetCompositionObjectsCount() {
			int sum = 1;
			sum += (Telefonnummern == null) ? 0 : Telefonnummern.Sum(x => x.GetCompositionObjectsCount());
			sum += (Adressen == null) ? 0 : Adressen.Sum(x => x.GetCompositionObjectsCount());
			sum += (EMailAdressen == null) ? 0 : EMailAdressen.Sum(x => x.GetCompositionObjectsCount());
			return sum;
		}

		
		
		#region Operations
		
/// <summary>
/// Because this base class is abstract, the static helpers all create or return the concrete
/// Ansprechperson type.
/// </summary>
public static Ansprechperson NewObject() { return NewObject<Ansprechperson>(); }

/// <summary>
/// Without an inverse attribute name, every object is mapped. Otherwise only objects whose column
/// equals the target's Id are mapped, and that Id is null when the target is not an Object. Objects
/// without an Id are dropped. Each key joins ToString with the technical id text, so two persons
/// with the same Anzeige still get distinct keys.
/// </summary>
public static IDictionary<string,int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
var at = (inverseAttributeTarget as Object);
return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Ansprechperson>() : ObjectsByValue<Ansprechperson>(inverseAttributeName,at?.Id)).Where(x=>x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",x=>x.Id.GetValueOrDefault()); }

public static IList<Ansprechperson> AllObjects(DatabaseSettings settings = null) { return AllObjects<Ansprechperson>(settings); }

public static Ansprechperson ObjectById(int? id, DatabaseSettings settings = null) { return ObjectById<Ansprechperson>(id, settings); }

public static Ansprechperson ObjectByLoid(Guid? loid, DatabaseSettings settings = null) { return ObjectByLoid<Ansprechperson>(loid, settings); }

public static Ansprechperson OwnObject() { return OwnObject<Ansprechperson>(); }


/// <summary>
/// The typed overloads let the caller's value type choose the matching generic lookup.
/// </summary>
public static IList<Ansprechperson> ObjectsByValue(string columnName, bool? value) { return ObjectsByValue<Ansprechperson>(columnName, value); }

public static IList<Ansprechperson> ObjectsByValue(string columnName, Guid? value) { return ObjectsByValue<Ansprechperson>(columnName, value); }

public static IList<Ansprechperson> ObjectsByValue(string columnName, DateTime? value) { return ObjectsByValue<Ansprechperson>(columnName, value); }

public static IList<Ansprechperson> ObjectsByValue(string columnName, int? value) { return ObjectsByValue<Ansprechperson>(columnName, value); }

public static IList<Ansprechperson> ObjectsByValue(string columnName, decimal? value) { return ObjectsByValue<Ansprechperson>(columnName, value); }

public static IList<Ansprechperson> ObjectsByValue(string columnName, string value) { return ObjectsByValue<Ansprechperson>(columnName, value); }

public static IList<Ansprechperson> ObjectsUsingSql(string sql, DatabaseSettings settings = null) { return ObjectsUsingSql<Ansprechperson>(sql, settings); }

/// <summary>
/// The value goes through "as string", so a non-string value reaches LikeCondition as null.
/// </summary>
public static string BuildSelectStatementUsingLike(string columnName, object value) { return BuildSelectStatement(typeof(Ansprechperson), new LikeCondition(columnName, value as string)); }

public static string BuildSelectStatement(string columnName, object value) { return BuildSelectStatement(typeof(Ansprechperson), new EqualCondition(new EqualColumn(columnName), value)); }


/// <summary>
/// Casting null to OrderByColumn selects the single-column overload instead of the list overload.
/// </summary>
public static string BuildSelectStatement(SqlCondition condition) { return BuildSelectStatement(typeof(Ansprechperson), condition, (OrderByColumn)null); }

public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) { return BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, null); }

/// <summary>
/// A single sort column is wrapped in a one-element array, and a null column stays null rather than
/// becoming an empty array.
/// </summary>
public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) { return BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name); }

public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) { return BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, null); }

public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) { return BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, tableNameInSql); }
#endregion
		#region Metadata
		/// <summary>
		/// Besides naming the table, this value is passed to NewComposition and CompositionByValue
		/// as the owning table of every child created or matched here.
		/// </summary>
		public static readonly string TableName = "Ansprechperson";

		/// <summary>
		/// Both arrays list the same 16 names: the five base columns, then the eleven attributes in
		/// the order the constructor creates their value objects. The child collections are not
		/// columns.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Anzeige", "Vorname", "Nachname", "Bezeichnung", "Funktion", "EMailAdresse", "Bemerkung", "Domäne", "EMailsBeiEmpfangAusblenden", "Titel" };
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Anzeige", "Vorname", "Nachname", "Bezeichnung", "Funktion", "EMailAdresse", "Bemerkung", "Domäne", "EMailsBeiEmpfangAusblenden", "Titel" };
		/// <summary>
		/// These match the three lazily loaded collection properties and the grid names used by the
		/// row operations.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = { "Telefonnummern", "Adressen", "EMailAdressen" };

		/// <summary>
		/// Each value object receives this owner and its column name. That name must equal the keys
		/// used in UpdateObjectFromPersistentValues, AddUpdateAssignments and
		/// AddUpdateCommandParameters. Creating them here means the get-only v_ properties are set
		/// before any accessor runs.
		/// </summary>
		protected AnsprechpersonBase() {
			v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
			v_Anzeige = new StringValue(this, "Anzeige");
			v_Vorname = new StringValue(this, "Vorname");
			v_Nachname = new StringValue(this, "Nachname");
			v_Bezeichnung = new StringValue(this, "Bezeichnung");
			v_Funktion = new StringValue(this, "Funktion");
			v_EMailAdresse = new EmailAddressValue(this, "EMailAdresse");
			v_Bemerkung = new StringValue(this, "Bemerkung");
			v_Domäne = new StringValue(this, "Domäne");
			v_EMailsBeiEmpfangAusblenden = new BooleanValue(this, "EMailsBeiEmpfangAusblenden");
			v_Titel = new StringValue(this, "Titel");
		}

		/// <summary>
		/// The same attribute drives ToString and the fallback Organisation lookup by "Anzeige" in
		/// UpdateFromXml.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Anzeige";
		#endregion
		#region Copying and deletion
		
		
		/// <summary>
		/// Reports progress once for this object. Each copied child reports again, because it
		/// receives the same observer. Organisation is not among the copied attributes. With a null
		/// source, the ?. reads set every attribute to null, and the Copy methods return at once,
		/// so the existing children are deleted with nothing put in their place. StopQuietMode sits
		/// in finally, so quiet mode ends even if a copy throws.
		/// </summary>
		public virtual void DeepCopyFrom(Ansprechperson source, ProgressObserver progressObserver = null) {
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try {
				Anzeige = source?.Anzeige;
				Vorname = source?.Vorname;
				Nachname = source?.Nachname;
				Bezeichnung = source?.Bezeichnung;
				Funktion = source?.Funktion;
				EMailAdresse = source?.EMailAdresse;
				Bemerkung = source?.Bemerkung;
				Domäne = source?.Domäne;
				EMailsBeiEmpfangAusblenden = source?.EMailsBeiEmpfangAusblenden;
				Titel = source?.Titel;
				// For each collection, the current children are deleted from the database before
				// the copies are written, so the result holds only the source's children.
				DeleteAllTelefonnummern();
				CopyTelefonnummernFrom(source?.Telefonnummern, progressObserver);
				DeleteAllAdressen();
				CopyAdressenFrom(source?.Adressen, progressObserver);
				DeleteAllEMailAdressen();
				CopyEMailAdressenFrom(source?.EMailAdressen, progressObserver);
			} finally {
				StopQuietMode();
			}
		}


			/// <summary>
			/// Walks the lazily loaded list and deletes each child's row. A null collection is
			/// skipped.
			/// </summary>
			public void DeleteAllTelefonnummern() {
				if (Telefonnummern == null) return;
				foreach(var x in Telefonnummern) {
					x.DeleteInDatabase();
				}
			}
			public void DeleteAllAdressen() {
				if (Adressen == null) return;
				foreach(var x in Adressen) {
					x.DeleteInDatabase();
				}
			}
			public void DeleteAllEMailAdressen() {
				if (EMailAdressen == null) return;
				foreach(var x in EMailAdressen) {
					x.DeleteInDatabase();
				}
			}
			/// <summary>
			/// Each source child becomes a new composition owned by TableName and is deep-copied.
			/// The child's Ansprechperson is then set to this object, after the copy so that this
			/// owner replaces whatever the copy assigned. Each child is written to the database
			/// immediately. "this as Ansprechperson" yields null if the instance is not an
			/// Ansprechperson.
			/// </summary>
			public void CopyTelefonnummernFrom(IList<Telefonnummer> sourceComps, ProgressObserver progressObserver = null) {
				if (sourceComps == null) return;
				foreach(var x in sourceComps) {
					var e = NewComposition<Telefonnummer>(TableName);
					e.DeepCopyFrom(x, progressObserver);
					e.Ansprechperson=this as Ansprechperson;
					e.WriteToDatabase(true);
				}
			}
			/// <summary>
			/// Same sequence as CopyTelefonnummernFrom, for Adresse children.
			/// </summary>
			public void CopyAdressenFrom(IList<Adresse> sourceComps, ProgressObserver progressObserver = null) {
				if (sourceComps == null) return;
				foreach(var x in sourceComps) {
					var e = NewComposition<Adresse>(TableName);
					e.DeepCopyFrom(x, progressObserver);
					e.Ansprechperson=this as Ansprechperson;
					e.WriteToDatabase(true);
				}
			}
			/// <summary>
			/// Same sequence as CopyTelefonnummernFrom, for EMailAdresse children.
			/// </summary>
			public void CopyEMailAdressenFrom(IList<EMailAdresse> sourceComps, ProgressObserver progressObserver = null) {
				if (sourceComps == null) return;
				foreach(var x in sourceComps) {
					var e = NewComposition<EMailAdresse>(TableName);
					e.DeepCopyFrom(x, progressObserver);
					e.Ansprechperson=this as Ansprechperson;
					e.WriteToDatabase(true);
				}
			}
				#endregion
		#region Single value accessors
		
		#endregion
		#region Single value compositions

		
		#endregion
		#region XML Serialziation

		

		/// <summary>
		/// After the base fields, each child element is dispatched by name, using its inner text as
		/// the value. Unknown element names fall through the switch, and attributes missing from
		/// the XML keep their current values.
		/// </summary>
		public override void UpdateFromXml(XmlNode node) {
			base.UpdateFromXml(node);
				foreach(XmlNode childNode in node.ChildNodes) {
					var value = childNode.InnerText;
					var loid = childNode.Attributes?["Loid"]?.Value;
					 switch(childNode.Name) {
					case "Organisation":
						// With a non-empty Loid attribute, the Organisation is looked up by Loid,
						// falling back to a match on the element text against "Anzeige". Without a
						// Loid, the reference is cleared. Guid.Parse throws on a malformed Loid.
						Organisation = !String.IsNullOrEmpty(loid) ? (ObjectByValue<Organisation>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Organisation>("Anzeige", value)) : null;
						break;
					case "Anzeige":
						Anzeige = value;
						break;
					case "Vorname":
						Vorname = value;
						break;
					case "Nachname":
						Nachname = value;
						break;
					case "Bezeichnung":
						Bezeichnung = value;
						break;
					case "Funktion":
						Funktion = value;
						break;
					case "EMailAdresse":
						EMailAdresse = value;
						break;
					case "Bemerkung":
						Bemerkung = value;
						break;
					case "Domäne":
						Domäne = value;
						break;
					case "EMailsBeiEmpfangAusblenden":
						// Empty text gives null. Otherwise Boolean.Parse accepts "true" or "false"
						// in any letter case and throws on anything else, such as "1".
						EMailsBeiEmpfangAusblenden = !string.IsNullOrEmpty(value) ? Boolean.Parse(value) : (bool?)null;
						break;
					case "Telefonnummern":
						// A snapshot of the current children. Each child matched from the XML is
						// removed from it, and whatever is left is deleted afterwards. So the XML
						// list acts as a full replacement: with existing A, B and C, and XML
						// listing A and D, A is updated, D is created, and B and C are deleted.
						var x0 = Telefonnummern.Cast<Object>().ToList();
						foreach (XmlNode x in childNode.ChildNodes) {
							var loid0 = x.GetChildNodeValue("Loid");
							var asString0 = x.GetChildNodeValue("AsString");
							// Matching goes by Loid, then by the AsString text, and otherwise
							// creates a new entry. A child without a Loid skips the Loid match;
							// Guid.Parse throws on a malformed one.
							var composition0 = (string.IsNullOrEmpty(loid0) ? null : CompositionByValue<Telefonnummer>(TableName, "Loid", Guid.Parse(loid0))) ?? CompositionByValue<Telefonnummer>(TableName, "AsString", asString0) ?? NewComposition<Telefonnummer>(TableName);
							// For a freshly created composition, Remove finds nothing and the
							// snapshot is unchanged.
							x0.Remove(composition0);
							composition0.UpdateFromXml(x);
							// The back-reference is set after UpdateFromXml, so this owner wins
							// over any owner named in the child's XML. The child is then written
							// at once.
							composition0.Ansprechperson=this as Ansprechperson;
							composition0.WriteToDatabase(true);
						}
						// Leftovers are children of the previous state that matched no XML entry.
						foreach (var x in x0) { x.DeleteInDatabase(); }
						break;
					case "Titel":
						Titel = value;
						break;
					case "Adressen":
						// Same reconcile-and-delete pattern as Telefonnummern, applied to
						// Adressen.
						var x1 = Adressen.Cast<Object>().ToList();
						foreach (XmlNode x in childNode.ChildNodes) {
							var loid0 = x.GetChildNodeValue("Loid");
							var asString0 = x.GetChildNodeValue("AsString");
							var composition0 = (string.IsNullOrEmpty(loid0) ? null : CompositionByValue<Adresse>(TableName, "Loid", Guid.Parse(loid0))) ?? CompositionByValue<Adresse>(TableName, "AsString", asString0) ?? NewComposition<Adresse>(TableName);
							x1.Remove(composition0);
							composition0.UpdateFromXml(x);
							composition0.Ansprechperson=this as Ansprechperson;
							composition0.WriteToDatabase(true);
						}
						foreach (var x in x1) { x.DeleteInDatabase(); }
						break;
					case "EMailAdressen":
						// Same reconcile-and-delete pattern, applied to EMailAdressen.
						var x2 = EMailAdressen.Cast<Object>().ToList();
						foreach (XmlNode x in childNode.ChildNodes) {
							var loid0 = x.GetChildNodeValue("Loid");
							var asString0 = x.GetChildNodeValue("AsString");
							var composition0 = (string.IsNullOrEmpty(loid0) ? null : CompositionByValue<EMailAdresse>(TableName, "Loid", Guid.Parse(loid0))) ?? CompositionByValue<EMailAdresse>(TableName, "AsString", asString0) ?? NewComposition<EMailAdresse>(TableName);
							x2.Remove(composition0);
							composition0.UpdateFromXml(x);
							composition0.Ansprechperson=this as Ansprechperson;
							composition0.WriteToDatabase(true);
						}
						foreach (var x in x2) { x.DeleteInDatabase(); }
						break;
			 }

		}
		}


		/// <summary>
		/// Elements are written in attribute order, with the collections nested through
		/// IncludeElement. TelefonnummerAnzeige and MobiltelefonnummerAnzeige are written, but
		/// UpdateFromXml has no case for them, so they are ignored when read back.
		/// </summary>
		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);
			writer.WriteElement("Organisation", this.Organisation);
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("Vorname", Vorname);
			writer.WriteElement("Nachname", Nachname);
			writer.WriteElement("Bezeichnung", Bezeichnung);
			writer.WriteElement("Funktion", Funktion);
			writer.WriteElement("EMailAdresse", EMailAdresse);
			writer.WriteElement("Bemerkung", Bemerkung);
			writer.WriteElement("Domäne", Domäne);
			writer.WriteElement("EMailsBeiEmpfangAusblenden", EMailsBeiEmpfangAusblenden);
			// The ?. passes a null array when the collection is null. Reading the property also
			// triggers its lazy load.
			writer.IncludeElement("Telefonnummern", Telefonnummern?.Select(x=>(Object)x).ToArray());
			// Reading these fills the display-text caches through the abstract getters.
			writer.WriteElement("TelefonnummerAnzeige", TelefonnummerAnzeige);
			writer.WriteElement("MobiltelefonnummerAnzeige", MobiltelefonnummerAnzeige);
			writer.WriteElement("Titel", Titel);
			writer.IncludeElement("Adressen", Adressen?.Select(x=>(Object)x).ToArray());
			writer.IncludeElement("EMailAdressen", EMailAdressen?.Select(x=>(Object)x).ToArray());
		}

		#endregion
		#region XML Serialziation helper methods

		#endregion
		#region Summary Appendices
		#endregion
		#region Miscellaneous

		/// <summary>
		/// Same text as TableName.
		/// </summary>
		public override string EntityName { get { return "Ansprechperson"; } }
		#endregion
		#region Transient values
		#endregion
		#region Persistence
		protected override void WriteSingleValueCompositions() {
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// Delete compositions from the database. Meant to be overridden in generated subclasses.
		/// </summary>
		protected override void DeleteCompositions() {
			base.DeleteCompositions();
			// Reading each property loads its children if they are not yet cached, so the children
			// are deleted even when this object never touched them.
			if (Telefonnummern != null) {
				foreach (var x in Telefonnummern) x.DeleteInDatabase();
			}
			if (Adressen != null) {
				foreach (var x in Adressen) x.DeleteInDatabase();
			}
			if (EMailAdressen != null) {
				foreach (var x in EMailAdressen) x.DeleteInDatabase();
			}
		}

		/// <summary>
		/// Only keys present in the dictionary are assigned, so a partial row leaves the other
		/// attributes unchanged. The keys are the column names given to the value objects.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
			if (value.ContainsKey("Anzeige")) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
			if (value.ContainsKey("Vorname")) v_Vorname.AssignValueQuietly(value["Vorname"], "Vorname");
			if (value.ContainsKey("Nachname")) v_Nachname.AssignValueQuietly(value["Nachname"], "Nachname");
			if (value.ContainsKey("Bezeichnung")) v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
			if (value.ContainsKey("Funktion")) v_Funktion.AssignValueQuietly(value["Funktion"], "Funktion");
			if (value.ContainsKey("EMailAdresse")) v_EMailAdresse.AssignValueQuietly(value["EMailAdresse"], "EMailAdresse");
			if (value.ContainsKey("Bemerkung")) v_Bemerkung.AssignValueQuietly(value["Bemerkung"], "Bemerkung");
			if (value.ContainsKey("Domäne")) v_Domäne.AssignValueQuietly(value["Domäne"], "Domäne");
			if (value.ContainsKey("EMailsBeiEmpfangAusblenden")) v_EMailsBeiEmpfangAusblenden.AssignValueQuietly(value["EMailsBeiEmpfangAusblenden"], "EMailsBeiEmpfangAusblenden");
			if (value.ContainsKey("Titel")) v_Titel.AssignValueQuietly(value["Titel"], "Titel");
		}

		/// <summary>
		/// Called in order to determine whether this object has been amended and needs to be updated prior to committing the transaction. Overridden in generated subclasses.
		/// </summary>
		public override void OnAmended() {
			base.OnAmended();
			// The amendment check is passed on to the referenced Organisation when one is set.
			Organisation?.OnAmended();
		}

		/// <summary>
		/// Check whether any of the value types defined in this instance (either base or generated subclass)  has been amended and needs persisting
		/// </summary>
		/// <returns><c>true</c> if any value is amended, else <c>false</c></returns>
		public override bool IsAmended() {
			if (base.IsAmended()) return true;
			// Returns at the first amended value, so the order of the checks affects only the work
			// done, not the result.
			if (v_Organisation.IsAmended()) return true;
			if (v_Anzeige.IsAmended()) return true;
			if (v_Vorname.IsAmended()) return true;
			if (v_Nachname.IsAmended()) return true;
			if (v_Bezeichnung.IsAmended()) return true;
			if (v_Funktion.IsAmended()) return true;
			if (v_EMailAdresse.IsAmended()) return true;
			if (v_Bemerkung.IsAmended()) return true;
			if (v_Domäne.IsAmended()) return true;
			if (v_EMailsBeiEmpfangAusblenden.IsAmended()) return true;
			if (v_Titel.IsAmended()) return true;
			return false;
		}

		/// <summary>
		/// Re-initialize all amended values after database changes have been written. Overridden in generated subclasses.
		/// </summary>
		public override void ReinitValues() {
			base.ReinitValues();
			// Only the scalar value objects are reset. The child collections are persisted through
			// their own objects.
			v_Organisation.Reinit();
			v_Anzeige.Reinit();
			v_Vorname.Reinit();
			v_Nachname.Reinit();
			v_Bezeichnung.Reinit();
			v_Funktion.Reinit();
			v_EMailAdresse.Reinit();
			v_Bemerkung.Reinit();
			v_Domäne.Reinit();
			v_EMailsBeiEmpfangAusblenden.Reinit();
			v_Titel.Reinit();
		}

		public override void ResetTransientValues() {
			base.ResetTransientValues();
		}
		/// <summary>
		/// Reset cached object collections.
		/// </summary>
		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
			// Clearing the caches makes the next read of each property query or compute again. The
			// referenced Organisation is refreshed as well.
			telefonnummern = null;
			telefonnummerAnzeige = null;
			mobiltelefonnummerAnzeige = null;
			adressen = null;
			eMailAdressen = null;
			this.Organisation?.Refresh();
		}



		/// <summary>
		/// Assign value to corresponding assignment for use in SQL insert and update statements.
		/// </summary>
		/// <param name="assignments">Assignments to which the attribute value assignment is added</param>
		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			// Each name must match a parameter added in AddUpdateCommandParameters, and the two
			// methods list the attributes in the same order.
			AddUpdateAssignment(assignments, "Organisation");
			AddUpdateAssignment(assignments, "Anzeige");
			AddUpdateAssignment(assignments, "Vorname");
			AddUpdateAssignment(assignments, "Nachname");
			AddUpdateAssignment(assignments, "Bezeichnung");
			AddUpdateAssignment(assignments, "Funktion");
			AddUpdateAssignment(assignments, "EMailAdresse");
			AddUpdateAssignment(assignments, "Bemerkung");
			AddUpdateAssignment(assignments, "Domäne");
			AddUpdateAssignment(assignments, "EMailsBeiEmpfangAusblenden");
			AddUpdateAssignment(assignments, "Titel");
		}

		/// <summary>
		/// Assign value to corresponding parameter for use in SQL insert and update statements. The name of the parameter must be @&lt;attribute name&gt; in the assignment.
		/// </summary>
		/// <param name="parameters">Parameters to which the attribute value assignment is added</param>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			// The reference is stored as the id held by the value object. The other parameters
			// take the property values, so a null string or bool? is passed as null.
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
			AddDbParameter(parameters, "Anzeige", Anzeige);
			AddDbParameter(parameters, "Vorname", Vorname);
			AddDbParameter(parameters, "Nachname", Nachname);
			AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
			AddDbParameter(parameters, "Funktion", Funktion);
			AddDbParameter(parameters, "EMailAdresse", EMailAdresse);
			AddDbParameter(parameters, "Bemerkung", Bemerkung);
			AddDbParameter(parameters, "Domäne", Domäne);
			AddDbParameter(parameters, "EMailsBeiEmpfangAusblenden", EMailsBeiEmpfangAusblenden);
			AddDbParameter(parameters, "Titel", Titel);
		}
		#endregion
		#region Weblication
		
		/// <summary>
		/// Deep prefetch properties during time logging
		/// </summary>
		public override void DeepLoad() {
			// The start time is taken before base.DeepLoad, so the logged duration covers the base
			// load, this object and all children.
			var before = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try {
				// Each read is there to force the property to load. The locals are not used
				// afterwards.
				var f0 = Id;
				var f1 = Loid;
				var f2 = CreatedOn;
				var f3 = UpdatedOn;
				var f4 = SortKey;
				var f5 = Organisation;
				var f6 = Anzeige;
				var f7 = Vorname;
				var f8 = Nachname;
				var f9 = Bezeichnung;
				var f10 = Funktion;
				var f11 = EMailAdresse;
				var f12 = Bemerkung;
				var f13 = Domäne;
				var f14 = EMailsBeiEmpfangAusblenden;
				var f15 = Titel;
				// Recurses into every child, which first loads the three lazy lists.
				foreach(var x in Telefonnummern) { x.DeepLoad(); }
				foreach(var x in Adressen) { x.DeepLoad(); }
				foreach(var x in EMailAdressen) { x.DeepLoad(); }
			} finally {
				StopQuietMode();
				// Logging sits in finally, so the duration is recorded even when a load throws.
				Logging.LogDuration(MethodBase.GetCurrentMethod(), before, ToString());
			}
		}
		#endregion
	}
}
