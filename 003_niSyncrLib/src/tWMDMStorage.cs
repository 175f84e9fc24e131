using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using WMDMInterop;

using n_iSyncrLib;

namespace n_iSyncrLib
{
    public partial class tWMDMStorage : IDisposable
    {
        /// <summary>
        /// Names are matched case-insensitively elsewhere, because the cache lowercases every path
        /// key.
        /// </summary>
        private string _name;

        private ValueType _storagePtr;

        private bool m_attrsCached;

        private bool m_hasChildren;

        private bool m_hasChildrenCached;

        bool m_isFolder;

        private List<tWMDMStorage> _children;

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasAlbumArt()
        {
            return true;
        }

        public string Name => _name; public ulong _size;

        /// <summary>
        /// Runs the disposing path once, then removes this object from finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
            return;
        }

        public ValueType GetDate()
        {
            return null;
        }

        /// <summary>
        /// Cleanup runs only when disposing is true; a finalizer-style call with false does
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                td();
            }

            return;
        }
    }
}
