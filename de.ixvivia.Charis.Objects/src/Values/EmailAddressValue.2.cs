/*
 * Stores an e-mail address attribute, normalizing each non-empty input outside initialization to
 * its bare address and clearing the value when the input cannot be parsed.
 */
using System;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Values
{
    public class EmailAddressValue : StringValue
    {
        public override void AssignValueQuietly(string newValue)
        {
            if (Owner == null)
                return;
            lock (Owner)
            {
                // Values loaded during initialization are stored unchecked.
                if (Owner.Initializing)
                {
                    base.AssignValueQuietly(newValue);
                    return;
                }

                // Null and empty input are stored as given and leave InvalidValueRejected
                // unchanged.
                if (string.IsNullOrEmpty(newValue))
                {
                    base.AssignValueQuietly(newValue);
                    return;
                }

                try
                {
                    // MailAddress also accepts a display name followed by an address in angle
                    // brackets; Address keeps only the address part.
                    string normalizedEmailAddress = new System.Net.Mail.MailAddress(newValue).Address;
                    base.AssignValueQuietly(normalizedEmailAddress);
                    InvalidValueRejected = false;
                }
                catch (Exception)
                {
                    // A parse failure clears the value and sets InvalidValueRejected instead of
                    // propagating.
                    base.AssignValueQuietly((string)null);
                    InvalidValueRejected = true;
                }
            }
        }

        public EmailAddressValue(Object obj, string attributeName) : base(obj, attributeName)
        {
        }
    }
}
