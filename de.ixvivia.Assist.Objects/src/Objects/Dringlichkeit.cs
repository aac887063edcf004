/*
 * Binds DringlichkeitBase to IDringlichkeit with an empty public constructor; behaviour lives
 * entirely in the base class.
 */
using de.ixvivia.Assist.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class Dringlichkeit : DringlichkeitBase, IDringlichkeit
    {
        public Dringlichkeit()
        { }
    }
}
