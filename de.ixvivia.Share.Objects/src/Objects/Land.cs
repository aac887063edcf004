using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Land
    /// </summary>
    public class Land : LandBase, ILand
    {
        //===============public===============

    }
}
