/*
 * Replicates model data row by row under the same Loid. Each target row is deleted, a new row
 * holding only Loid and SortKey is inserted, then read back through ObjectByLoid and filled from
 * the source.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Bootstrap
{
	public class ModelDataLoidReplicator : ModelDataReplicatorBase
	{
		public ModelDataLoidReplicator(BootstrapEntity entity) : base(entity)
		{
		}

		protected override void ProcessSourceObject(Abstract.Object sourceObject)
		{
			DeleteObjectByLoid(sourceObject);
			InsertObject(sourceObject);
		}

		/// <summary>
		/// Throws when the source lacks Loid or SortKey, or when the new row cannot be read back.
		/// </summary>
		protected override void InsertObject(Abstract.Object sourceObject)
		{
			var loid = sourceObject.Loid ?? throw new System.Exception("loid is null");
			var sortKey = sourceObject.SortKey ?? throw new System.Exception("sortKey is null");
			createObject(loid, sortKey);
			var targetObject = retrieveObject(loid) ?? throw new System.Exception("object not found by loid");
			copyValuesKeepId(sourceObject, targetObject);
		}

		/// <summary>
		/// Restores the Id after CopyValuesFrom so the row keeps its user-database Id. Quiet mode
		/// is stopped in finally even when copying throws.
		/// </summary>
		private static void copyValuesKeepId(Abstract.Object sourceObject, Abstract.Object targetObject)
		{
			var id = targetObject.Id;
			targetObject.StartQuietMode();
			try
			{
				targetObject.CopyValuesFrom(sourceObject);
				targetObject.Id = id;
			}
			finally
			{
				targetObject.StopQuietMode();
			}
			targetObject.ForceCoreUpdateObjectInDatabase();
		}

		private Abstract.Object? retrieveObject(System.Guid loid)
		{
			return Reflection.InvokeStaticMethod(EntityTechnicalName.CodeType(SourceSettingsNameWithoutSuffix), "ObjectByLoid", loid, TargetSettings) as Abstract.Object;
		}

		/// <summary>
		/// The non-SQL Server branch writes CreatedOn and UpdatedOn explicitly as local time.
		/// </summary>
		private void createObject(System.Guid loid, int sortKey)
		{
			Database.ExecuteNonQuery(DatabaseSettings.UserDatabase?.IsSqlServer == true
				? $"insert into [{TableName}] (Loid, SortKey) values ('{loid:D}', {sortKey})"
				: $"insert into [{TableName}] (CreatedOn, UpdatedOn, Loid, SortKey)\r\n" +
				  $"values (datetime('now', 'localtime'), datetime('now', 'localtime'), '{loid:D}', {sortKey})");
		}
	}
}
