/*
 * Contract exposing an IList of Ereignis, a GetAnzeige string, and one admin-taking operation
 * returning string.
 */
using System.Collections.Generic;
namespace de.ixvivia.Assist.Objects.Objects;
internal interface IVerwaltungVonEreignisse {
	string GetAnzeige();
	IList<Ereignis> GetEreignisse();
	string EreignisAusEreignisseÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);
}
