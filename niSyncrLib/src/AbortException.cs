/*
 * Defines an assembly-internal exception type, created either with a message passed to the base
 * Exception or with no message.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace n_iSyncrLib
{
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable")]
    class AbortException : Exception
    {
        #region Methods.Public

        public AbortException(string str) : base(str)
        {
            // No code.
        }

        public AbortException()
        {
            // No code.
        }

        #endregion
    }
}
