using System;
using System.Linq;
using System.Text;
using iTunesLib;

namespace iSyncrWiFi
{
    public class Utilities
    {
        // maximum songs without paying.
        public static int MAXIMUM_FREE_SONGS = 100;

        public static string[] MUSIC_EXTENSIONS = new string[]
        {
            ".mp3", ".m4a", ".aif", ".cda", ".ite", ".m4r", ".m4v", ".mp2", ".mp3", ".wav",
            ".aa", ".aifc", ".aiff", ".cdda", ".itlp", ".wave", ".mp4"
        };

        private static string[] altDrives = new string[]
            {
                "d:\\syncr\\",
                "e:\\syncr\\",
                "f:\\syncr\\",
                "g:\\syncr\\",
                "h:\\syncr\\",
                "i:\\syncr\\",
                "j:\\syncr\\",
                "k:\\syncr\\",
                "l:\\syncr\\",
                "m:\\syncr\\",
                "n:\\syncr\\",
                "o:\\syncr\\",
                "p:\\syncr\\",
                "q:\\syncr\\",
                "r:\\syncr\\",
                "s:\\syncr\\",
                "t:\\syncr\\",
                "u:\\syncr\\",
                "v:\\syncr\\",
                "w:\\syncr\\",
                "x:\\syncr\\",
                "y:\\syncr\\",
                "z:\\syncr\\",
            };

        /// <summary>
        /// Returns null when track or its Location is null. Removes the \\?\ prefix wherever it
        /// occurs, then puts a path starting with \Users\ on drive C.
        /// </summary>
        public static string getFilePath(IITFileOrCDTrack track)
        {
            string path = null;
            if (track != null)
            {
                path = track.Location;

                if (path != null)
                {
                    //itunes library files paths start with this weirdness. ???
                    if (path.Contains("\\\\?\\"))
                        path = path.Replace("\\\\?\\", "");

                    //sometimes paths are \\Users instead of C:\\Users (i dont know why)
                    if (path.StartsWith("\\Users\\"))
                        path = path.Insert(0, "C:");
                }
            }
            return path;
        }
        
        /// <summary>
        /// Determines whether the two given strings are equal. Ignoring case and white space.
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public static bool caseInsensitiveEquals(string s1, string s2)
        {
            // Throws if either string is null. Only leading and trailing white space is ignored,
            // and lowercasing uses the current culture.
            return s1.ToLower().Trim() == s2.ToLower().Trim();
        }

        /// <summary>
        /// Determines if 2 strings are equal ignoring case and other windows/mac file compatibility characters.
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public static bool cleanCaseInsensitiveEquals(string s1, string s2)
        {
            return cleanCaseInsensitiveEquals(s1, s2, false);
        }

        /// <summary>
        /// Formats bytes into human readable strings. 
        /// e.g. Bytes --> KB --> MB --> GB
        /// </summary>
        /// <param name="bytes">Size in Bytes</param>
        /// <returns></returns>
        public static string formatBytes(long bytes)
        {
            string[] Suffix = { "B", "KB", "MB", "GB", "TB" };
            int i;
            double dblSByte = bytes;
            // Divides by 1024 while at least 1024 remains, and dblSByte keeps the fraction of the
            // last step. For example, 1572864 gives 1536 and then 1.5, so the result is "1.50 MB".
            // An input of 5 gives "5.00 B", and a negative input never enters the loop. From 1024
            // TB upward i reaches 5, past the end of Suffix.
            for (i = 0; (bytes / 1024) > 0; i++, bytes /= 1024)
            {
                dblSByte = bytes / 1024.0;
            }

            return String.Format("{0:0.00} {1}", dblSByte, Suffix[i]);
        }

        /// <summary>
        /// Determines if 2 strings are equal ignoring case and other windows/mac file compatibility characters.
        /// </summary>
        /// <param name="s1"></param>
        /// <param name="s2"></param>
        /// <returns></returns>
        public static bool cleanCaseInsensitiveEquals(string s1, string s2, bool isFileSystem)
        {
            // In file-system mode dots become underscores and reserved characters are removed, so
            // "a.b" and "a_b" compare equal.
            if (isFileSystem)
            {
                s1 = CleanseForFileSystem(s1);
                s2 = CleanseForFileSystem(s2);
            }
            else
            {
                s1 = CleanseForCompare(s1);
                s2 = CleanseForCompare(s2);
            }

            return caseInsensitiveEquals(s1, s2);
        }

        // this is only to check if this song file is okay to transfer to and from the win32 filesystem, which needs
        // a very limited set of special characters.
        public static string CleanseForFileSystem(string s)
        {
            // remove illegal XML characters
            s = XmlCharacterWhitelist(s);

            // remove any windows filesystem illegal characters
            s = s.Replace("\\", "");
            s = s.Replace(":", "");
            s = s.Replace(".", "_"); // why replace with _, because to match the older version which had _ for a while...
            s = s.Replace("/", "");
            s = s.Replace("?", "");
            s = s.Replace("*", "");
            s = s.Replace("<", "");
            s = s.Replace(">", "");
            s = s.Replace("\"", "");
            s = s.Replace("|", "");

            // Trimming comes last so spaces left at the ends after removals are also dropped. A
            // null input survives the whitelist and then throws at the first Replace.
            s = s.Trim();
            return s;
        }

        /// <summary>
        /// Keeps \, / and dots so folder separators and extensions survive. Colons are still
        /// removed, so "C:\Music" becomes "C\Music".
        /// </summary>
        public static string CleansePathForFileSystem(string s)
        {
            // remove illegal XML characters
            s = XmlCharacterWhitelist(s);

            // remove any windows filesystem illegal characters
            s = s.Replace(":", "");
            s = s.Replace("?", "");
            s = s.Replace("*", "");
            s = s.Replace("<", "");
            s = s.Replace(">", "");
            s = s.Replace("\"", "");
            s = s.Replace("|", "");

            s = s.Trim();
            return s;
        }

        public static string CleanseForCompare(string s)
        {
            // remove illegal XML characters
            s = XmlCharacterWhitelist(s);

            s = s.Trim();
            return s;
        }

        /// <summary>
        /// Maps each reserved character to one code point in U+07C0..U+07C8, and RestoreFromXML
        /// reverses the same table, so the two must stay in step. A name that already contains
        /// those code points comes back with reserved characters.
        /// </summary>
        public static void PrepareForXML(ref string name)
        {
            name = Utilities.XmlCharacterWhitelist(name);
            // replace file system reserved characters with substitute characters
            name = name.Replace((char)34, (char)0x07C0); // "
            name = name.Replace((char)42, (char)0x07C1); // *
            name = name.Replace((char)58, (char)0x07C2); // :
            name = name.Replace((char)60, (char)0x07C3); // <
            name = name.Replace((char)62, (char)0x07C4); // >
            name = name.Replace((char)63, (char)0x07C5); // ?
            name = name.Replace((char)124, (char)0x07C6); // |
            name = name.Replace((char)92, (char)0x07C7); // \
            name = name.Replace((char)47, (char)0x07C8); // /
        }

        public static void RestoreFromXML(ref string name)
        {
            name = name.Replace((char)0x07C0, (char)34); // "
            name = name.Replace((char)0x07C1, (char)42); // *
            name = name.Replace((char)0x07C2, (char)58); // :
            name = name.Replace((char)0x07C3, (char)60); // <
            name = name.Replace((char)0x07C4, (char)62); // >
            name = name.Replace((char)0x07C5, (char)63); // ?
            name = name.Replace((char)0x07C6, (char)124); // |
            name = name.Replace((char)0x07C7, (char)92); // \
            name = name.Replace((char)0x07C8, (char)47); // /
        }

        /// <summary>
        /// Keeps only characters legal in XML 1.0: tab, LF, CR, U+0020..U+D7FF and U+E000..U+FFFD.
        /// Surrogate halves are outside these ranges, so characters beyond the BMP, such as emoji,
        /// are dropped. Null in gives null out.
        /// </summary>
        public static string XmlCharacterWhitelist(string in_string)
        {
            if (in_string == null) return null;

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < in_string.Length; i++)
            {
                char c = in_string[i];
                if ((c >= 0x0020 && c <= 0xD7FF) ||
                   (c >= 0xE000 && c <= 0xFFFD) ||
                    c == 0x0009 ||
                    c == 0x000A ||
                    c == 0x000D)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// Determines if the specific path for a track ends in a music file type we support.
        /// You should use this for example to not try to index a purchased PDF off the itunes store
        /// into a media library etc.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool isKnownMusicFileType(string filePath)
        {
            // Matches on suffix only, ignoring case, with the first hit returning true.
            foreach (string ext in Utilities.MUSIC_EXTENSIONS)
            {
                if (filePath.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the shared array itself, so a caller writing to it changes it for every later
        /// caller. It lists drives D through Z.
        /// </summary>
        public static string[] getPossibleSyncrPaths()
        {
            return altDrives;
        }
    }
}
