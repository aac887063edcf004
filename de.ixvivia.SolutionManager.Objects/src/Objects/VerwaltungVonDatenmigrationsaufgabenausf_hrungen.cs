using CsvHelper;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using Encoding = System.Text.Encoding;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    /// <inheritdoc />
    public class VerwaltungVonDatenmigrationsaufgabenausführungen : VerwaltungVonDatenmigrationsaufgabenausführungenBase, IVerwaltungVonDatenmigrationsaufgabenausführungen
    {
    }
}
