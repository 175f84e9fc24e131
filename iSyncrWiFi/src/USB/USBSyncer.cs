/*
 * Sync reads the iTunes library, builds one song list for each selected playlist, artist, album,
 * genre and podcast, trims each list to the trial cap and hands the lists one at a time to
 * _syncList. _syncList pushes the songs that need copying and their art, writes a .m3u and records
 * ratings. Every device path written or kept goes into _keep, which _remove later compares against
 * the folders those paths start in, so removal must follow all lists. Counters filled along the
 * way feed the closing summary, and TuneHelper is opened first and released in a finally block.
 */
using n_iSyncrLib;
using iTunesLib;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace iSyncrWiFi.USB
{
	/// <summary>
	/// One sync of the chosen lists to the open device: songs, album art, one .m3u a list and the
	/// ratings file; then, as the settings say, removal of what no list holds and the upload of
	/// the phone's files back into the library.
	/// </summary>
	internal class USBSyncer
	{
		private readonly iDeviceStorage _storage;
		private readonly USBSettings _settings;
		private readonly iUI _ui;
		private readonly string _settingsPath;
		/// <summary>
		/// Paths to keep, keyed by lower-cased path with the original as value, so the same path in
		/// any case is one entry; filled by _syncList and _syncArt, read by _remove.
		/// </summary>
		private readonly Dictionary<string, string> _keep = new Dictionary<string, string>();
		/// <summary>
		/// Shared by every needsToBeCopied call across all lists of one sync.
		/// </summary>
		private readonly Dictionary<string, JFileInfo> _noFileMap = new Dictionary<string, JFileInfo>();
		/// <summary>
		/// Totals for the whole run; _failed counts both failed pushes and failed uploads.
		/// </summary>
		private int _added, _already, _failed, _errors, _deleted;

		public USBSyncer(iDeviceStorage storage, USBSettings settings, iUI ui, string settingsPath)
		{
			_storage = storage;
			_settings = settings;
			_ui = ui;
			_settingsPath = settingsPath;
		}

		/// <summary>
		/// Every message is logged; it also reaches the status screen only when a UI was supplied.
		/// </summary>
		private void _status(string text)
		{
			Logger.Log(text);
			if (_ui != null)
			{
				_ui.sendToStatusScreen(text + "\r\n");
			}
		}

		/// <summary>
		/// Reports each removed file and counts it.
		/// </summary>
		private class Remover : iObserver
		{
			private readonly USBSyncer _owner;
			/// <summary>
			/// Keyed by the item itself through the given comparer, so items that comparer treats
			/// as equal count once in _deleted.
			/// </summary>
			public readonly Dictionary<DeleteItem, DeleteItem> Removed = new Dictionary<DeleteItem, DeleteItem>(new DeletemItemComparar());

			public Remover(USBSyncer owner)
			{
				_owner = owner;
			}

			public override bool pathFound(string path, ulong size)
			{
				DeleteItem item = new DeleteItem(path, (long)size);
				Removed[item] = item;
				_owner._status(string.Format(MyStrings.genString(tLocString.DeletedString), path));
				return true;
			}
		}

		/// <summary>
		/// Collects the files found in the phone's upload folder.
		/// </summary>
		private class Finder : iObserver
		{
			public readonly List<string> Paths = new List<string>();

			public override bool pathFound(string path, ulong size)
			{
				Paths.Add(path);
				return true;
			}
		}

		public void Sync()
		{
			_status(MyStrings.genString(tLocString.ScanningiTunes));
			TuneHelper.Open();
			try
			{
				// The song lists below are read through this object built from the library XML
				// path.
				Abstract_iTunes tunes = new Abstract_iTunes(TuneHelper.GetXMLPathg());
				var lists = new List<KeyValuePair<string, List<SongInfo>>>();
				foreach (iTunesPlaylist playlist in _settings.NewNewPlaylistsToSync)
				{
					lists.Add(new KeyValuePair<string, List<SongInfo>>(playlist.name, tunes.getSongsInPlaylist(playlist)));
				}
				foreach (string artist in _settings.NewArtistsToSync)
				{
					lists.Add(new KeyValuePair<string, List<SongInfo>>(artist, tunes.getSongsForArtist(artist)));
				}
				foreach (string album in _settings.NewAlbumsToSync)
				{
					lists.Add(new KeyValuePair<string, List<SongInfo>>(album, tunes.getSongsForAlbum(album)));
				}
				foreach (string genre in _settings.NewGenresToSync)
				{
					lists.Add(new KeyValuePair<string, List<SongInfo>>(genre, tunes.getSongsForGenre(genre)));
				}
				foreach (string podcast in _settings.NewPodcastsToSync)
				{
					lists.Add(new KeyValuePair<string, List<SongInfo>>(podcast, tunes.getTracksForPodcast(podcast, _settings)));
				}

				// With nothing selected it returns before any copy, and the finally block still
				// releases TuneHelper.
				if (lists.Count == 0)
				{
					_status(MyStrings.genString(tLocString.NoPlaylistsSelected));
					return;
				}

				_status(MyStrings.genString(tLocString.BeingFileCopyString));
				RatingStorage ratings = new RatingStorage(_storage);
				bool capped = false;
				// The total sums the capped sizes, so it matches the songs actually processed:
				// with a cap of 50 and lists of 80 and 20, total is 50 + 20 = 70.
				int total = lists.Sum(l => Math.Min(l.Value.Count, Utilities.MAXIMUM_FREE_SONGS));
				int done = 0;
				foreach (var list in lists)
				{
					// The trial copies at most MAXIMUM_FREE_SONGS songs of a list.
					List<SongInfo> songs = list.Value;
					if (songs.Count > Utilities.MAXIMUM_FREE_SONGS)
					{
						songs = songs.GetRange(0, Utilities.MAXIMUM_FREE_SONGS);
						capped = true;
					}

					_syncList(list.Key, songs, ratings, ref done, total);
				}

				// Saved once, after every list has added its ratings.
				ratings.save();

				// Runs only after all lists, so _keep already holds every path any list wrote.
				if (_settings.RemoveMusic)
				{
					_remove();
				}

				if (_settings.ShouldUpload)
				{
					_upload();
				}

				if (capped)
				{
					_status(MyStrings.genString(tLocString.LiteRestrictions));
				}

				_status(MyStrings.genString(tLocString.SyncStatus));
				_status(string.Format(MyStrings.genString(tLocString.SyncStatusFilesAdded), _added));
				_status(string.Format(MyStrings.genString(tLocString.SyncStatusAlreadyOnDevice), _already));
				_status(string.Format(MyStrings.genString(tLocString.SyncStatusDeleted), _deleted));
				if (_errors + _failed > 0)
				{
					_status(MyStrings.genString(tLocString.SyncStatusErrors));
					_status(string.Format(MyStrings.genString(tLocString.SyncStatusErrord), _errors));
					_status(string.Format(MyStrings.genString(tLocString.SyncStatusCopyFailed), _failed));
				}

				// Settings are written to the device at _settingsPath after the summary.
				_settings.saveSettings(_storage, _settingsPath);
				_status(MyStrings.genString(tLocString.FinishedSync));
			}
			finally
			{
				TuneHelper.Release();
			}
		}

		private void _syncList(string name, List<SongInfo> songs, RatingStorage ratings, ref int done, int total)
		{
			// The header is always the first line, even if no song is valid.
			List<string> m3u = new List<string> { MyStrings.M3UHeader };
			string m3uFolder = null;
			foreach (SongInfo song in songs)
			{
				TuneHelper.EnsureSongInfo(song);
				// An invalid song counts as an error and is skipped for copying, art, .m3u and
				// ratings, but still advances progress below.
				if (!song.isValidFile(_settings.SyncOnlyChecked))
				{
					_errors++;
				}
				else
				{
					string toPath = song.getToPath(_settings);
					string m3uPath = song.getM3UPath(_settings);
					// Recorded whether or not a copy is needed, so songs already on the device
					// survive removal.
					_keep[toPath.ToLower()] = toPath;
					if (song.needsToBeCopied(_storage, _noFileMap, _settings))
					{
						_status(string.Format(MyStrings.genString(tLocString.Copying), song.Name));
						// A push that returns 0 counts as added; any other result counts as
						// failed.
						if (_storage.push(song.FilePath, toPath, true) == 0)
						{
							_added++;
						}
						else
						{
							_failed++;
						}
					}
					else
					{
						_already++;
					}

					if (_settings.SyncAlbumArt && song.HasArt)
					{
						_syncArt(song);
					}

					// The .m3u goes into the folder its paths are relative to.
					if (m3uFolder == null && toPath.EndsWith(m3uPath))
					{
						m3uFolder = toPath.Substring(0, toPath.Length - m3uPath.Length);
					}

					m3u.Add(m3uPath);
					ratings.addRating(song);
				}

				done++;
				// done never exceeds total, so the percent stays between 0 and 100.
				if (_ui != null && total > 0)
				{
					_ui.updateProgressBar(done * 100 / total);
				}
			}

			// If no valid song's toPath ended in its m3uPath, no .m3u is written.
			if (m3uFolder != null)
			{
				// The list is written to a temporary file, pushed, recorded in _keep so removal
				// spares it, then deleted locally.
				string local = DRAVONOSettings.TMP_FOLDER + "\\" + Utilities.CleanseForFileSystem(name) + ".m3u";
				File.WriteAllLines(local, m3u);
				string devicePath = m3uFolder + "/" + Utilities.CleanseForFileSystem(name) + ".m3u";
				_storage.push(local, devicePath, true);
				_keep[devicePath.ToLower()] = devicePath;
				File.Delete(local);
			}
		}

		private void _syncArt(SongInfo song)
		{
			string artPath = song.getArtPath(_settings);
			// Kept even when the art is already present; it is pushed only when missing and a
			// local copy could be made.
			_keep[artPath.ToLower()] = artPath;
			if (!_storage.exists(artPath))
			{
				string local = TuneHelper.CopyAlbumArtToFileg(song, song.HighID, song.LowID);
				if (!string.IsNullOrEmpty(local))
				{
					_storage.push(local, artPath, true);
				}
			}
		}

		/// <summary>
		/// Removes from the folders the lists were copied to what no list holds.
		/// </summary>
		private void _remove()
		{
			_status(MyStrings.genString(tLocString.DeleteingFiles));
			Remover remover = new Remover(this);
			// Takes the first segment of each kept path, so "/Music/A/b.mp3" yields "/Music"; it
			// relies on each path starting with '/'. Duplicates are merged without regard to case.
			foreach (string folder in _keep.Values.Select(p => "/" + p.Split('/')[1]).Distinct(StringComparer.OrdinalIgnoreCase).ToList())
			{
				_storage.cleanFolder(folder, _keep, remover);
			}

			// The count comes from the Remover's dictionary, not from the number of cleanFolder
			// calls.
			_deleted += remover.Removed.Count;
		}

		/// <summary>
		/// Copies the files of the phone's upload folder into the library's upload playlist.
		/// </summary>
		private void _upload()
		{
			Finder finder = new Finder();
			_storage.enumerateFolder("/" + _settings.ClientDirectoryNameToUpload, finder);
			foreach (string path in finder.Paths)
			{
				// The local name is the text after the last '/' of the device path, placed in the
				// host upload folder.
				string local = Path.Combine(_settings.HostPathToUploadTo, path.Substring(path.LastIndexOf('/') + 1));
				_status(string.Format(MyStrings.genString(tLocString.Uploading), local));
				// Directory.CreateDirectory does nothing when the folder already exists.
				Directory.CreateDirectory(_settings.HostPathToUploadTo);
				// The file is added to the playlist only if pull returned 0; it is deleted from
				// the device only when both steps succeed and DeleteAfterUpload is set. Any
				// failure counts as failed.
				if (_storage.pull(path, local, true) == 0 && TuneHelper.AddAmazonMp3g(_settings.UploadToPlaylist, local))
				{
					if (_settings.DeleteAfterUpload)
					{
						_storage.delete(path);
					}
				}
				else
				{
					_failed++;
				}
			}
		}
	}
}
