/*
 * Describes a user account as a CsvHelper record: names, comment, a list of privilege Guids, a
 * hidden flag, password fields and a language Guid. These sit beside the shared ID, LOID,
 * timestamp and sort-key columns.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class User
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

        [Name("first name")]
        public string FirstName { get; set; }

        [Name("last name")]
        public string LastName { get; set; }

        [Name("user name")]
        public string UserName { get; set; }

        [Name("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Fullname is its own column and is not built from FirstName and LastName.
        /// </summary>
        [Name("fullname")]
        public string Fullname { get; set; }

        /// <summary>
        /// Privileges are Guids held in a list on the user. UserPrivilege also pairs a user Guid
        /// with a privilege Guid, and nothing here keeps the two in agreement.
        /// </summary>
        [Name("privileges")]
        public IList<Guid> Privileges { get; set; }

        [Name("hidden")]
        public bool? Hidden { get; set; }

        /// <summary>
        /// Password, PasswordHash and PasswordSalt are three independent strings. The class derives
        /// none from another, so setting one leaves the others as they were.
        /// </summary>
        [Name("password")]
        public string Password { get; set; }

        [Name("password hash")]
        public string PasswordHash { get; set; }

        [Name("password salt")]
        public string PasswordSalt { get; set; }

        [Name("language")]
        public Guid? Language { get; set; }

        #endregion Properties
    }

}
