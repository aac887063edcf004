/*
 * Defines a persistent entity stored in table VerwaltungVonBerechtigungenCore. Its only column of
 * its own is Owner, a User reference held by id, and it also keeps a lazily loaded list of all
 * Privilege objects. The static helpers hide the framework's generic lookups and SQL builders and
 * bind them to the concrete subclass, so callers never supply a type argument. Each instance
 * override calls its base first and then adds Owner handling, covering amend checks, reinit,
 * reading a value dictionary, building UPDATE assignments and parameters, and XML import and
 * export. The administrative methods forward row actions on the Berechtigungen list to an
 * administration interface.
 */
using de.ixvivia.Share.Objects;
using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Opal = de.ixvivia.Charis.Objects;
using Conf = de.ixvivia.Charis.Conf;
using Ifc = de.ixvivia.Charis.Interfaces;
using Utl = de.ixvivia.Charis.Tools;

namespace de.ixvivia.Share.Objects.Objects
{
   public abstract class VerwaltungVonBerechtigungenCoreBase : Opal.Abstract.Object
   {
      #region *** Constants of the class ***

      /// <summary>
      /// Holds the same text as DbTableName below, so both must be changed together.
      /// </summary>
      public readonly static string TableName = "VerwaltungVonBerechtigungenCore";

      /// <summary>
      /// The five framework columns followed by Owner. Owner is the only column this class adds,
      /// and its name must match the "Owner" keys used when reading values, building UPDATE
      /// assignments and adding parameters.
      /// </summary>
      public readonly static string[] ColumnNames = new string[]
      {
         "Id",
         "Loid",
         "CreatedOn",
         "UpdatedOn",
         "SortKey",
         "Owner",
      };

      /// <summary>
      /// Currently holds exactly the same entries as ColumnNames; keep the two lists in step when a
      /// column is added.
      /// </summary>
      public readonly static string[] AllColumnNames = new string[]
      {
         "Id",
         "Loid",
         "CreatedOn",
         "UpdatedOn",
         "SortKey",
         "Owner",
      };

      /// <summary>
      /// Empty because the class owns no composed child objects, which matches the pass-through
      /// composition write and delete overrides.
      /// </summary>
      public readonly static string[] CompositionPropertyNames = new string[]
      {
      };

      public readonly static string IdentifyingAttributeName = "";

      public override string DbTableName => "VerwaltungVonBerechtigungenCore";

      #endregion

      #region *** Automated handling of the class ***

      #region *** Creating, identifying and collecting objects ***

      /// <summary>
      /// Each static member in this region is declared new to hide the generic base version and fix
      /// its type argument to VerwaltungVonBerechtigungenCore, so results come back typed as the
      /// concrete subclass.
      /// </summary>
      public static new VerwaltungVonBerechtigungenCore NewObject()
      {
         return NewObject<VerwaltungVonBerechtigungenCore>();
      }

      /// <summary>
      /// Builds a map from a display key to a database id. With no inverse attribute name it takes
      /// all objects. Otherwise it selects the objects whose named column equals the target's Id; a
      /// target that is not a framework object gives a null id. Objects without an Id are dropped.
      /// For an object with Id 42, the value is 42 and the key is its ToString, a space, then its
      /// technical id text.
      /// </summary>
      public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
      {
         var inverseOpalObject = inverseAttributeTarget as Opal.Abstract.Object;
         int? id = inverseOpalObject?.Id;

         return (string.IsNullOrEmpty(inverseAttributeName)
                 ? AllObjects<VerwaltungVonBerechtigungenCore>()
                 : ObjectsByValue<VerwaltungVonBerechtigungenCore>(inverseAttributeName, id))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id.GetValueOrDefault());
      }

      public static new IList<VerwaltungVonBerechtigungenCore> AllObjects(Conf.DatabaseSettings settings = null)
      {
         return AllObjects<VerwaltungVonBerechtigungenCore>(settings);
      }

      public static new VerwaltungVonBerechtigungenCore ObjectById(int? id, Conf.DatabaseSettings settings = null)
      {
         return ObjectById<VerwaltungVonBerechtigungenCore>(id, settings);
      }

      public static new VerwaltungVonBerechtigungenCore ObjectByLoid(Guid? loid, Conf.DatabaseSettings settings = null)
      {
         return ObjectByLoid<VerwaltungVonBerechtigungenCore>(loid, settings);
      }

      public static new VerwaltungVonBerechtigungenCore OwnObject()
      {
         return OwnObject<VerwaltungVonBerechtigungenCore>();
      }

      /// <summary>
      /// The typed overloads accept a nullable bool, Guid, DateTime, int or decimal, or a string;
      /// each forwards the column name and value unchanged to the generic query.
      /// </summary>
      public static new IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, bool? value)
      {
         return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      public static new IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, Guid? value)
      {
         return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      public static new IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, DateTime? value)
      {
         return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      public static new IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, int? value)
      {
         return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      public static new IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, decimal? value)
      {
         return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      public static new IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, string value)
      {
         return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
      }

      /// <summary>
      /// The caller's SQL text is passed through as is, and the resulting rows are materialised as
      /// this subclass.
      /// </summary>
      public static new IList<VerwaltungVonBerechtigungenCore> ObjectsUsingSql(string sql, Conf.DatabaseSettings settings = null)
      {
         return ObjectsUsingSql<VerwaltungVonBerechtigungenCore>(sql, settings);
      }

      #endregion

      #region *** Working with SQL ***

      /// <summary>
      /// Because of value as string, any value that is not a string, such as an int, reaches the
      /// LIKE condition as null.
      /// </summary>
      public static new string BuildSelectStatementUsingLike(string columnName, object value)
      {
         return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), new Opal.SqlHelper.LikeCondition(columnName, value as string));
      }

      /// <summary>
      /// Builds an equality condition on a single column. Unlike the LIKE variant, the value keeps
      /// its own type.
      /// </summary>
      public static new string BuildSelectStatement(string columnName, object value)
      {
         return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), new Opal.SqlHelper.EqualCondition(new Opal.SqlHelper.EqualColumn(columnName), value));
      }

      /// <summary>
      /// The cast gives the null a type, so overload resolution picks the variant that takes a
      /// single OrderByColumn.
      /// </summary>
      public static new string BuildSelectStatement(Opal.SqlHelper.SqlCondition condition)
      {
         return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, (Opal.SqlHelper.OrderByColumn)null);
      }

      public static new string BuildSelectStatement(Opal.SqlHelper.SqlCondition condition, Opal.SqlHelper.OrderByColumn orderByColumns)
      {
         return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns, null);
      }

      /// <summary>
      /// A single order column is wrapped in a one-element array. A null order column becomes a
      /// null list rather than an array that contains null.
      /// </summary>
      public static new string BuildSelectStatement(Opal.SqlHelper.SqlCondition condition, Opal.SqlHelper.OrderByColumn orderByColumns, string name)
      {
         return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns == null ? null : new Opal.SqlHelper.OrderByColumn[] { orderByColumns }, name);
      }

      public static new string BuildSelectStatement(Opal.SqlHelper.SqlCondition condition, IList<Opal.SqlHelper.OrderByColumn> orderByColumns)
      {
         return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns, null);
      }

      public static new string BuildSelectStatement(Opal.SqlHelper.SqlCondition condition, IList<Opal.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
      {
         return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns, tableNameInSql);
      }

      #endregion

      #endregion

      #region *** Navigating the object structure ***

      #region *** Administrative tasks ***

      /// <summary>
      /// All five administrative actions address the row list by the literal "Berechtigungen", the
      /// same name as the dynamic property below. A null return carries no message.
      /// </summary>
      public virtual string BerechtigungAusBerechtigungenÖffnen(Ifc.IObjectAdministration admin)
      {
         admin.ActivateSelectedRow("Berechtigungen");
         return null;
      }

      public virtual string BerechtigungInBerechtigungenAnlegen(Ifc.IObjectAdministration admin)
      {
         admin.AddRow("Berechtigungen", true);
         return null;
      }

      /// <summary>
      /// The delete is still requested on the admin side, but a German notice is returned that
      /// points to data migration tasks for removing model data in the target databases.
      /// </summary>
      public virtual string BerechtigungAusBerechtigungenLöschen(Ifc.IObjectAdministration admin)
      {
         admin.DeleteSelectedRow("Berechtigungen");
         return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
      }

      public virtual string BerechtigungAusBerechtigungenNachOben(Ifc.IObjectAdministration admin)
      {
         admin.MoveUpSelectedRow("Berechtigungen");
         return null;
      }

      public virtual string BerechtigungAusBerechtigungenNachUnten(Ifc.IObjectAdministration admin)
      {
         admin.MoveDownSelectedRow("Berechtigungen");
         return null;
      }

      #endregion

      #region *** Methods for handling composition objects ***

      /// <summary>
      /// Returns the constant 1 for every instance; nothing in the object's state is consulted.
      /// </summary>
      public int GetCompositionObjectsCount()
      {
         int count = 1;
         return count;
      }

      #endregion

      #region *** Copying an object from another one ***

      /// <summary>
      /// Progress is reported with the source's text before copying, so the observer counts the
      /// object even if the copy then throws. The base copies the framework fields. Owner then
      /// takes the very same User reference, not a copy, and source?.Owner clears Owner when source
      /// is null.
      /// </summary>
      public virtual void DeepCopyFrom(VerwaltungVonBerechtigungenCore source, Utl.ProgressObserver progressObserver = null)
      {
         progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

         // Copy core part from given source
         base.DeepCopyFrom(source);

         // Quiet mode is ended in finally, so an exception during the assignment cannot leave the
         // object in quiet mode.
         StartQuietMode();
         try
         {
            Owner = source?.Owner;
         }
         finally
         {
            StopQuietMode();
         }
      }

      #endregion

      #region *** Loading the complete object structure ***

      /// <summary>
      /// Times the base deep load and logs the duration together with this object's text. The
      /// logging sits in finally, so it also runs when loading fails.
      /// </summary>
      public override void DeepLoad()
      {
         DateTime t0 = DateTime.Now;
         base.DeepLoad();
         StartQuietMode();
         try
         {
            // Normal attributes
            if (!Id.HasValue) { }
            if (!Loid.HasValue) { }
            if (!CreatedOn.HasValue) { }
            if (!UpdatedOn.HasValue) { }
            if (!SortKey.HasValue) { }

            // Reference attributes
            if (Owner == null) { }
         }
         finally
         {
            StopQuietMode();
            Conf.Logging.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), t0, ToString());
         }
      }

      #endregion

      #endregion

      #region *** Constructor and property wrappers for persistent attributes ***

      /// <summary>
      /// Creates the wrapper that holds Owner as a User referenced by id under the column name
      /// "Owner". It must exist before the Owner property is used, since every read and write goes
      /// through it.
      /// </summary>
      protected VerwaltungVonBerechtigungenCoreBase()
         :
         base()
      {
         v_Owner = new Opal.Values.ReferenceByIdValue<User>(this, "Owner", false);
      }

      public User Owner
      {
         get { return v_Owner._Value; }
         // Locks the instance and assigns only when the new value differs by object.Equals, so
         // setting the same User again leaves v_Owner untouched.
         set { lock (this) { if (!object.Equals(v_Owner._Value, value)) v_Owner._Value = value; } }
      }

      /// <summary>
      /// Exposes the value wrapper itself, which the overrides use for amend checks, reinit, quiet
      /// loading and the id written as the Owner parameter.
      /// </summary>
      public Opal.Values.ReferenceByIdValue<User> v_Owner { get; }

      #endregion

      #region *** Dynamic values ***

      /// <summary>
      /// Filled on the first read of Berechtigungen and cleared again by RefreshDynamicValues.
      /// </summary>
      private IList<Privilege> berechtigungen;
      /// <summary>
      /// Loads every Privilege through PrivilegeBase.AllObjects with this object's database
      /// settings, not only privileges tied to this object. The list is reused until a refresh, but
      /// a null result would trigger a new load on each read.
      /// </summary>
      public IList<Privilege> Berechtigungen => berechtigungen ?? (berechtigungen = PrivilegeBase.AllObjects(DbSettings));

      #endregion

      #region *** The necessary override methods ***

      #region *** Change handling ***

      public override void OnAmended()
      {
         base.OnAmended();
      }

      /// <summary>
      /// Reports a change when either the base fields or the Owner reference are amended; Owner is
      /// this class's only persistent value of its own.
      /// </summary>
      public override bool IsAmended()
      {
         if (base.IsAmended()) return true;
         if (v_Owner.IsAmended()) return true;
         return false;
      }

      /// <summary>
      /// Reinitialises the base values first and then the Owner wrapper, covering the same values
      /// that IsAmended checks.
      /// </summary>
      public override void ReinitValues()
      {
         base.ReinitValues();
         v_Owner.Reinit();
      }

      public override void ResetTransientValues()
      {
         base.ResetTransientValues();
      }

      #endregion

      #region *** Writing changed persistent values into database ***

      protected override void WriteSingleValueCompositions()
      {
         base.WriteSingleValueCompositions();
      }

      protected override void DeleteCompositions()
      {
         base.DeleteCompositions();
      }

      #endregion

      #region *** Refreshing dynamic values ***

      /// <summary>
      /// Drops the cached privilege list so that the next read of Berechtigungen queries the
      /// database again.
      /// </summary>
      protected override void RefreshDynamicValues()
      {
         base.RefreshDynamicValues();
         berechtigungen = null;
      }

      #endregion

      #region *** Reading from the database ***

      /// <summary>
      /// Owner is set only when the dictionary has an "Owner" key, so a partial row keeps the
      /// current reference. The value is assigned quietly through the wrapper, not through the
      /// property setter.
      /// </summary>
      protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
      {
         base.UpdateObjectFromPersistentValues(value);

         // Opal Values:
         if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
      }

      #endregion

      #region *** Writing into database ***

      /// <summary>
      /// Adds the "Owner" assignment to the UPDATE. It pairs with the parameter added in
      /// AddUpdateCommandParameters, and both must use the same name.
      /// </summary>
      protected override void AddUpdateAssignments(List<string> assignments)
      {
         base.AddUpdateAssignments(assignments);
         // Opal Values:
         AddUpdateAssignment(assignments, "Owner");
      }

      /// <summary>
      /// The parameter value is v_Owner.Id, the referenced user's id, rather than the User object.
      /// </summary>
      protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
      {
         base.AddUpdateCommandParameters(parameters);
         // Opal Values:
         AddDbParameter(parameters, "Owner", v_Owner.Id);
      }

      #endregion

      #region *** Import and export of XML ***

      /// <summary>
      /// Only child elements named Owner are handled here; every other child name falls to the
      /// default branch and is ignored by this override.
      /// </summary>
      public override void UpdateFromXml(XmlNode node)
      {
         base.UpdateFromXml(node);
         foreach (XmlNode subnode in node.ChildNodes)
         {
            var subNodeValue = subnode.InnerText;
            var subNodeLoid = subnode.Attributes?["Loid"]?.Value;
            switch (subnode.Name)
            {
               // With a non-empty Loid attribute, the User is looked up by Loid and, if none is
               // found, by AsString using the element's text. Without a Loid, Owner is cleared
               // even when the element has text. Guid.Parse throws FormatException for a Loid that
               // is not a GUID. The assignment goes through the Owner setter, not quiet mode.
               case "Owner":
                  Owner = !string.IsNullOrEmpty(subNodeLoid)
                          ? ObjectByValue<User>("Loid", Guid.Parse(subNodeLoid)) ?? ObjectByValue<User>("AsString", subNodeValue)
                          : null;
                  break;
               default:
                  break;
            }
         }
      }

      /// <summary>
      /// Writes Owner and then the privilege list cast to the framework base type. Reading
      /// Berechtigungen here can trigger the database load of all privileges.
      /// </summary>
      public override void WriteXml(System.Xml.XmlWriter writer)
      {
         base.WriteXml(writer);
         writer.WriteElement("Owner", Owner);
         writer.WriteElement("Berechtigungen", Berechtigungen?.Select(x => (Opal.Abstract.Object)x).ToArray());
      }

      #endregion

      #endregion

      public override string EntityName => "Verwaltung von Berechtigungen (Core)";
   }

   /// <summary>
   /// The concrete type named by every static helper above. It adds nothing to the base and serves
   /// as the generic type argument and as the implementer of IVerwaltungVonBerechtigungenCore.
   /// </summary>
   public class VerwaltungVonBerechtigungenCore : VerwaltungVonBerechtigungenCoreBase, IVerwaltungVonBerechtigungenCore
   {
      public VerwaltungVonBerechtigungenCore()
      {
      }
   }
}
