using System.Data.Common;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public abstract partial class LanguageReferenceBase
    {
    }
}
