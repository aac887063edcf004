/*
 * Declares an internal interface with two getters: a nullable int count and an IList of
 * Kommunikation objects.
 */
using System.Collections.Generic;
using System.Security.Cryptography;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IParameterFürKommunkationenAufräumen
    {
        int? GetAnzahlZuLöschendeKommunikationen();
        IList<Kommunikation> GetZuLöschendeKommunikationen();
    }
}
