/*
 * Declares the class over its base class and interface without adding any members.
 */
using CsvHelper;
using CsvHelper.Configuration;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class VerwaltungVonDatenmigrationsaufgaben : VerwaltungVonDatenmigrationsaufgabenBase,
    IVerwaltungVonDatenmigrationsaufgaben
{
}
