// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace TDDrawUser
{
    /// <summary>
    /// The values of one module, kept in an XML file under the user's application-data folder
    /// (folder of the program, file named after the module). Every Set writes the file at once.
    /// </summary>
    public class TDSetting
    {
        private static Dictionary<string, TDSetting> MyModules = new Dictionary<string, TDSetting>();
        private Dictionary<string, string> MyValues = new Dictionary<string, string>();
        private string MyFilePath;

        private TDSetting(string Module)
        {
            MyFilePath = Path.Combine(GetFolder(), Module + ".xml");
            try
            {
                if (File.Exists(MyFilePath))
                {
                    foreach (XElement Item in XDocument.Load(MyFilePath).Root.Elements("Value"))
                    {
                        MyValues[(string)Item.Attribute("Name")] = Item.Value;
                    }
                }
            }
            catch (Exception)
            {
                MyValues.Clear();
            }
        }

        /// <summary>The folder of the program's files under the application-data folder.</summary>
        internal static string GetFolder()
        {
            Assembly Entry = Assembly.GetEntryAssembly();
            string Name = Entry == null ? "TDFramework" : Entry.GetName().Name;
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Name);
        }

        public static TDSetting GetModuleAlways(string Module)
        {
            lock (MyModules)
            {
                TDSetting Setting;
                if (!MyModules.TryGetValue(Module, out Setting) || Setting.MyFilePath != Path.Combine(GetFolder(), Module + ".xml"))
                {
                    Setting = new TDSetting(Module);
                    MyModules[Module] = Setting;
                }
                return Setting;
            }
        }

        public bool GetBoolean(string Name, bool Default)
        {
            bool Value;
            return MyValues.ContainsKey(Name) && bool.TryParse(MyValues[Name], out Value) ? Value : Default;
        }

        public double GetDouble(string Name, double Min, double Max, double Default)
        {
            double Value;
            if (!MyValues.ContainsKey(Name) || !double.TryParse(MyValues[Name], NumberStyles.Float, CultureInfo.InvariantCulture, out Value)) return Default;
            return Math.Min(Max, Math.Max(Min, Value));
        }

        public int GetInt32(string Name, int Min, int Max, int Default)
        {
            int Value;
            if (!MyValues.ContainsKey(Name) || !int.TryParse(MyValues[Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out Value)) return Default;
            return Math.Min(Max, Math.Max(Min, Value));
        }

        public string GetString(string Name, string Default)
        {
            string Value;
            return MyValues.TryGetValue(Name, out Value) ? Value : Default;
        }

        public void SetBoolean(string Name, bool Value) { SetValue(Name, Value.ToString()); }

        public void SetDouble(string Name, double Value) { SetValue(Name, Value.ToString("R", CultureInfo.InvariantCulture)); }

        public void SetInt32(string Name, int Value) { SetValue(Name, Value.ToString(CultureInfo.InvariantCulture)); }

        public void SetString(string Name, string Value) { SetValue(Name, Value); }

        private void SetValue(string Name, string Value)
        {
            if (Value == null) MyValues.Remove(Name);
            else MyValues[Name] = Value;

            XElement Root = new XElement("Setting");
            foreach (KeyValuePair<string, string> Pair in MyValues)
            {
                Root.Add(new XElement("Value", new XAttribute("Name", Pair.Key), Pair.Value));
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(MyFilePath));
                new XDocument(Root).Save(MyFilePath);
            }
            catch (Exception)
            {
                // A folder that can't be written keeps the values for this run only.
            }
        }
    }
}
