/*
 * Checks the rules that USB sync rests on against one phone folder under a per-instance temporary
 * root. The constructor creates the device tree, sets WMDM_DEVICES, and opens a storage on the
 * single device. Settings(name) backs a USBSettings with an XML file under the root, and a second
 * object on the same name reads back what the first one wrote. Song builds a SongInfo with fixed
 * fields, and each test varies its artist, album, size or flags to test paths, the copy decision,
 * settings migration or ratings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using n_iSyncrLib;
using Xunit;

namespace iSyncrWiFi.Tests
{
	/// <summary>The rules the USB sync rests on: device paths, the copy decision, settings and ratings.</summary>
	public class USBRuleTests : IDisposable
	{
		/// <summary>
		/// A field initializer runs before the constructor body, so _root is ready when the
		/// constructor builds folders from it.
		/// </summary>
		private readonly string _root = Path.Combine(Path.GetTempPath(), "usbrules-" + Guid.NewGuid().ToString("N"));
		private readonly tWMDMDeviceManager _manager;
		private readonly tMTPStorage _storage;

		public USBRuleTests()
		{
			Directory.CreateDirectory(Path.Combine(_root, "devices", "Phone"));
			Environment.SetEnvironmentVariable("WMDM_DEVICES", Path.Combine(_root, "devices"));
			_manager = new tWMDMDeviceManager();
			_storage = new tMTPStorage(_manager.GetDevices().Single(), new List<tWMDMDevice>(), null);
		}

		public void Dispose()
		{
			_manager.Dispose();
			Directory.Delete(_root, true);
		}

		private USBSettings Settings(string name)
		{
			return new USBSettings(Path.Combine(_root, name + ".xml"));
		}

		private static SongInfo Song(string albumArtist, string album, long size)
		{
			// IsChecked is false and ID is 42; the copy test and the ratings test depend on these
			// values.
			return new SongInfo { Name = "Song", Album = album, AlbumArtist = albumArtist, FileName = "song.mp3", FilePath = "/music/song.mp3",
				Type = TrackType.File, IsAudio = true, IsChecked = false, FileSize = size, ID = 42 };
		}

		[Fact]
		public void DevicePathsFollowTheFolderStyleAndShortenLongPaths()
		{
			USBSettings single = Settings("single");
			single.MusicFolderName = "Syncr";
			Assert.Equal("/Syncr/Artist/Album/song.mp3", Song("Artist", "Album", 10).getToPath(single));
			Assert.Equal("/Syncr/Artist/Album/AlbumArt.jpg", Song("Artist", "Album", 10).getArtPath(single));
			// The M3U path leaves out the music folder name; the device path includes it.
			Assert.Equal("/Artist/Album/song.mp3", Song("Artist", "Album", 10).getM3UPath(single));
			// A song follows the folder name when it changes and when it changes back.
			SongInfo song = Song("Artist", "Album", 10);
			Assert.Equal("/Syncr/Artist/Album/song.mp3", song.getToPath(single));
			// The path is worked out again on each call, so changing the folder name changes the
			// path of a song that already exists.
			single.MusicFolderName = "Other";
			Assert.Equal("/Other/Artist/Album/song.mp3", song.getToPath(single));
			single.MusicFolderName = "Syncr";
			Assert.Equal("/Syncr/Artist/Album/song.mp3", song.getToPath(single));

			USBSettings android = Settings("android");
			android.SyncFolderStyle = USBSettings.ANDROID_STYLE;
			SongInfo podcast = Song("Talk", "Weekly", 10);
			podcast.IsPodcast = true;
			// With Android style, a podcast is placed under /Podcasts.
			Assert.Equal("/Podcasts/Talk/Weekly/song.mp3", podcast.getToPath(android));

			string longName = new string('a', 150);
			// A 150-character artist with a 100-character album makes the path too long, so the
			// album level is dropped.
			Assert.Equal("/Syncr/" + longName + "/song.mp3", Song(longName, new string('b', 100), 10).getToPath(single));
			// With a 250-character artist, both levels are dropped and the file sits straight
			// under /Syncr.
			Assert.Equal("/Syncr/song.mp3", Song(new string('a', 250), "Album", 10).getToPath(single));
		}

		[Fact]
		public void ASongIsCopiedWhenMissingOrOfAnotherSizeAndNotWhenUncheckedAndOnlyCheckedSync()
		{
			USBSettings settings = Settings("copy");
			var noMap = new Dictionary<string, JFileInfo>();
			// Nothing is on the device yet, so the song must be copied.
			Assert.True(Song("Artist", "Album", 3).needsToBeCopied(_storage, noMap, settings));

			string local = Path.Combine(_root, "song.mp3");
			File.WriteAllText(local, "abc");
			Assert.Equal(0, _storage.push(local, "/Syncr/Artist/Album/song.mp3", true));
			Assert.False(Song("Artist", "Album", 3).needsToBeCopied(_storage, noMap, settings));
			// A 3-byte file already exists at that path: size 3 matches and is skipped, while size
			// 4 differs and is copied.
			Assert.True(Song("Artist", "Album", 4).needsToBeCopied(_storage, noMap, settings));

			settings.SyncOnlyChecked = true;
			// With SyncOnlyChecked on, an unchecked song is not copied even though it is missing,
			// and neither is a protected one.
			Assert.False(Song("Other", "Album", 3).needsToBeCopied(_storage, noMap, settings));
			SongInfo protectedSong = Song("Other", "Album", 3);
			protectedSong.IsProtected = true;
			Assert.False(protectedSong.needsToBeCopied(_storage, noMap, settings));
		}

		[Fact]
		public void LegacyListsMoveToTheNewKeysOnce()
		{
			USBSettings old = Settings("legacy");
			old.NewArtistsToSync = new[] { "Newer" };
			old.ArtistsToSync2 = new[] { "LEGACY" };
			// Older versions kept the list under the old key with the old separator.
			string path = Path.Combine(_root, "legacy.xml");
			// Replaces the escaped ArtistsToSync2 value, including its trailing separator, with an
			// escaped two-name list in the older form.
			File.WriteAllText(path, File.ReadAllText(path).Replace("LEGACY%3F%26%21%3F", Uri.EscapeDataString("Old One???????Old Two???????")));

			USBSettings migrated = Settings("legacy");
			Assert.Equal(new[] { "Old One", "Old Two" }, migrated.NewArtistsToSync);
			// Reading the file moves the old list under NewArtistsToSync and empties the old key.
			Assert.Empty(migrated.ArtistsToSync2);
			migrated.NewArtistsToSync = new[] { "Chosen Later" };
			// A later write survives reopening, so the migration does not run again.
			Assert.Equal(new[] { "Chosen Later" }, Settings("legacy").NewArtistsToSync);
		}

		[Fact]
		public void ARatingReplacesTheEntryOfItsSongAndAnUnchangedOneStaysSingle()
		{
			TestLibrary.Serve(new TestLibrary().XmlPath);
			SongInfo song = Song("Artist", "Album", 3);
			song.Rating = 2;
			var ratings = new RatingStorage(_storage);
			ratings.addRating(song);
			// save writes /Syncr/Ratings.xml on the device; the pull below reads it from there.
			ratings.save();

			var again = new RatingStorage(_storage);
			again.addRating(song);
			song.Rating = 5;
			SongInfo other = Song("Other", "Album", 3);
			other.ID = 43;
			again.addRating(other);
			// The second storage adds song 42 again at rating 2, then 43, then 42 at rating 5; the
			// file should end with one entry per song.
			again.addRating(song);
			again.save();

			string back = Path.Combine(_root, "Ratings.xml");
			Assert.Equal(0, _storage.pull("/Syncr/Ratings.xml", back, true));
			string xml = File.ReadAllText(back);
			Assert.Single(Regex.Matches(xml, "identifier=\"42\"").Cast<Match>());
			// Song 42's rating attribute comes before its identifier within the same element.
			Assert.Matches("rating=\"5\"[^>]*identifier=\"42\"", xml);
			Assert.Single(Regex.Matches(xml, "identifier=\"43\"").Cast<Match>());
		}
	}
}
