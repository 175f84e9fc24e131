using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iSyncrWiFi.Tests
{
	/// <summary>
	/// A library in the player's format under a new temporary folder: the XML of data/ with the
	/// music files it names and a cover.jpg beside some of them.
	/// </summary>
	internal class TestLibrary
	{
		public readonly string Root;
		public readonly string XmlPath;

		public TestLibrary()
		{
			Root = Path.Combine(Path.GetTempPath(), "lib-" + Guid.NewGuid().ToString("N"));
			string xml = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "library.xml")).Replace("{ROOT}", Root);
			var files = new Regex("<key>Size</key><integer>(\\d+)</integer>.*?<key>Location</key><string>file://localhost([^<]*)</string>", RegexOptions.Singleline);
			foreach (Match m in files.Matches(xml))
			{
				string path = Uri.UnescapeDataString(m.Groups[2].Value);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllBytes(path, Content(int.Parse(m.Groups[1].Value)));
			}
			foreach (string folder in new[] { "Ann Arbor/Sunrise", "Podcasts/Weekly Talk" })
			{
				File.WriteAllBytes(Path.Combine(Root, folder, "cover.jpg"), Encoding.ASCII.GetBytes("JPEG " + folder));
			}
			XmlPath = Path.Combine(Root, "library.xml");
			File.WriteAllText(XmlPath, xml);
		}

		/// <summary>
		/// A copy of this library's XML with a user playlist of that many new tracks (small files
		/// in their own folder); returns the copy's path.
		/// </summary>
		public string AddBigPlaylist(string name, int count)
		{
			var tracks = new StringBuilder();
			var items = new StringBuilder();
			for (int i = 0; i < count; i++)
			{
				int id = 5000 + i;
				string path = Path.Combine(Root, "Big Band", "Big Album", "track" + i + ".mp3");
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, "song " + i);
				tracks.AppendFormat("<key>{0}</key><dict><key>Track ID</key><integer>{0}</integer><key>Name</key><string>Track {1}</string>" +
					"<key>Artist</key><string>Big Band</string><key>Album</key><string>Big Album</string><key>Kind</key><string>MPEG audio file</string>" +
					"<key>Size</key><integer>{2}</integer><key>Persistent ID</key><string>{3:X16}</string><key>Track Type</key><string>File</string>" +
					"<key>Location</key><string>file://localhost{4}</string></dict>", id, i, new FileInfo(path).Length, 0xB00000 + i, path.Replace(" ", "%20"));
				items.AppendFormat("<dict><key>Track ID</key><integer>{0}</integer></dict>", id);
			}
			string xml = File.ReadAllText(XmlPath)
				.Replace("<key>Tracks</key>\n\t<dict>", "<key>Tracks</key>\n\t<dict>" + tracks)
				.Replace("<key>Playlists</key>\n\t<array>", "<key>Playlists</key>\n\t<array><dict><key>Name</key><string>" + name +
					"</string><key>Playlist ID</key><integer>4999</integer><key>Playlist Persistent ID</key><string>00000000000C0001</string>" +
					"<key>Playlist Items</key><array>" + items + "</array></dict>");
			string copy = Path.Combine(Root, "big-library.xml");
			File.WriteAllText(copy, xml);
			return copy;
		}

		/// <summary>
		/// Points the player stand-in at that library, then waits until TuneHelper holds no other
		/// one open: connections of an earlier class may still be ending, and while any of them
		/// keeps the player open, a new connection is served the library it was opened with.
		/// </summary>
		public static void Serve(string xmlPath)
		{
			Environment.SetEnvironmentVariable("ITUNES_LIBRARY_XML", xmlPath);
			var end = DateTime.Now.AddSeconds(30);
			string open;
			while ((open = TuneHelper.GetXMLPathg()) != "" && open != xmlPath)
			{
				Assert.True(DateTime.Now < end, "the player is still open on " + open);
				Thread.Sleep(50);
			}
		}

		public static byte[] Content(int size)
		{
			var data = new byte[size];
			for (int i = 0; i < size; i++)
			{
				data[i] = (byte)(i * 7 % 251);
			}
			return data;
		}

	}

	/// <summary>A phone's side of the WiFi protocol, as SocketServer reads and writes it.</summary>
	internal class PhoneClient : IDisposable
	{
		private readonly TcpClient _client;
		private readonly NetworkStream _stream;

		public PhoneClient(int port)
		{
			_client = new TcpClient();
			_client.Connect(IPAddress.Loopback, port);
			_client.ReceiveTimeout = 20000;
			_stream = _client.GetStream();
		}

		public static int FreePort()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		public void Send(byte[] data)
		{
			_stream.Write(data, 0, data.Length);
		}

		/// <summary>A command byte, the payload's 8-byte length, then the payload.</summary>
		public void Command(Commands command, byte[] payload)
		{
			Send(new[] { (byte)command });
			Send(BitConverter.GetBytes((long)payload.Length));
			Send(payload);
		}

		public byte[] Read(int count)
		{
			var data = new byte[count];
			int read = 0;
			while (read < count)
			{
				int n = _stream.Read(data, read, count - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
				read += n;
			}
			return data;
		}

		public byte ReadByte()
		{
			return Read(1)[0];
		}

		public int ReadInt32()
		{
			return BitConverter.ToInt32(Read(4), 0);
		}

		public long ReadInt64()
		{
			return BitConverter.ToInt64(Read(8), 0);
		}

		/// <summary>IdentifyHost, the one command without a length; returns the identifier.</summary>
		public string Identify()
		{
			Send(new[] { (byte)Commands.IdentifyHost });
			Send(new byte[4]);
			Assert.Equal((byte)Commands.IdentifyHost, ReadByte());
			return Encoding.UTF8.GetString(Read(ReadInt32()));
		}

		/// <summary>A reply written by WriteToSocket: command byte, 8-byte length, data.</summary>
		public byte[] Reply(Commands expected)
		{
			Assert.Equal((byte)expected, ReadByte());
			return Read((int)ReadInt64());
		}

		/// <summary>The pulses of a long update: 2 while working, then 1 (success) or 0.</summary>
		public byte Pulses()
		{
			byte pulse;
			do
			{
				Assert.Equal(1L, ReadInt64());
				pulse = ReadByte();
			} while (pulse == 2);
			return pulse;
		}

		/// <summary>Sends the stored salted hash, as the phone does; true when accepted.</summary>
		public bool Login(string hash)
		{
			Command(Commands.ReceivePassword, new byte[0]);
			long challengeLength = ReadInt64();
			Read((int)challengeLength);
			byte[] data = Encoding.UTF8.GetBytes(hash);
			Send(BitConverter.GetBytes((long)data.Length));
			Send(data);
			return Reply(Commands.ReceivePassword)[0] == 1;
		}

		/// <summary>Song records up to the terminating one (play count -1).</summary>
		public List<ServerSong> Songs()
		{
			var songs = new List<ServerSong>();
			while (true)
			{
				var song = new ServerSong(Read((int)ReadInt64()));
				if (song.PlayCount == -1)
				{
					return songs;
				}
				songs.Add(song);
			}
		}

		/// <summary>A song record as the phone sends it, in the field order SongInfo(byte[]) reads.</summary>
		public static byte[] PhoneSong(long id, string name, string artist, string album, string fileType, long fileSize)
		{
			var data = new List<byte>();
			data.AddRange(BitHelper.Encode(id));
			foreach (string s in new[] { name, artist, artist, album, "", "" })
			{
				data.AddRange(BitHelper.Encode(s));
			}
			data.AddRange(BitHelper.Encode(1L));
			data.AddRange(BitHelper.Encode(0L));
			data.AddRange(BitHelper.Encode(0L));
			data.AddRange(BitHelper.Encode(fileType));
			data.AddRange(BitHelper.Encode(fileSize));
			foreach (bool b in new[] { false, true, true, false, false, false })
			{
				data.AddRange(BitHelper.Encode(b));
			}
			for (int i = 0; i < 4; i++)
			{
				data.AddRange(BitHelper.Encode(0L));
			}
			return data.ToArray();
		}

		public void Dispose()
		{
			_client.Close();
		}
	}

	/// <summary>The leading fields of a song record, in the order BitHelper.Encode(SongInfo) writes them.</summary>
	internal class ServerSong
	{
		public long ID, TrackNum, PlayCount, Rating, FileSize;
		public string Name, Artist, AlbumArtist, Album, Genre, Year, FilePath, FileType, FileName;

		public ServerSong(byte[] data)
		{
			long i = 0;
			ID = BitHelper.DecodeInt64(data, ref i);
			Name = BitHelper.DecodeString(data, ref i);
			Artist = BitHelper.DecodeString(data, ref i);
			AlbumArtist = BitHelper.DecodeString(data, ref i);
			Album = BitHelper.DecodeString(data, ref i);
			Genre = BitHelper.DecodeString(data, ref i);
			Year = BitHelper.DecodeString(data, ref i);
			TrackNum = BitHelper.DecodeInt64(data, ref i);
			PlayCount = BitHelper.DecodeInt64(data, ref i);
			Rating = BitHelper.DecodeInt64(data, ref i);
			FilePath = BitHelper.DecodeString(data, ref i);
			FileType = BitHelper.DecodeString(data, ref i);
			FileName = BitHelper.DecodeString(data, ref i);
			FileSize = BitHelper.DecodeInt64(data, ref i);
		}
	}
}
