/*
 * Holds a template text, read from a file or given directly, and turns it into a page by replacing
 * each {key} with the matching value from a dictionary. It then writes the page to a path,
 * creating the folder first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace PMessagesViewer
{
    /// <summary>
    /// Fills a theme template's {key} placeholders and writes the page.
    /// </summary>
    public class TemplateTransformer
    {
        private String _template;

        /// <summary>
        /// Only GetInstance uses this constructor, and it sets _template straight after.
        /// </summary>
        private TemplateTransformer()
        {
        }

        /// <summary>
        /// A missing file throws an IOException.
        /// </summary>
        public TemplateTransformer(String path, Encoding encoding)
        {
            _template = File.ReadAllText(path, encoding);
        }

        public static TemplateTransformer GetInstance(String template)
        {
            return new TemplateTransformer() { _template = template };
        }

        public void Transform(Dictionary<String, String> data, String outputPath, Encoding encoding)
        {
            // Keys are word characters only. A key missing from data keeps its {key} text, and a
            // key whose value is null becomes empty. For example, "Hi {name} {x}" with name=Ali
            // and no x gives "Hi Ali {x}".
            String page = Regex.Replace(_template, @"\{(\w+)\}", m => data.ContainsKey(m.Groups[1].Value) ? data[m.Groups[1].Value] ?? "" : m.Value);
            // CreateDirectory also succeeds when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(outputPath));
            File.WriteAllText(outputPath, page, encoding);
        }
    }
}
