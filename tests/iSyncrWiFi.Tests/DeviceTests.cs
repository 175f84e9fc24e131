/*
 * Builds a temporary WMDM_DEVICES tree holding one phone folder, "Phone", with three files under
 * Music/Old, and checks the device library against it. The constructor must set WMDM_DEVICES
 * before it creates tWMDMDeviceManager, and each test then wraps the manager's single device in a
 * tMTPStorage. xUnit makes a new instance for each test, so every test starts from a fresh folder.
 * Tests cover push and pull, existence and size, enumeration and cleaning through an iObserver,
 * deletion, disk space, and device arrival. Dispose closes the manager before it removes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using n_iSyncrLib;
using Xunit;

namespace iSyncrWiFi.Tests
{
	/// <summary>
	/// The device library through tMTPStorage and tWMDMDeviceManager, on a phone that is a folder
	/// under a temporary WMDM_DEVICES.
	/// </summary>
	public class DeviceTests : IDisposable
	{
		/// <summary>
		/// A Guid in the name keeps each test's device tree apart from every other test's.
		/// </summary>
		private readonly string _devices;
		private readonly string _phone;
		private readonly tWMDMDeviceManager _manager;

		private class Found : iObserver
		{
			public readonly List<string> Paths = new List<string>();

			/// <summary>
			/// Records each reported path joined to its size, such as "/Music/Old/keep.mp3:3", so
			/// tests can compare one sorted list of strings.
			/// </summary>
			public override bool pathFound(string path, ulong size)
			{
				Paths.Add(path + ":" + size);
				return true;
			}
		}

		public DeviceTests()
		{
			_devices = Path.Combine(Path.GetTempPath(), "devices-" + Guid.NewGuid().ToString("N"));
			_phone = Path.Combine(_devices, "Phone");
			Directory.CreateDirectory(Path.Combine(_phone, "Music", "Old"));
			// The byte counts matter later: gone.mp3 has 5 bytes, while keep.mp3 and cover.jpg
			// have 3 each.
			File.WriteAllText(Path.Combine(_phone, "Music", "Old", "gone.mp3"), "12345");
			File.WriteAllText(Path.Combine(_phone, "Music", "Old", "keep.mp3"), "123");
			File.WriteAllText(Path.Combine(_phone, "Music", "Old", "cover.jpg"), "art");
			// The variable is process-wide, and Fixtures turns off parallel test runs, so no other
			// test can move it while the manager reads it.
			Environment.SetEnvironmentVariable("WMDM_DEVICES", _devices);
			_manager = new tWMDMDeviceManager();
		}

		public void Dispose()
		{
			_manager.Dispose();
			Directory.Delete(_devices, true);
		}

		private tMTPStorage Storage()
		{
			// Single() throws unless the manager sees exactly one device.
			return new tMTPStorage(_manager.GetDevices().Single(), new List<tWMDMDevice>(), null);
		}

		[Fact]
		public void APushedFileIsThereWithItsSizeAndPullsBack()
		{
			string local = Path.Combine(_devices, "song.mp3");
			File.WriteAllText(local, "0123456789");
			// Music/Taken is a file, not a folder; the last push in this test relies on that.
			File.WriteAllText(Path.Combine(_phone, "Music", "Taken"), "file");
			tMTPStorage storage = Storage();
			// The push returns 0 and creates the missing Fresh/New/Deep folders, as the file check
			// below confirms.
			Assert.Equal(0, storage.push(local, "/Fresh/New/Deep/song.mp3", false));
			// A lower-case path still finds the file, so lookup ignores case.
			Assert.True(storage.exists("/fresh/new/deep/song.mp3"));
			Assert.Equal(10UL, storage.size("/Fresh/New/Deep/song.mp3"));
			// A second push with false does not overwrite; it returns WMDM_FILE_EXISTS_IN_FOLDER.
			Assert.Equal((int)tEnums.WMDM_FILE_EXISTS_IN_FOLDER, storage.push(local, "/Fresh/New/Deep/song.mp3", false));

			// The "back" folder does not exist yet, so pull has to create it.
			string back = Path.Combine(_devices, "back", "song.mp3");
			Assert.Equal(0, storage.pull("/Fresh/New/Deep/song.mp3", back, false));
			Assert.Equal("0123456789", File.ReadAllText(back));
			Assert.Equal("0123456789", File.ReadAllText(Path.Combine(_phone, "Fresh", "New", "Deep", "song.mp3")));
			// A file stands where a folder is wanted: the push fails.
			string list = Path.Combine(_devices, "list.m3u");
			File.WriteAllText(list, "song.mp3");
			Assert.NotEqual(0, storage.push(list, "/Music/Taken/Album/Disc/list.m3u", false));
		}

		[Fact]
		public void EnumerateReportsEveryFileBelowAFolder()
		{
			var found = new Found();
			tMTPStorage storage = Storage();
			storage.enumerateFolder("/Music", found);
			// Only the order is left open, so the results are sorted; files in subfolders are
			// reported by device path with their sizes.
			Assert.Equal(new[] { "/Music/Old/cover.jpg:3", "/Music/Old/gone.mp3:5", "/Music/Old/keep.mp3:3" }, found.Paths.OrderBy(p => p));
		}

		[Fact]
		public void CleanKeepsListedAndSpecialFilesAndDropsEmptyFolders()
		{
			// Inner holds only an unlisted file, so once that file goes, both Inner and Empty are
			// left empty and are removed.
			Directory.CreateDirectory(Path.Combine(_phone, "Music", "Empty", "Inner"));
			File.WriteAllText(Path.Combine(_phone, "Music", "Empty", "Inner", "x.mp3"), "x");
			var removed = new Found();
			tMTPStorage storage = Storage();
			// The key is lower case, yet it still keeps /Music/Old/keep.mp3.
			storage.cleanFolder("/Music", new Dictionary<string, string> { { "/music/old/keep.mp3", "" } }, removed);
			Assert.False(storage.exists("/Music/Old/gone.mp3"));
			Assert.True(storage.exists("/Music/Old/keep.mp3"));
			// Only gone.mp3 and x.mp3 are reported; cover.jpg is neither reported nor removed.
			Assert.Equal(new[] { "/Music/Empty/Inner/x.mp3:1", "/Music/Old/gone.mp3:5" }, removed.Paths.OrderBy(p => p));
			Assert.True(File.Exists(Path.Combine(_phone, "Music", "Old", "cover.jpg")));
			Assert.False(Directory.Exists(Path.Combine(_phone, "Music", "Empty")));
		}

		[Fact]
		public void DeleteRemovesAFolderAndWhatItHolds()
		{
			tMTPStorage storage = Storage();
			Assert.True(storage.exists("/Music/Old/keep.mp3"));
			Assert.True(storage.delete("/Music/Old"));
			Assert.False(storage.exists("/Music/Old/keep.mp3"));
			// With the folder gone, a second delete returns false.
			Assert.False(storage.delete("/Music/Old"));
			Assert.False(Directory.Exists(Path.Combine(_phone, "Music", "Old")));
		}

		[Fact]
		public void SpaceIsThatOfTheDiskTheDeviceIsOn()
		{
			var drive = new DriveInfo(_phone);
			tMTPStorage storage = Storage();
			Assert.Equal((ulong)drive.TotalSize, storage.totalSpace());
			// Free space must be at least 1 and no more than the total.
			Assert.InRange(storage.freeSpace(), 1UL, storage.totalSpace());
		}

		[Fact]
		public void ADeviceFolderThatAppearsIsReportedByName()
		{
			var arrived = new List<string>();
			var signal = new ManualResetEventSlim();
			// The sender is the new device's folder name, and the handler signals the test thread.
			_manager.DeviceConnected += (sender, e) => { arrived.Add((string)sender); signal.Set(); };
			Directory.CreateDirectory(Path.Combine(_devices, "Second Phone"));
			Assert.True(signal.Wait(10000));
			Assert.Equal(new[] { "Second Phone" }, arrived);
			// After the arrival, GetDevices lists both devices in name order.
			Assert.Equal(new[] { "Phone", "Second Phone" }, _manager.GetDevices().Select(d => d.Name));
		}
	}
}
