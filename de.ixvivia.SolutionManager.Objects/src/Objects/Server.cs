using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.SolutionManager.Objects.Names;
using de.ixvivia.Charis.Tools;
using Attributes = de.ixvivia.SolutionManager.Objects.Names.Attributes;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// Auf einem Server werden Windows-Dienste installiert, welche einen oder mehrere Prozesse kontrollieren.
/// </summary>
public class Server : ServerBase, IServer
{

    /// <summary>
    /// Gibt das erste Objekt zurück, dessen Ipv4-Adresse und Hostname übereinstimmen zu den Parametern.
    /// Gibt es noch kein Objekt, wird null zurückgegeben.
    /// </summary>
    public static Server Find(string ipAdresse, string hostname)
    {
        // Both values go into the where clause, so a blank one returns null at once instead of
        // querying for empty columns.
        if (string.IsNullOrWhiteSpace(ipAdresse)) return null;
        if (string.IsNullOrWhiteSpace(hostname)) return null;
        // With "top 1" and "order by x.Id asc", the oldest matching row wins when several rows
        // share host name and address.
        return ObjectUsingSql<Server>(
        $@"select top 1
   {GetColumnNamesAsString("x")}
from
   {TableName} x
where
   x.{Attributes.Server.Ipv4Adresse}='{ipAdresse.ToSqlString()}'
   and x.{Attributes.Server.Hostname}='{hostname.ToSqlString()}'
order by
   x.Id asc");
    }

    /// <summary>
    /// Gibt eine Liste aller vorhandenen Objekte dieses Types zurück.
    /// </summary>
    public static IList<Server> AllObjects()
    {
        return ObjectsUsingSql(
        $@"select
   {GetColumnNamesAsString("x")}
from
   {TableName} x
order by
   x.{Attributes.Server.Anzeige}");
    }

    /// <summary>
    /// Gibt eine Liste aller vorhandenen Server zurück, die der angegebenen Organisation zugeordnet sind.
    /// </summary>
    public static IList<Server> AllObjects(OrganisationBase organisation)
    {
        // A null organisation means no filter, so every server is returned.
        if (organisation == null) return AllObjects<Server>();
        return ObjectsUsingSql<Server>(
        $@"select
    {GetColumnNamesAsString("x")}
from
    [{DatabaseTables.Server}] x
where
    x.[{Attributes.Server.Organisation}]={organisation.Id}
order by
    x.{Attributes.Server.Anzeige}");
    }


    /// <summary>
    /// Gibt das erste Objekt zurück, dessen Hostname mit dem Netzwerknamen des 
    /// momentan genutzten Computers übereinstimmt. Gibt es noch keinen dazu 
    /// passenden Eintrag in der Datenbank, dann wird null zurückgegeben.
    /// </summary>
    public static Server GetCurrentServer()
    {
        var hostname = Environment.MachineName.ToSqlString();

        // Only the host name is filtered in SQL; the choice by address is made in memory below.
        var servers = ObjectsUsingSql<Server>(
        $@"select
    {GetColumnNamesAsString("x")}
from
    [{DatabaseTables.Server}] x
where
    x.[{Attributes.Server.Hostname}]='{hostname}'");

        return servers?.FirstOrDefault(x => Equals(x.Ipv4Adresse, MyIp)) ??
               servers?.FirstOrDefault(x => string.IsNullOrEmpty(x.Ipv4Adresse));
    }

    #region "virtuelle Attribute"
    /// <summary>
    /// Führt die Aktualisierung der Anzeige aus.
    /// </summary>
    public void Update() => updateAnzeige();
    #endregion  
    #region "virtuelle Methoden"
    /// <summary>
    /// Wird nach der Initialisierung des Frames und aller Attribute mit den Standardwerten aufgerufen.
    /// Setzt Hostname und Ipv4-Adresse des aktuellen Computers, wenn sie noch leer sind.
    /// </summary>
    public override void InitializeNewObject()
    {
        // The base call runs first so defaults exist before filling. Both update methods only fill
        // blank values, so stored values are kept.
        base.InitializeNewObject();
        updateHostname();
        updateIpv4Adresse();
    }

    #endregion
    #region "Wertetestmethoden"

    /// <summary>
    /// Wird nach der Änderung von Organisation in der Datenbank aufgerufen.
    /// </summary>
    public void OrganisationChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue) => updateAnzeige();

    /// <summary>
    /// Wird nach der Änderung von Hostname in der Datenbank aufgerufen.
    /// </summary>
    public void HostnameChanged(string previousValue, string newValue) => updateAnzeige();

    /// <summary>
    /// Wird nach der Änderung von Dnsname in der Datenbank aufgerufen.
    /// </summary>
    public void DnsNameChanged(string previousValue, string newValue) => updateAnzeige();

    /// <summary>
    /// Wird nach der Änderung von Ipv4Adresse in der Datenbank aufgerufen.
    /// </summary>
    public void Ipv4AdresseChanged(string previousValue, string newValue) => updateAnzeige();


    #endregion

    /// <summary>
    /// Gibt eine Liste aller Organisationen zurück
    /// </summary>
    public override IList<Organisation> GetErlaubteOrgniasationen()
    {
        return ObjectsUsingSql<Organisation>(
        $@"select
    {OrganisationBase.GetColumnNamesAsString("x")}
from
    {DatabaseTables.Organisation} x
order by
    x.{Names.Attributes.Organisation.Kurzform},
    x.{Names.Attributes.Organisation.Name}");
    }

    private void updateHostname()
    {
        if (!string.IsNullOrWhiteSpace(Hostname)) return;
        Hostname = Environment.MachineName;
    }

    private void updateIpv4Adresse()
    {
        if (!string.IsNullOrWhiteSpace(Ipv4Adresse)) return;
        Ipv4Adresse = MyIp;
    }

    private void updateAnzeige()
    {
        // Precedence of the display name: DnsName, then Hostname, then Ipv4Adresse.
        var name = string.IsNullOrEmpty(DnsName) ?
            string.IsNullOrEmpty(Hostname) ?
                Ipv4Adresse :
                Hostname :
            DnsName;

        // Example: name "srv01" and organisation display "ABC" give "srv01 (ABC)".
        Anzeige = Organisation == null ? name : $"{name} ({Organisation.Anzeige})";
    }

    private static string myIp;
    /// <summary>
    /// The address is resolved once per process and then cached, so a later change of the machine
    /// address is not picked up.
    /// </summary>
    private static string MyIp => myIp ?? (myIp = RuntimeSettings.GetMyIp());
}
