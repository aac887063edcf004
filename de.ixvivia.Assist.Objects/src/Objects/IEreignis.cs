/*
 * Declares the internal operations of an event. There are change callbacks for three nullable
 * flags and several computed display values, plus actions to open a result attachment and to send
 * a confirmation of receipt or a reply.
 */
using System;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Assist.Objects.Objects
{
  internal interface IEreignis 
  {
    /// <summary>
    /// Each flag callback receives the nullable previous and new values, so null can appear on
    /// either side.
    /// </summary>
    void IstFakturiertChanged ( bool? previousValue , bool? newValue );
    void IstGutgeschriebenChanged ( bool? previousValue , bool? newValue );
    void IstBehandeltChanged ( bool? previousValue , bool? newValue );
    String GetAnzeige ();
    String GetErstelltAmAnzeige ();
    bool? GetÖffnenMöglich ();
    String GetEMailVersendetAmAnzeige ();
    bool? GetKategorisierungErfolgreich ();
    String ErgebnisanhangAusEreignisanhängeÖffnen (IObjectAdministration admin);
    /// <summary>
    /// The two sending actions each come as a pair: a bool-returning _PrepareParameter method and
    /// the action itself, both taking the same ParameterFürEMailVersand object.
    /// </summary>
    bool EmpfangsbestätigungVersenden_PrepareParameter (IObjectAdministration admin,ParameterFürEMailVersand parameter);
    String EmpfangsbestätigungVersenden (IObjectAdministration admin,ParameterFürEMailVersand parameter);
    bool RückmeldungVersenden_PrepareParameter (IObjectAdministration admin,ParameterFürEMailVersand parameter);
    String RückmeldungVersenden (IObjectAdministration admin,ParameterFürEMailVersand parameter);
  }
}
