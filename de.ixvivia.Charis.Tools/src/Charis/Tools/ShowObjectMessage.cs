using System;

namespace de.ixvivia.Charis.Tools
{
    /// <summary>
    /// Makes it possible to transport a Guid and another Guid via a single class.
    /// </summary>
    public class ShowObjectMessage
    {
        /// <summary>
        /// Grid-view to be shown.
        /// </summary>
        public Guid? FormViewLoid { get; set; }
        /// <summary>
        /// Object to be marked inside of <see cref="FormViewLoid"/>.
        /// </summary>
        public Guid? ObjectLoid { get; set; }
    }
}
