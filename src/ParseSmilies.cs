using HtmlAgilityPack;
using System;
using Awesomium.Core;
using Awesomium.Windows.Forms;
using System.Web;
using System.Xml.Serialization;

namespace PMessagesViewer
{
    class ParseSmilies
    {
        private Forum _forum;
        public ParseSmilies(Forum forum)
        {
            _forum = forum;
        }

        public string DoParse(smilies s,string str)
        {
            int j;
            for (j = 0; j < s.smiley.Count; j++)
            {
                str = str.Replace(s.smiley[j].title, String.Format("<img src=\"../{0}/{1}\" border=\"0\" alt=\"\" title=\"{2}\" class=\"inlineimg\" />", _forum.Theme_Dir, s.smiley[j].src, s.smiley[j].title));
            }
            return str;
        }
    }
}
