namespace iSyncrWiFi
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Implements iDeviceStorage on top of the file system. Every drive-relative path is joined to
    /// _drivePath by plain string concatenation and then normalised with Path.GetFullPath, and
    /// paths handed back to callers have the drive prefix stripped and use forward slashes.
    /// </summary>
    internal class tFileStorage : iDeviceStorage
    {
        /// <summary>
        /// The smallest total size, in bytes (5 × 1024 × 1024), a ready removable drive must have
        /// before the checkOthers searches in delete, pull and exists will look at it.
        /// </summary>
        internal const long C_MIN_DRIVE_SIZE = 5242880;

        /// <summary>
        /// Used both as the prefix for every built path and, ignoring case, as the value matched
        /// against DriveInfo.Name in freeSpace and totalSpace. Those two return 0 unless it is
        /// written exactly like a drive root name.
        /// </summary>
        private String _drivePath;

        public tFileStorage(String driveLetter)
        {
            _drivePath = driveLetter;
        }

        /// <summary>
        /// Treats path as a file and looks for AlbumArt.jpg beside it. If a folder path is passed,
        /// it is the folder's parent that gets checked.
        /// </summary>
        public bool hasAlbumArt(String path)
        {
            path = _buildPath(path);
            String artPath = Path.GetDirectoryName(path) + "\\AlbumArt.jpg";
            return File.Exists(artPath);
        }

        /// <summary>
        /// Only subfolders count as children, so a folder holding just files gives false, and so
        /// does a folder that does not exist.
        /// </summary>
        public bool hasChildren(String path)
        {
            bool children = false;

            String folderPath = _buildPath(path);
            if (Directory.Exists(folderPath))
            {
                String[] dirs = Directory.GetDirectories(folderPath);
                if (dirs != null && dirs.Length > 0)
                {
                    children = true;
                }
            }

            return children;
        }

        public bool delete(String filePath)
        {
            return delete(filePath, false);
        }

        /// <summary>
        /// The exists check also accepts a directory. A directory found on this drive without
        /// checkOthers falls to the else branch, where DeleteFile finds no file and returns false.
        /// </summary>
        public bool delete(String filePath, bool checkOthers)
        {
            bool success = false;
            if (filePath != null && filePath.Length > 0)
            {
                try
                {
                    if (exists(filePath, checkOthers))
                    {
                        String path = _buildPath(filePath);

                        if (!File.Exists(path) && checkOthers)
                        {
                            // We use the checkOthers flag to check all drives for the file, so if it does not exist
                            // at the given path then we should check the other drives
                            DriveInfo[] driveData = DriveInfo.GetDrives();

                            foreach (DriveInfo drive in driveData)
                            {
                                // Same drive filter as in pull and exists. The search stops at the
                                // first drive that has the file, so at most one copy is deleted.
                                if (drive.IsReady && drive.DriveType == DriveType.Removable && drive.TotalSize > C_MIN_DRIVE_SIZE)
                                {
                                    path = _buildPath(drive.RootDirectory.ToString(), filePath);
                                    if (File.Exists(path))
                                    {
                                        success = DeleteFile(path);
                                        break;
                                    }
                                }
                            }
                        } else
                        {
                            success = DeleteFile(path);
                        }
                    }
                }
                catch (Exception) // We should never get here as we have checked file exists
                {
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Returns true only when a delete call completed. A missing file gives false. If the first
        /// delete throws, the read-only flag is cleared and the delete is tried once more. Errors
        /// from reading or setting the attributes are caught by the outer handler and logged.
        /// </summary>
        public static bool DeleteFile(String filePath)
        {
            bool result = false;
            try
            {
                if (filePath != null && filePath.Length > 0)
                {
                    try
                    {
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                            result = true;
                        }
                    }
                    catch (Exception)
                    {
                        FileAttributes attribs = File.GetAttributes(filePath);
                        if ((attribs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            attribs = attribs & ~FileAttributes.ReadOnly;
                            File.SetAttributes(filePath, attribs);

                            try
                            {
                                File.Delete(filePath);
                                result = true;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            return result;
        }

        /// <summary>
        /// Only the target is placed on the drive; fromPath is used as given, and the result is the
        /// _copyFile code.
        /// </summary>
        public int push(String fromPath, String toPath, bool overWrite)
        {
            String path = _buildPath(toPath);
            return _copyFile(fromPath, path, overWrite);
        }

        public int pull(String fromPath, String toPath, bool overWrite)
        {
            return pull(fromPath, toPath, overWrite, false);
        }

        public int pull(String fromPath, String toPath, bool overWrite, bool checkOthers)
        {
            // Returned unchanged when no source file is found, including when fromPath names only
            // a directory.
            int val = 7;
            if (exists(fromPath, checkOthers))
            {
                String path = _buildPath(fromPath);
                if (File.Exists(path))
                {
                    val = _copyFile(path, toPath, overWrite);
                }
                else if (checkOthers)
                {
                    // Here we are checking the other USB drives for the source file if it is not found on the target drive

                    DriveInfo[] driveData = DriveInfo.GetDrives();

                    foreach (DriveInfo drive in driveData)
                    {
                        if (drive.IsReady && drive.DriveType == DriveType.Removable && drive.TotalSize > C_MIN_DRIVE_SIZE)
                        {
                            path = _buildPath(drive.RootDirectory.ToString(), fromPath);
                            if (File.Exists(path))
                            {
                                val = _copyFile(path, toPath, overWrite);
                                break;
                            }
                        }
                    }
                }
            }
            return val;
        }

        public bool move(String fromPath, String toPath)
        {
            return false;
        }
        public bool exists(String path)
        {
            return exists(path, false);
        }

        /// <summary>
        /// A file or a directory at the path both count. With checkOthers, qualifying removable
        /// drives are tried in the order DriveInfo.GetDrives lists them, and the search stops at
        /// the first hit.
        /// </summary>
        public bool exists(String filePath, bool checkOthers)
        {
            String path = _buildPath(filePath);
            bool val = File.Exists(path) || Directory.Exists(path);

            if (!val && checkOthers)
            {
                DriveInfo[] driveData = DriveInfo.GetDrives();

                foreach (DriveInfo drive in driveData)
                {
                    if (drive.IsReady && drive.DriveType == DriveType.Removable && drive.TotalSize > C_MIN_DRIVE_SIZE)
                    {
                        // The root string such as "F:\" is joined to a relative path such as
                        // "/Music/a.mp3", and Path.GetFullPath turns the joined text into one
                        // normalised path.
                        path = _buildPath(drive.RootDirectory.ToString(), filePath);
                        if (File.Exists(path) || Directory.Exists(path))
                        {
                            val = true;
                            break;
                        }
                    }
                }
            }

            return val;
        }

        /// <summary>
        /// If path is null or empty, or the lookup throws, the current UTC time is returned in
        /// place of a file time.
        /// </summary>
        public DateTime lastModified(String path)
        {
            DateTime modifiedDate = DateTime.UtcNow;

            if (path != null && path.Length > 0)
            {
                try
                {
                    path = _buildPath(path);

                    modifiedDate = File.GetLastWriteTimeUtc(path);
                }
                catch (Exception)
                {
                }
            }
            return modifiedDate;
        }

        /// <summary>
        /// A null or empty path gives 0. Otherwise the length comes straight from FileInfo, and any
        /// exception it raises goes to the caller.
        /// </summary>
        public ulong size(String path)
        {
            ulong val = 0;
            if (path != null && path.Length > 0)
            {
                path = _buildPath(path);

                FileInfo info = new FileInfo(path);
                               
                return (ulong)info.Length;
            }
            return val;
        }

        /// <summary>
        /// Uses AvailableFreeSpace of the drive whose name equals _drivePath, ignoring case. If no
        /// drive matches, the result is 0.
        /// </summary>
        public ulong freeSpace()
        {
            DriveInfo[] driveData = DriveInfo.GetDrives();

            foreach (DriveInfo drive in driveData)
            {
                if (drive.Name.ToLower() == _drivePath.ToLower())
                {
                    return (ulong)drive.AvailableFreeSpace;
                }
            }

            return 0;
        }

        public ulong totalSpace()
        {
            DriveInfo[] driveData = DriveInfo.GetDrives();

            foreach (DriveInfo drive in driveData)
            {
                if (drive.Name.ToLower() == _drivePath.ToLower())
                {
                    return (ulong)drive.TotalSize;
                }
            }

            return 0;
        }

        /// <summary>
        /// Reports files depth first: each folder's own files come before its subfolders. Each
        /// report carries the drive-relative forward-slash path and the size in bytes, and a
        /// missing folder reports nothing.
        /// </summary>
        public void enumerateFolder(String folderPath, n_iSyncrLib.iObserver observer)
        {
            folderPath = _buildPath(folderPath);
            if (Directory.Exists(folderPath))
            {
                _enumerateFolder(folderPath, observer);
            }
        }

        private void _enumerateFolder(String folderPath, n_iSyncrLib.iObserver observer)
        {
            foreach (String file in Directory.GetFiles(folderPath))
            {
                bool ok = false;
                // Files ending in one of these extensions are skipped. EndsWith here is
                // case-sensitive.
                foreach (String add in USBSettings.EXCEPTION_EXTENTIONS)
                {
                    if (file.EndsWith(add))
                    {
                        ok = true;
                        break;
                    }
                }

                if (!ok && observer != null)
                {
                    observer.pathFound(_reverseBuildPath(file), (ulong)(new FileInfo(file)).Length);
                }
            }

            foreach (String folder in Directory.GetDirectories(folderPath))
            {
                _enumerateFolder(folder, observer);
            }
        }

        /// <summary>
        /// Keys of pathsToKeep must be lower-case drive-relative paths with forward slashes,
        /// because each file is looked up that way. The dictionary values are not read.
        /// </summary>
        public void cleanFolder(String folderPath, Dictionary<String, String> pathsToKeep, n_iSyncrLib.iObserver observer)
        {
            String path = _buildPath(folderPath);
            if (Directory.Exists(path))
            {
                _cleanFolder(path, pathsToKeep, observer);
            }
        }

        /// <summary>
        /// Returns true when the folder must stay. Files listed in pathsToKeep stay. Files matching
        /// an exception extension also stay, but among them only non-.jpg files stop the folder
        /// from being removed. Every other file is reported to the observer by its full path and
        /// then deleted.
        /// </summary>
        private bool _cleanFolder(String folderPath, Dictionary<String, String> pathsToKeep, n_iSyncrLib.iObserver observer)
        {
            bool nonEmpty = false;
            foreach (String file in Directory.GetFiles(folderPath))
            {
                bool ok = false;

                if (pathsToKeep.ContainsKey(_reverseBuildPath(file).ToLower()))
                {
                    ok = true;
                    nonEmpty = true;
                }

                if (!ok)
                {
                    foreach (String add in USBSettings.EXCEPTION_EXTENTIONS)
                    {
                        if (file.EndsWith(add))
                        {
                            // A folder left holding only kept .jpg files, and no other kept
                            // content, is still treated as empty, so the recursive delete below
                            // removes those images as well.
                            if (!file.ToLower().EndsWith(".jpg"))
                            {
                                nonEmpty = true;
                            }

                            ok = true;
                            break;
                        }
                    }

                    if (!ok)
                    {
                        if (observer != null)
                        {
                            // The report comes before the delete, so a file is reported even if
                            // DeleteFile then fails.
                            observer.pathFound(file, (ulong)new System.IO.FileInfo(file).Length);
                        }

                        DeleteFile(file);
                    }
                }
            }

            foreach (String folder in Directory.GetDirectories(folderPath))
            {
                // Subfolders are cleaned before this folder decides its own fate. Any kept file at
                // any depth therefore keeps every folder above it.
                nonEmpty |= _cleanFolder(folder, pathsToKeep, observer);
            }

            if (!nonEmpty)
            {
                try
                {
                    // The recursive delete also removes any leftover kept .jpg files.
                    Directory.Delete(folderPath, true);
                }
                catch (Exception)
                {
                    // A file that could not be removed keeps the folder; the other folders are
                    // still cleaned.
                    nonEmpty = true;
                }
            }

            return nonEmpty;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// No separator is inserted, so path is expected to start with one, for example "E:\" +
        /// "/Music/a.mp3".
        /// </summary>
        private String _buildPath(String path)
        {
            return Path.GetFullPath(_drivePath + path);
        }

        private String _buildPath(String drivePath, String path)
        {
            return Path.GetFullPath(drivePath + path);
        }

        /// <summary>
        /// Assumes a two-character drive prefix. For example, "E:\Music\a.mp3" becomes
        /// "/Music/a.mp3", which is the form enumerateFolder reports and cleanFolder looks up.
        /// </summary>
        private String _reverseBuildPath(String path)
        {
            return path.Remove(0, 2).Replace("\\", "/");
        }

        /// <summary>
        /// Returns a tStorageReturnValues code as an int. With overWrite off, an existing target
        /// gives alreadyExists without copying.
        /// </summary>
        private int _copyFile(String fromPath, String toPath, bool overWrite)
        {
            // With overWrite on, an existing target is removed through DeleteFile first, so a
            // read-only target is cleared before File.Copy runs.
            bool exists = File.Exists(toPath);
            if (overWrite) {
                if (exists)
                {
                    DeleteFile(toPath);
                }
            } else
            {
                if (exists)
                {
                    return (int)tStorageReturnValues.alreadyExists;
                }
            }

            tStorageReturnValues res = tStorageReturnValues.success;
            if (fromPath != null && toPath != null && fromPath.Length > 0 && toPath.Length > 0)
            {
                try
                {
                    File.Copy(fromPath, toPath, overWrite);

                    // The copy's read-only flag is cleared so that later overwrites and deletes of
                    // the target work.
                    FileAttributes attribs = File.GetAttributes(toPath);
                    if ((attribs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attribs = attribs & ~FileAttributes.ReadOnly;
                        File.SetAttributes(toPath, attribs);
                    }

                    res = tStorageReturnValues.success;
                }
                catch (UnauthorizedAccessException)
                {
                    res = tStorageReturnValues.unauthorizedAccess;
                }
                catch (ArgumentException)
                {
                    res = tStorageReturnValues.argumentException;
                }
                catch (PathTooLongException)
                {
                    res = tStorageReturnValues.pathTooLong;
                }
                catch (DirectoryNotFoundException)
                {
                    // The target's folder is created and the copy is run again, and that second
                    // call's code becomes the result.
                    DirectoryInfo folder = Directory.CreateDirectory(Path.GetDirectoryName(toPath));
                    if (folder != null && folder.Exists)
                    {
                        res = (tStorageReturnValues)_copyFile(fromPath, toPath, overWrite);
                    }
                    else
                    {
                        res = tStorageReturnValues.ioException;
                    }
                }
                catch (FileNotFoundException)
                {
                    res = tStorageReturnValues.fileNotFound;
                }
                catch (IOException e)
                {
                    res = tStorageReturnValues.ioException;
                    Logger.Log(e.ToString());
                }
                catch (Exception e)
                {
                    res = tStorageReturnValues.unknownError;
                    Logger.Log(e.ToString());
                }
            }
            else if (fromPath == null || fromPath.Length <= 0)
            {
                res = tStorageReturnValues.invalidFromPath;
            }
            else
            {
                res = tStorageReturnValues.invalidToPath;
            }
            return (int)res;
        }
    }
}
