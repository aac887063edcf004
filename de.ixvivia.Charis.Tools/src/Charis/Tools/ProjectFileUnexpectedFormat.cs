/*
 * Exception whose message is only the project file passed in.
 */
using System;

namespace de.ixvivia.Charis.Tools
{
    public class ProjectFileUnexpectedFormat : Exception
    {
        public ProjectFileUnexpectedFormat(string projectFile) : base(projectFile)
        {
        }
    }
}
