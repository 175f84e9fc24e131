namespace iSyncrWiFi
{
    /// <summary>
    /// A playlist as the library names it. Two playlists are equal when name and type match; the
    /// id and the track count are left out, so a lookup with count -1 finds the stored one.
    /// </summary>
    public class iTunesPlaylist
    {
        public string name;
        public iTunesPlaylistType type;
        public int id;
        public int trackCount;

        public iTunesPlaylist(string name, iTunesPlaylistType type) : this(name, type, -1, -1)
        {
        }

        public iTunesPlaylist(string name, iTunesPlaylistType type, int id, int trackCount)
        {
            this.name = name;
            this.type = type;
            this.id = id;
            this.trackCount = trackCount;
        }

        public override bool Equals(object obj)
        {
            var other = obj as iTunesPlaylist;
            return other != null && name == other.name && type == other.type;
        }

        public override int GetHashCode()
        {
            return (name == null ? 0 : name.GetHashCode()) ^ (int)type;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
