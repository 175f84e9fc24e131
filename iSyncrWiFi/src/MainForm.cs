using System;
using System.Drawing;
using System.Windows.Forms;

namespace iSyncrWiFi
{
	/// <summary>
	/// The main window and the tray icon. It starts the WiFi listener and shows what the socket
	/// threads report; those threads reach the controls through Invoke.
	/// </summary>
	internal partial class MainForm : Form
	{
		private static MainForm _instance;

		private SocketListener _listener;
		private readonly NotifyIcon _notifyIcon = new NotifyIcon();
		internal readonly TextBox _statusBox = new TextBox();
		private readonly ProgressBar _transferProgress = new ProgressBar();
		internal readonly Label _serverInfo = new Label();
		private bool _exiting;

		public MainForm(bool otherInstanceClosed)
		{
			_instance = this;
			Text = DRAVONOSettings.Version;
			ClientSize = new Size(640, 560);
			Icon = SystemIcons.Application;

			_serverInfo.SetBounds(8, 8, 624, 40);
			_statusBox.Multiline = true;
			_statusBox.ReadOnly = true;
			_statusBox.ScrollBars = ScrollBars.Vertical;
			_statusBox.SetBounds(8, 436, 624, 90);
			_statusBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_transferProgress.SetBounds(8, 530, 624, 22);
			_transferProgress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Controls.AddRange(new Control[] { _serverInfo, _statusBox, _transferProgress });
			_buildUSBControls();

			_notifyIcon.Icon = SystemIcons.Application;
			_notifyIcon.Text = DRAVONOSettings.Version;
			_notifyIcon.ContextMenu = new ContextMenu(_menuItems());
			Menu = new MainMenu(_menuItems());
			_notifyIcon.DoubleClick += (s, e) => { Show(); Activate(); };
			_notifyIcon.Visible = true;

			FormClosed += (s, e) => _exit();

			_startListener();
			_showServerInformation();
			Show();
			_startUSB();
		}

		private void _startListener()
		{
			DRAVONOSettings settings = DRAVONOSettings.Singleton;
			if (!settings.TurnOffWiFi)
			{
				_listener = new SocketListener(settings);
				_listener.StartListening(settings.Port);
			}
		}

		private MenuItem[] _menuItems()
		{
			return new[]
			{
				new MenuItem(MyStrings.genString(tLocString.Sync), (s, e) => Sync()),
				new MenuItem(MyStrings.genString(tLocString.Options), (s, e) => ShowOptions()),
				new MenuItem(MyStrings.genString(tLocString.Exit), (s, e) => Close())
			};
		}

		/// <summary>
		/// Shows the Options dialog; after Save the listener restarts on a new port or as
		/// TurnOffWiFi says, and the window shows the new values.
		/// </summary>
		internal void ShowOptions()
		{
			DRAVONOSettings settings = DRAVONOSettings.Singleton;
			int port = settings.Port;
			bool wifiOff = settings.TurnOffWiFi;
			using (SettingsDialog dialog = new SettingsDialog(_usbSettings))
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
			}

			if (port != settings.Port || wifiOff != settings.TurnOffWiFi)
			{
				if (_listener != null)
				{
					_listener.Dispose();
					_listener = null;
				}
				_startListener();
			}
			_showServerInformation();
			if (_usbSettings != null)
			{
				_showUSBSettings(_usbSettings);
			}
		}

		private void _showServerInformation()
		{
			DRAVONOSettings settings = DRAVONOSettings.Singleton;
			_serverInfo.Text = String.Format("{0} {1}    {2} {3}    {4} {5}",
				MyStrings.genString(tLocString.HostnameLabel), settings.HostName,
				MyStrings.genString(tLocString.IPAddressLabel), settings.LastIP,
				MyStrings.genString(tLocString.PortLabel), settings.Port);
		}

		private void _exit()
		{
			if (_exiting)
			{
				return;
			}
			_exiting = true;
			if (_listener != null)
			{
				_listener.Dispose();
				_listener = null;
			}
			USBCore.Close();
			_notifyIcon.Visible = false;
			_notifyIcon.Dispose();
			Application.Exit();
		}

		/// <summary>
		/// Runs the action on the window's thread; does nothing before the window exists or after it
		/// is gone.
		/// </summary>
		private static void _onWindow(Action action)
		{
			MainForm form = _instance;
			if (form == null || form.IsDisposed || !form.IsHandleCreated)
			{
				return;
			}
			try
			{
				form.BeginInvoke(action);
			}
			catch (InvalidOperationException)
			{
			}
		}

		public static void Notify(string message)
		{
			Logger.Log(message);
			_onWindow(() =>
			{
				_instance._statusBox.AppendText(message + Environment.NewLine);
				if (DRAVONOSettings.Singleton.Toast)
				{
					_instance._notifyIcon.ShowBalloonTip(3000, DRAVONOSettings.Version, message, ToolTipIcon.Info);
				}
			});
		}

		public static void SetProgress(double fraction)
		{
			int percent = (int)Math.Round(Math.Max(0.0, Math.Min(1.0, fraction)) * 100);
			_onWindow(() => _instance._transferProgress.Value = percent);
		}

		/// <summary>
		/// Turns "major.minor.build" into one number that grows with the version: "5.0.1" gives
		/// 5000001 and "1.4.2" 1004002. Parts that are not numbers count as 0.
		/// </summary>
		public static int GetVersionCodeFromString(string version)
		{
			string[] parts = (version ?? "").Split('.');
			int code = 0;
			for (int i = 0; i < 3; i++)
			{
				int part = 0;
				if (i < parts.Length)
				{
					int.TryParse(parts[i], out part);
				}
				code = code * 1000 + Math.Min(Math.Max(part, 0), 999);
			}
			return code;
		}
	}
}
