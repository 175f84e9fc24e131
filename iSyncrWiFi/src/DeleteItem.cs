/*
 * Holds a path and a byte size for one deletion, plus an equality comparer that treats two items
 * as the same when their Path strings match exactly, whatever their sizes.
 */
using System.Collections.Generic;

namespace iSyncrWiFi
{
    class DeleteItem
    {
        public string Path;
        public long Size;
        public DeleteItem(string pathIn, long sizeIn)
        {
            Path = pathIn;
            Size = sizeIn;
        }
    }
    class DeletemItemComparar : EqualityComparer<DeleteItem>
    {
        public override int GetHashCode(DeleteItem bx)
        {
            return bx.Path.GetHashCode();
        }

        public override bool Equals(DeleteItem b1, DeleteItem b2)
        {
            // Ordinal, case-sensitive match; a null item or null Path throws here and in
            // GetHashCode.
            return b1.Path == b2.Path;
        }
    }
}
