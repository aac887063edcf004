/*
 * Reassigns GenerateApplicationProjects on every code generator settings object where it is true,
 * then saves; any exception stops the task silently.
 */
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Objects;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class CodeGeneratorSettingsSelectApplicationTypes : IMigrationTask
    {
	    public void Run()
	    {
			try
			{
				codeGeneratorSettingsSelectApplicationTypes();
			}
			catch (Exception)
			{
				return;
			}
		}

		private void codeGeneratorSettingsSelectApplicationTypes()
	    {
		    // A null result is replaced by an empty list, so the loop simply does nothing.
		    var codeGeneratorSettingsList = CodeGeneratorSettingsBase.AllObjects() ?? new List<CodeGeneratorSettings>();

		    foreach (var codeGeneratorSettings in codeGeneratorSettingsList)
		    {
			    // Both false and null are skipped.
			    if (codeGeneratorSettings.GenerateApplicationProjects != true)
				    continue;

			    // Setting null first makes the following assignment a change from null to true
			    // rather than true to true.
			    codeGeneratorSettings.GenerateApplicationProjects = null;
			    codeGeneratorSettings.GenerateApplicationProjects = true;
			    codeGeneratorSettings.WriteToDatabase(true);
		    }
	    }
    }
}
