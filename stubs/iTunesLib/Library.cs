// Stand-in for the media player's COM objects. The library is the player's XML file (path from
// ITUNES_LIBRARY_XML, default <My Music>/iTunes/iTunes Music Library.xml); tracks, playlists and
// their fields are read from it, and every change is written back into it, as the player
// rewrites its XML after a change. A track's artwork is the .jpg files in its folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Linq;

namespace iTunesLib
{
    public class iTunesAppClass
    {
        private const int ServerExecFailure = unchecked((int)0x80080005);
        private readonly string _path;
        private readonly XDocument _doc;
        private readonly PDict _tracks;
        private readonly XElement _playlists;

        public iTunesAppClass()
        {
            _path = Environment.GetEnvironmentVariable("ITUNES_LIBRARY_XML");
            if (string.IsNullOrEmpty(_path))
            {
                _path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "iTunes"), "iTunes Music Library.xml");
            }
            if (!File.Exists(_path))
            {
                // Where the player would be started, a missing library file gives a COMException
                // carrying CO_E_SERVER_EXEC_FAILURE, the code COM returns when a server fails to
                // start.
                throw new COMException("The media player could not be started: no library at " + _path, ServerExecFailure);
            }
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null, IgnoreWhitespace = true };
            using (var reader = XmlReader.Create(_path, settings))
            {
                _doc = XDocument.Load(reader);
            }
            var root = new PDict(_doc.Root.Element("dict"));
            _tracks = new PDict(root.Value("Tracks"));
            _playlists = root.Value("Playlists");
        }

        public string LibraryXMLPath { get { return _path; } }

        public IITLibraryPlaylist LibraryPlaylist
        {
            get { return AllPlaylists().OfType<IITLibraryPlaylist>().FirstOrDefault(); }
        }

        public IITSource LibrarySource { get { return new Source(this); } }

        public IITPlaylist CreatePlaylist(string playlistName)
        {
            lock (this)
            {
                var dict = new PDict(new XElement("dict"));
                dict.SetString("Name", playlistName);
                dict.Set("Playlist ID", new XElement("integer", NextID()));
                dict.SetString("Playlist Persistent ID", NewPersistentID());
                dict.Set("All Items", new XElement("true"));
                dict.Set("Playlist Items", new XElement("array"));
                _playlists.Add(dict.Element);
                Save();
                return MakePlaylist(dict);
            }
        }

        public int get_ITObjectPersistentIDHigh(ref object iObject)
        {
            return (int)(PersistentID(iObject) >> 32);
        }

        public int get_ITObjectPersistentIDLow(ref object iObject)
        {
            return (int)(PersistentID(iObject) & 0xFFFFFFFF);
        }

        private static long PersistentID(object o)
        {
            var track = o as Track;
            var dict = track != null ? track.Dict : ((Playlist)o).Dict;
            string hex = dict.GetString(track != null ? "Persistent ID" : "Playlist Persistent ID");
            return long.Parse(hex, NumberStyles.HexNumber);
        }

        internal IEnumerable<IITPlaylist> AllPlaylists()
        {
            return _playlists.Elements("dict").Select(e => (IITPlaylist)MakePlaylist(new PDict(e))).ToList();
        }

        private Playlist MakePlaylist(PDict dict)
        {
            return dict.GetBool("Master") ? (Playlist)new LibraryPlaylist(this, dict) : new UserPlaylist(this, dict);
        }

        internal IEnumerable<PDict> AllTrackDicts()
        {
            return _tracks.Element.Elements("dict").Select(e => new PDict(e)).ToList();
        }

        internal PDict TrackByID(int id)
        {
            var value = _tracks.Value(id.ToString(CultureInfo.InvariantCulture));
            return value == null ? null : new PDict(value);
        }

        internal PDict AddTrackFile(string filePath)
        {
            string url = ToUrl(filePath);
            var existing = AllTrackDicts().FirstOrDefault(d => d.GetString("Location") == url);
            if (existing != null)
            {
                return existing;
            }
            int id = NextID();
            var dict = new PDict(new XElement("dict"));
            dict.Set("Track ID", new XElement("integer", id));
            // Name, artist and album from the file's ID3v1 tag, as the player reads a file's tags.
            string[] tag = ReadTag(filePath);
            // Only an ID3v1 tag is read, and the kind comes from the extension alone (.m4a, or
            // else MPEG). A file with only ID3v2 or MP4 tags is named after its file, unlike in
            // the player, which reads those tags too.
            dict.SetString("Name", tag[0] ?? Path.GetFileNameWithoutExtension(filePath));
            if (tag[1] != null) dict.SetString("Artist", tag[1]);
            if (tag[2] != null) dict.SetString("Album", tag[2]);
            dict.SetString("Kind", Path.GetExtension(filePath).ToLowerInvariant() == ".m4a" ? "AAC audio file" : "MPEG audio file");
            dict.Set("Size", new XElement("integer", new FileInfo(filePath).Length));
            dict.SetDate("Date Added", DateTime.UtcNow);
            dict.SetString("Persistent ID", NewPersistentID());
            dict.SetString("Track Type", "File");
            dict.SetString("Location", url);
            _tracks.Set(id.ToString(CultureInfo.InvariantCulture), dict.Element);
            // The library playlist holds every track and the Music playlist every music track;
            // a file added here is always music.
            foreach (var playlist in _playlists.Elements("dict").Select(e => new PDict(e)).Where(p => p.GetBool("Master") || p.GetBool("Music")))
            {
                Playlist.Append(playlist, dict);
            }
            return dict;
        }

        /// <summary>Title, artist and album of an ID3v1 tag (the last 128 bytes, "TAG"...); null where absent.</summary>
        private static string[] ReadTag(string filePath)
        {
            var result = new string[3];
            byte[] tag = new byte[128];
            using (var stream = File.OpenRead(filePath))
            {
                if (stream.Length < 128) return result;
                stream.Seek(-128, SeekOrigin.End);
                stream.Read(tag, 0, 128);
            }
            if (tag[0] != 'T' || tag[1] != 'A' || tag[2] != 'G') return result;
            for (int i = 0; i < 3; i++)
            {
                string field = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(tag, 3 + 30 * i, 30).TrimEnd('\0', ' ');
                result[i] = field.Length > 0 ? field : null;
            }
            return result;
        }

        private int NextID()
        {
            var ids = _doc.Descendants("key").Where(k => k.Value == "Track ID" || k.Value == "Playlist ID")
                .Select(k => (int)(long)((XElement)k.NextNode));
            return ids.DefaultIfEmpty(0).Max() + 1;
        }

        private static string NewPersistentID()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant();
        }

        internal static string ToUrl(string path)
        {
            return "file://localhost" + (path.StartsWith("/") ? "" : "/") + Uri.EscapeUriString(path.Replace('\\', '/'));
        }

        internal static string FromUrl(string url)
        {
            foreach (var prefix in new[] { "file://localhost", "file://" })
            {
                if (url.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    url = url.Substring(prefix.Length);
                    break;
                }
            }
            url = Uri.UnescapeDataString(url);
            // A Windows library names drives as /C:/...
            return url.Length > 2 && url[0] == '/' && url[2] == ':' ? url.Substring(1) : url;
        }

        internal void Save()
        {
            lock (this)
            {
                var settings = new XmlWriterSettings { Indent = true, IndentChars = "\t" };
                using (var writer = XmlWriter.Create(_path, settings))
                {
                    _doc.Save(writer);
                }
            }
        }
    }

    /// <summary>A plist &lt;dict&gt;: key elements each followed by their value element.</summary>
    internal class PDict
    {
        internal readonly XElement Element;

        internal PDict(XElement element)
        {
            Element = element;
        }

        internal XElement Value(string key)
        {
            var k = Element.Elements("key").FirstOrDefault(e => e.Value == key);
            return k == null ? null : k.NextNode as XElement;
        }

        internal string GetString(string key)
        {
            var v = Value(key);
            return v == null ? null : v.Value;
        }

        internal long GetLong(string key)
        {
            var v = Value(key);
            return v == null || v.Value.Length == 0 ? 0 : long.Parse(v.Value, CultureInfo.InvariantCulture);
        }

        internal bool GetBool(string key)
        {
            var v = Value(key);
            return v != null && v.Name == "true";
        }

        internal DateTime GetDate(string key)
        {
            var v = Value(key);
            return v == null ? DateTime.MinValue : DateTime.Parse(v.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        internal void Set(string key, XElement value)
        {
            var old = Value(key);
            if (old != null)
            {
                old.ReplaceWith(value);
            }
            else
            {
                Element.Add(new XElement("key", key), value);
            }
        }

        internal void SetString(string key, string value)
        {
            Set(key, new XElement("string", value));
        }

        internal void SetDate(string key, DateTime value)
        {
            Set(key, new XElement("date", value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture)));
        }
    }

    internal class Source : IITSource
    {
        private readonly iTunesAppClass _app;

        internal Source(iTunesAppClass app)
        {
            _app = app;
        }

        /// <summary>
        /// The name and ID are fixed in this stub, whereas the player reports the library source's
        /// own name and ID.
        /// </summary>
        public string Name { get { return "Library"; } }
        public int playlistID { get { return 0; } }
        public IITPlaylistCollection Playlists { get { return new PlaylistCollection(_app.AllPlaylists().ToList()); } }
    }

    internal class PlaylistCollection : IITPlaylistCollection
    {
        private readonly List<IITPlaylist> _items;

        internal PlaylistCollection(List<IITPlaylist> items)
        {
            _items = items;
        }

        public int Count { get { return _items.Count; } }

        public IITPlaylist get_ItemByName(string name)
        {
            return _items.FirstOrDefault(p => p.Name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    internal abstract class Playlist : IITPlaylist
    {
        protected readonly iTunesAppClass App;
        internal readonly PDict Dict;

        protected Playlist(iTunesAppClass app, PDict dict)
        {
            App = app;
            Dict = dict;
        }

        public string Name { get { return Dict.GetString("Name"); } }
        public int playlistID { get { return (int)Dict.GetLong("Playlist ID"); } }
        /// <summary>
        /// Shuffle is held only by this object and is never written to the library file. Each
        /// playlist object fetched anew starts as false, unlike in the player, where the setting
        /// stays with the playlist.
        /// </summary>
        public bool Shuffle { get; set; }

        public virtual IITTrackCollection Tracks
        {
            get
            {
                var items = Dict.Value("Playlist Items");
                var dicts = items == null ? new List<PDict>() : items.Elements("dict")
                    .Select(e => App.TrackByID((int)new PDict(e).GetLong("Track ID"))).Where(d => d != null).ToList();
                return new TrackCollection(dicts.Select((d, i) => new Track(App, d, this, i + 1)).ToList());
            }
        }

        public void Delete()
        {
            Dict.Element.Remove();
            App.Save();
        }

        internal static void Append(PDict playlist, PDict track)
        {
            var items = playlist.Value("Playlist Items");
            if (items == null)
            {
                items = new XElement("array");
                playlist.Set("Playlist Items", items);
            }
            var entry = new PDict(new XElement("dict"));
            entry.Set("Track ID", new XElement("integer", track.GetLong("Track ID")));
            items.Add(entry.Element);
        }
    }

    internal class LibraryPlaylist : Playlist, IITLibraryPlaylist
    {
        internal LibraryPlaylist(iTunesAppClass app, PDict dict) : base(app, dict)
        {
        }

        public override IITTrackCollection Tracks
        {
            get { return new TrackCollection(App.AllTrackDicts().Select((d, i) => new Track(App, d, this, i + 1)).ToList()); }
        }

        public IITTrackCollection Search(string searchText, ITPlaylistSearchField searchFields)
        {
            // searchFields is ignored: every search matches each word against name, artist and
            // album taken together. The player limits the match to the fields asked for.
            var words = (searchText ?? "").ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var found = ((TrackCollection)Tracks).Items.Where(t =>
            {
                string all = string.Join("\n", t.Name, t.Artist, t.Album).ToLowerInvariant();
                return words.All(w => all.Contains(w));
            }).ToList();
            // The player answers a search that finds nothing with no collection at all.
            return found.Count == 0 ? null : new TrackCollection(found);
        }
    }

    internal class UserPlaylist : Playlist, IITUserPlaylist
    {
        internal UserPlaylist(iTunesAppClass app, PDict dict) : base(app, dict)
        {
        }

        public bool Smart { get { return Dict.Value("Smart Info") != null; } }

        public ITUserPlaylistSpecialKind SpecialKind
        {
            get
            {
                if (Dict.GetBool("Podcasts")) return ITUserPlaylistSpecialKind.ITUserPlaylistSpecialKindPodcasts;
                if (Dict.GetBool("Folder")) return ITUserPlaylistSpecialKind.ITUserPlaylistSpecialKindFolder;
                // Only podcasts, folders and Music are told apart here. Any other playlist with a
                // Distinguished Kind key, such as Movies or TV Shows, is reported as Music, and
                // Purchases, Videos and Audiobooks are never returned.
                return Dict.Value("Distinguished Kind") != null ? ITUserPlaylistSpecialKind.ITUserPlaylistSpecialKindMusic : ITUserPlaylistSpecialKind.ITUserPlaylistSpecialKindNone;
            }
        }

        public IITOperationStatus AddFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }
            lock (App)
            {
                Append(Dict, App.AddTrackFile(filePath));
                App.Save();
            }
            // The track is added before this returns, so this status never reports work in
            // progress. With the player, an import can still be running when AddFile returns.
            return new OperationStatus();
        }

        public object AddTrack(ref object iTrackToAdd)
        {
            var track = (Track)iTrackToAdd;
            lock (App)
            {
                Append(Dict, track.Dict);
                App.Save();
            }
            return new Track(App, track.Dict, this, Tracks.Count);
        }
    }

    internal class OperationStatus : IITOperationStatus
    {
        public bool InProgress { get { return false; } }
    }

    internal class TrackCollection : IITTrackCollection
    {
        internal readonly List<Track> Items;

        internal TrackCollection(List<Track> items)
        {
            Items = items;
        }

        public int Count { get { return Items.Count; } }

        public IITTrack get_ItemByPlayOrder(int index)
        {
            return index >= 1 && index <= Items.Count ? Items[index - 1] : null;
        }

        public IITTrack get_ItemByPersistentID(int highID, int lowID)
        {
            string hex = ((long)highID << 32 | (uint)lowID).ToString("X16");
            return Items.FirstOrDefault(t => string.Equals(t.Dict.GetString("Persistent ID"), hex, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    internal class Track : IITFileOrCDTrack
    {
        private readonly iTunesAppClass _app;
        internal readonly PDict Dict;
        private readonly IITPlaylist _playlist;
        private readonly int _playOrder;

        internal Track(iTunesAppClass app, PDict dict, IITPlaylist playlist, int playOrder)
        {
            _app = app;
            Dict = dict;
            _playlist = playlist;
            _playOrder = playOrder;
        }

        public string Name { get { return Dict.GetString("Name"); } }
        public int playlistID { get { return _playlist.playlistID; } }
        public string Artist { get { return Dict.GetString("Artist"); } }
        public string Album { get { return Dict.GetString("Album"); } }
        public string AlbumArtist { get { return Dict.GetString("Album Artist"); } }
        public string Genre { get { return Dict.GetString("Genre"); } }
        public string KindAsString { get { return Dict.GetString("Kind") ?? ""; } }
        public int Year { get { return (int)Dict.GetLong("Year"); } }
        public int TrackNumber { get { return (int)Dict.GetLong("Track Number"); } }
        public int Duration { get { return (int)(Dict.GetLong("Total Time") / 1000); } }
        public int Start { get { return (int)(Dict.GetLong("Start Time") / 1000); } }
        public int Finish { get { return Dict.Value("Stop Time") == null ? Duration : (int)(Dict.GetLong("Stop Time") / 1000); } }
        public int VolumeAdjustment { get { return (int)Dict.GetLong("Volume Adjustment"); } }
        public bool Enabled { get { return !Dict.GetBool("Disabled"); } }
        public bool Compilation { get { return Dict.GetBool("Compilation"); } }
        public DateTime DateAdded { get { return Dict.GetDate("Date Added"); } }
        public DateTime ReleaseDate { get { return Dict.GetDate("Release Date"); } }
        public int AlbumRating { get { return (int)Dict.GetLong("Album Rating"); } }
        public bool Podcast { get { return Dict.GetBool("Podcast"); } }
        public bool RememberBookmark { get { return Dict.GetBool("Bookmarkable"); } }
        public bool PartOfGaplessAlbum { get { return Dict.GetBool("Part Of Gapless Album"); } }
        public int PlayOrderIndex { get { return _playOrder; } }
        public IITPlaylist Playlist { get { return _playlist; } }

        public string Location
        {
            get
            {
                string url = Dict.GetString("Location");
                return url == null ? null : iTunesAppClass.FromUrl(url);
            }
        }

        public int PlayedCount
        {
            get { return (int)Dict.GetLong("Play Count"); }
            set { _set("Play Count", new XElement("integer", value)); }
        }

        public int SkippedCount
        {
            get { return (int)Dict.GetLong("Skip Count"); }
            set { _set("Skip Count", new XElement("integer", value)); }
        }

        public DateTime PlayedDate
        {
            get { return Dict.GetDate("Play Date UTC"); }
            set { lock (_app) { Dict.SetDate("Play Date UTC", value); _app.Save(); } }
        }

        public DateTime SkippedDate
        {
            get { return Dict.GetDate("Skip Date"); }
            set { lock (_app) { Dict.SetDate("Skip Date", value); _app.Save(); } }
        }

        public int Rating
        {
            get { return (int)Dict.GetLong("Rating"); }
            set { _set("Rating", new XElement("integer", value)); }
        }

        public int BookmarkTime
        {
            get { return (int)(Dict.GetLong("Bookmark") / 1000); }
            set { _set("Bookmark", new XElement("integer", (long)value * 1000)); }
        }

        public bool Unplayed
        {
            get { return Dict.GetBool("Unplayed"); }
            set { _set("Unplayed", new XElement(value ? "true" : "false")); }
        }

        public IITArtworkCollection Artwork
        {
            get
            {
                string location = Location;
                string folder = location == null ? null : Path.GetDirectoryName(location);
                // Artwork here is the .jpg files beside the track, in name order, and each one
                // reports JPEG. The player's artwork belongs to the track itself and may be in
                // other formats.
                var files = folder != null && Directory.Exists(folder)
                    ? Directory.GetFiles(folder).Where(f => f.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase)).OrderBy(f => f).ToList()
                    : new List<string>();
                return new ArtworkCollection(files.Select(f => (IITArtwork)new Artwork(f)).ToList());
            }
        }

        private void _set(string key, XElement value)
        {
            lock (_app)
            {
                Dict.Set(key, value);
                _app.Save();
            }
        }
    }

    internal class ArtworkCollection : IITArtworkCollection
    {
        private readonly List<IITArtwork> _items;

        internal ArtworkCollection(List<IITArtwork> items)
        {
            _items = items;
        }

        public int Count { get { return _items.Count; } }
        public IITArtwork this[int index] { get { return _items[index - 1]; } }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    internal class Artwork : IITArtwork
    {
        private readonly string _file;

        internal Artwork(string file)
        {
            _file = file;
        }

        public ITArtworkFormat Format { get { return ITArtworkFormat.ITArtworkFormatJPEG; } }

        public void SaveArtworkToFile(string filePath)
        {
            File.Copy(_file, filePath, true);
        }
    }
}
