/*
 * Declares the concrete ParameterForFolder object; it adds only a parameterless constructor, so
 * all of its members come from ParameterForFolderBase.
 */
using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class ParameterForFolder : ParameterForFolderBase, IParameterForFolder
{
  #region constructors

  public ParameterForFolder()
    : base()
  {

  } // public ParameterForFolder()

  #endregion constructors

} // public class ParameterForFolder : ParameterForFolderBase, IParameterForFolder
