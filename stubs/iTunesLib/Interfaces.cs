// Stand-in for the media player's COM type library (iTunesLib): the interfaces and enums the
// program calls, shaped by its calls. The classes behind them are in Library.cs.
using System;
using System.Collections;

namespace iTunesLib
{
    public enum ITArtworkFormat { ITArtworkFormatUnknown, ITArtworkFormatJPEG, ITArtworkFormatPNG, ITArtworkFormatBMP }

    public enum ITPlaylistSearchField { ITPlaylistSearchFieldAll, ITPlaylistSearchFieldVisible, ITPlaylistSearchFieldArtists, ITPlaylistSearchFieldAlbums, ITPlaylistSearchFieldComposers, ITPlaylistSearchFieldSongNames }

    public enum ITUserPlaylistSpecialKind { ITUserPlaylistSpecialKindNone, ITUserPlaylistSpecialKindPurchases, ITUserPlaylistSpecialKindPartyShuffle, ITUserPlaylistSpecialKindPodcasts, ITUserPlaylistSpecialKindFolder, ITUserPlaylistSpecialKindVideos, ITUserPlaylistSpecialKindMusic, ITUserPlaylistSpecialKindMovies, ITUserPlaylistSpecialKindTVShows, ITUserPlaylistSpecialKindAudiobooks }

    public interface IITObject
    {
        string Name { get; }
        int playlistID { get; }
    }

    public interface IITArtwork
    {
        ITArtworkFormat Format { get; }
        void SaveArtworkToFile(string filePath);
    }

    public interface IITArtworkCollection : IEnumerable
    {
        int Count { get; }
        /// <summary>One-based, as the player counts.</summary>
        IITArtwork this[int index] { get; }
    }

    public interface IITTrack : IITObject
    {
        string Artist { get; }
        string Album { get; }
        string Genre { get; }
        string KindAsString { get; }
        int Year { get; }
        int TrackNumber { get; }
        int Duration { get; }
        int Start { get; }
        int Finish { get; }
        int VolumeAdjustment { get; }
        bool Enabled { get; }
        bool Compilation { get; }
        DateTime DateAdded { get; }
        int PlayedCount { get; set; }
        DateTime PlayedDate { get; set; }
        int Rating { get; set; }
        int PlayOrderIndex { get; }
        IITPlaylist Playlist { get; }
        IITArtworkCollection Artwork { get; }
    }

    public interface IITFileOrCDTrack : IITTrack
    {
        string Location { get; }
        string AlbumArtist { get; }
        int AlbumRating { get; }
        int SkippedCount { get; set; }
        DateTime SkippedDate { get; set; }
        bool Podcast { get; }
        bool Unplayed { get; set; }
        bool RememberBookmark { get; }
        int BookmarkTime { get; set; }
        DateTime ReleaseDate { get; }
        bool PartOfGaplessAlbum { get; }
    }

    public interface IITTrackCollection : IEnumerable
    {
        int Count { get; }
        IITTrack get_ItemByPlayOrder(int index);
        IITTrack get_ItemByPersistentID(int highID, int lowID);
    }

    public interface IITPlaylist : IITObject
    {
        IITTrackCollection Tracks { get; }
        bool Shuffle { get; set; }
        void Delete();
    }

    public interface IITOperationStatus
    {
        bool InProgress { get; }
    }

    public interface IITLibraryPlaylist : IITPlaylist
    {
        IITTrackCollection Search(string searchText, ITPlaylistSearchField searchFields);
    }

    public interface IITUserPlaylist : IITPlaylist
    {
        bool Smart { get; }
        ITUserPlaylistSpecialKind SpecialKind { get; }
        IITOperationStatus AddFile(string filePath);
        object AddTrack(ref object iTrackToAdd);
    }

    public interface IITPlaylistCollection : IEnumerable
    {
        int Count { get; }
        IITPlaylist get_ItemByName(string name);
    }

    public interface IITSource : IITObject
    {
        IITPlaylistCollection Playlists { get; }
    }
}
