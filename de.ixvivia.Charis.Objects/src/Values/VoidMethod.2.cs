/*
 * Any parameterless method or lambda returning nothing can be assigned to this delegate.
 */
namespace de.ixvivia.Charis.Objects.Values
{
	public delegate void VoidMethod();
}
