/*
 * Keeps per-user settings as a two-level map from key to name to text value, loaded once from an
 * XML file by the constructor and written back only when Save is called. The indexer is the single
 * way values go in and out: the constructor fills the map through it, and setting null removes an
 * entry and also drops a key left with no names, so Save never writes an empty Key element.
 * DeleteAll empties the map and removes the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SytaNor.Sms.Tools.UI.Common
{
    /// <summary>
    /// User preferences kept in an XML file; a relative file name lies in the SytaNor folder of
    /// the user's application data. Values are grouped by key (one form or view) and name.
    /// </summary>
    public class UserPreferences : IUserPreferencesPersistor
    {
        private readonly string _filePath;
        private readonly Dictionary<string, Dictionary<string, string>> _values = new Dictionary<string, Dictionary<string, string>>();

        public UserPreferences(string fileName)
        {
            // The folder is not created here; only Save creates it, so a new user has no file
            // until the first Save.
            _filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SytaNor", fileName);

            if (File.Exists(_filePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(_filePath);
                // Reads the same UserPreferences/Key/Item layout that Save writes, in document
                // order, so when a key and name pair appears twice the later value wins.
                foreach (XmlElement key in doc.DocumentElement.SelectNodes("Key"))
                {
                    foreach (XmlElement item in key.SelectNodes("Item"))
                    {
                        this[key.GetAttribute("name"), item.GetAttribute("name")] = item.GetAttribute("value");
                    }
                }
            }
        }

        /// <summary>
        /// Null when nothing is stored; setting null removes the entry.
        /// </summary>
        public string this[string key, string name]
        {
            get
            {
                Dictionary<string, string> names;
                string value;
                if (_values.TryGetValue(key, out names) && names.TryGetValue(name, out value))
                    return value;
                return null;
            }
            set
            {
                Dictionary<string, string> names;
                if (!_values.TryGetValue(key, out names))
                {
                    // Removing from a key that was never stored returns at once, so no empty inner
                    // dictionary is created.
                    if (value == null)
                        return;
                    names = new Dictionary<string, string>();
                    _values.Add(key, names);
                }

                if (value == null)
                {
                    names.Remove(name);
                    // Dropping the emptied key keeps the rule that every stored key holds at least
                    // one name.
                    if (names.Count == 0)
                        _values.Remove(key);
                }
                else
                {
                    names[name] = value;
                }
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath));

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // XmlWriter.Create overwrites any existing file, so each Save rewrites the whole map
            // and not only what changed.
            using (XmlWriter writer = XmlWriter.Create(_filePath, settings))
            {
                writer.WriteStartElement("UserPreferences");
                foreach (KeyValuePair<string, Dictionary<string, string>> key in _values)
                {
                    writer.WriteStartElement("Key");
                    writer.WriteAttributeString("name", key.Key);
                    foreach (KeyValuePair<string, string> item in key.Value)
                    {
                        writer.WriteStartElement("Item");
                        writer.WriteAttributeString("name", item.Key);
                        writer.WriteAttributeString("value", item.Value);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        public void DeleteAll()
        {
            // Memory is cleared as well as the file, so a later Save on this instance writes a
            // root element with no keys.
            _values.Clear();
            if (File.Exists(_filePath))
                File.Delete(_filePath);
        }
    }
}
