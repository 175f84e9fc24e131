using System.Runtime.InteropServices;

namespace n_iSyncrLib
{
    /// <summary>
    /// Observer for found paths; returning true from pathFound is how the base lets the walk go on.
    /// </summary>
    public class iObserver
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool pathFound(string path, ulong size)
        {
            bool result = true;

            return result;
        }
    }
}
