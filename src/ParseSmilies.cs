using HtmlAgilityPack;
using System;
using Awesomium.Core;
using Awesomium.Windows.Forms;
using System.Text.RegularExpressions;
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
            // One pass, in the list's order, that steps over tags and entities: no code is found
            // again inside an image put in for another one, nor in the markup around the text.
            String pattern = "<[^>]*>|&#?\\w+;";
            int j;
            // The titles are prepended from last to first, so the alternation keeps the list's
            // order. Where two codes start at the same place, the earlier one in the list wins.
            for (j = s.smiley.Count - 1; j >= 0; j--)
            {
                pattern = Regex.Escape(s.smiley[j].title) + "|" + pattern;
            }
            return Regex.Replace(str, pattern, m =>
            {
                // Tags and entities have no matching title, so they go back unchanged.
                smiley found = s.smiley.Find(x => x.title == m.Value);
                return found == null ? m.Value : String.Format("<img src=\"../{0}/{1}\" border=\"0\" alt=\"\" title=\"{2}\" class=\"inlineimg\" />", _forum.Theme_Dir, found.src, found.title);
            });
        }
    }
}
