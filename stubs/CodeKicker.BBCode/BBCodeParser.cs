// Small working replacement for the CodeKicker.BBCode library (not served by NuGet), written from
// what PMessagesViewer's vbBBCodeParser calls: tags by name with opening and closing HTML
// templates, attributes filled from [tag=value], HTML-encoded text, nesting; a tag that is unknown
// or never closed stays as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;

namespace CodeKicker.BBCode
{
    public class BBAttribute
    {
        /// <param name="id">Its placeholder in the templates: ${id}.</param>
        /// <param name="name">"" for the value of [tag=value].</param>
        /// <param name="contentTransformer">Turns the HTML-encoded value, or null where the tag has
        /// none, into the HTML put in place of the placeholder.</param>
        public BBAttribute(string id, string name, Func<string, string> contentTransformer = null)
        {
            ID = id;
            Name = name;
            ContentTransformer = contentTransformer ?? (value => value ?? "");
        }

        public string ID { get; private set; }
        public string Name { get; private set; }
        public Func<string, string> ContentTransformer { get; private set; }
    }

    public class BBTag
    {
        public BBTag(string name, string openTagTemplate, string closeTagTemplate, params BBAttribute[] attributes)
            : this(name, openTagTemplate, closeTagTemplate, true, true, attributes)
        {
        }

        /// <param name="autoRenderContent">false: the content shows only where a template holds
        /// ${content}.</param>
        /// <param name="requireClosingTag">false: the tag ends before the next tag of its name or
        /// at its parent's end, as [*] does.</param>
        public BBTag(string name, string openTagTemplate, string closeTagTemplate, bool autoRenderContent, bool requireClosingTag, params BBAttribute[] attributes)
        {
            Name = name;
            OpenTagTemplate = openTagTemplate;
            CloseTagTemplate = closeTagTemplate;
            AutoRenderContent = autoRenderContent;
            RequireClosingTag = requireClosingTag;
            Attributes = attributes;
        }

        public string Name { get; private set; }
        public string OpenTagTemplate { get; private set; }
        public string CloseTagTemplate { get; private set; }
        public bool AutoRenderContent { get; private set; }
        public bool RequireClosingTag { get; private set; }
        public BBAttribute[] Attributes { get; private set; }
    }

    public class BBCodeParser
    {
        private static readonly Regex TagPattern = new Regex(@"\[(/?)(\*|[a-zA-Z]+)(?:=([^\]]*))?\]");
        private readonly Dictionary<string, BBTag> _tags;

        public BBCodeParser(IList<BBTag> tags)
        {
            _tags = tags.ToDictionary(t => t.Name, StringComparer.OrdinalIgnoreCase);
        }

        private class Node
        {
            public BBTag Tag;
            public string Raw;
            public string Value;
            public List<Node> Children = new List<Node>();
        }

        public string ToHtml(string bbCode)
        {
            Node root = new Node();
            List<Node> open = new List<Node> { root };
            int position = 0;
            foreach (Match m in TagPattern.Matches(bbCode))
            {
                addText(open, bbCode.Substring(position, m.Index - position));
                position = m.Index + m.Length;
                BBTag tag;
                if (!_tags.TryGetValue(m.Groups[2].Value, out tag))
                {
                    addText(open, m.Value);
                    continue;
                }
                if (m.Groups[1].Value == "")
                {
                    Node top = open[open.Count - 1];
                    if (top.Tag == tag && !tag.RequireClosingTag)
                        open.RemoveAt(open.Count - 1);
                    Node node = new Node { Tag = tag, Raw = m.Value, Value = m.Groups[3].Success ? m.Groups[3].Value : null };
                    open[open.Count - 1].Children.Add(node);
                    open.Add(node);
                    continue;
                }
                int index = open.FindLastIndex(n => n.Tag == tag);
                if (index < 1)
                {
                    addText(open, m.Value);
                    continue;
                }
                while (open.Count > index + 1)
                    close(open, false);
                close(open, true);
            }
            addText(open, bbCode.Substring(position));
            while (open.Count > 1)
                close(open, false);
            StringBuilder html = new StringBuilder();
            render(root.Children, html);
            return html.ToString();
        }

        private static void addText(List<Node> open, string text)
        {
            if (text.Length > 0)
                open[open.Count - 1].Children.Add(new Node { Raw = text });
        }

        /// <summary>
        /// Ends the innermost open tag. One that needs a closing tag and is not the one being
        /// closed stays as text, its content moving up to its parent.
        /// </summary>
        private static void close(List<Node> open, bool isClosed)
        {
            Node node = open[open.Count - 1];
            open.RemoveAt(open.Count - 1);
            if (isClosed || !node.Tag.RequireClosingTag)
                return;
            List<Node> siblings = open[open.Count - 1].Children;
            int index = siblings.IndexOf(node);
            siblings[index] = new Node { Raw = node.Raw };
            siblings.InsertRange(index + 1, node.Children);
        }

        private static void render(List<Node> nodes, StringBuilder html)
        {
            foreach (Node node in nodes)
            {
                if (node.Tag == null)
                {
                    html.Append(HttpUtility.HtmlEncode(node.Raw));
                    continue;
                }
                StringBuilder rendered = new StringBuilder();
                render(node.Children, rendered);
                string content = rendered.ToString();
                string open = node.Tag.OpenTagTemplate;
                string close = node.Tag.CloseTagTemplate;
                string value = node.Value == null ? null : HttpUtility.HtmlEncode(node.Value);
                foreach (BBAttribute attribute in node.Tag.Attributes)
                {
                    string placeholder = "${" + attribute.ID + "}";
                    string filled = attribute.Name == "" ? attribute.ContentTransformer(value) : "";
                    open = open.Replace(placeholder, filled);
                    close = close.Replace(placeholder, filled);
                }
                html.Append(open.Replace("${content}", content));
                if (node.Tag.AutoRenderContent)
                    html.Append(content);
                html.Append(close.Replace("${content}", content));
            }
        }
    }
}
