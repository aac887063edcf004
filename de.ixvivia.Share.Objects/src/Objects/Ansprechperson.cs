/*
 * Keeps a contact person's derived fields in step with its own data. Changes to first name, last
 * name, title, label or e-mail address rebuild the display text Anzeige. E-mail-based detection
 * fills in domain, organisation, first name and last name, but only where they are still empty.
 * Aktualisieren runs detection, copies the first address from EMailAdressen into EMailAdresse,
 * rebuilds the display text and writes the row, in that order, so the display text sees any
 * detected names. The two phone getters split Telefonnummern by whether the category label starts
 * with "mobil", ignoring case.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.Names;
using FormViews = de.ixvivia.Share.Objects.Names.FormViews;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Represents a contact person as table in the database.
    /// </summary>
    public class Ansprechperson : AnsprechpersonBase, IAnsprechperson
    {
        
        /// <summary>
        /// Takes the Adresse of the first entry in EMailAdressen, so a null collection, an empty
        /// one, or a null first entry all give null.
        /// </summary>
        public void UpdateEMailAdresse()
        {
        	var x = EMailAdressen;
        	if ( null == x )  {EMailAdresse = null;} else {EMailAdresse = x.FirstOrDefault()?.Adresse;}
        }
        
        /// <summary>
        /// Detection runs on the EMailAdresse held before it is refreshed from the collection; the
        /// display text is then rebuilt with any names detection filled in, and only then is the
        /// object written.
        /// </summary>
        public void Aktualisieren()
        {
        	automatischeErkennung();
        	UpdateEMailAdresse();
        	updateAnzeige();
        	WriteToDatabase(true);
        }

        public void NachnameChanged( string previousValue, string newValue )
        {
            updateAnzeige();
        }

        public void BezeichnungChanged( string previousValue, string newValue )
        {
            updateAnzeige();
        }

        /// <summary>
        /// Detection runs after the display text is rebuilt, so names it fills in from the new
        /// address reach Anzeige only on a later rebuild.
        /// </summary>
        public void EMailAdresseChanged( string previousValue, string newValue )
        {
            updateAnzeige();
            automatischeErkennung();
        }
        
        public void TitelChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }
        
        public void VornameChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }
        

        /// <summary>
        /// Runs detection on the in-memory object and returns null without writing; admin is not
        /// used.
        /// </summary>
        public override string AutomatischeErkennung(IObjectAdministration admin)
        {
        	automatischeErkennung();
        	return null;
        }
        
        /// <summary>
        /// Shows the object from OwnObject, clears its filters, then narrows it to this contact's
        /// organisation and to this contact before saving it; returns null whether or not that
        /// object exists.
        /// </summary>
        public override string KommunikationenAnzeigen(IObjectAdministration admin)
		{
			var vvk = OwnObject<VerwaltungVonKommunikationen>();
			if ( null == vvk ) {return null;}
			                                          
			admin.ShowObject( vvk, FormViews.VerwaltungVonKommunikationen.VerwaltungVonKommunikationen_ );
			vvk.AlleFilterLöschen( admin );
			vvk.Organisation = Organisation;
			vvk.Ansprechperson = this;
			vvk.WriteToDatabase(true);
			return null;
		}
        
        public override string GetTelefonnummerAnzeige()
        {
        	if ( null == Telefonnummern ) {return null;}
        	if ( ! Telefonnummern.Any() ) {return null;}
        	// Picks the first number whose category label exists and does not start with "mobil";
        	// numbers without a category or label are skipped by both getters, so neither getter
        	// shows them.
        	var telefonNummer = Telefonnummern.FirstOrDefault( x => x.Kategorie?.Bezeichnung !=null && !x.Kategorie.Bezeichnung.StartsWith( "mobil", StringComparison.CurrentCultureIgnoreCase ));
        	return telefonNummer?.Nummer;
        }
        
        public override string GetMobiltelefonnummerAnzeige()
        {
        	if ( null == Telefonnummern ) {return null;}
        	if ( ! Telefonnummern.Any() ) {return null;}
        	var mobilTelefonNummer = Telefonnummern.FirstOrDefault( x => x.Kategorie?.Bezeichnung !=null && x.Kategorie.Bezeichnung.StartsWith( "mobil", StringComparison.CurrentCultureIgnoreCase ));
        	// A mobile number flagged NurImNotfallBenutzen gets a prefix, e.g. "123" becomes "Nur
        	// im Notfall: 123"; without a flag or match the plain number or null is returned.
        	return mobilTelefonNummer?.NurImNotfallBenutzen == true ? $"Nur im Notfall: {mobilTelefonNummer.Nummer}" : mobilTelefonNummer?.Nummer;
        }
        
        private void automatischeErkennung()
        {
        	var email = EMailAdresse;
        	if ( string.IsNullOrWhiteSpace( email ) ) {return;}
        	if ( string.IsNullOrEmpty( Domäne ) ) {Domäne = domäneExtrahieren(email);}
			if ( Organisation == null ) {Organisation = Organisation.FindByDomäne(Domäne);}
			var benutzerName = benutzernameExtrahieren(email);
			// Names are derived only when the user part contains a dot; info@… or an address
			// starting with '@' (empty user part) stops after the domain and organisation steps.
			if ( benutzerName.IndexOf('.') < 0 ) {return;}
			if ( string.IsNullOrEmpty( Vorname ) ) {Vorname = vornameExtrahieren(benutzerName);}
        	if ( string.IsNullOrEmpty( Nachname ) ) {Nachname = nachnameExtrahieren(benutzerName);}
        }
        
        private string vornameExtrahieren(string benutzername)
        {
        	if ( string.IsNullOrWhiteSpace( benutzername ) ) {return null;}
        	var p = benutzername.IndexOf('.');
        	// Without a dot the whole user name is the first name; automatischeErkennung never
        	// reaches this branch because it checks for a dot first.
        	if ( p < 0 ) {return benutzername.StartUpper();}
        	return benutzername.Substring(0, p).StartUpper();
        	
        }
        
        private string nachnameExtrahieren(string benutzername)
        {
        	if ( string.IsNullOrWhiteSpace( benutzername ) ) {return null;}
        	var p = benutzername.IndexOf('.');
        	// Everything after the first dot is the last name, so "a.b.c" gives "b.c"; "anna." has
        	// p 4 and length 5, so pos 5 gives null.
        	if ( p < 0 ) {return null;}
        	
        	int pos = p + 1; 
        	if ( benutzername.Length <= pos ) {return null;}
        	return benutzername.Substring( pos ).StartUpper();
        }
        
        
        private string benutzernameExtrahieren(string emailAdresse)
        {
        	if ( string.IsNullOrWhiteSpace( emailAdresse ) ) {return null;}
        	var p = emailAdresse.IndexOf('@');
        	// Without '@' the whole string counts as the user name.
        	if ( p < 0 ) {return emailAdresse;}
        	return emailAdresse.Substring(0, p);
        	
        }
        
        private static string domäneExtrahieren(string emailAdresse)
        {
        	if ( string.IsNullOrWhiteSpace( emailAdresse ) ) {return null;}
        	var p = emailAdresse.IndexOf('@');
        	// Returns the text after the first '@'; "x@" has length 2 and pos 2, so it gives null.
        	if ( p < 0 ) {return null;}
        	
        	int pos = p + 1; 
        	if ( emailAdresse.Length <= pos ) {return null;}
        	return emailAdresse.Substring( pos );
        }
        
        private void updateAnzeige()
        {
        	// Vorname and Nachname are tested for whitespace but Bezeichnung only for empty, so a
        	// Bezeichnung of spaces is used as the display text.
        	if ( string.IsNullOrWhiteSpace(Vorname) && string.IsNullOrWhiteSpace( Nachname ) && string.IsNullOrEmpty( Bezeichnung ) )
			{
				Anzeige = this.EMailAdresse;
				return;
			}
        	if ( string.IsNullOrWhiteSpace(Vorname) && string.IsNullOrWhiteSpace( Nachname ) && !string.IsNullOrEmpty( Bezeichnung ) )
			{
				Anzeige = Bezeichnung;
				return;
			}
			
			// With a first name the result is [Titel ]Vorname Nachname, e.g. "Dr. Eva Roth", and a
			// null Nachname leaves a trailing space; without a first name it is [Titel ]Nachname.
			Anzeige =
				!string.IsNullOrWhiteSpace(Vorname) ? 
					(string.IsNullOrWhiteSpace(Titel))? 
						Vorname + " " + Nachname : 
						Titel + " " + Vorname + " " + Nachname  
						:
						(!string.IsNullOrWhiteSpace(Titel))? 
							Titel + " " + Nachname
							:
							Nachname ?? ""
			            ;
        }
    }
}
