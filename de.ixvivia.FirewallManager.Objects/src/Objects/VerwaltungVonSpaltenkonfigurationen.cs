/*
 * Concrete column-configuration management type that adds only a public parameterless constructor
 * to its generated base and implements IVerwaltungVonSpaltenkonfigurationen.
 */
using System.Data.Common;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.FirewallManager.Objects.Validations;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
	public class VerwaltungVonSpaltenkonfigurationen
		: VerwaltungVonSpaltenkonfigurationenBase
		, IVerwaltungVonSpaltenkonfigurationen
	{
		/// <summary>
		/// Konstruktor.
		/// </summary>
		public VerwaltungVonSpaltenkonfigurationen()
		{
		}
	}
}
