namespace de.ixvivia.SolutionManager.Objects.Objects
{
	/// <summary>
	/// Change hooks on an organisation, and the updates of its namespace and its number of solutions.
	/// </summary>
	internal interface IOrganisation
	{
		void HomepageChanged(string previousValue, string newValue);

		void KurzformChanged(string previousValue, string newValue);

		void NameChanged(string previousValue, string newValue);

		void UpdateNamensraum();

		void UpdateAnzahlLösungen();
	}
}
