/*
 * Data carrier that Json.NET serializes as the body of a remote log post. Property names become
 * JSON keys as written, so renaming one changes the payload the endpoint receives. Every
 * value-type member is nullable.
 */
using System;

namespace de.ixvivia.Charis.Conf.Tracing
{
    public class LogEntryTransport
    {
        public Guid?    ApplicationLoid     { get; set; }
        public string   Anwendungsname      { get; set; }
        public string   Version             { get; set; }
        public string   Verwendungszweck    { get; set; }

        public string   Hostname            { get; set; }
        public string   Benutzername        { get; set; }
        
        public int?     LogLevelId          { get; set; }
        public bool?    DauerLog            { get; set; }
        public DateTime?ErstelltAmHost      { get; set; }

        public string   Titel               { get; set; }
        public string   Details             { get; set; }
    }
}
