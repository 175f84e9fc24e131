/*
 * Tests the library XML parser, the song record format and the socket wrapper directly, without a
 * server. The first test edits the test library's XML and then reads it back through TuneParser.
 * The second test builds a record the way the phone does and round-trips it through BitHelper and
 * ServerSong. The third closes a socket and then receives on it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Xunit;

namespace iSyncrWiFi.Tests
{
	/// <summary>The rules the WiFi jobs rest on: the library XML parser, the song records and the socket.</summary>
	public class WiFiRuleTests
	{
		[Fact]
		public void TuneParserReadsTypesDatesAndUnplayedPodcastsAndKeepsTheFirstOfADuplicate()
		{
			// A fresh TestLibrary is built here because this test rewrites its XML file on disk.
			var library = new TestLibrary();
			string xml = File.ReadAllText(library.XmlPath);
			// A second track with the persistent ID of track 101.
			xml = xml.Replace("<key>Tracks</key>\n\t<dict>", "<key>Tracks</key>\n\t<dict><key>99</key><dict><key>Track ID</key><integer>99</integer>" +
				"<key>Name</key><string>Copy</string><key>Persistent ID</key><string>00000000000A0065</string></dict>");
			// The copy sits first in the Tracks dict, so the parser meets it before the real track
			// 101.
			File.WriteAllText(library.XmlPath, xml);

			var parser = new TuneParser(library.XmlPath);
			// Playlist names are unique in the test library, or ToDictionary would throw.
			var types = parser.getPlaylists().ToDictionary(p => p.name, p => p.type);
			Assert.Equal(iTunesPlaylistType.Library, types["Library"]);
			Assert.Equal(iTunesPlaylistType.Special, types["Podcasts"]);
			Assert.Equal(iTunesPlaylistType.Smart, types["Top Rated"]);
			Assert.Equal(iTunesPlaylistType.NotSmart, types["Road Trip"]);

			iTunesPlaylist unplayed = parser.getPlaylists().Single(p => p.type == iTunesPlaylistType.UnplayedAudioPodcasts);
			Assert.Equal(2, unplayed.trackCount);
			Assert.Equal(new[] { "Episode 3", "Episode 4" }, parser.getSongsInPlaylist(unplayed).Select(s => s.Name));

			// Both tracks share this persistent ID, and "Copy" wins because it comes first in the
			// file.
			SongInfo first = parser.getSongInfo(0xA0065);
			Assert.Equal("Copy", first.Name);
			// DateAdded is compared as Unix seconds, so the XML date 2019-05-02 12:00 UTC must be
			// converted exactly.
			Assert.Equal(new DateTimeOffset(2019, 5, 2, 12, 0, 0, TimeSpan.Zero).ToUnixTimeSeconds(), parser.getSongInfo(0xA0066).DateAdded);
			// The XML stores a rating of 100 on a 0 to 100 scale, and dividing by 20 gives 5
			// stars.
			Assert.Equal(100 / 20, parser.getSongInfo(0xA0069).Rating);
		}

		[Fact]
		public void SongRecordsSplitAndPackTheIdWithANegativeLowHalf()
		{
			// 0x00000001FFFFFFFF splits into a high half of 1 and a low half of 0xFFFFFFFF, which
			// reads as -1 when taken as a signed int.
			var song = new SongInfo(PhoneClient.PhoneSong(0x00000001FFFFFFFF, "Name", "Artist", "Album", "mp3", 1234));
			Assert.Equal(1, song.HighID);
			Assert.Equal(-1, song.LowID);
			Assert.Equal("Album", song.Album);
			Assert.Equal(1234, song.FileSize);

			// Encode puts an Int64 length in front of the record body, and that length counts only
			// the bytes after its own 8.
			byte[] record = BitHelper.Encode(song);
			long i = 0;
			Assert.Equal(record.Length - 8, BitHelper.DecodeInt64(record, ref i));
			// ServerSong parses the body without the prefix and puts the two halves back together,
			// so the -1 low half must not sign-extend into the high half.
			var decoded = new ServerSong(record.Skip(8).ToArray());
			Assert.Equal(0x00000001FFFFFFFF, decoded.ID);
			Assert.Equal("Name", decoded.Name);
			Assert.Equal(1234, decoded.FileSize);
		}

		[Fact]
		public void AReceiveOnAClosedSocketFailsWithASocketException()
		{
			var sock = new SafeSocket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			sock.Close();
			// Receiving on a closed socket must raise SocketException rather than return an empty
			// or short buffer.
			Assert.Throws<SocketException>(() => sock.ReceiveLazyNoTimeout(8));
		}
	}
}
