using System;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// Wirft man eine PreconditionException, dann wurde eine Vorraussetzung nicht erfüllt.
/// Da dann viele Annahmen ungültig sind, sollte sie möglichst nah zum entsprechenden
/// Ort geworfen, abgefangen und der Aufgerufene darüber informiert werden, dass der
/// Vorgang nicht ausgeführt werden konnte, aber recht einfach wiederholt werden kann.
/// (Beispiel: Der Dienst zur Datenmigration wird fast genau zum Zeitpunkt der Installation
/// einer neuere Applikationsversion gestartet. Wenn Datenmigrationen in der Datenbank
/// gefunden werden, die in der aktuell nicht installierten Applikationsversion erstellt
/// werden können, dann sollte die Datenmigration gar nicht versucht und die PreconditionException
/// sollte nur abgefangen (und gegebenenfalls ignoriert) werden. In diesem Fall kommt
/// es sogar nur zu einem Aufruf, denn die Datenmigration wird sofort abgebrochen,
/// bevor eine einzige Zeile in der Datenbank eingefügt oder geändert wird.)
/// </summary>
public class PreconditionException : Exception
{
    /// <summary>
    /// Wirft eine Ausnahme, weil zumindest eine Vorraussetzung nicht erfüllt wurde.
    /// </summary>
    public PreconditionException(string message) : base(message)
    {
    }
}
