using de.ixvivia.FirewallManager.Objects.DataObjects;
using System.Xml.Serialization;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
	/// <summary>
	/// <para>Business-Objekt &quot;Verwaltung von Sprachen (Core)&quot;.</para>
	/// </summary>
    public class VerwaltungVonSprachenCore : VerwaltungVonSprachenCoreBase, IVerwaltungVonSprachenCore
    {
    }
}
