using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using n_iSyncrLib;

namespace iSyncrWiFi
{
	/// <summary>
	/// Does the USB work for USBCore on its own thread: every call becomes a tFunctionMessage in a
	/// BlockingQueue, and the results go to the iUI and the iDeviceEventMonitor.
	/// </summary>
	internal class USBWorker
	{
		private readonly BlockingQueue _queue = new BlockingQueue();
		private readonly Thread _thread;
		private tWMDMDeviceManager _manager;
		private iUI _ui;
		private iDeviceEventMonitor _monitor;
		private iDeviceStorage _storage;
		private USBSettings _settings;
		private string _deviceName;
		private string _settingsPath;

		public bool resetFinished = true;

		public USBWorker()
		{
			_thread = new Thread(_run);
			_thread.IsBackground = true;
			_thread.Start();
		}

		public void Reset()
		{
			resetFinished = false;
			_queue.EnqueueNotify(tFunctionMessage.getResetMessage());
		}

		public bool wmdmExists()
		{
			return _manager != null && _manager.GetDevices().Count > 0;
		}

		public void refreshDevices()
		{
			_queue.EnqueueNotify(tFunctionMessage.getLoadToolstripMessage());
		}

		public void setEventMonitor(iDeviceEventMonitor monitor)
		{
			_monitor = monitor;
		}

		public void setUI(iUI ui)
		{
			_ui = ui;
		}

		/// <summary>
		/// Null until a device was opened.
		/// </summary>
		public USBSettings getUSBSettings()
		{
			return _settings;
		}

		public void init(string deviceName, iUI ui)
		{
			_queue.EnqueueNotify(tFunctionMessage.getInitMessage(deviceName, ui));
		}

		public void updateDiskSize(string deviceName, iUI ui)
		{
			_queue.EnqueueNotify(tFunctionMessage.getUpdateDiskSizeMessage(deviceName, ui));
		}

		public void finishedLoadingForm(string deviceName, iUI ui)
		{
			_queue.EnqueueNotify(tFunctionMessage.finishedLoadingFormMessage(deviceName, ui));
		}

		public void syncPlaylists(string deviceName, iUI ui)
		{
			_queue.EnqueueNotify(tFunctionMessage.getSyncPlaylistsMessage(deviceName, ui));
		}

		public void SaveSettings(string deviceName, iUI ui)
		{
			_queue.EnqueueNotify(tFunctionMessage.getSaveSettingsMessage(deviceName, ui));
		}

		public void Destroy()
		{
			_queue.EnqueueNotify(tFunctionMessage.getDestroyMessage());
		}

		private void _run()
		{
			try
			{
				_manager = new tWMDMDeviceManager();
				// A device that arrives is named in the message; one that leaves is not.
				_manager.DeviceConnected += (sender, e) => _queue.EnqueueNotify(new tFunctionMessage { message = tFunctionMessage.LOAD_TOOLSTRIP, deviceName = (string)sender });
				_manager.DeviceDisconnected += (sender, e) => refreshDevices();
			}
			catch (Exception e)
			{
				Logger.Log("No device manager: " + e.Message);
			}

			while (true)
			{
				tFunctionMessage message = (tFunctionMessage)_queue.DequeueBlocking();
				try
				{
					switch (message.message)
					{
						case tFunctionMessage.INITIALIZE:
							_init(message.deviceName, message.ui);
							break;
						case tFunctionMessage.UPDATE_DISK_SIZE:
							_updateDiskSize(message.ui);
							break;
						case tFunctionMessage.FINISHED_LOADING_FORM:
							_finishedLoadingForm(message.ui);
							break;
						case tFunctionMessage.SYNC_PLAYLISTS:
							if (_storage != null && _settings != null)
							{
								new USB.USBSyncer(_storage, _settings, message.ui, _settingsPath).Sync();
								_updateDiskSize(message.ui);
							}
							break;
						case tFunctionMessage.SAVE_SETTINGS:
							if (_storage != null && _settings != null)
							{
								_settings.saveSettings(_storage, _settingsPath);
							}
							break;
						case tFunctionMessage.LOAD_TOOLSTRIP:
							_loadDevices(message.deviceName);
							break;
						case tFunctionMessage.RESET:
							_closeStorage();
							resetFinished = true;
							break;
						case tFunctionMessage.DESTROY:
							_closeStorage();
							if (_manager != null)
							{
								_manager.Dispose();
								_manager = null;
							}
							return;
					}
				}
				catch (Exception e)
				{
					Logger.Log(e);
				}
			}
		}

		private List<USBDeviceInfo> _devices()
		{
			List<USBDeviceInfo> devices = new List<USBDeviceInfo>();
			if (_manager != null)
			{
				foreach (tWMDMDevice device in _manager.GetDevices())
				{
					devices.Add(new USBDeviceInfo(device.Name, StorageType.MTP, (long)device.TotalSpace()));
				}
			}

			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				if (drive.IsReady && drive.DriveType == DriveType.Removable && drive.TotalSize > tFileStorage.C_MIN_DRIVE_SIZE)
				{
					devices.Add(new USBDeviceInfo(drive.RootDirectory.FullName, StorageType.MassStorage, drive.TotalSize));
				}
			}

			return devices;
		}

		/// <summary>
		/// Closes the open device once it is no longer connected, lists the devices to the monitor;
		/// the one that arrived, or the only one, is reported as connected unless a sync is running.
		/// </summary>
		private void _loadDevices(string arrived)
		{
			if (_monitor == null)
			{
				return;
			}

			List<USBDeviceInfo> devices = _devices();
			if (_storage != null && !devices.Exists(d => d.Name == _deviceName))
			{
				Logger.Log("Closing the device that left: " + _deviceName);
				_closeStorage();
			}
			_monitor.USBDevicesChanged(devices.ToArray());
			USBDeviceInfo connected = devices.Count == 1 ? devices[0] : null;
			if (arrived != null)
			{
				connected = devices.Find(d => d.Name == arrived);
			}

			if (connected != null && !_monitor.isSyncRunning())
			{
				_monitor.USBDeviceConnected(connected);
			}
		}

		private void _closeStorage()
		{
			if (_storage != null)
			{
				_storage.Dispose();
				_storage = null;
			}

			_settings = null;
		}

		/// <summary>
		/// Opens the device, reads its settings file and reports them and the disk size.
		/// </summary>
		private void _init(string deviceName, iUI ui)
		{
			_closeStorage();
			List<tWMDMDevice> mtp = _manager != null ? _manager.GetDevices() : new List<tWMDMDevice>();
			tWMDMDevice device = mtp.Find(d => d.Name == deviceName);
			if (device != null)
			{
				mtp.Remove(device);
				_storage = new tMTPStorage(device, mtp, ui);
			}
			else if (deviceName != null && Directory.Exists(deviceName))
			{
				_storage = new tFileStorage(deviceName);
			}
			else
			{
				Logger.Log("No such device: " + deviceName);
				return;
			}

			// Each device keeps its settings file here between sessions, since saveSettings pushes
			// only some changes to the device; the device's own file is read when there is none.
			_deviceName = deviceName;
			_settingsPath = DRAVONOSettings.TMP_FOLDER + "\\" + Utilities.CleanseForFileSystem(deviceName) + " settings.xml";
			Directory.CreateDirectory(DRAVONOSettings.TMP_FOLDER);
			if (!File.Exists(_settingsPath))
			{
				_storage.pull(USBSettings.SETTINGS_PHONE_PATH, _settingsPath, true);
			}
			_settings = new USBSettings(_settingsPath);
			if (ui != null)
			{
				ui.settingsReady();
			}

			_updateDiskSize(ui);
		}

		private void _updateDiskSize(iUI ui)
		{
			if (_storage == null || ui == null)
			{
				return;
			}

			ui.startUpdatingDiskSize();
			ulong free = _storage.freeSpace();
			ulong total = _storage.totalSpace();
			ui.updateFreeSpace(free / (1024.0 * 1024.0 * 1024.0));
			ui.updatePercentComplete(total == 0 ? 0 : (total - free) * 100.0 / total);
			ui.finishedUpdatingDiskSize();
		}

		/// <summary>
		/// Shows the library's lists; the artist, album, genre and podcast lists only when the
		/// library XML could be parsed.
		/// </summary>
		private void _finishedLoadingForm(iUI ui)
		{
			if (ui == null)
			{
				return;
			}

			TuneHelper.Open();
			try
			{
				Abstract_iTunes tunes = new Abstract_iTunes(TuneHelper.GetXMLPathg());
				ui.populatePlaylists(tunes.getPlaylists(true));
				if (tunes.XML)
				{
					ui.populateArtists(tunes.getArtists());
					ui.populateAlbums(tunes.getAlbums());
					ui.populateGenres(tunes.getGenres());
					ui.populatePodcasts(tunes.getPodcasts());
				}
				else
				{
					ui.disableExtraTabs();
				}
			}
			finally
			{
				TuneHelper.Release();
			}
		}
	}
}
