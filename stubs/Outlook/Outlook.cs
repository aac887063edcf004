// Stand-in for Outlook's interop types (Microsoft.Office.Interop.Outlook), which need the Outlook
// host program on Windows: only the members MailUtils.OpenWithOutlook calls. A mail item keeps
// what is set on it in memory; Display shows nothing, as there is no Outlook window here.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public enum OlMailRecipientType { olTo = 1, olCC = 2, olBCC = 3 }

    public enum OlAttachmentType { olByValue = 1 }

    public interface Application
    {
        object CreateItem(OlItemType ItemType);
    }

    public class ApplicationClass : Application
    {
        public object CreateItem(OlItemType ItemType) => ItemType == OlItemType.olMailItem ? new MailItem() : null;
    }

    public class MailItem
    {
        public string Subject { get; set; }
        public string HTMLBody { get; set; }
        public Recipients Recipients { get; } = new Recipients();
        public Attachments Attachments { get; } = new Attachments();

        public void Display(object Modal) { }
    }

    public class Recipient
    {
        public string Address { get; set; }
        public int Type { get; set; }

        public bool Resolve() => true;
    }

    public class Recipients : List<Recipient>
    {
        public Recipient Add(string Name)
        {
            var recipient = new Recipient { Address = Name };
            Add(recipient);
            return recipient;
        }
    }

    public class Attachment
    {
        public string PathName { get; set; }
        public string DisplayName { get; set; }
    }

    public class Attachments : List<Attachment>
    {
        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            var attachment = new Attachment { PathName = Source as string, DisplayName = DisplayName as string };
            Add(attachment);
            return attachment;
        }
    }
}
