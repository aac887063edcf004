/*
 * For every behavior that has an image index and whose AutomaticallyGenerateImplementation flag is
 * null or 0, sets the flag to 1, clears Implementation and stamps UpdatedOn with the server time.
 * Behaviors already at 1 are skipped, so a rerun changes nothing more. Column and table names come
 * from the Names classes.
 */
using System;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;
using Serilog;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class IntroduceAutomaticallyGenerateImplementation : IMigrationTask
    {
        public void Run()
        {
            // Exceptions are caught and discarded, so a failed update goes unreported.
            try
            {
                introduceAutomaticallyGenerateImplementation();
            }
            catch (Exception)
            {
            }
        }

        private void introduceAutomaticallyGenerateImplementation()
        {
            Database.ExecuteNonQuery($@"update b
set
	b.[{Attributes.Behavior.AutomaticallyGenerateImplementation}]=1,
	b.[{Attributes.Behavior.Implementation}]=null,
	b.[{Attributes.Behavior.UpdatedOn}]=getdate()
from
	[{DatabaseTables.Behavior}] b
where
	b.[{Attributes.Behavior.ImageIndex}] is not null
	and (
		b.[{Attributes.Behavior.AutomaticallyGenerateImplementation}] is null
		or b.[{Attributes.Behavior.AutomaticallyGenerateImplementation}]=0
	)");
        }
    }
}
