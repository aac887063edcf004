/*
 * Holds the options for restoring from a bacpac file. Choosing a database sets the target name to
 * that database and copies its instance credentials. Choosing a file derives the target name from
 * the file name. The offered files are the bare names in the bacpac folder, sorted.
 */
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class ParameterFürVonSicherungWiederherstellen : ParameterFürVonSicherungWiederherstellenBase, IParameterFürVonSicherungWiederherstellen
{
    public void DatenbanknameChanged(Object? previousValue, Object? newValue)
    {
        updateZieldatenbankFromDatenbankname();
        updateZugangsdaten();
    }

    public void DateinameChanged(string? previousValue, string? newValue)
    {
        updateZieldatenbankFromDateiname();
    }

    public override IList<string> GetMöglicheDateinamen()
    {
        // Only top-level *.bacpac files are listed, by file name without the folder.
        return Directory.GetFiles(Database.AssureBacPacFolder(), "*.bacpac").Select(Path.GetFileName).OrderBy(x => x).ToList()!;
    }

    public override IList<string> GetMöglicheZieldatenbanknamen()
    {
        // Returns null when the database, its instance or the instance's name list is missing.
        // Otherwise it returns the distinct names, sorted.
        Datenbankname? datenbankname = Datenbankname;
        if (datenbankname is null)
        {
            return null!;
        }
        Datenbankinstanz? datenbankinstanz = datenbankname.Datenbankinstanz;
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

    private void updateZugangsdaten()
    {
        Datenbankinstanz? datenbankinstanz = Datenbankname?.Datenbankinstanz;
        // Zugangsdaten must already exist. Without an instance, all three copied values become
        // null.
        Zugangsdaten!.IntegrierteSicherheit = datenbankinstanz?.IntegrierteSicherheit;
        Zugangsdaten.Benutzername = datenbankinstanz?.Benutzername;
        Zugangsdaten.Passwort = datenbankinstanz?.Passwort;
    }

    private void updateZieldatenbankFromDateiname()
    {
        // A blank file name leaves the current target name unchanged.
        if (string.IsNullOrWhiteSpace(Dateiname))
        {
            return;
        }
        // Takes the longest database name that is a prefix, so "ShopArchiv" wins over "Shop"
        // for "ShopArchiv_x.bacpac".
        Datenbankname? dbn = Datenbankname?.Datenbankinstanz?.Datenbanknamen?.Where(x => Dateiname.StartsWith(x.Name!)).OrderByDescending(x => x.Name!.Length).FirstOrDefault();
        if (dbn is not null)
        {
            Zieldatenbankname = dbn.Name;
        }
        else
        {
            // With no known prefix and no underscore, the name is the file name without its
            // extension, for example "Shop.bacpac" gives "Shop".
            if (!Dateiname.Contains('_'))
            {
                Zieldatenbankname = Path.GetFileNameWithoutExtension(Dateiname);
            }
            else
            {
                // Keeps every dot segment except the last, and cuts the last segment at its first
                // underscore. Example: "Archiv.Shop_x.bacpac" gives "Archiv.Shop".
                string name = Path.GetFileNameWithoutExtension(Dateiname);
                string[] parts = name.Split('.');
                if (parts.Length == 0)
                {
                    Zieldatenbankname = name;
                }
                else
                {
                    string firstPart = parts.Reverse().Skip(1).Reverse().ToList().ToSeparatedString(".");
                    string secondPart = parts.Last().Contains('_') ? parts.Last().Split(['_'], StringSplitOptions.None).FirstOrDefault()! : parts.Last();
                    Zieldatenbankname = string.IsNullOrEmpty(firstPart) ? secondPart : $"{firstPart}.{secondPart}";
                }
            }
        }
    }

    private void updateZieldatenbankFromDatenbankname()
    {
        // A later file selection can replace this name through updateZieldatenbankFromDateiname.
        Zieldatenbankname = Datenbankname?.Name;
    }
}
