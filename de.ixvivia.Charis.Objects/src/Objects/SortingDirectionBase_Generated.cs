// AUTOMATICALLY GENERATED - EDITS WILL BE DISCARDED

using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract partial class SortingDirectionBase
    {
        #region Static Props and Methods

        /// <summary>
        /// Must match DbTableName, because the SQL built in AllObjects uses this name.
        /// </summary>
        public static readonly string TableName = "SortingDirection";
        /// <summary>
        /// The order here sets the select-list order in GetColumnNamesAsString and must match the
        /// columns that the materialising code reads.
        /// </summary>
        public static readonly string[] ColumnNames = new [] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Name",
        };

        public static readonly string[] AllColumnNames = new [] {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Name",
        };

        /// <summary>
        /// Empty: this type has no composition properties, which is why the composition overrides
        /// only call base.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = {
        };

        /// <summary>
        /// Die Namen der Eigenschaften, deren Belegung "identifizierend" bzw. eindeutig bestimmend für die Identität des Objekts ist.
        /// Ist in einem Kontext ein Objekt zu identifizieren, für das noch keinerlei Datenbank-Id vergeben ist, bevor es diesen Kontext verlässt, ist der Wert der Eigenschaften aus dieser Kombination
        /// von verbindlicher Bedeutung zur Identifikation. In anderen Kontexten kann zu diesem Zweck auch eine Loid (oder der Name, falls einer vergeben ist) verwendet werden.
        /// Die hier gegebene Abfolge der Felder ist von entscheidender Bedeutung zur Accuratesse der Identifikation, alle beteiligten Anwendungen müssen an dieser Stelle gleich vorgehen. 
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Name";

        /// <summary>
        /// For prefix "x" the items are x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn],
        /// x.[SortKey], x.[Name], joined by ToCommaSeparatedString. The prefix is inserted
        /// verbatim.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select (name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

        public static SortingDirection NewObject()
        {
            return NewObject<SortingDirection>();
        }

        /// <summary>
        /// Liefert die realen Werte aller Schlüsselwerte als Dictionary,wobei als Dictionary Key die "caption" des Schlüssels verwendet wird,
        /// die auch sprechende Objekte in ihrer ToString(=caption)-Implementierung zurückliefern.
        /// Sollen nur Schlüssel auf Objekte genutzt werden, auf welche ein bestimmtes Objekt verweist, ist dessen inverseAttributeName zu übergeben
        /// und zugleich dessen Wert inverseAttributeTarget zu setzen.
        /// Z.B. Um alle Behandlers die auf Patient Müller zeigen zu ermitteln rufe behandlerService.vp_Patient_Behandlers.KeyIdMap("Patient", mueller) auf.
        /// Bei zusammengesetzten Schlüsseln muss der Wert der "führenden" Komponente angegeben werden.
        /// Diese Methode wird von der Anwendung im GUI-Layer genutzt, z.B. um Dropdownboxen zu belegen.
        /// Welche Schlüssel herangezogen werden und wie der zusammengesetze Schlüssel aufgebaut wird, ist Gegenstand der Metadaten-Anforderungsdefinition (MAD).
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Abstract.Object, or one without an Id, makes the filter
            // value null.
            var backreferencedObject = inverseAttributeTarget as Abstract.Object;
            int? backreferenceId = backreferencedObject?.Id;
            // Objects without an Id are dropped. Each key is the caption followed by the technical
            // Id text, so two entries with the same Name still get different keys. ToDictionary
            // throws if two keys are still equal.
            return
                (from sortingDirection in string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, backreferenceId)
                 where (sortingDirection.Id.HasValue)
                 select sortingDirection).ToDictionary(x => $"{x.ToString()} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Liefert alle Exemplare dieses Typs
        /// </summary>
        public static IList<SortingDirection> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<SortingDirection>(settings);
        }

        /// <summary>
        /// Liefert alle Exemplare dieses Typs, die aufgrund der Parameter bekannt und sichtbar sind.
        /// 1) (knownUpTo==null)->es erfolgt keine Einschränkung und es wird 2) angewandt.
        /// 2) angewandt und zusätzlich KnownUpTo muss != null sein und es muss ein KnownUpToId != null vorhanden sein und es werden diejenigen Objekte zurückgeliefert, welche bekannt sind, also diejenigen deren UpdatedOn-Datum kleiner als KnownUpTo ist oder den gleichen Zeitstempel haben wie KnownUpTo, aber nicht größer als KnownUpToId sind.
        /// </summary>
        public static IList<SortingDirection> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows, ordered by UpdatedOn and then Id. Together with knownUpTo
            // and knownUpToId, this order lets the next call continue after the last row it
            // returned. additionalJoins and additionalConditions are pasted into the text
            // unchanged, so conditions must begin with their own "and". Null or empty arguments
            // leave only blank lines.
            var statement = "select top 10"
                            + "\r\n    " + GetColumnNamesAsString("x") + " "
                            + "\r\nfrom "
                            + "\r\n    " + TableName + " x"
                            + "\r\n    " + additionalJoins + ""
                            + "\r\nwhere"
                            + "\r\n    1=1"
                            + "\r\n    " + additionalConditions + ""
                            + "\r\n    " + GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x") + ""
                            + "\r\norder by"
                            + "\r\n    x.UpdatedOn asc,"
                            + "\r\n    x.Id asc";
            return ObjectsUsingSql<SortingDirection>(statement);
        }

        /// <summary>
        /// Liefert das Exemplar dieses Typs, das als Datenbank-Id die angegebene Id hat (oder null) und null, wenn es ein solches Objekt nicht gibt.
        /// </summary>
        public static SortingDirection ObjectById(int? id, DatabaseSettings settings = null)
        {
            // Returns null when no object has this Id.
            return ObjectById<SortingDirection>(id, settings);
        }

        /// <summary>
        /// Liefert das Exemplar dieses Typs, das als Loid die angegebene Id hat (oder null) und null, wenn es ein solches Objekt nicht gibt.
        /// </summary>
        public static SortingDirection ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            // Returns null when no object has this Loid.
            return ObjectByLoid<SortingDirection>(loid, settings);
        }

        /// <summary>
        /// Der realen Tabelle zugeordnete Konstante.
        /// </summary>
        public static SortingDirection OwnObject()
        {
            // Forwards to the generic OwnObject for this type.
            return OwnObject<SortingDirection>();
        }

        /// <summary>
        /// Liefert alle Exemplare, welche die angegebene Vorgabe treffen.
        /// </summary>
        /// <param name="columnName">der technische Name des DB-Spalte</param>
        /// <param name="value">Wert</param>
        public static IList<SortingDirection> ObjectsByValue(string columnName, bool? value)
        {
            // columnName is a database column name, not a property name.
            return ObjectsByValue<SortingDirection>(columnName, value);
        }

        /// <summary>
        /// Liefert alle Exemplare, welche die angegebene Vorgabe treffen.
        /// </summary>
        /// <param name="columnName">der technische Name des DB-Spalte</param>
        /// <param name="value">Der Wert auf den verglichen wird</param>
        public static IList<SortingDirection> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<SortingDirection>(columnName, value);
        }

        /// <summary>
        /// Liefert alle Exemplare, welche die angegebene Vorgabe treffen.
        /// </summary>
        /// <param name="columnName">der technische Name des DB-Spalte</param>
        /// <param name="value">Wert</param>
        public static IList<SortingDirection> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<SortingDirection>(columnName, value);
        }

        /// <summary>
        /// Liefert alle Exemplare, welche die angegebene Vorgabe treffen.
        /// </summary>
        /// <param name="columnName">der technische Name des DB-Spalte</param>
        /// <param name="value">Wert</param>
        public static IList<SortingDirection> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<SortingDirection>(columnName, value);
        }

        /// <summary>
        /// Liefert alle Exemplare, welche die angegebene Vorgabe treffen.
        /// </summary>
        /// <param name="columnName">der technische Name des DB-Spalte</param>
        /// <param name="value">Wert</param>
        public static IList<SortingDirection> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<SortingDirection>(columnName, value);
        }

        /// <summary>
        /// Liefert alle Exemplare, welche die angegebene Vorgabe treffen.
        /// </summary>
        /// <param name="columnName">der technische Name des DB-Spalte</param>
        /// <param name="value">Wert</param>
        public static IList<SortingDirection> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<SortingDirection>(columnName, value);
        }

        /// <summary>
        /// Liefert alle Exemplare, welche die angegebene Vorgabe treffen.
        /// </summary>
        /// <param name="sql">das select Statement</param>
        public static IList<SortingDirection> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<SortingDirection>(sql, settings);
        }

        /// <summary>
        /// Liefert den generierten SQL-Teil, welcher alle Objekte betrifft, welche den alle genannten Kriterien gleichzeitig entsprechen.
        /// </summary>
        /// <param name="columnName">der zu prüfende technische Name des DB-Spalte</param>
        /// <param name="value">der Wert für diese Spalte</param>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string reaches LikeCondition as null.
            return BuildSelectStatement(typeof (SortingDirection), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Liefert den generierten SQL-Teil, welcher alle Objekte betrifft, welche den alle genannten Kriterien gleichzeitig entsprechen.
        /// </summary>
        /// <param name="columnName">der zu prüfende technische Name des DB-Spalte</param>
        /// <param name="value">der Wert für diese Spalte</param>
        public static string BuildSelectStatement(string columnName, object value)
        {
            // Builds an equality condition on one column of this type's table.
            return BuildSelectStatement(typeof(SortingDirection), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Liefert den generierten SQL-Teil, welcher alle Objekte betrifft, welche den alle genannten Kriterien gleichzeitig entsprechen.
        /// </summary>
        /// <param name="condition">die zu erfüllende Bedingungen, alle Bedingungen müssen erfüllt werden</param>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            // No ordering and no table alias are passed.
            return BuildSelectStatement(typeof (SortingDirection), condition, null);
        }

        /// <summary>
        /// Liefert den generierten SQL-Teil, welcher alle Objekte betrifft, welche die angegebenen Bedingungen gleichzeitig erfüllen.
        /// </summary>
        /// <param name="condition">die zu erfüllende Bedingungen, alle Bedingungen müssen erfüllt werden</param>
        /// <param name="orderByColumns">die Felder nach deren Inhalt die Ergebnismenge sortiert werden soll</param>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof (SortingDirection), condition, orderByColumns, null);
        }

        /// <summary>
        /// Liefert den generierten SQL-Teil, welcher alle Objekte betrifft, welche die angegebenen Bedingungen gleichzeitig erfüllen.
        /// </summary>
        /// <param name="condition">die zu erfüllende Bedingungen, alle Bedingungen müssen erfüllt werden</param>
        /// <param name="orderByColumns">die Felder nach deren Inhalt die Ergebnismenge sortiert werden soll</param>
        /// <param name="tableName">der Name der DB-Relation, welche für den Ausdruck "Feldname als (Alias) tableName" genutzt werden soll (tableName optional)</param>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element list. A null order column stays
            // null, so the statement has no ordering.
            return BuildSelectStatement(typeof (SortingDirection), condition, orderByColumns == null ? null : new [] { orderByColumns }, name);
        }

        /// <summary>
        /// Liefert den generierten SQL-Teil, welcher alle Objekte betrifft, welche die angegebenen Bedingungen gleichzeitig erfüllen.
        /// </summary>
        /// <param name="condition">die zu erfüllende Bedingungen, alle Bedingungen müssen erfüllt werden</param>
        /// <param name="orderByColumns">die Felder nach deren Inhalt die Ergebnismenge sortiert werden soll</param>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof (SortingDirection), condition, orderByColumns, null);
        }

        /// <summary>
        /// Liefert den generierten SQL-Teil, welcher alle Objekte betrifft, welche die angegebenen Bedingungen gleichzeitig erfüllen.
        /// </summary>
        /// <param name="condition">die zu erfüllende Bedingungen, alle Bedingungen müssen erfüllt werden</param>
        /// <param name="orderByColumns">die Felder nach deren Inhalt die Ergebnismenge sortiert werden soll</param>
        /// <param name="tableName">der Name der DB-Relation, welche für den Ausdruck "Feldname as (Alias) tableName" genutzt werden soll (tableName optional)</param>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            // tableNameInSql is the alias used for the table in the generated SQL. Null means no
            // alias.
            return BuildSelectStatement(typeof (SortingDirection), condition, orderByColumns, tableNameInSql);
        }
        #endregion
    }
}
