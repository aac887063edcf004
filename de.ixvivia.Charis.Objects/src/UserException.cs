/*
 * Exception that carries a settable Title besides its message.
 */
using System;

namespace de.ixvivia.Charis.Objects;

public class UserException : Exception
{
    public UserException(string title, string message) : base(message)
    {
        Title = title;
    }

    public string Title { get; set; }
}
