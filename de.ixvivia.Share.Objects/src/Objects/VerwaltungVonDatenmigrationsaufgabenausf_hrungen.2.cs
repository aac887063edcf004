/*
 * Concrete type over its base that implements IVerwaltungVonDatenmigrationsaufgabenausführungen
 * and adds only a public parameterless constructor.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Share.Objects.Objects
{
	public class VerwaltungVonDatenmigrationsaufgabenausführungen : VerwaltungVonDatenmigrationsaufgabenausführungenBase, IVerwaltungVonDatenmigrationsaufgabenausführungen
	{
		public VerwaltungVonDatenmigrationsaufgabenausführungen() { }
	}
}
