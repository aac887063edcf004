/*
 * Declares the parameter object for a new ticket. It supplies the possible solutions and the five
 * list actions over its attachments.
 */
using System;
using System.Collections.Generic;

using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects {
  internal interface IParameterFürNeuesTicket {
    IList<Lösung> GetMöglicheLösungen ();
    String EreignisanhangAusAnhängeÖffnen (IObjectAdministration admin);
    String EreignisanhangInAnhängeAnlegen (IObjectAdministration admin);
    String EreignisanhangAusAnhängeLöschen (IObjectAdministration admin);
    String EreignisanhangAusAnhängeNachOben (IObjectAdministration admin);
    String EreignisanhangAusAnhängeNachUnten (IObjectAdministration admin);
  }
}
