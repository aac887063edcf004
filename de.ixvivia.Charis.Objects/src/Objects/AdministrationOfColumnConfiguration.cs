/*
 * Three filter values narrow a query for ColumnConfiguration rows, and each filter's choice list
 * comes from a select distinct over its own column. The delete action walks the current
 * ColumnConfigurations inside admin.Await, reporting progress and deleting one row per item. It
 * then refreshes the dynamic values.
 */
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes.ColumnConfiguration;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// Lists the stored column configurations, filtered by user name, entity and table view; the
/// allowed names are the distinct values stored so far.
/// </summary>
public class AdministrationOfColumnConfiguration : AdministrationOfColumnConfigurationBase, IAdministrationOfColumnConfiguration
{
    public override string DeleteAllColumnConfigurationEntries(IObjectAdministration admin)
    {
        // The worker passed in may be null, so progress is reported only when one is given. A null
        // or empty list returns before any report.
        admin.Await(worker =>
        {
            if (ColumnConfigurations == null || !ColumnConfigurations.Any()) return;

            var count = ColumnConfigurations.Count;
            var number = 0;
            foreach (var columnConfiguration in ColumnConfigurations)
            {
                // number++ hands over the index before raising it, so the reports run from 0 to
                // count-1 of count, each one before its delete; with 4 items the last report is 3
                // of 4.
                worker?.ReportProgress(number++.PercentageFrom(count), columnConfiguration);
                columnConfiguration.DeleteInDatabase();
            }
        });
        // Runs after admin.Await returns, so the values computed next reflect the deletions.
        RefreshDynamicValues();
        return null;
    }

    public override IList<string> GetAllowedUserNames()
    {
        return distinctValues(Attributes.UserName);
    }

    public override IList<string> GetAllowedEntityNames()
    {
        return distinctValues(Attributes.EntityNameOfTableView);
    }

    public override IList<string> GetAllowedTableViewNames()
    {
        return distinctValues(Attributes.TableViewName);
    }

    public override string GetUserMessage()
    {
        // Null when ColumnConfigurations is null; otherwise its count formatted by
        // ToDisplayStringEn.
        return ColumnConfigurations?.Count.ToDisplayStringEn();
    }

    /// <summary>
    /// A blank filter takes no part in the condition, so with no filter every configuration is
    /// listed.
    /// </summary>
    public override IList<ColumnConfiguration> GetColumnConfigurations()
    {
        var condition = new AndConditions(new List<SqlCondition>
        {
            new EqualCondition(new EqualColumn(Attributes.UserName), nullIfBlank(UserName)),
            new EqualCondition(new EqualColumn(Attributes.EntityNameOfTableView), nullIfBlank(EntityNameOfTableView)),
            new EqualCondition(new EqualColumn(Attributes.TableViewName), nullIfBlank(TableViewName)),
        });
        // Rows come grouped by UserLoid, then TableLoid, then SortKey.
        var order = new List<OrderByColumn> { new(Attributes.UserLoid), new(Attributes.TableLoid), new(Attributes.SortKey) };
        return ObjectsUsingSql<ColumnConfiguration>(BuildSelectStatement(typeof(ColumnConfiguration), condition, order), DbSettings);
    }

    private static string nullIfBlank(string value)
    {
        return string.IsNullOrWhiteSpace(value) ? null : value;
    }

    /// <summary>
    /// Null when no configuration is stored.
    /// </summary>
    private static IList<string> distinctValues(string columnName)
    {
        // Reads through Database.FetchAllRows without this object's DbSettings, unlike
        // GetColumnConfigurations. A null column value becomes a null entry, because as string
        // yields null.
        var rows = Database.FetchAllRows($@"select distinct x.[{columnName}] [Name]
from [{DatabaseTables.ColumnConfiguration}] x
order by x.[{columnName}]");
        if (rows == null || !rows.Any()) return null;
        return rows.Select(x => x["Name"] as string).ToList();
    }
}
