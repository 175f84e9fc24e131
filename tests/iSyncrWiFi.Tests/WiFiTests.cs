using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace iSyncrWiFi.Tests
{
	/// <summary>
	/// Every WiFi command through SocketListener and SocketServer, with a phone client on
	/// 127.0.0.1. One listener and one library serve every test here.
	/// </summary>
	public class WiFiTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so this lock makes sure the shared listener
		/// and library are created only once.
		/// </summary>
		private static readonly object _lock = new object();
		private static TestLibrary _library;
		private static SocketListener _listener;
		private static int _port;
		private static string _folder;

		// Persistent IDs of the library in data/library.xml.
		private const long MorningLight = 0xA0065, NoonWalk = 0xA0066, OpenRoad = 0xA0068, SlowRiver = 0xA0069, QuietRoom = 0xA006A;

		public WiFiTests()
		{
			lock (_lock)
			{
				// Only the first test to arrive configures the settings and starts listening, and
				// later tests skip straight to Serve.
				if (_listener == null)
				{
					_library = new TestLibrary();
					_folder = Path.Combine(_library.Root, "received");
					// The listener takes this singleton, so the password, IP and upload folders
					// must be set before it is constructed.
					DRAVONOSettings settings = DRAVONOSettings.Singleton;
					settings.LastIP = "127.0.0.1";
					settings.SHA512Password = "secret";
					settings.AmazonPath = Path.Combine(_folder, "amazon");
					settings.PhotoPath = Path.Combine(_folder, "photos");
					_port = PhoneClient.FreePort();
					_listener = new SocketListener(settings);
					_listener.StartListening(_port);
				}
				// Runs for every test, including those after the first, on the same XML path.
				TestLibrary.Serve(_library.XmlPath);
			}
		}

		/// <summary>
		/// Opens a connection and logs in with the configured password, failing the test at once if
		/// the server refuses it.
		/// </summary>
		private static PhoneClient Phone()
		{
			var phone = new PhoneClient(_port);
			Assert.True(phone.Login(DRAVONOSettings.Singleton.SHA512Password));
			return phone;
		}

		/// <summary>
		/// Sends the JSON playlist request with ID -1 and then an 8-byte start offset. It checks
		/// the echoed command byte, skips the two Int64 header fields, and returns the song records
		/// that follow. For example, Road Trip with offset 2 returns its third and fourth songs.
		/// </summary>
		private static List<ServerSong> Playlist3(PhoneClient phone, string name, iTunesPlaylistType type, long offset)
		{
			phone.Command(Commands.SendSongsInPlaylist3, Encoding.UTF8.GetBytes(new JObject { ["Name"] = name, ["Type"] = (int)type, ["ID"] = -1 }.ToString()));
			phone.Send(BitConverter.GetBytes(offset));
			Assert.Equal((byte)Commands.SendSongsInPlaylist3, phone.ReadByte());
			phone.ReadInt64();
			phone.ReadInt64();
			return phone.Songs();
		}

		[Fact]
		public void IdentifyHostAnswersTheIdentifierWithoutPassword()
		{
			using (var phone = new PhoneClient(_port))
			{
				// Identify is answered before any login.
				string identifier = phone.Identify();
				Assert.Equal(DRAVONOSettings.Singleton.Identifier, identifier);
				// The identifier starts with the version and the host name, separated by colons,
				// and anything after the second colon is left unchecked.
				Assert.StartsWith(DRAVONOSettings.Version + ":" + DRAVONOSettings.Singleton.HostName + ":", identifier);
			}
		}

		[Fact]
		public void CommandsWaitForThePasswordAndAWrongOneClosesTheConnection()
		{
			using (var phone = new PhoneClient(_port))
			{
				// Until a login succeeds, any command is answered with a ReceivePassword reply
				// that has an empty payload.
				phone.Command(Commands.SendPlaylistNames, new byte[0]);
				Assert.Empty(phone.Reply(Commands.ReceivePassword));
				// A wrong hash makes Login return false, and the server then closes the socket, so
				// the next read hits end of stream.
				Assert.False(phone.Login("not the hash"));
				Assert.Throws<EndOfStreamException>(() => phone.Read(1));
			}
			// A password longer than any hash is refused before it is read.
			using (var phone = new PhoneClient(_port))
			{
				phone.Command(Commands.ReceivePassword, new byte[0]);
				// Reads the length-prefixed data the server sends first, before the client claims
				// a 1 MiB (1 << 20) password length.
				phone.Read((int)phone.ReadInt64());
				phone.Send(BitConverter.GetBytes(1L << 20));
				Assert.Equal(0, phone.Reply(Commands.ReceivePassword)[0]);
				Assert.Throws<EndOfStreamException>(() => phone.Read(1));
			}
			using (var phone = Phone())
			{
				phone.Command(Commands.SendPlaylistNames, new byte[0]);
				Assert.Equal((byte)Commands.SendPlaylistNames, phone.ReadByte());
			}
		}

		[Fact]
		public void AClientPastTheLimitIsRefusedAndTheOthersStayServed()
		{
			// Uses its own listener on another free port, so filling it up does not block the
			// shared listener.
			int port = PhoneClient.FreePort();
			var phones = new List<PhoneClient>();
			using (var listener = new SocketListener(DRAVONOSettings.Singleton))
			{
				listener.StartListening(port);
				try
				{
					// Opens 16 connections, which the test expects the server to accept.
					for (int i = 0; i < 16; i++)
					{
						phones.Add(new PhoneClient(port));
					}
					using (var refused = new PhoneClient(port))
					{
						// The 17th connection is closed by the server without a reply.
						Assert.Throws<EndOfStreamException>(() => refused.Read(1));
					}
					// An accepted client must still be served after the refusal.
					phones[0].Identify();
				}
				finally
				{
					// Disposes the clients in finally, so a failed assertion does not leave
					// sockets open against the listener.
					phones.ForEach(p => p.Dispose());
				}
			}
		}

		[Fact]
		public void PlaylistNamesListTheLibrarysPlaylists()
		{
			using (var phone = Phone())
			{
				phone.Command(Commands.SendPlaylistNames, new byte[0]);
				byte[] data = phone.Reply(Commands.SendPlaylistNames);
				long i = 0;
				// The version 1 reply is an Int64 count followed by that many encoded strings.
				long count = BitHelper.DecodeInt64(data, ref i);
				var names = Enumerable.Range(0, (int)count).Select(n => BitHelper.DecodeString(data, ref i)).ToList();
				Assert.Contains("Road Trip", names);
				Assert.Contains("Unplayed Audio Podcasts", names);

				phone.Command(Commands.SendPlaylistNames2, new byte[0]);
				data = phone.Reply(Commands.SendPlaylistNames2);
				i = 0;
				// The version 2 reply is one encoded JSON string with Count and a Playlists array
				// of Name, Type and TrackCount.
				JObject json = JObject.Parse(BitHelper.DecodeString(data, ref i));
				var lists = json["Playlists"].ToDictionary(p => (string)p["Name"]);
				Assert.Equal((int)json["Count"], lists.Count);
				Assert.Equal(4, (int)lists["Road Trip"]["TrackCount"]);
				Assert.Equal((int)iTunesPlaylistType.Smart, (int)lists["Top Rated"]["Type"]);
				Assert.Equal((int)iTunesPlaylistType.Special, (int)lists["Podcasts"]["Type"]);
				Assert.Equal(2, (int)lists["Unplayed Audio Podcasts"]["TrackCount"]);
			}
		}

		[Fact]
		public void SongsOfAPlaylistComeInOrderFromTheOffset()
		{
			using (var phone = Phone())
			{
				phone.Command(Commands.SendSongsInPlaylist, Encoding.UTF8.GetBytes("Road Trip"));
				// This older command answers with a first byte of 1 rather than echoing the
				// command byte.
				Assert.Equal(1, phone.ReadByte());
				Assert.Equal(4L, phone.ReadInt64());
				Assert.Equal(4L, phone.ReadInt64());
				List<ServerSong> songs = phone.Songs();
				Assert.Equal(new[] { "Morning Light", "Noon Walk", "Open Road", "Slow River" }, songs.Select(s => s.Name));
				ServerSong first = songs[0];
				Assert.Equal(MorningLight, first.ID);
				// A stored rating of 80 becomes 4 stars.
				Assert.Equal(80 / 20, first.Rating);
				// In the test library a track's file size is 4096 plus its track number, so
				// Morning Light (0x65, which is 101) has 4197 bytes.
				Assert.Equal(4096 + 101, first.FileSize);

				Assert.Equal(new[] { "Open Road", "Slow River" }, Playlist3(phone, "Road Trip", iTunesPlaylistType.NotSmart, 2).Select(s => s.Name));
				Assert.Equal(new[] { "Episode 3", "Episode 4" }, Playlist3(phone, "Unplayed Audio Podcasts", iTunesPlaylistType.UnplayedAudioPodcasts, 0).Select(s => s.Name));
			}
		}

		[Fact]
		public void WithParseXmlOffTheListsComeFromThePlayersObjectModel()
		{
			// ParseXML is read from this current-user registry key, so the test writes it there
			// and reloads the settings. The finally block restores True for the other tests.
			var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\DRAVONO Studio\\iSyncrWiFi\\");
			key.SetValue("ParseXML", "False");
			DRAVONOSettings.Singleton.LoadFromRegistry();
			try
			{
				Assert.False(DRAVONOSettings.Singleton.ParseXML);
				using (var phone = Phone())
				{
					phone.Command(Commands.SendPlaylistNames2, new byte[0]);
					byte[] data = phone.Reply(Commands.SendPlaylistNames2);
					long i = 0;
					var lists = JObject.Parse(BitHelper.DecodeString(data, ref i))["Playlists"].ToDictionary(p => (string)p["Name"]);
					Assert.Equal(4, (int)lists["Road Trip"]["TrackCount"]);
					Assert.Equal((int)iTunesPlaylistType.Smart, (int)lists["Top Rated"]["Type"]);
					// On this path the unplayed podcast list comes without a TrackCount field.
					Assert.False(lists["Unplayed Audio Podcasts"].ToObject<JObject>().ContainsKey("TrackCount"));
					// Uses the type the server reported for this list, not a fixed enum value.
					var unplayedType = (iTunesPlaylistType)(int)lists["Unplayed Audio Podcasts"]["Type"];

					Assert.Equal(new[] { "Noon Walk", "Open Road", "Slow River" }, Playlist3(phone, "Road Trip", iTunesPlaylistType.NotSmart, 1).Select(s => s.Name));
					// This path sends a blank record for every podcast it scans, then the unplayed ones.
					List<ServerSong> unplayed = Playlist3(phone, "Unplayed Audio Podcasts", unplayedType, 0);
					Assert.Equal(new[] { "", "", "", "", "Episode 3", "Episode 4" }, unplayed.Select(s => s.Name));
				}
			}
			finally
			{
				key.SetValue("ParseXML", "True");
				DRAVONOSettings.Singleton.LoadFromRegistry();
			}
		}

		[Fact]
		public void SongsOfAMissingPlaylistAnswerAnEmptyReply()
		{
			using (var phone = Phone())
			{
				// Type 0 together with a name that matches no playlist.
				phone.Command(Commands.SendSongsInPlaylist2, Encoding.UTF8.GetBytes("{\"Name\":\"No Such List\",\"Type\":0}"));
				Assert.Equal((byte)Commands.SendSongsInPlaylist2, phone.ReadByte());
				// Both header Int64s are 0 and no records follow.
				Assert.Equal(0L, phone.ReadInt64());
				Assert.Equal(0L, phone.ReadInt64());
				Assert.Empty(phone.Songs());
			}
		}

		[Fact]
		public void FilesAndArtAreSentFromTheLibrary()
		{
			using (var phone = Phone())
			{
				// 4096 plus track 102.
				long size = 4096 + 102;
				phone.Command(Commands.SendFile, PhoneClient.PhoneSong(NoonWalk, "Noon Walk", "Ann Arbor", "Sunrise", "mp3", size));
				// Resumes at byte 1000, so 4198 - 1000 = 3198 bytes should come back.
				phone.Send(BitConverter.GetBytes(1000L));
				Assert.Equal((byte)Commands.SocketSendFile1, phone.ReadByte());
				Assert.Equal(size - 1000, phone.ReadInt64());
				Assert.Equal(TestLibrary.Content((int)size).Skip(1000).ToArray(), phone.Read((int)(size - 1000)));
				// Once the server answers the next command, the sent file is closed again.
				phone.Identify();
				// Opening with FileShare.None throws if the server still holds the file, so this
				// line passing shows the handle was released.
				new FileStream(Path.Combine(_library.Root, "Ann Arbor/Sunrise/02 Noon Walk.mp3"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();

				// A track without art answers no bytes and the connection goes on.
				phone.Command(Commands.SendAlbumArt, PhoneClient.PhoneSong(QuietRoom, "Quiet Room", "Cy Dale", "Indoors", "mp3", 4096 + 106));
				phone.Send(BitConverter.GetBytes(0L));
				Assert.Empty(phone.Reply(Commands.SendAlbumArt));
				phone.Command(Commands.SendAlbumArt, PhoneClient.PhoneSong(NoonWalk, "Noon Walk", "Ann Arbor", "Sunrise", "mp3", size));
				phone.Send(BitConverter.GetBytes(0L));
				// The test library's art is the ASCII text "JPEG " followed by the artist and
				// album folder.
				Assert.Equal("JPEG Ann Arbor/Sunrise", Encoding.ASCII.GetString(phone.Reply(Commands.SendAlbumArt)));
			}
		}

		[Fact]
		public void AFileWhoseSizeOnDiskDiffersIsNotSent()
		{
			byte[] record = PhoneClient.PhoneSong(QuietRoom, "Quiet Room", "Cy Dale", "Indoors", "mp3", 4096 + 106);
			using (var phone = Phone())
			{
				phone.Command(Commands.SendFile, record);
				// An offset equal to the full size leaves 0 bytes to send.
				phone.Send(BitConverter.GetBytes(4096L + 106));
				Assert.Equal((byte)Commands.SocketSendFile1, phone.ReadByte());
				Assert.Equal(0L, phone.ReadInt64());

				// Appends 5 bytes, so the file on disk is 4207 bytes while the record still says
				// 4202.
				File.AppendAllText(Path.Combine(_library.Root, "Cy Dale/Indoors/01 Quiet Room.mp3"), "grown");
				phone.Command(Commands.SendFile, record);
				phone.Send(BitConverter.GetBytes(0L));
				// When the size does not match, the server answers SendFile with an empty payload
				// and no SocketSendFile1 header.
				Assert.Empty(phone.Reply(Commands.SendFile));
			}
		}

		[Fact]
		public void PlayCountsRatingsBookmarksAndPlaylistsChangeTheLibrary()
		{
			using (var phone = Phone())
			{
				// The first song is matched by identifier even though its names are "x". The
				// second has no identifier and must be matched by song, artist and album. The
				// third matches nothing.
				phone.Command(Commands.ReceivePlayCounts, Encoding.UTF8.GetBytes(
					"<playcounts><song songName=\"x\" artistName=\"x\" albumName=\"x\" identifier=\"" + OpenRoad + "\" playcount=\"2\" skipcount=\"1\" lastPlayed=\"1600000000\" lastSkipped=\"1600000000\"/>" +
					"<song songName=\"Late Call\" artistName=\"Cy Dale\" albumName=\"Indoors\" playcount=\"5\" skipcount=\"0\" lastPlayed=\"1600000000\" lastSkipped=\"0\"/>" +
					"<song songName=\"Unknown\" artistName=\"Unknown\" albumName=\"Unknown\" playcount=\"9\" skipcount=\"0\" lastPlayed=\"0\" lastSkipped=\"0\"/></playcounts>"));
				Assert.Equal((byte)Commands.SendReceivePlayCountsData1, phone.ReadByte());
				// Each upload is answered with its Data1 byte, after which Pulses is expected to
				// count 1.
				Assert.Equal(1, phone.Pulses());

				phone.Command(Commands.ReceiveSongRatings, Encoding.UTF8.GetBytes(
					"<library><song songName=\"Noon Walk\" artistName=\"Ann Arbor\" albumName=\"Sunrise\" identifier=\"" + NoonWalk + "\" rating=\"3\"/></library>"));
				Assert.Equal((byte)Commands.SendReceiveSongRatingsData1, phone.ReadByte());
				Assert.Equal(1, phone.Pulses());

				phone.Command(Commands.ReceiveBookmarks, Encoding.UTF8.GetBytes(
					"<bookmarks><song songName=\"Episode 3\" artistName=\"Talk Show\" albumName=\"Weekly Talk\" identifier=\"" + 0xA006F + "\" bookmark=\"42500\"/></bookmarks>"));
				Assert.Equal((byte)Commands.SendReceiveBookmarksData1, phone.ReadByte());
				Assert.Equal(1, phone.Pulses());

				phone.Command(Commands.ReceivePlaylists, Encoding.UTF8.GetBytes(
					"<playlists><playlist name=\"From Phone\"><song identifier=\"" + SlowRiver + "\" songName=\"Slow River\" artistName=\"Bo Carter\" albumName=\"Highway\"/>" +
					"<song identifier=\"0\" songName=\"Quiet Room\" artistName=\"Cy Dale\" albumName=\"Indoors\"/></playlist></playlists>"));
				Assert.Equal((byte)Commands.SendReceivePlaylistsData1, phone.ReadByte());
				Assert.Equal(1, phone.Pulses());

				Dictionary<string, ServerSong> all = Playlist3(phone, "Library", iTunesPlaylistType.Library, 0).ToDictionary(s => s.Name);
				Assert.Equal(2, all["Open Road"].PlayCount);
				// Late Call got its count through the name match alone.
				Assert.Equal(5, all["Late Call"].PlayCount);
				Assert.Equal(3, all["Noon Walk"].Rating);
				Assert.Equal(new[] { "Slow River", "Quiet Room" }, Playlist3(phone, "From Phone", iTunesPlaylistType.NotSmart, 0).Select(s => s.Name));
			}
			string xml = File.ReadAllText(_library.XmlPath);
			// The phone sends milliseconds; the library keeps whole seconds.
			Assert.Matches("<key>Bookmark</key>\\s*<integer>42000</integer>", xml);
			Assert.Contains("<string>From Phone</string>", xml);
		}

		/// <summary>
		/// The server first sends a resume offset, which must be 0 for a new upload. The client
		/// then sends the length-prefixed data and finally the length-prefixed MD5 text.
		/// </summary>
		private static void Upload(PhoneClient phone, byte[] data, string md5)
		{
			Assert.Equal(0L, phone.ReadInt64());
			phone.Send(BitConverter.GetBytes((long)data.Length));
			phone.Send(data);
			phone.Send(BitConverter.GetBytes((long)md5.Length));
			phone.Send(Encoding.UTF8.GetBytes(md5));
		}

		private static string Md5(byte[] data)
		{
			// Lower-case hex, 32 characters, which is the form the server compares against.
			return string.Concat(MD5.Create().ComputeHash(data).Select(b => b.ToString("x2")));
		}

		[Fact]
		public void ABoughtSongIsResumedSavedAndAddedToThePlaylist()
		{
			// An ID3v1 tag at the end names the song, as a bought file's tags do.
			string tag = "TAG" + "Bought".PadRight(30, '\0') + "New Band".PadRight(30, '\0') + "First".PadRight(30, '\0') + new string('\0', 35);
			// 1,048,576 + 500 + 128 = 1,049,204 bytes in all.
			byte[] song = Encoding.ASCII.GetBytes(new string('m', 1024 * 1024 + 500) + tag);
			byte[] record = PhoneClient.PhoneSong(0x77, "Bought", "New Band", "First", "mp3", song.Length);
			using (var phone = Phone())
			{
				phone.Command(Commands.DoesTrackExist, record);
				// Before the upload, the track is not in the library.
				Assert.Equal(0, phone.Reply(Commands.DoesTrackExist)[0]);

				// The connection drops after the first megabyte.
				phone.Command(Commands.ReceiveAmazonMp3, record);
				Assert.Equal(0L, phone.ReadInt64());
				phone.Send(BitConverter.GetBytes((long)song.Length));
				// Sends 10 bytes past the first MiB and then drops the connection by leaving the
				// using block.
				phone.Send(song.Take(1024 * 1024 + 10).ToArray());
			}
			using (var phone = Phone())
			{
				phone.Command(Commands.ReceiveAmazonMp3, record);
				long start = phone.ReadInt64();
				// The resume point is exactly 1 MiB, so the 10 extra bytes are not kept.
				Assert.Equal(1024 * 1024, start);
				// The length sent is only what remains from the resume point.
				phone.Send(BitConverter.GetBytes(song.Length - start));
				phone.Send(song.Skip((int)start).ToArray());
				string md5 = Md5(song);
				phone.Send(BitConverter.GetBytes((long)md5.Length));
				phone.Send(Encoding.UTF8.GetBytes(md5));
				Assert.Equal(1, phone.Reply(Commands.ReceiveAmazonMp3)[0]);

				phone.Command(Commands.DoesTrackExist, record);
				Assert.Equal(1, phone.Reply(Commands.DoesTrackExist)[0]);
				Assert.Contains("Bought", Playlist3(phone, "Library", iTunesPlaylistType.Library, 0).Select(s => s.Name));
			}
			// The file is stored as artist/album/"01 - title.mp3" under the Amazon folder, using
			// the names read from the tag.
			string saved = Path.Combine(DRAVONOSettings.Singleton.AmazonPath, "New Band", "First", "01 - Bought.mp3");
			Assert.Equal(song, File.ReadAllBytes(saved));
			Assert.Contains("<string>" + DRAVONOSettings.Singleton.AmazonPlaylist + "</string>", File.ReadAllText(_library.XmlPath));
		}

		[Fact]
		public void AnUploadWithAWrongMd5IsDropped()
		{
			byte[] song = Encoding.ASCII.GetBytes("broken");
			using (var phone = Phone())
			{
				phone.Command(Commands.ReceiveAmazonMp3, PhoneClient.PhoneSong(0x78, "Broken", "New Band", "First", "mp3", song.Length));
				// Thirty-two zeros are never the real MD5 of "broken".
				Upload(phone, song, new string('0', 32));
				Assert.Equal(0, phone.Reply(Commands.ReceiveAmazonMp3)[0]);
			}
			string tmp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DRAVONO Studio", "amazonTmp.mp3");
			// The rejected upload must leave no temporary file behind in the application data
			// folder.
			Assert.False(File.Exists(tmp));
		}

		[Fact]
		public void PhotosAreUploadedIntoThePhotoFolderOnly()
		{
			string photos = DRAVONOSettings.Singleton.PhotoPath;
			Directory.CreateDirectory(photos);
			byte[] photo = Encoding.ASCII.GetBytes("photo bytes");
			using (var phone = Phone())
			{
				// The query is a list of encoded paths, here holding just one.
				var query = new List<byte>();
				query.AddRange(BitHelper.Encode("/camera/a.jpg"));
				phone.Command(Commands.GetPhotosToUpload, query.ToArray());
				// The reply gives a count, then one byte per path: 0 means not yet uploaded, and
				// after the upload the same path answers 1.
				Assert.Equal(1L, phone.ReadInt64());
				Assert.Equal(0, phone.ReadByte());

				phone.Command(Commands.UploadPhoto, Encoding.UTF8.GetBytes("/camera/a.jpg"));
				Upload(phone, photo, Md5(photo));
				Assert.Equal(1, phone.Reply(Commands.UploadPhoto)[0]);

				phone.Command(Commands.GetPhotosToUpload, query.ToArray());
				Assert.Equal(1L, phone.ReadInt64());
				Assert.Equal(1, phone.ReadByte());

				// A path that climbs out of the photo folder is refused with 0.
				phone.Command(Commands.UploadPhoto, Encoding.UTF8.GetBytes("/../escaped/b.jpg"));
				Upload(phone, photo, Md5(photo));
				Assert.Equal(0, phone.Reply(Commands.UploadPhoto)[0]);
			}
			// The leading slash is placed under the photo folder, so "/camera/a.jpg" lands at
			// photos/camera/a.jpg.
			Assert.Equal(photo, File.ReadAllBytes(Path.Combine(photos, "camera", "a.jpg")));
			Assert.False(Directory.Exists(Path.Combine(_folder, "escaped")));
		}
	}
}
