/*
 * Extends the Charis User type with CsvHelper columns. These cover the shared ID, LOID, timestamp
 * and sort-key fields, name fields, user name, remark, password fields, a Berechtigungen list of
 * Guids, a Hidden flag and a Language Guid. English property names are bound to German headers
 * through [Name], for example FirstName to "Vorname".
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class User : Charis.Objects.DataObjects.User
    {
        [Name("ID")]
        public int? Id { get; set; }

        [Name("LOID")]
        public Guid? Loid { get; set; }

        [Name("Erstellt am")]
        public DateTime? CreatedOn { get; set; }

        [Name("Aktualisiert am")]
        public DateTime? UpdatedOn { get; set; }

        [Name("Sortierschlüssel")]
        public int? SortKey { get; set; }

        [Name("Vorname")]
        public string FirstName { get; set; }
        
        [Name("Nachname")]
        public string LastName { get; set; }
        
        [Name("Vollständiger Name")]
        public string Fullname { get; set; }
        
        [Name("Benutzername")]
        public string UserName { get; set; }
        
        [Name("Bemerkung")]
        public string Comment { get; set; }
        
        /// <summary>
        /// Password, PasswordHash and PasswordSalt are separate string columns, and this class sets
        /// none of them from another.
        /// </summary>
        [Name("Passwort")]
        public string Password { get; set; }

        [Name("Passwort-Hash")]
        public string PasswordHash { get; set; }

        [Name("Passwort-Salt")]
        public string PasswordSalt { get; set; }

        [Name("Berechtigungen")]
        public System.Collections.Generic.IList<Guid> Privileges { get; set; }
        
        [Name("Versteckt")]
        public bool? Hidden { get; set; }
        
        [Name("Sprache")]
        public Guid? Language { get; set; }
    }
}
