/*
 * Declares the operations on a device's storage: push, pull, delete and move of files, checks for
 * existence, date, size and children, space queries, and folder walks that report each path to an
 * iObserver. USBSyncer treats a push or pull as successful when it returns 0. It passes
 * cleanFolder its keep map, which is keyed by lower-cased path.
 */
using System;
using System.Collections.Generic;
using n_iSyncrLib;

namespace iSyncrWiFi
{
    internal interface iDeviceStorage
    {
        bool delete(string path);
        bool delete(string path, bool checkOthers);
        int push(string computerPath, string phonePath, bool overwrite);
        int pull(string phonePath, string computerPath, bool overwrite);
        int pull(string phonePath, string computerPath, bool overwrite, bool checkOthers);
        bool move(string fromPath, string toPath);
        bool exists(string path);
        bool exists(string path, bool checkOthers);
        DateTime lastModified(string path);
        ulong size(String path);
        ulong freeSpace();
        ulong totalSpace();
        void enumerateFolder(string folderPath, iObserver observer);
        void cleanFolder(string folderPath, Dictionary<string, string> pathsToKeep, iObserver observer);
        void Dispose();
        bool hasAlbumArt(string path);
        bool hasChildren(string path);
    }
}
