/*
 * Keeps VollständigerName as "Namensraum.Name" whenever either part changes. The allowed
 * organisations are every organisation, sorted by Kurzform and then Name.
 */
using System.Collections.Generic;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class Lösung : LösungBase, ILösung
{
    public void NameChanged(string previousValue, string newValue)
    {
        updateVollständigerName();
    }

    public void NamensraumChanged(string previousValue, string newValue)
    {
        updateVollständigerName();
    }

    public override IList<Organisation> GetErlaubteOrgniasationen()
    {
        return Organisation
            .ObjectsUsingSql<Organisation>($"select\r\n    {Organisation.GetColumnNamesAsString("x")}\r\nfrom\r\n    {Names.DatabaseTables.Organisation} x\r\norder by\r\n    x.{Names.Attributes.Organisation.Kurzform},\r\n    x.{Names.Attributes.Organisation.Name}")!;
    }

    private void updateVollständigerName()
    {
        // Example: "Shop" in "Handel" gives "Handel.Shop". If either part is blank, the full name
        // is null.
        VollständigerName = string.IsNullOrWhiteSpace(Namensraum) || string.IsNullOrWhiteSpace(Name) ? null : $"{Namensraum}.{Name}";
    }
}
