/*
 * Declares the parameter object for creating new events. It supplies the allowed event types and
 * the five list actions for event attachments.
 */
using System;
using System.Collections.Generic;

using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects {
  internal interface IParameterFürNeueEreignisse {
    IList<Ereignistyp> GetErlaubteEreignistypen ();
    /// <summary>
    /// The attachment actions are open, create, delete, move up and move down, each given the
    /// object administration and returning a string.
    /// </summary>
    String EreignisanhangAusEreignisanhängeÖffnen (IObjectAdministration admin);
    String EreignisanhangInEreignisanhängeAnlegen (IObjectAdministration admin);
    String EreignisanhangAusEreignisanhängeLöschen (IObjectAdministration admin);
    String EreignisanhangAusEreignisanhängeNachOben (IObjectAdministration admin);
    String EreignisanhangAusEreignisanhängeNachUnten (IObjectAdministration admin);
  }
}
