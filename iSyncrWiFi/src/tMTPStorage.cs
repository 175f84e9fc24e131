/*
 * Implements device storage over MTP by wrapping a primary tWMDM device and a list of reference
 * devices that existence checks, deletes and pulls can fall back to. Paths bound for the device
 * are normalized by _ensureString so that they start with one forward slash and have no trailing
 * slash. Delete, pull, hasChildren and most pushes start an OperationTimer sized from the file
 * length and stop it in a finally block. The UI gets a long-operation status message only when a
 * call runs past its time allowance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;

using n_iSyncrLib;


namespace iSyncrWiFi
{
	internal class tMTPStorage:n_iSyncrLib.iObserver, iDeviceStorage
	{
		/// <summary>
		/// Device that receives all pushes and moves and answers the public size and space queries.
		/// The reference devices are consulted only when checkOthers is true.
		/// </summary>
		private tWMDM _mtpInterface;
		private iUI _ui;
		private List<tWMDM> _referenceDevices = new List<tWMDM>();
		private OperationTimer _opTimer;

		public tMTPStorage(tWMDMDevice d, List<tWMDMDevice> referenceDevices, iUI ui)
		{
			_mtpInterface = new tWMDM(d);
			foreach (tWMDMDevice devices in referenceDevices)
			{
				_referenceDevices.Add(new tWMDM(devices));
			}
			_ui = ui;
			_opTimer = new OperationTimer(ui);
		}

		#region iDeviceStorage Members

		public bool delete(string filePath)
		{
			return delete(filePath, false);

		}

		/// <summary>
		/// When checkOthers is true and the primary lacks the file, the delete goes to the first
		/// reference device that has it. The size used for the timer allowance is read from that
		/// same device. Returns false without deleting anything when no device has the path.
		/// </summary>
		public bool delete(string filePath, bool checkOthers)
		{
			filePath = _ensureString(filePath);
			bool b = false;
			if (exists(filePath, checkOthers))
			{
				tWMDM wmdm = _mtpInterface;
				if (!_mtpInterface.Exists(filePath))
				{
					if (checkOthers)
					{
						foreach (tWMDM devices in _referenceDevices)
						{
							if (devices.Exists(filePath))
							{
								wmdm = devices;
								break;
							}
						}
					}
				}
				long size = (long)wmdm.Size(filePath);
				_opTimer.Start(size);
				try
				{
					b = wmdm.Delete(filePath);
				}
				finally
				{
					_opTimer.Stop();
				}

			}
			return b;
		}
		public bool hasChildren(string path)
		{
			path = _ensureString(path);
			exists(path);
			bool b = false;
			// A zero size gives the timer its minimum allowance of one minute.
			_opTimer.Start(0);
			try
			{
				b = _mtpInterface.HasChildren(path);
			}
			finally
			{
				_opTimer.Stop();
			}
			return b;
		}
		public int push(string fromPath, string toPath, bool overwrite)
		{
			toPath = _ensureString(toPath);
			// Any source path ending in "m3u" skips the rename logic and the timer and is pushed
			// straight through.
			bool m3u = fromPath.EndsWith("m3u");
			int result = (int)tEnums.WMDM_CAUTION_WRITE_STATUS_MASK;
			// The non-short-circuit & means exists is called even when overwrite is false. An
			// existing target is deleted first only when overwrite is true.
			if (exists(toPath) & overwrite)
			{
				delete(toPath);
			}
			if (!m3u)
			{
				// The local name is taken after the last backslash and the device name after the
				// last slash. Equals is case-sensitive, so "Song.mp3" and "song.mp3" take the
				// rename branch.
				string filename = fromPath.Substring(fromPath.LastIndexOf("\\") + 1);
				string toFilename = toPath.Substring(toPath.LastIndexOf("/") + 1);
				if (!filename.Equals(toFilename))
				{
					try
					{
						// The local file is renamed in place to the device file name so the device
						// receives that name, and the inner finally renames it back even if the
						// push throws. Example: C:\Music\01.mp3 pushed to /syncr/Song.mp3 becomes
						// C:\Music\Song.mp3 for the duration of the push.
						string newPath = fromPath.Substring(0, fromPath.LastIndexOf("\\")) + "\\" + toFilename;
						File.Move(fromPath, newPath);
						try
						{
							long size = (new FileInfo(newPath)).Length;
							_opTimer.Start(size);
							result = (int)tEnums.WMDM_CAUTION_WRITE_STATUS_MASK;
							try
							{
								result = _mtpInterface.Push(newPath, toPath, overwrite);
							}
							finally
							{
								_opTimer.Stop();
							}
						}
						finally
						{
							//move filename back
							File.Move(newPath, fromPath);
						}
					}
					catch (Exception)
					{
						//try the tmp folder instead
						result = (int)tEnums.WMDM_CAUTION_WRITE_STATUS_MASK;
						// Runs when the rename or the push above throws. The file is copied into
						// the temporary folder under the device name, the copy is pushed using the
						// original file's size, and then the copy is deleted. Any failure here
						// leaves result at the caution value.
						try
						{
							string newPath = DRAVONOSettings.TMP_FOLDER + "\\" + toFilename;

							File.Copy(fromPath, newPath, true);
							long size = (new FileInfo(fromPath)).Length;
							_opTimer.Start(size);
							result = (int)tEnums.WMDM_CAUTION_WRITE_STATUS_MASK;
							try
							{
								result = _mtpInterface.Push(newPath, toPath, overwrite);
							}
							finally
							{
								_opTimer.Stop();
							}
							File.Delete(newPath);
						}
						catch (Exception)
						{
							result = (int)tEnums.WMDM_CAUTION_WRITE_STATUS_MASK;
						}
					}
				}
				else
				{
					// The names already match, so the local file is pushed as it is.
					long size = (new FileInfo(fromPath)).Length;
					_opTimer.Start(size);
					result = (int)tEnums.WMDM_CAUTION_WRITE_STATUS_MASK;
					try
					{
						result = _mtpInterface.Push(fromPath, toPath, overwrite);
					}
					finally
					{
						_opTimer.Stop();
					}
				}
			}
			else
			{
				result = _mtpInterface.Push(fromPath, toPath, overwrite);
			}

			return result;

		}
		public int pull(string fromPath, string toPath, bool overwrite)
		{

			return pull(fromPath, toPath, overwrite, false);

		}

		/// <summary>
		/// Chooses the source device the same way delete does. The local folder of toPath is
		/// created first, along with any missing parent folders; if it still does not exist, the
		/// call returns WMDM_FILE_EXISTS_IN_FOLDER without reading from the device.
		/// </summary>
		public int pull(string fromPath, string toPath, bool overwrite, bool checkOthers)
		{
			fromPath = _ensureString(fromPath);
			tWMDM wmdm = _mtpInterface;
			if (!_mtpInterface.Exists(fromPath))
			{
				if (checkOthers)
				{
					foreach (tWMDM devices in _referenceDevices)
					{
						if (devices.Exists(fromPath))
						{
							wmdm = devices;
							break;
						}
					}
				}
			}

			int result = (int)tEnums.WMDM_CAUTION_WRITE_STATUS_MASK;
			var dir = Directory.CreateDirectory(Path.GetDirectoryName(toPath));

			if (dir != null && dir.Exists)
			{
				exists(fromPath, checkOthers);
				// The timer allowance uses the size on the device being read from, which may be a
				// reference device rather than the primary.
				long size = (long)wmdm.Size(fromPath);
				_opTimer.Start(size);
				try
				{
					result = wmdm.Pull(fromPath, toPath, overwrite);
				}
				finally
				{
					_opTimer.Stop();
				}
			}
			else
			{
				result = (int)tEnums.WMDM_FILE_EXISTS_IN_FOLDER;
			}
			return result;
		}


		public bool move(string fromPath, string toPath)
		{
			return _mtpInterface.Move(_ensureString(fromPath), _ensureString(toPath));
		}
		public bool exists(string path)
		{
			return exists(path, false);
		}

		public bool exists(string path, bool checkOthers)
		{
			// Each device is queried with the normalized path, and the loop stops at the first
			// reference device that has it.
			bool b = _mtpInterface.Exists(_ensureString(path));
			if (!b & checkOthers)
			{
				foreach (tWMDM devices in _referenceDevices)
				{
					if (devices.Exists(_ensureString(path)))
					{
						b = true;
						break;
					}
				}
			}
			return b;
		}

		public DateTime lastModified(string path)
		{
			// Returns the current UTC time for any path; the device is not queried.
			return DateTime.UtcNow;
		}
		public ulong size(string path)
		{
			return _mtpInterface.Size(_ensureString(path));
		}
		public ulong freeSpace()
		{
			return _mtpInterface.FreeSpace();
		}
		public ulong totalSpace()
		{
			return _mtpInterface.TotalSpace();
		}
		public void enumerateFolder(string folderPath, iObserver observer)
		{
			// folderPath is passed as given, not through _ensureString, here and in cleanFolder.
			_mtpInterface.EnumerateFolder(folderPath, observer);
		}
		public void cleanFolder(string folderPath, Dictionary<string, string> pathsToKeep, iObserver observer)
		{
			_mtpInterface.CleanFolder(folderPath, pathsToKeep, observer);
		}
		public void Dispose()
		{
			_mtpInterface.Dispose();
		}

		public bool hasAlbumArt(string path)
		{
			return _mtpInterface.HasAlbumArt(_ensureString(path));
		}

		#endregion

		#region ==========private functions

		/// <summary>
		/// Makes a path forward slash, and starts with one, is not case sensative. 
		/// </summary>
		/// <param name="path">The path</param>
		/// <returns></returns>
		private string _ensureString(string path)
		{
			// A null path is returned unchanged. Example: "music//a/" becomes "/music//a/", then
			// "/music/a/", then "/music/a". A lone "/" keeps its slash because of the length
			// check, and letter case is never changed.
			if (path != null)
			{
				if (!path.StartsWith("/"))
				{
					path = "/" + path;
				}
				path = path.Replace(@"//", @"/"); //in case another double forward slash snuck in
				if (path.Length > 1 && path.EndsWith("/"))
				{
					path = path.Remove(path.Length - 1); //no trailing forward slash
				}
			}
			return path;
		}
		#endregion

		#region ==========OperationTimer
		/// <summary>
		/// Watchdog for one device operation at a time. Start sets a time allowance from the byte
		/// count and enables the timer, and Stop disables it. If the allowance runs out first, one
		/// status message is shown.
		/// </summary>
		private class OperationTimer
		{
			private iUI _ui;
			private System.Timers.Timer _timer;

			/// <summary>
			/// Initializes the OperationTimer.
			/// </summary>
			/// <param name="ui">The UI to use</param>
			public OperationTimer(iUI ui)
			{
				_ui = ui;
				_timer = new Timer();
				_timer.Elapsed += new ElapsedEventHandler(ElapsedEventHandler);
			}

			/// <summary>
			/// Starts the timer
			/// </summary>
			/// <param name="size">The size of the file being operated ond</param>
			public void Start(long size)
			{
				// Uses integer division by 100,000 bytes. For example, 5,000,000 bytes gives 50,
				// so the interval is 50 × 1000 + 60000 = 110,000 ms. Any size under 100,000 bytes
				// gets exactly 60,000 ms.
				long sizeMegs = size / (1000 * 100); //1/10 of a megabyte 
				_timer.Interval = (sizeMegs) * 1000 + 60000; //a second per tenth of a meg, and a minute leeway
				_timer.Enabled = true;
			}

			/// <summary>
			/// Stops the timer
			/// </summary>
			public void Stop()
			{
				_timer.Enabled = false;
			}

			/// <summary>
			/// Event handler for when the timer elpases
			/// Sends a message to the UI about the long operation
			/// </summary>
			/// <param name="sender">Passed in by underlying infrastructure</param>
			/// <param name="e">Passed in by underlying infrastructure</param>
			private void ElapsedEventHandler(Object sender, ElapsedEventArgs e)
			{
				// Stopping first keeps the auto-resetting timer from firing again for the same
				// operation; the operation itself keeps running. Elapsed is raised on a
				// thread-pool thread, so sendToStatusScreen is called off the UI thread.
				Stop();
				if (_ui != null)
				{
					_ui.sendToStatusScreen(MyStrings.genString(tLocString.LongOperation));
				}
			}

		}
		#endregion
	}
}
