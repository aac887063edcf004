/*
 * Declares the concrete SortingDirection object; it adds only a parameterless constructor, so all
 * members come from SortingDirectionBase.
 */
using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class SortingDirection : SortingDirectionBase, ISortingDirection
{
  #region constructors

  public SortingDirection()
    : base()
  {

  } // public SortingDirection()

  #endregion constructors

} // public class SortingDirection : SortingDirectionBase, ISortingDirection
