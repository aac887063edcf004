/*
 * Lists the migration tasks that match the search string and reports how many are currently held.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using System.ComponentModel;

namespace de.ixvivia.Charis.Objects.Objects;

public class AdministrationOfMigrationTasks : AdministrationOfMigrationTasksBase, IAdministrationOfMigrationTasks
{
    public override string GetUserMessage()
    {
        // The parentheses make the extension receive an int?, so it still runs, with null, when
        // MigrationTasks is null.
        return (MigrationTasks?.Count).ToDisplayStringEn();
    }

    public override IList<MigrationTask> GetMigrationTasks()
    {
        // Builds a LIKE filter over the name and description attributes from SearchString, then
        // loads the matching rows as MigrationTask objects.
        string statement = MigrationTaskBase.BuildSelectStatement(new LikeCondition([Names.Attributes.MigrationTask.Name, Names.Attributes.MigrationTask.Description], SearchString));

        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<MigrationTask>(statement, null);
    }
}
