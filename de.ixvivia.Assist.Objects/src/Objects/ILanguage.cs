/*
 * Declares how a language object gives its ISO code suffix as a string.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects {
  internal interface ILanguage {
    String GetIsoCodeSuffix ();
  }
}
