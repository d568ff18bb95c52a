/*
 * Holds one private message read from a CSV export, with CsvHelper matching the Arabic column
 * headers to its properties. Setting the title, sender or recipients keeps the raw text and stores
 * an HTML-decoded copy. The getters return the decoded text, and the GetOriginal methods return
 * the raw text.
 */
using CsvHelper.Configuration;
using System;

namespace PMessagesViewer
{
    // POCO class
    public class PMessage
    {
        private string _title;
        private string _touser;
        private string _fromuser;
        /// <summary>
        /// Raw values as last assigned, before HTML decoding; only the GetOriginal methods read
        /// them.
        /// </summary>
        private string _original_title;
        private string _original_fromuser;
        private string _original_touser;

        public string DateStamp { get; set; }

        public string Title
        {
            get { return _title; }
            set { _original_title = value; _title = System.Web.HttpUtility.HtmlDecode(value); }
        }
        public string Folder { get; set; }
        public string FromUser
        {
            get { return _fromuser; }
            set { _original_fromuser = value; _fromuser = System.Web.HttpUtility.HtmlDecode(value); }
        }
        public string ToUser
        {
            get { return _touser; }
            // Newlines in the recipient list become "; " in both copies, so "a\nb" is stored as
            // "a; b"; the value must not be null, since Replace is called on it.
            set { _original_touser = value.Replace("\n", "; "); _touser = System.Web.HttpUtility.HtmlDecode(value).Replace("\n", "; "); }
        }
        public string Message { get; set; }
        public string FromUserID { get; set; }

        public PMessage()
        {
        
        }

        /// <summary>
        /// Assigns through the property setters, so the decoded and raw copies are filled here as
        /// well.
        /// </summary>
        public PMessage(string dateStamp, string title, string folder, string fromUser, string toUser, string message, string fromUserID)
        {
            this.DateStamp = dateStamp;
            this.Title = title;
            this.Folder = folder;
            this.FromUser = fromUser;
            this.ToUser = toUser;
            this.Message = message;
            this.FromUserID = fromUserID;
        }

        public string GetOriginalTitle()
        {
            return _original_title;
        }

        public string GetOriginalFromUser()
        {
            return _original_fromuser;
        }

        public string GetOriginalToUser()
        {
            return _original_touser;
        }
    }

    /// <summary>
    /// FromUserID has no column here, so this map leaves it unset.
    /// </summary>
    class PMessageMap : ClassMap<PMessage>
    {
        public PMessageMap()
        {
            Map(PMessage => PMessage.DateStamp).Name("التاريخ");
            Map(PMessage => PMessage.Title).Name("العنوان");
            Map(PMessage => PMessage.Folder).Name("مجلد");
            Map(PMessage => PMessage.FromUser).Name("من");
            Map(PMessage => PMessage.ToUser).Name("إلى");
            Map(PMessage => PMessage.Message).Name("الرسالة");
        }
    }
}
