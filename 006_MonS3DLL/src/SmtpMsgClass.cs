/*
 * Plain data holders for sending mail. SmtpMsgClass describes one message: sender, reply-to,
 * recipient, CC and BCC lists, subject, HTML and plain text bodies with their charsets, in-memory
 * files and attachments. SmtpCfgClass holds the server, login and security options. Neither class
 * has logic beyond the defaults set in its constructor.
 */
using System.Collections.Generic;

namespace MonS3DLL
{
    class EMailAddressItem
    {
        public string Name
        {
            get;
            set;
        }

        public string Address
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A file kept in memory as raw bytes, together with the content type and file name it is sent
    /// under.
    /// </summary>
    class EmailHtmlFileItem
    {
        public byte[] Data
        {
            get;
            set;
        }

        public string ContentType
        {
            get;
            set;
        }
    
        public string FileName
        {
            get;
            set;
        }
    }

    class SmtpMsgClass
    {
        public string FromName
        {
            get;
            set;
        }

        public string FromAddress
        {
            get;
            set;
        }

        public List<EMailAddressItem> listReplyTo
        {
            get;
            set;
        }

        public List<EMailAddressItem> listRecipients
        {
            get;
            set;
        }

        public List<EMailAddressItem> listCC
        {
            get;
            set;
        }

        public List<EMailAddressItem> listBCC
        {
            get;
            set;
        }

        public string Subject
        {
            get;
            set;
        }


        public bool IsHtml
        {
            get;
            set;
        }

        public string HtmlCharSet
        {
            get;
            set;
        }

        public string HtmlText // if IsHtmls
        {
            get;
            set;
        }

        public string PlainTextCharSet
        {
            get;
            set;
        }

        public string PlainText
        {
            get;
            set;
        }


        public List<EmailHtmlFileItem> listEmailHtmlFile // if IsHtmls
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike listEmailHtmlFile, each entry here is a plain string rather than in-memory file
        /// data.
        /// </summary>
        public List<string> listAttachment
        {
            get;
            set;
        }


        /// <summary>
        /// Every string starts empty and every list starts empty, so callers can read the text or
        /// call Add without null checks. IsHtml starts false.
        /// </summary>
        public SmtpMsgClass()
        {
            FromName = "";
            FromAddress = "";
            Subject = "";
            HtmlCharSet = "";
            HtmlText = "";
            PlainTextCharSet = "";
            PlainText = "";

            listReplyTo = new List<EMailAddressItem>();
            listRecipients = new List<EMailAddressItem>();
            listCC = new List<EMailAddressItem>();
            listBCC = new List<EMailAddressItem>();
            listEmailHtmlFile = new List<EmailHtmlFileItem>();
            listAttachment = new List<string>();
        }
    }

    class SmtpCfgClass
    {
        public string MailAgent
        {
            get;
            set;
        }

        public string Host
        {
            get;
            set;
        }

        public int Port
        {
            get;
            set;
        }


        public bool AuthJmenoHeslo
        {
            get;
            set;
        }

        public string UserName
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }


        public bool UseTLS
        {
            get;
            set;
        }

        public bool UseSSL
        {
            get;
            set;
        }

        public bool BezOverCert
        {
            get;
            set;
        }

    
        /// <summary>
        /// Only the string settings get empty defaults. Port stays 0 and the bool options stay
        /// false until they are set.
        /// </summary>
        public SmtpCfgClass()
        {
            MailAgent = "";
            Host = "";
            UserName = "";
            Password = "";
        }
    }
}
