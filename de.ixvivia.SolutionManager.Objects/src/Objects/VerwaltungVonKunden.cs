/*
 * Backs customer management. Deletion is refused unless a customer row is selected and that
 * customer has no debtor number. The customer list comes from one SQL query, ordered by name,
 * whose optional search clause matches debtor number, name or namespace.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <inheritdoc />
public class VerwaltungVonKunden : VerwaltungVonKundenBase, IVerwaltungVonKunden
{
    /// <inheritdoc />
    public override string KundeLöschen(IObjectAdministration admin)
    {
        // A selected row that is not a Kunde also becomes null here and gets the no-selection
        // message.
        var k = admin.SelectedRow("Kunden") as Kunde;

        if (k == null)
        {
            return "Es ist kein Kunde selektiert.";
        }

        if (!string.IsNullOrWhiteSpace(k.Debitor))
        {
            return "Dieser Kunde kann nicht gelöscht werden.";
        }

        return base.KundeLöschen(admin);
    }

    /// <inheritdoc />
    public override IList<Kunde> GetKunden()
    {
        return Object.ObjectsUsingSql<Kunde>(
            $@"select x.* from {KundeBase.TableName} x where 1=1 {GetSuchbegriffBedingung()} order by x.Name");
    }

    private string GetSuchbegriffBedingung()
    {
        if (string.IsNullOrWhiteSpace(Suchbegriff))
        {
            return null;
        }

        var sqlString = Suchbegriff.ToSqlString();
        // For the term abc this yields and (x.Debitor like '%abc%' or ...), which is appended
        // after where 1=1.
        return
            $@"and (x.Debitor like '%{sqlString}%' or x.Name like '%{sqlString}%' or x.Namensraum like '%{sqlString}%')";
    }
}
