using de.ixvivia.SolutionManager.Objects.Names;
using de.ixvivia.Charis.Objects.Abstract;

// ReSharper disable once CheckNamespace
namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// Ein Privilegium gehört zur Lösung. Die Lösung ist festgelegt im Nachfahr Reihe.
/// Die Nachfahren Spaltenkonfiguration und Ansicht ändern nur die Darstellung von Datensätzen
/// des zugehörigen Privilegiums, was besonders hinsichtlich des Handfeldes interessant ist.
/// </summary>
public class Privilege : PrivilegeBase, IPrivilege
{
}
