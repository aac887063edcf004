/*
 * Declares an object that raises an Updated event with the plain EventHandler signature.
 */
using System;

namespace de.ixvivia.Charis.Interfaces
{
    public interface IMapObject
    {
        event EventHandler Updated;
    }
}
