/*
 * Builds the USB half of the window in code and ties it to USBCore. Choosing a device calls
 * setDeviceName and Init. The worker then answers through the iUI callbacks: settingsReady first,
 * then the populate calls, then the disk-size updates. Sync copies the controls into the device's
 * USBSettings before it calls SyncPlaylists. Each callback reaches the controls through _onUI.
 * _usbSettings stays null while no device is open, and _syncRunning blocks device changes and new
 * syncs until finishedUpdatingDiskSize clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Toolset.Controls;

namespace iSyncrWiFi
{
	/// <summary>
	/// The window's USB side: the device chooser, the five lists, the sync options and the Sync
	/// button. USBCore's worker reports here from its own thread.
	/// </summary>
	internal partial class MainForm : iUI, iDeviceEventMonitor
	{
		internal readonly ComboBox _deviceChooser = new ComboBox();
		internal readonly TabControl _tabs = new TabControl();
		internal readonly CustomDrawListBox _playlists = new CustomDrawListBox();
		internal readonly CustomDrawListBox _artists = new CustomDrawListBox();
		internal readonly CustomDrawListBox _albums = new CustomDrawListBox();
		internal readonly CustomDrawListBox _genres = new CustomDrawListBox();
		internal readonly CustomDrawListBox _podcasts = new CustomDrawListBox();
		internal readonly CheckBox _syncOnlyChecked = new CheckBox();
		internal readonly CheckBox _syncAlbumArt = new CheckBox();
		internal readonly CheckBox _removeMusic = new CheckBox();
		internal readonly TextBox _folderName = new TextBox();
		private readonly Label _folderWarning = new Label();
		internal readonly NumericUpDown _episodes = new NumericUpDown();
		internal readonly ComboBox _newestOldest = new ComboBox();
		internal readonly CheckBox _unplayed = new CheckBox();
		internal readonly CheckBox _shouldUpload = new CheckBox();
		internal readonly TextBox _uploadPath = new TextBox();
		internal readonly TextBox _uploadPlaylist = new TextBox();
		internal readonly CheckBox _deleteAfterUpload = new CheckBox();
		internal readonly Button _syncButton = new Button();
		private readonly Label _freeSpace = new Label();
		private readonly ProgressBar _capacity = new ProgressBar();
		private readonly ProgressBar _syncProgress = new ProgressBar();
		/// <summary>
		/// The object getUSBSettings returned. Sync writes into it, and the populate callbacks read
		/// earlier selections from it.
		/// </summary>
		internal USBSettings _usbSettings;
		/// <summary>
		/// Volatile because the worker thread reads it through isSyncRunning while the window
		/// thread sets it.
		/// </summary>
		private volatile bool _syncRunning;

		private void _buildUSBControls()
		{
			// Left edge of the right-hand column; the tab control fills 8 to 322 on the left.
			int x = 330;
			_add(new Label { Text = MyStrings.genString(tLocString.ChooseSyncDrive), AutoSize = true }, x, 52, 300, 18);
			_deviceChooser.DropDownStyle = ComboBoxStyle.DropDownList;
			// SelectionChangeCommitted fires only on a user choice, not when code sets
			// SelectedItem. Refilling the list therefore does not reopen a device.
			_deviceChooser.SelectionChangeCommitted += (s, e) => _openDevice(_deviceChooser.SelectedItem as string);
			_add(_deviceChooser, x, 72, 300, 24);

			// The two arrays are parallel: index i pairs a list with its tab title, so their order
			// must match.
			var lists = new[] { _playlists, _artists, _albums, _genres, _podcasts };
			var names = new[] { tLocString.Playlists, tLocString.Artists, tLocString.Albums, tLocString.Genres, tLocString.Podcasts };
			for (int i = 0; i < lists.Length; i++)
			{
				var page = new TabPage(MyStrings.genString(names[i]));
				// MultiSimple makes each click toggle an item, and the selected items are exactly
				// what Sync sends.
				lists[i].SelectionMode = SelectionMode.MultiSimple;
				lists[i].Dock = DockStyle.Fill;
				page.Controls.Add(lists[i]);
				_tabs.TabPages.Add(page);
			}
			_add(_tabs, 8, 52, 314, 330);

			_add(new Label { Text = MyStrings.genString(tLocString.SyncOptions), AutoSize = true }, x, 104, 300, 18);
			_add(_check(_syncOnlyChecked, tLocString.SyncOnlyChecked), x, 124, 300, 20);
			_add(_check(_syncAlbumArt, tLocString.SynciTunesAlbumArt), x, 146, 300, 20);
			_add(_check(_removeMusic, tLocString.RemoveMusicNotInThese), x, 168, 300, 20);
			_add(new Label { Text = MyStrings.genString(tLocString.FolderNameLabel) }, x, 192, 100, 20);
			_add(_folderName, x + 100, 190, 200, 22);
			_folderWarning.Text = MyStrings.genString(tLocString.ChangingFolderWarning);
			_folderWarning.Visible = false;
			// The warning shows only while a device is open and the text differs from the stored
			// MusicFolderName.
			_folderName.TextChanged += (s, e) => _folderWarning.Visible = _usbSettings != null && _folderName.Text != _usbSettings.MusicFolderName;
			_add(_folderWarning, x, 214, 300, 30);
			// _showUSBSettings clamps the stored count into this range: 0 becomes 1, and 5000
			// becomes 1000.
			_episodes.Minimum = 1;
			_episodes.Maximum = 1000;
			_add(_episodes, x, 248, 60, 22);
			_add(new Label { Text = MyStrings.genString(tLocString.Episodes) }, x + 62, 250, 60, 20);
			_newestOldest.DropDownStyle = ComboBoxStyle.DropDownList;
			// The order matters: index 0 is Oldest and index 1 is Newest, as Sync and
			// _showUSBSettings map them.
			_newestOldest.Items.AddRange(new object[] { MyStrings.genString(tLocString.Oldest), MyStrings.genString(tLocString.Newest) });
			_add(_newestOldest, x + 124, 248, 80, 22);
			_add(_check(_unplayed, tLocString.Unplayed), x + 208, 248, 92, 22);
			_add(_check(_shouldUpload, tLocString.UploadMP3s), x, 274, 300, 20);
			_add(new Label { Text = MyStrings.genString(tLocString.UploadPathLabel) }, x, 298, 100, 20);
			_add(_uploadPath, x + 100, 296, 200, 22);
			_add(new Label { Text = MyStrings.genString(tLocString.UploadPlaylistName) }, x, 322, 100, 20);
			_add(_uploadPlaylist, x + 100, 320, 200, 22);
			_add(_check(_deleteAfterUpload, tLocString.DeleteAfterUpload), x, 346, 300, 20);
			_syncButton.Text = MyStrings.genString(tLocString.Sync);
			// Stays off until populatePodcasts or disableExtraTabs reports that the lists are
			// loaded.
			_syncButton.Enabled = false;
			_syncButton.Click += (s, e) => Sync();
			_add(_syncButton, x + 200, 384, 100, 28);
			_add(new Label { Text = MyStrings.genString(tLocString.StorageCapacity) }, 8, 388, 110, 20);
			_add(_capacity, 120, 386, 120, 20);
			_add(_freeSpace, 246, 388, 84, 20);
			_add(_syncProgress, 8, 412, 622, 16);
		}

		/// <summary>
		/// Places the control in absolute pixels directly on the form, not inside a container.
		/// </summary>
		private void _add(Control control, int x, int y, int width, int height)
		{
			control.SetBounds(x, y, width, height);
			Controls.Add(control);
		}

		/// <summary>
		/// Returns the same box so it can be passed inline to _add.
		/// </summary>
		private static CheckBox _check(CheckBox box, tLocString text)
		{
			box.Text = MyStrings.genString(text);
			return box;
		}

		/// <summary>
		/// The UI and the event monitor are handed over before refreshDevices asks for the device
		/// list.
		/// </summary>
		private void _startUSB()
		{
			USBCore.Open();
			USBCore.SetUI(this);
			USBCore.setEventMonitor(this);
			USBCore.refreshDevices();
		}

		private void _openDevice(string name)
		{
			// Null means nothing is chosen. Changing the device during a sync is ignored.
			if (name == null || _syncRunning)
			{
				return;
			}
			_syncButton.Enabled = false;
			// Cleared so that Sync refuses, and the populate calls select nothing, until
			// settingsReady supplies the new device's settings.
			_usbSettings = null;
			USBCore.setDeviceName(name);
			USBCore.Init();
		}

		/// <summary>
		/// Stores the chosen lists and options in the device's settings and starts the sync.
		/// </summary>
		internal void Sync()
		{
			if (_usbSettings == null || _syncRunning)
			{
				return;
			}
			USBSettings settings = _usbSettings;
			// The current selections replace the previous ones in the settings object the worker
			// syncs from.
			settings.NewNewPlaylistsToSync = _playlists.SelectedItems.Cast<iTunesPlaylist>().ToArray();
			settings.NewArtistsToSync = _artists.SelectedItems.Cast<string>().ToArray();
			settings.NewAlbumsToSync = _albums.SelectedItems.Cast<string>().ToArray();
			settings.NewGenresToSync = _genres.SelectedItems.Cast<string>().ToArray();
			settings.NewPodcastsToSync = _podcasts.SelectedItems.Cast<string>().ToArray();
			settings.SyncOnlyChecked = _syncOnlyChecked.Checked;
			settings.SyncAlbumArt = _syncAlbumArt.Checked;
			settings.RemoveMusic = _removeMusic.Checked;
			settings.MusicFolderName = _folderName.Text;
			settings.PodcastsNum = (int)_episodes.Value;
			// Only index 1 means Newest; 0 or -1 (no choice) gives Oldest.
			settings.PodcastsDate = _newestOldest.SelectedIndex == 1 ? PodcastsDateSelector.Newest : PodcastsDateSelector.Oldest;
			settings.PodcastsPlayed = _unplayed.Checked ? PodcastsPlayedSelector.Unplayed : PodcastsPlayedSelector.All;
			settings.ShouldUpload = _shouldUpload.Checked;
			settings.HostPathToUploadTo = _uploadPath.Text;
			settings.UploadToPlaylist = _uploadPlaylist.Text;
			settings.DeleteAfterUpload = _deleteAfterUpload.Checked;
			_folderWarning.Visible = false;
			// Set before SyncPlaylists, so device events arriving during the sync already see it
			// and do not open another device.
			_syncRunning = true;
			_syncButton.Enabled = false;
			_syncProgress.Value = 0;
			USBCore.SyncPlaylists();
		}

		/// <summary>
		/// Runs the action on the window's thread.
		/// </summary>
		private void _onUI(Action action)
		{
			// A callback arriving after the window closed is dropped.
			if (IsDisposed)
			{
				return;
			}
			if (InvokeRequired)
			{
				// BeginInvoke queues the action without waiting, so the worker thread never blocks
				// on the window. Values inside the action, such as _usbSettings, are read only
				// when it runs.
				BeginInvoke(action);
			}
			else
			{
				action();
			}
		}

		/// <summary>
		/// Rebuilds the list and reselects each item that Contains finds among the earlier
		/// selections, using the default equality. BeginUpdate and EndUpdate keep it from
		/// repainting once per item.
		/// </summary>
		private static void _fill(ListBox box, IEnumerable<object> items, IEnumerable<object> selected)
		{
			box.BeginUpdate();
			box.Items.Clear();
			foreach (object item in items)
			{
				int index = box.Items.Add(item);
				if (selected.Contains(item))
				{
					box.SetSelected(index, true);
				}
			}
			box.EndUpdate();
		}

		#region iUI

		public void populatePlaylists(iTunesPlaylist[] playlistNames)
		{
			// Playlists are matched against the iTunesPlaylist objects stored by the last Sync.
			// With no settings, nothing is selected.
			_onUI(() => _fill(_playlists, playlistNames, _usbSettings == null ? new object[0] : _usbSettings.NewNewPlaylistsToSync));
		}

		public void populateArtists(List<string> artists)
		{
			_onUI(() => _fill(_artists, artists, _usbSettings == null ? new string[0] : _usbSettings.NewArtistsToSync));
		}

		public void populateAlbums(List<string> albums)
		{
			_onUI(() => _fill(_albums, albums, _usbSettings == null ? new string[0] : _usbSettings.NewAlbumsToSync));
		}

		public void populateGenres(List<string> genres)
		{
			_onUI(() => _fill(_genres, genres, _usbSettings == null ? new string[0] : _usbSettings.NewGenresToSync));
		}

		public void populatePodcasts(List<string> podcasts)
		{
			_onUI(() =>
			{
				_fill(_podcasts, podcasts, _usbSettings == null ? new string[0] : _usbSettings.NewPodcastsToSync);
				// Podcasts are the last list the worker sends, so the Sync button comes on only
				// once every list is filled.
				_syncButton.Enabled = true;
			});
		}

		/// <summary>
		/// Used when only playlists are available: the other four lists are emptied and disabled,
		/// and syncing is still allowed.
		/// </summary>
		public void disableExtraTabs()
		{
			_onUI(() =>
			{
				foreach (ListBox box in new[] { _artists, _albums, _genres, _podcasts })
				{
					box.Items.Clear();
					box.Enabled = false;
				}
				_syncButton.Enabled = true;
			});
		}

		public void updateProgressBar(int percent)
		{
			// The value is clamped because ProgressBar.Value throws outside 0 to 100. For example,
			// 120 becomes 100.
			_onUI(() => _syncProgress.Value = Math.Max(0, Math.Min(100, percent)));
		}

		public void updateFreeSpace(double freeSpace)
		{
			// The worker sends free space in GiB, and the localized format string places it as
			// {0}.
			_onUI(() => _freeSpace.Text = string.Format(MyStrings.genString(tLocString.FreeSpace), freeSpace));
		}

		public void updatePercentComplete(double percentComplete)
		{
			// Used percentage of capacity, truncated: 73.9 shows as 73.
			_onUI(() => _capacity.Value = (int)Math.Max(0, Math.Min(100, percentComplete)));
		}

		public void sendToStatusScreen(string s)
		{
			// Appends the text as given; no line break is added.
			_onUI(() => _statusBox.AppendText(s));
		}

		public void startUpdatingDiskSize()
		{
			_onUI(() => _freeSpace.Text = MyStrings.genString(tLocString.Working));
		}

		/// <summary>
		/// Comes last after a sync too, so it also ends the sync.
		/// </summary>
		public void finishedUpdatingDiskSize()
		{
			_onUI(() =>
			{
				// Only the pass that follows a sync re-enables the button. The disk-size pass
				// after opening a device leaves it alone.
				if (_syncRunning)
				{
					_syncRunning = false;
					_syncButton.Enabled = true;
				}
			});
		}

		/// <summary>
		/// The device's settings are read: the options show them, then the lists are loaded.
		/// </summary>
		public void settingsReady()
		{
			_onUI(() =>
			{
				// Read on the window thread once the worker has built the settings for the opened
				// device.
				_usbSettings = USBCore.getUSBSettings();
				_showUSBSettings(_usbSettings);
				// Comes after the options are shown and _usbSettings is set, so the populate
				// callbacks that follow can restore earlier selections.
				USBCore.FinishedLoadingForm();
			});
		}

		/// <summary>
		/// Shows the device's sync options in the window.
		/// </summary>
		private void _showUSBSettings(USBSettings settings)
		{
			_syncOnlyChecked.Checked = settings.SyncOnlyChecked;
			_syncAlbumArt.Checked = settings.SyncAlbumArt;
			_removeMusic.Checked = settings.RemoveMusic;
			_folderName.Text = settings.MusicFolderName;
			// The clamp keeps NumericUpDown.Value from throwing on an out-of-range count.
			_episodes.Value = Math.Max(_episodes.Minimum, Math.Min(_episodes.Maximum, settings.PodcastsNum));
			_newestOldest.SelectedIndex = settings.PodcastsDate == PodcastsDateSelector.Newest ? 1 : 0;
			_unplayed.Checked = settings.PodcastsPlayed == PodcastsPlayedSelector.Unplayed;
			_shouldUpload.Checked = settings.ShouldUpload;
			_uploadPath.Text = settings.HostPathToUploadTo;
			_uploadPlaylist.Text = settings.UploadToPlaylist;
			_deleteAfterUpload.Checked = settings.DeleteAfterUpload;
			// The folder text now matches the settings, so no warning applies.
			_folderWarning.Visible = false;
		}

		public void closeWindow()
		{
			_onUI(Close);
		}

		#endregion

		#region iDeviceEventMonitor

		public void USBDevicesChanged(USBDeviceInfo[] devices)
		{
			_onUI(() =>
			{
				// The choice is kept by name before Clear empties the list and the selection.
				object chosen = _deviceChooser.SelectedItem;
				_deviceChooser.Items.Clear();
				foreach (USBDeviceInfo device in devices)
				{
					_deviceChooser.Items.Add(device.Name);
				}
				// A device still present is reselected without reopening it. If the chosen one is
				// gone, the window resets. If nothing was chosen, nothing else changes.
				if (chosen != null && _deviceChooser.Items.Contains(chosen))
				{
					_deviceChooser.SelectedItem = chosen;
				}
				else if (chosen != null)
				{
					_showNoDevice();
				}
			});
		}

		/// <summary>
		/// The open device left and the worker closed it: the window shows what it shows at a
		/// start with no device.
		/// </summary>
		private void _showNoDevice()
		{
			// Null settings make Sync refuse until a device is opened again. Index -1 in
			// _newestOldest leaves no choice shown.
			_usbSettings = null;
			_syncButton.Enabled = false;
			foreach (ListBox box in new[] { _playlists, _artists, _albums, _genres, _podcasts })
			{
				box.Items.Clear();
			}
			foreach (CheckBox box in new[] { _syncOnlyChecked, _syncAlbumArt, _removeMusic, _unplayed, _shouldUpload, _deleteAfterUpload })
			{
				box.Checked = false;
			}
			foreach (TextBox box in new[] { _folderName, _uploadPath, _uploadPlaylist })
			{
				box.Text = "";
			}
			_newestOldest.SelectedIndex = -1;
			_episodes.Value = _episodes.Minimum;
			_freeSpace.Text = "";
			_capacity.Value = 0;
		}

		public void USBDeviceConnected(USBDeviceInfo deviceConnected)
		{
			_onUI(() =>
			{
				// Shows the device in the chooser and then opens it directly, because setting
				// SelectedItem does not raise SelectionChangeCommitted.
				_deviceChooser.SelectedItem = deviceConnected.Name;
				_openDevice(deviceConnected.Name);
			});
		}

		/// <summary>
		/// Called by the worker thread, before it reports a connected device.
		/// </summary>
		public bool isSyncRunning()
		{
			return _syncRunning;
		}

		public bool launchDeviceChooser()
		{
			// Returns true at once; the drop-down opens later, on the window thread.
			_onUI(() => _deviceChooser.DroppedDown = true);
			return true;
		}

		#endregion
	}
}
