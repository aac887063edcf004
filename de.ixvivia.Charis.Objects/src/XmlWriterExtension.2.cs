/*
 * Extension methods that write values and domain objects as XML elements. The scalar overloads
 * write one text element and use invariant-culture formats, so the output does not depend on the
 * machine's locale. For objects, WriteElement writes only a reference made of Id, Loid and display
 * text, while IncludeElement wraps the object's own WriteXml output. The array overloads name each
 * child element after its runtime type.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using Microsoft.SqlServer.Types;
using File = de.ixvivia.Charis.Objects.Objects.File;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects;

public static class XmlWriterExtension {
    #region Public methods

    /// <summary>
    /// Booleans go through ToString and give True or False; a null value still writes the element,
    /// with no text.
    /// </summary>
    public static void WriteElement(this XmlWriter writer, string localName, bool? value) {
        writer.WriteElementString(localName, value?.ToString());
    }

    /// <summary>
    /// Guid.ToString gives the hyphenated D form, the same format the Id attributes below request
    /// explicitly.
    /// </summary>
    public static void WriteElement(this XmlWriter writer, string localName, Guid? value) {
        writer.WriteElementString(localName, value?.ToString());
    }

    public static void WriteElement(this XmlWriter writer, string localName, SqlGeography value) {
        writer.WriteElementString(localName, value?.ToString());
    }

    /// <summary>
    /// The O format is the round-trip format, so fractional seconds and the kind of the value are
    /// kept.
    /// </summary>
    public static void WriteElement(this XmlWriter writer, string localName, DateTime? value) {
        writer.WriteElementString(localName, value?.ToString("O", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Only hours, minutes and seconds survive: 1.02:03:04.5 is written as 02:03:04, dropping the
    /// day and the fraction.
    /// </summary>
    public static void WriteElement(this XmlWriter writer, string localName, TimeSpan? value) {
        writer.WriteElementString(localName, value?.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture));
    }

    public static void WriteElement(this XmlWriter writer, string localName, int? value) {
        writer.WriteElementString(localName, value?.ToString("D", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The output always has eight decimal places: 1.5 becomes 1.50000000, and any further digits
    /// are rounded away.
    /// </summary>
    public static void WriteElement(this XmlWriter writer, string localName, decimal? value) {
        writer.WriteElementString(localName, value?.ToString("0.00000000", CultureInfo.InvariantCulture));
    }

    public static void WriteElement(this XmlWriter writer, string localName, string value) {
        writer.WriteElementString(localName, value);
    }

    /// <summary>
    /// Returns without writing if the writer, the shortcut or the name is missing. The modifier
    /// flags and key code go into attributes, and the shortcut's display text becomes the content.
    /// </summary>
    public static void WriteElement(this XmlWriter writer, string localName, KeyboardShortcut shortcut) {
        if (writer == null) return;
        if (shortcut == null) return;
        if (string.IsNullOrEmpty(localName) == true) return;

        writer.WriteStartElement(localName);
        writer.WriteAttributeString("ShiftKey", shortcut.ShiftKey.ToString());
        writer.WriteAttributeString("ControlKey", shortcut.ControlKey.ToString());
        writer.WriteAttributeString("AltKey", shortcut.AltKey.ToString());
        writer.WriteAttributeString("KeyCode", shortcut.KeyCode.ToString());
        writer.WriteString(shortcut.ToString());
        writer.WriteEndElement();
    }

    public static void WriteElement(this XmlWriter writer, string localName, File file) {
        if (writer == null) return;
        if (file == null) return;
        if (string.IsNullOrEmpty(localName) == true) return;

        // The bytes are read before the element starts, so a failing read leaves no half-written
        // element behind.
        byte[] bytes = System.IO.File.ReadAllBytes(file.GetLocalCopySync());

        writer.WriteStartElement(localName);
        // A missing Id, Name or Extension is written as an empty attribute rather than left out.
        writer.WriteAttributeString("Id", file.Id?.ToString("D", CultureInfo.InvariantCulture) ?? "");
        writer.WriteAttributeString("Name", file.Name ?? "");
        writer.WriteAttributeString("Extension", file.Extension ?? "");
        writer.WriteBase64(bytes, 0, bytes.Length);
        writer.WriteEndElement();
    }

    public static void WriteElement(this XmlWriter writer, string localName, byte[] bytes) {
        if (writer == null) return;
        if (bytes == null) return;
        if (string.IsNullOrEmpty(localName) == true) return;

        writer.WriteStartElement(localName);
        writer.WriteBase64(bytes, 0, bytes.Length);
        writer.WriteEndElement();
    }

    public static void WriteElement(this XmlWriter writer, string localName, Object[] objects) {
        if (objects == null) return;

        writer.WriteStartElement(localName);

        // obj has the static type Object, so this call binds to the Object overload below and
        // writes only a reference, even for File instances.
        foreach (Object obj in objects) {
            writer.WriteElement(obj.GetType().Name, obj);
        }

        writer.WriteEndElement();
    }

    public static void WriteElement(this XmlWriter writer, string localName, Object obj) {
        if (writer == null) return;
        if (obj == null) return;
        if (string.IsNullOrEmpty(localName) == true) return;

        writer.WriteStartElement(localName);
        // A missing Id or Loid becomes an empty attribute, so every reference element carries both
        // attributes.
        writer.WriteAttributeString("Id", obj.Id?.ToString("D", CultureInfo.InvariantCulture) ?? "");
        writer.WriteAttributeString("Loid", obj.Loid?.ToString() ?? "");
        writer.WriteString(obj.ToString());
        writer.WriteEndElement();
    }

    public static void IncludeElement(this XmlWriter writer, string localName, Object[] objects) {
        if (writer == null) return;
        if (objects == null) return;
        if (string.IsNullOrEmpty(localName) == true) return;

        writer.WriteStartElement(localName);

        // Each child is embedded in full through the single-object overload, with its element
        // named after the child's runtime type.
        foreach (Object obj in objects) {
            writer.IncludeElement(obj.GetType().Name, obj);
        }

        writer.WriteEndElement();
    }

    public static void IncludeElement(this XmlWriter writer, string localName, Object obj) {
        if (writer == null) return;
        if (obj == null) return;
        if (string.IsNullOrEmpty(localName) == true) return;

        writer.WriteStartElement(localName);
        // The object's WriteXml output becomes the content between this wrapper's start and end
        // tags.
        obj.WriteXml(writer);
        writer.WriteEndElement();
    }

    #endregion
}
