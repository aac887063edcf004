/*
 * Holds the options for creating a backup. New objects default to the selected database only, with
 * date and time in the file name. The change handlers keep NurSelektierteDatenbank and
 * AlleDatenbanken opposite, copy credentials from the chosen instances into the source and target
 * credential objects, and recompute Dateiname.
 */
using System.Collections.Generic;
using System.Linq;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class ParameterFürDatenbanksicherungErstellen : ParameterFürDatenbanksicherungErstellenBase, IParameterFürDatenbanksicherungErstellen
{
    public override void InitializeNewObject()
    {
        base.InitializeNewObject();
        NurSelektierteDatenbank = true;
        DatumAnhängen = true;
        UhrzeitAnhängen = true;
    }

    public void ImportierenInChanged(Object? previousValue, Object? newValue)
    {
        updateZugangsdatenZiel();
    }

    public void DatenbanknameQuelleChanged(Object? previousValue, Object? newValue)
    {
        updateDateiname();
        updateZugangsdatenQuelle();
    }

    public void DatumAnhängenChanged(bool? previousValue, bool? newValue)
    {
        updateDateiname();
    }

    public void UhrzeitAnhängenChanged(bool? previousValue, bool? newValue)
    {
        updateDateiname();
    }

    public void NurSelektierteDatenbankChanged(bool? previousValue, bool? newValue)
    {
        // The two flags mirror each other, so setting one always sets the other to its opposite.
        AlleDatenbanken = NurSelektierteDatenbank != true;
        updateDateiname();
    }

    public void AlleDatenbankenChanged(bool? previousValue, bool? newValue)
    {
        NurSelektierteDatenbank = AlleDatenbanken != true;
        updateDateiname();
    }

    /// <summary>
    /// Returns null when there is no target instance or it has no database names. Otherwise it
    /// returns the distinct names, sorted.
    /// </summary>
    public override IList<string> GetMöglicheDatenbanknamenZiel()
    {
        Datenbankinstanz? datenbankinstanz = ImportierenIn;
        if (datenbankinstanz is null)
        {
            return null!;
        }
        IList<Datenbankname>? datenbanknamen = datenbankinstanz.Datenbanknamen;
        if (datenbanknamen is null)
        {
            return null!;
        }
        return datenbanknamen.Select(x => x.Name!).Distinct().OrderBy(x => x).ToList();
    }

    private void updateZugangsdatenQuelle()
    {
        Datenbankinstanz? datenbankinstanz = DatenbanknameQuelle?.Datenbankinstanz;
        // ZugangsdatenQuelle must already exist. Without a source instance, all three copied
        // values become null.
        ZugangsdatenQuelle!.IntegrierteSicherheit = datenbankinstanz?.IntegrierteSicherheit;
        ZugangsdatenQuelle.Benutzername = datenbankinstanz?.Benutzername;
        ZugangsdatenQuelle.Passwort = datenbankinstanz?.Passwort;
    }

    private void updateZugangsdatenZiel()
    {
        Datenbankinstanz? datenbankinstanz = ImportierenIn;
        ZugangsdatenZiel!.IntegrierteSicherheit = datenbankinstanz?.IntegrierteSicherheit;
        ZugangsdatenZiel.Benutzername = datenbankinstanz?.Benutzername;
        ZugangsdatenZiel.Passwort = datenbankinstanz?.Passwort;
    }

    /// <summary>
    /// There is no single file name when every database is backed up or no source database name is
    /// set.
    /// </summary>
    private void updateDateiname()
    {
        if (AlleDatenbanken == true)
        {
            Dateiname = null;
            return;
        }
        string? databasename = DatenbanknameQuelle?.Name;
        if (string.IsNullOrWhiteSpace(databasename))
        {
            Dateiname = null;
            return;
        }
        Dateiname = Datenbankname.GetBacpacFilename(databasename, DatumAnhängen, UhrzeitAnhängen);
    }
}
