/*
 * Joins the services base class to its interface, with only an empty public constructor.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

public class AdministrationOfServices : AdministrationOfServicesBase, IAdministrationOfServices
{
    public AdministrationOfServices()
    {
    }
}
