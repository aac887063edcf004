/*
 * Overrides two base methods of the Datenbank type: one loads every organisation with raw SQL, and
 * the other returns a fixed set of purpose labels.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Objects.Names;
using Attributes = de.ixvivia.DatabaseManager.Objects.Names.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class Datenbank: DatenbankBase, IDatenbank {

    public override IList<Organisation> GetErlaubteOrgniasationen() {
        // No where clause, so every organisation row is returned, sorted by Kurzform and then
        // Name.
        return Organisation.ObjectsUsingSql($@"select
    {OrganisationBase.GetColumnNamesAsString("x")}
from
    {DatabaseTables.Organisation} x
order by
    x.{Attributes.Organisation.Kurzform},
    x.{Attributes.Organisation.Name}");
    }

    
    public override IList<string> GetMöglicheVerwendungszwecke() {
        // A new list is built on each call, so a caller changing it affects no one else.
        return new List<string> {
            "Dev",
            "Test",
            "Prod"
        };
    }

}
