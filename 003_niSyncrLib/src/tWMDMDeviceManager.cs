using System;
using System.Runtime.CompilerServices;
using WMDMInterop;

namespace n_iSyncrLib
{
    public partial class tWMDMDeviceManager : IDisposable
    {
        private ValueType pDeviceManager;
        private ValueType pCookie;
        
        private ValueType pSink;
        private ValueType pConnectionPoint;

        public event EventHandler DeviceConnected;
        [SpecialName]
        protected void raise_DeviceConnected(object value0, EventArgs value1)
        {
            // Copying the delegate first keeps an unsubscribe between the null check and the call
            // from leaving it null.
            EventHandler local = DeviceConnected;
            if (local != null)
            {
                local(value0, value1);
            }

            return;
        }

        public event EventHandler DeviceDisconnected;
        [SpecialName]
        protected void raise_DeviceDisconnected(object value0, EventArgs value1)
        {
            EventHandler local = DeviceDisconnected;
            if (local != null)
            {
                local(value0, value1);
            }

            return;
        }

        /// <summary>
        /// Cleanup runs only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                tj();
            }

            return;
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
            return;
        }

        /// <summary>
        /// Sender is the name string from GetName and the EventArgs are null, so handlers must cast
        /// sender and not read the args.
        /// </summary>
        internal void RaiseEventDeviceArrival(IntPtr canonicalName)
        {
            EventHandler local;
            string text = GetName(canonicalName);
            local = DeviceConnected;
            if (local != null)
            {
                local(text, null);
            }

            return;
        }

        internal void RaiseEventDeviceDisconnected(IntPtr canonicalName)
        {
            EventHandler local;
            string text = GetName(canonicalName);
            local = DeviceDisconnected;
            if (local != null)
            {
                local(text, null);
            }

            return;
        }
    }
}
