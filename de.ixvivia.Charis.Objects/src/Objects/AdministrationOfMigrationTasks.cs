/*
 * Lists migration tasks whose name or description matches the search string, and reports how many
 * are listed.
 */
using System.Collections.Generic;
using MigrationTaskNames = de.ixvivia.Charis.Objects.Names.Attributes.MigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;  

namespace de.ixvivia.Charis.Objects.Objects
{
    public class AdministrationOfMigrationTasks : AdministrationOfMigrationTasksBase, IAdministrationOfMigrationTasks
    {
        public override string GetUserMessage()
        {
            // The parentheses make the count a nullable int, so a null list passes null to
            // ToDisplayStringEn.
            return (MigrationTasks?.Count).ToDisplayStringEn();
        }

        public override IList<MigrationTask> GetMigrationTasks()
        {
            // Builds a LIKE condition that tests both the name and the description columns against
            // SearchString.
            var likeCondition = new LikeCondition(
                new[]
                {
                    MigrationTaskNames.Name,
                    MigrationTaskNames.Description
                },
                SearchString);
            // Loads the tasks through a SQL select built from that condition.
            return Object.ObjectsUsingSql<MigrationTask>(MigrationTask.BuildSelectStatement(likeCondition));
        }
    }
}
