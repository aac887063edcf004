/*
 * Declares the concrete HorizontalAlignment object; its only own member is a parameterless
 * constructor calling the base one, so all data and behaviour come from HorizontalAlignmentBase.
 */
using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class HorizontalAlignment : HorizontalAlignmentBase, IHorizontalAlignment
{
  #region constructors

  public HorizontalAlignment()
    : base()
  {

  } // public HorizontalAlignment()

  #endregion constructors

} // public class HorizontalAlignment : HorizontalAlignmentBase, IHorizontalAlignment
