using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using Humanizer;
using Abstract = de.ixvivia.Charis.Objects.Abstract;
using Conf = de.ixvivia.Charis.Conf;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    /// <summary>
    /// Defines the <see cref="ServerBase" />
    /// </summary>
    public abstract class ServerBase : Abstract.Object
    {
        protected IList<Organisation> erlaubteOrgniasationen;

        /// <summary>
        /// Defines the TableName
        /// </summary>
        public static readonly string TableName = "Server";

        /// <summary>
        /// Defines the ColumnNames
        /// </summary>
        public static readonly string[] ColumnNames =
        {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Hostname", "DnsName", "Ipv4Adresse", "InterneBezeichnung", "Anzeige"
        };

        /// <summary>
        /// Defines the AllColumnNames
        /// </summary>
        public static readonly string[] AllColumnNames =
        {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Hostname", "DnsName", "Ipv4Adresse", "InterneBezeichnung", "Anzeige"
        };

        /// <summary>
        /// Defines the CompositionPropertyNames
        /// </summary>
        public static readonly string[] CompositionPropertyNames =
        {
        };

        /// <summary>
        /// Defines the IdentifyingAttributeName
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Anzeige";

        /// <summary>
        /// The GetErlaubteOrgniasationen
        /// </summary>
        /// <returns>The <see cref="IList{Organisation}"/></returns>
        public abstract IList<Organisation> GetErlaubteOrgniasationen();

        /// <summary>
        /// Gets the ErlaubteOrgniasationen
        /// </summary>
        public IList<Organisation> ErlaubteOrgniasationen
        {
            get
            {
                // Loaded once on first access and then served from this field until
                // RefreshDynamicValues sets it back to null. A null result from
                // GetErlaubteOrgniasationen is not cached, so it is asked for again on the next
                // access.
                return erlaubteOrgniasationen ?? (erlaubteOrgniasationen = GetErlaubteOrgniasationen());
            }
        }

        /// <summary>
        /// Gets or sets the Organisation
        /// </summary>
        public Organisation Organisation
        {
            get
            {
                return v_Organisation._Value;
            }
            set
            {
                // The value holder is only assigned when the organisation really differs, so
                // setting the same reference again does not count as a change. The string
                // properties below assign without this check.
                if (!Equals(v_Organisation._Value, value))
                    v_Organisation._Value = value;
            }
        }

        public ReferenceByIdValue<Organisation> v_Organisation { get; }

        /// <summary>
        /// Gets or sets the Hostname
        /// </summary>
        public string Hostname
        {
            get
            {
                return v_Hostname._Value;
            }
            set
            {
                v_Hostname._Value = value;
            }
        }

        public StringValue v_Hostname { get; }

        /// <summary>
        /// Gets or sets the DnsName
        /// </summary>
        public string DnsName
        {
            get
            {
                return v_DnsName._Value;
            }
            set
            {
                v_DnsName._Value = value;
            }
        }

        public StringValue v_DnsName { get; }

        /// <summary>
        /// Gets or sets the Ipv4Adresse
        /// </summary>
        public string Ipv4Adresse
        {
            get
            {
                return v_Ipv4Adresse._Value;
            }
            set
            {
                v_Ipv4Adresse._Value = value;
            }
        }

        public StringValue v_Ipv4Adresse { get; }

        /// <summary>
        /// Gets or sets the InterneBezeichnung
        /// </summary>
        public string InterneBezeichnung
        {
            get
            {
                return v_InterneBezeichnung._Value;
            }
            set
            {
                v_InterneBezeichnung._Value = value;
            }
        }

        public StringValue v_InterneBezeichnung { get; }

        /// <summary>
        /// Gets or sets the Anzeige
        /// </summary>
        public string Anzeige
        {
            get
            {
                return v_Anzeige._Value;
            }
            set
            {
                v_Anzeige._Value = value;
            }
        }

        public StringValue v_Anzeige { get; }

        public override string DbTableName
        {
            get { return "Server"; }
        }

        /// <summary>
        /// The ToString
        /// </summary>
        /// <returns>The <see cref="string"/></returns>
        public override string ToString()
        {
            // The display name Anzeige, which is also IdentifyingAttributeName, is used as text
            // whenever it is not null. An empty Anzeige still wins over base.ToString.
            if (Anzeige != null) return Anzeige.ToString();
            return base.ToString();
        }

        /// <summary>
        /// The AddObjectFor
        /// </summary>
        /// <param name="attributeName">The attributeName<see cref="string"/></param>
        /// <returns>The <see cref="Abstract.Object"/></returns>
        public override Abstract.Object AddObjectFor(string attributeName)
        {
            // Only ErlaubteOrgniasationen can create a child object, which is a new Organisation.
            // Any other name returns null.
            if (attributeName == "ErlaubteOrgniasationen") return NewObject<Organisation>();
            return null;
        }

        /// <summary>
        /// The GetCompositionObjectsCount
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        public int GetCompositionObjectsCount()
        {
            // Always returns 1, since CompositionPropertyNames is empty and the count never
            // depends on the instance.
            var erg_val = 0;

            erg_val += 1;

            return erg_val;
        }

        /// <summary>
        /// This changes properties of this.
        /// </summary>
        /// <param name="source">The source<see cref="Server"/></param>
        public virtual void DeepCopyFrom(
            Server source,
            ProgressObserver progressObserver = null)
        {
            // The null-conditional reads let a null source go through: every field below is then
            // set to null, after base.DeepCopyFrom has been given null too.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

            // Quiet mode wraps the field assignments, and the finally block ends it even when a
            // setter throws, so the object never stays quiet after this call.
            StartQuietMode();

            try
            {
                Organisation = source?.Organisation;
                Hostname = source?.Hostname;
                DnsName = source?.DnsName;
                Ipv4Adresse = source?.Ipv4Adresse;
                InterneBezeichnung = source?.InterneBezeichnung;
                Anzeige = source?.Anzeige;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// The DeepLoad
        /// </summary>
        public override void DeepLoad()
        {
            var t1 = DateTime.Now;

            base.DeepLoad();

            StartQuietMode();

            try
            {
                // deep load, so that when accessed later, it does not need to hit the DB anymore
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                _ = Organisation;
                _ = Hostname;
                _ = DnsName;
                _ = Ipv4Adresse;
                _ = InterneBezeichnung;
                _ = Anzeige;
            }
            finally
            {
                StopQuietMode();

                // The elapsed time since t1 is logged together with ToString, that is with Anzeige
                // when it is set.
                var currentMethod = MethodInfo.GetCurrentMethod();
                if (currentMethod != null)
                    Log.LogDuration(currentMethod, t1, ToString());
            }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="ServerBase"/> class from being created.
        /// </summary>
        protected ServerBase()
        {
            // The false argument is passed on to the reference holder for Organisation. Each
            // holder is bound to this object and to the name of its property.
            v_Organisation = new ReferenceByIdValue<Organisation>(this, nameof(Organisation), false);
            v_Hostname = new StringValue(this, nameof(Hostname));
            v_DnsName = new StringValue(this, nameof(DnsName));
            v_Ipv4Adresse = new StringValue(this, nameof(Ipv4Adresse));
            v_InterneBezeichnung = new StringValue(this, nameof(InterneBezeichnung));
            v_Anzeige = new StringValue(this, nameof(Anzeige));
        }

        /// <summary>
        /// The OnAmended
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// The IsAmended
        /// </summary>
        /// <returns>The <see cref="bool"/></returns>
        public override bool IsAmended()
        {
            // Reports a change as soon as the base or any one value holder has one, checking them
            // in this order.
            if (base.IsAmended()) return true;
            if (v_Organisation.IsAmended()) return true;
            if (v_Hostname.IsAmended()) return true;
            if (v_DnsName.IsAmended()) return true;
            if (v_Ipv4Adresse.IsAmended()) return true;
            if (v_InterneBezeichnung.IsAmended()) return true;
            if (v_Anzeige.IsAmended()) return true;

            return false;
        }

        /// <summary>
        /// The ReinitValues
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();

            v_Organisation.Reinit();
            v_Hostname.Reinit();
            v_DnsName.Reinit();
            v_Ipv4Adresse.Reinit();
            v_InterneBezeichnung.Reinit();
            v_Anzeige.Reinit();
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
        /// The DeleteCompositions
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <summary>
        /// The RefreshDynamicValues
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();

            // Drops the cached allowed organisations so the next read of ErlaubteOrgniasationen
            // loads them anew.
            erlaubteOrgniasationen = null;
        }

        /// <summary>
        /// The UpdateObjectFromPersistentValues
        /// </summary>
        /// <param name="value">The value<see cref="IDictionary{string, object}"/></param>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);


            // Only keys present in the row are applied, so a partial dictionary leaves the other
            // fields untouched. Assigning quietly is meant to load the stored values without
            // raising change handling.
            if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
            if (value.ContainsKey("Hostname")) v_Hostname.AssignValueQuietly(value["Hostname"], "Hostname");
            if (value.ContainsKey("DnsName")) v_DnsName.AssignValueQuietly(value["DnsName"], "DnsName");
            if (value.ContainsKey("Ipv4Adresse")) v_Ipv4Adresse.AssignValueQuietly(value["Ipv4Adresse"], "Ipv4Adresse");
            if (value.ContainsKey("InterneBezeichnung")) v_InterneBezeichnung.AssignValueQuietly(value["InterneBezeichnung"], "InterneBezeichnung");
            if (value.ContainsKey("Anzeige")) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
        }

        /// <summary>
        /// The AddUpdateAssignments
        /// </summary>
        /// <param name="assignments">The assignments<see cref="List{string}"/></param>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

            // The assignment names here and the parameter names in AddUpdateCommandParameters must
            // stay the same set, since the update statement is built from the first and filled
            // from the second.
            AddUpdateAssignment(assignments, "Organisation");
            AddUpdateAssignment(assignments, "Hostname");
            AddUpdateAssignment(assignments, "DnsName");
            AddUpdateAssignment(assignments, "Ipv4Adresse");
            AddUpdateAssignment(assignments, "InterneBezeichnung");
            AddUpdateAssignment(assignments, "Anzeige");
        }

        /// <summary>
        /// The AddUpdateCommandParameters
        /// </summary>
        /// <param name="parameters">The parameters<see cref="List{DbParameter}"/></param>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

            // Organisation is stored by the Id of the referenced row, taken from the value holder,
            // while the string columns are passed as the property values.
            AddDbParameter(parameters, "Organisation", v_Organisation.Id);
            AddDbParameter(parameters, "Hostname", Hostname);
            AddDbParameter(parameters, "DnsName", DnsName);
            AddDbParameter(parameters, "Ipv4Adresse", Ipv4Adresse);
            AddDbParameter(parameters, "InterneBezeichnung", InterneBezeichnung);
            AddDbParameter(parameters, "Anzeige", Anzeige);
        }

        /// <summary>
        /// Updates this object from the given XML node.
        /// </summary>
        /// <param name="node">The node<see cref="XmlNode"/></param>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();

            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var innerText = childNode.InnerText;
                    var loidAttribute = childNode.Attributes?["Loid"]?.Value;

                    switch (childNode.Name)
                    {
                        case "Loid":
                            // An empty Loid element clears the Loid. The object is written to the
                            // database right away, while later child elements of the same node are
                            // still being applied under quiet mode, so the order of the elements
                            // in the XML decides which values are part of that write.
                            Loid = string.IsNullOrEmpty(innerText) ? (Guid?)null : new Guid(innerText);
                            UpdateObjectInDatabase();
                            break;

                        case "Organisation":
                            // A non-empty Loid attribute is matched first against the allowed
                            // organisations; only if that finds nothing is the element text
                            // matched against their Anzeige. With an empty or missing Loid
                            // attribute the organisation becomes null even when the text names
                            // one. Guid.Parse throws on a Loid attribute that is not a valid GUID,
                            // and the lambda runs once per candidate, so the exception comes only
                            // when the list has entries.
                            Organisation = string.IsNullOrEmpty(loidAttribute) ? null :
                                ErlaubteOrgniasationen?.FirstOrDefault(
                                    x => Equals(Guid.Parse(loidAttribute), x.Loid))
                                ?? ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(x.Anzeige, innerText));
                            break;

                        case "Hostname":
                            Hostname = innerText;
                            break;

                        case "DnsName":
                            DnsName = innerText;
                            break;

                        case "Ipv4Adresse":
                            Ipv4Adresse = innerText;
                            break;

                        case "InterneBezeichnung":
                            InterneBezeichnung = innerText;
                            break;

                        case "Anzeige":
                            Anzeige = innerText;
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }


        }

        /// <summary>
        /// Write this out as XML fragment.
        /// </summary>
        /// <param name="writer">The writer<see cref="XmlWriter"/></param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The allowed organisations are written before the entry's own fields. UpdateFromXml
            // has no case for this element, so reading it back does not restore the list.
            writer.WriteElement("ErlaubteOrgniasationen", ErlaubteOrgniasationen?.Select(x => (Abstract.Object)x).ToArray());
            writer.WriteElement("Organisation", Organisation);
            writer.WriteElement("Hostname", Hostname);
            writer.WriteElement("DnsName", DnsName);
            writer.WriteElement("Ipv4Adresse", Ipv4Adresse);
            writer.WriteElement("InterneBezeichnung", InterneBezeichnung);
            writer.WriteElement("Anzeige", Anzeige);
        }

        /// <summary>
        /// The ToDataObject
        /// </summary>
        /// <returns>The <see cref="DataObjects.Server"/></returns>
        public DataObjects.Server ToDataObject()
        {
            DataObjects.Server result = new DataObjects.Server
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                ErlaubteOrgniasationen = ErlaubteOrgniasationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
            };

            // References are carried as Loid, not Id, and UpdateFromDataObject resolves them back
            // with ObjectByLoid.
            result.Organisation = Organisation?.Loid;
            result.Hostname = Hostname;
            result.DnsName = DnsName;
            result.Ipv4Adresse = Ipv4Adresse;
            result.InterneBezeichnung = InterneBezeichnung;
            result.Anzeige = Anzeige;

            return result;
        }

        /// <summary>
        /// The UpdateFromDataObject
        /// </summary>
        /// <param name="from">The from<see cref="DataObjects.Server"/></param>
        public void UpdateFromDataObject(DataObjects.Server from)
        {
            // Id and SortKey are not taken from the transfer object, so the local values of both
            // stay as they are.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;

            Organisation = ObjectByLoid<Organisation>(from.Organisation);
            Hostname = from.Hostname;
            DnsName = from.DnsName;
            Ipv4Adresse = from.Ipv4Adresse;
            InterneBezeichnung = from.InterneBezeichnung;
            Anzeige = from.Anzeige;
        }

        /// <summary>
        /// Gets the EntityName
        /// </summary>
        public override string EntityName
        {
            get
            {
                return "Server";
            }
        }

        /// <summary>
        /// The GetColumnNamesAsString
        /// </summary>
        /// <param name="prefix">The prefix<see cref="string"/></param>
        /// <returns>The <see cref="string"/></returns>
        public static string GetColumnNamesAsString(string prefix)
        {
            // Produces a bracketed, alias-qualified column list. For prefix "x" it begins "x.[Id]"
            // followed by "x.[Loid]", with the parts joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>
        /// The NewObject
        /// </summary>
        /// <returns>The <see cref="Server"/></returns>
        public static Server NewObject()
        {
            return Abstract.Object.NewObject<Server>();
        }

        /// <summary>
        /// Liefert eine Map mit einem key String, der beim Editieren angezeigt wird
        /// und der Id des Objekts. Optional kann eine Zusatzbedingung mitgegeben werden, indem
        /// ein Attribut (Name) mit einem Zielobjekt angegeben wird, auf das dieses Attribut verweist.
        /// </summary>
        /// <param name="inverseAttributeName">Name eines invers navigierbaren Attributs</param>
        /// <param name="inverseAttributeTarget">Zielobjekt des Attributs</param>
        /// <returns>Map von Anzeigetext auf Id</returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Abstract.Object gives a null id for the filter. Rows without
            // an Id are skipped. The key joins the display text with the technical Id text, so two
            // servers with the same Anzeige still get separate keys.
            var id = (inverseAttributeTarget as Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id))
                .Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// The AllObjects
        /// </summary>
        /// <param name="settings">The settings<see cref="Conf.DatabaseSettings"/></param>
        /// <returns>The <see cref="IList{Server}"/></returns>
        public static IList<Server> AllObjects(Conf.DatabaseSettings settings = null)
        {
            return Abstract.Object.AllObjects<Server>(settings);
        }

        public static IList<Server> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Fetches at most 10 rows per call, ordered by UpdatedOn then Id, so a caller can page
            // through changes by passing the last row's UpdatedOn and Id back as knownUpTo and
            // knownUpToId. The Id tie-breaker keeps rows that share one UpdatedOn in a fixed
            // order. "1=1" lets additionalConditions and the known-up-to condition be appended as
            // text, each of them needing its own leading "and".
            var sql = $@"select top 10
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

            return ObjectsUsingSql(sql);
        }

        /// <summary>
        /// Liefert eine Instanz aus der DB gemäß des gegebenen Schlüssels
        /// </summary>
        /// <param name="id">Schlüssel (Integer)</param>
        /// <param name="settings">Datenbankeinstellungen, optional</param>
        /// <returns>Objektinstanz oder null</returns>
        public static Server ObjectById(int? id, Conf.DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectById<Server>(id, settings);
        }

        /// <summary>
        /// The ObjectByLoid
        /// </summary>
        /// <param name="loid">The loid<see cref="Guid?"/></param>
        /// <param name="settings">The settings<see cref="Conf.DatabaseSettings"/></param>
        /// <returns>The <see cref="Server"/></returns>
        public static Server ObjectByLoid(Guid? loid, Conf.DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectByLoid<Server>(loid, settings);
        }

        /// <summary>
        /// The OwnObject
        /// </summary>
        /// <returns>The <see cref="Server"/></returns>
        public static Server OwnObject()
        {
            return Abstract.Object.OwnObject<Server>();
        }

        /// <summary>
        /// The ObjectsByValue
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/></param>
        /// <param name="value">The value<see cref="bool?"/></param>
        /// <returns>The <see cref="IList{Server}"/></returns>
        public static IList<Server> ObjectsByValue(string columnName, bool? value)
        {
            return Abstract.Object.ObjectsByValue<Server>(columnName, value);
        }

        /// <summary>
        /// The ObjectsByValue
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/></param>
        /// <param name="value">The value<see cref="Guid?"/></param>
        /// <returns>The <see cref="IList{Server}"/></returns>
        public static IList<Server> ObjectsByValue(string columnName, Guid? value)
        {
            return Abstract.Object.ObjectsByValue<Server>(columnName, value);
        }

        /// <summary>
        /// The ObjectsByValue
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/></param>
        /// <param name="value">The value<see cref="DateTime?"/></param>
        /// <returns>The <see cref="IList{Server}"/></returns>
        public static IList<Server> ObjectsByValue(string columnName, DateTime? value)
        {
            return Abstract.Object.ObjectsByValue<Server>(columnName, value);
        }

        /// <summary>
        /// The ObjectsByValue
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/></param>
        /// <param name="value">The value<see cref="int?"/></param>
        /// <returns>The <see cref="IList{Server}"/></returns>
        public static IList<Server> ObjectsByValue(string columnName, int? value)
        {
            return Abstract.Object.ObjectsByValue<Server>(columnName, value);
        }

        /// <summary>
        /// The ObjectsByValue
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/></param>
        /// <param name="value">The value<see cref="decimal?"/></param>
        /// <returns>The <see cref="IList{Server}"/></returns>
        public static IList<Server> ObjectsByValue(string columnName, decimal? value)
        {
            return Abstract.Object.ObjectsByValue<Server>(columnName, value);
        }

        /// <summary>
        /// The ObjectsByValue
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/></param>
        /// <param name="value">The value<see cref="string"/></param>
        /// <returns>The <see cref="IList{Server}"/></returns>
        public static IList<Server> ObjectsByValue(string columnName, string value)
        {
            return Abstract.Object.ObjectsByValue<Server>(columnName, value);
        }

        /// <summary>
        /// The ObjectsUsingSql
        /// </summary>
        /// <param name="sql">The sql<see cref="string"/></param>
        /// <param name="settings">The settings<see cref="Conf.DatabaseSettings"/></param>
        /// <returns>The <see cref="IList{Server}"/></returns>
        public static IList<Server> ObjectsUsingSql(string sql, Conf.DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectsUsingSql<Server>(sql, settings);
        }

        /// <summary>
        /// The BuildSelectStatementUsingLike
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/></param>
        /// <param name="value">The value<see cref="object"/></param>
        /// <returns>The <see cref="string"/></returns>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null for the LIKE condition.
            return BuildSelectStatement(typeof(Server), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// The BuildSelectStatement
        /// </summary>
        /// <param name="columnName">The columnName<see cref="string"/></param>
        /// <param name="value">The value<see cref="object"/></param>
        /// <returns>The <see cref="string"/></returns>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Server), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Baut einen Select-String auf Basis der definierten Spaltennamen und den gegebenen Bedingungen (AND).
        /// </summary>
        /// <param name="condition">Die Bedingungen</param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Server), condition, null);
        }

        /// <summary>
        /// Baut einen Select-String auf Basis der definierten Spaltennamen, der gegebenen Bedingungen (AND) und einer Sortierspalte.
        /// </summary>
        /// <param name="condition">Die Bedingungen</param>
        /// <param name="orderByColumns">Spalten nach denen sortiert werden soll (asc desc)</param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Server), condition, orderByColumns, null);
        }

        /// <summary>
        /// Baut einen Select-String auf Basis der definierten Spaltennamen, der gegebenen Bedingungen (AND) und einer Sortierspalte.
        /// </summary>
        /// <param name="condition">Die Bedingungen</param>
        /// <param name="orderByColumns">Spalten nach denen sortiert werden soll (asc desc)</param>
        /// <param name="name">Name der Tabelle im SQL</param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single sort column is wrapped in a one-element array, and null is passed on as "no
            // ordering".
            return BuildSelectStatement(typeof(Server), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        /// <summary>
        /// Baut einen Select-String auf Basis der definierten Spaltennamen, der gegebenen Bedingungen (AND) und der Sortierspalten.
        /// </summary>
        /// <param name="condition">Die Bedingungen</param>
        /// <param name="orderByColumns">Spalten nach denen sortiert werden soll (asc desc)</param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Server), condition, orderByColumns, null);
        }

        /// <summary>
        /// Baut einen Select-String auf Basis der definierten Spaltennamen und den gegebenen Bedingungen (AND).
        /// </summary>
        /// <param name="condition">Die Bedingungen</param>
        /// <param name="orderByColumns">Spalten nach denen sortiert werden soll (asc desc)</param>
        /// <param name="tableNameInSql">Alias-Name</param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Server), condition, orderByColumns, tableNameInSql);
        }
    }
}
