/*
 * Reads the music library for the sync code through two sources: a TuneParser built from an XML
 * library file, and TuneHelper calls. A constructor decides once whether the parser exists; XML
 * becomes true only when ParseXML is enabled and the parser was built without an exception.
 * Playlist and playlist-track lookups try the parser first when USBSettings.USE_TUNE_PARSER is
 * set. They fall back to TuneHelper whenever that yields null or nothing, wrapping each fallback
 * in Open and a Release in finally. Artist, album, genre and podcast queries use only the parser
 * and otherwise return empty lists.
 */
using System;
using System.Collections.Generic;

using iTunesLib;
using System.Linq;

namespace iSyncrWiFi
{
	class Abstract_iTunes
	{
		/// <summary>
		/// Stays null when ParseXML is off, the file name is empty, or construction threw.
		/// </summary>
		private TuneParser _tuneParser;
		
		private bool _xml;
		public bool XML
		{
			get
			{
				return _xml;
			}

			private set
			{
				_xml = value;
			}
		}
		
		public Abstract_iTunes(string xmlfileName, DateTime afterTime)
		{
			if (DRAVONOSettings.Singleton.ParseXML)
			{
				try
				{
					_tuneParser = new TuneParser(xmlfileName, afterTime);
					// Set only after the parser was built, so a throwing TuneParser constructor
					// leaves XML false.
					XML = true;
				}
				catch (Exception e)
				{
					_tuneParser = null;
					Logger.Log(e);
				}
			}
		}

		public Abstract_iTunes(string xmlFileName)
		{
			if (DRAVONOSettings.Singleton.ParseXML)
			{
				try
				{
					// An empty name skips the parser without error. A null name throws on Length
					// and is caught and logged below, also leaving XML false.
					if (xmlFileName.Length > 0)
					{
						_tuneParser = new TuneParser(xmlFileName);
						XML = true;
					}
				}
				catch (Exception e)
				{
					_tuneParser = null;
					Logger.Log(e);
				}
			}
		}

    public iTunesPlaylist[] getPlaylists(bool supportsUnplayed)
    {
      List<iTunesPlaylist> playlists = null;

      if (USBSettings.USE_TUNE_PARSER && _tuneParser != null)
      {
        playlists = _tuneParser.getPlaylists();
      }

      // An empty parser result also triggers the fallback, so a playlist that really is empty is
      // still queried through TuneHelper.
      if (playlists == null || playlists.Count == 0)
      {
        TuneHelper.Open();
        try
        {
          return TuneHelper.GetPlaylistsg(supportsUnplayed);
        }
        finally
        {
          // Release runs even if the query throws, so every Open is paired with a Release.
          TuneHelper.Release();
        }
      }
      else
      {
        return playlists.ToArray();
      }
    }
    
		public List<SongInfo> getSongsInPlaylist(iTunesPlaylist playlist)
		{
			List<SongInfo> songs = null;

			if (USBSettings.USE_TUNE_PARSER && _tuneParser != null)
			{
				songs = _tuneParser.getSongsInPlaylist(playlist);
			}

			if (songs == null || songs.Count == 0)
			{
				// Unplayed podcasts come from podcast tracks rather than a playlist, collected
				// into a list ordered by PodcastSorter.
				if (playlist.name == SocketServer.UnplayedAudioPodcasts)
				{
					SortedList<IITFileOrCDTrack, SongInfo> songsList = new SortedList<IITFileOrCDTrack, SongInfo>(new SocketServer.PodcastSorter());

					TuneHelper.Open();
					try
					{
						TuneHelper.AddPodcastTracksg(true, ref songsList, 0, 1000000, null, 0, null);
					}
					finally
					{
						TuneHelper.Release();
					}

					songs = new List<SongInfo>();

					// Values are enumerated in the comparer's sort order, so the returned list
					// keeps the PodcastSorter ordering.
					foreach (SongInfo info in songsList.Values)
					{
						songs.Add(info);
					}
				}
				else
				{
          List<SongInfo> songList = new List<SongInfo>();

          TuneHelper.Open();
					try
					{
						foreach (SongInfo info in TuneHelper.GetTracksFromPlaylistg(playlist, 0, 1000000, null, 0, null).Values)
						{
							songList.Add(info);
						}

            songs = songList;
					}
					finally
					{
						TuneHelper.Release();
					}
				}
			}

			return songs;
		}

		/// <summary>
		/// Each query below returns a new empty list instead of calling the parser when XML is
		/// false, so callers get no null from that path.
		/// </summary>
		public List<string> getArtists()
		{
			if (XML)
			{
				return _tuneParser.getArtists();
			}
			return new List<string>();
		}

		public List<SongInfo> getSongsForArtist(string artist)
		{
			if (XML)
			{
				return _tuneParser.getSongsForArtist(artist);
			}
			return new List<SongInfo>();
		}

		public List<string> getAlbums()
		{
			if (XML)
			{
				return _tuneParser.getAlbums();
			}
			return new List<string>();
		}

		public List<SongInfo> getSongsForAlbum(string album)
		{
			if (XML)
			{
				return _tuneParser.getSongsForAlbum(album);
			}
			return new List<SongInfo>();
		}

		public List<string> getGenres()
		{
			if (XML)
			{
				return _tuneParser.getGenres();
			}
			return new List<string>();
		}

		public List<SongInfo> getSongsForGenre(string genre)
		{
			if (XML)
			{
				return _tuneParser.getSongsForGenre(genre);
			}
			return new List<SongInfo>();
		}

		public List<string> getPodcasts()
		{
			if (XML)
			{
				return _tuneParser.getPodcasts();
			}
			return new List<string>();
		}

		public List<SongInfo> getTracksForPodcast(string podcast, USBSettings settings)
		{
			if (XML)
			{
				return _tuneParser.getTracksForPodcast(podcast, settings);
			}
			return new List<SongInfo>();
		}
	}
}
