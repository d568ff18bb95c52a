/*
 * Tests check how vbBBCodeParser turns BBCode into HTML, how it loads smilies from an XML file,
 * and how TemplateTransformer fills placeholders. Each parser is built from the InstantForum
 * configuration and the shared Texts labels. The smilies tests first write their XML to a temp
 * file with SmiliesFile and pass that path to the constructor.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using Xunit;

namespace PMessagesViewer.Tests
{
    public class ParserTests
    {
        /// <summary>
        /// Labels the parser puts into its output; for example, "Originally Posted by" and "View
        /// Post" reappear in the expected quote HTML.
        /// </summary>
        internal static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "code_text", "Code" }, { "php_code_text", "PHP" }, { "spoiler_text", "Spoiler" }, { "view_post_text", "View Post" },
            { "quote_text", "Quote" }, { "original_post_by_text", "Originally Posted by" }, { "side_direction", "left" }
        };

        /// <summary>
        /// Returns the path of a new temp file holding the given XML, for the constructor to read.
        /// </summary>
        static string SmiliesFile(string xml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            return path;
        }

        [Fact]
        public void BBCodeRules()
        {
            vbBBCodeParser parser = new vbBBCodeParser(Configurations.GetInstantForum(), Texts);
            Assert.Equal("<b><i>x</i></b>", parser.ToHtml("[b][i]x[/i][/b]"));
            // An unmatched [b] stays as literal text, while the matched inner pair is still
            // converted.
            Assert.Equal("[b]<i>x</i>", parser.ToHtml("[b][i]x[/i]"));
            // An unknown tag passes through unchanged, but its content is still HTML-escaped.
            Assert.Equal("[foo]&lt;script&gt; &amp;[/foo]", parser.ToHtml("[foo]<script> &[/foo]"));
            Assert.Equal("<ul><li>a</li><li>b</li></ul>", parser.ToHtml("[list][*]a[*]b[/list]"));
            // The & in the URL is escaped both in the href and in the link text.
            Assert.Equal("<a href=\"http://x.example/?a=1&amp;b\" target=\"_blank\">http://x.example/?a=1&amp;b</a>", parser.ToHtml("[url]http://x.example/?a=1&b[/url]"));
            // "Ali;42" splits into the poster name and the post id, and 42 becomes the p=42#post42
            // link.
            string quote = parser.ToHtml("[quote=Ali;42]hi[/quote]");
            Assert.Contains("Originally Posted by <strong>Ali</strong> <a href=\"http://forum.example/showthread.php?p=42#post42\" target=\"_blank\">View Post</a>", quote);
            Assert.Contains("Quote:", parser.ToHtml("[quote]hi[/quote]"));
        }

        [Fact]
        public void SmiliesFromTheDownloadedFileBecomeImages()
        {
            vbBBCodeParser parser = new vbBBCodeParser(SmiliesFile(
                "<smilies xmlns=\"http://smilies-schema.example/Smilies\"><smiley title=\":cool:\" src=\"images/smilies/cool.gif\" /></smilies>"),
                Configurations.GetInstantForum(), Texts);
            // Each smiley's src gains a "../instant/" prefix, and the smiley stays inside the
            // surrounding bold tag.
            Assert.Equal("<b><img src=\"../instant/images/smilies/cool.gif\" border=\"0\" alt=\"\" title=\":cool:\" class=\"inlineimg\" /></b>", parser.ToHtml("[b]:cool:[/b]"));
            // Neither an inserted image's title nor an entity (&quot;) is searched for smilies.
            parser = new vbBBCodeParser(SmiliesFile("<smilies xmlns=\"http://smilies-schema.example/Smilies\"><smiley title=\":((\" src=\"cry.gif\" />" +
                "<smiley title=\":(\" src=\"sad.gif\" /><smiley title=\";)\" src=\"wink.gif\" /></smilies>"), Configurations.GetInstantForum(), Texts);
            // ":((" becomes cry.gif as a whole rather than sad.gif followed by a stray "(".
            Assert.Equal("<img src=\"../instant/cry.gif\" border=\"0\" alt=\"\" title=\":((\" class=\"inlineimg\" /> " +
                "<img src=\"../instant/sad.gif\" border=\"0\" alt=\"\" title=\":(\" class=\"inlineimg\" /> &quot;ok&quot;)", parser.ToHtml(":(( :( \"ok\")"));
        }

        [Fact]
        public void BrokenSmiliesFilesThrowWhatLoadResourcesAsksAbout()
        {
            // Malformed XML throws XmlException, and a smiley with no src fails schema validation.
            Assert.Throws<XmlException>(() => new vbBBCodeParser(SmiliesFile("<smilies"), Configurations.GetInstantForum(), Texts));
            Assert.Throws<XmlSchemaValidationException>(() => new vbBBCodeParser(SmiliesFile(
                "<smilies xmlns=\"http://smilies-schema.example/Smilies\"><smiley title=\":)\" /></smilies>"), Configurations.GetInstantForum(), Texts));
        }

        [Fact]
        public void TemplateGivesANullValueAsEmptyText()
        {
            // The random subdirectory does not exist yet, so the test expects Transform to create
            // it.
            string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "pm1.html");
            TemplateTransformer.GetInstance("<p>{userid}|{title}</p>").Transform(
                new Dictionary<string, string> { { "userid", null }, { "title", "t" } }, output, Encoding.UTF8);
            Assert.Equal("<p>|t</p>", File.ReadAllText(output));
        }
    }
}
