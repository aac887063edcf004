namespace de.ixvivia.Share.Objects.Objects
{
    using de.ixvivia.Share.Objects.Objects;
    using System;
    using System.Data.Common;
    using de.ixvivia.Charis.Objects.SqlHelper;
    using de.ixvivia.Charis.Objects;
    using de.ixvivia.Charis.Objects.Values;
    using CurrencyCode = System.Tuple<System.Type, System.Reflection.PropertyInfo, System.Reflection.PropertyInfo>;
    /// <summary>
    /// Object of the 'Land' class, derived from the generated base class.
    /// </summary>
    public class @Land : LandBase, ILand
    {
        /// <summary>
        /// Creates a new object of 'Land'.
        /// </summary>
        public @Land() : base()
        {
        }
    }
}
