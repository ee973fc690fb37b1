// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;

namespace TDDrawUser
{
    /// <summary>Hover lift, tip text, link and jump-to-field options of a field, tip and link per language.</summary>
    [Serializable]
    public class TDHelpPageVarious
    {
        public string FieldID { get; set; }
        public int HoverX { get; set; }
        public int HoverY { get; set; }
        public string LinkPath { get; set; }
        public Dictionary<string, string> LinkPathDictionary { get; set; }
        public bool ShowField { get; set; }
        public bool ShowFieldHorizontal { get; set; }
        public bool ShowFieldVertical { get; set; }
        public string TipText { get; set; }
        public Dictionary<string, string> TipTextDictionary { get; set; }
        public bool UseHover { get; set; }
        public bool UseLinkPath { get; set; }
        public bool UseLinkPathLanguage { get; set; }
        public bool UseTipText { get; set; }
        public bool UseTipTextLanguage { get; set; }

        internal void MakeLanguage(string Letter, Dictionary<string, bool> LanguageDictionary)
        {
            TipTextDictionary = Make(UseTipText && UseTipTextLanguage, TipTextDictionary, TipText, Letter, LanguageDictionary);
            LinkPathDictionary = Make(UseLinkPath && UseLinkPathLanguage, LinkPathDictionary, LinkPath, Letter, LanguageDictionary);
        }

        internal void UpdateLanguage(string Letter)
        {
            string Text;
            if (TipTextDictionary != null && TipTextDictionary.TryGetValue(Letter, out Text)) TipText = Text;
            if (LinkPathDictionary != null && LinkPathDictionary.TryGetValue(Letter, out Text)) LinkPath = Text;
        }

        internal void RemoveLanguage(string Letter)
        {
            TipTextDictionary = TDHelpPageItem.RemoveKey(TipTextDictionary, Letter);
            LinkPathDictionary = TDHelpPageItem.RemoveKey(LinkPathDictionary, Letter);
        }

        private static Dictionary<string, string> Make(bool Use, Dictionary<string, string> Dictionary, string Text, string Letter, Dictionary<string, bool> LanguageDictionary)
        {
            if (!Use) return Dictionary;
            if (Dictionary == null) Dictionary = new Dictionary<string, string>();
            if (Letter != null) Dictionary[Letter] = Text;
            foreach (string Key in LanguageDictionary.Keys)
                if (!Dictionary.ContainsKey(Key)) Dictionary[Key] = Text;
            return Dictionary;
        }
    }
}
