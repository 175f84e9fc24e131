/*
 * Writes timestamped lines to one log file in the user's documents folder through
 * System.Diagnostics.Trace, under a single static lock. After 30000 writes, or after a failed
 * write, the listener is replaced and the file is deleted and recreated, so the log starts empty
 * again.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace iSyncrWiFi
{
	class Logger
	{
		/// <summary>
		/// Starts true so the first Log call creates the file.
		/// </summary>
		private static bool _reset = true;
		private static object _lockObject = new object ();
		private static int _logCount = 0;
		private static TextWriterTraceListener _writer = null;

		public Logger ()
		{
		}


		public static void Log (Exception e)
		{
			Log (e.Message);
			Log (e.StackTrace);
		}


		public static void Log (int index, string s)
		{
			Log (string.Format ("{0}: {1}", index, s));
		}

		public static void Log (string s)
		{
			DateTime d = DateTime.Now;

			s = string.Format ("{0} {1}: {2}", d.ToShortDateString (), d.ToLongTimeString (), s);

			lock (_lockObject) {
				// Post-increment compares the old value, so the reset fires on the 30001st call
				// since the last one.
				if (_logCount++ == 30000) {
					_reset = true;
					_logCount = 0;
				}

				if (_reset) {
					refreshLog ();
				}

				try {
					Trace.WriteLine (s);
					Trace.Flush ();
				} catch (Exception e) {
					// The failing message is dropped and the count restarts.
					_logCount = 0;

					refreshLog ();
				}
			}
		}

		private static void refreshLog()
		{
			try {
				if (_writer != null) {
					// Clear removes every Trace listener, not only this one.
					Trace.Listeners.Clear ();
					_writer.Flush ();
					_writer.Close ();
				}

				String logDir = Environment.GetFolderPath (Environment.SpecialFolder.Personal) + "\\DRAVONO Studio";
				Directory.CreateDirectory (logDir);
				logDir += "\\iSyncr.log";

				FileInfo f = new FileInfo (logDir);

				if (f.Exists) {
					// Cleared so Delete does not fail on a read-only file.
					f.IsReadOnly = false;

					File.Delete (logDir);
				}

				_writer = new TextWriterTraceListener (logDir);

				Trace.Listeners.Add (_writer);

				// A failure skips this, so when reached from a pending reset the next Log call
				// retries.
				_reset = false;
			} catch (Exception e) {

			}
		}
	}
}
