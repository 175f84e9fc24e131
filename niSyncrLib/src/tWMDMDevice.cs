/*
 * Wraps one device handle. Its root storages are enumerated the first time they are needed and
 * kept. Free and total space are sums over those roots. Release disposes the roots and drops both
 * references.
 */
using System;
using System.Collections.Generic;

using WMDMInterop;

namespace n_iSyncrLib
{
    public partial class tWMDMDevice : IDisposable
    {
        private IWMDMDevice3 mDevice;

        /// <summary>
        /// Null until GetChildren first runs, and again after Release.
        /// </summary>
        private List<tWMDMStorage> mChildren;

        public tWMDMDevice(IWMDMDevice3 device)
        {
            mDevice = device;
        }

        public string Name
        {
            // Empty once the device has been released.
            get { return mDevice == null ? "" : mDevice.GetName(); }
        }

        /// <summary>
        /// The root storages, read from the device once.
        /// </summary>
        public List<tWMDMStorage> GetChildren()
        {
            if (mChildren == null)
            {
                mChildren = new List<tWMDMStorage>();
                IWMDMEnumStorage storages = mDevice.EnumStorage();
                IWMDMStorage storage;
                uint fetched;
                // Next runs before each test; a fetch count of 0 ends the enumeration.
                for (storages.Next(out storage, out fetched); fetched > 0; storages.Next(out storage, out fetched))
                {
                    mChildren.Add(new tWMDMStorage(storage));
                }
            }

            return mChildren;
        }

        /// <summary>
        /// Summed over the root storages.
        /// </summary>
        public ulong FreeSpace()
        {
            ulong free = 0;
            foreach (tWMDMStorage storage in GetChildren())
            {
                // The storage globals are queried again on every call, so the sum reflects the
                // device at that moment.
                free += storage.Storage.GetStorageGlobals().GetTotalFree();
            }

            return free;
        }

        public ulong TotalSpace()
        {
            ulong total = 0;
            foreach (tWMDMStorage storage in GetChildren())
            {
                total += storage.Storage.GetStorageGlobals().GetTotalSize();
            }

            return total;
        }

        /// <summary>
        /// Releases the root storages and the device.
        /// </summary>
        public void Release()
        {
            if (mChildren != null)
            {
                foreach (tWMDMStorage storage in mChildren)
                {
                    storage.Dispose();
                }
            }

            // After this, Name returns "".
            mChildren = null;
            mDevice = null;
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

        public override string ToString()
        {
            return Name;
        }
    }
}
