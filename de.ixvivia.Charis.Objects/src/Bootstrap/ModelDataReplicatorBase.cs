/*
 * Base for copying one model entity's rows from the model database into the user database. The
 * constructor resolves names, both databases and the target code type, and throws if any is
 * missing. Run feeds every source object to ProcessSourceObject, which inserts a copy by default.
 */
using System;
using System.Collections;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Bootstrap
{
	public abstract class ModelDataReplicatorBase
	{
		protected readonly DatabaseSettings SourceSettings;
		protected readonly DatabaseSettings TargetSettings;
		protected readonly string EntityTechnicalName;
		protected readonly string SourceSettingsNameWithoutSuffix;
		protected readonly string TableName;
		protected readonly Type TargetType;

		protected ModelDataReplicatorBase(BootstrapEntity entity)
		{
			// TargetType is resolved with the model database's Name, while source loading resolves
			// the type by NameWithoutSuffix.
			TableName = entity.DatabaseTableName ?? throw new Exception("table name of entity " + entity.TechnicalName + " is undefined");
			EntityTechnicalName = entity.TechnicalName ?? throw new Exception($"technical name of entity {entity} is undefined");
			SourceSettings = DatabaseSettings.ModelDatabase ?? throw new Exception("model database is undefined");
			TargetSettings = DatabaseSettings.UserDatabase ?? throw new Exception("user database is undefined");
			SourceSettingsNameWithoutSuffix = SourceSettings.NameWithoutSuffix ?? throw new Exception($"NameWithoutSuffix of database {SourceSettings} is undefined");

			string targetSettingsName = SourceSettings.Name ?? throw new Exception("model database name is undefined");
			TargetType = EntityTechnicalName.CodeType(targetSettingsName) ?? throw new Exception("no code type defined for \"" + EntityTechnicalName + "\"");
		}

		public virtual void Run()
		{
			ProcessSourceObjects();
		}

		protected virtual void DeleteObjectByLoid(Abstract.Object sourceObject)
		{
			string sql = $"delete from [{TableName}] where Loid='{sourceObject.Loid}'";
			Database.ExecuteNonQuery(TargetSettings.ConnectionString(), sql, "delete model data row");
		}

		/// <summary>
		/// Returns without inserting when TargetType does not yield an Abstract.Object. Otherwise
		/// the new object is bound to the target database, filled from the source and
		/// force-inserted.
		/// </summary>
		protected virtual void InsertObject(Abstract.Object sourceObject)
		{
			if (Activator.CreateInstance(TargetType) is not Abstract.Object targetObject)
			{
				return;
			}
			targetObject.DbSettings = TargetSettings;
			targetObject.CopyValuesFrom(sourceObject);
			targetObject.ForceCoreInsertIntoDatabase(TargetSettings);
		}

		protected virtual void ProcessSourceObject(Abstract.Object sourceObject)
		{
			InsertObject(sourceObject);
		}

		/// <summary>
		/// Loads source objects through the static AllObjects of the entity's code type. A non-list
		/// result does nothing, and items that are not Abstract.Object are skipped.
		/// </summary>
		protected virtual void ProcessSourceObjects()
		{
			if (Reflection.InvokeStaticMethod(EntityTechnicalName.CodeType(SourceSettingsNameWithoutSuffix), "AllObjects", SourceSettings) is not IList sourceObjects)
			{
				return;
			}

			foreach (object sourceObject in sourceObjects)
			{
				if (sourceObject is Abstract.Object realSourceObject)
				{
					ProcessSourceObject(realSourceObject);
				}
			}
		}

		/// <summary>
		/// SQLite deletes the rows and the table's sqlite_sequence entry in one transaction, so
		/// autoincrement Ids restart at 1, as truncate does on SQL Server.
		/// </summary>
		protected void TruncateTargetTable()
		{
			string sql = DatabaseSettings.UserDatabase?.IsSqlServer == true
				? "truncate table [" + TableName + "]"
				: $"begin;\r\ndelete from {TableName};\r\ndelete from sqlite_sequence where name='{TableName}';\r\nend;";
			Database.ExecuteNonQuery(TargetSettings.ConnectionString(), sql, "truncate model data table");
		}
	}
}
