/*
 * Folder parameter object that adds no members to ParameterForFolderBase.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Generating.Code;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class ParameterForFolder : Objects.ParameterForFolderBase, Interfaces.IParameterForFolder
    {
    }
}
