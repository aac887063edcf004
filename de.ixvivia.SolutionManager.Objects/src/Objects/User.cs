using de.ixvivia.SolutionManager.Objects.Names;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using Environment = System.Environment;

// ReSharper disable once CheckNamespace
namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// Ein Benutzer hält alle Informationen zur Anmeldung im Entity-Administrator-Client.
/// </summary>
public class User : UserBase, IUser
{
}
