using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    /// <summary>
    /// This is the data object for the type Application.
    /// </summary>
    public class Application
    {

        #region Properties

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        	[Name("ID")]
        [JsonPropertyName("id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets the loid.
        /// </summary>
        [Name("LOID")]
        [JsonPropertyName("loid")]
        public Guid? Loid { get; set; }

        /// <summary>
        /// Gets or sets the created on.
        /// </summary>
        [Name("created on")]
        [JsonPropertyName("createdOn")]
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// Gets or sets the updated on.
        /// </summary>
        [Name("updated on")]
        [JsonPropertyName("updatedOn")]
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// Gets or sets the sort key.
        /// </summary>
        [Name("sort key")]
        [JsonPropertyName("sortKey")]
        public int? SortKey { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Name("name")]
        [JsonPropertyName("name")]
        public string? Name { get; set; }

        /// <summary>
        /// Gets or sets the technical name.
        /// </summary>
        [Name("technical name")]
        [JsonPropertyName("technicalName")]
        public string? TechnicalName { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        [Name("type")]
        [JsonPropertyName("type")]
        public Guid? Type { get; set; }

        /// <summary>
        /// Gets or sets the windows icon file.
        /// </summary>
        [Name("windows icon file")]
        [JsonPropertyName("windowsIconFile")]
        public string? WindowsIconFile { get; set; }

        /// <summary>
        /// Unlike the fields around it, this property has no CSV or JSON name attribute. Unless the
        /// reader, writer or serializer settings say otherwise, CsvHelper and System.Text.Json
        /// therefore use the member name itself, "WindowsIconFile_FileName". Renaming the property
        /// changes the column and key used in files that are already exported, so older imports
        /// will no longer fill it.
        /// </summary>
        public string? WindowsIconFile_FileName { get; set; }

        /// <summary>
        /// Gets or sets the png image file.
        /// </summary>
        [Name("png image file")]
        [JsonPropertyName("pngImageFile")]
        public string? PngImageFile { get; set; }

        /// <summary>
        /// This property also has no name attribute, so the member name "PngImageFile_FileName" is
        /// its default CSV header and JSON key. Renaming it breaks round trips with existing
        /// exports. Adding an attribute to match the lowercase style of the other fields has the
        /// same effect.
        /// </summary>
        public string? PngImageFile_FileName { get; set; }

        /// <summary>
        /// Gets or sets the windows icon file enabled.
        /// </summary>
        [Name("windows icon file enabled")]
        [JsonPropertyName("windowsIconFileEnabled")]
        public bool? WindowsIconFileEnabled { get; set; }

        /// <summary>
        /// Gets or sets the png image file enabled.
        /// </summary>
        [Name("png image file enabled")]
        [JsonPropertyName("pngImageFileEnabled")]
        public bool? PngImageFileEnabled { get; set; }

        /// <summary>
        /// Gets or sets the accent color 1 css.
        /// </summary>
        [Name("accent color 1 css")]
        [JsonPropertyName("accentColor1Css")]
        public string? AccentColor1Css { get; set; }

        /// <summary>
        /// Gets or sets the accent color 2 css.
        /// </summary>
        [Name("accent color 2 css")]
        [JsonPropertyName("accentColor2Css")]
        public string? AccentColor2Css { get; set; }

        /// <summary>
        /// Gets or sets the only selected user entry points.
        /// </summary>
        [Name("only selected user entry points")]
        [JsonPropertyName("onlySelectedUserEntryPoints")]
        public bool? OnlySelectedUserEntryPoints { get; set; }

        /// <summary>
        /// Gets or sets the user entry points enabled.
        /// </summary>
        [Name("user entry points enabled")]
        [JsonPropertyName("userEntryPointsEnabled")]
        public bool? UserEntryPointsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the allowed user entry points.
        /// </summary>
        [Name("allowed user entry points")]
        [JsonPropertyName("allowedUserEntryPoints")]
        public IList<Guid>? AllowedUserEntryPoints { get; set; }

        /// <summary>
        /// Gets or sets the user entry points.
        /// </summary>
        [Name("user entry points")]
        [JsonPropertyName("userEntryPoints")]
        public IList<Guid>? UserEntryPoints { get; set; }

        #endregion

    }
}
