using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// A solution used by another one; the entities of the used solution can be referred to and
/// their attributes inherited.
/// </summary>
public class Lösungsverweis : LösungsverweisBase, ILösungsverweis
{
    /// <summary>
    /// Every solution but the referring one, by full name.
    /// </summary>
    public override IList<Lösung> GetMöglicheLösungen()
    {
        return AllObjects<Lösung>(DbSettings)
            .Where(x => x.Id != VerweisendeLösung?.Id)
            .OrderBy(x => x.VollständigerName)
            .ToList();
    }

    /// <summary>
    /// Takes the entities of the used solution's model database over into its Entitäten.
    /// </summary>
    public override string EntitätenAktualisieren(IObjectAdministration admin)
    {
        if (VerwieseneLösung == null)
            return "Es ist keine verwendete Lösung angegeben.";
        admin.Await(worker => VerwieseneLösung.EntitätenAktualisieren());
        return null;
    }
}
