using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using WMDMInterop;

namespace n_iSyncrLib
{
    partial class tWMDM : IDisposable
    {
        private tWMDMDevice _device;

        private readonly tCache _cache;
        private ArrayList _specialFilesList;

        /// <summary>
        /// The field is nulled after disposal, so a second call does nothing.
        /// </summary>
        private void ReleaseDevice()
        {
            IDisposable current = _device;
            if (current != null)
            {
                current.Dispose();
            }

            _device = null;
            return;
        }

        /// <summary>
        /// Depth-first and pre-order: each child's path is added before its descendants. Only
        /// cached children count and null entries are skipped. Example: "/music" with child "a"
        /// adds "/music/a".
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

                string text = path + "/" + child.Name;
                collection.Add(text);
                CollectChildren(text, collection);
            }
        }

        /// <summary>
        /// Own size plus the recursive size of every cached child; an uncached path yields 0.
        /// Example: a folder of size 0 holding files of 3 and 5 gives 8.
        /// </summary>
        public ulong Size(string path)
        {
            tWMDMStorage storage = _cache.GetStorage(path);
            ulong size = 0;
            if (storage != null)
            {
                size = storage.Size;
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

        /// <summary>
        /// Strips one leading slash and drops the last segment, so "/music/a/b.mp3" yields
        /// "music/a". The rest must still contain '/', or LastIndexOf returns -1 and Substring
        /// throws.
        /// </summary>
        private tWMDMStorage _ensureDirectoryForFile(string path)
        {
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
        /// Walks up the path, pushing each missing segment name, until it reaches a cached
        /// ancestor. Folders are then created from that ancestor downward, because names pop in
        /// reverse push order. Example: "a/b/c" with only "a" cached pushes "c" then "b", then
        /// creates "a/b" and then "a/b/c".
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

            tWMDMStorage storage = _cache.GetStorage(folderPath);
            if (storage == null)
            {
                if (!folderPath.Contains("/"))
                {
                    // A missing top-level folder is created under the device's first storage only;
                    // with no storages nothing is created.
                    List<tWMDMStorage>.Enumerator enumerator = _device.GetChildren().GetEnumerator();
                    if (!enumerator.MoveNext())
                    {
                        return;
                    }

                    tWMDMStorage storage2 = enumerator.Current;
                    tWMDMStorage created = storage2.CreateFolder(folderPath);
                    if (created != null)
                    {
                        _cache.AddToCache(folderPath, created);
                        _cache.AddNewChild("", created);
                    }
                    else
                    {
                        // When a create fails, Delete runs on the same path and the create is
                        // tried once more. If that also fails, the cache is left unchanged.
                        Delete(folderPath);
                        tWMDMStorage created2 = storage2.CreateFolder(folderPath);
                        if (created2 != null)
                        {
                            _cache.AddToCache(folderPath, created2);
                            _cache.AddNewChild("", created2);
                        }
                    }
                }
                else
                {
                    int lastIndex = folderPath.LastIndexOf("/");
                    string text = folderPath.Substring(0, lastIndex);
                    string text2 = folderPath.Substring(lastIndex + 1, folderPath.Length - lastIndex - 1);
                    toCreate.Push(text2);
                    _ensureDirectory(text, toCreate);
                }
            }
            else
            {
                while (toCreate.Count > 0)
                {
                    string name = (string)toCreate.Pop();
                    storage = storage.CreateFolder(name);
                    if (storage != null)
                    {
                        // The new folder is listed under its parent before folderPath moves down
                        // one level, then cached under its full path.
                        _cache.AddNewChild(folderPath, storage);
                        folderPath = folderPath + "/" + name;
                        _cache.AddToCache(folderPath, storage);
                    }
                }
            }
        }

        /// <summary>
        /// Answers from the cache only; the device is not queried.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Exists(string path)
        {
            return _cache.GetStorage(path) != null;
        }

        public ulong FreeSpace()
        {
            return _device.FreeSpace();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally clears the cache even if releasing the device throws.
                try
                {
                    ReleaseDevice();
                }
                finally
                {
                    ((IDisposable)_cache).Dispose();
                }
            }

            return;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasAlbumArt(string path)
        {
            if (_cache.GetStorage(path) == null)
            {
                return false;
            }

            return _cache.GetStorage(path).HasAlbumArt();
        }

        /// <summary>
        /// True only when at least one cached child is a folder; a folder holding only files gives
        /// false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasChildren(string path)
        {
            bool obj = false;
            if (_cache.GetStorage(path) == null)
            {
                return obj;
            }

            string text;
            text = "/test";
            _cache.GetStorage(text);
            List<tWMDMStorage> list = _cache.GetChildren(path);
            if (list == null || list.Count <= 0)
            {
                return obj;
            }

            foreach (tWMDMStorage child in list)
            {
                if (child.IsFolder())
                {
                    obj = true;
                    break;
                }
            }

            return obj;
        }

        [return: MarshalAs(UnmanagedType.U1)]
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
            System.GC.SuppressFinalize(this);
            return;
        }

        /// <summary>
        /// Returns false (keep) when the lowercased, slash-prefixed folder path is a key in
        /// pathsToKeep, or when the child's name ends with any entry in _specialFilesList.
        /// Otherwise it returns true. Keys must be lowercase with a leading slash to match.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool _cleanChildFile(tWMDMStorage child, string folderPath, Dictionary<string, string> pathsToKeep, iObserver observer)
        {
            bool obj = true;
            string text = child.Name;
            folderPath = folderPath.ToLower();
            if (!folderPath.StartsWith("/"))
            {
                folderPath = folderPath.Insert(0, "/");
            }

            if (pathsToKeep != null && pathsToKeep.ContainsKey(folderPath.ToLower()))
            {
                obj = false;
            }
            else
            {
                foreach (string text2 in _specialFilesList)
                {
                    if (text.EndsWith(text2))
                    {
                        obj = false;
                        break;
                    }
                }
            }

            return obj;
        }

        private partial class tCache : IDisposable
        {
            private tWMDMDevice _device;

            private Dictionary<string, tWMDMStorage> _pathStorageMap;

            /// <summary>
            /// The maps are nulled after clearing, so any cache call after disposal throws
            /// NullReferenceException.
            /// </summary>
            private void ClearMaps()
            {
                _device = null;
                Dictionary<string, tWMDMStorage> dictionary = _pathStorageMap;
                if (dictionary != null)
                {
                    dictionary.Clear();
                }

                _pathStorageMap = null;
                Dictionary<string, List<tWMDMStorage>> dictionary2 = _pathChildrenMap;
                if (dictionary2 != null)
                {
                    dictionary2.Clear();
                }

                _pathChildrenMap = null;
                Dictionary<string, bool> dictionary3 = _pathScannedMap;
                if (dictionary3 != null)
                {
                    dictionary3.Clear();
                }

                _pathScannedMap = null;
                return;
            }

            Dictionary<string, List<tWMDMStorage>> _pathChildrenMap;

            Dictionary<string, bool> _pathScannedMap;

            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
                return;
            }

            /// <summary>
            /// Removes only this exact key; cached descendants stay.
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

                return;
            }

            /// <summary>
            /// First registration wins; a later storage for the same path is ignored.
            /// </summary>
            public void AddToCache(string path, tWMDMStorage storage)
            {
                path = _ensureString(path);
                if (!_pathStorageMap.ContainsKey(path))
                {
                    _pathStorageMap.Add(path, storage);
                }

                return;
            }

            /// <summary>
            /// Appends without a duplicate check, so adding the same storage twice lists it twice.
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
                return;
            }

            /// <summary>
            /// Normalizes keys: lowercase, one leading slash, and no trailing slash except for the
            /// root. "Music/Album/" gives "/music/album" and "" gives "/". Only one extra leading
            /// slash is removed. Null passes through unchanged, so map calls with it throw
            /// ArgumentNullException.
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
            /// Joins the first lastPart parts, each prefixed by "/": ["a","b","c"] with 2 gives
            /// "/a/b". 0 gives "".
            /// </summary>
            public string _buildString(string[] parts, int lastPart)
            {
                string text = "";
                for (int num = 0; num < lastPart; num = num + 1)
                {
                    text = text + "/" + parts[num];
                }

                return text;
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    ClearMaps();
                }

                return;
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
