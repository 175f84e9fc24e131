using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace iSyncrWiFi.Tests
{
	/// <summary>
	/// The USB jobs with MainForm as the iUI and device monitor, as the program starts it, under
	/// Xvfb. Each test plugs in a new phone: a new folder under WMDM_DEVICES.
	/// </summary>
	public class USBTests : IClassFixture<USBTests.Window>
	{
		private static MainForm _form;
		private static TestLibrary _library;
		private static string _devices;

		/// <summary>
		/// The window on its own UI thread for all tests here; closed after them, as Exit closes
		/// it, so nothing of it is left for the runner to finalize.
		/// </summary>
		public class Window : IDisposable
		{
			private readonly Thread _thread;

			public Window()
			{
				// xUnit builds the fixture before the first test instance, so _library is set
				// before the constructor below uses it.
				_library = new TestLibrary();
				_devices = Path.Combine(_library.Root, "devices");
				Directory.CreateDirectory(_devices);
				// This must be set before MainForm starts, so the form monitors this folder.
				Environment.SetEnvironmentVariable("WMDM_DEVICES", _devices);
				var started = new ManualResetEventSlim();
				// The form is created on the thread that runs its message loop, so every control
				// belongs to that thread.
				_thread = new Thread(() =>
				{
					_form = new MainForm(false);
					started.Set();
					Application.Run();
				});
				_thread.SetApartmentState(ApartmentState.STA);
				// A background thread cannot keep the test process alive.
				_thread.IsBackground = true;
				_thread.Start();
				// Waits until _form is assigned, so no test can see null.
				started.Wait();
			}

			public void Dispose()
			{
				// The form has to be closed on its own thread, so the close goes through Invoke.
				_form.Invoke((Action)(() => _form.Close()));
				_thread.Join(10000);
			}
		}

		public USBTests()
		{
			TestLibrary.Serve(_library.XmlPath);
		}

		private static T OnForm<T>(Func<T> read)
		{
			// Invoke runs the delegate on the UI thread and returns its result as an object, which
			// is cast back to T.
			return (T)_form.Invoke(read);
		}

		private static void Until(Func<bool> condition)
		{
			var end = DateTime.Now.AddSeconds(30);
			while (!OnForm(condition))
			{
				Assert.True(DateTime.Now < end, "timed out");
				Thread.Sleep(100);
			}
		}

		/// <summary>Plugs in a phone and waits until the window shows its settings and lists.</summary>
		private static string Plug(string name, Action<string> prepare = null)
		{
			string phone = Path.Combine(_devices, name);
			string staging = Path.Combine(_library.Root, "staging-" + name);
			// The prepare callback fills the staging folder first, so the phone shows up only once
			// its files are in place.
			Directory.CreateDirectory(staging);
			if (prepare != null)
			{
				prepare(staging);
			}
			Directory.Move(staging, phone);
			// The phone counts as opened only when it is selected, its settings are loaded and
			// Sync is enabled.
			Until(() => name.Equals(_form._deviceChooser.SelectedItem) && _form._usbSettings != null && _form._syncButton.Enabled);
			return phone;
		}

		private static void Choose(ListBox box, params string[] items)
		{
			OnForm(() =>
			{
				for (int i = 0; i < box.Items.Count; i++)
				{
					// Selects exactly the named items and clears every other selection.
					box.SetSelected(i, items.Contains(box.Items[i].ToString()));
				}
				return true;
			});
		}

		private static void Sync()
		{
			OnForm(() => { _form.Sync(); return true; });
			// Waits until the sync has ended and the button is enabled again.
			Until(() => !_form.isSyncRunning() && _form._syncButton.Enabled);
		}

		private static string Status()
		{
			return OnForm(() => _form._statusBox.Text);
		}

		[Fact]
		public void AnArrivingPhoneIsListedAndOpened()
		{
			Plug("Arriving Phone");
			Assert.True(OnForm(() => _form._deviceChooser.Items.Contains("Arriving Phone")));
			Assert.Equal("Arriving Phone", OnForm(() => (string)_form._deviceChooser.SelectedItem));
		}

		[Fact]
		public void OpeningAPhoneReadsItsSettingsAndShowsTheLibrarysLists()
		{
			Plug("Settings Phone", staging =>
			{
				string local = Path.Combine(staging, "local.xml");
				var settings = new USBSettings(local);
				settings.MusicFolderName = "MyMusic";
				settings.NewNewPlaylistsToSync = new[] { new iTunesPlaylist("Chill", iTunesPlaylistType.NotSmart) };
				settings.NewArtistsToSync = new[] { "Bo Carter" };
				Directory.CreateDirectory(Path.Combine(staging, "syncr"));
				// Settings written by USBSettings to a local file become the phone's
				// syncr/settings.xml, so the form should read them when the phone is opened.
				File.Move(local, Path.Combine(staging, "syncr", "settings.xml"));
			});
			Assert.Equal("MyMusic", OnForm(() => _form._folderName.Text));
			Assert.Equal(new[] { "Chill" }, OnForm(() => _form._playlists.SelectedItems.Cast<object>().Select(p => p.ToString()).ToArray()));
			Assert.Contains("Road Trip", OnForm(() => _form._playlists.Items.Cast<object>().Select(p => p.ToString()).ToArray()));
			// The artist list fills later than the playlists, so the test polls for its selection.
			Until(() => _form._artists.SelectedItems.Count == 1);
			Assert.Equal("Bo Carter", OnForm(() => (string)_form._artists.SelectedItem));
			Assert.Contains("Weekly Talk", OnForm(() => _form._podcasts.Items.Cast<string>().ToArray()));
		}

		[Fact]
		public void SyncCopiesTheChosenListsWithArtPlaylistsAndRatingsAndThenNothingMore()
		{
			string phone = Plug("Sync Phone");
			Choose(_form._playlists, "Road Trip");
			Choose(_form._artists, "Cy Dale");
			OnForm(() => _form._syncAlbumArt.Checked = true);
			Sync();
			string music = Path.Combine(phone, "Syncr");
			// The copy must match, byte for byte, the 4096 + 101 bytes that TestLibrary wrote for
			// that track.
			Assert.Equal(TestLibrary.Content(4096 + 101), File.ReadAllBytes(Path.Combine(music, "Ann Arbor", "Sunrise", "01 Morning Light.mp3")));
			Assert.True(File.Exists(Path.Combine(music, "Cy Dale", "Indoors", "03 Last Song.mp3")));
			Assert.Equal("JPEG Ann Arbor/Sunrise", File.ReadAllText(Path.Combine(music, "Ann Arbor", "Sunrise", "AlbumArt.jpg")));
			// The playlist file starts with #EXTM3U, followed by paths without the music folder,
			// in the form getM3UPath gives.
			Assert.Equal(new[] { "#EXTM3U", "/Ann Arbor/Sunrise/01 Morning Light.mp3", "/Ann Arbor/Sunrise/02 Noon Walk.mp3", "/Bo Carter/Highway/01 Open Road.mp3", "/Bo Carter/Highway/02 Slow River.mp3" },
				File.ReadAllLines(Path.Combine(music, "Road Trip.m3u")));
			// Excluding the header line, the artist's list has 3 songs.
			Assert.Equal(3, File.ReadAllLines(Path.Combine(music, "Cy Dale.m3u")).Length - 1);
			Assert.Contains("Morning Light", File.ReadAllText(Path.Combine(music, "Ratings.xml")));
			// Road Trip's 4 songs plus Cy Dale's 3 give 7 files added.
			Assert.Contains(string.Format(MyStrings.genString(tLocString.SyncStatusFilesAdded), 7), Status());

			DateTime written = File.GetLastWriteTimeUtc(Path.Combine(music, "Ann Arbor", "Sunrise", "01 Morning Light.mp3"));
			Sync();
			// The second sync adds 0 files, finds 7 already on the device and deletes 0.
			Assert.EndsWith(string.Format(MyStrings.genString(tLocString.SyncStatusFilesAdded), 0) + "\r\n" + string.Format(MyStrings.genString(tLocString.SyncStatusAlreadyOnDevice), 7)
				+ "\r\n" + string.Format(MyStrings.genString(tLocString.SyncStatusDeleted), 0) + "\r\n" + MyStrings.genString(tLocString.FinishedSync) + "\r\n", Status());
			// An unchanged write time shows the file was not copied again.
			Assert.Equal(written, File.GetLastWriteTimeUtc(Path.Combine(music, "Ann Arbor", "Sunrise", "01 Morning Light.mp3")));
		}

		[Fact]
		public void RemoveMusicDeletesWhatNoListHolds()
		{
			string phone = Plug("Remove Phone", staging =>
			{
				Directory.CreateDirectory(Path.Combine(staging, "Syncr", "Old Band", "Gone"));
				File.WriteAllText(Path.Combine(staging, "Syncr", "Old Band", "Gone", "stray.mp3"), "stray");
				// stray.mp3 sits in a folder that no chosen list holds, and phone.db is a file
				// that is not music.
				File.WriteAllText(Path.Combine(staging, "Syncr", "phone.db"), "db");
			});
			Choose(_form._playlists, "Chill");
			OnForm(() => _form._removeMusic.Checked = true);
			Sync();
			Assert.False(Directory.Exists(Path.Combine(phone, "Syncr", "Old Band")));
			Assert.True(File.Exists(Path.Combine(phone, "Syncr", "phone.db")));
			Assert.True(File.Exists(Path.Combine(phone, "Syncr", "Cy Dale", "Indoors", "01 Quiet Room.mp3")));
			// The status names the device path of each file it deleted.
			Assert.Contains(string.Format(MyStrings.genString(tLocString.DeletedString), "/Syncr/Old Band/Gone/stray.mp3"), Status());
		}

		[Fact]
		public void FilesInThePhonesUploadFolderGoToTheLibrarysPlaylist()
		{
			string host = Path.Combine(_library.Root, "uploaded");
			string phone = Plug("Upload Phone", staging =>
			{
				Directory.CreateDirectory(Path.Combine(staging, "AmazonMP3"));
				File.WriteAllText(Path.Combine(staging, "AmazonMP3", "taken.mp3"), "from the phone");
			});
			Choose(_form._playlists, "Chill");
			OnForm(() =>
			{
				_form._shouldUpload.Checked = true;
				_form._deleteAfterUpload.Checked = true;
				_form._uploadPath.Text = host;
				_form._uploadPlaylist.Text = "From My Phone";
				return true;
			});
			Sync();
			Assert.Equal("from the phone", File.ReadAllText(Path.Combine(host, "taken.mp3")));
			// The file went to the host folder and, because delete-after-upload is on, left the
			// phone.
			Assert.False(File.Exists(Path.Combine(phone, "AmazonMP3", "taken.mp3")));
			string xml = File.ReadAllText(_library.XmlPath);
			Assert.Contains("<string>From My Phone</string>", xml);
			// The library XML now has the named playlist and an entry for the uploaded file.
			Assert.Contains("taken.mp3</string>", xml);
		}

		private static string[] Chosen(ListBox box)
		{
			return OnForm(() => box.SelectedItems.Cast<object>().Select(i => i.ToString()).ToArray());
		}

		/// <summary>Takes a phone out and waits until the window no longer lists it.</summary>
		private static void Unplug(string name)
		{
			// Moves the phone back to the staging name that Plug uses, so a later Plug can bring
			// it back.
			Directory.Move(Path.Combine(_devices, name), Path.Combine(_library.Root, "staging-" + name));
			Until(() => !_form._deviceChooser.Items.Contains(name));
		}

		[Fact]
		public void APhoneKeepsItsListsAndOptionsWhenItComesBackAndAnotherHasItsOwn()
		{
			Plug("Keeping Phone");
			Choose(_form._playlists, "Chill", "Road Trip");
			Choose(_form._artists, "Bo Carter");
			OnForm(() => _form._syncAlbumArt.Checked = false);
			Sync();

			Plug("Second Phone");
			Assert.Empty(Chosen(_form._playlists));
			// A new phone starts with no playlists chosen and album art turned on.
			Assert.True(OnForm(() => _form._syncAlbumArt.Checked));

			Unplug("Keeping Phone");
			Plug("Keeping Phone");
			// SelectedItems follows the list box's order, not the order the items were chosen in.
			Assert.Equal(new[] { "Road Trip", "Chill" }, Chosen(_form._playlists));
			Until(() => _form._artists.SelectedItems.Count == 1);
			Assert.Equal(new[] { "Bo Carter" }, Chosen(_form._artists));
			Assert.False(OnForm(() => _form._syncAlbumArt.Checked));
		}

		[Fact]
		public void AnOpenPhoneThatLeavesIsClosedAndNotSynced()
		{
			Plug("Leaving Phone");
			Choose(_form._playlists, "Chill");
			string before = Status();
			Unplug("Leaving Phone");
			// Waits until the form has let go of the phone: no settings, Sync disabled and the
			// playlists cleared.
			Until(() => _form._usbSettings == null && !_form._syncButton.Enabled && _form._playlists.Items.Count == 0);

			// Asks for a sync both through the form and through USBCore while no phone is open.
			OnForm(() => { _form.Sync(); USBCore.SyncPlaylists(); return true; });
			// The worker handles the sync request before the phone's return.
			Plug("Leaving Phone");
			// Only the status text added after the phone left is checked, and it must not report a
			// finished sync.
			Assert.DoesNotContain(MyStrings.genString(tLocString.FinishedSync), Status().Substring(before.Length));
		}

		[Fact]
		public void TheTrialCopiesAtMostItsCapOfAList()
		{
			// The playlist holds 5 tracks more than the trial cap.
			string big = _library.AddBigPlaylist("Big", Utilities.MAXIMUM_FREE_SONGS + 5);
			TestLibrary.Serve(big);
			string phone = Plug("Trial Phone");
			try
			{
				// Chooses the playlist in the settings directly instead of through the list box.
				OnForm(() => _form._usbSettings.NewNewPlaylistsToSync = new[] { new iTunesPlaylist("Big", iTunesPlaylistType.NotSmart) });
				OnForm(() => { USBCore.SyncPlaylists(); return true; });
				Until(() => Status().Contains(MyStrings.genString(tLocString.LiteRestrictions)));
				Until(() => Status().EndsWith(MyStrings.genString(tLocString.FinishedSync) + "\r\n"));
				// Exactly MAXIMUM_FREE_SONGS files reach the phone, and the 5 beyond the cap are
				// left out.
				Assert.Equal(Utilities.MAXIMUM_FREE_SONGS, Directory.GetFiles(Path.Combine(phone, "Syncr"), "*.mp3", SearchOption.AllDirectories).Length);
			}
			finally
			{
				// Points later tests back at the normal library even if this test fails.
				Environment.SetEnvironmentVariable("ITUNES_LIBRARY_XML", _library.XmlPath);
			}
		}

		[Fact]
		public void OptionsSaveANewPortAndPasswordThatTheServerUsesAndAStartReadsBack()
		{
			DRAVONOSettings settings = DRAVONOSettings.Singleton;
			settings.LastIP = "127.0.0.1";
			string oldHash = settings.SHA512Password;
			int port = PhoneClient.FreePort();
			// BeginInvoke queues ShowOptions without waiting for it to return, so this thread can
			// find the dialog and press Save.
			_form.BeginInvoke((Action)(() => _form.ShowOptions()));
			SettingsDialog dialog = null;
			Until(() => (dialog = Application.OpenForms.OfType<SettingsDialog>().FirstOrDefault()) != null);
			OnForm(() =>
			{
				dialog._pages.SelectedIndex = (int)ActiveSettingsPage.WiFiSettings;
				dialog._port.Value = port;
				dialog._password.Text = "new secret";
				dialog._save.PerformClick();
				return true;
			});
			// The window shows the new port once the listener is on it.
			Until(() => _form._serverInfo.Text.Contains(port.ToString()));
			string newHash = settings.SHA512Password;
			Assert.NotEqual(oldHash, newHash);

			using (var phone = new PhoneClient(port))
			{
				phone.Send(new[] { (byte)Commands.IdentifyHost });
				phone.Send(new byte[4]);
				Assert.Equal((byte)Commands.IdentifyHost, phone.ReadByte());
				// The identifier from the new port includes that port between colons.
				Assert.Contains(":" + port + ":", Encoding.UTF8.GetString(phone.Read(phone.ReadInt32())));
			}
			using (var phone = new PhoneClient(port))
			{
				// Once the password changes, the old hash is refused and the new hash is accepted.
				Assert.False(phone.Login(oldHash));
			}
			using (var phone = new PhoneClient(port))
			{
				Assert.True(phone.Login(newHash));
			}

			// Reloading the settings shows that the port, the hash and the open settings page were
			// all saved.
			settings.LoadFromRegistry();
			Assert.Equal(port, settings.Port);
			Assert.Equal(newHash, settings.SHA512Password);
			Assert.Equal(ActiveSettingsPage.WiFiSettings, settings.ActiveSettingsPage);
		}
	}
}
