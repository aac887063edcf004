using System.IO.Compression;
using CsvHelper;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.SolutionManager.Objects.Names;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    /// <inheritdoc />
    public class VerwaltungVonDatenmigrationsaufgaben : VerwaltungVonDatenmigrationsaufgabenBase, IVerwaltungVonDatenmigrationsaufgaben
    {
    }
}
