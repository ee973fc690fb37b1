// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace TDDrawUser
{
    /// <summary>
    /// Writes the text tables of the language modules (their public static string[] properties, one
    /// set per TwoLetterISOLanguageName) to MultiLanguage.xml in the program's application-data
    /// folder, and reads them back into the tables of a chosen language.
    /// </summary>
    public static class TDMultiLanguage
    {
        private static XDocument MyDocument;
        private static string[] MyLanguages;

        private static string FilePath { get { return Path.Combine(TDSetting.GetFolder(), "MultiLanguage.xml"); } }

        public static bool LoadBeginXml()
        {
            try
            {
                MyDocument = File.Exists(FilePath) ? XDocument.Load(FilePath) : null;
            }
            catch (Exception)
            {
                MyDocument = null;
            }
            return MyDocument != null;
        }

        public static void LoadEndXml() { MyDocument = null; }

        public static void LoadModule(Type Module, string MultiLanguage)
        {
            Module.GetProperty("TwoLetterISOLanguageName").SetValue(null, MultiLanguage);
            XElement Element = MyDocument.Root.Elements("Module").FirstOrDefault(Item => (string)Item.Attribute("Name") == Module.FullName);
            if (Element == null) return;

            string Default = (string)MyDocument.Root.Attribute("Default");
            foreach (PropertyInfo Table in GetTables(Module))
            {
                string[] Texts = (string[])Table.GetValue(null);
                XElement TableElement = Element.Elements("Table").FirstOrDefault(Item => (string)Item.Attribute("Name") == Table.Name);
                if (Texts == null || TableElement == null) continue;

                foreach (XElement Text in TableElement.Elements("Text"))
                {
                    int Index = (int)Text.Attribute("Index");
                    string Value = (string)Text.Attribute(MultiLanguage) ?? (Default == null ? null : (string)Text.Attribute(Default));
                    if (Index < Texts.Length && Value != null) Texts[Index] = Value;
                }
            }
        }

        public static void SaveBeginXml(string Languages, string Default)
        {
            MyLanguages = Languages.Split(',').Select(Item => Item.Trim()).ToArray();
            MyDocument = new XDocument(new XElement("MultiLanguage", new XAttribute("Languages", Languages), new XAttribute("Default", Default)));
        }

        public static void SaveEndXml()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            MyDocument.Save(FilePath);
            MyDocument = null;
        }

        public static void SaveModule(Type Module)
        {
            PropertyInfo Language = Module.GetProperty("TwoLetterISOLanguageName");
            object Saved = Language.GetValue(null);
            Dictionary<string, XElement> Tables = new Dictionary<string, XElement>();
            XElement Element = new XElement("Module", new XAttribute("Name", Module.FullName));

            foreach (string Letter in MyLanguages)
            {
                Language.SetValue(null, Letter);
                foreach (PropertyInfo Table in GetTables(Module))
                {
                    string[] Texts = (string[])Table.GetValue(null) ?? new string[0];
                    if (!Tables.ContainsKey(Table.Name))
                    {
                        Tables[Table.Name] = new XElement("Table", new XAttribute("Name", Table.Name));
                        Element.Add(Tables[Table.Name]);
                    }
                    List<XElement> Items = Tables[Table.Name].Elements("Text").ToList();
                    for (int Index = 0; Index < Texts.Length; Index++)
                    {
                        if (Index == Items.Count)
                        {
                            Items.Add(new XElement("Text", new XAttribute("Index", Index)));
                            Tables[Table.Name].Add(Items[Index]);
                        }
                        if (Texts[Index] != null) Items[Index].SetAttributeValue(Letter, Texts[Index]);
                    }
                }
            }
            Language.SetValue(null, Saved);
            MyDocument.Root.Add(Element);
        }

        private static IEnumerable<PropertyInfo> GetTables(Type Module)
        {
            return Module.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(Item => Item.PropertyType == typeof(string[]) && Item.CanRead);
        }
    }
}
