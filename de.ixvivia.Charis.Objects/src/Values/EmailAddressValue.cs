/*
 * String attribute that normalizes email input through MailAddress. Invalid text is stored as null
 * and flagged with InvalidValueRejected.
 */
using System.Net.Mail;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Values
{
    public class EmailAddressValue : StringValue
    {
        public override void AssignValueQuietly(string? newValue)
        {
            if (Owner == null)
            {
                return;
            }

            lock (Owner)
            {
                // Values loaded during initialization skip validation, so stored data is kept
                // exactly as it was.
                if (Owner.Initializing)
                {
                    base.AssignValueQuietly(newValue);
                    return;
                }

                if (string.IsNullOrEmpty(newValue))
                {
                    // Empty input clears the value without changing InvalidValueRejected.
                    base.AssignValueQuietly(newValue);
                    return;
                }

                try
                {
                    // Only the bare address is kept, so a display name given with it is dropped.
                    var newMail = new MailAddress(newValue).Address;
                    base.AssignValueQuietly(newMail);
                    InvalidValueRejected = false;
                }
                catch (Exception)
                {
                    // Rejected input clears the value instead of keeping the previous one.
                    base.AssignValueQuietly(null);
                    InvalidValueRejected = true;
                }
            }
        }

        public EmailAddressValue(Object obj, string attributeName, bool isTransient = false) : base(
            obj, attributeName, isTransient)
        {
        }
    }
}
