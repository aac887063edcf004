using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using MimeKit;

namespace de.ixvivia.Tests.Progress
{
    /// <summary>
    /// The local SMTP and IMAP servers of .ci/mail-servers.sh (started once per test run) and the
    /// mails they hold.
    /// </summary>
    public static class MailServers
    {
        public const string Root = "/var/lib/mail-servers";

        private static readonly Lazy<bool> started = new(() =>
        {
            var folder = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, ".ci", "mail-servers.sh")))
            {
                folder = folder.Parent;
            }
            using var script = Process.Start("bash", Path.Combine(folder.FullName, ".ci", "mail-servers.sh"));
            script.WaitForExit();
            return script.ExitCode == 0 ? true : throw new Exception("mail-servers.sh failed");
        });

        public static void Start() => _ = started.Value;

        /// <summary>The mails the SMTP server received, or the IMAP folder holds, whose text contains the given one.</summary>
        public static MimeMessage[] Containing(string text, string folder = "smtp/received") =>
            Directory.GetFiles(Path.Combine(Root, folder), "*", SearchOption.AllDirectories)
                     .Where(file => Path.GetFileName(Path.GetDirectoryName(file)) is "received" or "cur" or "new")
                     .Select(file => MimeMessage.Load(file))
                     .Where(mail => mail.TextBody?.Contains(text) == true || mail.HtmlBody?.Contains(text) == true)
                     .ToArray();
    }
}
