/*
 * Static query helpers for VerwaltungVonKommunikationen. They pass the concrete type to the
 * generic loaders and statement builders of the shared Object base, which do the work. The one
 * exception is the paged AllObjects overload, which builds its own SQL from TableName and
 * ColumnNames and hands it to ObjectsUsingSql. The instance part of this partial class supplies
 * EntityName, EntityTechnicalName and IsModelData. The persisted values and columns listed there
 * have to match ColumnNames here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;

using de.ixvivia.Share.Objects.DataObjects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects {
	public abstract partial class VerwaltungVonKommunikationenBase {
		/// <summary>
		/// Used as the FROM table in the paged AllObjects query. It has to name the same table as
		/// DbTableName in the other part of this class.
		/// </summary>
		public static readonly string TableName = "VerwaltungVonKommunikationen";

		/// <summary>
		/// Sixteen columns: the five base columns (Id to SortKey) and the eleven values that
		/// AddUpdateAssignments writes. AlleTrefferAnzeigen and SelektierteKommunikation have no
		/// column. AllColumnNames holds the same sixteen names in the same order.
		/// </summary>
		public static readonly String[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Postfach", "Organisation", "Ansprechperson", "Suchbegriff", "DatumVon", "DatumBis", "EingängeAnzeigen", "AusgängeAnzeigen", "InterneAnzeigen", "AuchAusgeblendeteAnzeigen" };
		public static readonly String[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Postfach", "Organisation", "Ansprechperson", "Suchbegriff", "DatumVon", "DatumBis", "EingängeAnzeigen", "AusgängeAnzeigen", "InterneAnzeigen", "AuchAusgeblendeteAnzeigen" };
		/// <summary>
		/// Empty: this entity declares no composition properties and no identifying attribute.
		/// </summary>
		public static readonly String[] CompositionPropertyNames = { };
		public static readonly string IdentifyingAttributeName = "";

		public override string EntityName => "Verwaltung von Kommunikationen";
		public override string EntityTechnicalName => "VerwaltungVonKommunikationen";
		public override bool IsModelData => false;

		/// <summary>
		/// Qualifies each column with the alias and brackets it. For prefix "x", the result starts
		/// "x.[Id], x.[Loid], x.[CreatedOn]" and continues in ColumnNames order.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) {
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static VerwaltungVonKommunikationen NewObject() {
			return Object.NewObject<VerwaltungVonKommunikationen>();
		}

		/// <summary>
		/// Without inverseAttributeName, the map covers all objects. With a name, it covers the
		/// objects whose column of that name holds the target's Id; a target that is not an Object
		/// gives a null Id. Objects without an Id are skipped. Each key is the object's ToString
		/// text, a space and the technical form of its Id, and each value is the Id. ToDictionary
		/// throws if two objects produce the same key.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null) {
			var inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
				return (String.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default);
		}

		public static IList<VerwaltungVonKommunikationen> AllObjects(DatabaseSettings? settings = null) {
			return Object.AllObjects<VerwaltungVonKommunikationen>(settings);
		}

		/// <summary>
		/// Returns at most ten rows per call. additionalJoins and additionalConditions are pasted
		/// into the SQL as given. Because the WHERE clause starts with 1=1, each condition must
		/// begin with its own "and". The rows are sorted by UpdatedOn and then Id, the same pair
		/// passed to GetKnownUpToSqlCondition through knownUpTo and knownUpToId.
		/// </summary>
		public static IList<VerwaltungVonKommunikationen> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
			return ObjectsUsingSql(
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

		public static VerwaltungVonKommunikationen? ObjectById(int? id, DatabaseSettings? settings = null) {
			return Object.ObjectById<VerwaltungVonKommunikationen>(id, settings);
		}

		public static VerwaltungVonKommunikationen? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) {
			return Object.ObjectByLoid<VerwaltungVonKommunikationen>(loid, settings);
		}

		public static VerwaltungVonKommunikationen OwnObject() {
			return OwnObject<VerwaltungVonKommunikationen>();
		}

		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, bool? value) { 
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}
		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, Guid? value) { 
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}
		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, DateTime? value) { 
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}
		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, int? value) { 
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}
		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, decimal? value) { 
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}
		public static IList<VerwaltungVonKommunikationen> ObjectsByValue(string columnName, string? value) { 
			return ObjectsByValue<VerwaltungVonKommunikationen>(columnName, value);
		}

		public static IList<VerwaltungVonKommunikationen> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) { 
			return Object.ObjectsUsingSql<VerwaltungVonKommunikationen>(sql, settings);
		}

		/// <summary>
		/// Only a string value reaches the LIKE condition. Any other type turns into null through
		/// the as-cast.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object? value) {
			return BuildSelectStatement(typeof(VerwaltungVonKommunikationen), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object? value) {
			return BuildSelectStatement(typeof(VerwaltungVonKommunikationen), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationen), condition, (OrderByColumn?)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationen), condition, orderByColumns);
		}

		/// <summary>
		/// A single order column is wrapped in a one-element list, and null is passed on as null.
		/// name is forwarded as the table name for the SQL.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string name) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationen), condition, orderByColumns == null ? null : new List<OrderByColumn>() { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationen), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationen), condition, orderByColumns, tableNameInSql);
		}

	}
}
