using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using std;
using System.Diagnostics.CodeAnalysis;

namespace n_iSyncrLib
{
    internal partial class WmdmFileSystem : IDisposable
    {
        private tWMDMDevice _device;
        private readonly tCache _cache;

        private void _CloseDevice()
        {
            if (_device != null)
            {
                _device.Dispose();
                _device = null;
            }
        }

        /// <summary>
        /// Appends every descendant path of path depth-first, each parent before its own children,
        /// all read from the cache.
        /// </summary>
        public void CollectChildren(string path, List<string> collection)
        {
            List<tWMDMStorage> target = null;
            tWMDMStorage stg = null;
            string newPath = null;
            target = _cache.GetChildren(path);

            if (target != null && target.Count > 0)
            {
                foreach (tWMDMStorage iStg in target)
                {
                    stg = iStg;
                    if (stg != null)
                    {
                        newPath = "";
                        // Children are joined with "/" to the caller's path as given, so the added
                        // paths keep the caller's casing and leading slash.
                        newPath = path + "/" + stg.Name;

                        if (newPath != null)
                        {
                            collection.Add(newPath);
                            CollectChildren(newPath, collection);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns true only if path is cached and at least one cached child is a folder; files
        /// alone give false.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1719:ParameterNamesShouldNotMatchMemberNames")]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasChildren(string path)
        {
            List<tWMDMStorage> children = null;

            string folder = null;
            bool ret = false;
            tWMDMStorage stg = null;
            tWMDMStorage test;
            tWMDMStorage subStg = null;

            folder = null;
            subStg = null;
            test = null;

            // An uncached path gives false rather than touching the device.
            stg = _cache.GetStorage(path);

            if (stg != null)
            {
                folder = path;
                folder = path + "/test";
                test = _cache.GetStorage(folder);

                children = _cache.GetChildren(path);

                if (children != null && children.Count > 0)
                {
                    foreach (tWMDMStorage i in children)
                    {
                        subStg = i;

                        if (subStg.IsFolder())
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }

            bool result = ret;
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Move(string fromPath, string toPath)
        {

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Exists(string path)
        {
            tWMDMStorage stg = null;

            stg = _cache.GetStorage(path);
            return (stg != null);
        }

        /// <summary>
        /// Sums the node's own size and, recursively, every cached descendant; an uncached path
        /// gives 0.
        /// </summary>
        public ulong Size(string path)
        {
            ulong cumulativeSize = 0;

            tWMDMStorage stg = null;
            List<tWMDMStorage> children = null;
            string childname;
            tWMDMStorage child = null;

            childname = null;

            stg = _cache.GetStorage(path);
            cumulativeSize = 0;

            if (stg != null)
            {
                cumulativeSize = stg.Size;

                // Children are read only when the storage reports it has any, which avoids a
                // lookup per file.
                if (stg.HasChildren())
                {
                    children = _cache.GetChildren(path);

                    if (children != null)
                    {
                        foreach (tWMDMStorage iKidStg in children)
                        {
                            child = iKidStg;
                            childname = path + "/" + child.Name;
                            cumulativeSize += Size(childname);
                        }
                    }
                }
            }

            return cumulativeSize;
        }

        public ulong FreeSpace()
        {
            ulong freeSpace;

            freeSpace = _device.FreeSpace();
            return freeSpace;
        }

        public ulong TotalSpace()
        {
            ulong totalSize;

            totalSize = _device.TotalSpace();
            return totalSize;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasAlbumArt(string path)
        {
            bool ret;
            tWMDMStorage storage = null;

            // A path that is not cached gives false without reading the storage.
            if (Exists(path))
            {
                storage = _cache.GetStorage(path);

                if (storage.HasAlbumArt())
                    ret = true;
                else
                    ret = false;
            }
            else
                ret = false;

            return ret;
        }

        /// <summary>
        /// Ensures the folder holding the file exists and returns its cached storage.
        /// </summary>
        private tWMDMStorage _ensureDirectoryForFile(string path)
        {
            Stack<string> toCreate = null;

            if (path.StartsWith("/"))
            {
                path = path.Remove(0, 1);
            }

            // A path with no "/" after the leading one is stripped makes LastIndexOf return -1,
            // and Substring then throws.
            path = path.Substring(0, path.LastIndexOf("/"));
            toCreate = new Stack<string>();
            _ensureDirectory(path, toCreate);
            tWMDMStorage newStg = _cache.GetStorage(path);
            return newStg;
        }

        /// <summary>
        /// Walks up the path until a cached ancestor is found, pushing each missing name, then
        /// creates them top-down as the stack unwinds.
        /// </summary>
        private void _ensureDirectory(string folderPath, Stack<string> toCreate)
        {
            tWMDMStorage stg = null;
            tWMDMStorage newStg = null;
            tWMDMStorage subStg = null;
            int firstSlash;
            string folderName = null;
            string parentName = null;
            string newPath = null;
            List<tWMDMStorage> children = null;

            newPath = null;
            subStg = null;
            newStg = null;
            parentName = null;
            folderName = null;

            if (folderPath.StartsWith("/"))
            {
                folderPath = folderPath.Remove(0, 1);
            }

            if (folderPath.Length == 0)
                return;

            stg = _cache.GetStorage(folderPath);

            if (stg == null)
            {

                // A top-level folder is created under the device's first root storage, and the
                // cache records it as a child of the root "".
                if (!folderPath.Contains("/"))
                {
                    children = _device.GetChildren();

                    foreach (tWMDMStorage iStg in children)
                    {
                        subStg = iStg;
                        break;
                    }

                    // If the device has no root storage, subStg is null and this call throws.
                    newStg = subStg.CreateFolder(folderPath);

                    if (newStg != null)
                    {
                        _cache.AddToCache(folderPath, newStg);
                        _cache.AddNewChild("", newStg);
                    }
                    else
                    {
                        // A failed create is retried once after deleting whatever sits at that
                        // path.
                        Delete(folderPath);
                        stg = subStg.CreateFolder(folderPath);

                        if (stg != null)
                        {
                            _cache.AddToCache(folderPath, stg);
                            _cache.AddNewChild("", stg);
                        }
                    }
                }
                else
                {
                    // Despite its name, firstSlash is the last slash, so each step peels off the
                    // deepest folder name.
                    firstSlash = folderPath.LastIndexOf("/");
                    parentName = folderPath.Substring(0, firstSlash);
                    folderName = folderPath.Substring(firstSlash + 1, folderPath.Length - firstSlash - 1);
                    toCreate.Push(folderName);
                    _ensureDirectory(parentName, toCreate);
                }
            }
            else if (toCreate.Count > 0)
            {
                // Names pop from the shallowest missing folder to the deepest, so each parent
                // exists before its child is created.
                do
                {
                    folderName = toCreate.Pop();
                    stg = stg.CreateFolder(folderName);

                    // If a create fails, stg becomes null and the next pop throws; one failure
                    // stops the rest of the chain.
                    if (stg != null)
                    {
                        _cache.AddNewChild(folderPath, stg);
                        folderPath = folderPath + "/" + folderName;
                        _cache.AddToCache(folderPath, stg);
                    }
                } while (toCreate.Count > 0);
            }
        }

        /// <summary>
        /// Returns false if the file must be kept: with pathsToKeep the folder path, lowercased and
        /// given a leading slash, decides; otherwise the file-name suffixes do.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool _cleanChildFile(tWMDMStorage child, string folderPath, Dictionary<string, string> pathsToKeep, iObserver observer)
        {
            string name = null;
            string[] suffixesToBlock;
            bool ret = true;

            suffixesToBlock = null;
            name = child.Name;
            folderPath = folderPath.ToLower();

            if (!folderPath.StartsWith("/"))
                folderPath = "/" + folderPath;

            if (pathsToKeep != null)
            {
                // The keep test matches the folder path only, so every file in a kept folder is
                // kept.
                if (pathsToKeep.ContainsKey(folderPath.ToLower()))
                    ret = false;
            }
            else
            {
                // Only used when no keep list is given; the suffix match is case-sensitive on the
                // name, unlike the lowercased path.
                suffixesToBlock = new[] {
                    ".db-journal",
                    ".db",
                    ".xml",
                    "license",
                    ".jpg",
                    "pcprefs",
                    "pcliteprefs",
                    "macprefs",
                    "macliteprefs",
                    "litelicense"
                };

                foreach (string suffix in suffixesToBlock)
                {
                    if (name.EndsWith(suffix))
                    {
                        ret = false;
                        break;
                    }
                }
            }

            return ret;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally clause disposes the cache even if closing the device throws.
                try
                {
                    _CloseDevice();
                }
                finally
                {
                    ((IDisposable)_cache).Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private partial class tCache : IDisposable
        {
            private tWMDMDevice _device;
            private Dictionary<string, tWMDMStorage> _pathStorageMap;
            private Dictionary<string, List<tWMDMStorage>> _pathChildrenMap;
            /// <summary>
            /// Holds which paths have already been scanned, keyed the same way as the other maps.
            /// </summary>
            private Dictionary<string, bool> _pathScannedMap;

            public tCache(tWMDMDevice device)
            {
                _device = device;
                _pathStorageMap = new Dictionary<string, tWMDMStorage>();
                _pathChildrenMap = new Dictionary<string, List<tWMDMStorage>>();
                _pathScannedMap = new Dictionary<string, bool>();
            }

            #region IDisposable Members

            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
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
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion

            public void Remove(string path)
            {
                path = _ensureString(path);

                if (_pathStorageMap.ContainsKey(path))
                    _pathStorageMap.Remove(path);

                if (_pathChildrenMap.ContainsKey(path))
                    _pathChildrenMap.Remove(path);

                if (_pathScannedMap.ContainsKey(path))
                    _pathScannedMap.Remove(path);
            }

            /// <summary>
            /// The first storage added for a path wins; later adds are ignored.
            /// </summary>
            public void AddToCache(string path, tWMDMStorage storage)
            {
                path = _ensureString(path);

                if (!_pathStorageMap.ContainsKey(path))
                    _pathStorageMap.Add(path, storage);
            }

            /// <summary>
            /// Appends without checking for duplicates, so adding the same child twice lists it
            /// twice.
            /// </summary>
            public void AddNewChild(string path, tWMDMStorage storage)
            {
                List<tWMDMStorage> target = null;

                path = _ensureString(path);

                if (_pathChildrenMap.ContainsKey(path))
                {
                    target = _pathChildrenMap[path];
                    target.Add(storage);
                }
                else
                {
                    target = new List<tWMDMStorage>();
                    target.Add(storage);
                    _pathChildrenMap.Add(path, target);
                }
            }

            /// <summary>
            /// Lowercases and gives one leading slash with no trailing one: "Music/" becomes
            /// "/music", "//a" becomes "/a", and "/" stays "/". A null path stays null.
            /// </summary>
            public string _ensureString(string path)
            {

                if (path != null)
                {
                    path = path.ToLower();

                    if (!path.StartsWith("/"))
                        path = "/" + path;

                    if (path.StartsWith("//"))
                        path = path.Remove(0, 1);

                    if (path.Length > 1 && path.EndsWith("/"))
                        path = path.Remove(path.Length - 1);
                }

                string result = path;

                return result;
            }

            /// <summary>
            /// Joins the first lastPart parts, each after a "/": {"a","b","c"} with 2 gives "/a/b".
            /// </summary>
            public string _buildString(string[] parts, int lastPart)
            {
                int i;
                string output = null;

                output = "";
                for (i = 0; i < lastPart; ++i)
                {
                    output += "/" + parts[i];
                }

                string result = output;
                return result;
            }
        }

    }
}
