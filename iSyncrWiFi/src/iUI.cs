/*
 * Declares what the program needs from its window: filling the playlist, artist, album, genre and
 * podcast lists, progress and free-space updates, and status text. It also covers notices that
 * disk-size updates start and finish, that settings are ready, and to close. USBSyncer uses only
 * status text and a 0–100 progress percent.
 */
using System;
using System.Collections.Generic;

namespace iSyncrWiFi
{
    public interface iUI
    {
        void populatePlaylists(iTunesPlaylist[] playlistNames);
        void populateArtists(List<string> artists);
        void populateAlbums(List<string> albums);
        void populateGenres(List<string> genres);
        void populatePodcasts(List<string> podcasts);
        void disableExtraTabs();
        void updateProgressBar(int percent);
        void updateFreeSpace(double freeSpace);
        void updatePercentComplete(double percentComplete);
        void sendToStatusScreen(String s);
        void startUpdatingDiskSize();
        void finishedUpdatingDiskSize();
        void settingsReady();
        void closeWindow();
    }
}
