using System;
using System.Text;
using Xunit;

namespace iSyncrWiFi.Tests
{
	public class WiFiTests : IDisposable
	{
		private readonly SocketListener _listener;
		private readonly int _port;

		public WiFiTests()
		{
			new TestLibrary();
			DRAVONOSettings.Singleton.LastIP = "127.0.0.1";
			_port = PhoneClient.FreePort();
			_listener = new SocketListener(DRAVONOSettings.Singleton);
			_listener.StartListening(_port);
		}

		public void Dispose()
		{
			_listener.Dispose();
		}

		[Fact]
		public void IdentifyHostAnswersTheIdentifierWithoutPassword()
		{
			using (var phone = new PhoneClient(_port))
			{
				phone.Send(new[] { (byte)Commands.IdentifyHost });
				phone.Send(new byte[4]);
				Assert.Equal((byte)Commands.IdentifyHost, phone.ReadByte());
				string identifier = Encoding.UTF8.GetString(phone.Read(phone.ReadInt32()));
				Assert.Equal(DRAVONOSettings.Singleton.Identifier, identifier);
				Assert.StartsWith(DRAVONOSettings.Version + ":" + DRAVONOSettings.Singleton.HostName + ":", identifier);
			}
		}
	}
}
