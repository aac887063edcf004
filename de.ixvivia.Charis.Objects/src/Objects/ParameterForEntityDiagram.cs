/*
 * Declares the concrete ParameterForEntityDiagram object; it adds only a parameterless constructor
 * calling the base one, so all members come from ParameterForEntityDiagramBase.
 */
using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class ParameterForEntityDiagram : ParameterForEntityDiagramBase, IParameterForEntityDiagram
{
  #region constructors

  public ParameterForEntityDiagram()
    : base()
  {

  } // public ParameterForEntityDiagram()

  #endregion constructors

} // public class ParameterForEntityDiagram : ParameterForEntityDiagramBase, IParameterForEntityDiagram
