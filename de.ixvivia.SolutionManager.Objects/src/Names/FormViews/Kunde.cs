namespace de.ixvivia.SolutionManager.Objects.Names.FormViews
{
    public static class Kunde
    {
        /// <summary>
        /// The underscore avoids a clash with the class name.
        /// </summary>
        public static string Kunde_ => "Kunde";
    }
}
