/*
 * Extension overloads that write typed values and domain objects to an XmlWriter. The scalar
 * overloads format with invariant culture and pass a null value straight to WriteElementString.
 * Most of the other overloads return without writing when the writer, the value or the element
 * name is missing. Objects are written either as references with WriteElement or in full with
 * IncludeElement, which hands the writer to the object's own WriteXml.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using File = de.ixvivia.Charis.Objects.Objects.File;

namespace de.ixvivia.Charis.Objects
{
    public static class XmlWriterExtension
    {
        public static void WriteElement(this XmlWriter? writer, string localName, bool? value)
        {
            // Booleans are written as True or False.
            writer.WriteElementString(localName, value?.ToString());
        }

        public static void WriteElement(this XmlWriter? writer, string localName, Guid? value)
        {
            // Guids use the default hyphenated form of 32 hex digits.
            writer.WriteElementString(localName, value?.ToString());
        }

        public static void WriteElement(this XmlWriter? writer, string localName,
            Microsoft.SqlServer.Types.SqlGeography? value)
        {
            writer.WriteElementString(localName, value?.ToString());
        }

        public static void WriteElement(this XmlWriter? writer, string localName, DateTime? value)
        {
            // The round-trip "O" format keeps seven fractional second digits and, for UTC or local
            // values, the zone marker.
            writer.WriteElementString(localName,
                value?.ToString("O", CultureInfo.InvariantCulture));
        }

        public static void WriteElement(this XmlWriter? writer, string localName, TimeSpan? value)
        {
            // Days and fractions are dropped: 1 day, 2 hours and 30 minutes is written as
            // 02:30:00.
            writer.WriteElementString(localName, value?.ToString(@"hh\:mm\:ss", CultureInfo.InvariantCulture));
        }

        public static void WriteElement(this XmlWriter? writer, string localName, int? value)
        {
            // Plain digits, with a minus sign for negatives and no group separators.
            writer.WriteElementString(localName, value?.ToString("D", CultureInfo.InvariantCulture));
        }

        public static void WriteElement(this XmlWriter? writer, string localName, decimal? value)
        {
            // Always eight decimals, rounded: 1.5 gives 1.50000000.
            writer.WriteElementString(localName,
                value?.ToString("0.00000000", CultureInfo.InvariantCulture));
        }

        public static void WriteElement(this XmlWriter? writer, string localName, string? value)
        {
            writer.WriteElementString(localName, value);
        }

        public static void WriteElement(this XmlWriter? writer, string localName,
            KeyboardShortcut? shortcut)
        {
            if (writer == null) return;
            if (shortcut == null) return;
            if (string.IsNullOrEmpty(localName)) return;

            writer.WriteStartElement(localName);
            // The modifier flags and the key code go into attributes; the element text is the
            // shortcut's display form.
            writer.WriteAttributeString("ShiftKey", shortcut.ShiftKey.ToString());
            writer.WriteAttributeString("ControlKey", shortcut.ControlKey.ToString());
            writer.WriteAttributeString("AltKey", shortcut.AltKey.ToString());
            writer.WriteAttributeString("KeyCode", shortcut.KeyCode.ToString());
            writer.WriteString(shortcut.ToString());
            writer.WriteEndElement();
        }

        public static void WriteElement(this XmlWriter? writer, string localName, File? file)
        {
            if (writer == null) return;
            if (file == null) return;
            if (string.IsNullOrEmpty(localName)) return;


            // The content is read from the local copy before the element opens, so a failed read
            // leaves no half-written element.
            var content = System.IO.File.ReadAllBytes(file.GetLocalCopySync());
            writer.WriteStartElement(localName);
            writer.WriteAttributeString("Id", file.Id?.ToString("D", CultureInfo.InvariantCulture) ??
                                              "");
            writer.WriteAttributeString("Name", file.Name ?? "");
            writer.WriteAttributeString("Extension", file.Extension ?? "");
            // The bytes follow the attributes as the element's base64 text.
            writer.WriteBase64(content, 0, content.Length);
            writer.WriteEndElement();
        }

        public static void WriteElement(this XmlWriter? writer, string localName, byte[]? bytes)
        {
            if (writer == null) return;
            if (bytes == null) return;
            if (string.IsNullOrEmpty(localName)) return;


            writer.WriteStartElement(localName);
            writer.WriteBase64(bytes, 0, bytes.Length);
            writer.WriteEndElement();
        }

        public static void WriteElement(this XmlWriter? writer, string localName,
            Object[]? objects)
        {
            if (objects == null)
            {
                return;
            }

            // One wrapper element holds a child for each object, named after its runtime type,
            // such as File for a File instance.
            writer.WriteStartElement(localName);
            foreach (var obj in objects)
            {
                // obj has the static type Object, so each child is a reference element with Id,
                // Loid and display text, File items included.
                writer.WriteElement(obj.GetType().Name, obj);
            }

            writer.WriteEndElement();
        }

        public static void WriteElement(this XmlWriter? writer, string localName, Object? obj)
        {
            if (writer == null) return;
            if (obj == null) return;
            if (string.IsNullOrEmpty(localName)) return;

            writer.WriteStartElement(localName);
            // Missing keys are written as empty attributes rather than left out.
            writer.WriteAttributeString("Id",
                obj.Id?.ToString("D", CultureInfo.InvariantCulture) ?? "");
            writer.WriteAttributeString("Loid", obj.Loid?.ToString() ?? "");
            writer.WriteString(obj.ToString());
            writer.WriteEndElement();
        }

        public static void IncludeElement(this XmlWriter? writer, string localName,
            Object[]? objects)
        {
            if (writer == null) return;
            if (objects == null) return;
            if (string.IsNullOrEmpty(localName)) return;

            writer.WriteStartElement(localName);
            foreach (var obj in objects)
            {
                // Each child is named after its runtime type and carries the object's full XML.
                writer.IncludeElement(obj.GetType().Name, obj);
            }

            writer.WriteEndElement();
        }

        public static void IncludeElement(this XmlWriter? writer, string localName,
            Object? obj)
        {
            if (writer == null) return;
            if (obj == null) return;
            if (string.IsNullOrEmpty(localName)) return;

            writer.WriteStartElement(localName);
            // The object writes its own content inside the element opened here; the end tag is
            // written after it returns.
            obj.WriteXml(writer);
            writer.WriteEndElement();
        }
    }
}
