namespace de.ixvivia.Share.Objects.DataObjects
{
    /// <summary>
    /// An administration tool is used to carry out a server update.
    /// </summary>
    public class DataMigrationTask : de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask
    {
        /// <summary>
        /// Here the short name means this class, so the base needs its full name.
        /// </summary>
        public DataMigrationTask() { }
    }
}
