
/*
 * Adds nothing of its own; its behaviour comes from VerwaltungVonDatenmigrationsaufgabenBase.
 */
namespace de.ixvivia.Assist.Objects.Objects
{
    public class VerwaltungVonDatenmigrationsaufgaben : VerwaltungVonDatenmigrationsaufgabenBase, IVerwaltungVonDatenmigrationsaufgaben
    {
    }
}
