/*
 * Adds no members; all behavior comes from ApplicationTypeReferenceBase and its interface.
 */
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.Objects
    {
    public  class ApplicationTypeReference : ApplicationTypeReferenceBase, IApplicationTypeReference
        {
        }
    }
