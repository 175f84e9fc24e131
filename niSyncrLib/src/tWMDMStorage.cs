/*
 * Wraps one storage, which is a file or a folder. Its name and size are read when it is built. The
 * folder flag, the has-children flag and the child list are each read from the device once and
 * then kept. _insert creates a file or folder inside this storage and, if the child list was
 * already read, adds the new child to it so nothing is read again. Release disposes the children,
 * which in turn release theirs, and drops the storage.
 */
using System;
using System.Collections.Generic;

using WMDMInterop;

namespace n_iSyncrLib
{
    public partial class tWMDMStorage : IDisposable
    {
        private string _name;

        private IWMDMStorage _storage;

        /// <summary>
        /// Guards m_isFolder, so the attributes are read only once.
        /// </summary>
        private bool m_attrsCached;

        private bool m_hasChildren;

        /// <summary>
        /// Guards m_hasChildren, which _insert can also set.
        /// </summary>
        private bool m_hasChildrenCached;

        bool m_isFolder;

        /// <summary>
        /// Null until first read, and again after Release.
        /// </summary>
        private List<tWMDMStorage> _children;

        public tWMDMStorage(IWMDMStorage storage)
        {
            _storage = storage;
            _name = storage.GetName();
            _size = storage.GetSize();
        }

        internal IWMDMStorage Storage
        {
            get { return _storage; }
        }

        public ulong Size
        {
            get { return _size; }
        }

        public bool IsFolder()
        {
            if (!m_attrsCached)
            {
                // A storage is a folder when the folder bit is set in its attributes.
                m_isFolder = (_storage.GetAttributes() & WMDMConstants.WMDM_FILE_ATTR_FOLDER) != 0;
                m_attrsCached = true;
            }

            return m_isFolder;
        }

        public bool HasChildren()
        {
            if (!m_hasChildrenCached)
            {
                // The first call on a folder reads its children from the device.
                m_hasChildren = IsFolder() && GetChildren().Count > 0;
                m_hasChildrenCached = true;
            }

            return m_hasChildren;
        }

        /// <summary>
        /// The storages inside this folder, read from the device once.
        /// </summary>
        internal List<tWMDMStorage> GetChildren()
        {
            if (_children == null)
            {
                _children = new List<tWMDMStorage>();
                // A file gets an empty list, and that is kept as well.
                if (IsFolder())
                {
                    IWMDMEnumStorage storages = _storage.EnumStorage();
                    IWMDMStorage storage;
                    uint fetched;
                    for (storages.Next(out storage, out fetched); fetched > 0; storages.Next(out storage, out fetched))
                    {
                        _children.Add(new tWMDMStorage(storage));
                    }
                }
            }

            return _children;
        }

        /// <summary>
        /// Null when the device refuses, for example when a file has that name.
        /// </summary>
        public tWMDMStorage CreateFolder(string name)
        {
            return _insert(WMDMConstants.WMDM_CONTENT_FOLDER, null, name);
        }

        /// <summary>
        /// Copies the local file into this folder under the local file's name.
        /// </summary>
        internal tWMDMStorage Insert(string localPath)
        {
            return _insert(WMDMConstants.WMDM_CONTENT_FILE, localPath, null);
        }

        private tWMDMStorage _insert(uint content, string localPath, string name)
        {
            IWMDMStorage created;
            try
            {
                // Combines block mode, "insert into this storage" and the content type. A file
                // gives its local path and no name; a folder gives a name and no local path.
                created = ((IWMDMStorageControl3)_storage).Insert3(WMDMConstants.WMDM_MODE_BLOCK | WMDMConstants.WMDM_STORAGECONTROL_INSERTINTO | content, localPath, name);
            }
            catch (Exception)
            {
                return null;
            }

            if (created == null)
            {
                return null;
            }

            tWMDMStorage child = new tWMDMStorage(created);
            // If the list has not been read yet, a later GetChildren reads the new child from the
            // device instead.
            if (_children != null)
            {
                _children.Add(child);
            }

            // Set directly, without a device read, now that a child is known to exist.
            m_hasChildren = true;
            m_hasChildrenCached = true;
            return child;
        }

        /// <summary>
        /// Releases the children and the storage.
        /// </summary>
        public void Release()
        {
            if (_children != null)
            {
                foreach (tWMDMStorage child in _children)
                {
                    child.Dispose();
                }
            }

            _children = null;
            // Storage returns null from here on.
            _storage = null;
        }

        public bool HasAlbumArt()
        {
            return true;
        }

        public string Name => _name;

        private ulong _size;

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public ValueType GetDate()
        {
            return null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Release();
            }
        }
    }
}
