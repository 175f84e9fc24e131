/*
 * Provides an overridable pathFound callback whose default returns true for any path and size.
 */
namespace n_iSyncrLib
{
    public class iObserver
    {
        public virtual bool pathFound(string path, ulong size)
        {
            return true;
        }
    }
}
