using de.ixvivia.Charis.Objects.Interfaces;


namespace de.ixvivia.Share.Objects.DataObjects;

/// <summary>
/// This class shares its base class's name, so the base is written out in full. It adds no members
/// of its own.
/// </summary>
public class Privilege : de.ixvivia.Charis.Objects.DataObjects.Privilege
{
	// #lateinit begin properties
	// #lateinit end properties
}
