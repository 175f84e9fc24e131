/*
 * Describes a storage device by name, type and byte size, starts out marked valid, and builds a
 * display label that adds the formatted size unless the size is zero.
 */
using System;

namespace iSyncrWiFi
{
    public class USBDeviceInfo
    {
        public string Name;
        public StorageType Type;
        public long Size;
        public Boolean Valid;

        public USBDeviceInfo(string name, StorageType type, long size)
        {
            this.Name = name;
            this.Type = type;
            this.Size = size;
            this.Valid = true;
        }

        public string getDisplayName()
        {
            // A size of 1536 traces through formatBytes to "Card (1.50 KB)"; a size of 0 gives
            // just "Card".
            if (this.Size != 0)
                return this.Name + " (" + Utilities.formatBytes(this.Size) + ")";
            else
                return this.Name;
        }
    }
}
