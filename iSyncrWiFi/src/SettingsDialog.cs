/*
 * Builds three tab pages in code and fills them from the device's USBSettings and
 * DRAVONOSettings.Singleton. Values are copied back only when Save is clicked, and the caller then
 * sees DialogResult.OK. _row stacks each label-and-field or check box row 26 pixels below the
 * last, using a running y per page. The tab choice is the one value stored at once: it goes to
 * ActiveSettingsPage on every tab change, whether or not the dialog is saved.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace iSyncrWiFi
{
	/// <summary>
	/// The Options dialog: the open device's USB settings, the WiFi settings and the WiFi server's
	/// information, one page each as ActiveSettingsPage names them. Save writes through the
	/// settings' setters; Cancel changes nothing.
	/// </summary>
	internal class SettingsDialog : Form
	{
		private readonly USBSettings _usb;
		internal readonly TabControl _pages = new TabControl();
		internal readonly CheckBox _syncOnlyChecked = new CheckBox();
		internal readonly CheckBox _syncAlbumArt = new CheckBox();
		internal readonly CheckBox _removeMusic = new CheckBox();
		internal readonly TextBox _folderName = new TextBox();
		internal readonly CheckBox _shouldUpload = new CheckBox();
		internal readonly TextBox _uploadPath = new TextBox();
		internal readonly TextBox _uploadPlaylist = new TextBox();
		internal readonly CheckBox _deleteAfterUpload = new CheckBox();
		internal readonly TextBox _libraryName = new TextBox();
		internal readonly NumericUpDown _port = new NumericUpDown();
		internal readonly TextBox _password = new TextBox();
		internal readonly TextBox _amazonPath = new TextBox();
		internal readonly TextBox _amazonPlaylist = new TextBox();
		internal readonly TextBox _photoPath = new TextBox();
		internal readonly TextBox _videoPath = new TextBox();
		internal readonly CheckBox _toast = new CheckBox();
		internal readonly CheckBox _turnOffWiFi = new CheckBox();
		internal readonly Button _save = new Button();

		/// <param name="usb">The open device's settings; null leaves the USB page disabled.</param>
		public SettingsDialog(USBSettings usb)
		{
			// Kept for Save; when it is null, Save leaves the USB settings alone.
			_usb = usb;
			DRAVONOSettings settings = DRAVONOSettings.Singleton;
			Text = MyStrings.genString(tLocString.iSyncrSettingsDialogHeader);
			ClientSize = new System.Drawing.Size(460, 330);
			FormBorderStyle = FormBorderStyle.FixedDialog;

			// Pages are added in a fixed order, USB, WiFi and then server information, which gives
			// them indexes 0, 1 and 2.
			TabPage usbPage = _page(tLocString.USBSettingsHeader);
			int y = 10;
			_row(usbPage, _syncOnlyChecked, tLocString.SyncOnlyChecked, ref y);
			_row(usbPage, _syncAlbumArt, tLocString.SynciTunesAlbumArt, ref y);
			_row(usbPage, _removeMusic, tLocString.RemoveMusicNotInThese, ref y);
			_row(usbPage, tLocString.FolderNameLabel, _folderName, ref y);
			_row(usbPage, _shouldUpload, tLocString.UploadMP3s, ref y);
			_row(usbPage, tLocString.UploadPathLabel, _uploadPath, ref y);
			_row(usbPage, tLocString.UploadPlaylistName, _uploadPlaylist, ref y);
			_row(usbPage, _deleteAfterUpload, tLocString.DeleteAfterUpload, ref y);
			if (usb != null)
			{
				_syncOnlyChecked.Checked = usb.SyncOnlyChecked;
				_syncAlbumArt.Checked = usb.SyncAlbumArt;
				_removeMusic.Checked = usb.RemoveMusic;
				_folderName.Text = usb.MusicFolderName;
				_shouldUpload.Checked = usb.ShouldUpload;
				_uploadPath.Text = usb.HostPathToUploadTo;
				_uploadPlaylist.Text = usb.UploadToPlaylist;
				_deleteAfterUpload.Checked = usb.DeleteAfterUpload;
			}
			else
			{
				// Disables every control on the page, including the captions _row added.
				foreach (Control control in usbPage.Controls)
				{
					control.Enabled = false;
				}
			}

			TabPage wifiPage = _page(tLocString.WiFiSettingsHeader);
			y = 10;
			_row(wifiPage, tLocString.LibraryNameLabel, _libraryName, ref y);
			// The full TCP port range; 0 is excluded.
			_port.Minimum = 1;
			_port.Maximum = 65535;
			_row(wifiPage, tLocString.PortLabel, _port, ref y);
			// The field starts empty and shows masked characters. The stored password is never
			// loaded into it.
			_password.UseSystemPasswordChar = true;
			_row(wifiPage, tLocString.PasswordLabel, _password, ref y);
			_row(wifiPage, tLocString.AmazonPathLabel, _amazonPath, ref y);
			_row(wifiPage, tLocString.AmazonPlaylistLabel, _amazonPlaylist, ref y);
			_row(wifiPage, tLocString.PhotoPathLabel, _photoPath, ref y);
			_row(wifiPage, tLocString.VideoPathLabel, _videoPath, ref y);
			_row(wifiPage, _toast, tLocString.EnableNotifications, ref y);
			_row(wifiPage, _turnOffWiFi, tLocString.TurnOffWiFi, ref y);
			_libraryName.Text = settings.LibraryName;
			// Clamped because NumericUpDown.Value throws outside the range: 0 becomes 1, and 70000
			// becomes 65535.
			_port.Value = Math.Max(_port.Minimum, Math.Min(_port.Maximum, settings.Port));
			_amazonPath.Text = settings.AmazonPath;
			_amazonPlaylist.Text = settings.AmazonPlaylist;
			_photoPath.Text = settings.PhotoPath;
			_videoPath.Text = settings.VideoPath;
			_toast.Checked = settings.Toast;
			_turnOffWiFi.Checked = settings.TurnOffWiFi;

			TabPage infoPage = _page(tLocString.ServerInformationHeader);
			y = 10;
			_row(infoPage, tLocString.HostnameLabel, new Label { Text = settings.HostName }, ref y);
			// Lists every address GetAllAddresses returns, separated by commas.
			_row(infoPage, tLocString.IPAddressLabel, new Label { Text = string.Join(", ", settings.GetAllAddresses().Select(a => a.Address.ToString())) }, ref y);
			_row(infoPage, tLocString.PortLabel, new Label { Text = settings.Port.ToString() }, ref y);
			_row(infoPage, tLocString.APIVersion, new Label { Text = DRAVONOSettings.APIVersion }, ref y);

			_pages.SetBounds(4, 4, 452, 280);
			// The enum value is used directly as the tab index, so it must follow the page order
			// above. The handler is attached after this line, so the initial selection is not
			// written back.
			_pages.SelectedIndex = (int)settings.ActiveSettingsPage;
			_pages.SelectedIndexChanged += (s, e) => DRAVONOSettings.Singleton.ActiveSettingsPage = (ActiveSettingsPage)_pages.SelectedIndex;
			Controls.Add(_pages);

			_save.Text = MyStrings.genString(tLocString.SaveButton);
			_save.SetBounds(266, 294, 90, 28);
			// Save runs before DialogResult is set. Setting DialogResult closes the modal dialog,
			// and ShowDialog returns OK to the caller.
			_save.Click += (s, e) => { Save(); DialogResult = DialogResult.OK; };
			// Its DialogResult closes the dialog without calling Save.
			Button cancel = new Button { Text = MyStrings.genString(tLocString.CancelButton), DialogResult = DialogResult.Cancel };
			cancel.SetBounds(362, 294, 90, 28);
			Controls.Add(_save);
			Controls.Add(cancel);
			// Enter clicks Save and Escape clicks Cancel.
			AcceptButton = _save;
			CancelButton = cancel;
		}

		private TabPage _page(tLocString title)
		{
			TabPage page = new TabPage(MyStrings.genString(title));
			_pages.TabPages.Add(page);
			return page;
		}

		private static void _row(TabPage page, CheckBox box, tLocString text, ref int y)
		{
			box.Text = MyStrings.genString(text);
			box.SetBounds(10, y, 420, 22);
			page.Controls.Add(box);
			y += 26;
		}

		/// <summary>
		/// Puts the caption at x 10, lowered 3 pixels to line up with the field's text, and the
		/// field at x 164.
		/// </summary>
		private static void _row(TabPage page, tLocString label, Control field, ref int y)
		{
			Label caption = new Label { Text = MyStrings.genString(label) };
			caption.SetBounds(10, y + 3, 150, 20);
			field.SetBounds(164, y, 266, 22);
			page.Controls.Add(caption);
			page.Controls.Add(field);
			y += 26;
		}

		/// <summary>
		/// Writes the pages through the settings' setters; an empty password field keeps the
		/// password.
		/// </summary>
		internal void Save()
		{
			// Settings are written one setter at a time, in the order the pages show them.
			DRAVONOSettings settings = DRAVONOSettings.Singleton;
			if (_usb != null)
			{
				_usb.SyncOnlyChecked = _syncOnlyChecked.Checked;
				_usb.SyncAlbumArt = _syncAlbumArt.Checked;
				_usb.RemoveMusic = _removeMusic.Checked;
				_usb.MusicFolderName = _folderName.Text;
				_usb.ShouldUpload = _shouldUpload.Checked;
				_usb.HostPathToUploadTo = _uploadPath.Text;
				_usb.UploadToPlaylist = _uploadPlaylist.Text;
				_usb.DeleteAfterUpload = _deleteAfterUpload.Checked;
			}

			settings.LibraryName = _libraryName.Text;
			// The cast cannot overflow, because the control's range is 1 to 65535.
			settings.Port = (int)_port.Value;
			// Both password properties receive the same typed text. An empty field skips both, so
			// the existing password stays.
			if (_password.Text.Length > 0)
			{
				settings.SHA512Password = _password.Text;
				settings.MD5Password = _password.Text;
			}
			settings.AmazonPath = _amazonPath.Text;
			settings.AmazonPlaylist = _amazonPlaylist.Text;
			settings.PhotoPath = _photoPath.Text;
			settings.VideoPath = _videoPath.Text;
			settings.Toast = _toast.Checked;
			// MainForm.ShowOptions compares Port and TurnOffWiFi before and after the dialog to
			// decide whether to restart the listener.
			settings.TurnOffWiFi = _turnOffWiFi.Checked;
		}
	}
}
