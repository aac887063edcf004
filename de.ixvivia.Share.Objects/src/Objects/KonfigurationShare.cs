using System;
using System.Text.Json.Serialization;

using de.ixvivia.Charis.Objects.Abstract;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
    using de.ixvivia.Share.Objects.Objects;

    /// <summary>
    /// Konfiguration
    /// </summary>
    /// <undocumented />
    public class KonfigurationShare : KonfigurationShareBase, IKonfigurationShare
    {
        /// <summary>
        /// Singleton
        /// </summary>
        public static readonly KonfigurationShare Singleton = Object.AssureObject<KonfigurationShare>();

    }
}
