/*
 * Thin static wrappers that forward each call unchanged to BitConverter. Results therefore follow
 * the machine's byte order, and invalid arguments raise the same exceptions BitConverter does.
 */
using System;

namespace iSyncrWiFi
{
    class SafeBitConverter
    {
        public static byte[] GetBytes (Boolean value)
        {
            return BitConverter.GetBytes (value);
        }

        public static byte[] GetBytes (Char value)
        {
            return BitConverter.GetBytes (value);
        }

        public static byte[] GetBytes (Int64 value)
        {
            return BitConverter.GetBytes (value);
        }

        /// <summary>Returns the specified 64-bit unsigned integer value as an array of bytes.</summary>
        public static byte[] GetBytes (UInt64 value)
        {
            return BitConverter.GetBytes (value);
        }

        /// <summary>
        /// Reads eight bytes starting at startIndex, so an eight-byte array allows only startIndex
        /// 0.
        /// </summary>
        public static Int64 ToInt64 (byte[] bytes, int startIndex)
        {
            return BitConverter.ToInt64 (bytes, startIndex);
        }

        public static UInt64 ToUInt64 (byte[] bytes, int startIndex)
        {
            return BitConverter.ToUInt64 (bytes, startIndex);
        }

        public static Boolean ToBoolean (byte[] bytes, int startIndex)
        {
            return BitConverter.ToBoolean (bytes, startIndex);
        }
    }
}
