/*
 * Supplies WorkerBase with wait times of 15 and 30 seconds and a Run that calls FälligeSichern,
 * logging any exception.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using de.ixvivia.Charis.ServiceBase;

namespace de.ixvivia.DatabaseManager.Service.Sichern;

public sealed class Worker : WorkerBase
{
	private const int waitTimeInSeconds = 30;
	private const int initialWaitTimeInSeconds = 15;

	private static bool ongoing;

	protected override int GetWaitTimeInSeconds()
	{
		return waitTimeInSeconds;
	}

	protected override int GetInitialWaitTimeInSeconds()
	{
		return initialWaitTimeInSeconds;
	}

	protected override void Run()
	{
		// Skips a run while an earlier one is still going.
		if (ongoing) return;
		ongoing = true;
		try
		{
			de.ixvivia.DatabaseManager.Objects.Objects.Datenbanksicherung.FälligeSichern();
		}
		catch (Exception e)
		{
			de.ixvivia.Charis.Conf.Tracing.Log.Error(e, "error while creating backup");
		}
		finally
		{
			// Reset in finally so a failed run doesn't block later runs.
			ongoing = false;
		}
	}
}
