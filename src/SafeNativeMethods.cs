using System;

namespace MinoBex
{
    /// <summary>
    /// Helpers that move strings and times between managed code and the engine's records.
    /// </summary>
    internal static class SafeNativeMethods
    {
        /// <summary>
        /// Copies s into a native character buffer with its terminating zero; null is copied as
        /// an empty string.
        /// </summary>
        internal static unsafe void ECopy(char* dest, string s)
        {
            int n = 0;
            if (s != null)
                for (; n < s.Length; n++)
                    dest[n] = s[n];
            dest[n] = '\0';
        }

        /// <summary>
        /// 0 is the empty time and gives DateTime.MinValue; other values are UTC file times.
        /// </summary>
        internal static unsafe DateTime GetUtcTimeFromEngineFormat(TDateTime t)
        {
            long v = Module1.DateTimeGetValue(&t);
            return v == 0 ? DateTime.MinValue : DateTime.FromFileTimeUtc(v);
        }
    }

    public partial struct CDsFilterID
    {
        internal unsafe void FromGuid(_GUID* g)
        {
            m_IDLo = *(UInt64*)g;
            m_IDHi = *((UInt64*)g + 1);
        }

        internal unsafe void ToGuid(_GUID* g)
        {
            *(UInt64*)g = m_IDLo;
            *((UInt64*)g + 1) = m_IDHi;
        }
    }
}
