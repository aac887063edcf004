/*
 * Declares the internal IKunde contract: two change callbacks, each receiving the previous and the
 * new string value of one property.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools.Core;
using de.ixvivia.Charis.Tools.Core.Collections;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IKunde
    {
        void NameChanged(string previousValue, string newValue);
        void DebitorChanged(string previousValue, string newValue);
    }
}
