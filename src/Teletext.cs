/*
 * Declares teletext code page numbers and a static page-updated delegate slot taking page, subpage
 * and count. It also holds a private static counter and a getter that returns a fixed pseudo code
 * page constant.
 */
using System;

namespace MinoBex
{
    public class Teletext
    {
        static int m_EnableCounter = 0;
        public enum ECodePage
        {
            Unknow = 0,
            Czech = 1,
            Danish = 2,
            Estonian = 3,
            French = 4,
            German = 5,
            Italian = 6,
            Lithuanian = 7,
            Polish = 8,
            Portuguese = 9,
            Romaian = 10,
            Russian = 11,
            Slovak = 12,
            Swedish = 13,
            Turkish = 14,
            Arabic = 15,
        };
        public delegate void COnPageUpdated(Int32 page, Int32 subpage, Int32 count);
        public static COnPageUpdated OnPageUpdated = null;


		public static Int32 GetPsevdoCodepage()
		{
			return 0xA500;
		}

    }
}
