using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iSyncrWiFi.Tests
{
	/// <summary>
	/// A library in the player's format under a new temporary folder: the XML of data/ with the
	/// music files it names, a cover.jpg beside some of them, and ITUNES_LIBRARY_XML pointed at it.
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
			Environment.SetEnvironmentVariable("ITUNES_LIBRARY_XML", XmlPath);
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

		public void Dispose()
		{
			_client.Close();
		}
	}
}
