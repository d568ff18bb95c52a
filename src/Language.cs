/*
 * Describes one language entry whose four properties all serialize as XML attributes (Name, Code,
 * Default, isRTL) instead of child elements.
 */
using System.Xml.Serialization;

namespace PMessagesViewer
{
    public class Language
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("Code")]
        public string Code { get; set; }
        [XmlAttribute("Default")]
        public bool IsDefault { get; set; }
        [XmlAttribute("isRTL")]
        public bool IsRTL { get; set; }

        /// <summary>
        /// Required by XmlSerializer, which builds objects through a public parameterless
        /// constructor.
        /// </summary>
        public Language()
        {
        }

        public Language(string name, string code, bool is_default, bool isRTL)
        {
            Name = name;
            Code = code;
            IsDefault = is_default;
            IsRTL = isRTL;
        }
    }
}
