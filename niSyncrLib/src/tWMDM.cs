/*
 * Wraps one connected device in a path-based file API: delete, push a local file, pull to a local
 * file, walk, clean and size folders. Every path is resolved through the private tCache, which
 * stores normalized lowercase slash-prefixed paths and reads a folder's contents from the device
 * only the first time a path through it is asked for. The methods that change the device (Delete,
 * Push and the folder creation below Push) then patch the cache themselves, so it stays in step
 * without being read again. The cache treats "/" as one merged folder holding the contents of
 * every root storage. Dispose releases the device first and then clears the cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using WMDMInterop;

namespace n_iSyncrLib
{
    partial class tWMDM : IDisposable
    {
        /// <summary>
        /// Set to null by ReleaseDevice; _ensureDirectory takes its first root storage when it
        /// creates a top-level folder, and the space queries go straight to it.
        /// </summary>
        private tWMDMDevice _device;

        /// <summary>
        /// Built on the same device; every path lookup in this class goes through it.
        /// </summary>
        private readonly tCache _cache;
        /// <summary>
        /// Checked with a case-sensitive EndsWith against the storage's own name, not the
        /// lowercased path.
        /// </summary>
        private ArrayList _specialFilesList;

        public tWMDM(tWMDMDevice device)
        {
            _device = device;
            _cache = new tCache(device);
            // Names ending so are the phone's own files (its databases, settings and licences)
            // and album art; CleanFolder leaves them.
            _specialFilesList = new ArrayList(new[] { ".db-journal", ".db", ".xml", "license", ".jpg", "pcprefs", "pcliteprefs", "macprefs", "macliteprefs", "litelicense" });
        }

        /// <summary>
        /// Removes a file or a folder with all it holds, and drops it and everything below it from
        /// the cache. False when the path is not on the device or the device refuses.
        /// </summary>
        public bool Delete(string path)
        {
            // The lookup reads from the device any folder on the path that has not been read yet.
            tWMDMStorage storage = _cache.GetStorage(path);
            if (storage == null)
            {
                return false;
            }

            // If the device throws, false is returned and the cache is left unchanged.
            try
            {
                ((IWMDMStorageControl3)storage.Storage).Delete();
            }
            catch (Exception)
            {
                return false;
            }

            // Descendants are collected while the path is still cached, because GetChildren
            // returns null for a path no longer in the cache. For a file the list stays empty.
            List<string> below = new List<string>();
            CollectChildren(path, below);
            foreach (string child in below)
            {
                _cache.Remove(child);
            }

            // Remove only drops the path's own keys. RemoveChild then takes the storage out of its
            // parent's list, which is matched by reference.
            _cache.Remove(path);
            _cache.RemoveChild(path, storage);
            return true;
        }

        /// <summary>
        /// Copies a local file to the device path, creating the folders on its way. An existing
        /// file is replaced when overwrite is set, else the push gives WMDM_FILE_EXISTS_IN_FOLDER.
        /// The device names the file after the local file.
        /// </summary>
        public int Push(string fromPath, string toPath, bool overwrite)
        {
            // An existing target is deleted before the insert; the result of Delete is not
            // checked.
            if (_cache.GetStorage(toPath) != null)
            {
                if (!overwrite)
                {
                    return (int)tEnums.WMDM_FILE_EXISTS_IN_FOLDER;
                }

                Delete(toPath);
            }

            // Null when the parent folders could not be found or created. For "/Music/Album/a.mp3"
            // this is the storage of "Music/Album".
            tWMDMStorage folder = _ensureDirectoryForFile(toPath);
            if (folder == null)
            {
                return (int)tEnums.WMDM_CAUTION_WRITE_STATUS_MASK;
            }

            // The folder is read before the new file is in it, so the file is listed only once.
            string folderPath = toPath.Substring(0, toPath.LastIndexOf("/"));
            _cache.GetChildren(folderPath);
            // The new file takes the local file's name, so the cache key below is built from
            // file.Name rather than the last part of toPath.
            tWMDMStorage file = folder.Insert(fromPath);
            if (file == null)
            {
                return (int)tEnums.WMDM_CAUTION_WRITE_STATUS_MASK;
            }

            // The file is added the same way _scan would add it: as its own path key and as an
            // entry in the folder's child list.
            _cache.AddToCache(folderPath + "/" + file.Name, file);
            _cache.AddNewChild(folderPath, file);
            return (int)tEnums.WMDM_S_OK;
        }

        /// <summary>
        /// Copies a device file to a local path; an existing local file is replaced only when
        /// overwrite is set.
        /// </summary>
        public int Pull(string fromPath, string toPath, bool overwrite)
        {
            // A folder is reported as not found, just like a missing path.
            tWMDMStorage storage = _cache.GetStorage(fromPath);
            if (storage == null || storage.IsFolder())
            {
                return (int)tEnums.WMDM_E_NOTFOUND;
            }

            // The local file is removed first, so Read writes to a fresh path.
            if (System.IO.File.Exists(toPath))
            {
                if (!overwrite)
                {
                    return (int)tEnums.WMDM_FILE_EXISTS_IN_FOLDER;
                }

                System.IO.File.Delete(toPath);
            }

            try
            {
                ((IWMDMStorageControl3)storage.Storage).Read(toPath);
            }
            catch (Exception)
            {
                // Any failure while reading is returned as the write-status code, not the
                // exception.
                return (int)tEnums.WMDM_CAUTION_WRITE_STATUS_MASK;
            }

            return (int)tEnums.WMDM_S_OK;
        }

        /// <summary>
        /// Reports every file below the folder with its size, depth first, until the observer
        /// answers false.
        /// </summary>
        public void EnumerateFolder(string path, iObserver observer)
        {
            // The boolean from the walk is dropped here; it only serves to unwind the recursion
            // early.
            _enumerateFolder(path, observer);
        }

        private bool _enumerateFolder(string path, iObserver observer)
        {
            // Null when the path is not a folder on the device. The walk then carries on, with
            // nothing reported.
            List<tWMDMStorage> children = _cache.GetChildren(path);
            if (children == null)
            {
                return true;
            }

            // The list is copied first, because it is the cache's own list, and the observer's
            // work could change it while the loop runs.
            foreach (tWMDMStorage child in children.ToArray())
            {
                string childPath = path + "/" + child.Name;
                // Folders are not reported, only files. A false from any depth stops the whole
                // walk.
                bool goOn = child.IsFolder() ? _enumerateFolder(childPath, observer) : observer.pathFound(childPath, child.Size);
                if (!goOn)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes every file below the folder that _cleanChildFile lets go, telling the observer
        /// of each, then the folders left empty.
        /// </summary>
        public void CleanFolder(string path, Dictionary<string, string> pathsToKeep, iObserver observer)
        {
            // The same cached list that Delete edits through RemoveChild, which is why the loop
            // below walks a copy.
            List<tWMDMStorage> children = _cache.GetChildren(path);
            if (children == null)
            {
                return;
            }

            foreach (tWMDMStorage child in children.ToArray())
            {
                string childPath = path + "/" + child.Name;
                if (child.IsFolder())
                {
                    // Children are cleaned first, so a folder emptied by this pass is removed in
                    // the same call.
                    CleanFolder(childPath, pathsToKeep, observer);
                    List<tWMDMStorage> left = _cache.GetChildren(childPath);
                    // An empty list means nothing is left, so the folder is deleted.
                    if (left == null || left.Count == 0)
                    {
                        Delete(childPath);
                    }
                }
                else if (_cleanChildFile(child, childPath, pathsToKeep, observer))
                {
                    if (observer != null)
                    {
                        // The observer hears of the file before it is deleted; its answer is not
                        // used here.
                        observer.pathFound(childPath, child.Size);
                    }

                    Delete(childPath);
                }
            }
        }

        private void ReleaseDevice()
        {
            // A second call finds the field null and does nothing.
            if (_device != null)
            {
                _device.Dispose();
            }

            _device = null;
        }

        /// <summary>
        /// Adds every path below the folder, each one before its own descendants. For "/A" holding
        /// folder "b", which holds "c", the result is "/A/b", "/A/b/c". Paths keep the device's
        /// case.
        /// </summary>
        public void CollectChildren(string path, List<string> collection)
        {
            List<tWMDMStorage> list = _cache.GetChildren(path);
            if (list == null || list.Count <= 0)
            {
                return;
            }

            foreach (tWMDMStorage child in list)
            {
                if (child == null)
                {
                    continue;
                }

                string childPath = path + "/" + child.Name;
                collection.Add(childPath);
                CollectChildren(childPath, collection);
            }
        }

        /// <summary>
        /// The storage's own size plus, recursively, the sizes of everything below it. A file
        /// returns its size; a missing path returns 0.
        /// </summary>
        public ulong Size(string path)
        {
            tWMDMStorage storage = _cache.GetStorage(path);
            ulong size = 0;
            if (storage != null)
            {
                size = storage.Size;
                // The storage works this out once, reading its children from the device the first
                // time.
                if (storage.HasChildren())
                {
                    List<tWMDMStorage> children = _cache.GetChildren(path);
                    if (children != null)
                    {
                        foreach (tWMDMStorage child in children)
                        {
                            string childPath = path + "/" + child.Name;
                            size = size + Size(childPath);
                        }
                    }
                }
            }

            return size;
        }

        private tWMDMStorage _ensureDirectoryForFile(string path)
        {
            // The leading slash is stripped and the file name is cut off, so "/Music/Album/a.mp3"
            // becomes "Music/Album". The stack starts empty for each call.
            if (path.StartsWith("/"))
            {
                path = path.Remove(0, 1);
            }

            path = path.Substring(0, path.LastIndexOf("/"));
            Stack stack = new Stack();
            _ensureDirectory(path, stack);
            return _cache.GetStorage(path);
        }

        /// <summary>
        /// Recursive. It climbs toward the root, pushing the name of each missing folder, until it
        /// reaches a folder that exists. It then pops the names and creates them downward. Example:
        /// for "Music/Album/Disc1" with only "Music" present, it pushes "Disc1" and then "Album",
        /// finds "Music", then creates "Album" and "Disc1" under it.
        /// </summary>
        private void _ensureDirectory(string folderPath, Stack toCreate)
        {
            if (folderPath.StartsWith("/"))
            {
                folderPath = folderPath.Remove(0, 1);
            }

            if (folderPath.Length == 0)
            {
                return;
            }

            // A cache hit ends the climb and moves to the creation loop below.
            tWMDMStorage storage = _cache.GetStorage(folderPath);
            if (storage == null)
            {
                if (!folderPath.Contains("/"))
                {
                    // A top-level folder always goes into the first root storage. With no root
                    // storages, nothing is created, and the caller's lookup returns null.
                    List<tWMDMStorage>.Enumerator enumerator = _device.GetChildren().GetEnumerator();
                    if (!enumerator.MoveNext())
                    {
                        return;
                    }

                    tWMDMStorage firstStorage = enumerator.Current;
                    tWMDMStorage created = firstStorage.CreateFolder(folderPath);
                    if (created != null)
                    {
                        _cache.AddToCache(folderPath, created);
                        // The parent key "" normalizes to "/", the merged root folder that _scan
                        // lists.
                        _cache.AddNewChild("", created);
                    }
                    else
                    {
                        // On failure, whatever the cache holds at that path is deleted and the
                        // creation is tried once more.
                        Delete(folderPath);
                        tWMDMStorage recreated = firstStorage.CreateFolder(folderPath);
                        if (recreated != null)
                        {
                            _cache.AddToCache(folderPath, recreated);
                            _cache.AddNewChild("", recreated);
                        }
                    }

                    // The folders below the new top-level one are still to be created.
                    if (toCreate.Count > 0 && _cache.GetStorage(folderPath) != null)
                    {
                        // The second call finds the new folder in the cache and runs the creation
                        // loop for the stacked names.
                        _ensureDirectory(folderPath, toCreate);
                    }
                }
                else
                {
                    // Splits off the last part: for "Music/Album" the parent is "Music" and the
                    // name pushed is "Album".
                    int lastIndex = folderPath.LastIndexOf("/");
                    string parentPath = folderPath.Substring(0, lastIndex);
                    string name = folderPath.Substring(lastIndex + 1, folderPath.Length - lastIndex - 1);
                    toCreate.Push(name);
                    _ensureDirectory(parentPath, toCreate);
                }
            }
            else
            {
                // A folder that could not be created ends the loop, with nothing below it created.
                while (toCreate.Count > 0 && storage != null)
                {
                    string name = (string)toCreate.Pop();
                    storage = storage.CreateFolder(name);
                    if (storage != null)
                    {
                        // The new folder goes into the current parent's list before folderPath
                        // moves down to it, so each level's key matches its depth.
                        _cache.AddNewChild(folderPath, storage);
                        folderPath = folderPath + "/" + name;
                        _cache.AddToCache(folderPath, storage);
                    }
                }
            }
        }

        public bool Exists(string path)
        {
            // Reads from the device, as needed, the folders along the path.
            return _cache.GetStorage(path) != null;
        }

        public ulong FreeSpace()
        {
            return _device.FreeSpace();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseDevice();
                }
                finally
                {
                    // The finally clears the cache even if releasing the device throws.
                    _cache.Dispose();
                }
            }
        }

        public bool HasAlbumArt(string path)
        {
            if (_cache.GetStorage(path) == null)
            {
                return false;
            }

            return _cache.GetStorage(path).HasAlbumArt();
        }

        public bool HasChildren(string path)
        {
            // True only when at least one direct child is a folder; a folder holding only files
            // gives false.
            bool hasFolder = false;
            if (_cache.GetStorage(path) == null)
            {
                return hasFolder;
            }

            List<tWMDMStorage> list = _cache.GetChildren(path);
            if (list == null || list.Count <= 0)
            {
                return hasFolder;
            }

            foreach (tWMDMStorage child in list)
            {
                if (child.IsFolder())
                {
                    hasFolder = true;
                    break;
                }
            }

            return hasFolder;
        }

        public bool Move(string fromPath, string toPath)
        {
            return true;
        }

        public ulong TotalSpace()
        {
            return _device.TotalSpace();
        }

        public void Dispose()
        {
            Dispose(true);
            // Nothing needs finalizing after an explicit dispose.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns false (keep) when the lowercased, slash-prefixed file path is a key in
        /// pathsToKeep, or when the child's name ends with any entry in _specialFilesList.
        /// Otherwise it returns true. Keys must be lowercase with a leading slash to match.
        /// </summary>
        private bool _cleanChildFile(tWMDMStorage child, string filePath, Dictionary<string, string> pathsToKeep, iObserver observer)
        {
            bool clean = true;
            string name = child.Name;
            filePath = filePath.ToLower();
            if (!filePath.StartsWith("/"))
            {
                filePath = filePath.Insert(0, "/");
            }

            if (pathsToKeep != null && pathsToKeep.ContainsKey(filePath))
            {
                clean = false;
            }
            else
            {
                foreach (string suffix in _specialFilesList)
                {
                    // Case-sensitive on the device's name, so "cover.JPG" does not match ".jpg"
                    // and is cleaned.
                    if (name.EndsWith(suffix))
                    {
                        clean = false;
                        break;
                    }
                }
            }

            return clean;
        }

        private partial class tCache : IDisposable
        {
            /// <summary>
            /// Read only when scanning "/", to reach the root storages.
            /// </summary>
            private tWMDMDevice _device;

            /// <summary>
            /// Maps each normalized path (see _ensureString) to its storage. The first entry for a
            /// key stays.
            /// </summary>
            private Dictionary<string, tWMDMStorage> _pathStorageMap;

            /// <summary>
            /// Empties and drops the maps, so the cache cannot be used after Dispose.
            /// </summary>
            private void ClearMaps()
            {
                _device = null;
                if (_pathStorageMap != null)
                {
                    _pathStorageMap.Clear();
                }

                _pathStorageMap = null;
                if (_pathChildrenMap != null)
                {
                    _pathChildrenMap.Clear();
                }

                _pathChildrenMap = null;
                if (_pathScannedMap != null)
                {
                    _pathScannedMap.Clear();
                }

                _pathScannedMap = null;
            }

            /// <summary>
            /// Folder path to its child list. GetChildren hands out this same list object, so
            /// callers see every later AddNewChild and RemoveChild.
            /// </summary>
            Dictionary<string, List<tWMDMStorage>> _pathChildrenMap;

            /// <summary>
            /// A key means the folder's contents are already in the two maps above. Only true is
            /// ever stored.
            /// </summary>
            Dictionary<string, bool> _pathScannedMap;

            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Only this exact key is removed. Descendants, and the entry in the parent's list, are
            /// left to the caller.
            /// </summary>
            public void Remove(string path)
            {
                path = _ensureString(path);
                if (_pathStorageMap.ContainsKey(path))
                {
                    _pathStorageMap.Remove(path);
                }

                if (_pathChildrenMap.ContainsKey(path))
                {
                    _pathChildrenMap.Remove(path);
                }

                if (_pathScannedMap.ContainsKey(path))
                {
                    _pathScannedMap.Remove(path);
                }
            }

            public void AddToCache(string path, tWMDMStorage storage)
            {
                path = _ensureString(path);
                if (!_pathStorageMap.ContainsKey(path))
                {
                    _pathStorageMap.Add(path, storage);
                }
            }

            /// <summary>
            /// Appends without checking for duplicates, so callers check _pathStorageMap first.
            /// </summary>
            public void AddNewChild(string path, tWMDMStorage storage)
            {
                path = _ensureString(path);
                if (_pathChildrenMap.ContainsKey(path))
                {
                    _pathChildrenMap[path].Add(storage);
                    return;
                }

                List<tWMDMStorage> list = new List<tWMDMStorage>();
                list.Add(storage);
                _pathChildrenMap.Add(path, list);
            }

            /// <summary>
            /// Lowercases, ensures a single leading slash and drops a trailing one except on the
            /// root. "Music/Album/" becomes "/music/album", "//x" becomes "/x", and "" becomes "/".
            /// Null is returned unchanged.
            /// </summary>
            public string _ensureString(string path)
            {
                if (path == null)
                {
                    return path;
                }

                path = path.ToLower();
                if (!path.StartsWith("/"))
                {
                    path = "/" + path;
                }

                if (path.StartsWith("//"))
                {
                    path = path.Remove(0, 1);
                }

                if (path.Length > 1 && path.EndsWith("/"))
                {
                    path = path.Remove(path.Length - 1);
                }

                return path;
            }

            /// <summary>
            /// Joins the first lastPart parts, each prefixed by a slash. For [music, album, a.mp3]
            /// and 2 it gives "/music/album"; for 0 it gives "".
            /// </summary>
            public string _buildString(string[] parts, int lastPart)
            {
                string path = "";
                for (int i = 0; i < lastPart; i++)
                {
                    path = path + "/" + parts[i];
                }

                return path;
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    ClearMaps();
                }
            }

            /// <summary>
            /// The storage at the path, reading from the device the folders on its way that were
            /// not read yet; null when the path is not on the device.
            /// </summary>
            public tWMDMStorage GetStorage(string path)
            {
                path = _ensureString(path);
                string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                // Every ancestor is read first, from "/" down, so each folder is in
                // _pathStorageMap before _scan looks it up. For "/music/a.mp3" it reads "/" and
                // then "/music". "/" itself has no key, so it returns null.
                for (int level = 0; level < parts.Length; level++)
                {
                    string folder = _ensureString(_buildString(parts, level));
                    if (!_scan(folder))
                    {
                        return null;
                    }
                }

                tWMDMStorage storage;
                return _pathStorageMap.TryGetValue(path, out storage) ? storage : null;
            }

            /// <summary>
            /// The storages in the folder at the path, read from the device the first time; null
            /// when the path is not a folder on the device.
            /// </summary>
            public List<tWMDMStorage> GetChildren(string path)
            {
                path = _ensureString(path);
                // GetStorage returns null for "/", so the root is let through directly.
                if (path != "/" && GetStorage(path) == null)
                {
                    return null;
                }

                if (!_scan(path))
                {
                    return null;
                }

                List<tWMDMStorage> children;
                // A folder that has been read but has no entry is empty, and gives a new empty
                // list.
                return _pathChildrenMap.TryGetValue(path, out children) ? children : new List<tWMDMStorage>();
            }

            /// <summary>
            /// Drops the storage from its parent folder's list.
            /// </summary>
            public void RemoveChild(string path, tWMDMStorage storage)
            {
                path = _ensureString(path);
                // For "/music" the parent "" normalizes to "/".
                string parent = _ensureString(path.Substring(0, path.LastIndexOf("/")));
                List<tWMDMStorage> children;
                if (_pathChildrenMap.TryGetValue(parent, out children))
                {
                    children.Remove(storage);
                }
            }

            /// <summary>
            /// Reads a folder's children from the device once (the root "/" holds what the root
            /// storages hold). False when the folder is not on the device.
            /// </summary>
            private bool _scan(string folder)
            {
                // Only a successful read is recorded; a failed one is tried again on the next
                // call.
                if (_pathScannedMap.ContainsKey(folder))
                {
                    return true;
                }

                List<tWMDMStorage> found = new List<tWMDMStorage>();
                if (folder == "/")
                {
                    foreach (tWMDMStorage root in _device.GetChildren())
                    {
                        // The children of every root storage are merged. When two roots share a
                        // name, the first one listed keeps the path.
                        found.AddRange(root.GetChildren());
                    }
                }
                else
                {
                    tWMDMStorage storage;
                    if (!_pathStorageMap.TryGetValue(folder, out storage) || !storage.IsFolder())
                    {
                        return false;
                    }

                    found.AddRange(storage.GetChildren());
                }

                foreach (tWMDMStorage child in found)
                {
                    string childPath = _ensureString(folder + "/" + child.Name);
                    // Storages put in the cache before the folder was read are not listed twice.
                    if (!_pathStorageMap.ContainsKey(childPath))
                    {
                        AddToCache(childPath, child);
                        AddNewChild(folder, child);
                    }
                }

                _pathScannedMap[folder] = true;
                return true;
            }

            public tCache(tWMDMDevice device)
            {
                _device = device;
                _pathStorageMap = new Dictionary<string, tWMDMStorage>();
                _pathChildrenMap = new Dictionary<string, List<tWMDMStorage>>();
                _pathScannedMap = new Dictionary<string, bool>();
            }
        }
    }
}
