/*
 * Concrete e-mail address class whose display text, as returned by GetAnzeige, is just the raw
 * Adresse value, with no name or other formatting added.
 */
using System;
using System.Collections.Concurrent;
using de.ixvivia.Assist.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using static de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class EMailAdresse : EMailAdresseBase, IEMailAdresse
    {
        public override string GetAnzeige()
        {
            return Adresse;
        }
    }
}
