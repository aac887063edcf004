/*
 * Declares AdministrationOfApplicationTypes with no members of its own, so every behavior comes
 * from AdministrationOfApplicationTypesBase and the interface.
 */
using System.Web;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class AdministrationOfApplicationTypes : AdministrationOfApplicationTypesBase, IAdministrationOfApplicationTypes
    {
    }
}
