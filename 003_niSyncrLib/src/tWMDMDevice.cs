using System;
using System.Collections.Generic;

using WMDMInterop;

namespace n_iSyncrLib
{
    public partial class tWMDMDevice : IDisposable
    {
        private ValueType mDevicePtr;

        private List<tWMDMStorage> mChildren;

        private IWMDMDevice3 mCastedDevicePtr;

        /// <summary>
        /// Cleanup runs only when disposing is true; a call with false does nothing here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                te();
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
        /// Declared with new, so this hides object.ToString: a caller holding the device as object
        /// gets the default text, not Name.
        /// </summary>
        public new virtual string ToString()
        {
            return Name;
        }
    }
}
