/*
 * Declares the concrete ParameterForFile object; it adds only a parameterless constructor, so all
 * members come from ParameterForFileBase.
 */
using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class ParameterForFile : ParameterForFileBase, IParameterForFile
{
  #region constructors

  public ParameterForFile()
    : base()
  {

  } // public ParameterForFile()

  #endregion constructors

} // public class ParameterForFile : ParameterForFileBase, IParameterForFile
