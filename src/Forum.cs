/*
 * Holds one forum's settings as a plain data object that XmlSerializer can read and write.
 * IsDefault maps to a Default attribute, while the other public properties serialize as child
 * elements by XmlSerializer's default.
 */
using System.Xml.Serialization;

namespace PMessagesViewer
{
    public class Forum
    {
        public string Name { get; set; }
        public string Text_Encoding { get; set; }
        public string Theme_Dir { get; set; }
        public string VBUrl { get; set; }
        public string Smilies_XPath { get; set; }
        public string Smilies_Code_XPath { get; set; }
        public string Smilies_Image_XPath { get; set; }
        [XmlAttribute("Default")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances when
        /// reading XML, and it fills the properties afterwards.
        /// </summary>
        public Forum()
        {
        }

        public Forum(string name, string encoding, string theme_dir, string vburl, string smilies_xpath, string smilies_code_xpath, string smilies_image_xpath, bool is_default)
        {
            Name = name;
            Text_Encoding = encoding;
            Theme_Dir = theme_dir;
            VBUrl = vburl;
            Smilies_XPath = smilies_xpath;
            Smilies_Code_XPath = smilies_code_xpath;
            Smilies_Image_XPath = smilies_image_xpath;
            IsDefault = is_default;
        }
    }
}
