namespace de.ixvivia.Share.Objects.Objects
{
	/// <summary>  
	/// UML-Class: Adresse: Die Adresse des Supervisors. Folgt der Anschrift auf das Geschäftspapier.  
	/// </summary>  
	public class Adresse : AdresseBase,  IAdresse
	{

		/// <summary>
		/// Concrete type that the static helpers in AdresseBase create and return.
		/// </summary>
		public Adresse()
		{
		}

	}
}
