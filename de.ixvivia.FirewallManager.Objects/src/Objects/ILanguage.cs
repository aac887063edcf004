/*
 * Declares one getter returning the ISO code suffix string of a language.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;

internal interface ILanguage
{
    string GetIsoCodeSuffix();
}
