/*
 * Contract for objects that expose an Updated event of type EventHandler.
 */
using System;

namespace de.ixvivia.Charis.Interfaces
{
    public interface IMapObject
    {
        event EventHandler Updated;
    }
}
