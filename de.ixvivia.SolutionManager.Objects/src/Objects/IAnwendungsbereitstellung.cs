/*
 * Internal contract for application deployment objects: change handlers for organisation, server,
 * application type and Git branch, getters for allowed organisations and servers, type flags and
 * the project path, and actions that build and install a package and manage its document parts.
 */
using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface IAnwendungsbereitstellung
	{
		/// <summary>
		/// Handlers receive both the previous and the new value, so an implementation can react to
		/// the transition.
		/// </summary>
		void OrganisationChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);

		void ServerChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);

		void AnwendungstypChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);

		void GitZweigChanged(string previousValue, string newValue);

		IList<Organisation> GetErlaubteOrganisationen();

		IList<Server> GetErlaubteServer();

		bool? GetIstWebAnwendung();

		bool? GetIstWindowsService();

		string GetProjektpfad();

		/// <summary>
		/// Action methods take the administration context and return a string.
		/// </summary>
		string AnwendungspaketErstellen(IObjectAdministration admin);

		string AnwendungspaketInstallieren(IObjectAdministration admin);

		string DokumentAusAnwendungspaketteileÖffnen(IObjectAdministration admin);

		string DokumentInAnwendungspaketteileAnlegen(IObjectAdministration admin);

		string DokumentAusAnwendungspaketteileLöschen(IObjectAdministration admin);

		string DokumentAusAnwendungspaketteileNachOben(IObjectAdministration admin);

		string DokumentAusAnwendungspaketteileNachUnten(IObjectAdministration admin);
	}
}
