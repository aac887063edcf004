/*
 * Contract for languages exposing a suffix derived from the ISO code.
 */
namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface ILanguage
	{
		string GetIsoCodeSuffix();
	}
}
