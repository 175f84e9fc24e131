using System;
using System.Threading;

using n_iSyncrLib;

namespace iSyncrWiFi
{
	/// <summary>
	/// Process-wide holder of one USBWorker; Open and Close reference-count it and the worker is
	/// destroyed when the count returns to zero.
	/// </summary>
	internal class USBCore
	{
		#region ==========static stuff==========
		private static int _refCount = 0;
		private static readonly object _refCountLock = new object();

		//flag for when we are getting reset
		private static bool _beingReset = false;

		//the singlton
		private static USBCore _singleton = null;

		//the usb worker
		private static USBWorker _worker = null;

		//the name of the device
		private static string _deviceName = null;

		//the ui in which to propogate functions to
		private static iUI _ui = null;


		/// <summary>
		///  Open the core
		/// </summary>
		public static void Open()
		{
			lock (_refCountLock)
			{
				try
				{
					// The count is raised before construction, so a failed constructor still
					// counts and needs a matching Close.
					_refCount++;
					if (_singleton == null)
					{
						_singleton = new USBCore();
					}
				}
				catch (TypeInitializationException e)
				{
					Logger.Log(e.InnerException);
				}
			}
		}

		public static void Close()
		{
			lock (_refCountLock)
			{
				_refCount--;
				if (_refCount == 0 && _singleton != null)
				{
					_singleton._cleanUp();
					_singleton = null;
				}
				else if (_refCount < 0)
				{
					// The count has already gone negative when this throws.
					throw new Exception(@"Called close on tApp too many times");
				}

			}
		}

		/// <summary>
		/// Not under the lock; setDeviceName later waits on this flag until the worker reports the
		/// reset finished.
		/// </summary>
		public static void Reset()
		{
			_beingReset = true;
			if (_worker != null)
			{
				_worker.Reset();
			}
		}

		/// <summary>
		/// Returns true if we have found a WMDM device
		/// This function may block for a while
		/// </summary>
		/// <returns></returns>
		public static bool wmdmExists()
		{
			// Throws if called before Open or after the final Close, since _worker is then null.
			return (_worker.wmdmExists());
		}


		/// <summary>
		/// forces the worker to do a USB rescan for devices
		/// </summary>
		public static void refreshDevices()
		{
			if (_worker != null)
			{
				_worker.refreshDevices();
			}
		}

		/// <summary>
		/// Sets the devices event monitor
		/// </summary>
		/// <param name="monitor"></param>
		public static void setEventMonitor(iDeviceEventMonitor monitor)
		{
			if (_worker != null)
			{
				_worker.setEventMonitor(monitor);
			}
		}

		/// <summary>
		/// Polls every 10 ms until the worker reports resetFinished, so the name is not applied to
		/// a worker still resetting.
		/// </summary>
		public static void setDeviceName(string deviceName)
		{
			//have to make sure the reset is done
			if (_beingReset)
			{
				do
				{
					Thread.Sleep(10);
					_beingReset = !_worker.resetFinished;
				} while (_beingReset);
			}
			_deviceName = deviceName;
		}

		/// <summary>
		/// Wrapper around the USBWorker setting storage
		/// </summary>
		/// <returns>The USBSettings object from USBWorker</returns>
		public static USBSettings getUSBSettings()
		{
			USBSettings usbSettings = null;
			while (usbSettings == null)
			{
				usbSettings = _worker.getUSBSettings();
				Thread.Sleep(100);
			}
			return usbSettings;

		}

		public static void SetUI(iUI ui)
		{
			_ui = ui;
			if (_worker != null)
			{
				_worker.setUI(ui);
			}
		}

		public static void Init()
		{
			_worker.init(_deviceName, _ui);
		}

		public static void UpdateDiskSize()
		{
			_worker.updateDiskSize(_deviceName, _ui);
		}

		public static void FinishedLoadingForm()
		{
			_worker.finishedLoadingForm(_deviceName, _ui);
		}

		public static void SyncPlaylists()
		{
			_worker.syncPlaylists(_deviceName, _ui);
		}

		public static void SaveSettings()
		{
			_worker.SaveSettings(_deviceName, _ui);
		}
		#endregion

		#region -------------------the good stuff ;)---------------------------

		/// <summary>
		/// Constructor.  Private, so only this class, singleton style, can create the object.
		///  Static functions outside the class use the Open and Close functions,
		///  Which do NOT call this, but instead add to a reference count.
		///  Open calls this function if there is no instance yet, signifying a recreate-call
		/// </summary>
		private USBCore()
		{
			//just startup the worker, 
			_worker = new USBWorker();
		}




		//cleanup the USBCore, by getting rid of the USBWorker, also (in case another USBWorker is reated)
		//by setting it to null
		private void _cleanUp()
		{
			//cleanup the USBWorker
			_worker.Destroy();
			_worker = null;
		}
		#endregion
	}


}
