/*
 * Declares the concrete LanguageReference object, which links a language to a configuration in the
 * queries of LanguageConfiguration; its only own member is a parameterless constructor, so all
 * data comes from LanguageReferenceBase.
 */
using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Helper;
using de.ixvivia.Charis.Objects.Objects.Attributes;
using de.ixvivia.Charis.Objects.Objects.Extensions;
using de.ixvivia.Charis.Objects.WebHelper;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class LanguageReference : LanguageReferenceBase, ILanguageReference
{
  #region constructors

  public LanguageReference()
    : base()
  {

  } // public LanguageReference()

  #endregion constructors

} // public class LanguageReference : LanguageReferenceBase, ILanguageReference
