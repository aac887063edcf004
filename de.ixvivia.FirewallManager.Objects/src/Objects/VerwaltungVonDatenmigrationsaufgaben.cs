/*
 * Concrete entity type over the abstract base below; it adds only a public parameterless
 * constructor and the IVerwaltungVonDatenmigrationsaufgaben interface, so all persistence, XML and
 * lookup behaviour comes from the base.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System.Data.Common;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
    public class VerwaltungVonDatenmigrationsaufgaben : VerwaltungVonDatenmigrationsaufgabenBase, IVerwaltungVonDatenmigrationsaufgaben
    {
        #region constructors
        public VerwaltungVonDatenmigrationsaufgaben()
        {
        }
        #endregion constructors
    }
}
