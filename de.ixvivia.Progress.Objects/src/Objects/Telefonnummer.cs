/*
 * Concrete phone-number type with no members of its own; its fields, database mapping and XML
 * handling all come from TelefonnummerBase.
 */
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Progress.Objects.Objects
{
/// <summary>
/// TelefonnummerBase's static helpers, such as NewObject, ObjectById and AllObjects, create and
/// return instances of this type.
/// </summary>
public class Telefonnummer : TelefonnummerBase, ITelefonnummer

{
    #region Constructors

    #endregion Constructors

    #region Event handling

    #endregion Event handling
}
}
