using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Kommunikationskanal
    /// </summary>
    public class Kommunikationskanal : KommunikationskanalBase, IKommunikationskanal
    {
        //===============public===============

    }
}
