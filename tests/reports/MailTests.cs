/*
 * Sends one HTML report through SMTP.SendMail to an in-process SMTP sink on the local host and
 * checks the single message the sink received. The checks cover its sender, both recipients in
 * order, the subject header and the attached file's name in the raw message data.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using NUnit.Framework;
using Dratara.TimeAndAttendance.Mail;

namespace Dratara.Tests.Reports
{
    /// <summary>
    /// The reports e-mailed to an employee: Mail.SMTP, as the report wizard calls it, against the
    /// SMTP sink on 127.0.0.1.
    /// </summary>
    [TestFixture]
    public class MailTests
    {
        [Test]
        public void ReportIsMailedWithItsFileAttached()
        {
            // A GUID in the name keeps the attachment unique; the finally block deletes it whether
            // or not the send succeeds.
            string report = Path.Combine(Path.GetTempPath(), "WorkHistory-" + Guid.NewGuid() + ".htm");
            File.WriteAllText(report, "<html>report</html>");
            try
            {
                // The sink is created on port 0, and the port it actually listens on is read back
                // from sink.Port.
                using (var sink = new SmtpSink.Sink(0))
                {
                    SMTP.SendMail("127.0.0.1", sink.Port, true, "reports", "secret",
                        new MailAddress("rcp@example.com", "RCP"),
                        new[] { new MailAddress("jan.kowalski@example.com"), new MailAddress("kadry@example.com") },
                        "Reports 2026-03-01 - 2026-03-31", "<html><body><p>Reports<ul><li>Work history</ul></body></html>", new[] { report });

                    // Single fails unless exactly one message reached the sink, however many
                    // recipients it had.
                    var message = sink.Messages.Single();
                    Assert.That(message.From, Is.EqualTo("rcp@example.com"));
                    Assert.That(message.To, Is.EqualTo(new[] { "jan.kowalski@example.com", "kadry@example.com" }));
                    StringAssert.Contains("Subject: Reports 2026-03-01 - 2026-03-31", message.Data);
                    // Only the attachment's file name is looked for, not its path or its contents.
                    StringAssert.Contains(Path.GetFileName(report), message.Data);
                }
            }
            finally
            {
                File.Delete(report);
            }
        }
    }
}
