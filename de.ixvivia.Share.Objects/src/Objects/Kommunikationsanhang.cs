using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Kommunikationsanhang
    /// </summary>
    public class Kommunikationsanhang : KommunikationsanhangBase, IKommunikationsanhang
    {
        //===============public===============

    }
}
