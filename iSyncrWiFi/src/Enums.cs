/*
 * Enumerations used across the program: settings pages, command names, playlist kinds, podcast
 * selectors, track kinds and result codes for storage operations.
 */
namespace iSyncrWiFi
{
    internal enum ActiveSettingsPage { USBSettings, WiFiSettings, WiFiInformation };
    /// <summary>
    /// Members have no explicit values, so each takes its position counting from zero; inserting or
    /// reordering members shifts the number of every member after it.
    /// </summary>
    internal enum  Commands {
        SendPlaylistNames, 
        SendSongsInPlaylist, 
        ReceivePassword, 
        ReceivePlayCounts, 
        ReceiveSongRatings,
        SendFile,
        SendAlbumArt,
        ReceiveAmazonMp3,
        DoesTrackExist,
        ITunesException,
        IdentifyHost,
        GetPhotosToUpload,
        UploadPhoto,
        GetVideosToUpload,
        UploadVideo,
        ReceivePlaylists,
        ReceiveBookmarks,
        SendPlaylistNames2,
        SendSongsInPlaylist2,
        SendSongsInPlaylist3,
        SendReceivePlayCountsData1,
        SendReceivePlaylistsData1,
        SendReceiveBookmarksData1,
        SendReceiveSongRatingsData1,
        SocketSendFile1
    };


    /// <summary>
    /// SelectAll is the last member, after the Library and unplayed-podcast kinds.
    /// </summary>
    public enum iTunesPlaylistType {NotSmart, Smart, Special, Unknown, Library, UnplayedAudioPodcasts, UnplayedVideoPodcasts, SelectAll};
    public enum PodcastsDateSelector { Oldest, Newest };
    public enum PodcastsPlayedSelector { All, Unplayed };
    enum TrackType { Unknown, File, FileMissing, ITLP, URL, Remote, Audible , iOSApp };
    /// <summary>
    /// Values are set explicitly from 0 for success to 10, so each code keeps its number even if
    /// members are reordered.
    /// </summary>
    enum tStorageReturnValues
    {
        success = 0,
        alreadyExists = 1,
        invalidFromPath = 2,
        invalidToPath = 3,
        unauthorizedAccess = 4,
        argumentException = 5,
        pathTooLong = 6,
        fileNotFound = 7,
        ioException = 8,
        unknownError = 9,
        unableToCreateStorageForPath = 10
    };
}
