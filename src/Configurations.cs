/*
 * Holds the program's languages, forums and recent-file list and persists them as XML under the
 * user's application data folder. Load either deserializes the saved file or builds a starting
 * configuration and writes it at once. SaveChanges rewrites the whole file and then raises
 * OnUpdate so that listeners can refresh. The default language and forum are the first entries
 * that carry IsDefault.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace PMessagesViewer
{
    public delegate void UpdateHandler(object sender, EventArgs e);

    /// <summary>
    /// The program's settings, kept with XmlSerializer as config.xml in AppData.
    /// </summary>
    public class Configurations
    {
        public static readonly Encoding DEFAULT_ENCODING = Encoding.UTF8;
        /// <summary>
        /// A PMessagesViewer folder under the user's roaming application data. config.xml and each
        /// forum's template file live beneath it.
        /// </summary>
        public static readonly String AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PMessagesViewer");
        public const String CONFIG_FILENAME = "config.xml";
        public const String HTML_TEMP_DIR = "temp";
        public const String SMILIES_FILENAME = "smilies.xml";
        public const String TEMPLATE_FILENAME = "template.html";

        public event UpdateHandler OnUpdate;

        /// <summary>
        /// XmlIgnore keeps this flag out of config.xml, so it is false after every Load.
        /// </summary>
        [XmlIgnore]
        public bool HasInitialized { get; set; }
        public List<Language> Languages { get; set; }
        public List<Forum> Forums { get; set; }
        /// <summary>
        /// Each path is saved as a File element inside Recent_Files.
        /// </summary>
        [XmlArrayItem("File")]
        public List<String> Recent_Files { get; set; }

        /// <summary>
        /// Empty lists ensure that a fresh object never has null collections; Load adds the
        /// starting languages to them.
        /// </summary>
        public Configurations()
        {
            Languages = new List<Language>();
            Forums = new List<Forum>();
            Recent_Files = new List<String>();
        }

        /// <summary>
        /// The built-in forum, used where no forum is default.
        /// </summary>
        public static Forum GetInstantForum()
        {
            // A new instance is built on each call, so changes made to it are never kept in the
            // configuration.
            return new Forum("Instant", "utf-8", "instant", "http://forum.example", "//tr[td/img]", "td[2]", "td[1]/img", false);
        }

        /// <summary>
        /// Reads config.xml, or writes the default one where there is none.
        /// </summary>
        public static Configurations Load()
        {
            String path = Path.Combine(AppData, CONFIG_FILENAME);
            // With no file yet, two languages are added, the first passed true for both flags. The
            // file is written at once, so the next run reads it instead.
            if (!File.Exists(path))
            {
                Configurations config = new Configurations();
                config.Languages.Add(new Language("العربية", "ar", true, true));
                config.Languages.Add(new Language("English", "en", false, false));
                config.write();
                return config;
            }
            // Reads with the same UTF-8 encoding that write uses. A malformed file makes
            // Deserialize throw.
            using (StreamReader reader = new StreamReader(path, DEFAULT_ENCODING))
                return (Configurations)new XmlSerializer(typeof(Configurations)).Deserialize(reader);
        }

        public Language GetDefaultLanguage()
        {
            // Returns the first language flagged default, or null when none is.
            return Languages.Find(l => l.IsDefault);
        }

        public Forum GetDefaultForum()
        {
            return Forums.Find(f => f.IsDefault);
        }

        public String[] GetRecent_Files()
        {
            // Returns a copy, so changes to the array do not touch the list.
            return Recent_Files.ToArray();
        }

        public void SetRecent_Files(String[] files)
        {
            // Replaces the list with a new one copied from the array.
            Recent_Files = new List<String>(files);
        }

        public void UpdateRecentFiles(String path)
        {
            // Moves the path to the front without duplicating it: for [a, b, c], updating with b
            // gives [b, a, c]. A new path is only prepended, and no size limit is applied here.
            Recent_Files.Remove(path);
            Recent_Files.Insert(0, path);
        }

        public void SaveChanges()
        {
            // The file is written before OnUpdate fires, so handlers see the saved state. If
            // writing throws, nothing is raised.
            write();
            if (OnUpdate != null)
                OnUpdate(this, new EventArgs());
        }

        private void write()
        {
            // Creates the folder if needed, then overwrites config.xml with the whole object.
            Directory.CreateDirectory(AppData);
            using (StreamWriter writer = new StreamWriter(Path.Combine(AppData, CONFIG_FILENAME), false, DEFAULT_ENCODING))
                new XmlSerializer(typeof(Configurations)).Serialize(writer, this);
        }
    }
}
