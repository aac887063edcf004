using de.ixvivia.Tests.CharisObjects;

namespace de.ixvivia.Tests.Progress
{
    /// <summary>
    /// A new Progress user database (CharisDatabase), bootstrapped from the
    /// service's model database (007 Properties.Resources.modelDatabaseFile). The settings are
    /// static: a test class using this belongs to [Collection("CharisConf")].
    /// </summary>
    public sealed class ProgressDatabase : CharisDatabase
    {
        public ProgressDatabase() : base("de.ixvivia.Progress", de.ixvivia.Progress.Service.ErinnerungVersenden.Properties.Resources.modelDatabaseFile)
        {
        }
    }
}
