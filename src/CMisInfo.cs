/*
 * Plain holder of a DVB flag and a byte list of streams.
 */
using System;
using System.Collections.Generic;


namespace MinoBex
{
    public class CMisInfo
    {
        public Boolean m_bIsDVB;
        public List<Byte> m_Streams;
    }
}
