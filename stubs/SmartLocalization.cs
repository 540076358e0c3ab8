// Stand-in for SmartLocalization: texts read from Resources/Localization/Language.resx beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace SmartLocalization {
    public class LanguageManager {
        public static readonly LanguageManager Instance = new LanguageManager();
        Dictionary<string, string> texts;

        LanguageManager() {
        }

        // Loaded on first use; an unknown key (or a missing file) gives the key itself, so it shows.
        public string GetTextValue(string key) {
            if (texts == null) {
                texts = new Dictionary<string, string>();
                string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "Language.resx");
                if (File.Exists(path)) {
                    foreach (XElement data in XDocument.Load(path).Root.Elements("data")) {
                        XElement value = data.Element("value");
                        texts[(string)data.Attribute("name")] = value == null ? "" : value.Value;
                    }
                }
            }
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
