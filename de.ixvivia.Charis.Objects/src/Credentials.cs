/*
 * Mutable holder for host, instance, user, password and database settings; each string property
 * stays null until a caller sets it.
 */
namespace de.ixvivia.Charis.Objects;

public class Credentials
{
    public Credentials()
    {
    }

    public string Host { get; set; }
    public string Instance { get; set; }
    public bool Integrated { get; set; }
    public string User { get; set; }
    public string Password { get; set; }
    public string Database { get; set; }
}
