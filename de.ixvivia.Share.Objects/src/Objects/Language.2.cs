using System.Data.Common;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;


namespace de.ixvivia.Share.Objects.Objects
{
	/// <summary>
	/// Der Typ Language repräsentiert die Sprachen der Terminologie.
	/// </summary>
	public class Language : LanguageBase, ILanguage
	{

	}
}
