/*
 * Defines a persistent entity stored in table VerwaltungVonSprachenCore. It holds one reference
 * column of its own, Owner, which points to a User by id, and it caches a list of every Language.
 * The static members forward to the framework's generic queries and SQL builders with the concrete
 * subclass as the type, so lookups return typed objects. The lifecycle overrides call the base
 * step first and then extend it with Owner: change detection, reinit, loading from a value
 * dictionary, UPDATE assignments and parameters, and XML exchange. The administrative methods pass
 * row operations on the Sprachen list to an administration interface.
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
   public abstract class VerwaltungVonSprachenCoreBase : Opal.Abstract.Object
   {
      #region *** Constants of the class ***

      /// <summary>
      /// Repeats the value returned by DbTableName below; the two must stay identical.
      /// </summary>
      public readonly static string TableName = "VerwaltungVonSprachenCore";

      /// <summary>
      /// The framework's five standard columns plus Owner. The "Owner" entry must match the keys
      /// used in reading, UPDATE assignment and parameter binding below.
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
      /// Holds the same six names as ColumnNames; a new column has to be added to both lists.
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
      /// Empty since no composed child objects exist, in line with the composition overrides that
      /// only call their base.
      /// </summary>
      public readonly static string[] CompositionPropertyNames = new string[]
      {
      };

      public readonly static string IdentifyingAttributeName = "";

      public override string DbTableName => "VerwaltungVonSprachenCore";

      #endregion

      #region *** Automated handling of the class ***

      #region *** Creating, identifying and collecting objects ***

      /// <summary>
      /// Every static member here hides its base counterpart with new and pins the generic type to
      /// VerwaltungVonSprachenCore, so callers get the concrete class back.
      /// </summary>
      public static new VerwaltungVonSprachenCore NewObject()
      {
         return NewObject<VerwaltungVonSprachenCore>();
      }

      /// <summary>
      /// Returns display keys mapped to ids. A null or empty inverse attribute name selects all
      /// objects. Otherwise it keeps the objects whose given column equals the target's Id, and the
      /// id is null when the target is not a framework object. Objects with no Id are skipped. An
      /// object with Id 7 maps to 7 under a key made of its ToString, a space and its technical id
      /// text.
      /// </summary>
      public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
      {
         var inverseOpalObject = inverseAttributeTarget as Opal.Abstract.Object;
         int? id = inverseOpalObject?.Id;

         return (string.IsNullOrEmpty(inverseAttributeName)
                 ? AllObjects<VerwaltungVonSprachenCore>()
                 : ObjectsByValue<VerwaltungVonSprachenCore>(inverseAttributeName, id))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id.GetValueOrDefault());
      }

      public static new IList<VerwaltungVonSprachenCore> AllObjects(Conf.DatabaseSettings settings = null)
      {
         return AllObjects<VerwaltungVonSprachenCore>(settings);
      }

      public static new VerwaltungVonSprachenCore ObjectById(int? id, Conf.DatabaseSettings settings = null)
      {
         return ObjectById<VerwaltungVonSprachenCore>(id, settings);
      }

      public static new VerwaltungVonSprachenCore ObjectByLoid(Guid? loid, Conf.DatabaseSettings settings = null)
      {
         return ObjectByLoid<VerwaltungVonSprachenCore>(loid, settings);
      }

      public static new VerwaltungVonSprachenCore OwnObject()
      {
         return OwnObject<VerwaltungVonSprachenCore>();
      }

      /// <summary>
      /// One overload per value type, nullable bool, Guid, DateTime, int, decimal or string; each
      /// hands column and value to the generic query unchanged.
      /// </summary>
      public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, bool? value)
      {
         return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
      }

      public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, Guid? value)
      {
         return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
      }

      public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, DateTime? value)
      {
         return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
      }

      public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, int? value)
      {
         return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
      }

      public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, decimal? value)
      {
         return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
      }

      public static new IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, string value)
      {
         return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
      }

      /// <summary>
      /// The SQL is executed as given, and the rows come back as VerwaltungVonSprachenCore objects.
      /// </summary>
      public static new IList<VerwaltungVonSprachenCore> ObjectsUsingSql(string sql, Conf.DatabaseSettings settings = null)
      {
         return ObjectsUsingSql<VerwaltungVonSprachenCore>(sql, settings);
      }

      #endregion

      #region *** Working with SQL ***

      /// <summary>
      /// A non-string value is turned into null by the as-cast before the LIKE condition is built.
      /// </summary>
      public static new string BuildSelectStatementUsingLike(string columnName, object value)
      {
         return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), new Opal.SqlHelper.LikeCondition(columnName, value as string));
      }

      /// <summary>
      /// Builds an equality test on one column and passes the value through with its own type.
      /// </summary>
      public static new string BuildSelectStatement(string columnName, object value)
      {
         return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), new Opal.SqlHelper.EqualCondition(new Opal.SqlHelper.EqualColumn(columnName), value));
      }

      /// <summary>
      /// Casting null to OrderByColumn makes the call resolve to the single-column variant.
      /// </summary>
      public static new string BuildSelectStatement(Opal.SqlHelper.SqlCondition condition)
      {
         return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, (Opal.SqlHelper.OrderByColumn)null);
      }

      public static new string BuildSelectStatement(Opal.SqlHelper.SqlCondition condition, Opal.SqlHelper.OrderByColumn orderByColumns)
      {
         return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns, null);
      }

      /// <summary>
      /// One order column becomes a one-element array; a null column is passed on as a null list,
      /// not as an array holding null.
      /// </summary>
      public static new string BuildSelectStatement(Opal.SqlHelper.SqlCondition condition, Opal.SqlHelper.OrderByColumn orderByColumns, string name)
      {
         return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns == null ? null : new Opal.SqlHelper.OrderByColumn[] { orderByColumns }, name);
      }

      public static new string BuildSelectStatement(Opal.SqlHelper.SqlCondition condition, IList<Opal.SqlHelper.OrderByColumn> orderByColumns)
      {
         return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns, null);
      }

      public static new string BuildSelectStatement(Opal.SqlHelper.SqlCondition condition, IList<Opal.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
      {
         return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns, tableNameInSql);
      }

      #endregion

      #endregion

      #region *** Navigating the object structure ***

      #region *** Administrative tasks ***

      /// <summary>
      /// These five actions refer to the row list by the literal "Sprachen", matching the dynamic
      /// property's name, and return null when there is no message.
      /// </summary>
      public virtual string SpracheAusSprachenÖffnen(Ifc.IObjectAdministration admin)
      {
         admin.ActivateSelectedRow("Sprachen");
         return null;
      }

      public virtual string SpracheInSprachenAnlegen(Ifc.IObjectAdministration admin)
      {
         admin.AddRow("Sprachen", true);
         return null;
      }

      /// <summary>
      /// Asks the admin to delete the selected row and returns a German notice that points to data
      /// migration tasks for deleting model data in the target databases.
      /// </summary>
      public virtual string SpracheAusSprachenLöschen(Ifc.IObjectAdministration admin)
      {
         admin.DeleteSelectedRow("Sprachen");
         return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
      }

      public virtual string SpracheAusSprachenNachOben(Ifc.IObjectAdministration admin)
      {
         admin.MoveUpSelectedRow("Sprachen");
         return null;
      }

      public virtual string SpracheAusSprachenNachUnten(Ifc.IObjectAdministration admin)
      {
         admin.MoveDownSelectedRow("Sprachen");
         return null;
      }

      #endregion

      #region *** Methods for handling composition objects ***

      /// <summary>
      /// Yields 1 no matter which instance it is called on.
      /// </summary>
      public int GetCompositionObjectsCount()
      {
         int count = 1;
         return count;
      }

      #endregion

      #region *** Copying an object from another one ***

      /// <summary>
      /// The observer is notified with the source's text before anything is copied. After the base
      /// copy, Owner is set to the same User instance as in source, and to null when source is
      /// null.
      /// </summary>
      public virtual void DeepCopyFrom(VerwaltungVonSprachenCore source, Utl.ProgressObserver progressObserver = null)
      {
         progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

         // Copy core part from given source
         base.DeepCopyFrom(source);

         // Stopping quiet mode in finally guarantees it ends even if the Owner assignment throws.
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
      /// Records the start time, runs the base deep load and, in finally, logs how long it took
      /// along with this object's text, whether or not loading succeeded.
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
      /// The wrapper for Owner is created here, using the column name "Owner" that all persistence
      /// overrides rely on; the Owner property cannot work before this runs.
      /// </summary>
      protected VerwaltungVonSprachenCoreBase()
         :
         base()
      {
         v_Owner = new Opal.Values.ReferenceByIdValue<User>(this, "Owner", false);
      }

      public User Owner
      {
         get { return v_Owner._Value; }
         // The instance lock guards the compare-and-assign. A value equal by object.Equals is not
         // written, so reassigning the current User has no effect on v_Owner.
         set { lock (this) { if (!object.Equals(v_Owner._Value, value)) v_Owner._Value = value; } }
      }

      /// <summary>
      /// The value wrapper behind Owner, queried for changes, reinitialised, assigned quietly on
      /// load and read for the id written to the database.
      /// </summary>
      public Opal.Values.ReferenceByIdValue<User> v_Owner { get; }

      #endregion

      #region *** Dynamic values ***

      /// <summary>
      /// Cache behind Sprachen; null means it has not been loaded yet or was refreshed.
      /// </summary>
      private IList<Language> sprachen;
      /// <summary>
      /// Fetches all Language objects through LanguageBase.AllObjects with this object's database
      /// settings, unfiltered. The list is kept until RefreshDynamicValues clears it, and a null
      /// result is fetched again on every read.
      /// </summary>
      public IList<Language> Sprachen => sprachen ?? (sprachen = LanguageBase.AllObjects(DbSettings));

      #endregion

      #region *** The necessary override methods ***

      #region *** Change handling ***

      public override void OnAmended()
      {
         base.OnAmended();
      }

      /// <summary>
      /// True if the base reports a change or the Owner wrapper is amended; no other values of this
      /// class are tracked.
      /// </summary>
      public override bool IsAmended()
      {
         if (base.IsAmended()) return true;
         if (v_Owner.IsAmended()) return true;
         return false;
      }

      /// <summary>
      /// Reinitialises the base first, then Owner, covering the same values that IsAmended
      /// inspects.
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
      /// Clearing the cache forces the next access to Sprachen to reload from the database.
      /// </summary>
      protected override void RefreshDynamicValues()
      {
         base.RefreshDynamicValues();
         sprachen = null;
      }

      #endregion

      #region *** Reading from the database ***

      /// <summary>
      /// Owner is touched only when the dictionary contains "Owner", so rows without that key leave
      /// the reference as it was; the wrapper assigns quietly instead of using the setter.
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
      /// Adds the "Owner" UPDATE assignment, which must match by name the parameter added in
      /// AddUpdateCommandParameters.
      /// </summary>
      protected override void AddUpdateAssignments(List<string> assignments)
      {
         base.AddUpdateAssignments(assignments);
         // Opal Values:
         AddUpdateAssignment(assignments, "Owner");
      }

      /// <summary>
      /// Binds the referenced user's id from v_Owner.Id, not the User object, as the Owner
      /// parameter.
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
      /// This override reacts only to child elements named Owner; other children reach the default
      /// branch and are left alone here.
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
               // A non-empty Loid attribute leads to a lookup by Loid, with a fallback to a lookup
               // by AsString on the element text. An empty or missing Loid sets Owner to null. A
               // Loid that is not a valid GUID makes Guid.Parse throw FormatException. The value
               // is set through the normal Owner setter.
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
      /// Emits Owner, then the Sprachen list cast to the framework base type; touching Sprachen may
      /// load every language from the database.
      /// </summary>
      public override void WriteXml(System.Xml.XmlWriter writer)
      {
         base.WriteXml(writer);
         writer.WriteElement("Owner", Owner);
         writer.WriteElement("Sprachen", Sprachen?.Select(x => (Opal.Abstract.Object)x).ToArray());
      }

      #endregion

      #endregion

      public override string EntityName => "Verwaltung von Sprachen (Core)";
   }

   /// <summary>
   /// Concrete subclass with no additions. It serves as the type argument in the static helpers
   /// above and implements IVerwaltungVonSprachenCore.
   /// </summary>
   public class VerwaltungVonSprachenCore : VerwaltungVonSprachenCoreBase, IVerwaltungVonSprachenCore
   {
      public VerwaltungVonSprachenCore()
      {
      }
   }
}
