/*
 * Builds one email from the settings in cfg and the content in msg, and sends it through MailKit.
 * The Add* helpers fill msg's lists from a ParserClass call buffer. Each helper reads an array
 * count and then that many items in a fixed field order, so callers must invoke them in the order
 * the values were written. Send turns msg into a MimeMessage, then connects, optionally
 * authenticates, and sends. A failure in any of those three stages is recorded in Status and
 * ErrorText instead of being thrown, and the connection is closed in the finally block.
 */
using System;
using System.Collections.Generic;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace MonS3DLL
{
    /// <summary>
    /// Outcome of the last Send: Ok, or the stage that failed.
    /// </summary>
    enum EMailStatus
    {
        Ok,
        ErrConnect,
        ErrAuthenticate,
        ErrSend
    };

	/// <summary>
	/// Status and ErrorText are reset at the start of each Send and describe only that call.
	/// </summary>
	internal class EmailClass
	{
        public SmtpCfgClass cfg { get; set; }
        public SmtpMsgClass msg { get; set; }
        public EMailStatus Status { get; set; }
        public string ErrorText { get; set; }

        public EmailClass ()
        {
            ErrorText = "";
            cfg = new SmtpCfgClass();
            msg = new SmtpMsgClass();
        }

        public void AddAddressItems (ParserClass parser, List<EMailAddressItem> list)
        {
            // The array header gives the item count; each item is then read as a name string
            // followed by an address string.
            int cnt = (int)parser.GetArray();
            // Setting Capacity to the count requires the list to hold no more than cnt items
            // already, otherwise the setter throws; items are appended to what is there.
            list.Capacity = cnt;

            for (int i = 0; i < cnt; i++)
            {
                EMailAddressItem it = new EMailAddressItem();
                list.Add (it);

                it.Name    = parser.GetStr();
                it.Address = parser.GetStr();
            }
        }

        public void AddStrList (ParserClass parser, List<String> list)
        {
            int cnt = (int)parser.GetArray();
            list.Capacity = cnt;

            for (int i = 0; i < cnt; i++)
                list.Add(parser.GetStr());
        }

        public void AddHtmlList (ParserClass parser, List<EmailHtmlFileItem> list)
        {
            int cnt = (int)parser.GetArray();
            list.Capacity = cnt;

            for (int i = 0; i < cnt; i++)
            {
                EmailHtmlFileItem it = new EmailHtmlFileItem();
                list.Add(it);

                // Each file's bytes come as an array header, then one tagged byte per element via
                // GetByte, i.e. 3 bytes each; a 10-byte file takes 6 + 30 = 36 buffer bytes before
                // its content type.
                int size = (int)parser.GetArray();
                it.Data = new byte[size];
                for (int k = 0; k < size; k++)
                    it.Data[k] = parser.GetByte();

                // Content type and file name follow the data, in that order.
                it.ContentType = parser.GetStr();
                it.FileName    = parser.GetStr();
            }
        }
        public void Send ()
        {
            // https://jstedfast.github.io/MailKit/

            Status = EMailStatus.Ok;
            ErrorText = "";

            MimeMessage msgmime = new MimeMessage();

            msgmime.From.Add(new MailboxAddress(msg.FromName, msg.FromAddress));

            foreach (EMailAddressItem it in msg.listReplyTo)
                msgmime.ReplyTo.Add(new MailboxAddress(it.Name, it.Address));

            foreach (EMailAddressItem it in msg.listRecipients)
                msgmime.To.Add(new MailboxAddress(it.Name, it.Address));

            foreach (EMailAddressItem it in msg.listCC)
                msgmime.Cc.Add(new MailboxAddress(it.Name, it.Address));

            foreach (EMailAddressItem it in msg.listBCC)
                msgmime.Bcc.Add(new MailboxAddress(it.Name, it.Address));

            msgmime.Subject = msg.Subject;

            BodyBuilder bodybuilder = new BodyBuilder();
            // HTML mode sends HtmlText plus the HTML file items; plain mode sends only PlainText
            // and ignores listEmailHtmlFile.
            if (msg.IsHtml)
            {
                bodybuilder.HtmlBody = msg.HtmlText;

                foreach (EmailHtmlFileItem it in msg.listEmailHtmlFile)
                {
                    // Only a type with exactly one slash is used, e.g. image/png splits into image
                    // and png; a value like png or a/b/c gives a different part count and that
                    // file is skipped without notice.
                    string[] ss = it.ContentType.Split('/');
                    if  (ss.Length == 2)
                        bodybuilder.Attachments.Add(it.FileName, it.Data, new MimeKit.ContentType(ss[0], ss[1]) );
                }
            }
            else
            {
                bodybuilder.TextBody = msg.PlainText;
            }

            // These are file paths, so BodyBuilder reads each file from disk when it is added;
            // they apply in both HTML and plain modes.
            foreach (string fnam in msg.listAttachment)
                bodybuilder.Attachments.Add(fnam);

            msgmime.Body = bodybuilder.ToMessageBody(); ;

            using (SmtpClient client = new SmtpClient())
            {
                if (cfg.BezOverCert)
                {
                    client.ServerCertificateValidationCallback = (s,c,h,e) => true;
                }

                SecureSocketOptions options;
                // UseSSL wins over UseTLS: it encrypts from the first byte. Otherwise UseTLS
                // upgrades a plain connection with STARTTLS, and with neither flag there is no
                // encryption.
                if (cfg.UseSSL)
                    options = SecureSocketOptions.SslOnConnect;
                else
                    if (cfg.UseTLS)
                        options = SecureSocketOptions.StartTls;
                else
                    options = SecureSocketOptions.None;

                try
                {
                    try
                    {
                        if (cfg.Host.ToLower().Contains("outlook"))
                            client.AuthenticationMechanisms.Remove("XOAUTH2");

                        client.Connect(cfg.Host, cfg.Port, options);
                    }
                    catch (Exception exc)
                    {
                        // Each stage returns on failure so later stages are skipped; the finally
                        // block still runs.
                        Status = EMailStatus.ErrConnect;
                        ErrorText = exc.ToString();
                        return;
                    }

                    try
                    {
                        // Only when AuthJmenoHeslo is set; otherwise the message is sent without
                        // logging in.
                        if (cfg.AuthJmenoHeslo)
                            client.Authenticate(cfg.UserName, cfg.Password);
                    }
                    catch (Exception exc)
                    {
                        Status = EMailStatus.ErrAuthenticate;
                        ErrorText = exc.ToString();
                        return;
                    }
                    try
                    {
                        client.Send(msgmime);
                    }
                    catch (Exception exc)
                    {
                        // No return is needed here because sending is the last stage.
                        Status = EMailStatus.ErrSend;
                        ErrorText = exc.ToString();
                    }
                }
                finally
                {
                    // Guarded because a failed Connect leaves nothing to close; Disconnect(true)
                    // ends the session politely before closing.
                    if (client.IsConnected)
                        client.Disconnect(true);
                }
            }
        }
    }
}
