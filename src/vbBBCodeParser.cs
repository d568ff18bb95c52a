/*
 * Converts vBulletin-style BBCode to HTML. A list of BBTags maps each tag to HTML templates, quote
 * headers are built from the forum address and localized texts, and smilies from an optional XML
 * file are applied after parsing. The three-argument constructor first runs the two-argument one,
 * which builds the tag parser, and then loads the smilies file and checks it against the embedded
 * schema. ToHtml rewrites bare url and email tags, parses, turns line breaks into <br />, and
 * applies smilies only when a file was loaded.
 */
using CodeKicker.BBCode;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace PMessagesViewer
{
    /// <summary>
    /// The vBulletin flavour of BBCode, turned into HTML with the forum's smilies.
    /// </summary>
    public class vbBBCodeParser
    {
        // The schema of the smilies file that SmiliesManager.DownloadSmilies writes.
        private const String SMILIES_SCHEMA = "<?xml version=\"1.0\"?><xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" targetNamespace=\"http://smilies-schema.example/Smilies\" elementFormDefault=\"qualified\"><xs:element name=\"smilies\"><xs:complexType><xs:sequence><xs:element name=\"smiley\" minOccurs=\"0\" maxOccurs=\"unbounded\"><xs:complexType><xs:attribute name=\"title\" type=\"xs:string\" use=\"required\"/><xs:attribute name=\"src\" type=\"xs:string\" use=\"required\"/></xs:complexType></xs:element></xs:sequence></xs:complexType></xs:element></xs:schema>";
        private BBCodeParser _parser;
        private ParseSmilies _smiliesParser;
        /// <summary>
        /// Null unless the three-argument constructor loaded a smilies file; ToHtml then skips
        /// smilies.
        /// </summary>
        private smilies _smilies;

        /// <summary>
        /// A malformed smilies file throws XmlException, one that breaks the schema
        /// XmlSchemaValidationException.
        /// </summary>
        public vbBBCodeParser(String smiliesPath, Forum forum, Dictionary<String, String> texts)
            : this(forum, texts)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // A null namespace registers the schema under its own targetNamespace, so the file's
            // root element must be in that namespace to validate.
            settings.Schemas.Add(null, XmlReader.Create(new StringReader(SMILIES_SCHEMA)));
            settings.ValidationType = ValidationType.Schema;
            XmlDocument document = new XmlDocument();
            // The reader validates while the document loads, so a bad file fails here, before any
            // deserializing.
            using (XmlReader reader = XmlReader.Create(smiliesPath, settings))
                document.Load(reader);
            _smilies = (smilies)new XmlSerializer(typeof(smilies)).Deserialize(new XmlNodeReader(document));
        }

        public vbBBCodeParser(Forum forum, Dictionary<String, String> texts)
        {
            _smiliesParser = new ParseSmilies(forum);
            // This constructor reads side_direction, code_text, php_code_text and spoiler_text,
            // and quoteHeader later reads quote_text, original_post_by_text and view_post_text. A
            // missing key throws KeyNotFoundException, at construction for the first group and at
            // render time for the second.
            String side = texts["side_direction"];
            // {0} is the header line and {1} the extra attributes of the body div. Code and php
            // get the left-to-right monospace attributes, while quote and spoiler get none. Quote
            // puts ${header} into {0}, and its BBAttribute fills that in when rendering.
            String box = "<div style=\"margin:5px 20px 20px; text-align:" + side + "\"><div class=\"smallfont\">{0}</div><div class=\"alt2\"{1}>";
            String code = " dir=\"ltr\" style=\"text-align:left; font-family:monospace\"";
            String boxEnd = "</div></div>";
            // img is the only tag with autoRenderContent false, so its text appears only as the
            // src via ${content}. [*] needs no closing tag, so the next [*] or the end of the list
            // closes the previous item.
            _parser = new BBCodeParser(new List<BBTag>
            {
                new BBTag("b", "<b>", "</b>"),
                new BBTag("i", "<i>", "</i>"),
                new BBTag("u", "<u>", "</u>"),
                new BBTag("color", "<span style=\"color:${color}\">", "</span>", new BBAttribute("color", "")),
                new BBTag("size", "<font size=\"${size}\">", "</font>", new BBAttribute("size", "")),
                new BBTag("font", "<span style=\"font-family:${font}\">", "</span>", new BBAttribute("font", "")),
                new BBTag("left", "<div align=\"left\">", "</div>"),
                new BBTag("center", "<div align=\"center\">", "</div>"),
                new BBTag("right", "<div align=\"right\">", "</div>"),
                new BBTag("indent", "<blockquote>", "</blockquote>"),
                new BBTag("url", "<a href=\"${href}\" target=\"_blank\">", "</a>", new BBAttribute("href", "")),
                new BBTag("email", "<a href=\"mailto:${href}\">", "</a>", new BBAttribute("href", "")),
                new BBTag("img", "<img src=\"${content}\" border=\"0\" alt=\"\" />", "", false, true),
                new BBTag("list", "<ul>", "</ul>"),
                new BBTag("*", "<li>", "</li>", true, false),
                new BBTag("quote", String.Format(box, "${header}", ""), boxEnd,
                    new BBAttribute("header", "", value => quoteHeader(value, forum, texts))),
                new BBTag("code", String.Format(box, texts["code_text"] + ":", code), boxEnd),
                new BBTag("php", String.Format(box, texts["php_code_text"] + ":", code), boxEnd),
                new BBTag("spoiler", String.Format(box, texts["spoiler_text"] + ":", ""), boxEnd)
            });
        }

        /// <summary>
        /// [quote], [quote=name] or [quote=name;postid]; the value comes HTML-encoded.
        /// </summary>
        private static String quoteHeader(String value, Forum forum, Dictionary<String, String> texts)
        {
            // A plain [quote] has no value and gets only the quote label.
            if (value == null)
                return texts["quote_text"] + ":";
            // Only the first two ';' parts are used. For example, "Ali;345" gives the name Ali
            // plus a link to VBUrl (trailing slash trimmed) + "/showthread.php?p=345#post345". An
            // empty value gives an empty name.
            String[] parts = value.Split(';');
            String header = texts["original_post_by_text"] + " <strong>" + parts[0] + "</strong>";
            if (parts.Length > 1)
                header += String.Format(" <a href=\"{0}/showthread.php?p={1}#post{1}\" target=\"_blank\">{2}</a>", forum.VBUrl.TrimEnd('/'), parts[1], texts["view_post_text"]);
            return header;
        }

        public String ToHtml(String bbcode)
        {
            // [url]X[/url] and [email]X[/email] link to their own text.
            bbcode = Regex.Replace(bbcode, @"\[(url|email)\]([^\[]*)\[/\1\]", "[$1=$2]$2[/$1]", RegexOptions.IgnoreCase);
            // Line breaks become <br /> only after parsing, so tags that span lines still pair up.
            // "\r\n" is first folded to "\n" so Windows breaks are not doubled.
            String html = _parser.ToHtml(bbcode).Replace("\r\n", "\n").Replace("\n", "<br />\n");
            // With no smilies file loaded, the HTML is returned as parsed.
            return _smilies == null ? html : _smiliesParser.DoParse(_smilies, html);
        }
    }
}
