/*
 * Sends one HTML email through an SMTP server, with optional file attachments, and either explicit
 * or default credentials.
 */
using System.Net;
using System.Net.Mail;

namespace Dratara.TimeAndAttendance.Mail
{
    public static class SMTP
    {
        /// <summary>
        /// Отправка почты
        /// </summary>
        /// <param name="mailServerName">SMTP-сервер</param>
        /// <param name="port">Порт SMTP-сервера</param>
        /// <param name="useAuthentication">Использовать ли аутентификацию</param>
        /// <param name="login">Имя пользователя SMTP-сервера</param>
        /// <param name="password">Пароль пользователя SMTP-сервера</param>
        /// <param name="from">От кого</param>
        /// <param name="to">Кому</param>
        /// <param name="subject">Тема письма</param>
        /// <param name="bodyHtml">Тексе письма в формате HTML</param>
        /// <param name="attachFileNames">Имена файлов-вложений</param>
        public static
            void
            SendMail(
                string mailServerName,
                int port,
                bool useAuthentication,
                string login,
                string password,
                MailAddress from,
                MailAddress[] to,
                string subject,
                string bodyHtml,
                string[] attachFileNames
            )
        {
            // The first address becomes the primary recipient, so an empty array throws here.
            // Disposing the message at the end also disposes the attachments added below.
            using (MailMessage msg = new MailMessage(from, to[0]))
            {
                for (int i = 1; i < to.Length; i++)
                {
                    msg.To.Add(to[i]);
                }

                msg.Subject = subject;
                msg.Body = bodyHtml;
                msg.IsBodyHtml = true;

                // Each name is opened as a file when the Attachment is created, so a missing file
                // throws before anything is sent. A null array also throws.
                foreach (var attachFileName in attachFileNames)
                {
                    var attach = new Attachment(attachFileName);
                    msg.Attachments.Add(attach);
                }

                var client = new SmtpClient(mailServerName, port);

                if (useAuthentication)
                {
                    var cred = new NetworkCredential(login, password);

                    client.UseDefaultCredentials = false;
                    client.Credentials = cred;
                }
                else
                {
                    // Without authentication, the client sends the credentials of the current
                    // Windows user rather than none.
                    client.UseDefaultCredentials = true;
                }


                // Sending is synchronous, and failures surface as exceptions to the caller.
                client.Send(msg);
            }
        }
    }
}
