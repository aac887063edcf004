/*
 * Declares the internal operations of a ticket. It has change callbacks for title, organisation,
 * solution, billing type and the action-needed flag, computed values such as possible solutions,
 * events, background color and total effort, and actions to open, create, merge, split and
 * navigate.
 */
using System;
using System.Collections.Generic;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface ITicket 
  {
    void TitelChanged ( String previousValue , String newValue );
    /// <summary>
    /// The reference callbacks pass the previous and new values as plain Object, so either side may
    /// be null or any object type.
    /// </summary>
    void OrganisationChanged ( Object previousValue , Object newValue );
    void LösungChanged ( Object previousValue , Object newValue );
    void AbrechenbarkeitChanged ( Object previousValue , Object newValue );
    void HatHandlungsbedarfChanged ( bool? previousValue , bool? newValue );
    IList<Lösung> GetMöglicheLösungen ();
    IList<Ereignis> GetEreignisse ();
    String GetHintergrundfarbe ();
    int? GetGesamtaufwand ();
    String EreignisAusEreignisseÖffnen (IObjectAdministration admin);
    /// <summary>
    /// Creating an event takes a ParameterFürNeueEreignisse in addition to the object
    /// administration.
    /// </summary>
    String EreignisInEreignisseAnlegen (IObjectAdministration admin,ParameterFürNeueEreignisse parameter);
    /// <summary>
    /// The merge is declared as a pair: a bool-returning _PrepareParameter method and the merge
    /// action, both taking the same ParameterFürTicketzusammenführung object.
    /// </summary>
    bool TicketZusammenführen_PrepareParameter (IObjectAdministration admin,ParameterFürTicketzusammenführung parameter);
    String TicketZusammenführen (IObjectAdministration admin,ParameterFürTicketzusammenführung parameter);
    String TicketSplitten (IObjectAdministration admin);
    String ElternTicketÖffnen (IObjectAdministration admin);
    String ZugehörigesTicketÖffnen (IObjectAdministration admin);
  }
}
