/*
 * Keeps a settings XML document in memory and mirrors it to one file. The constructor loads the
 * file, and on any failure logs its text and overwrites it with an empty settings root. Each value
 * lives as the inner text of the node at settings/xPath, cleaned of characters XML cannot hold and
 * percent-escaped, and every put saves the whole document. The int, bool, string-array and
 * playlist-array overloads all go through the string GetSetting and PutSetting. Arrays are joined
 * with NEW_DELIM, and the Old variants read the earlier BAD_OLD_DELIM layouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace iSyncrWiFi
{
    /// <summary>
    /// A little helper class for serializing settings to an xml file.
    /// </summary>
    public class XMLHelper
    {
        /// <summary>
        /// Delimiter of the older stored layouts, read only by the GetSettingOld methods; nothing
        /// in this class writes it.
        /// </summary>
        private static readonly string BAD_OLD_DELIM =
            "???????";
        /// <summary>
        /// Both array PutSetting overloads write this after every element, the last included, so
        /// stored array text ends with it.
        /// </summary>
        private static readonly string NEW_DELIM = "?&!?";
        /// <summary>
        /// Assigned before Load so the catch block can still save to this path when loading fails.
        /// </summary>
        private string _documentPath;
        private XmlDocument _xmlDocument = new System.Xml.XmlDocument();

        /// <summary>
        /// Constructor for a new xml reader/writer spot
        /// </summary>
        public XMLHelper(string path)
        {
            try
            {
                _documentPath = path;
                // A missing file or malformed XML throws here and falls to the catch, which
                // discards every stored setting.
                _xmlDocument.Load(path);

            }
            catch
            {
                if (File.Exists(path))
                {
                    try
                    {
                        // The broken file's raw text is logged before it is overwritten; any read
                        // error is swallowed so the reset still happens.
                        StreamReader sr = new StreamReader(path);
                        try
                        {
                            Logger.Log(sr.ReadToEnd());
                        }
                        finally
                        {
                            sr.Close();
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    Logger.Log("No settings file exists");
                }

                Logger.Log("Settings load error. Removing all settings");
                // The empty settings root keeps later "settings/..." lookups and createMissingNode
                // working.
                _xmlDocument.LoadXml("<?xml version='1.0' encoding='UTF-8' standalone='yes' ?><settings></settings>");

                // The reset document is saved at once, so the old content is gone from disk even
                // if nothing is put afterwards.
                using (var sw = new StreamWriter(_documentPath, append: false, encoding: System.Text.Encoding.UTF8))
                {
                    _xmlDocument.Save(sw);
                }
            }
        }

        public int GetSetting(string xPath, int defaultValue)
        {
            int value = defaultValue;
            try
            {
                // A stored value that is not an integer makes Convert throw and the default stays:
                // stored "abc" with default 5 returns 5.
                value = Convert.ToInt32(GetSetting(xPath, Convert.ToString(defaultValue)));
            }
            catch (Exception)
            {
            }
            return value;
        }

        public void PutSetting(string xPath, int value)
        {
            PutSetting(xPath, Convert.ToString(value));
        }

        /// <summary>
        /// Only used for legacy deserialization.
        /// </summary>
        /// <param name="xPath"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string[] GetSettingOld2(string xPath, string[] defaultValue)
        {
            // A missing or empty setting returns defaultValue.
            string data = GetSetting(xPath, "");
            List<string> ret = new List<string>();
            if (data != "")
            {
                // RemoveEmptyEntries drops the empty part after a trailing delimiter and any empty
                // elements.
                string[] parts = data.Split(new string[] { BAD_OLD_DELIM }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string b in parts)
                {
                    ret.Add(b);
                }
            }

            // Data made only of delimiters yields an empty array, not the default.
            return data == "" ? defaultValue : ret.ToArray();
        }


        public string[] GetSetting(string xPath, string[] defaultValue)
        {
            string data = GetSetting(xPath, "");
            List<string> ret = new List<string>();
            if (data != "")
            {
                // data is already unescaped by the string getter, so the split sees the literal
                // delimiter; stored "a?&!?b?&!?" gives {"a","b"}.
                string[] parts = data.Split(new string[] { NEW_DELIM }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string b in parts)
                {
                    ret.Add(b);
                }
            }

            return data == "" ? defaultValue : ret.ToArray();
        }

        
        /// <summary>
        /// Oldest layout, alternating name and type parts. A type that fails to parse drops that
        /// playlist only, and name is still reset, so later pairs stay aligned. A trailing name
        /// without a type is dropped. Any Int16 value is accepted, because casting to an enum does
        /// not check that the value is defined.
        /// </summary>
        public iTunesPlaylist[] GetSettingOld(string xPath, iTunesPlaylist[] defaultValue)
        {
            string data = GetSetting(xPath, "");
            List<iTunesPlaylist> ret = new List<iTunesPlaylist>();
            if (data != "")
            {
                string name = null;
                string[] parts = data.Split(new string[] { BAD_OLD_DELIM }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string b in parts)
                {
                    if (name == null)
                    {
                        name = b;
                    }
                    else
                    {
                        try
                        {
                            iTunesPlaylistType type = (iTunesPlaylistType)Convert.ToInt16(b);
                            iTunesPlaylist pl = new iTunesPlaylist(name, type);
                            ret.Add(pl);
                        }
                        catch (Exception)
                        {
                            // something bad happened, this playlist will be transfered in terms of music but not playlist.
                        }

                        name = null;
                    }
                }
            }

            return data == "" ? defaultValue : ret.ToArray();
        }

        /// <summary>
        /// Old layout: repeating triples of name, type and number. If a type fails to parse, the
        /// previous playlist's type (or Unknown) is kept. A non-numeric third part throws out of
        /// the method. Empty parts are kept, so an empty name keeps its place; the empty part
        /// after the last delimiter is a name without a type and is dropped.
        /// </summary>
        public iTunesPlaylist[] GetSettingOld2(string xPath, iTunesPlaylist[] defaultValue)
        {
            string data = GetSetting(xPath, "");
            List<iTunesPlaylist> ret = new List<iTunesPlaylist>();
            if (data != "")
            {
                string name = null;
                bool gotType = false;
                iTunesPlaylistType type = iTunesPlaylistType.Unknown;
                string[] parts = data.Split(new string[] { BAD_OLD_DELIM }, StringSplitOptions.None);
                foreach (string b in parts)
                {
                    if (name == null)
                    {
                        name = b;
                    }
                    else if (!gotType)
                    {
                        try
                        {
                            type = (iTunesPlaylistType)Convert.ToInt16(b);
                        }
                        catch (Exception)
                        {
                            // something bad happened, this playlist will be transfered in terms of 
                            // music but not playlist.
                        }

                        gotType = true;
                    }
                    else
                    {
                        iTunesPlaylist pl = new iTunesPlaylist(name, type,
                                Convert.ToInt32(b),
                                // old code saved this, but never used it for anything
                                -1);
                        // Clearing both flags makes the next part start a new triple.
                        name = null;
                        gotType = false;
                        ret.Add(pl);
                    }
                }
            }

            return data == "" ? defaultValue : ret.ToArray();
        }

        /// <summary>
        /// Same triple parsing as GetSettingOld2, but split on NEW_DELIM. Here a failed type also
        /// keeps the previous playlist's type. Trace for one playlist written as name, 3, -1: the
        /// parts are "name", "3", "-1" and "". The triple builds one playlist, and the trailing ""
        /// becomes a pending name that is never added.
        /// </summary>
        public iTunesPlaylist[] GetSetting(string xPath, iTunesPlaylist[] defaultValue)
        {
            string data = GetSetting(xPath, "");
            List<iTunesPlaylist> ret = new List<iTunesPlaylist>();
            if (data != "")
            {
                string name = null;
                bool gotType = false;
                iTunesPlaylistType type = iTunesPlaylistType.Unknown;
                string[] parts = data.Split(new string[] { NEW_DELIM }, StringSplitOptions.None);
                foreach (string b in parts)
                {
                    if (name == null)
                    {
                        name = b;
                    }
                    else if (!gotType)
                    {
                        try
                        {
                            type = (iTunesPlaylistType)Convert.ToInt16(b);
                        }
                        catch (Exception)
                        {
                            // something bad happened, this playlist will be transfered in terms of 
                            // music but not playlist.
                        }

                        gotType = true;
                    }
                    else
                    {
                        iTunesPlaylist pl = new iTunesPlaylist(name, type,
                                Convert.ToInt32(b),
                                // old code saved this, but never used it for anything
                                -1);
                        name = null;
                        gotType = false;
                        ret.Add(pl);
                    }
                }
            }

            return data == "" ? defaultValue : ret.ToArray();
        }

        /// <summary>
        /// {"a","b"} is stored as "a?&amp;!?b?&amp;!?". An empty array stores "", which reads back
        /// as the default rather than as an empty array. An element containing NEW_DELIM splits in
        /// two when read, and an empty element vanishes.
        /// </summary>
        public void PutSetting(string xPath, string[] value)
        {
            string data = "";
            foreach (string b in value)
            {
                data += b;
                data += NEW_DELIM;
            }

            PutSetting(xPath, data);
        }

        /// <summary>
        /// Writes the name, type and -1 triple that GetSetting(string, iTunesPlaylist[]) expects.
        /// </summary>
        public void PutSetting(string xPath, iTunesPlaylist[] value)
        {
            string data = "";
            for (int i = 0; i < value.Length; i++)
            {
                data += value[i].name;
                data += NEW_DELIM;
                // The type is written as its integer value, which the readers parse with
                // Convert.ToInt16; a name containing NEW_DELIM would throw off the triple
                // alignment on reading.
                data += Convert.ToString((int)value[i].type);
                data += NEW_DELIM;
                // legacy code, nothing uses this field
                data += Convert.ToString(-1);
                data += NEW_DELIM;
            }

            PutSetting(xPath, data);
        }

        public bool GetSetting(string xPath, bool defaultValue)
        {
            try
            {
                // Convert.ToBoolean accepts "True" or "False" in any case, as
                // Convert.ToString(bool) writes them; any other text returns the default.
                return Convert.ToBoolean(GetSetting(xPath, Convert.ToString(defaultValue)));
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public void PutSetting(string xPath, bool value)
        {
            PutSetting(xPath, Convert.ToString(value));
        }

        public string GetSetting(string xPath, string defaultValue)
        {
            // xPath is relative to the root, so "sync/device" selects settings/sync/device.
            XmlNode node = _xmlDocument.SelectSingleNode("settings/" + xPath);

            if (node != null)
            {
                string result = node.InnerText;
                // An empty node counts as missing, so a stored empty string reads back as the
                // default; the unescape reverses PutSetting's EscapeDataString.
                if (result != null && result.Length > 0)
                    return Uri.UnescapeDataString(node.InnerText);
            }

            return defaultValue;
        } 
        public void PutSetting(string xPath, string value)
        {
            XmlNode node = _xmlDocument.SelectSingleNode("settings/" + xPath);
            if (node == null)
            {
                // Every missing element along the path is created before the write.
                node = createMissingNode("settings/" + xPath);
            }

            // "a b" is stored as "a%20b". A null value passes through the whitelist as null and
            // makes EscapeDataString throw.
            node.InnerText = Uri.EscapeDataString(Utilities.XmlCharacterWhitelist(value));

            // The whole file is rewritten on every put, so N puts in a row write it N times.
            using (var sw = new StreamWriter(_documentPath, append: false, encoding: System.Text.Encoding.UTF8))
            {
                _xmlDocument.Save(sw);
            }
        }

        /// <summary>
        /// Walks the path one step at a time. For "settings/a/b", "settings" is found, then
        /// &lt;a&gt;&lt;/a&gt; is appended under the root, then &lt;b&gt;&lt;/b&gt; under a, and b
        /// is returned. The settings root must already exist, or node is null on the first append.
        /// </summary>
        private XmlNode createMissingNode(string xPath)
        {
            string[] parts = xPath.Split(new char[] { '/' });
            string test = "";
            XmlNode node = _xmlDocument.SelectSingleNode("settings");
            foreach (string part in parts)
            {
                test += part;
                if (_xmlDocument.SelectSingleNode(test) == null)
                {
                    // Existing children survive because the old InnerXml is re-emitted first; a
                    // part that is not a valid element name makes this setter throw.
                    node.InnerXml += "<" + part + "></" + part + ">"; 
                }
                node = _xmlDocument.SelectSingleNode(test);
                test += "/";
            }
            return node;
        }
    }
}
