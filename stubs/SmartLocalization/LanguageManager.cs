// Replacement for the SmartLocalization plug-in's LanguageManager (outside code that is not here):
// only the members the game calls. Each language is a plain file, StreamingAssets/Languages/CODE.txt,
// one "key=text" a line.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

    public class LanguageManager
    {
        static LanguageManager instance;

        Dictionary<string, string> texts = new Dictionary<string, string>();

        public event ChangeLanguageEventHandler OnChangeLanguage;

        /// <summary>Made at first use, starting in English.</summary>
        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguageManager();
                    instance.ChangeLanguage("en");
                }
                return instance;
            }
        }

        public static bool HasInstance { get { return instance != null; } }

        /// <summary>Loads that language and tells the listeners; a code with no file keeps the current one.</summary>
        public void ChangeLanguage(string languageCode)
        {
            string file = Path.Combine(Application.streamingAssetsPath, "Languages", languageCode + ".txt");
            if (!File.Exists(file)) return;
            texts = File.ReadAllLines(file).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
            if (OnChangeLanguage != null) OnChangeLanguage(this);
        }

        /// <summary>The key's text in the current language, or null where it has none.</summary>
        public string GetTextValue(string key)
        {
            string text;
            return texts.TryGetValue(key, out text) ? text : null;
        }
    }
}
