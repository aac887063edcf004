/*
 * Groups string constants naming the attributes of each entity type, one static class per entity,
 * with each property returning a literal identical to its own name. Every class starts with the
 * same five names, Id, Loid, CreatedOn, UpdatedOn and SortKey, which are also the first five
 * entries of UserPrivilegeBase.ColumnNames. The names specific to that entity follow them. The
 * classes hold no state and depend on nothing, so the properties can be read in any order from any
 * thread.
 */
namespace de.ixvivia.FirewallManager.Objects.Names.Attributes
{
    /// <summary>
    /// Names for EntfernterHost. These are get-only properties, not const fields, so they cannot
    /// serve as switch case labels or attribute arguments. Because nothing is inlined at the call
    /// site, a changed literal reaches callers without recompiling them.
    /// </summary>
    public static class EntfernterHost
    {
        /// <summary>
        /// These five leading names repeat verbatim in every class below and match the first five
        /// entries of UserPrivilegeBase.ColumnNames, so editing one of them in a single class
        /// leaves the classes disagreeing.
        /// </summary>
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Regel { get { return "Regel"; } }
        public static string Konfiguration { get { return "Konfiguration"; } }
        public static string IPAdresse { get { return "IPAdresse"; } }
        public static string Bezeichnung { get { return "Bezeichnung"; } }
    }

    /// <summary>
    /// Names for Firewallregel, the largest class here with 25 properties, each again returning
    /// exactly its own identifier.
    /// </summary>
    public static class Firewallregel
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        /// <summary>
        /// ErlaubteOrganisationen precedes Organisation and ErlaubteServer precedes Server; the
        /// same plural-then-singular pairing recurs in VerwaltungVonFirewallregeln and, with
        /// English names, in VerwaltungVonSpaltenkonfigurationen.
        /// </summary>
        public static string ErlaubteOrganisationen { get { return "ErlaubteOrganisationen"; } }
        public static string Organisation { get { return "Organisation"; } }
        public static string ErlaubteServer { get { return "ErlaubteServer"; } }
        public static string Server { get { return "Server"; } }
        public static string Hostname { get { return "Hostname"; } }
        public static string Name { get { return "Name"; } }
        /// <summary>
        /// GeändertAm, Einfärbung and HatNichtAktivierteÄnderung return strings with umlauts;
        /// ordinal comparison treats a precomposed ä and an a followed by a combining diaeresis as
        /// different, so text matched against these names must use the same Unicode normalization.
        /// </summary>
        public static string GeändertAm { get { return "GeändertAm"; } }
        public static string AktiviertAm { get { return "AktiviertAm"; } }
        public static string Servername { get { return "Servername"; } }
        public static string Instanzname { get { return "Instanzname"; } }
        public static string Programmpfad { get { return "Programmpfad"; } }
        public static string AlleHostsErlauben { get { return "AlleHostsErlauben"; } }
        public static string ErlaubteHosts { get { return "ErlaubteHosts"; } }
        public static string Einfärbung { get { return "Einfärbung"; } }
        public static string NameBearbeitbar { get { return "NameBearbeitbar"; } }
        public static string HatNichtAktivierteÄnderung { get { return "HatNichtAktivierteÄnderung"; } }
        public static string Fehlerhaft { get { return "Fehlerhaft"; } }
        /// <summary>
        /// Anzeige also appears in VerwaltungVonFirewallregeln, VerwaltungVonBenutzerCore,
        /// Organisation, Server, VerwaltungVonOrganisationen and VerwaltungVonServer, always as the
        /// same literal, so the string alone does not tell which entity it belongs to.
        /// </summary>
        public static string Anzeige { get { return "Anzeige"; } }
        public static string Port { get { return "Port"; } }
        public static string Protokoll { get { return "Protokoll"; } }
    }

    /// <summary>
    /// Names for VerwaltungVonFirewallregeln; every Verwaltung… class, and only those, adds Owner
    /// right after the five common names.
    /// </summary>
    public static class VerwaltungVonFirewallregeln
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string AuchRegelnAndererServerAnzeigen { get { return "AuchRegelnAndererServerAnzeigen"; } }
        public static string ErlaubteOrganisationen { get { return "ErlaubteOrganisationen"; } }
        public static string Organisation { get { return "Organisation"; } }
        public static string ErlaubteServer { get { return "ErlaubteServer"; } }
        public static string Server { get { return "Server"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        public static string Firewallregeln { get { return "Firewallregeln"; } }
    }

    /// <summary>
    /// Names for KonfigurationFirewallManager, the class with the fewest names beyond the common
    /// five: PermanentErlaubteHosts alone.
    /// </summary>
    public static class KonfigurationFirewallManager
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string PermanentErlaubteHosts { get { return "PermanentErlaubteHosts"; } }
    }

    /// <summary>
    /// Names for Language; IsoCode is a prefix of IsoCodeSuffix, so a StartsWith match on the
    /// IsoCode string also hits IsoCodeSuffix, while an equality match keeps them apart.
    /// </summary>
    public static class Language
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Name { get { return "Name"; } }
        public static string IsoCode { get { return "IsoCode"; } }
        public static string IsoCodeSuffix { get { return "IsoCodeSuffix"; } }
    }

    /// <summary>
    /// Names for LanguageConfiguration; its class name also appears as a property of
    /// LanguageReference below, returning the same literal.
    /// </summary>
    public static class LanguageConfiguration
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Languages { get { return "Languages"; } }
        public static string AllowedLanguages { get { return "AllowedLanguages"; } }
        public static string BaseLanguage { get { return "BaseLanguage"; } }
        public static string ActiveLanguages { get { return "ActiveLanguages"; } }
    }

    public static class LanguageReference
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        /// <summary>
        /// Inside LanguageReference the simple names LanguageConfiguration and Language bind to
        /// these string properties, not to the classes of the same names, so code placed in this
        /// class must qualify the types to reach them.
        /// </summary>
        public static string LanguageConfiguration { get { return "LanguageConfiguration"; } }
        public static string Language { get { return "Language"; } }
    }

    /// <summary>
    /// Names for VerwaltungVonBenutzerCore; Suchbegriff also appears in VerwaltungVonOrganisationen
    /// and VerwaltungVonServer with the same literal.
    /// </summary>
    public static class VerwaltungVonBenutzerCore
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Suchbegriff { get { return "Suchbegriff"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        public static string Benutzer { get { return "Benutzer"; } }
    }

    /// <summary>
    /// Names for VerwaltungVonBerechtigungenCore: the common five, Owner and Berechtigungen,
    /// nothing more.
    /// </summary>
    public static class VerwaltungVonBerechtigungenCore
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Berechtigungen { get { return "Berechtigungen"; } }
    }

    /// <summary>
    /// Names for VerwaltungVonSprachenCore, built exactly like VerwaltungVonBerechtigungenCore with
    /// Sprachen in place of Berechtigungen.
    /// </summary>
    public static class VerwaltungVonSprachenCore
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Sprachen { get { return "Sprachen"; } }
    }

    /// <summary>
    /// Names for ColumnConfiguration. UserLoid and TableLoid stand beside UserName,
    /// EntityNameOfTableView and TableViewName as separate names. The last three return the same
    /// literals as the matching properties of VerwaltungVonSpaltenkonfigurationen.
    /// </summary>
    public static class ColumnConfiguration
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string UserLoid { get { return "UserLoid"; } }
        public static string TableLoid { get { return "TableLoid"; } }
        public static string Fieldname { get { return "Fieldname"; } }
        public static string Width { get { return "Width"; } }
        public static string UserName { get { return "UserName"; } }
        public static string EntityNameOfTableView { get { return "EntityNameOfTableView"; } }
        public static string TableViewName { get { return "TableViewName"; } }
    }

    /// <summary>
    /// Names for VerwaltungVonSpaltenkonfigurationen; each Allowed… name is followed by a singular
    /// counterpart, with AllowedEntityNames followed by EntityNameOfTableView rather than by an
    /// EntityName.
    /// </summary>
    public static class VerwaltungVonSpaltenkonfigurationen
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string AllowedUserNames { get { return "AllowedUserNames"; } }
        public static string UserName { get { return "UserName"; } }
        public static string AllowedEntityNames { get { return "AllowedEntityNames"; } }
        public static string EntityNameOfTableView { get { return "EntityNameOfTableView"; } }
        public static string AllowedTableViewNames { get { return "AllowedTableViewNames"; } }
        public static string TableViewName { get { return "TableViewName"; } }
        public static string UserMessage { get { return "UserMessage"; } }
        public static string ColumnConfigurations { get { return "ColumnConfigurations"; } }
    }

    /// <summary>
    /// Names for Organisation; Domäne contains an umlaut, so the normalization remark on
    /// Firewallregel.GeändertAm applies here too.
    /// </summary>
    public static class Organisation
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Kurzform { get { return "Kurzform"; } }
        public static string Name { get { return "Name"; } }
        public static string Homepage { get { return "Homepage"; } }
        public static string Domäne { get { return "Domäne"; } }
        public static string Anzeige { get { return "Anzeige"; } }
    }

    /// <summary>
    /// Names for Server; within this class the simple name Organisation binds to the string
    /// property declared here, not to the Organisation class, so code placed here must qualify that
    /// type.
    /// </summary>
    public static class Server
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Hostname { get { return "Hostname"; } }
        public static string DnsName { get { return "DnsName"; } }
        public static string Ipv4Adresse { get { return "Ipv4Adresse"; } }
        public static string InterneBezeichnung { get { return "InterneBezeichnung"; } }
        /// <summary>
        /// ErlaubteOrgniasationen, also present in VerwaltungVonServer, is a different string from
        /// the ErlaubteOrganisationen of Firewallregel and VerwaltungVonFirewallregeln, so ordinal
        /// comparisons between the two fail.
        /// </summary>
        public static string ErlaubteOrgniasationen { get { return "ErlaubteOrgniasationen"; } }
        public static string Organisation { get { return "Organisation"; } }
        public static string Anzeige { get { return "Anzeige"; } }
    }

    /// <summary>
    /// Names for VerwaltungVonOrganisationen, laid out like VerwaltungVonBenutzerCore with
    /// Organisationen in place of Benutzer.
    /// </summary>
    public static class VerwaltungVonOrganisationen
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        public static string Suchbegriff { get { return "Suchbegriff"; } }
        public static string Anzeige { get { return "Anzeige"; } }
        public static string Organisationen { get { return "Organisationen"; } }
    }

    public static class VerwaltungVonServer
    {
        public static string Id { get { return "Id"; } }
        public static string Loid { get { return "Loid"; } }
        public static string CreatedOn { get { return "CreatedOn"; } }
        public static string UpdatedOn { get { return "UpdatedOn"; } }
        public static string SortKey { get { return "SortKey"; } }
        public static string Owner { get { return "Owner"; } }
        /// <summary>
        /// Inside VerwaltungVonServer this property shadows the Server class, and its literal
        /// equals both the class name and Firewallregel.Server.
        /// </summary>
        public static string Server { get { return "Server"; } }
        public static string Suchbegriff { get { return "Suchbegriff"; } }
        public static string ErlaubteOrgniasationen { get { return "ErlaubteOrgniasationen"; } }
        public static string Organisation { get { return "Organisation"; } }
        public static string Anzeige { get { return "Anzeige"; } }
    }
}
