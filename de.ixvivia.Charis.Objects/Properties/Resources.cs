/*
 * Gives access to embedded files by manifest name; each property reads its file anew on every
 * access, text through text and images through bitmap. Both go through open, which throws
 * InvalidOperationException naming the resource when it is not embedded. A wrong name therefore
 * fails at first use instead of yielding null.
 */
using System;
using System.Drawing;
using System.IO;

namespace de.ixvivia.Charis.Objects.Properties;

/// <summary>
/// The files in Properties/Resources, embedded under their file names: the scripts creating the
/// File table, the templates, the entity exports imported by the migration tasks, and the icons
/// shown for file types.
/// </summary>
internal static class Resources
{
    /// <summary>
    /// Names must equal the manifest resource names exactly, extension included. Nothing is cached,
    /// so each read opens the resource again.
    /// </summary>
    internal static string initFileById => text("initFileById.sql");
    internal static string initFileByLoid => text("initFileByLoid.sql");

    internal static string basicXslt => text("basicXslt.xslt");
    internal static string blazorWebAppCssTemplate => text("blazorWebAppCssTemplate.css");

    internal static string User => text("User.xml");
    internal static string UserPrivilege => text("UserPrivilege.xml");
    internal static string Privilege => text("Privilege.xml");
    internal static string Language => text("Language.xml");
    internal static string LanguageConfiguration => text("LanguageConfiguration.xml");
    internal static string LanguageReference => text("LanguageReference.xml");
    internal static string VerwaltungVonBenutzerCore => text("VerwaltungVonBenutzerCore.xml");
    internal static string VerwaltungVonBerechtigungenCore => text("VerwaltungVonBerechtigungenCore.xml");
    internal static string VerwaltungVonSprachenCore => text("VerwaltungVonSprachenCore.xml");
    internal static string ColumnConfiguration => text("ColumnConfiguration.xml");
    internal static string VerwaltungVonSpaltenkonfigurationen => text("VerwaltungVonSpaltenkonfigurationen.xml");

    /// <summary>
    /// Each access decodes the image again and returns a new Bitmap, which the caller then holds.
    /// </summary>
    internal static Bitmap accdb => bitmap("accdb.png");
    internal static Bitmap csv => bitmap("csv.png");
    internal static Bitmap doc => bitmap("doc.png");
    internal static Bitmap docx => bitmap("docx.png");
    internal static Bitmap eps => bitmap("eps.png");
    internal static Bitmap html => bitmap("html.png");
    internal static Bitmap jpeg => bitmap("jpeg.png");
    internal static Bitmap jpg => bitmap("jpg.png");
    internal static Bitmap json => bitmap("json.png");
    internal static Bitmap msg => bitmap("msg.png");
    internal static Bitmap pdf => bitmap("pdf.png");
    internal static Bitmap png => bitmap("png.png");
    internal static Bitmap ppt => bitmap("ppt.png");
    internal static Bitmap pptx => bitmap("pptx.png");
    internal static Bitmap tif => bitmap("tif.png");
    internal static Bitmap txt => bitmap("txt.png");
    internal static Bitmap xls => bitmap("xls.png");
    internal static Bitmap xlsx => bitmap("xlsx.png");
    internal static Bitmap xml => bitmap("xml.png");
    internal static Bitmap zip => bitmap("zip.png");
    internal static Bitmap file => bitmap("file.png");

    private static string text(string name)
    {
        // Disposing the reader also closes the resource stream. StreamReader takes the encoding
        // from a byte order mark and reads UTF-8 otherwise.
        using var reader = new StreamReader(open(name));
        return reader.ReadToEnd();
    }

    /// <summary>
    /// The bitmap keeps reading from its stream, so it gets a copy of its own.
    /// </summary>
    private static Bitmap bitmap(string name)
    {
        var copy = new MemoryStream();
        using (var stream = open(name)) stream.CopyTo(copy);
        // Rewinds after CopyTo has left the position at the end; without this the Bitmap would
        // start reading past the image data.
        copy.Position = 0;
        return new Bitmap(copy);
    }

    private static Stream open(string name)
    {
        // The ?? throw turns the null that GetManifestResourceStream returns for an unknown name
        // into an exception right here.
        return typeof(Resources).Assembly.GetManifestResourceStream(name) ?? throw new InvalidOperationException($"resource {name} is not embedded");
    }
}
