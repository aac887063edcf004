/*
 * An exception that carries a separate title next to its message; Title can still be set after
 * construction.
 */
using System;

namespace de.ixvivia.Charis.Objects;

public class UserException : Exception {
    #region Construction

    public UserException(string title, string message) : base(message) {
        Title = title;
    }

    #endregion

    #region Properties

    public string Title { get; set; }

    #endregion
}
