/*
 * Turns native EPG records into managed EpgEvent objects and keeps one process-wide callback slot
 * for new-event notifications. The delegate and TotalReceivedCounter are static, so they are
 * shared by all callers.
 */
using System;
using Microsoft.VisualC.StlClr;
using BaseTypes;
using static MinoBex.SafeNativeMethods;

namespace MinoBex
{
    public class EPGStreamManager
    {
        public delegate void COnEpgRecordUpdate(EPGStreamManager.NewEpgEventParams id, BaseTypes.EpgEvent ev);

        public struct NewEpgEventParams
        {
            public BaseTypes.ChannelID ChannelID;
            public Int32 TID;
            public Int32 NID_SourceID;
            public Boolean FromEIT;
            //заалефанилось из записанного TS (тогда true)
            public Boolean IsClip;
        }

        //будет вызвана как только поступит новое событие - NewEpgEventParams - идентификатор события
        public static COnEpgRecordUpdate OnEpgRecordUpdate = null;

        /// <summary>
        /// Passing null clears the callback. Every call, null included, also resets the counter to
        /// zero.
        /// </summary>
        public static void SetCallbackFunc(COnEpgRecordUpdate c)
        {
            OnEpgRecordUpdate = c;
            TotalReceivedCounter = 0;
        }

        public static int TotalReceivedCounter = 0;

        /// <summary>
        /// c must point to a valid record. The result holds a single language entry keyed by the
        /// native language ID, made of short and extended text. Start time, duration converted
        /// through milliseconds and EIT content data are copied in.
        /// </summary>
        public static unsafe EpgEvent EpgFromEngine(SEpgEvent* c)
        {

            EpgEvent e = new EpgEvent();

			LanguageID ln = new LanguageID();
			ln.FromPChar(&(c->m_LanguageID2));
            EpgEventText text = new EpgEventText(new String(c->m_Event.m_Text), new String(c->m_ExtStr.m_Text));
            e.Strings.Add(ln, text);

            e.UtcTime = SafeNativeMethods.GetUtcTimeFromEngineFormat(c->m_DateTime);
            e.Duration = TimeSpan.FromMilliseconds(Module1.TimeSpanGetMilliseconds(&(c->m_TimeSpan)));

            e.SetContentFromEIT(c->m_tblId, c->m_bSOT, c->m_ucContentId);
            return e;
        }
    }


}
