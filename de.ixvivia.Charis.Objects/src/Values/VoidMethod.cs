/*
 * Delegate type for a method with no parameters and no return value.
 */
namespace de.ixvivia.Charis.Objects.Values;

public delegate void VoidMethod();
