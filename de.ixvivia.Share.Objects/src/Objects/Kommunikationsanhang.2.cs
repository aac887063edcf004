/*
 * Concrete attachment type that adds no state or behaviour of its own; it makes the abstract
 * KommunikationsanhangBase instantiable and declares IKommunikationsanhang on it.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
    public class Kommunikationsanhang : KommunikationsanhangBase, IKommunikationsanhang
    {
        public Kommunikationsanhang()
            : base()
        {
        }
    }
}
