/*
 * Wraps the iTunes COM automation object behind static, lock-guarded entry points that list
 * playlists, page tracks out to a socket, count tracks, fetch album art and write play counts,
 * ratings, bookmarks and playlists received as XML back into the library. Each public static
 * method takes _lockObject and forwards to a private instance method on one lazily created
 * TuneHelper, so only one thread at a time touches the COM objects. Callers must call Open before
 * any other entry point and pair it with Release, which frees the COM objects when the reference
 * count returns to zero. SongInfo objects built from tracks are cached by 64-bit persistent ID,
 * and most entry points clear that cache first. Tracks named in incoming XML are looked up by
 * persistent ID when one is given, falling back to a library search on song, artist and album
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using iTunesLib;
using System.Net.Sockets;
using System.Xml;
using System.IO;
using System.Management;
using System.Collections;

namespace iSyncrWiFi
{
	class TuneHelper
	{
		/// <summary>
		/// COM error code compared with COMException.ErrorCode; the update helpers treat it as a
		/// per-track failure instead of rethrowing.
		/// </summary>
		private const int TrackIsNotModifiable = -1610350077;
		private const int ITunesBusy = -2147417846;
		private const int ComClassFactory = -2146959355;
        /// <summary>
        /// Names of the podcasts playlist that IsPodcastsPlaylist accepts; a match is compared
        /// exactly, including case.
        /// </summary>
        private static readonly string[] PODCASTS_LOCALIZED =
        {
            "Podcasts",
            "Podcastit",
            "Podcast",
            "Podcaster",
            "Podcasty",
            "Подкасты"
        };
        /// <summary>
        /// Name of the podcasts playlist last matched by IsPodcastsPlaylist; podcast lookups use
        /// it, so they find a localized playlist only after GetPlaylistsg has seen that name.
        /// </summary>
        private static string PodcastsLocal = "Podcasts";

		/// <summary>
		/// Number of outstanding Open calls; guarded by _lockObject and never left below zero.
		/// </summary>
		private static int _refCount = 0;
		/// <summary>
		/// SongInfo objects keyed by the 64-bit persistent ID built in _GetSongInfo; cleared by
		/// _destroyCache.
		/// </summary>
		private static Dictionary<long, SongInfo> _songInfoCache = new Dictionary<long,SongInfo>();
		/// <summary>
		/// Identifiers whose play counts were already applied by _UpdatePlayCounts; only the keys
		/// matter, values are null. UpdatePlayCountsg does not clear it, so an identifier sent
		/// again in a later batch is not applied until another entry point clears the caches.
		/// </summary>
		private static Dictionary<long, SongInfo> _playcountUpdateCache = new Dictionary<long, SongInfo>();
		/// <summary>
		/// Serializes every public entry point so COM calls and the shared caches are used from one
		/// thread at a time.
		/// </summary>
		private static Object _lockObject = new Object();
        private static TuneHelper _singleton = null;
        private static Object _singletonLock = new Object();

		private iTunesAppClass _iTunes;
		private IITLibraryPlaylist _mainLibrary;

        /// <summary>
        /// Lazily creates the single instance under its own lock; the instance holds the COM
        /// objects, while counts and caches are static.
        /// </summary>
        private static TuneHelper Singleton
        {
            get
            {
                lock (_singletonLock)
                {
                    if (_singleton == null)
                    {
                        _singleton = new TuneHelper();
                    }
                }
                return _singleton;
            }
        }

		/// <summary>
		/// Increments the reference count and makes sure the COM objects exist; repeated calls
		/// reuse the objects already created.
		/// </summary>
		public static void Open()
		{
			lock ( _lockObject )
			{
				_refCount++;
				Singleton._OpenItunes();
			}
		}

		/// <summary>
		/// Decrements the reference count and releases the COM objects when it reaches zero. An
		/// unmatched Release drives the count negative, which is logged and clamped back to zero
		/// before releasing.
		/// </summary>
		public static void Release()
		{
			lock ( _lockObject )
			{
				_refCount--;
				if ( _refCount <= 0 )
				{
					if ( _refCount < 0 )
                    {
                        Logger.Log("Issue closing iTunes connection");
                    }
					_refCount = 0;
                    Singleton._Release();
				}
			}
		}

		/// <summary>
		/// Returns the path of the library XML file, or an empty string if it cannot be read.
		/// </summary>
		public static string GetXMLPathg()
		{
			string path = "";
			lock ( _lockObject )
			{
                path = Singleton._GetXMLPath();
			}
			return path;
		}

		/// <summary>
		/// Clears the caches, then lists the library's playlists.
		/// </summary>
		public static iTunesPlaylist[] GetPlaylistsg(bool supportsUnplayed)
		{
			lock ( _lockObject )
			{
                Singleton._destroyCache();
                return Singleton._GetPlaylists(supportsUnplayed);
			}
		}

		/// <summary>
		/// Does not clear the caches, so successive page requests reuse SongInfo objects built by
		/// earlier pages until another entry point clears them.
		/// </summary>
		public static SortedList<int, SongInfo> GetTracksFromPlaylistg(iTunesPlaylist playlist, int offset, int count, SafeSocket sock, int index, iTrackFinderObserver observer)
		{
            lock (_lockObject)
            {
                return Singleton._GetTracksFromPlaylist(playlist, offset, count, sock, index, observer);
            }
		}

		/// <summary>
		/// Adds unplayed podcast tracks of one kind to the caller's list for one page of the
		/// podcasts playlist.
		/// </summary>
		public static void AddPodcastTracksg(bool audio, ref SortedList<IITFileOrCDTrack, SongInfo> tracks, int offset, int count, SafeSocket sock, int index, iTrackFinderObserver observer)
		{
			lock ( _lockObject )
			{
                Singleton._AddPodcastTracks(audio, ref tracks, offset, count, sock, index, observer);
			}
		}

		/// <summary>
		/// Counts the tracks of the playlist found by name; returns 0 when it is missing.
		/// </summary>
		public static int CountTracksInPlaylistg(String playlistName)
		{
			lock ( _lockObject )
			{
				return Singleton._CountTracksInPlaylist(playlistName);
			}
		}

		/// <summary>
		/// Counts the tracks of the playlist matching both name and type; returns 0 when none
		/// matches.
		/// </summary>
		public static int CountTracksInPlaylistg(iTunesPlaylist playlist)
		{
			lock ( _lockObject )
			{
				return Singleton._CountTracksInPlaylist(playlist);
			}
		}

		/// <summary>
		/// Counts tracks in the podcasts playlist that have never been played or skipped.
		/// </summary>
		public static int CountTracksInUnplayedPodcastsPlaylistg(bool audio)
		{
			lock ( _lockObject )
			{
				return Singleton._CountTracksInUnplayedPodcastsPlaylist(audio);
			}
		}

		/// <summary>
		/// Clears the caches, then makes iTunes rewrite its library XML file by briefly changing
		/// one track's play count.
		/// </summary>
		public static void ForceXMLUpdateg()
		{
			lock ( _lockObject )
			{
				Singleton._destroyCache();
				Singleton._forceXMLUpdate();
			}
		}

		/// <summary>
		/// Looks a track up by the two halves of its persistent ID; returns null when no file track
		/// has that ID.
		/// </summary>
		public static SongInfo GetSongInfo(int highID, int lowID)
		{
			lock ( _lockObject )
			{
				 return Singleton._GetSongInfo(highID, lowID, null);
			}
		}

		/// <summary>
		/// Fills in whatever the SongInfo still lacks from the live track. The flag check runs
		/// outside the lock, so a SongInfo already complete on both counts never waits for the
		/// lock.
		/// </summary>
		public static void EnsureSongInfo(SongInfo si)
		{
			if (!si.FullyFormedCOM || !si.FullyFormedXML)
			{
				lock (_lockObject)
				{
					Singleton._ensureSongInfo(si);
				}
			}
		}

		/// <summary>
		/// Applies play and skip counts from XML; returns true when at least one track changed or
		/// an all-"Unknown" entry was skipped.
		/// </summary>
		public static bool UpdatePlayCountsg(String xml, SafeSocket sock, iUI ui)
		{
            bool ret = false;
			lock ( _lockObject )
			{
				ret = Singleton._UpdatePlayCounts(xml, sock, ui);
			}
            return ret;
		}

		/// <summary>
		/// Clears the caches, then applies star ratings from XML; returns true when at least one
		/// rating was written or an all-"Unknown" entry was skipped.
		/// </summary>
		public static bool UpdateRatingsg(String xml, SafeSocket sock, iUI ui)
		{
            bool ret = false;
			lock ( _lockObject )
			{
				Singleton._destroyCache();
				ret = Singleton._UpdateRatings(xml, sock, ui);
			}
            return ret;
		}

		/// <summary>
		/// Clears the caches, then rebuilds each playlist described in the XML; returns true when
		/// at least one playlist was recreated.
		/// </summary>
		public static bool UpdatePlaylistsg(String xml, SafeSocket sock, iUI ui)
		{
            bool ret = false;
			lock ( _lockObject )
			{
				Singleton._destroyCache();
                ret = Singleton._UpdatePlaylists(xml, sock, ui);
			}
            return ret;
		}

		/// <summary>
		/// Clears the caches, then writes bookmark positions from XML; returns true when at least
		/// one bookmark was set or an all-"Unknown" entry was skipped.
		/// </summary>
		public static bool UpdateBookmarksg(String xml, SafeSocket sock, iUI ui)
		{
			bool ret = false;
			lock ( _lockObject )
			{
				Singleton._destroyCache();
				ret = Singleton._UpdateBookmarks(xml, sock, ui);
			}
			return ret;
		}

		/// <summary>
		/// Returns the track's artwork bytes, or an empty array when the track or its artwork is
		/// missing.
		/// </summary>
		public static Byte[] GetAlbumArtg(SongInfo si, int highID, int lowID)
        {
			lock ( _lockObject )
			{
                Singleton._destroyCache();
				return Singleton._GetAlbumArt(si, highID, lowID);
			}
        }

        /// <summary>
        /// Saves the track's artwork to a fixed file and returns its path, or an empty string when
        /// there is nothing to save.
        /// </summary>
        public static String CopyAlbumArtToFileg(SongInfo si, int highID, int lowID)
        {
			lock ( _lockObject )
			{
                Singleton._destroyCache();
                return Singleton._copyAlbumArtToFile(si, highID, lowID);
			}
        }

		/// <summary>
		/// Adds an audio file to the named playlist, creating the playlist if needed; returns true
		/// when iTunes accepted the file.
		/// </summary>
		public static bool AddAmazonMp3g(String playlist, String filename)
		{
            lock ( _lockObject )
			{
				Singleton._destroyCache();
                return Singleton._AddAmazonMp3(playlist, filename);
			}
		}

		/// <summary>
		/// Reports whether the library holds a track whose name, album and artist match the
		/// SongInfo.
		/// </summary>
		public static bool DoesTrackExistg(SongInfo si)
		{
			lock ( _lockObject )
			{
				Singleton._destroyCache();
                return Singleton._DoesTrackExist(si);
			}
		}

		/// <summary>
		/// Drops every cached SongInfo and every recorded play-count identifier.
		/// </summary>
		public static void DestroyCacheg()
		{
			lock ( _lockObject )
			{
				Singleton._destroyCache();
			}
		}

		// Member of singleton pattern
		private TuneHelper()
		{
		}
		
		private void _OpenItunes()
		{
			try
			{
				// The COM objects are created once and then reused until _Release sets them back
				// to null.
				if (_iTunes == null || _mainLibrary == null)
				{
					_iTunes = new iTunesAppClass();
					_mainLibrary = _iTunes.LibraryPlaylist;
				}
			}
			catch (COMException)
			{
				throw;
			}
		}

		/// <summary>
		/// Releases the application object, drops both references so the next _OpenItunes builds
		/// new ones, and forces a collection so wrappers for other iTunes objects that are no
		/// longer referenced can be finalized.
		/// </summary>
		private void _Release()
		{
			if (_iTunes != null && Marshal.IsComObject(_iTunes))
                Marshal.ReleaseComObject(_iTunes);

			_mainLibrary = null;
			_iTunes = null;

			GC.Collect();
		}

		/// <summary>
		/// Any exception, including a null _iTunes before Open, yields an empty string.
		/// </summary>
		private string _GetXMLPath()
		{
			try
			{
				return _iTunes.LibraryXMLPath;
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Returns one entry per non-null library playlist with its name, type, ID and track count.
		/// COM errors propagate; any other exception is logged and the playlists collected so far
		/// are returned.
		/// </summary>
		private iTunesPlaylist[] _GetPlaylists(bool supportUnplayed)
		{
            List<iTunesPlaylist> rets = new List<iTunesPlaylist>();
			try
			{
				if (_iTunes != null)
				{
					if (_iTunes.LibrarySource != null)
					{
						if (_iTunes.LibrarySource.Playlists != null)
						{
							foreach (IITPlaylist p in _iTunes.LibrarySource.Playlists)
							{
								if (p != null)
								{
									iTunesPlaylistType playlistType = getPlaylistType(p);
                                    iTunesPlaylist itp = new iTunesPlaylist(p.Name, playlistType, p.playlistID, p.Tracks.Count);
									rets.Add(itp);

                                    // The unplayed-podcasts entry is placed right after the
                                    // podcasts playlist; its ID and count of -1 mark it as a list
                                    // with no iTunes playlist behind it.
                                    if (IsPodcastsPlaylist(p.Name) && supportUnplayed)
									{
                                        // create a new playlist to hold not played podcasts
										iTunesPlaylist itp2 = new iTunesPlaylist(SocketServer.UnplayedAudioPodcasts, iTunesPlaylistType.UnplayedAudioPodcasts, -1, -1);
										rets.Add(itp2);
									}
								}
							}
						}
						else
						{
							Logger.Log("iTunes library playlists are null");
						}
					}
					else
					{
						Logger.Log("iTunes library is null");
					}
				}
				else
				{
					Logger.Log("iTunes is null");
				}
			}
			catch (COMException)
			{
				throw;
			}
			catch (Exception ex)
			{
				Logger.Log("Swallowing Exception in _GetPlaylists: " + ex.ToString());
			}

			return rets.ToArray();
		}

        /// <summary>
        /// Any playlist that is not a user playlist, such as the library itself, is Special; among
        /// user playlists a special kind wins over the smart flag.
        /// </summary>
        private static iTunesPlaylistType getPlaylistType(IITPlaylist playlistIn)
        {
            iTunesPlaylistType type = iTunesPlaylistType.NotSmart;

            if (playlistIn as IITUserPlaylist != null)
            {
                IITUserPlaylist playlist = playlistIn as IITUserPlaylist;

                if (playlist.SpecialKind != ITUserPlaylistSpecialKind.ITUserPlaylistSpecialKindNone)
                {
                    type = iTunesPlaylistType.Special;
                }
                else if (playlist.Smart)
                {
                    type = iTunesPlaylistType.Smart;
                }
                else
                {
                    type = iTunesPlaylistType.NotSmart;
                }
            }
            else
            {
                type = iTunesPlaylistType.Special;
            }

            return type;
        }

        /// <summary>
        /// Besides testing the name, records a match in PodcastsLocal so later podcast lookups use
        /// the localized name.
        /// </summary>
        internal static bool IsPodcastsPlaylist(String playlist)
        {
            foreach (String str in PODCASTS_LOCALIZED)
            {
                if (playlist == str)
                {
                    PodcastsLocal = playlist;
                    return true;
                }
            }
            return false;
        }

		public static String LocalPodcastsPlaylist()
		{
			// couldn't find playlist while trying to update, just use a default
			return PodcastsLocal ?? "Podcasts";
		}

		/// <summary>
		/// </summary>
        /// <param name="sock">If not null, this method will peridoically write updates to the stream</param>
        /// <param name="index">A unique identifier to signify this process. Used in logs and progress communications</param>
		private SortedList<int, SongInfo> _GetTracksFromPlaylist(iTunesPlaylist playlist, int offset, int count, SafeSocket sock, int index, iTrackFinderObserver observer)
		{
			// Results are keyed by each track's play order index, so the list comes back in
			// playlist order.
			SortedList<int, SongInfo> ret = new SortedList<int, SongInfo>();
			IITPlaylist ip = null;
			try
			{
				// First playlist whose name and type match; COM errors propagate, and any other
				// error leaves no playlist, giving an empty result.
				foreach (IITPlaylist p in _iTunes.LibrarySource.Playlists)
				{
					if ( _iTunesPlaylistEquals(p, playlist ) )
					{
						ip = p;
						break;
					}
				}
			}
			catch (COMException)
			{
				throw;
			}
			catch (Exception)
			{
				ip = null;
			}

			if (ip != null)
			{
                bool shuffle = false;
                try
                {
                    // Shuffle is switched off so that play order follows the playlist's own order
                    // while paging. It is turned back on in the finally when it was on at entry.
                    shuffle = ip.Shuffle;
                    if (shuffle)
                    {
                        ip.Shuffle = false;
                    }
                    // Play order is 1-based, so offset 10 and count 5 read positions 11 to 15,
                    // stopping early at the end of the playlist.
                    for (int i = offset + 1, j = 0; i <= ip.Tracks.Count && j < count; i++, j++)
                    {
                        // Items that are not file or CD tracks are skipped but still use up one
                        // slot of the page.
                        IITFileOrCDTrack track = ip.Tracks.get_ItemByPlayOrder(i) as IITFileOrCDTrack;
                        if (track != null)
                        {
                            try
                            {
                                object tag = track;
                                // The COM calls take the track by reference as an object, hence
                                // the local copy.
                                int highID = _iTunes.get_ITObjectPersistentIDHigh(ref tag);
                                int lowID = _iTunes.get_ITObjectPersistentIDLow(ref tag);
                                SongInfo trackInfo = _GetSongInfo(highID, lowID, track);
                                if (observer != null)
                                {
                                    observer.trackFound(trackInfo);
                                }

                                Int32 playOrderIndex = track.PlayOrderIndex;

                                if (sock != null)
                                {
                                    if (DRAVONOSettings.Singleton.Verbose)
                                    {
                                        Logger.Log(index, String.Format("Sending file data for {0} - {1} ({2})", trackInfo.Artist, trackInfo.Name, trackInfo.Album));
                                        Logger.Log(index, String.Format("File data: {0}", SocketServer.DataToHex(BitHelper.Encode(trackInfo))));
                                    }
                                    // Each SongInfo is sent as soon as it is built, so the
                                    // receiver gets records in play order while the page is still
                                    // being read.
                                    sock.Send(BitHelper.Encode(trackInfo));
                                }
                                else
                                {
                                    if (DRAVONOSettings.Singleton.Verbose)
                                    {
                                        Logger.Log(index, String.Format("Adding track: {0} - {1} ({2})", trackInfo.Artist, trackInfo.Name, trackInfo.Album));
                                    }
                                }
                                // A play order index already in the list makes Add throw; the
                                // catch below logs it and moves to the next track.
                                ret.Add(playOrderIndex, trackInfo);
                            }
                            catch (SocketException ex)
                            {
                                throw ex;
                            }
                            catch (AbortException ex)
                            {
                                throw ex;
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(index, "Error creating song info from track: " + ex.ToString());
                            }
                        }
                    }
                }
                catch (SocketException ex)
                {
                    throw ex;
                }
                catch (AbortException ex)
                {
                    throw ex;
                }
                catch (COMException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    Logger.Log(index, "Swallowing Exception getting tracks from playlist: " + ex.ToString());
                }
                finally
                {
                    // Restores shuffle only when it was on at entry, even when the loop threw.
                    if (shuffle)
                    {
                        ip.Shuffle = shuffle;
                    }
                }
			}

			return ret;
		}

        /// <summary>
        /// A requested type of Unknown matches any playlist with the same name; otherwise the live
        /// playlist's type must match too.
        /// </summary>
        private bool _iTunesPlaylistEquals(IITPlaylist iitp, iTunesPlaylist playlist)
        {
			bool ret = false;
            if (iitp.Name == playlist.name)
            {
				if (playlist.type == iTunesPlaylistType.Unknown)
				{
					ret = true;
				}
                else if (getPlaylistType(iitp) == playlist.type)
                {
                    ret = true;
                }
            }
            return ret;
        }

		/// <summary>
		/// Walks one page of the podcasts playlist by play order and adds tracks that were never
		/// played nor skipped, keeping audio tracks when audio is true and the others when it is
		/// false.
		/// </summary>
		private void _AddPodcastTracks(Boolean audio, ref SortedList<IITFileOrCDTrack, SongInfo> tracks, int offset, int count, SafeSocket sock, int index, iTrackFinderObserver observer)
		{
			// Uses the name recorded by IsPodcastsPlaylist; if no such playlist exists nothing is
			// added.
			IITPlaylist ip = _iTunes.LibrarySource.Playlists.get_ItemByName(PodcastsLocal);
			if (ip != null)
			{
                SongInfo si = SongInfo.BlankSong();
				for (int i = offset + 1, j = 0; i <= ip.Tracks.Count && j < count; i++, j++)
				{
                    // A blank song goes out for every position in the page before the track is
                    // examined, whether or not the track is then kept.
                    if (sock != null)
                    {
                        if (DRAVONOSettings.Singleton.Verbose)
                        {
                            Logger.Log(index, String.Format("Sending blank song."));
                        }
                        sock.Send(BitHelper.Encode(si));
                    }

					IITFileOrCDTrack track = ip.Tracks.get_ItemByPlayOrder(i) as IITFileOrCDTrack;

					// Unplayed means zero plays and zero skips.
					if (track != null && track.PlayedCount == 0 && track.SkippedCount == 0)
					{
						try
						{
							object tag = track;
							int highID = _iTunes.get_ITObjectPersistentIDHigh(ref tag);
							int lowID = _iTunes.get_ITObjectPersistentIDLow(ref tag);
							SongInfo trackInfo = _GetSongInfo(highID, lowID, track);
                            if (observer != null)
                            {
                                observer.trackFound(trackInfo);
                            }

							if (audio)
							{
								if (trackInfo.IsAudio)
								{
                                    if (DRAVONOSettings.Singleton.Verbose)
                                    {
                                        Logger.Log(index, String.Format("Adding track: {0} - {1} ({2})", trackInfo.Artist, trackInfo.Name, trackInfo.Album));
                                    }
									tracks.Add(track, trackInfo);
								}
							}
							else
							{
								if (!trackInfo.IsAudio)
								{
                                    if (DRAVONOSettings.Singleton.Verbose)
                                    {
                                        Logger.Log(index, String.Format("Adding track: {0} - {1} ({2})", trackInfo.Artist, trackInfo.Name, trackInfo.Album));
                                    }
									tracks.Add(track, trackInfo);
								}
							}
						}
						catch ( AbortException ex )
						{
							throw ex;
						}
						catch (Exception ex)
						{
                            Logger.Log(index, "Error creating song info from track: " + ex.ToString());
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns 0 when the playlist or its track collection is missing, or when reading the
		/// count fails.
		/// </summary>
		private int _CountTracksInPlaylist(String playlistName)
		{
			int ret = 0; // default

			IITPlaylist ip = _iTunes.LibrarySource.Playlists.get_ItemByName(playlistName);
			if (ip != null)
			{
				if (ip.Tracks != null)
				{
					try
					{
						return ip.Tracks.Count;
					}
					catch (Exception ex)
					{
                        Logger.Log("Swallowing Exception counting tracks in playlist " + playlistName + ": " + ex.ToString());
					}
				}
			}

			return ret;
		}

		private int _CountTracksInPlaylist(iTunesPlaylist playlist)
		{
			int ret = 0; // default

			IITPlaylist ipi = null;
			foreach (IITPlaylist p in _iTunes.LibrarySource.Playlists)
			{
				if (p.Name == playlist.name && _iTunesPlaylistEquals(p, playlist ) )
				{
					ipi = p;
					break;
				}
			}

			if (ipi != null)
			{
				if (ipi.Tracks != null)
				{
					try
					{
						return ipi.Tracks.Count;
					}
					catch (Exception ex)
					{
                        Logger.Log("Swallowing Exception counting tracks in playlist " + playlist + ": " + ex.ToString());
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Counts every file or CD track in the podcasts playlist with zero plays and zero skips;
		/// errors while enumerating are logged and the partial count is returned.
		/// </summary>
		private int _CountTracksInUnplayedPodcastsPlaylist(Boolean audio)
		{
			int ret = 0; // default

			String playlist = LocalPodcastsPlaylist();

			IITPlaylist ip = _iTunes.LibrarySource.Playlists.get_ItemByName(playlist);
			if (ip != null)
			{
				if (ip.Tracks != null)
				{
					try
					{
						foreach (IITTrack t in ip.Tracks)
						{
							IITFileOrCDTrack track = t as IITFileOrCDTrack;
							if (track != null && track.PlayedCount == 0 && track.SkippedCount == 0)
							{
                                ret++;
							}
						}
					}
					catch (Exception ex)
					{
                        Logger.Log("Swallowing Exception counting tracks in playlist " + playlist + ": " + ex.ToString());
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Clears both caches; the collection runs only when there was something to drop.
		/// </summary>
		private void _destroyCache()
		{
			if (_songInfoCache.Count > 0 || _playcountUpdateCache.Count > 0)
			{
				_playcountUpdateCache.Clear();
				_songInfoCache.Clear();
				GC.Collect();
			}
		}

		/// <summary>
		/// Finds the live track by the SongInfo's persistent ID and lets the SongInfo fill itself
		/// in from it; a track that cannot be found is logged and the SongInfo is left as is.
		/// </summary>
		private void _ensureSongInfo(SongInfo si)
		{
			try
			{
				IITFileOrCDTrack track = null;

				if (track == null)
				{
						track = _FindTrackByID(si.HighID, si.LowID);

						if (track == null)
						{
							Logger.Log(String.Format("Unable to find track {0} {1} {2}", si.HighID, si.LowID, si.Name));
							return;
						}
				}

				si.EnsureFullyFormedCOM(track);
			}
			catch (KeyNotFoundException)
			{
				Logger.Log("Key not found.");
			}
			catch (COMException)
			{
				throw;
			}
		}

		/// <summary>
		/// Joins the two 32-bit halves into one unsigned 64-bit key. Masking keeps a negative half
		/// from sign-extending: highID 1 and lowID -2 give 0x00000001_FFFFFFFE.
		/// </summary>
		private SongInfo _GetSongInfo(int highID, int lowID, IITFileOrCDTrack trackIn)
		{
			try
			{
				long highBits = highID;
				highBits = 0xFFFFFFFF & highBits;
				highBits <<= 32;
				long lowBits = lowID;
				lowBits = 0xFFFFFFFF & lowBits;
				long ID = lowBits | highBits;

				if (_songInfoCache.ContainsKey(ID))
				{
					return _songInfoCache[ID];
				}

                // A track passed in by the caller saves the persistent-ID lookup; otherwise a
                // missing track yields null.
                IITFileOrCDTrack track = trackIn;
                if (track == null)
                {
                    track = _FindTrackByID(highID, lowID);

                    if (track == null)
                    {
                        return null;
                    }
                }

                SongInfo newSongInfo = new SongInfo(_iTunes, track);
				if (newSongInfo != null)
				{
					_songInfoCache.Add(ID, newSongInfo );
				}

				return newSongInfo;
			}
			catch (KeyNotFoundException)
			{
				Logger.Log("Key not found.");
			}
			catch (COMException)
			{
				throw;
			}

			return null;
		}

		/// <summary>
		/// Goes through the entire library and increments then decrements 1 song's playcount
		/// This will force iTunes to flush its library to XML
		/// </summary>
		private void _forceXMLUpdate()
		{
			// Stops after the first track whose increased count reads back, so only one track is
			// touched; a track whose write throws is skipped and the next one is tried.
			try
			{
				foreach (object o in _mainLibrary.Tracks)
				{
					IITTrack t = o as IITTrack;
					if (t != null)
					{
						IITFileOrCDTrack track = t as IITFileOrCDTrack;
						if (track != null)
						{
							try
							{
								Int32 i = track.PlayedCount;
								track.PlayedCount = i + 1;
								if (track.PlayedCount == i + 1)
								{
									track.PlayedCount -= 1;
									break;
								}
							}
							catch (Exception)
							{
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}
		}

		/// <summary>
		/// Each child of each top-level node is one song with name, artist, album, play and skip
		/// deltas and last played and skipped times. Parse errors and missing attributes are
		/// rethrown, ending the batch; a failed update only marks that song as failed.
		/// </summary>
		private bool _UpdatePlayCounts(String xml, SafeSocket sock, iUI ui)
		{
			bool anAbnormalityOccurred = false;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				// XML that does not parse is reported as InvalidDataException, with the parse
				// error as the inner exception.
				doc.InnerXml = xml;
			}
			catch (XmlException ex)
			{
				throw new InvalidDataException("Invalid XML data.", ex);
			}

			String name = "";
			String artist = "";
			String album = "";
			bool atLeastOneFailure = false;
			foreach (Object o in doc.ChildNodes)
			{
				XmlNode node = (XmlNode)o;
				foreach (XmlNode n in node.ChildNodes)
				{
					try
					{
						if (sock != null)
						{
							// A keep-alive pulse per entry keeps the connection open during long
							// library searches.
							sock.SendPulse(SafeSocket.KEEP_ALIVE_PULSE);
						}

						name = n.Attributes["songName"].Value;
						Utilities.RestoreFromXML(ref name);

						artist = n.Attributes["artistName"].Value;
						Utilities.RestoreFromXML(ref artist);

						album = n.Attributes["albumName"].Value;
						Utilities.RestoreFromXML(ref album);

						// Only the presence of isVideo matters; any value, even "false", selects
						// video matching.
						XmlAttribute isVideoXML = n.Attributes["isVideo"];
						bool isVideo = false;
						if (isVideoXML != null)
						{
							isVideo = true;
						}

						// An entry with all three names "Unknown" (case-sensitive) cannot be
						// matched, so it is skipped and only counted as a change.
						if (name.Equals("Unknown") && artist.Equals("Unknown") && album.Equals("Unknown"))
						{
							anAbnormalityOccurred = true;
							Logger.Log("Skipping playcount for unknown-unknown-unknown song");
							continue;
						}

						int playCount = int.Parse(n.Attributes["playcount"].Value);
						int skipCount = int.Parse(n.Attributes["skipcount"].Value);
						long lastPlayed = long.Parse(n.Attributes["lastPlayed"].Value);
						long lastSkipped = long.Parse(n.Attributes["lastSkipped"].Value);
						// Starts as failed; "updateFailed &= result" keeps it true until one track
						// succeeds, after which it stays false.
						bool updateFailed = true;

                        Logger.Log(String.Format("Attempting to update play/skip count for {0} - {1} ({2})", artist, name, album));

                        if (ui != null)
                        {
                            ui.sendToStatusScreen(String.Format(MyStrings.genString(tLocString.UpdatePlaylist), name));
                        }
						try
						{
							XmlAttribute xmlAtt = n.Attributes["identifier"];
							long identifier = 0;
							if (xmlAtt != null) // we do have access to an identifier
							{
								identifier = long.Parse(xmlAtt.Value);
								if (identifier != 0)
								{
									// An identifier already in the cache is not applied again, so
									// the same delta is not added twice.
									if (!_playcountUpdateCache.ContainsKey(identifier)) // updating by an identifier we haven't updated yet
									{
										// Splits the identifier back into the halves built in
										// _GetSongInfo: 0x00000001_FFFFFFFE gives highID 1 and,
										// after the truncating cast, lowID -2.
										int highID = (int)(0xFFFFFFFF & (identifier >> 32));
										int lowID = (int)(0xFFFFFFFF & identifier);
										IITFileOrCDTrack track = _FindTrackByID(highID, lowID);
										if (track != null) // found the track using its identifier
										{
											updateFailed &= updatePlaycount(track, playCount, skipCount, lastPlayed, lastSkipped, name, album, artist);

                                            if (!updateFailed) //we were able to add the identifier and make a change
                                            {
                                                _playcountUpdateCache.Add(identifier, null);
                                                anAbnormalityOccurred = true;
                                                Logger.Log(String.Format("Successfully updated play/skip count for {0} - {1} ({2})", track.Artist, track.Name, track.Album));
                                            }
                                            else
                                            {
                                                Logger.Log(String.Format("Failed to update play/skip count for {0} - {1} ({2}), check the file permissions", track.Artist, track.Name, track.Album));
                                            }
										}
										else
                                        // if we couldn't find the track by its identifier, find it by name.
                                        {
                                            // The identifier did not resolve, so every name match
                                            // gets the delta.
                                            List<IITFileOrCDTrack> tracksByName = _FindTrackByName(name, artist, album, isVideo);
                                            if (tracksByName != null && tracksByName.Count > 0)
                                            {
                                                foreach (IITFileOrCDTrack track4 in tracksByName)
                                                {
                                                    updateFailed &= updatePlaycount(track4, playCount, skipCount, lastPlayed, lastSkipped, name, album, artist);
                                                    if (!updateFailed) //we were able to add the identifier and make a change
                                                    {
                                                        anAbnormalityOccurred = true;
                                                        Logger.Log(String.Format("Successfully updated play/skip count for {0} - {1} ({2}) 2", track4.Artist, track4.Name, track4.Album));
                                                    }
                                                    else
                                                    {
                                                        Logger.Log(String.Format("Failed to update play/skip count for {0} - {1} ({2}) 2, check the file permissions", track4.Artist, track4.Name, track4.Album));
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Logger.Log(String.Format("Could not find {0} - {1} - {2} while updating play counts.", artist, album, name));
                                            }
                                        }
									} // we've already updated this track by its identifier
									// A non-zero identifier always ends here, so the name search
									// below runs only for entries without a usable identifier;
									// continue inside try still runs the finally.
									continue;
								}
							} // exception occured or we don't have identifiery, fall back on a manual search

                            // fall back on trying to find it by name
							List<IITFileOrCDTrack> tracksList = _FindTrackByName(name, artist, album, isVideo);
							if (tracksList != null && tracksList.Count > 0)
							{
								foreach (IITFileOrCDTrack track in tracksList)
								{
									updateFailed &= updatePlaycount(track, playCount, skipCount, lastPlayed, lastSkipped, name, album, artist);
									if (!updateFailed) //we were able to add the identifier and make a change
									{
										anAbnormalityOccurred = true;
										Logger.Log(String.Format("Successfully updated play/skip count for {0} - {1} ({2}) 2", track.Artist, track.Name, track.Album));
									}
                                    else
                                    {
                                        Logger.Log(String.Format("Failed to update play/skip count for {0} - {1} ({2}) 2, check the file permissions", track.Artist, track.Name, track.Album));
                                    }
								}
							}
							else
							{
								Logger.Log(String.Format("Could not find {0} - {1} - {2} while updating play counts.", artist, album, name));
							}
						}
						finally
						{
                            if (ui != null)
                            {
                                if (updateFailed)
                                {
                                    ui.sendToStatusScreen(" " + MyStrings.genString(tLocString.FailedAndReturn));
                                }
                                else
                                {
									anAbnormalityOccurred = true;
                                    ui.sendToStatusScreen(" " + MyStrings.genString(tLocString.Success) + "\r\n");
                                }
                            }

							// Every failed entry triggers one user notice after the loop.
							atLeastOneFailure |= updateFailed;
						}
					}
					catch (Exception)
					{
						throw;
					}
				}
			}

			if (atLeastOneFailure)
			{
				Logger.Log("Could not update play counts for one or more songs in your iTunes library. Most likely these songs are read-only; please check your file permissions.");
				MainForm.Notify(MyStrings.genString(tLocString.PlaycountFailed));
			}

			return anAbnormalityOccurred;
		}

		/// <summary>
		/// Adds the play and skip deltas to the track and moves its last played or skipped date
		/// forward, with the file and its folder made writable during the change. Returns true on
		/// failure, including when the file path is empty or the file does not exist.
		/// </summary>
		private bool updatePlaycount(IITFileOrCDTrack track, int playcount, int skipcount, long lastPlayedInSeconds, long lastSkippedInSeconds, String song, String album, String artist)
		{
			bool updateFailed = true;
			try
			{
				String filePath = Utilities.getFilePath(track);

				if (filePath != null && !filePath.Equals(""))
				{
					Logger.Log(filePath);
					FileInfo trackFile = new FileInfo(filePath);
					if (trackFile.Exists)
					{
						bool fileReadOnly = trackFile.IsReadOnly;
						// The folder attribute is read before any change so the finally can
						// restore exactly what was there.
						bool folderReadOnly = (trackFile.Directory.Attributes & FileAttributes.ReadOnly) != 0;
						if (fileReadOnly)
						{
							trackFile.IsReadOnly = false;
						}
						if (folderReadOnly)
						{
							trackFile.Directory.Attributes = trackFile.Directory.Attributes & ~FileAttributes.ReadOnly;
						}

						try
						{
							updateFailed = false;
							// The counts are increments, not absolute values: a track at 5 plays
							// receiving 2 ends at 7.
							track.PlayedCount += playcount;
							track.SkippedCount += skipcount;

							// Incoming times are seconds since the Unix epoch in UTC and are
							// compared as local time.
							DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
							DateTime old1 = epoch.AddSeconds(lastPlayedInSeconds).ToLocalTime();
							DateTime old2;
							DateTime old3 = epoch.AddSeconds(lastSkippedInSeconds).ToLocalTime();
							DateTime old4;

							if (playcount > 0)
							{
								old2 = track.PlayedDate;
								old2 = old2.ToLocalTime();
								// A date is written only when it is later than the one stored, so
								// an older device time, such as 0 for the epoch, never moves the
								// date back.
								if (old2.Ticks < old1.Ticks)
								{
									track.PlayedDate = old1;
									// If the value read back differs, the same moment is written
									// again as UTC.
									if (track.PlayedDate != old1)
									{
										track.PlayedDate = old1.ToUniversalTime();
									}
								}
							}

							if (skipcount > 0)
							{
								old4 = track.SkippedDate;
								old4 = old4.ToLocalTime();
								if (old4.Ticks < old3.Ticks)
								{
									track.SkippedDate = old3;
									if (track.SkippedDate != old3)
									{
										track.SkippedDate = old3.ToUniversalTime();
									}
								}
							}

							// Any successful update clears the track's unplayed mark, even when
							// only the skip count changed.
							track.Unplayed = false;
						}
						finally
						{
							if (fileReadOnly)
							{
								trackFile.IsReadOnly = true;
							}
							if (folderReadOnly)
							{
								trackFile.Directory.Attributes = trackFile.Directory.Attributes | FileAttributes.ReadOnly;
							}
						}
					}
				}
			}
			catch (COMException ex)
			{
				// An unmodifiable track is reported as failed without logging; any other COM error
				// is logged and rethrown.
				if (ex.ErrorCode == TrackIsNotModifiable)
				{
					return true;
				}

				Logger.Log(ex.ToString());
				Logger.Log(String.Format("{0} - {1} - ({2})", artist, song, album));
				throw;
			}
			catch (Exception ex)
			{
				Logger.Log(ex.ToString());
				Logger.Log(String.Format("{0} - {1} - ({2})", artist, song, album));
			}

			return updateFailed;
		}

		/// <summary>
		/// Returns null when the library is not open or when the item with that ID is not a file or
		/// CD track.
		/// </summary>
		private IITFileOrCDTrack _FindTrackByID(int highID, int lowID)
		{
			try
			{
				if (_mainLibrary != null)
					return _mainLibrary.Tracks.get_ItemByPersistentID(highID, lowID) as IITFileOrCDTrack;
			}
			catch (COMException)
			{
				throw;
			}

			return null;
		}

		/// <summary>
		/// Searches the library with a term built from the names, then keeps only hits whose name,
		/// album and artist match after lowercasing and trimming. Returns null when the library is
		/// not open or the search fails, and an empty list when nothing matches.
		/// </summary>
		private List<IITFileOrCDTrack> _FindTrackByName(String name, String artist, String album, bool isVideo)
		{
			if (_mainLibrary == null)
			{
				return null;
			}

			List<IITFileOrCDTrack> ret = new List<IITFileOrCDTrack>();

			try
			{
				String searchTerm = "";
				// For video the song name is the file name, so it is left out of the search term
				// and matched against the file path below.
				if (!isVideo)
				{
					searchTerm = name;
				}

				if (!artist.ToLower().Equals("unknown"))
				{
					if (isVideo)
					{
						// Video artist and album text is split on these characters so each piece
						// becomes a separate word of the search term.
						char[] splitters = new char[] { '\"', '*', ':', '<', '>', '?', '|', '\\', '/', '.', '_' };
						foreach (String s in artist.Split(splitters))
						{
							searchTerm = searchTerm.Insert(searchTerm.Length, " " + s);
						}
					}
					else
					{
						searchTerm = searchTerm.Insert(searchTerm.Length, " " + artist);
					}
				}

				if (!album.ToLower().Equals("unknown"))
				{
					if (isVideo)
					{
						char[] splitters = new char[] { '\"', '*', ':', '<', '>', '?', '|', '\\', '/', '.', '_' };
						foreach (String s in album.Split(splitters))
						{
							searchTerm = searchTerm.Insert(searchTerm.Length, " " + s);
						}
					}
					else
					{
						searchTerm = searchTerm.Insert(searchTerm.Length, " " + album);
					}
				}

				// A video with unknown artist and album is searched by its file name without the
				// extension: "clip.m4v" searches "clip".
				if (searchTerm.Trim().Length == 0 && isVideo)
				{
					searchTerm = name.Substring(0, name.LastIndexOf("."));
				}
				// no good way to wait patiently here without risking an abort exception.
				// WILL beachball if iTunes is busy
				IITTrackCollection tracks = null;
				try
				{
					tracks = _mainLibrary.Search(searchTerm, ITPlaylistSearchField.ITPlaylistSearchFieldAll);
				}
				catch (Exception)
				{
					tracks = null;
                    Logger.Log("Failed search for " + searchTerm);
					return null;
				}

				// Lowercased only after the search, so the term keeps the original case.
				name = name.ToLower().Trim();
				artist = artist.ToLower().Trim();
				album = album.ToLower().Trim();
				if (tracks == null)
				{
					Logger.Log("Failed search for " + searchTerm);
					return null;
				}

				int count = tracks.Count;
				for (int i = 1; i <= count; i++)
				{
					IITFileOrCDTrack track = tracks.get_ItemByPlayOrder(i) as IITFileOrCDTrack;
					if (track != null)
					{
						bool nameMatches = false;
						if (!isVideo)
						{
							String n = track.Name;
							if (n != null)
							{
								n = n.ToLower().Trim();
							}

							if (n == null)
							{
								n = "unknown";
							}

							// A track with no name is compared as "unknown", so an incoming name
							// of "unknown" matches it.
							nameMatches = (n == name);
						}
						else
						{
							String fPath = Utilities.getFilePath(track);
							if (fPath != null)
							{
								fPath = fPath.ToLower().Trim();
								// Video tracks match on the end of their file path; when the path
								// ends in "m4v", the last three characters of both are dropped, so
								// the name "clip.mp4" matches the path "...\clip.m4v".
								if (fPath.EndsWith(name))
								{
									nameMatches = true;
								}
								else if ( fPath.EndsWith("m4v") )
								{
									fPath = fPath.Remove(fPath.Length - 3);
									String tmp = name.Remove(name.Length - 3);
									if ( fPath.EndsWith(tmp) )
									{
										nameMatches = true;
									}
								}
							}
						}

						if (nameMatches)
						{
							String alb = track.Album;
							if (alb != null)
							{
								alb = alb.ToLower().Trim();
							}

							if (alb == null)
							{
								alb = "unknown";
							}

							// An unknown album on either side matches any album.
							bool albumMatches = (album == "unknown" || alb == "unknown" || Utilities.cleanCaseInsensitiveEquals(alb, album, isVideo));

							if (albumMatches)
							{
								String art = track.Artist;
								if (art != null)
								{
									art = art.ToLower().Trim();
								}

								if (art == null)
								{
									art = "unknown";
								}

								String alAr = track.AlbumArtist;
								if (alAr != null)
								{
									alAr = alAr.ToLower().Trim();
								}

								if (alAr == null)
								{
									alAr = "unknown";
								}

                                bool artistMatchesArtist = Utilities.cleanCaseInsensitiveEquals(art, artist, isVideo);
                                bool artistMatchesAlbumArtist = Utilities.cleanCaseInsensitiveEquals(alAr, artist, isVideo);

                                // The incoming artist may match either the track artist or the
                                // album artist.
                                if (artistMatchesArtist || artistMatchesAlbumArtist)
								{
									ret.Add(track);
								}
							}
						}
					}
				}
			}
			catch (COMException)
			{
				throw;
			}

			return ret;
		}

		/// <summary>
		/// Reads song entries under "library" elements and sets each matched track's rating. A
		/// malformed number skips only that entry; a missing attribute throws and ends the batch.
		/// </summary>
		private bool _UpdateRatings(String xml, SafeSocket sock, iUI ui)
		{
			bool anAbnormalityOccurred = false;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.InnerXml = xml;
			}
			catch (XmlException ex)
			{
				throw new InvalidDataException("Invalid XML data.", ex);
			}

			String name = "";
			String artist = "";
			String album = "";
			bool atLeastOneFailure = false;
			XmlNodeList l = doc.GetElementsByTagName("library");
			foreach (Object o in l)
			{
				XmlNode node = (XmlNode)o;
				foreach (XmlNode n in node.ChildNodes)
				{
					try
					{
						if (sock != null)
						{
							sock.SendPulse(SafeSocket.KEEP_ALIVE_PULSE);
						}

						name = n.Attributes["songName"].Value;
						Utilities.RestoreFromXML(ref name);

						artist = n.Attributes["artistName"].Value;
						Utilities.RestoreFromXML(ref artist);

						album = n.Attributes["albumName"].Value;
						Utilities.RestoreFromXML(ref album);

						int rating = int.Parse(n.Attributes["rating"].Value);

						// Unlike in _UpdatePlayCounts, the rating is parsed before this check, so
						// an all-"Unknown" entry with a bad rating is dropped as a format error.
						if (name.Equals("Unknown") && artist.Equals("Unknown") && album.Equals("Unknown"))
						{
							anAbnormalityOccurred = true;
							Logger.Log("Skipping rating for unknown-unknown-unknown song");
							continue;
						}

                        Logger.Log(String.Format("Attempting to update rating for {0} - {1} ({2})", artist, name, album));
                        if (ui != null)
                        {
                            ui.sendToStatusScreen(String.Format("Updating {0}...", name));
                        }

						bool updateFailed = true;
						try
						{
							XmlAttribute xmlAtt = n.Attributes["identifier"];
							long identifier = 0;
							if (xmlAtt != null) // we do have access to an identifier
							{
								identifier = long.Parse(xmlAtt.Value);
								if (identifier != 0)
								{
									int highID = (int)(0xFFFFFFFF & (identifier >> 32));
									int lowID = (int)(0xFFFFFFFF & identifier);
									IITFileOrCDTrack track = _FindTrackByID(highID, lowID);
									// A track found by identifier is rated without the 0 to 100
									// check applied to name matches, and continue still runs the
									// finally.
									if (track != null) // found the track using its identifier
									{
										updateFailed &= updateRating(track, rating, name, artist, album);
										if (!updateFailed) //we were able to add the identifier and make a change
										{
											anAbnormalityOccurred = true;
											Logger.Log(String.Format("Successfully updated rating for {0} - {1} ({2})", artist, name, album));
										}
										else
										{
											Logger.Log(String.Format("Failed to update rating for {0} - {1} ({2}), check the file permissions", artist, name, album));
										}
										continue;
									}
								}
							} // we don't have an identifier or couldn't find the track by it, fall back on a manual search

							// find it by name.
							if (rating >= 0 && rating <= 100)
							{
								List<IITFileOrCDTrack> tracksList = _FindTrackByName(name, artist, album, false);
								if (tracksList != null && tracksList.Count > 0)
								{
									foreach (IITFileOrCDTrack track2 in tracksList)
									{
										updateFailed &= updateRating(track2, rating, name, artist, album);
										if (!updateFailed) //we were able to add the identifier and make a change
										{
											anAbnormalityOccurred = true;
											Logger.Log(String.Format("Successfully updated rating for {0} - {1} ({2})", artist, name, album));
										}
										else
										{
											Logger.Log(String.Format("Failed to update rating for {0} - {1} ({2}), check the file permissions", artist, name, album));
										}
									}
								}
								else
								{
									Logger.Log(String.Format("Could not find {0} - {1} - {2} while updating ratings.", artist, album, name));
								}
							}
						}
						finally
						{
                            if (ui != null)
                            {
                                if (updateFailed)
                                {
                                    ui.sendToStatusScreen(" " + MyStrings.genString(tLocString.FailedAndReturn));
                                }
                                else
                                {
                                    ui.sendToStatusScreen(" " + MyStrings.genString(tLocString.Success) + "\r\n");
                                }
                            }
                            atLeastOneFailure |= updateFailed;
						}
					}
					catch (COMException ex)
					{
						// Unmodifiable tracks are counted as failures and the loop goes on; other
						// COM errors are logged and end the batch.
						if (ex.ErrorCode == TrackIsNotModifiable)
						{
							atLeastOneFailure = true;
						}
						else
						{
							Logger.Log(ex.ToString());
							Logger.Log(String.Format("{0} - {1} - ({2})", artist, name, album));
							throw;
						}
					}
					catch (FormatException)
					{
					}
				}
			}

			if (atLeastOneFailure)
			{
				Logger.Log("Could not update ratings for one or more songs in your iTunes library. Most likely these songs are read-only; please check your file permissions.");
				MainForm.Notify(MyStrings.genString(tLocString.RatingsFailed));
			}

			return anAbnormalityOccurred;
		}

		/// <summary>
		/// Reads entries under "bookmarks" elements and sets each matched track's bookmark time,
		/// following the same identifier-then-name lookup as ratings.
		/// </summary>
		private bool _UpdateBookmarks(String xml, SafeSocket sock, iUI ui)
		{
			bool anAbnormalityOccurred = false;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.InnerXml = xml;
			}
			catch (XmlException ex)
			{
				throw new InvalidDataException("Invalid XML data.", ex);
			}

			String name = "";
			String artist = "";
			String album = "";
			bool atLeastOneFailure = false;
			XmlNodeList l = doc.GetElementsByTagName("bookmarks");
			foreach (Object o in l)
			{
				XmlNode node = (XmlNode)o;
				foreach (XmlNode n in node.ChildNodes)
				{
					try
					{
						if (sock != null)
						{
							sock.SendPulse(SafeSocket.KEEP_ALIVE_PULSE);
						}

						name = n.Attributes["songName"].Value;
						Utilities.RestoreFromXML(ref name);

						artist = n.Attributes["artistName"].Value;
						Utilities.RestoreFromXML(ref artist);

						album = n.Attributes["albumName"].Value;
						Utilities.RestoreFromXML(ref album);

						int bookmark = int.Parse(n.Attributes["bookmark"].Value);
						// Integer division turns the incoming value into whole units a thousand
						// times larger: 90500 becomes 90.
						bookmark /= 1000;

						if (name.Equals("Unknown") && artist.Equals("Unknown") && album.Equals("Unknown"))
						{
							anAbnormalityOccurred = true;
							Logger.Log("Skipping bookmark for unknown-unknown-unknown song");
							continue;
						}

                        Logger.Log(String.Format("Attempting to update bookmark for {0} - {1} ({2})", artist, name, album));
                        if (ui != null)
                        {
                            ui.sendToStatusScreen(String.Format("Updating {0}...", name));
                        }

						bool updateFailed = true;
						try
						{
							XmlAttribute xmlAtt = n.Attributes["identifier"];
							long identifier = 0;
							if (xmlAtt != null) // we do have access to an identifier
							{
								identifier = long.Parse(xmlAtt.Value);
								if (identifier != 0)
								{
									int highID = (int)(0xFFFFFFFF & (identifier >> 32));
									int lowID = (int)(0xFFFFFFFF & identifier);
									IITFileOrCDTrack track = _FindTrackByID(highID, lowID);
									if (track != null) // found the track using its identifier
									{
										// A track found by identifier skips the name search;
										// continue still runs the finally.
										updateFailed &= updateBookmark(track, bookmark, name, artist, album);
										continue;
									}
								}
							} // we don't have an identifier or couldn't find the track by it, fall back on a manual search

							// find it by name.
							if (bookmark >= 0)
							{
								List<IITFileOrCDTrack> tracksList = _FindTrackByName(name, artist, album, false);
								if (tracksList != null && tracksList.Count > 0)
								{
                                    foreach (IITFileOrCDTrack track2 in tracksList)
									{
										updateFailed &= updateBookmark(track2, bookmark, name, artist, album);
									}
								}
								else
								{
									Logger.Log(String.Format("Could not find {0} - {1} - {2} while updating ratings.", artist, album, name));
								}
							}
						}
						finally
						{
							// A written bookmark counts as a change also when no UI is attached.
							anAbnormalityOccurred |= !updateFailed;
                            if (ui != null)
                            {
                                if (updateFailed)
                                {
                                    ui.sendToStatusScreen(" " + MyStrings.genString(tLocString.FailedAndReturn));
                                }
                                else
                                {
                                    anAbnormalityOccurred = true;
                                    ui.sendToStatusScreen(" " + MyStrings.genString(tLocString.Success) + "\r\n");
                                }
                            }
                            atLeastOneFailure |= updateFailed;
						}
					}
					catch (COMException ex)
					{
						if (ex.ErrorCode == TrackIsNotModifiable)
						{
							atLeastOneFailure = true;
						}
						else
						{
							Logger.Log(ex.ToString());
							Logger.Log(String.Format("{0} - {1} - ({2})", artist, name, album));
							throw;
						}
					}
					catch (FormatException)
					{
					}
				}
			}

			if (atLeastOneFailure)
			{
				Logger.Log("Could not update bookmark for one or more songs in your iTunes library. Most likely these songs are read-only; please check your file permissions.");
				MainForm.Notify(MyStrings.genString(tLocString.RatingsFailed));
			}

			return anAbnormalityOccurred;
		}

		/// <summary>
		/// Each child of a "playlists" element names a playlist, optionally its old name, and lists
		/// its songs; the songs are resolved to library tracks and the playlist is rebuilt from
		/// them.
		/// </summary>
		private bool _UpdatePlaylists(String xml, SafeSocket sock, iUI ui)
		{
			bool anAbnormalityOccurred = false;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.InnerXml = xml;
			}
			catch (XmlException ex)
			{
				throw new InvalidDataException("Invalid XML data.", ex);
			}

            if (sock != null)
            {
                sock.SendPulse(SafeSocket.KEEP_ALIVE_PULSE);
            }

			String name = "";
			String artist = "";
			String album = "";
			bool atLeastOneFailure = false;
			XmlNodeList l = doc.GetElementsByTagName("playlists");
			foreach (Object o in l)
			{
				XmlNode node = (XmlNode)o;
				foreach (XmlNode n in node.ChildNodes)
				{
					try
					{
						if (sock != null)
						{
							sock.SendPulse(SafeSocket.KEEP_ALIVE_PULSE);
						}

						// The oldName attribute is optional; without it no old name is compared.
						String playlistName = n.Attributes["name"].Value;
						XmlAttribute oldNameXML = n.Attributes["oldName"];
						String oldName = "";
						if (oldNameXML != null)
						{
							oldName = oldNameXML.Value;
						}

						Utilities.RestoreFromXML(ref playlistName);

						List<IITTrack> songs = new List<IITTrack>();
						foreach (XmlNode n2 in n.ChildNodes)
						{
							XmlAttribute xmlAtt = n2.Attributes["identifier"];
							long identifier = 0;
							if (sock != null)
							{
								sock.SendPulse(SafeSocket.KEEP_ALIVE_PULSE);
							}
							if (xmlAtt != null) // we do have access to an identifier
							{
								identifier = long.Parse(xmlAtt.Value);
								if (identifier != 0)
								{
									int highID = (int)(0xFFFFFFFF & (identifier >> 32));
									int lowID = (int)(0xFFFFFFFF & identifier);
									IITFileOrCDTrack track = _FindTrackByID(highID, lowID);
									if (track != null) // found the track using its identifier
									{
										// A song resolved by identifier skips the name fields,
										// which are then not required on that entry.
										songs.Add(track);
										continue;
									}
								}
							}

							name = n2.Attributes["songName"].Value;
							Utilities.RestoreFromXML(ref name);

							artist = n2.Attributes["artistName"].Value;
							Utilities.RestoreFromXML(ref artist);

							album = n2.Attributes["albumName"].Value;
							Utilities.RestoreFromXML(ref album);

							try
							{
								// Only the first name match is added, so each entry contributes at
								// most one track; a failed search is logged and the song left out.
								List<IITFileOrCDTrack> t = _FindTrackByName(name, artist, album, false);
								if (sock != null)
								{
									sock.SendPulse(SafeSocket.KEEP_ALIVE_PULSE);
								}
								foreach (IITFileOrCDTrack track in t)
								{
									if (sock != null)
									{
										sock.SendPulse(SafeSocket.KEEP_ALIVE_PULSE);
									}
									songs.Add(track);
									break;
								}
							}
							catch (Exception ex)
							{
								Logger.Log(ex);
							}
						}

                        if (playlistName != null)
						{
                            String str = MyStrings.genString(tLocString.Uploading);
                            if (ui != null)
                            {
                                String strOut = String.Format(str, playlistName);
                                strOut += MyStrings.Return;

                                ui.sendToStatusScreen(strOut);
                            }
						}

						// Failures inside _updatePlaylist propagate to the catches below; a
						// playlist without songs is left untouched.
						anAbnormalityOccurred |= _updatePlaylist(playlistName, oldName, sock, songs);
					}
					catch (COMException ex)
					{
						if (ex.ErrorCode == TrackIsNotModifiable)
						{
							atLeastOneFailure = true;
						}
						else
						{
							Logger.Log(ex.ToString());
							Logger.Log(String.Format("{0} - {1} - ({2})", artist, name, album));
							throw;
						}
					}
					catch (FormatException)
					{
					}
				}
			}

			if (atLeastOneFailure)
			{
				Logger.Log("Could not update ratings for one or more songs in your iTunes library. Most likely these songs are read-only; please check your file permissions.");
				MainForm.Notify(MyStrings.genString(tLocString.RatingsFailed));
			}

			return anAbnormalityOccurred;
		}
        
		/// <summary>
		/// Deletes every ordinary (not smart, not special) playlist named either the new or the old
		/// name, then creates a fresh playlist and adds the tracks in list order. Does nothing for
		/// an empty name or an empty track list, and returns true whenever the playlists collection
		/// was reached.
		/// </summary>
		private bool _updatePlaylist(String playlistName, string oldPlaylistName, SafeSocket sock, List<IITTrack> songs)
		{
            if (playlistName != null && playlistName.Length > 0 && songs.Count > 0)
			{
				if (_iTunes != null)
				{
					if (_iTunes.LibrarySource != null)
					{
						if (_iTunes.LibrarySource.Playlists != null)
						{
							foreach (IITPlaylist p in _iTunes.LibrarySource.Playlists)
							{
                                if (p != null)
								{
                                    iTunesPlaylistType type = getPlaylistType(p);

                                    if (type == iTunesPlaylistType.NotSmart)
                                    {
                                        if (playlistName == p.Name || oldPlaylistName == p.Name)
                                        {
                                            p.Delete();
                                        }
                                    }
								}
							}

							IITUserPlaylist p2 = _iTunes.CreatePlaylist(playlistName) as IITUserPlaylist;
							if (p2 != null)
							{
								foreach (IITTrack track in songs)
								{
									if (track != null)
									{
                                        if (sock != null)
                                        {
                                            sock.SendPulse(SafeSocket.KEEP_ALIVE_PULSE);
                                        }
                                        
                                        object tag = new object();
                                        tag = track;
										p2.AddTrack(ref tag);
									}
								}
							}

							return true;
						}
					}
				}
			}

			return false;
		}
    
        /// <summary>
        /// Sets the track's bookmark time with the file and folder made writable, and confirms it
        /// by reading it back. A track that does not remember its bookmark counts as success
        /// without a write.
        /// </summary>
        private bool updateBookmark(IITFileOrCDTrack track, int bookmark, String song, String artist, String album)
		{
			bool updateFailed = true;
			try
			{
				String filePath = Utilities.getFilePath(track);

				if (filePath != null && !filePath.Equals(""))
				{
					FileInfo trackFile = new FileInfo(filePath);
					if (trackFile.Exists)
					{
						bool fileReadOnly = trackFile.IsReadOnly;
						bool folderReadOnly = (trackFile.Directory.Attributes & FileAttributes.ReadOnly) != 0;
						if (fileReadOnly)
						{
							trackFile.IsReadOnly = false;
						}
						if (folderReadOnly)
						{
							trackFile.Directory.Attributes = trackFile.Directory.Attributes & ~FileAttributes.ReadOnly;
						}

						try
						{
							if (track.RememberBookmark)
							{
								track.BookmarkTime = bookmark;
								if (track.BookmarkTime == bookmark)
								{
									updateFailed = false;
								}
							}
							else
							{
								updateFailed = false;
							}
						}
						finally
						{
							if (fileReadOnly)
							{
								trackFile.IsReadOnly = true;
							}
							if (folderReadOnly)
							{
								trackFile.Directory.Attributes = trackFile.Directory.Attributes | FileAttributes.ReadOnly;
							}
						}
					}
				}
			}
			catch (COMException ex)
			{
				if (ex.ErrorCode == TrackIsNotModifiable)
				{
					return true;
				}

				Logger.Log(ex.ToString());
				Logger.Log(String.Format("{0} - {1} - ({2})", artist, song, album));
				throw;
			}
			catch (Exception ex)
			{
				Logger.Log(ex.ToString());
				Logger.Log(String.Format("{0} - {1} - ({2})", artist, song, album));
			}

			return updateFailed;
		}

		/// <summary>
		/// Writes the rating scaled by 20, so 3 stars becomes 60, and confirms it by reading it
		/// back; returns true on failure, including a missing file.
		/// </summary>
		private bool updateRating(IITFileOrCDTrack track, int rating, String song, String artist, String album)
		{
			bool updateFailed = true;
			try
			{
				String filePath = Utilities.getFilePath(track);

				if (filePath != null && !filePath.Equals(""))
				{
					FileInfo trackFile = new FileInfo(filePath);
					if (trackFile.Exists)
					{
						bool fileReadOnly = trackFile.IsReadOnly;
						bool folderReadOnly = (trackFile.Directory.Attributes & FileAttributes.ReadOnly) != 0;
						if (fileReadOnly)
						{
							trackFile.IsReadOnly = false;
						}
						if (folderReadOnly)
						{
							trackFile.Directory.Attributes = trackFile.Directory.Attributes & ~FileAttributes.ReadOnly;
						}

						try
						{
							track.Rating = rating * 20;
							if (track.Rating == rating * 20)
							{
								updateFailed = false;
							}
						}
						finally
						{
							if (fileReadOnly)
							{
								trackFile.IsReadOnly = true;
							}
							if (folderReadOnly)
							{
								trackFile.Directory.Attributes = trackFile.Directory.Attributes | FileAttributes.ReadOnly;
							}
						}
					}
				}
			}
			catch (COMException ex)
			{
				if (ex.ErrorCode == TrackIsNotModifiable)
				{
					return true;
				}

				Logger.Log(ex.ToString());
				Logger.Log(String.Format("{0} - {1} - ({2})", artist, song, album));
				throw;
			}
			catch (Exception ex)
			{
				Logger.Log(ex.ToString());
				Logger.Log(String.Format("{0} - {1} - ({2})", artist, song, album));
			}

			return updateFailed;
		}

		/// <summary>
		/// Reads back the file written by _copyAlbumArtToFile; an empty path yields an empty array
		/// instead of a read.
		/// </summary>
		private Byte[] _GetAlbumArt(SongInfo si, int highID, int lowID)
        {
			try
			{
                String path = _copyAlbumArtToFile(si, highID, lowID);
                return path.Length == 0 ? new Byte[0] : File.ReadAllBytes(path);
			}
			catch (KeyNotFoundException)
			{
				Logger.Log("Key not found.");
				throw;
			}
			catch (COMException)
			{
				throw;
			}
        }

        private String _copyAlbumArtToFile(SongInfo si, int highID, int lowID)
        {
			try
			{
                IITFileOrCDTrack track = _FindTrackByID(highID, lowID);
                if (track == null)
                {
                    Logger.Log(String.Format("Track not found by ID: {0} / {1}", highID, lowID));
                    // An empty path means there is no track or no artwork. _GetAlbumArt then
                    // answers no bytes.
                    return "";
                }

                // Fills in the SongInfo before the artwork is read; the artwork itself comes from
                // the track found by ID.
                _ensureSongInfo(si);

                IITArtworkCollection artwork = track.Artwork;
                if (artwork == null || artwork.Count == 0)
                {
                    Logger.Log(String.Format("Artwork null or zero for ID: {0} / {1}", highID, lowID));
                    return "";
                }

                // Artwork is 1-based; the loop keeps the last JPEG and falls back to the first
                // item when none is JPEG. Formats PNG, JPEG, JPEG give index 3.
                int index = 1;
                int count = 1;
                foreach (IITArtwork art in track.Artwork)
                {
                    if (art.Format == ITArtworkFormat.ITArtworkFormatJPEG)
                    {
                        index = count;
                    }
                    ++count;
                }

                String folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\DRAVONO Studio";
                System.IO.Directory.CreateDirectory(folder);
                // One fixed file per user is overwritten on every call; the lock held by the entry
                // points keeps two calls from writing it at once.
                String filename = folder + "\\AlbumArt.jpg";

                track.Artwork[index].SaveArtworkToFile(filename);

                return filename;
			}
			catch (KeyNotFoundException)
			{
				Logger.Log("Key not found.");
				throw;
			}
			catch (COMException)
			{
				throw;
			}
        }

		private bool _AddAmazonMp3(String playlist, String filename)
		{
			try
			{
				IITUserPlaylist outputPlaylist = null;

				if (_iTunes != null)
				{
					if (_iTunes.LibrarySource != null)
					{
						if (_iTunes.LibrarySource.Playlists != null)
						{
							// The loop does not stop on a match, so the last playlist with the
							// name wins; if that one is not a user playlist the cast yields null
							// and a new playlist with the same name is created.
							foreach (IITPlaylist p in _iTunes.LibrarySource.Playlists)
							{
								if (p.Name == playlist)
								{
									outputPlaylist = p as IITUserPlaylist;
								}
							}
						}
					}
				}

				if (outputPlaylist == null)
				{
					outputPlaylist = _iTunes.CreatePlaylist(playlist) as IITUserPlaylist;
				}

				if (outputPlaylist != null)
				{
					// AddFile answers null when iTunes does not accept the file, which gives
					// false.
					if (outputPlaylist.AddFile(filename) != null)
					{
						return true;
					}
				}
			}
			catch (COMException)
			{
				throw;
			}

			return false;
		}

		/// <summary>
		/// Runs the loose name search, then requires exact, case-sensitive equality of name, album
		/// and artist or album artist; "unknown" album or artist on the SongInfo matches anything.
		/// </summary>
		private bool _DoesTrackExist(SongInfo si)
		{
			try
			{
				List<IITFileOrCDTrack> tracks = _FindTrackByName(si.Name, si.Artist, si.Album, false);
				if (tracks != null && tracks.Count > 0)
				{
					foreach (IITFileOrCDTrack track in tracks)
					{
						if (si.Name == track.Name)
						{
							if (si.Album.ToLower().Equals("unknown") || si.Album == track.Album)
							{
								if (si.Artist.ToLower().Equals("unknown") || si.Artist == track.Artist || si.Artist == track.AlbumArtist)
								{
									return true;
								}
							}
						}
					}
				}
			}
			catch (COMException)
			{
				throw;
			}

			return false;
		}
	}
}
