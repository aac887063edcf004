/*
 * Holds a user account record: names, user name, comment, a list of privilege Guids, a hidden
 * flag, a language Guid and three password-related strings, all mapped to CSV headers and JSON
 * keys. The class only stores values and computes nothing from them.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class User
{
    [Name( "ID" )]
    [JsonPropertyName( "id" )]
    public int? Id { get; set; }

    [Name( "LOID" )]
    [JsonPropertyName( "loid" )]
    public Guid? Loid { get; set; }

    [Name( "created on" )]
    [JsonPropertyName( "createdOn" )]
    public DateTime? CreatedOn { get; set; }

    [Name( "updated on" )]
    [JsonPropertyName( "updatedOn" )]
    public DateTime? UpdatedOn { get; set; }

    [Name( "sort key" )]
    [JsonPropertyName( "sortKey" )]
    public int? SortKey { get; set; }

    [Name( "first name" )]
    [JsonPropertyName( "firstName" )]
    public string? FirstName { get; set; }

    [Name( "last name" )]
    [JsonPropertyName( "lastName" )]
    public string? LastName { get; set; }

    [Name( "user name" )]
    [JsonPropertyName( "userName" )]
    public string? UserName { get; set; }

    [Name( "comment" )]
    [JsonPropertyName( "comment" )]
    public string? Comment { get; set; }

    /// <summary>
    /// Fullname is stored as its own field and is not built from FirstName and LastName here, so
    /// the three can disagree.
    /// </summary>
    [Name( "fullname" )]
    [JsonPropertyName( "fullname" )]
    public string? Fullname { get; set; }

    [Name( "privileges" )]
    [JsonPropertyName( "privileges" )]
    public IList<Guid>? Privileges { get; set; }

    [Name( "hidden" )]
    [JsonPropertyName( "hidden" )]
    public bool? Hidden { get; set; }

    /// <summary>
    /// Password, PasswordHash and PasswordSalt are independent settable strings. No code in this
    /// class derives the hash or salt from Password, and all three carry serializer names like
    /// every other property.
    /// </summary>
    [Name( "password" )]
    [JsonPropertyName( "password" )]
    public string? Password { get; set; }

    [Name( "password hash" )]
    [JsonPropertyName( "passwordHash" )]
    public string? PasswordHash { get; set; }

    [Name( "password salt" )]
    [JsonPropertyName( "passwordSalt" )]
    public string? PasswordSalt { get; set; }

    [Name( "language" )]
    [JsonPropertyName( "language" )]
    public Guid? Language { get; set; }
}
