namespace iSyncrWiFi
{
    /// <summary>
    /// Selects which settings page is shown; the three values match the USB settings, WiFi settings
    /// and WiFi information pages.
    /// </summary>
    internal enum ActiveSettingsPage { USBSettings, WiFiSettings, WiFiInformation };
    /// <summary>
    /// Later variants such as SendPlaylistNames2 are appended after the originals, so existing
    /// members keep their numeric positions.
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


    public enum iTunesPlaylistType {NotSmart, Smart, Special, Unknown, Library, UnplayedAudioPodcasts, UnplayedVideoPodcasts, SelectAll};
}
