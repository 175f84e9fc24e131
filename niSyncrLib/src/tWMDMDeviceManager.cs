/*
 * Opens the device manager and subscribes a notification sink through its connection point. The
 * manager keeps a map from canonical device names to readable ones; GetDevices fills it, and
 * GetName reads it. When a device arrives or leaves, the sink passes the canonical name to the
 * Raise methods. These resolve it to a readable name and call DeviceConnected or
 * DeviceDisconnected with that name as the sender and null arguments. Every read and write of the
 * name map takes a lock on it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using WMDMInterop;

namespace n_iSyncrLib
{
    public partial class tWMDMDeviceManager : IDisposable
    {
        private IWMDeviceManager3 _manager;
        /// <summary>
        /// Null when the sink is not subscribed, so Release unsubscribes at most once.
        /// </summary>
        private int? _cookie;
        
        private IWMDMNotification _sink;
        private IConnectionPoint _connectionPoint;

        /// <summary>
        /// Canonical name to readable name; filled only by GetDevices.
        /// </summary>
        private readonly Dictionary<string, string> _names = new Dictionary<string, string>();

        /// <summary>
        /// Opens the device manager and registers a sink for device arrivals and removals.
        /// </summary>
        public tWMDMDeviceManager()
        {
            _manager = new MediaDevMgrClass();
            // The interface ID of the notification interface selects the connection point.
            Guid notification = typeof(IWMDMNotification).GUID;
            ((IConnectionPointContainer)_manager).FindConnectionPoint(ref notification, out _connectionPoint);
            _sink = new tNotificationSink(this);
            int cookie;
            // The cookie is the only handle Unadvise accepts.
            _connectionPoint.Advise(_sink, out cookie);
            _cookie = cookie;
        }

        /// <summary>
        /// The devices present now.
        /// </summary>
        public List<tWMDMDevice> GetDevices()
        {
            List<tWMDMDevice> devices = new List<tWMDMDevice>();
            IWMDMEnumDevice enumerator = _manager.EnumDevices2();
            IWMDMDevice3 device;
            uint fetched;
            // Each call enumerates the devices again, creates new wrappers and refreshes the
            // names.
            for (enumerator.Next(out device, out fetched); fetched > 0; enumerator.Next(out device, out fetched))
            {
                lock (_names)
                {
                    _names[device.GetCanonicalName()] = device.GetName();
                }
                devices.Add(new tWMDMDevice(device));
            }

            return devices;
        }

        /// <summary>
        /// The readable name of the device with that canonical name (a native string); a device
        /// not seen yet is looked up, and an unknown one keeps its canonical name.
        /// </summary>
        public string GetName(IntPtr canonicalName)
        {
            // The native string is read as UTF-16.
            string canonical = Marshal.PtrToStringUni(canonicalName);
            string name;
            lock (_names)
            {
                if (_names.TryGetValue(canonical, out name))
                {
                    return name;
                }
            }

            // On a miss, the devices are enumerated again to refresh the map, and the returned
            // list is dropped. No lock is held during the enumeration.
            GetDevices();
            lock (_names)
            {
                // A device still unknown is named by its canonical name.
                return _names.TryGetValue(canonical, out name) ? name : canonical;
            }
        }

        /// <summary>
        /// Unregisters the sink and releases the device manager.
        /// </summary>
        public void Release()
        {
            if (_connectionPoint != null && _cookie != null)
            {
                _connectionPoint.Unadvise(_cookie.Value);
            }

            _cookie = null;
            _connectionPoint = null;
            _sink = null;
            _manager = null;
        }

        /// <summary>
        /// Hands the device manager's messages to the manager's events.
        /// </summary>
        private class tNotificationSink : IWMDMNotification
        {
            private readonly tWMDMDeviceManager _owner;

            public tNotificationSink(tWMDMDeviceManager owner)
            {
                _owner = owner;
            }

            public void WMDMMessage(uint dwMessageType, string pwszCanonicalName)
            {
                // GetName takes a native pointer, so the string is copied into a buffer. The
                // buffer is freed only after the handlers return, and they get a managed string,
                // not the pointer.
                IntPtr name = Marshal.StringToHGlobalUni(pwszCanonicalName);
                try
                {
                    // Other message types are ignored.
                    if (dwMessageType == WMDMConstants.WMDM_MSG_DEVICE_ARRIVAL)
                    {
                        _owner.RaiseEventDeviceArrival(name);
                    }
                    else if (dwMessageType == WMDMConstants.WMDM_MSG_DEVICE_REMOVAL)
                    {
                        _owner.RaiseEventDeviceDisconnected(name);
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(name);
                }
            }
        }

        public event EventHandler DeviceConnected;
        protected void OnDeviceConnected(object sender, EventArgs e)
        {
            EventHandler handler = DeviceConnected;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public event EventHandler DeviceDisconnected;
        protected void OnDeviceDisconnected(object sender, EventArgs e)
        {
            EventHandler handler = DeviceDisconnected;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Release();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        internal void RaiseEventDeviceArrival(IntPtr canonicalName)
        {
            string name = GetName(canonicalName);
            // The handler is copied to a local, so an unsubscribe between the check and the call
            // cannot leave it null.
            EventHandler handler = DeviceConnected;
            if (handler != null)
            {
                // Handlers get the readable name as the sender and null for the event arguments.
                handler(name, null);
            }
        }

        internal void RaiseEventDeviceDisconnected(IntPtr canonicalName)
        {
            string name = GetName(canonicalName);
            EventHandler handler = DeviceDisconnected;
            if (handler != null)
            {
                handler(name, null);
            }
        }
    }
}
