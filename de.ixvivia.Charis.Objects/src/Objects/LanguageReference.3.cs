/*
 * Language reference object that adds no members to LanguageReferenceBase.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Generating.Code;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class LanguageReference : Objects.LanguageReferenceBase, Interfaces.ILanguageReference
    {
    }
}
