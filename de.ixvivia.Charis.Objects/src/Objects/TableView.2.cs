/*
 * Manages a table view of an entity and its columns. A new view gets hidden columns for the
 * attributes Id, Loid, CreatedOn, UpdatedOn and SortKey when its entity has them. GenerateColumns
 * adds one column per single-valued attribute. All column creation goes through assureColumn,
 * which reuses an existing column for the same attribute and writes it to the database at once.
 * The static GetObjects builds a filtered SQL query. ExecuteSubsequentTasks and
 * ExecuteTasksAfterDeleting both touch entity administration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Generating.Code;
using de.ixvivia.Charis.Objects.Getter.JalreLio;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class TableView : Objects.TableViewBase, Interfaces.ITableView
    {
        #region Statics
        public static IList<TableView> GetObjects(string searchString, Entity entity)
        {
            // The 1=1 lets each optional condition begin with 'and'. A null condition interpolates
            // as empty text, so with no search string and no entity every view is returned in
            // SortKey order.
            var sql =
$@"select
    {GetColumnNamesAsString("x")}
from
    {TableName} x
where
    1=1
    {getSearchStringCondition(searchString)}
    {getEntityCondition(entity)}
order by
    x.SortKey";
            return ObjectsUsingSql<TableView>(sql);
        }
        #endregion
        /// <summary>
        /// A column whose Invisible is null counts as visible. A null Columns yields an empty list
        /// rather than null.
        /// </summary>
        public IList<TableViewColumn> VisibleColumns => Columns == null ? new List<TableViewColumn>() : Columns.Where(x => !x.Invisible.GetValueOrDefault()).ToList();

        /// <summary>
        /// A core column is skipped when there is no Entity or no attribute with that technical
        /// name. An existing column for the attribute is left unchanged.
        /// </summary>
        public void AssureCoreColumns()
        {
            assureHiddenColumn("Id");
            assureHiddenColumn("Loid");
            assureHiddenColumn("CreatedOn");
            assureHiddenColumn("UpdatedOn");
            assureHiddenColumn("SortKey");
        }
        public void AddLanguageSpecificStrings(IList<LanguageSpecificString> result, System.ComponentModel.BackgroundWorker worker)
        {
            worker?.ReportProgress(0, GetType().Name + " \"" + Name + "\"");
            if (Columns == null || !Columns.Any())
                return;
            foreach (var column in Columns)
            {
                column?.AddLanguageSpecificStrings(result, worker);
            }
        }

        /// <summary>
        /// Returns null for an attribute whose maximum cardinality is not 1. Otherwise it creates
        /// or updates the attribute's column and saves it; the column is visible unless the
        /// attribute is hidden.
        /// </summary>
        public TableViewColumn AddColumn(Attribute attribute)
        {
            return assureColumn(attribute);
        }

        #region Generating columns

        public void GenerateColumns()
        {
            generateColumns();
        }

        #endregion

        #region Events

        public void EntityChanged(Abstract.Object oldValue, Abstract.Object newValue)
        {
            Name = Entity?.Name;
        }

        /// <summary>
        /// Mirrors SortKey around int.MaxValue whenever Hidden changes. For example, 10 becomes
        /// 2147483637, and applying it again gives 10 back; a null SortKey stays null.
        /// </summary>
        public void HiddenChanged(bool? previousValue, bool? newValue)
        {
            var so = SortKey;
            SortKey = so == null ? (int?)null : int.MaxValue - so;
        }

        #endregion

        public override void InitializeNewObject()
        {
            base.InitializeNewObject();
            AssureCoreColumns();
        }

        public override void ExecuteSubsequentTasks()
        {
            base.ExecuteSubsequentTasks();
            AdministrationOfEntities.TouchOwn(DbSettings);
        }

        public override void ExecuteTasksAfterDeleting()
        {
            base.ExecuteTasksAfterDeleting();
            AdministrationOfEntities.TouchOwn(DbSettings);
        }

        public override string GenerateColumns(IObjectAdministration admin)
        {
            // Hands generateColumns to admin.Await and returns null instead of a message.
            admin.Await(generateColumns);
            return null;
        }

        public override string DeleteAllColumns(IObjectAdministration admin)
        {
            admin.Await(deleteAllColumns);
            return null;
        }

        public override IList<Attribute> GetColorAttributes()
        {
            var result = Entity?.StringAttributes;
            return result;
        }

        #region Creating sql
        /// <summary>
        /// The search string passes through ToSqlString first. If the result is blank no condition
        /// is added; otherwise names containing it are matched with like '%...%'.
        /// </summary>
        private static string getSearchStringCondition(string searchString)
        {
            searchString = searchString?.ToSqlString();
            return string.IsNullOrWhiteSpace(searchString) ? null : $"and x.{Names.Attributes.TableView.Name} like '%{searchString}%'";
        }
        private static string getEntityCondition(Entity argEntity)
        {
            return argEntity == null ? null : $"and x.{Names.Attributes.TableView.Entity}={argEntity.Id}";
        }
        #endregion
        #region Privates

        /// <summary>
        /// Deletes each column in the database one by one, reporting each column's name as
        /// progress. Nothing happens when Columns is null.
        /// </summary>
        private void deleteAllColumns(System.ComponentModel.BackgroundWorker worker)
        {
            if (Columns == null)
                return;
            var count = Columns.Count;
            var index = 0;
            foreach (var column in Columns)
            {
                worker?.ReportProgress(index++.PercentageFrom(count), column.Name);
                column.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Only attributes with maximum cardinality 1 get columns, and owner reference attributes
        /// are skipped. Once more than five visible columns exist, each further column is
        /// invisible. With five visible, the next column stays visible and every later one is
        /// hidden. Because assureColumn also updates existing columns, their Invisible flag is
        /// recomputed in the same way.
        /// </summary>
        private void generateColumns(System.ComponentModel.BackgroundWorker worker = null)
        {
            var attributes = Entity?.Attributes.Where(x => x.MaximumCardinality.GetValueOrDefault() == 1).ToList();
            if (attributes == null || !attributes.Any())
                return;
            var count = attributes.Count;
            var index = 1;
            foreach (var attribute in attributes)
            {
                worker?.ReportProgress(index++.PercentageFrom(count), attribute.Name);
                if (Entity.OwnerReferenceAttributes.Contains(attribute)) continue;
                var invisible = Columns.Count(x => !x.Invisible.GetValueOrDefault()) > 5;
                assureColumn(attribute, invisible);
            }
        }

        /// <summary>
        /// The attribute is matched by technical name. An existing column is left alone so its
        /// Invisible setting is kept, which assureColumn would otherwise set to true.
        /// </summary>
        private void assureHiddenColumn(string technicalName)
        {
            var attribute = Entity?.Attributes?.FirstOrDefault(x => Equals(x.TechnicalName, technicalName));
            if (attribute == null)
                return;
            var column = Columns.FirstOrDefault(x => attribute.Equals(x.Attribute));
            if (column != null)
                return;
            assureColumn(attribute, true);
        }

        private TableViewColumn assureColumn(Attribute attribute, bool invisible = false)
        {
            if (attribute.MaximumCardinality.GetValueOrDefault() != 1)
                return null;

            // Calls Refresh before searching Columns. A column already bound to the attribute is
            // reused; otherwise a new TableViewColumn is created.
            Refresh();
            var column = Columns.FirstOrDefault(x => attribute.Equals(x.Attribute)) ?? NewObject<TableViewColumn>();
            column.TableView = this;
            column.Attribute = attribute;
            // Invisible is true when the caller asks for it or the attribute is hidden; a null
            // Hidden counts as false.
            column.Invisible = invisible || attribute.Hidden.GetValueOrDefault();

            column.WriteToDatabase();
            return column;
        }

        #endregion
    }
}
