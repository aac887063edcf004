namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class KonfigurationSolutionManager
    {
        /// <summary>
        /// The underscore avoids a clash with the class name.
        /// </summary>
        public static string KonfigurationSolutionManager_ => "Konfiguration SolutionManager";
    }
}
