/*
 * Gives LanguageReference rows a typed static access layer. Every lookup, listing and SQL-building
 * method here forwards to the generic helpers of Abstract.Object or of the base class, with
 * LanguageReference as the type argument, so results come back as LanguageReference instances.
 * Column names and the table name come from LanguageReferenceBase, and the hand-written paging
 * query combines them with SQL fragments supplied by the caller. KeyIdMap builds a map from a
 * display key to an Id, taken either from all rows or from the rows that point at a given object.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using System.Data;
using System.Linq;

namespace de.ixvivia.Charis.Objects.Objects
{
	#region LanguageReference
	/// <summary>
	/// Ein LanguageReference ist die Referenzierbarkeit von Language in LanguageConfiguration.
	/// </summary>
	public sealed class LanguageReference: LanguageReferenceBase
	{
		public override string EntityName
		{
			get
			{
				return "language reference";
			}
		}

		public override string EntityTechnicalName
		{
			get
			{
				return "LanguageReference";
			}
		}
		
		public override bool IsModelData
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Qualifies every entry of ColumnNames with the given alias and brackets and joins them
		/// with commas. For example, prefix "x" yields x.[Id], x.[Loid] and so on up to
		/// x.[Language].
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return (ColumnNames.Select(name => prefix + ".[" + name + "]")).ToCommaSeparatedString();
		}

		public static LanguageReference NewObject()
		{
			return NewObject<LanguageReference>();
		}

		/// <summary>
		/// Maps a text key to each stored object's Id. With no inverseAttributeName it uses every
		/// object; otherwise it takes the objects whose inverseAttributeName column equals the Id
		/// of inverseAttributeTarget, and that Id is null when the target is not an
		/// Abstract.Object. The key joins the object's ToString text and its technical Id string
		/// with a space, so two objects giving the same key would make ToDictionary throw.
		/// </summary>
		public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			int? inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;
			IList<LanguageReference> objects = string.IsNullOrEmpty(inverseAttributeName) ? 
				AllObjects() : 
				Abstract.Object.ObjectsByValue<LanguageReference>(inverseAttributeName, inverseAttributeTargetId);
			// Objects without an Id are left out, so GetValueOrDefault never has to fall back to
			// zero.
			IEnumerable<LanguageReference> existingObjects = objects.Where(x => x.Id != null);
			return existingObjects.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}
		
		public static IList<LanguageReference> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<LanguageReference>(settings);
		}
		
		/// <summary>
		/// Returns at most ten rows, oldest UpdatedOn first, with Id breaking ties. The known-up-to
		/// values are turned into a further condition by GetKnownUpToSqlCondition on alias x.
		/// </summary>
		public static IList<LanguageReference> AllObjects
		(
			string additionalJoins,
			string additionalConditions,
			DateTime? knownUpTo,
			int? knownUpToId
		)
		{
			// The constant 1=1 lets the condition fragments be appended as they are, so
			// additionalConditions must begin with its own connective such as and. additionalJoins
			// may join further tables onto alias x.
			var sql = @$"select top 10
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
			
			return ObjectsUsingSql<LanguageReference>(sql);
		}

		public static LanguageReference ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Abstract.Object.ObjectById<LanguageReference>(id, settings);
		}

		public static LanguageReference ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<LanguageReference>(loid, settings);
		}

		public static LanguageReference OwnObject()
		{
			return OwnObject<LanguageReference>();
		}				
		
		/// <summary>
		/// Each overload forwards to the generic lookup with the matching value type, so the column
		/// is matched against a typed value rather than an object.
		/// </summary>
		public static IList<LanguageReference> ObjectsByValue(string columnName, bool? value)
		{
			return Abstract.Object.ObjectsByValue<LanguageReference>(columnName, value);
		}
		
		public static IList<LanguageReference> ObjectsByValue(string columnName, Guid? value)
		{
			return Abstract.Object.ObjectsByValue<LanguageReference>(columnName, value);
		}
		
		public static IList<LanguageReference> ObjectsByValue(string columnName, DateTime? value)
		{
			return Abstract.Object.ObjectsByValue<LanguageReference>(columnName, value);
		}
		
		public static IList<LanguageReference> ObjectsByValue(string columnName, int? value)
		{
			return Abstract.Object.ObjectsByValue<LanguageReference>(columnName, value);
		}
		
		public static IList<LanguageReference> ObjectsByValue(string columnName, decimal? value)
		{
			return Abstract.Object.ObjectsByValue<LanguageReference>(columnName, value);
		}
		
		public static IList<LanguageReference> ObjectsByValue(string columnName, string value)
		{
			return Abstract.Object.ObjectsByValue<LanguageReference>(columnName, value);
		}
		
		public static IList<LanguageReference> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Abstract.Object.ObjectsUsingSql<LanguageReference>(sql, settings);
		}
		
		/// <summary>
		/// A non-string value becomes null through the as cast before the LIKE condition is built.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(LanguageReference), new LikeCondition(columnName, value as string));
		}
		
		/// <summary>
		/// Builds an equality condition on the named column against the given value.
		/// </summary>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(LanguageReference), new EqualCondition(new EqualColumn(columnName), value));
		}
		
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(LanguageReference), condition, (OrderByColumn)null);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, null);
		}
		
		/// <summary>
		/// A single order column is wrapped into a one-element array, and null is passed on as no
		/// ordering.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			return BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, tableNameInSql);
		}
	}
	#endregion
}
