/*
 * Provides entity names and database table names as two static classes, Entities and
 * DatabaseTables, made of read-only string properties whose getters return a literal equal to the
 * property name. The two classes hold the same 36 members in the same order with the same values,
 * so each table name equals its entity name. The parentheses around each returned literal have no
 * effect. Nothing here holds state or depends on call order.
 */
using de.ixvivia.Charis.Objects.Meta;


namespace de.ixvivia.Share.Objects.Names
{
	/// <summary>
	/// Entity names. Core-suffixed entries keep the suffix in their value;
	/// VerwaltungVonBenutzerCore, for example, returns "VerwaltungVonBenutzerCore", while the form
	/// view for that entity is named "Verwaltung von Benutzer".
	/// </summary>
	public static class Entities
	{
		public static string Adresse
		{
			get { return ("Adresse"); }
		}

	
		public static string Anschrift
		{
			get { return ("Anschrift"); }
		}

	
		public static string Ansprechperson
		{
			get { return ("Ansprechperson"); }
		}

	
		public static string User
		{
			get { return ("User"); }
		}

	
		public static string UserPrivilege
		{
			get { return ("UserPrivilege"); }
		}

	
		public static string Privilege
		{
			get { return ("Privilege"); }
		}

	
		/// <summary>
		/// DataMigrationTask and DataMigrationTaskExecution are English names among mostly German
		/// ones. Their values match the member names exactly.
		/// </summary>
		public static string DataMigrationTask
		{
			get { return ("DataMigrationTask"); }
		}

	
		public static string DataMigrationTaskExecution
		{
			get { return ("DataMigrationTaskExecution"); }
		}

	
		public static string EMailAdresse
		{
			get { return ("EMailAdresse"); }
		}

	
		public static string EMailPostfach
		{
			get { return ("EMailPostfach"); }
		}

	
		public static string Kommunikation
		{
			get { return ("Kommunikation"); }
		}

	
		public static string Kommunikationsanhang
		{
			get { return ("Kommunikationsanhang"); }
		}

	
		public static string Kommunikationskanal
		{
			get { return ("Kommunikationskanal"); }
		}

	
		public static string Kommunikationspartner
		{
			get { return ("Kommunikationspartner"); }
		}

	
		public static string Kommunikationsverlauf
		{
			get { return ("Kommunikationsverlauf"); }
		}

	
		public static string KonfigurationShare
		{
			get { return ("KonfigurationShare"); }
		}

	
		public static string LanguageConfiguration
		{
			get { return ("LanguageConfiguration"); }
		}

	
		public static string Kunde
		{
			get { return ("Kunde"); }
		}

	
		public static string Land
		{
			get { return ("Land"); }
		}

	
		public static string Organisation
		{
			get { return ("Organisation"); }
		}

	
		/// <summary>
		/// This spelling recurs in DatabaseTables and in FormViews. Renaming it in one place alone
		/// would make the three differ.
		/// </summary>
		public static string ParameterFürKommunkationenAufräumen
		{
			get { return ("ParameterFürKommunkationenAufräumen"); }
		}

	
		public static string Language
		{
			get { return ("Language"); }
		}

	
		public static string LanguageReference
		{
			get { return ("LanguageReference"); }
		}

	
		public static string Telefonnummer
		{
			get { return ("Telefonnummer"); }
		}

	
		public static string Verwendungskategorie
		{
			get { return ("Verwendungskategorie"); }
		}

	
		/// <summary>
		/// The Verwaltung entries that follow are entities too and appear in DatabaseTables under
		/// the same names.
		/// </summary>
		public static string VerwaltungVonAnsprechpersonen
		{
			get { return ("VerwaltungVonAnsprechpersonen"); }
		}

	
		public static string VerwaltungVonBenutzerCore
		{
			get { return ("VerwaltungVonBenutzerCore"); }
		}

	
		public static string VerwaltungVonBerechtigungenCore
		{
			get { return ("VerwaltungVonBerechtigungenCore"); }
		}

	
		public static string VerwaltungVonDatenmigrationsaufgaben
		{
			get { return ("VerwaltungVonDatenmigrationsaufgaben"); }
		}

	
		public static string VerwaltungVonDatenmigrationsaufgabenausführungen
		{
			get { return ("VerwaltungVonDatenmigrationsaufgabenausführungen"); }
		}

	
		public static string VerwaltungVonEMailPostfächer
		{
			get { return ("VerwaltungVonEMailPostfächer"); }
		}

	
		public static string VerwaltungVonKommunikationen
		{
			get { return ("VerwaltungVonKommunikationen"); }
		}

	
		public static string VerwaltungVonKommunikationskanäle
		{
			get { return ("VerwaltungVonKommunikationskanäle"); }
		}

	
		public static string VerwaltungVonOrganisationen
		{
			get { return ("VerwaltungVonOrganisationen"); }
		}

	
		public static string VerwaltungVonSprachenCore
		{
			get { return ("VerwaltungVonSprachenCore"); }
		}

	
		public static string VerwaltungVonVerwendungskategorien
		{
			get { return ("VerwaltungVonVerwendungskategorien"); }
		}

	}

	/// <summary>
	/// Table names. The SQL in EMailAdresseBeiKommunikationspartnerSetzen writes the tables
	/// Kommunikationspartner, Ansprechperson and EMailAdresse as literals matching these values, so
	/// changing a value here does not change that SQL.
	/// </summary>
	public static class DatabaseTables
	{
		public static string Adresse
		{
			get { return ("Adresse"); }
		}

	
		public static string Anschrift
		{
			get { return ("Anschrift"); }
		}

	
		public static string Ansprechperson
		{
			get { return ("Ansprechperson"); }
		}

	
		public static string User
		{
			get { return ("User"); }
		}

	
		public static string UserPrivilege
		{
			get { return ("UserPrivilege"); }
		}

	
		public static string Privilege
		{
			get { return ("Privilege"); }
		}

	
		public static string DataMigrationTask
		{
			get { return ("DataMigrationTask"); }
		}

	
		public static string DataMigrationTaskExecution
		{
			get { return ("DataMigrationTaskExecution"); }
		}

	
		public static string EMailAdresse
		{
			get { return ("EMailAdresse"); }
		}

	
		public static string EMailPostfach
		{
			get { return ("EMailPostfach"); }
		}

	
		public static string Kommunikation
		{
			get { return ("Kommunikation"); }
		}

	
		public static string Kommunikationsanhang
		{
			get { return ("Kommunikationsanhang"); }
		}

	
		public static string Kommunikationskanal
		{
			get { return ("Kommunikationskanal"); }
		}

	
		/// <summary>
		/// Used as a literal table name in the update statement of
		/// EMailAdresseBeiKommunikationspartnerSetzen, aliased kp.
		/// </summary>
		public static string Kommunikationspartner
		{
			get { return ("Kommunikationspartner"); }
		}

	
		public static string Kommunikationsverlauf
		{
			get { return ("Kommunikationsverlauf"); }
		}

	
		public static string KonfigurationShare
		{
			get { return ("KonfigurationShare"); }
		}

	
		public static string LanguageConfiguration
		{
			get { return ("LanguageConfiguration"); }
		}

	
		public static string Kunde
		{
			get { return ("Kunde"); }
		}

	
		public static string Land
		{
			get { return ("Land"); }
		}

	
		public static string Organisation
		{
			get { return ("Organisation"); }
		}

	
		public static string ParameterFürKommunkationenAufräumen
		{
			get { return ("ParameterFürKommunkationenAufräumen"); }
		}

	
		public static string Language
		{
			get { return ("Language"); }
		}

	
		public static string LanguageReference
		{
			get { return ("LanguageReference"); }
		}

	
		public static string Telefonnummer
		{
			get { return ("Telefonnummer"); }
		}

	
		public static string Verwendungskategorie
		{
			get { return ("Verwendungskategorie"); }
		}

	
		public static string VerwaltungVonAnsprechpersonen
		{
			get { return ("VerwaltungVonAnsprechpersonen"); }
		}

	
		public static string VerwaltungVonBenutzerCore
		{
			get { return ("VerwaltungVonBenutzerCore"); }
		}

	
		public static string VerwaltungVonBerechtigungenCore
		{
			get { return ("VerwaltungVonBerechtigungenCore"); }
		}

	
		public static string VerwaltungVonDatenmigrationsaufgaben
		{
			get { return ("VerwaltungVonDatenmigrationsaufgaben"); }
		}

	
		public static string VerwaltungVonDatenmigrationsaufgabenausführungen
		{
			get { return ("VerwaltungVonDatenmigrationsaufgabenausführungen"); }
		}

	
		public static string VerwaltungVonEMailPostfächer
		{
			get { return ("VerwaltungVonEMailPostfächer"); }
		}

	
		public static string VerwaltungVonKommunikationen
		{
			get { return ("VerwaltungVonKommunikationen"); }
		}

	
		public static string VerwaltungVonKommunikationskanäle
		{
			get { return ("VerwaltungVonKommunikationskanäle"); }
		}

	
		public static string VerwaltungVonOrganisationen
		{
			get { return ("VerwaltungVonOrganisationen"); }
		}

	
		public static string VerwaltungVonSprachenCore
		{
			get { return ("VerwaltungVonSprachenCore"); }
		}

	
		/// <summary>
		/// The last entry, matching the last entry of Entities, so the two lists line up position
		/// by position.
		/// </summary>
		public static string VerwaltungVonVerwendungskategorien
		{
			get { return ("VerwaltungVonVerwendungskategorien"); }
		}

	}


}
