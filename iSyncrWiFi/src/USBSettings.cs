/*
 * Holds one device's sync settings, backed by an XMLHelper opened on a local settings file, and
 * sends that file to the device when certain values change. The constructor reads every value with
 * a default, then assigns each one back through its property and moves entries from the older
 * artist, album, genre and podcast keys to the newer ones. Every setter locks the instance,
 * changes the field only when the new value differs, and then passes it to the helper with
 * PutSetting. Only MusicFolderName and DriveID mark the object as altered, and saveSettings pushes
 * the local file to SETTINGS_PHONE_PATH on the device only while that mark is set.
 */
using System;
using System.IO;

using n_iSyncrLib;

namespace iSyncrWiFi
{
	internal class USBSettings
	{


		#region Members
		/// <summary>
		/// Destination path on the device that saveSettings pushes the local settings file to.
		/// </summary>
		public static readonly string SETTINGS_PHONE_PATH = "/syncr/settings.xml";
		/// <summary>
		/// Values for SyncFolderStyle. UNKNOWN_STYLE is both the field initializer and the default
		/// the constructor reads with.
		/// </summary>
		public static readonly string ANDROID_STYLE = "AndroidStyle";
		public static readonly string SINGLE_FOLDER_STYLE = "SingleFolderStyle";
		public static readonly string UNKNOWN_STYLE = "UnknownStyle";
		public static bool USE_TUNE_PARSER = true;

		//these are the file extentions that are to be syncd regradless of content type check..
		//the .db-journals happen when using SQLite databases, and abruptly cancelling their write operations..
		//these have to do, specifically, with the pandora app.
		public static String[] EXCEPTION_EXTENTIONS = new String[] {".db-journal", ".db", ".xml", "license", ".jpg",
		"pcprefs", "pcliteprefs", "macprefs", "macliteprefs", "litelicense" };
		#endregion

		#region Settings Member Names
		/// <summary>
		/// Keys passed to the XMLHelper. Constant names and stored keys are offset by one "New":
		/// OLD_PLAYLISTS_TO_SYNC_PATH is stored under "NewPlaylistsToSync" and
		/// NEW_PLAYLISTS_TO_SYNC_PATH under "NewNewPlaylistsToSync", so match on the string value
		/// when reading the file.
		/// </summary>
		private static readonly string SYNC_FOLDER_STYLE = "SyncFolderStyle";
		private static readonly string SYNC_FOLDER_NAME = "SyncFolderName";
		private static readonly string LOAD_PLAYLISTS_ON_LAUNCH = "LoadPlaylistsOnLaunch";
		private static readonly string SYNC_ONLY_CHECKED = "SyncOnlyChecked";
		private static readonly string ALBUM_ART_PATH = "AlbumArt";
		private static readonly string CLIENT_DIRECTORY_NAME_TO_UPLOAD_PATH = "ClientDirectoryNametoUploadPath";
		private static readonly string HOST_DIRECTORY_PATH = "HostDirectoryPath";
		private static readonly string UPLOAD_TO_PLAYLIST = "UploadToPlaylist";
		private static readonly string DELETE_AFTER_UPLOAD_PATH = "DeleteAfterUploadPath";
		private static readonly string OLD_PLAYLISTS_TO_SYNC_PATH = "NewPlaylistsToSync";
		private static readonly string NEW_PLAYLISTS_TO_SYNC_PATH = "NewNewPlaylistsToSync";
		private static readonly string NEW_NEW_PLAYLISTS_TO_SYNC_PATH = "NewNewNewPlaylistsToSync";
		private static readonly string ARTISTS_TO_SYNC_PATH = "ArtistsToSync";
		private static readonly string NEW_ARTISTS_TO_SYNC_PATH = "NewArtistsToSync";
		private static readonly string ALBUMS_TO_SYNC_PATH = "AlbumsToSync";
		private static readonly string NEW_ALBUMS_TO_SYNC_PATH = "NewAlbumsToSync";
		private static readonly string GENRES_TO_SYNC_PATH = "GenresToSync";
		private static readonly string NEW_GENRES_TO_SYNC_PATH = "NewGenresToSync";
		private static readonly string PODCASTS_TO_SYNC_PATH = "PodcastsToSync";
		private static readonly string NEW_PODCASTS_TO_SYNC_PATH = "NewPodcastsToSync";
		private static readonly string PODCASTS_NUM_PATH = "PodcastsNum";
		private static readonly string PODCASTS_DATE_PATH = "PodcastsDate";
		private static readonly string PODCASTS_PLAYED_PATH = "PodcastsPlayed";
		private static readonly string SHOULD_UPLOAD = "ShouldUpload";
		private static readonly string REMOVE_MUSIC_PATH = "RemoveMusic";
		private static readonly string DRIVE_ID = "ID";

		#endregion

		#region Setting Variabes (with defaults)
		/// <summary>
		/// The constructor overwrites every one of these with a value read from the helper, and its
		/// read defaults differ from these initializers in places: the folder name defaults to
		/// "Syncr" there, and SyncOnlyChecked defaults to false.
		/// </summary>
		private string _syncFolderStyle = UNKNOWN_STYLE;
		private string _musicFolderName = "syncr";
		private bool _syncOnlyChecked = true;
		private string _clientDirectoryNameToUpload = "";
		private string _hostPathToUploadTo = "";
		private string _uploadToPlaylistName = "";


		/// <summary>
		/// Three generations of playlist selections, read with GetSettingOld, GetSettingOld2 and
		/// GetSetting respectively. Only the two newer ones have setters that compare element by
		/// element.
		/// </summary>
		private iTunesPlaylist[] _oldPlaylistsToSync = new iTunesPlaylist[0];
		private iTunesPlaylist[] _newPlaylistsToSync = new iTunesPlaylist[0];
		private iTunesPlaylist[] _newNewPlaylistsToSync = new iTunesPlaylist[0];



		/// <summary>
		/// Each category has an older list (the field without "New") and a newer one. The
		/// constructor moves a non-empty older list to the newer key and then empties the older
		/// key.
		/// </summary>
		private string[] _artistsToSync = new string[0];
		private string[] _newArtistsToSync = new string[0];

		private string[] _albumsToSync = new string[0];
		private string[] _newAlbumsToSync = new string[0];

		private string[] _genresToSync = new string[0];
		private string[] _newGenresToSync = new string[0];

		private string[] _podcastsToSync = new string[0];
		private string[] _newPodcastsToSync = new string[0];



		private int _podcastsNum = 1000;

		private PodcastsPlayedSelector _podcastsPlayed = PodcastsPlayedSelector.Unplayed;


		#endregion

		#region Private Variables

		/// <summary>
		/// Created on the settings file path; every read and write of a single key goes through it.
		/// </summary>
		private XMLHelper _xmlHelper;
		/// <summary>
		/// Set only by the MusicFolderName and DriveID setters, and cleared only by a successful
		/// push in saveSettings.
		/// </summary>
		private bool _altered;

		private bool _loadPlaylistsOnLaunch;
		private bool _syncAlbumArt;
		private bool _deleteAfterUpload;
		/// <summary>
		/// Has no field initializer; the constructor supplies Oldest when the key is missing.
		/// </summary>
		private PodcastsDateSelector _podcastsDate;
		private bool _shouldUpload;
		private bool _removeMusic;

		private int _id;

		#endregion


		#region Constructor and File Movement
		/// <summary>
		/// Constructs the object
		/// </summary>
		/// <param name="xmlPath">The location of the settins.xml file</param>
		public USBSettings(string xmlPath)
		{
			//test read
			if (File.Exists(xmlPath))
			{
				// The whole file is logged before it is parsed. Any read error is swallowed, so
				// construction goes on even when the file is locked or unreadable.
				try
				{
					using (StreamReader reader = new StreamReader(xmlPath))
					{
						Logger.Log(reader.ReadToEnd());
					}
				}
				catch (Exception)
				{
					//whatever, just dont read, no crashy
				}
			}

			// The helper is created on the same path even when the file did not exist. Each read
			// below passes a default of the stored type.
			_xmlHelper = new XMLHelper(xmlPath);

			//get the settings in this order to keep the XML file in order
			_oldPlaylistsToSync = _xmlHelper.GetSettingOld(OLD_PLAYLISTS_TO_SYNC_PATH, new iTunesPlaylist[0]);
			_newPlaylistsToSync = _xmlHelper.GetSettingOld2(NEW_PLAYLISTS_TO_SYNC_PATH, new iTunesPlaylist[0]);
			_newNewPlaylistsToSync = _xmlHelper.GetSetting(NEW_NEW_PLAYLISTS_TO_SYNC_PATH, new iTunesPlaylist[0]);

			_artistsToSync = _xmlHelper.GetSettingOld2(ARTISTS_TO_SYNC_PATH, new string[0]);
			_albumsToSync = _xmlHelper.GetSettingOld2(ALBUMS_TO_SYNC_PATH, new string[0]);
			_genresToSync = _xmlHelper.GetSettingOld2(GENRES_TO_SYNC_PATH, new string[0]);
			_podcastsToSync = _xmlHelper.GetSettingOld2(PODCASTS_TO_SYNC_PATH, new string[0]);

			_newArtistsToSync = _xmlHelper.GetSetting(NEW_ARTISTS_TO_SYNC_PATH, new string[0]);
			_newAlbumsToSync = _xmlHelper.GetSetting(NEW_ALBUMS_TO_SYNC_PATH, new string[0]);
			_newGenresToSync = _xmlHelper.GetSetting(NEW_GENRES_TO_SYNC_PATH, new string[0]);
			_newPodcastsToSync = _xmlHelper.GetSetting(NEW_PODCASTS_TO_SYNC_PATH, new string[0]);

			_podcastsNum = _xmlHelper.GetSetting(PODCASTS_NUM_PATH, 1000);
			// Enum.Parse with ignoreCase true accepts any letter case of a member name, so
			// "oldest" parses to Oldest. A stored string that names no member throws
			// ArgumentException, and the constructor fails.
			_podcastsDate = (PodcastsDateSelector)Enum.Parse(typeof(PodcastsDateSelector), _xmlHelper.GetSetting(PODCASTS_DATE_PATH, PodcastsDateSelector.Oldest.ToString()), true);
			_podcastsPlayed = (PodcastsPlayedSelector)Enum.Parse(typeof(PodcastsPlayedSelector), _xmlHelper.GetSetting(PODCASTS_PLAYED_PATH, PodcastsPlayedSelector.Unplayed.ToString()), true);

			_removeMusic = _xmlHelper.GetSetting(REMOVE_MUSIC_PATH, false);

			_id = _xmlHelper.GetSetting(DRIVE_ID, 0);

			_shouldUpload = _xmlHelper.GetSetting(SHOULD_UPLOAD, false);
			_deleteAfterUpload = _xmlHelper.GetSetting(DELETE_AFTER_UPLOAD_PATH, false);
			_uploadToPlaylistName = _xmlHelper.GetSetting(UPLOAD_TO_PLAYLIST, "iSyncr - Amazon MP3s");
			_hostPathToUploadTo = _xmlHelper.GetSetting(HOST_DIRECTORY_PATH, DRAVONOSettings.DefaultAmazonPath);
			_clientDirectoryNameToUpload = _xmlHelper.GetSetting(CLIENT_DIRECTORY_NAME_TO_UPLOAD_PATH, "AmazonMP3");
			_syncAlbumArt = _xmlHelper.GetSetting(ALBUM_ART_PATH, true);
			_syncOnlyChecked = _xmlHelper.GetSetting(SYNC_ONLY_CHECKED, false);

			_loadPlaylistsOnLaunch = _xmlHelper.GetSetting(LOAD_PLAYLISTS_ON_LAUNCH, true);

			_musicFolderName = _xmlHelper.GetSetting(SYNC_FOLDER_NAME, "Syncr");
			_syncFolderStyle = _xmlHelper.GetSetting(SYNC_FOLDER_STYLE, UNKNOWN_STYLE);

			//=========this section moves the setting from old (or memory) to their new locations

			NewPlaylistsToSync = _newPlaylistsToSync;


			// Assigning the just-read arrays back changes nothing: the string-array setters
			// compare references, and each field already holds this same array, so no PutSetting
			// runs here.
			ArtistsToSync2 = _artistsToSync;
			AlbumsToSync2 = _albumsToSync;
			GenresToSync2 = _genresToSync;
			PodcastsToSync2 = _podcastsToSync;


			NewNewPlaylistsToSync = _newNewPlaylistsToSync;

			NewArtistsToSync = _newArtistsToSync;
			// Migration example: if ArtistsToSync2 holds ["A","B"], NewArtistsToSync receives that
			// array. Because it is a different reference, it is written under the newer key,
			// replacing rather than merging any list already there. The older key is then
			// overwritten with an empty array. When the older list is empty, the newer list stays
			// as read.
			if (_artistsToSync.Length != 0)
			{
				NewArtistsToSync = ArtistsToSync2;
				ArtistsToSync2 = new string[0];
			}
			NewAlbumsToSync = _newAlbumsToSync;
			if (_albumsToSync.Length != 0)
			{
				NewAlbumsToSync = AlbumsToSync2;
				AlbumsToSync2 = new string[0];
			}
			NewGenresToSync = _newGenresToSync;
			if (_genresToSync.Length != 0)
			{
				NewGenresToSync = GenresToSync2;
				GenresToSync2 = new string[0];
			}
			NewPodcastsToSync = _newPodcastsToSync;
			if (_podcastsToSync.Length != 0)
			{
				NewPodcastsToSync = PodcastsToSync2;
				PodcastsToSync2 = new string[0];
			}


			// These setters compare by value, and each field already equals what was just read, so
			// these assignments leave the helper untouched.
			PodcastsNum = _podcastsNum;
			PodcastsDate = _podcastsDate;
			PodcastsPlayed = _podcastsPlayed;
			RemoveMusic = _removeMusic;

			DriveID = _id;

			ShouldUpload = _shouldUpload;
			DeleteAfterUpload = _deleteAfterUpload;
			UploadToPlaylist = _uploadToPlaylistName;
			HostPathToUploadTo = _hostPathToUploadTo;
			ClientDirectoryNameToUpload = _clientDirectoryNameToUpload;
			SyncAlbumArt = _syncAlbumArt;
			SyncOnlyChecked = _syncOnlyChecked;

			LoadPlaylistsOnLaunch = _loadPlaylistsOnLaunch;

			// The last assignment; it sets _altered only when the stored name differs from the
			// value just read.
			MusicFolderName = _musicFolderName;

		}




		#endregion

		#region Public Getters and Setters

		/// <summary>
		/// Every scalar property follows this pattern. Reads happen under the instance lock; a
		/// write happens only when the value differs and is then passed to the helper.
		/// </summary>
		public string SyncFolderStyle
		{
			get
			{
				lock (this)
				{
					return _syncFolderStyle;
				}
			}
			set
			{
				lock (this)
				{
					if (_syncFolderStyle != value)
					{
						_syncFolderStyle = value;
						_xmlHelper.PutSetting(SYNC_FOLDER_STYLE, _syncFolderStyle);
					}
				}
			}
		}

		public string MusicFolderName
		{
			get
			{
				lock (this)
				{
					return _musicFolderName;
				}
			}
			set
			{
				lock (this)
				{
					// A change here sets _altered, so the next saveSettings pushes the file.
					// String != is ordinal and case-sensitive, so "syncr" and "Syncr" count as
					// different.
					if (_musicFolderName != value)
					{
						_altered = true;
						_musicFolderName = value;
						_xmlHelper.PutSetting(SYNC_FOLDER_NAME, _musicFolderName);
					}
				}
			}
		}


		public bool LoadPlaylistsOnLaunch
		{
			get
			{
				lock (this)
				{
					return _loadPlaylistsOnLaunch;
				}
			}
			set
			{
				lock (this)
				{
					if (_loadPlaylistsOnLaunch != value)
					{
						_loadPlaylistsOnLaunch = value;
						_xmlHelper.PutSetting(LOAD_PLAYLISTS_ON_LAUNCH, _loadPlaylistsOnLaunch);
					}
				}
			}
		}

		public bool SyncOnlyChecked
		{
			get
			{
				lock (this)
				{
					return _syncOnlyChecked;
				}
			}
			set
			{
				lock (this)
				{
					if (_syncOnlyChecked != value)
					{
						_syncOnlyChecked = value;
						_xmlHelper.PutSetting(SYNC_ONLY_CHECKED, _syncOnlyChecked);
					}
				}
			}
		}

		public bool SyncAlbumArt
		{
			get
			{
				lock (this)
				{
					return _syncAlbumArt;
				}
			}
			set
			{
				lock (this)
				{
					if (_syncAlbumArt != value)
					{
						_syncAlbumArt = value;
						_xmlHelper.PutSetting(ALBUM_ART_PATH, _syncAlbumArt);
					}
				}
			}
		}

		public string ClientDirectoryNameToUpload
		{
			get
			{
				lock (this)
				{
					return _clientDirectoryNameToUpload;
				}
			}
			set
			{
				lock (this)
				{
					if (_clientDirectoryNameToUpload != value)
					{
						_clientDirectoryNameToUpload = value;
						_xmlHelper.PutSetting(CLIENT_DIRECTORY_NAME_TO_UPLOAD_PATH, _clientDirectoryNameToUpload);
					}
				}
			}
		}


		public string HostPathToUploadTo
		{
			get
			{
				lock (this)
				{
					return _hostPathToUploadTo;
				}
			}
			set
			{
				lock (this)
				{
					if (_hostPathToUploadTo != value)
					{
						_hostPathToUploadTo = value;
						_xmlHelper.PutSetting(HOST_DIRECTORY_PATH, _hostPathToUploadTo);
					}
				}
			}
		}

		public string UploadToPlaylist
		{
			get
			{
				lock (this)
				{
					return _uploadToPlaylistName;
				}
			}
			set
			{
				lock (this)
				{
					if (_uploadToPlaylistName != value)
					{
						_uploadToPlaylistName = value;
						_xmlHelper.PutSetting(UPLOAD_TO_PLAYLIST, _uploadToPlaylistName);
					}
				}
			}
		}

		public bool DeleteAfterUpload
		{
			get
			{
				lock (this)
				{
					return _deleteAfterUpload;
				}
			}
			set
			{
				lock (this)
				{
					if (_deleteAfterUpload != value)
					{
						_deleteAfterUpload = value;
						_xmlHelper.PutSetting(DELETE_AFTER_UPLOAD_PATH, _deleteAfterUpload);
					}
				}
			}
		}


		/// <summary>
		/// Used for migration only
		/// </summary>
		public iTunesPlaylist[] OldPlaylistsToSync
		{
			get
			{
				lock (this)
				{
					return _oldPlaylistsToSync;
				}
			}
			set
			{
				lock (this)
				{
					// Compares references only, so a different array with the same contents is
					// still written.
					if (_oldPlaylistsToSync != value)
					{
						_oldPlaylistsToSync = value;
						_xmlHelper.PutSetting(OLD_PLAYLISTS_TO_SYNC_PATH, _oldPlaylistsToSync);
					}
				}
			}
		}

		public iTunesPlaylist[] NewPlaylistsToSync
		{
			get
			{
				lock (this)
				{
					return _newPlaylistsToSync;
				}
			}
			set
			{
				lock (this)
				{
					// Compares element by element instead of by reference. The lists are equal
					// when the lengths match and every position has the same name and type. value
					// must not be null, because its Length is read first. Example: stored [P1] and
					// new [P1] with the same name and type are equal, so nothing is written; [P1,
					// P2] against [P1] differs in length and is written.
					bool equal = (_newPlaylistsToSync.Length == value.Length);
					if (equal)
					{
						int count = 0;
						foreach (iTunesPlaylist existingPlaylist in value)
						{
							iTunesPlaylist val = _newPlaylistsToSync[count++];
							// Order matters here: the same playlists in a different order count as
							// a change and are written.
							if (!existingPlaylist.name.Equals(val.name) || !existingPlaylist.type.Equals(val.type))
							{
								equal = false;
								break;
							}
						}
					}
					if (!equal)
					{
						_newPlaylistsToSync = value;
						_xmlHelper.PutSetting(NEW_PLAYLISTS_TO_SYNC_PATH, _newPlaylistsToSync);
					}
				}
			}
		}

		public iTunesPlaylist[] NewNewPlaylistsToSync
		{
			get
			{
				lock (this)
				{
					return _newNewPlaylistsToSync;
				}
			}
			set
			{
				lock (this)
				{
					// Same element-wise comparison as NewPlaylistsToSync, applied to the newest
					// playlist key.
					bool equal = (_newNewPlaylistsToSync.Length == value.Length);
					if (equal)
					{
						int count = 0;
						foreach (iTunesPlaylist existingPlaylist in value)
						{
							iTunesPlaylist val = _newNewPlaylistsToSync[count++];
							if (!existingPlaylist.name.Equals(val.name) || !existingPlaylist.type.Equals(val.type))
							{
								equal = false;
								break;
							}
						}
					}
					if (!equal)
					{
						_newNewPlaylistsToSync = value;
						_xmlHelper.PutSetting(NEW_NEW_PLAYLISTS_TO_SYNC_PATH, _newNewPlaylistsToSync);
					}
				}
			}
		}

		/// <summary>
		/// Used for migration only
		/// </summary>
		public string[] ArtistsToSync2
		{
			get
			{
				lock (this)
				{
					return _artistsToSync;
				}
			}
			set
			{
				lock (this)
				{
					// Compares references only. After migration, the constructor assigns a fresh
					// empty array, which always differs from the field and so writes an empty list
					// under the older key.
					if (_artistsToSync != value)
					{
						_artistsToSync = value;
						_xmlHelper.PutSetting(ARTISTS_TO_SYNC_PATH, _artistsToSync);
					}
				}
			}
		}

		public string[] NewArtistsToSync
		{
			get
			{
				lock (this)
				{
					return _newArtistsToSync;
				}
			}
			set
			{
				lock (this)
				{
					// Compares references only, so the migrated older array counts as a change and
					// is written under the newer key.
					if (_newArtistsToSync != value)
					{
						_newArtistsToSync = value;
						_xmlHelper.PutSetting(NEW_ARTISTS_TO_SYNC_PATH, _newArtistsToSync);
					}
				}
			}
		}

		/// <summary>
		/// Used for migration only
		/// </summary>
		public string[] AlbumsToSync2
		{
			get
			{
				lock (this)
				{
					return _albumsToSync;
				}
			}
			set
			{
				lock (this)
				{
					if (_albumsToSync != value)
					{
						_albumsToSync = value;
						_xmlHelper.PutSetting(ALBUMS_TO_SYNC_PATH, _albumsToSync);
					}
				}
			}
		}

		public string[] NewAlbumsToSync
		{
			get
			{
				lock (this)
				{
					return _newAlbumsToSync;
				}
			}
			set
			{
				lock (this)
				{
					if (_newAlbumsToSync != value)
					{
						_newAlbumsToSync = value;
						_xmlHelper.PutSetting(NEW_ALBUMS_TO_SYNC_PATH, _newAlbumsToSync);
					}
				}
			}
		}

		/// <summary>
		/// Used for migration only
		/// </summary>
		public string[] GenresToSync2
		{
			get
			{
				lock (this)
				{
					return _genresToSync;
				}
			}
			set
			{
				lock (this)
				{
					if (_genresToSync != value)
					{
						_genresToSync = value;
						_xmlHelper.PutSetting(GENRES_TO_SYNC_PATH, _genresToSync);
					}
				}
			}
		}

		public string[] NewGenresToSync
		{
			get
			{
				lock (this)
				{
					return _newGenresToSync;
				}
			}
			set
			{
				lock (this)
				{
					if (_newGenresToSync != value)
					{
						_newGenresToSync = value;
						_xmlHelper.PutSetting(NEW_GENRES_TO_SYNC_PATH, _newGenresToSync);
					}
				}
			}
		}

		/// <summary>
		/// Used for migration only
		/// </summary>
		public string[] PodcastsToSync2
		{
			get
			{
				lock (this)
				{
					return _podcastsToSync;
				}
			}
			set
			{
				lock (this)
				{
					if (_podcastsToSync != value)
					{
						_podcastsToSync = value;
						_xmlHelper.PutSetting(PODCASTS_TO_SYNC_PATH, _podcastsToSync);
					}
				}
			}
		}

		public string[] NewPodcastsToSync
		{
			get
			{
				lock (this)
				{
					return _newPodcastsToSync;
				}
			}
			set
			{
				lock (this)
				{
					if (_newPodcastsToSync != value)
					{
						_newPodcastsToSync = value;
						_xmlHelper.PutSetting(NEW_PODCASTS_TO_SYNC_PATH, _newPodcastsToSync);
					}
				}
			}
		}

		public int PodcastsNum
		{
			get
			{
				lock (this)
				{
					return _podcastsNum;
				}
			}
			set
			{
				lock (this)
				{
					if (_podcastsNum != value)
					{
						_podcastsNum = value;
						_xmlHelper.PutSetting(PODCASTS_NUM_PATH, _podcastsNum);
					}
				}
			}
		}

		public PodcastsDateSelector PodcastsDate
		{
			get
			{
				lock (this)
				{
					return _podcastsDate;
				}
			}
			set
			{
				lock (this)
				{
					if (_podcastsDate != value)
					{
						_podcastsDate = value;
						// Stored as the member name so that the constructor's Enum.Parse can read
						// it back; PodcastsPlayed is stored the same way.
						_xmlHelper.PutSetting(PODCASTS_DATE_PATH, _podcastsDate.ToString());
					}
				}
			}
		}

		public PodcastsPlayedSelector PodcastsPlayed
		{
			get
			{
				lock (this)
				{
					return _podcastsPlayed;
				}
			}
			set
			{
				lock (this)
				{
					if (_podcastsPlayed != value)
					{
						_podcastsPlayed = value;
						_xmlHelper.PutSetting(PODCASTS_PLAYED_PATH, _podcastsPlayed.ToString());
					}
				}
			}
		}

		public bool ShouldUpload
		{
			get
			{
				lock (this)
				{
					return _shouldUpload;
				}
			}
			set
			{
				lock (this)
				{
					if (_shouldUpload != value)
					{
						_shouldUpload = value;
						_xmlHelper.PutSetting(SHOULD_UPLOAD, _shouldUpload);
					}
				}
			}
		}

		public bool RemoveMusic
		{
			get
			{
				lock (this)
				{
					return _removeMusic;
				}
			}
			set
			{
				lock (this)
				{
					if (_removeMusic != value)
					{
						_removeMusic = value;
						_xmlHelper.PutSetting(REMOVE_MUSIC_PATH, _removeMusic);
					}
				}
			}
		}

		public int DriveID
		{
			get
			{
				lock (this)
				{
					return _id;
				}
			}
			set
			{
				lock (this)
				{
					// Like MusicFolderName, a changed id marks the settings altered so that the
					// next save pushes the file.
					if (_id != value)
					{
						_altered = true;
						_id = value;
						_xmlHelper.PutSetting(DRIVE_ID, _id);
					}
				}
			}
		}

		#endregion

		#region Save Functions

		/// <summary>
		/// Saves the settings to the  phone via the storage
		/// </summary>
		/// <param name="storage">The storage to use - to get the phone</param>
		public void saveSettings(iDeviceStorage storage, string localPath)
		{
			// The push and clearing of _altered happen under the same lock as the setters, so a
			// change made during a save is not lost.
			lock (this)
			{
				// Only MusicFolderName and DriveID set _altered, so changes made only through the
				// other setters do not trigger a push here.
				if (_altered)
				{
					Logger.Log("Saving Settings");
					// _altered is cleared only when the push succeeded, so a failed push is tried
					// again on the next save.
					if (storage.push(localPath, SETTINGS_PHONE_PATH, true) == (int)tStorageReturnValues.success)
					{
						_altered = false;
					}
				}
			}

		}
		#endregion





	}


}
