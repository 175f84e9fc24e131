// Stand-in for the device manager (the WMDM interop library) and an MTP phone. Every sub-folder
// of the folder named by WMDM_DEVICES is one connected phone whose single root storage is that
// folder. It enumerates, names, lists, creates, copies in, copies out and deletes storages,
// reports the free and total space of the disk they are on, and tells a registered sink when a
// device folder appears or goes. The interfaces carry only what the library in 003 calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace WMDMInterop
{
    public static class WMDMConstants
    {
        public const uint WMDM_FILE_ATTR_FOLDER = 0x00000008;
        public const uint WMDM_FILE_ATTR_FILE = 0x00000020;
        public const uint WMDM_MODE_BLOCK = 0x00000001;
        public const uint WMDM_CONTENT_FILE = 0x00000008;
        public const uint WMDM_CONTENT_FOLDER = 0x00000010;
        public const uint WMDM_STORAGECONTROL_INSERTINTO = 0x00000080;
        public const uint WMDM_MSG_DEVICE_ARRIVAL = 0;
        public const uint WMDM_MSG_DEVICE_REMOVAL = 1;
    }

    public interface IWMDMNotification
    {
        void WMDMMessage(uint dwMessageType, string pwszCanonicalName);
    }

    public interface IWMDeviceManager3
    {
        IWMDMEnumDevice EnumDevices2();
    }

    public interface IWMDMEnumDevice
    {
        /// <summary>Fetches the next device; fetched is 0 at the end.</summary>
        void Next(out IWMDMDevice3 device, out uint fetched);
    }

    public interface IWMDMDevice3
    {
        string GetName();
        string GetCanonicalName();
        IWMDMEnumStorage EnumStorage();
    }

    public interface IWMDMEnumStorage
    {
        void Next(out IWMDMStorage storage, out uint fetched);
    }

    public interface IWMDMStorageGlobals
    {
        ulong GetTotalSize();
        ulong GetTotalFree();
    }

    public interface IWMDMStorage
    {
        string GetName();
        uint GetAttributes();
        ulong GetSize();
        IWMDMEnumStorage EnumStorage();
        IWMDMStorageGlobals GetStorageGlobals();
    }

    public interface IWMDMStorageControl3
    {
        /// <summary>
        /// Inserts into this folder: a new folder named by name (WMDM_CONTENT_FOLDER), or a copy
        /// of the local file under the local file's name (WMDM_CONTENT_FILE).
        /// </summary>
        IWMDMStorage Insert3(uint fuMode, string pwszFileSource, string name);
        void Delete();
        void Read(string pwszFileDest);
    }

    /// <summary>The device manager: devices are the sub-folders of WMDM_DEVICES.</summary>
    public class MediaDevMgrClass : IWMDeviceManager3, IConnectionPointContainer, IConnectionPoint
    {
        private readonly string _root;
        private readonly Dictionary<int, IWMDMNotification> _sinks = new Dictionary<int, IWMDMNotification>();
        private HashSet<string> _present;
        private Timer _watch;
        private int _nextCookie = 1;

        public MediaDevMgrClass()
        {
            _root = Environment.GetEnvironmentVariable("WMDM_DEVICES");
        }

        private List<string> _folders()
        {
            return string.IsNullOrEmpty(_root) || !Directory.Exists(_root)
                ? new List<string>()
                : Directory.GetDirectories(_root).OrderBy(d => d, StringComparer.Ordinal).ToList();
        }

        public IWMDMEnumDevice EnumDevices2()
        {
            return new Enumerator<IWMDMDevice3>(_folders().Select(f => (IWMDMDevice3)new Device(f)));
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            // The riid argument is ignored and this object always answers, unlike the COM
            // contract, under which a container with no connection point for that interface
            // returns CONNECT_E_NOCONNECTION.
            ppCP = this;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            lock (_sinks)
            {
                pdwCookie = _nextCookie++;
                // A sink that is not an IWMDMNotification throws InvalidCastException here, where
                // a COM connection point returns CONNECT_E_CANNOTCONNECT.
                _sinks.Add(pdwCookie, (IWMDMNotification)pUnkSink);
                if (_watch == null)
                {
                    _present = new HashSet<string>(_folders());
                    // This stub finds arrivals and removals by polling the device folders every
                    // 500 milliseconds from the first Advise on. A sink can therefore hear of a
                    // change up to about half a second after it happens.
                    _watch = new Timer(_poll, null, 500, 500);
                }
            }
        }

        public void Unadvise(int dwCookie)
        {
            lock (_sinks)
            {
                // A cookie that was never handed out is ignored without error, where COM's
                // Unadvise returns CONNECT_E_NOCONNECTION.
                _sinks.Remove(dwCookie);
                if (_sinks.Count == 0 && _watch != null)
                {
                    _watch.Dispose();
                    _watch = null;
                }
            }
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(IWMDMNotification).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }

        /// <summary>Compares the device folders with the last look and reports the changes.</summary>
        private void _poll(object state)
        {
            List<IWMDMNotification> sinks;
            HashSet<string> now = new HashSet<string>(_folders());
            List<string> arrived, removed;
            lock (_sinks)
            {
                if (_watch == null)
                {
                    return;
                }
                arrived = now.Except(_present).ToList();
                removed = _present.Except(now).ToList();
                _present = now;
                sinks = _sinks.Values.ToList();
            }
            foreach (IWMDMNotification sink in sinks)
            {
                foreach (string folder in removed)
                {
                    sink.WMDMMessage(WMDMConstants.WMDM_MSG_DEVICE_REMOVAL, folder);
                }
                foreach (string folder in arrived)
                {
                    sink.WMDMMessage(WMDMConstants.WMDM_MSG_DEVICE_ARRIVAL, folder);
                }
            }
        }
    }

    internal class Enumerator<T> : IWMDMEnumDevice, IWMDMEnumStorage
    {
        private readonly Queue<T> _items;

        internal Enumerator(IEnumerable<T> items)
        {
            _items = new Queue<T>(items);
        }

        public void Next(out IWMDMDevice3 device, out uint fetched)
        {
            device = _items.Count > 0 ? (IWMDMDevice3)_items.Dequeue() : null;
            fetched = device == null ? 0u : 1u;
        }

        public void Next(out IWMDMStorage storage, out uint fetched)
        {
            storage = _items.Count > 0 ? (IWMDMStorage)_items.Dequeue() : null;
            fetched = storage == null ? 0u : 1u;
        }
    }

    internal class Device : IWMDMDevice3
    {
        private readonly string _folder;

        internal Device(string folder)
        {
            _folder = folder;
        }

        public string GetName()
        {
            return Path.GetFileName(_folder);
        }

        public string GetCanonicalName()
        {
            return _folder;
        }

        public IWMDMEnumStorage EnumStorage()
        {
            return new Enumerator<IWMDMStorage>(new[] { (IWMDMStorage)new Storage(_folder) });
        }
    }

    internal class Storage : IWMDMStorage, IWMDMStorageControl3, IWMDMStorageGlobals
    {
        private readonly string _path;

        internal Storage(string path)
        {
            _path = path;
        }

        public string GetName()
        {
            return Path.GetFileName(_path);
        }

        public uint GetAttributes()
        {
            if (Directory.Exists(_path)) return WMDMConstants.WMDM_FILE_ATTR_FOLDER;
            if (File.Exists(_path)) return WMDMConstants.WMDM_FILE_ATTR_FILE;
            throw new FileNotFoundException("No such storage", _path);
        }

        public ulong GetSize()
        {
            return File.Exists(_path) ? (ulong)new FileInfo(_path).Length : 0;
        }

        public IWMDMEnumStorage EnumStorage()
        {
            return new Enumerator<IWMDMStorage>(Directory.GetFileSystemEntries(_path)
                .OrderBy(p => p, StringComparer.Ordinal).Select(p => (IWMDMStorage)new Storage(p)));
        }

        public IWMDMStorageGlobals GetStorageGlobals()
        {
            return this;
        }

        public ulong GetTotalSize()
        {
            return (ulong)new DriveInfo(_path).TotalSize;
        }

        public ulong GetTotalFree()
        {
            return (ulong)new DriveInfo(_path).AvailableFreeSpace;
        }

        public IWMDMStorage Insert3(uint fuMode, string pwszFileSource, string name)
        {
            if ((fuMode & WMDMConstants.WMDM_CONTENT_FOLDER) != 0)
            {
                string folder = Path.Combine(_path, name);
                if (File.Exists(folder)) return null;
                Directory.CreateDirectory(folder);
                return new Storage(folder);
            }
            // The local path may use either separator.
            string target = Path.Combine(_path, pwszFileSource.Substring(pwszFileSource.LastIndexOfAny(new[] { '/', '\\' }) + 1));
            // For a file the name argument is not used, and the copy takes the source file's own
            // name. The real Insert3 names the new object by its destination-name argument.
            File.Copy(pwszFileSource, target, true);
            return new Storage(target);
        }

        public void Delete()
        {
            if (Directory.Exists(_path)) Directory.Delete(_path, true);
            else File.Delete(_path);
        }

        public void Read(string pwszFileDest)
        {
            File.Copy(_path, pwszFileDest, true);
        }
    }
}
