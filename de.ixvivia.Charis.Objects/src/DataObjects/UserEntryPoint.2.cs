/*
 * Describes an entry point a user can open as a CsvHelper record. It holds an entity with its form
 * views, names, image data, visibility, granting privileges, quantity settings and an auto-start
 * flag. References to other records are Guids, and lists of them are IList<Guid>.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class UserEntryPoint
    {
        #region Properties

        [Name("ID")]
        public int? Id { get; set; }

        [Name("LOID")]
        public Guid? Loid { get; set; }

        [Name("created on")]
        public DateTime? CreatedOn { get; set; }

        [Name("updated on")]
        public DateTime? UpdatedOn { get; set; }

        [Name("sort key")]
        public int? SortKey { get; set; }

        [Name("entity")]
        public Guid? Entity { get; set; }

        /// <summary>
        /// EntityFormViews is a list, while FormView is a single Guid. The class does not require
        /// FormView to appear in the list.
        /// </summary>
        [Name("entity form views")]
        public IList<Guid> EntityFormViews { get; set; }

        [Name("form view")]
        public Guid? FormView { get; set; }

        [Name("name")]
        public string Name_en { get; set; }

        /// <summary>
        /// Name and Name_en carry the same header text "name".
        /// </summary>
        [Name("name")]
        public string Name { get; set; }

        [Name("do not use name in title")]
        public bool? DoNotUseNameInTitle { get; set; }

        [Name("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// ImageName, ImageIndex and Image are three separate columns, and none is filled from
        /// another here.
        /// </summary>
        [Name("image name")]
        public string ImageName { get; set; }

        [Name("image index")]
        public int? ImageIndex { get; set; }

        [Name("image")]
        public string Image { get; set; }

        [Name("model data")]
        public bool? ModelData { get; set; }

        [Name("hidden")]
        public bool? Hidden { get; set; }

        /// <summary>
        /// These privileges are listed on the entry point. UserEntryPointPrivilege also pairs an
        /// entry point Guid with a privilege Guid.
        /// </summary>
        [Name("granting privileges")]
        public IList<Guid> GrantingPrivileges { get; set; }

        /// <summary>
        /// IntegerAttributes is a list and QuantityAttribute a single Guid. Quantity and
        /// QuantityCalculationOngoing are plain stored values, and nothing in this class computes
        /// them.
        /// </summary>
        [Name("integer attributes")]
        public IList<Guid> IntegerAttributes { get; set; }

        [Name("quantity attribute")]
        public Guid? QuantityAttribute { get; set; }

        [Name("quantity calculation ongoing")]
        public bool? QuantityCalculationOngoing { get; set; }

        [Name("quantity")]
        public int? Quantity { get; set; }

        [Name("auto start")]
        public bool? AutoStart { get; set; }

        #endregion Properties
    }

}
