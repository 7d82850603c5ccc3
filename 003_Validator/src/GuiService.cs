/*
 * Chooses a UI language for the validator and reads localized strings from .lng INI files in the
 * Language folder beside the executable. The constructor first collects the installed input
 * languages. It then maps the current UI culture to a four-hex-digit code, turns that code into a
 * language name through the [Language] section of Lang.ini (name = code), and points the static
 * LanguageIniPath at that name's .lng file. GetLanuageString reads every string from
 * LanguageIniPath. The instance is kept in a static field, and both GetDefaultGuiService and the
 * constructor set it. When nothing matches, or the matching .lng file is missing, it falls back to
 * English and code 0409.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Input;
using System.Windows.Forms;
using KWorld;

namespace Validator
{
    class GuiService
    {
        /// <summary>
        /// At first this holds only the folder; the constructor replaces it with the full .lng
        /// path. Because it is static, the most recently constructed instance decides the language
        /// for every caller.
        /// </summary>
        public static string LanguageIniPath = Application.StartupPath+"\\Language\\";
        private static GuiService g_GuiService = null;
        public string sLanguageName;
        /// <summary>
        /// This code is kept when the current culture is not found in mInputLanguages.
        /// </summary>
        public string sLanguageCode = "0409";
        /// <summary>
        /// Maps culture names such as "ja-JP" to codes. It is static and shared, entries are added
        /// and never removed, and duplicates are skipped.
        /// </summary>
        private static Dictionary<string, string> mInputLanguages = new Dictionary<string, string>();
        ///////////////////////////////////////////////////////////////////////////////
        //public method
        //class constructor
        public GuiService()
        {
            // This must run before GetCurrentInputLanguageCode, because that lookup consults only
            // mInputLanguages.
            GetAvailableInputLanguages();

            //Get the current system language of this device.
            string curLanguageCode = GetCurrentInputLanguageCode();
            if (curLanguageCode != null)
            {
                sLanguageCode = curLanguageCode;
            }

            System.Console.WriteLine("validator - sLanguageCode = " + sLanguageCode);

            // "English" comes back both for a real English match and as the fallback when there is
            // no match or the .lng file is missing.
            sLanguageName = GetLanuageName(sLanguageCode, "English");

            // Any fall back to English also resets the code, so the name and code stay consistent.
            // For example, culture "fr-FR" maps to 040C, but if French.lng is absent the name
            // becomes "English" and the code 0409.
            if (sLanguageName == "English")
            {
                //It's the alternative because the system language is NOT English, Chinese traditional, Japanese, or France.
                sLanguageCode = "0409";
            }

            System.Console.WriteLine("validator - sLanguageName = " + sLanguageName);
            System.Console.WriteLine("validator - sLanguageCode2 = " + sLanguageCode);

            LanguageIniPath = Application.StartupPath + "\\Language\\" + sLanguageName + ".lng";
            // Because of this, constructing an instance directly also replaces the default
            // instance.
            g_GuiService = this;
        }

        public static GuiService GetDefaultGuiService()
        {
            if (g_GuiService == null)
            {
                g_GuiService = new GuiService();
            }
            return g_GuiService;
        }

        /// <summary>
        /// The next GetDefaultGuiService call builds a new instance and detects the language again.
        /// Until then, the static LanguageIniPath keeps its last value.
        /// </summary>
        public static void ReleaseDefaultGuiService()
        {
            g_GuiService = null;
        }

        /// <summary>
        /// Key comes before Session in the parameters, but Session is used as the INI section. An
        /// empty value in the file is treated as missing. The file is opened again on every call.
        /// </summary>
        public string GetLanuageString(string Key, string Session, string DefaultString)
        {
            if (File.Exists(LanguageIniPath))
            {
                KWorld.GetIniFile INI_reference = new KWorld.GetIniFile(LanguageIniPath);
                string TempStr = INI_reference.GetStrValue(Session, Key, string.Empty);
                if (TempStr == string.Empty)
                {
                    TempStr = DefaultString;
                }
                return TempStr;
            }
            else
            {
                return DefaultString;
            }
        }

        //Get Language Name from Lang.ini via LanguageCode
        public string GetLanuageName(string sLanguageCode, string sDefaultString)
        {
            // Entries in the [Language] section are name=code, so the search runs over the values.
            KWorld.GetIniFile languageIni = new KWorld.GetIniFile(Application.StartupPath+"\\Language\\Lang.ini");
            string sLanguageName = "English";
            NameValueCollection sectionValues = new NameValueCollection();
            languageIni.GetAllValue("Language", ref sectionValues);
            // The first entry whose value equals the code wins. The comparison is case-sensitive,
            // so "040c" would not match "040C".
            foreach (string name in sectionValues)
            {
                string code = sectionValues[name];

                if (code == sLanguageCode)
                {
                    sLanguageName = name;

                    break;
                }              
            }

            // A matched name still falls back to sDefaultString if its .lng file is absent. With
            // no match, this checks for English.lng instead.
            if (!File.Exists(Application.StartupPath + "\\Language\\"+ sLanguageName + ".lng"))
            {
                return sDefaultString;
            }

            return sLanguageName;
        }

        //Get LanguageCode from Lang.ini via Language Name
        public string GetLanuageCode(string sLanguageName)
        {
            KWorld.GetIniFile languageIni = new KWorld.GetIniFile(Application.StartupPath+"\\Language\\Lang.ini");
            // This is returned unchanged when the name is not in the section.
            string sLanguageCode = "0409";
            NameValueCollection sectionValues = new NameValueCollection();
            languageIni.GetAllValue("Language", ref sectionValues);
            foreach (string name in sectionValues)
            {
                // The name must match the key exactly, including case.
                if (name == sLanguageName)
                {
                    sLanguageCode = sectionValues[name];
                    break;
                }
            }
            return sLanguageCode;
        }

        /// <summary>
        /// Reads any section of Lang.ini, not of the active .lng file.
        /// </summary>
        public NameValueCollection GetSection(string SectionName)
        {
            KWorld.GetIniFile languageIni = new KWorld.GetIniFile(Application.StartupPath+"\\Language\\Lang.ini");
            NameValueCollection sectionValues = new NameValueCollection();
            languageIni.GetAllValue(SectionName, ref sectionValues);

            return sectionValues;
        }


        //Use system notation to get the system language.
        private static string GetCurrentInputLanguageCode()
        {
            // The full UI culture name, such as "zh-TW", finds a code only if that exact name was
            // among the installed input languages.
            string language = System.Globalization.CultureInfo.CurrentUICulture.Name;
            string sInputLanguageCode = null;
            if (language != null)
            {
                if (mInputLanguages.Count > 0)
                {
                    if (mInputLanguages.ContainsKey(language))
                    {
                        sInputLanguageCode = mInputLanguages[language];
                    }
                }
            }
            // A null result leaves the constructor's default code in place.
            Console.WriteLine("20190701 - validator -GUIService - GetCurrentInputLanguageCode is called - LanguageCode = " + sInputLanguageCode);
            return sInputLanguageCode;
        }

        //Get all the language from Windows system.
        private static void GetAvailableInputLanguages()
        {
            // Only Japanese, French and Chinese prefixes are recorded, and every Chinese variant
            // maps to 0404. Other input languages are ignored.
            System.Collections.IEnumerable sInputLanguages = InputLanguageManager.Current.AvailableInputLanguages;
            if (sInputLanguages != null)
            {
                System.Collections.IEnumerator Enumerator = sInputLanguages.GetEnumerator();
                if (Enumerator != null)
                {
                    while (Enumerator.MoveNext())
                    {
                        string language = Enumerator.Current.ToString();
                        Console.WriteLine("20190701 - validator - GUIService - GetAvailableInputLanguages is called - language = " + language);
                        if (language.StartsWith("ja-"))
                        {
                            if (!mInputLanguages.ContainsKey(language))
                            {
                                mInputLanguages.Add(language, "0411");
                            }    
                        }
                        else if (language.StartsWith("fr-"))
                        {
                            if (!mInputLanguages.ContainsKey(language))
                            {
                                mInputLanguages.Add(language, "040C");
                            }  
                        }
                        else if (language.StartsWith("zh-"))
                        {
                            if (!mInputLanguages.ContainsKey(language))
                            {
                                mInputLanguages.Add(language, "0404");
                            }
                        }
                    }
                }
            }
        }
    }
}
