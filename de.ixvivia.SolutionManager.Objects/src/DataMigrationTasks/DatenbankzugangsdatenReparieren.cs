/*
 * Migration task that walks all Lösung objects and reinitializes the model database and then the
 * user database of each, logging the start, every solution and the end at debug level.
 */
using System.Diagnostics;
using System.Security.Cryptography;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.SolutionManager.Objects.DataMigrationTasks
{
	///<summary>
	///Diese Migration aktualisiert alle Modell- und Benutzerdatenbankzugangsdaten der Lösungen.
	///</summary>
	public class DatenbankzugangsdatenReparieren : IMigrationTask
	{
		public void Run()
		{
			// If the current method cannot be resolved, the null-conditional skips Fullname and
			// the name part of the message is empty, so the log line does not throw.
			Log.Debug($"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()} gestartet...");
			var lösungen = Charis.Objects.Abstract.Object.AllObjects<de.ixvivia.SolutionManager.Objects.Objects.Lösung>();
			foreach (de.ixvivia.SolutionManager.Objects.Objects.Lösung lösung in lösungen)
			{
				Log.Debug($"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}: {lösung}");
				lösung.ReinitModelldatenbank();
				lösung.ReinitBenutzerdatenbank();
			}
			Log.Debug($"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()} beendet");
		}
	}
}
