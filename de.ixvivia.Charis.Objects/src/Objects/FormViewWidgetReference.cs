/*
 * Declares the concrete FormViewWidgetReference object, whose only own member is a parameterless
 * constructor calling the base one, so all its data and its IFormViewWidgetReference
 * implementation come from FormViewWidgetReferenceBase.
 */
using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class FormViewWidgetReference : FormViewWidgetReferenceBase, IFormViewWidgetReference
{
  #region constructors

  public FormViewWidgetReference()
    : base()
  {

  } // public FormViewWidgetReference()

  #endregion constructors

} // public class FormViewWidgetReference : FormViewWidgetReferenceBase, IFormViewWidgetReference
