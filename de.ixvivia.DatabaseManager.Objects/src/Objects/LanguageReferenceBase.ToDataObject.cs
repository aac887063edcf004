/*
 * Converts between this persistent object and its DataObjects.LanguageReference counterpart, in
 * which references are carried as Loid values.
 */
using System;
using System.Data.Common;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Objects.DataObjects;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    #region ToDataObject
    public abstract partial class LanguageReferenceBase
    {

        public DataObjects.LanguageReference ToDataObject()
        {
            return new DataObjects.LanguageReference
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                LanguageConfiguration = LanguageConfiguration?.Loid,
                Language = Language?.Loid,
            };
        }

        /// <summary>
        /// Id and SortKey are not copied back, and each reference is looked up again from its Loid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.LanguageReference from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            LanguageConfiguration = Charis.Objects.Abstract.Object.ObjectByLoid<LanguageConfiguration>(from.LanguageConfiguration);
            Language = Charis.Objects.Abstract.Object.ObjectByLoid<Language>(from.Language);
        }
    }
    #endregion ToDataObject
}
