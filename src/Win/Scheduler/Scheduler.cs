/*
 * Bridges the native scheduler engine to managed code. List.Start fills a zeroed native parameter
 * block from SInitParams, creates the engine instance and keeps its pointer in the shared
 * Module1.m_pScheduler; List.Done destroys that instance and clears the pointer. Native item and
 * record-status records are turned into Item and CRecordServiceStatus by converting each field,
 * strings and times included. The static delegate fields on List are public slots for command,
 * channel, reminder, error and list-update handlers, null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Win.Scheduler
{
    //###################################################################
    public enum ESchedulerMode : int
    {
        /// <summary>
        /// List.Start casts this to int into the native parameter block, so these numbers are what
        /// the engine receives.
        /// </summary>
        Service_Client  = 2,
        MsScheduler     = 1,
        Simple          = 0
    };

    //###################################################################
    public class SInitParams
    {
        /// <summary>
        /// List.Start copies these strings into fixed native buffers with ECopy and turns m_PipMode
        /// into a 1 or 0 byte.
        /// </summary>
        public string m_DataPath;
        public bool m_PipMode;
        public ESchedulerMode m_Mode;
        public string m_Login;
        public string m_Password;
    };

	//###################################################################
	public class SReminderParams
	{
        public BaseTypes.ChannelID m_ChannelID;
        public string m_Text;
        public DateTime m_UtcStartTime;
		public TimeSpan m_Duration;
	};

    //###################################################################
    public enum EError : int
    {
        /// <summary>
        /// Mixes status and failure codes: OK is 1, None 0 and every failure negative.
        /// FromUnmanaged casts the engine's int straight to this type, so an unlisted code keeps
        /// its bare number.
        /// </summary>
        MsScheduler = -3,
        Error = -2,
        OK = 1,

        None                = 0,
        SetChannelError     = -100,
        StartRecordError    = -101,
        StopRecordError     = -102
    }
    
    //###################################################################
    public enum ECommand: int
    {
        None            = 0,
        ChangeChannel   = 1,
        StartRecord     = 2,
        StopRecord      = 3,
        PowerOff        = 4,
        StandBy         = 5,
        Hibernate       = 6,
        Exit            = 7
    };
    
    //###################################################################
    public enum EPeriod : int
    {
        Once                = 0,
        EveryDay            = 1,
        EveryWeek           = 2
    }
    
    //###################################################################
    public enum EType : int
    {
        Command             = 1,
        Record              = 2,
        Reminder            = 3
    }
    
    //###################################################################
    public enum EStage : int
    {
        NotYetStarted       = 0,
        ChannelChanged      = 2,
        RecordStarted       = 3,
        RecordStopped       = 4,
        Completed           = 5
    }
    
    //###################################################################
    public enum ESetChannelMode : int
    {
        /// <summary>
        /// NormalAndMute, 100, is the only member with no same-valued twin in ESetChildChannelMode.
        /// </summary>
        Normal              = 0,
        Child               = 2,
        BackgroundRecord    = 3,
        Background2         = 6,
        NormalAndMute       = 100
    }
    
    //###################################################################
	public struct STimeInterval
	{
        /// <summary>
        /// A struct, so assigning or passing it copies all five fields.
        /// </summary>
        public BaseTypes.ChannelID m_ChannelID;
        public DateTime m_UtcStart;
		public DateTime m_UtcEnd;
		public EType m_Type;
		public int m_ItemID;
	}

    //###################################################################
	public class CRecordServiceStatus
	{
        /// <summary>
        /// Converts one native status record field by field; rs must point to a valid record for
        /// the whole call. The name comes through new string(char*), which copies up to the first
        /// null char, and the engine's duration value is taken as TimeSpan ticks.
        /// </summary>
        internal unsafe CRecordServiceStatus(ProgScheduler.SRecordServiceStatus* rs)
		{
            m_StartTime = Module1.GetLocalTimeFromEngineFormat(rs->m_StartTime);
            m_Duration  = TimeSpan.FromTicks(Module1.TimeSpanGetValue(&rs->m_Duration));
			m_Name		= new string(rs->m_Name);
			m_RecordStatus = new MinoBex.CRecord.CRecordStatus(&rs->m_Status);
			m_Channel   = new BaseTypes.Channel(&rs->m_Channel);
			m_SchedulerID = rs->m_SchedulerID;
		}
        public BaseTypes.Channel m_Channel;
        public MinoBex.CRecord.CRecordStatus m_RecordStatus;
        public DateTime m_StartTime;
		public TimeSpan m_Duration;
		public string m_Name;
		public int m_SchedulerID;
	}

    //###################################################################
    public class Item
    {
        #region public API

        /// <summary>
        /// Starts an item with no ID yet: ID 0 (so GetIDAsString returns empty), zero duration,
        /// one-shot period, no period days, an empty file name and a null name; fields not set
        /// here, such as m_bDisabled and the execute times, keep their defaults (false,
        /// DateTime.MinValue).
        /// </summary>
        public Item(EType type, DateTime start)
		{
			m_ID        = 0;
			m_Type		= type;
			m_Stage		= EStage.NotYetStarted;
			m_UtcStartTime    = start;
			m_Duration  = TimeSpan.FromTicks(0);
			m_ChannelID.m_SID   = 0;
			m_DiseqTreeItems = new List<MinoBex.CDiseqTreeItem>();
			m_FinishCommand	= ECommand.None;
			m_FileName	= "";
            m_Name      = null;
            m_MsSchedulerID = null;
            m_SetChannelType = ESetChannelMode.Normal;
            m_Period = EPeriod.Once;
            m_UtcEndPeriodDateTime = DateTime.MinValue;
            m_PeriodDays = null;
		}

		/// <summary>
		/// Builds a one-shot record item on the given channel; caption becomes m_Name.
		/// </summary>
		public Item(DateTime start, TimeSpan duration, BaseTypes.ChannelID channel, string caption, string file_name)
		{
			m_ID		= 0;
			m_Type		= EType.Record;
			m_Stage		= EStage.NotYetStarted;
			m_UtcStartTime    = start;
			m_Duration	= duration;
			m_ChannelID = channel;
			m_DiseqTreeItems = new List<MinoBex.CDiseqTreeItem>();
			m_FinishCommand	= ECommand.None;
			m_FileName	= file_name;
            m_Name      = caption;
            m_MsSchedulerID = null;
            m_SetChannelType = ESetChannelMode.Normal;
            m_Period = EPeriod.Once;
            m_UtcEndPeriodDateTime = DateTime.MinValue;
            m_PeriodDays = null;
		}

		/// <summary>
		/// Copies the editable settings only; m_ID, m_Type, m_Stage, m_MsSchedulerID and the
		/// execute results remain this item's own. m_DiseqTreeItems and m_PeriodDays are copied as
		/// references, so afterwards both items share one list and one array, and a change through
		/// either shows in the other.
		/// </summary>
		public void Assing(Item sr)
		{
            m_UtcStartTime	= sr.m_UtcStartTime;
			m_Duration		= sr.m_Duration;
			m_ChannelID		= sr.m_ChannelID;
			m_DiseqTreeItems = sr.m_DiseqTreeItems;
			m_FinishCommand	= sr.m_FinishCommand;
			m_FileName		= sr.m_FileName;
			m_Name			= sr.m_Name;
			m_SetChannelType= sr.m_SetChannelType;
            m_Period        = sr.m_Period;
            m_UtcEndPeriodDateTime  = sr.m_UtcEndPeriodDateTime;
            m_PeriodDays            = sr.m_PeriodDays;
            m_bDisabled             = sr.m_bDisabled;
		}

		//#########################################################
		public string GetIDAsString()
		{
			string ret;
			
			// ID 0 yields an empty string; ID 42 yields "#42".
			if(m_ID == 0)
				ret = string.Empty;
			else
				ret = string.Format("#{0}",m_ID);
		
			return ret;
		}

        #endregion // public API

        #region internal API

        /// <summary>
        /// The list is created here because FromUnmanaged only clears and refills it.
        /// </summary>
        internal unsafe Item(ProgScheduler.SItem* it, bool* ok)
        {
            m_DiseqTreeItems = new List<MinoBex.CDiseqTreeItem>();
            FromUnmanaged(it, ok);
		}

        //#########################################################
        internal unsafe void FromUnmanaged(ProgScheduler.SItem* it, bool* ok)
        {
            *ok = false;
            // *ok becomes true only after every field has converted. Any exception is swallowed:
            // *ok stays false and fields assigned before the failure keep their new values, so
            // callers must check *ok before using the item.
            try
            {
            m_ID            = it->m_ID;
            m_Type			= (EType)it->m_Type;
            m_Stage			= (EStage)it->m_Stage;
            m_UtcStartTime  = Module1.GetLocalTimeFromEngineFormat(it->m_StartTime);
            m_Duration      = TimeSpan.FromTicks(Module1.TimeSpanGetValue(&it->m_Duration));

            m_Name			= new string(it->m_Name);
            m_ChannelID     = new BaseTypes.ChannelID(&it->m_ChannelID);
            m_DiseqTreeItems.Clear();

            // Reads exactly m_DiseqCount entries; the list was just cleared, so nothing from an
            // earlier load remains.
            for(int i = 0; i < it->m_DiseqCount; ++i)
                m_DiseqTreeItems.Add(new MinoBex.CDiseqTreeItem(&it->m_DiseqItems[i]));

            m_MsSchedulerID     = new string(it->m_MsSchedulerID);
            m_FileName		    = new string(it->m_FileName);
            m_FinishCommand	    = (ECommand)it->m_FinishCommand;
            m_SetChannelType    = (ESetChannelMode)it->m_ChannelChangeMode;

            m_Period = (EPeriod)it->m_Period;
            m_PeriodDays = null;
            m_UtcEndPeriodDateTime = Module1.GetLocalTimeFromEngineFormat(it->m_EndPeriodDateTime);
            // Days arrive as a null-terminated string of letters, each turned into its offset from
            // 'a': "ace" gives [0, 2, 4]. An empty string leaves m_PeriodDays null, not an empty
            // array.
            if(it->m_PeriodDays[0] != 0)
            {
                m_PeriodDays = new int[Module1.wcslen(it->m_PeriodDays)];

                for(int i = 0; i < m_PeriodDays.Length; ++i)
                    m_PeriodDays[i] = it->m_PeriodDays[i] - 'a';
            }

            m_LastExecuteResult = (EError)it->m_LastExecuteResult;
            m_UtcLastExecute    = Module1.GetLocalTimeFromEngineFormat(it->m_LastExecute);
            m_UtcNextExecute    = Module1.GetLocalTimeFromEngineFormat(it->m_NextExecute);
            // Any nonzero native value counts as disabled.
            m_bDisabled         = it->m_bDisabled != 0;

            *ok = true;
            }
            catch
            {
            }
        }
        #endregion // internal API

        public EType m_Type;
		public int m_ID;
		public EStage m_Stage;
		public DateTime m_UtcStartTime;
		public TimeSpan m_Duration;
		public string m_Name;
        public string m_FileName;
        public ECommand m_FinishCommand;

        public BaseTypes.ChannelID m_ChannelID;
        public List<MinoBex.CDiseqTreeItem> m_DiseqTreeItems;
		public ESetChannelMode m_SetChannelType;
        public string m_MsSchedulerID;

        // Period
        public EPeriod m_Period;
        /// <summary>
        /// Offsets from 'a' as decoded in FromUnmanaged; null when no days were given.
        /// </summary>
        public int[] m_PeriodDays;
        public DateTime m_UtcEndPeriodDateTime;
        public DateTime m_UtcNextExecute;
        public DateTime m_UtcLastExecute;
        public EError m_LastExecuteResult;
        public bool m_bDisabled;
    }


    //###################################################################
    /// <summary>
    /// The scheduler's six handlers, one function pointer each; the scheduler service calls
    /// helper->Handler(helper, ...).
    /// </summary>
    public struct CBackApiHalpper
    {
        public IntPtr DoCommand;
        public IntPtr DoReminder;
        public IntPtr SetChannel;
        public IntPtr UpdateList;
        public IntPtr Error;
        public IntPtr RecordEvent;
    }

    //###################################################################
    public class List
    {
        //#########################################################
        /// <summary>
        /// Creates the scheduler instance; its events reach the application through the engine's
        /// ISyncController, so the engine is started first.
        /// </summary>
        public static unsafe bool Start(SInitParams p)
        {
            ProgScheduler.SCreateInstanceParams cp;
            // Zeroing the block first leaves every field not set below at 0 or null.
            Module1.memset(&cp, 0, (uint)sizeof(ProgScheduler.SCreateInstanceParams));
            cp.m_pBackApi = Module1.GetSchedulerBackApi();
            MinoBex.SafeNativeMethods.ECopy(cp.m_DataPath, p.m_DataPath);
            cp.m_bPipMode = (byte)(p.m_PipMode ? 1 : 0);
            cp.m_Mode = (int)p.m_Mode;
            MinoBex.SafeNativeMethods.ECopy(cp.m_Login, p.m_Login);
            MinoBex.SafeNativeMethods.ECopy(cp.m_Password, p.m_Password);
            ProgScheduler.IProgScheduler* ps = null;
            // The pointer is stored only on success, so a failed Start leaves Module1.m_pScheduler
            // as it was. Done destroys only the stored pointer, so pair each successful Start with
            // a Done before starting again.
            bool ok = Module1.IProgScheduler_CreateInstance(&cp, &ps);
            if(ok)
                Module1.m_pScheduler = ps;
            return ok;
        }

        //#########################################################
        public static unsafe void Done()
        {
            // The null check plus the reset to null make a repeated Done do nothing.
            if(Module1.m_pScheduler != null)
            {
                Module1.IProgScheduler_DestroyInstance(Module1.m_pScheduler);
                Module1.m_pScheduler = null;
            }
        }


        //#########################################################
        public static void LeaveControl()
        {
            // Forwards straight to the engine with no managed check of Module1.m_pScheduler.
            Module1.IProgScheduler_LeaveControl();
        }

        /// <summary>
        /// Handler slots are static and start null; plain assignment replaces any earlier handler.
        /// </summary>
        public static EventHandler OnUpdateSchedulerList = null;

        public delegate void CSimpleEvent();

        /// <summary>
        /// U1 marshals the handler's bool result as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)] public delegate bool CDoCommandEvent(int sched_id, ECommand cmd, string param);
        public static CDoCommandEvent OnDoCommand = null;

        /// <summary>
        /// Receives the item id, the channel, the mode and the Diseq items.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)] public delegate bool CSetChannelEvent(int sched_id, ESetChannelMode mode, BaseTypes.ChannelID id, List<MinoBex.CDiseqTreeItem> diseqItems);
        public static CSetChannelEvent OnSetChannel = null;

        public delegate void COnError(EError er);
        public static COnError OnError = null;

        [return: MarshalAs(UnmanagedType.U1)] public delegate bool CDoRemainderEvent(int sched_id, SReminderParams sr);
        public static CDoRemainderEvent OnDoRemainder = null;
    };
}
