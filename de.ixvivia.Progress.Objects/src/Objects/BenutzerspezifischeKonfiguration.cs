using System;

namespace de.ixvivia.Progress.Objects.Objects
{
    /// <summary>Benutzerspezifische Konfiguration.</summary>
    public class BenutzerspezifischeKonfiguration : de.ixvivia.Progress.Objects.Objects.BenutzerspezifischeKonfigurationBase, IBenutzerspezifischeKonfiguration
    {
        /// <exclude />
        public BenutzerspezifischeKonfiguration() : base() {}
    }
}
