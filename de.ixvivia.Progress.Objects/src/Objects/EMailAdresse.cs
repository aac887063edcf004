/*
 * Concrete e-mail address record; every field and method comes from EMailAdresseBase.
 */
namespace de.ixvivia.Progress.Objects.Objects
{
    public class EMailAdresse : EMailAdresseBase
    {
    }
}
