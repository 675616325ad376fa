/*
 * Declares the int-backed enums shared by the application and its dialogs, plus one interface,
 * across two namespaces. Every member has an explicit value, so the numbers, not the declaration
 * order, define each member wherever a value is cast to or from int. Two enums use bit layouts:
 * EDeviceCaps gives each capability its own bit, and E3DParam packs two small fields into one int.
 */
using System;

namespace MinoBex
{
    public enum ELicenceType : int
    {
        Freeware            = 0,
        Pro                 = 1,
        ZALNETIA        = 2,
        Dvb_T_Only          = 3,
    };

    public enum ERegistrationState : int
    {
        Registred           = 0,
        Trial               = 1,
        InvalidKey          = 2
    };

    /// <summary>
    /// Each standard has its own bit, so several can be ORed into one int even though the enum
    /// lacks [Flags]; bit 0x8 has no name.
    /// </summary>
    public enum EAnalogModulationValues : int
    {
        None      = 0,
        NTSC_M	  = 0x00000001,	//75 IRE Setup
        NTSC_M_J  = 0x00000002,	//Japan, same as NTSC_M w/o Setup
        NTSC_433  = 0x00000004,
        PAL_B     = 0x00000010,
        PAL_D     = 0x00000020,
        PAL_G     = 0x00000040,
        PAL_H     = 0x00000080,
        PAL_I     = 0x00000100,
        PAL_M     = 0x00000200,
        PAL_N     = 0x00000400,
        PAL_60    = 0x00000800,
        SECAM_B   = 0x00001000,
        SECAM_D   = 0x00002000,
        SECAM_G   = 0x00004000,
        SECAM_H   = 0x00008000,
        SECAM_K   = 0x00010000,
        SECAM_K1  = 0x00020000,
        SECAM_L   = 0x00040000,
        SECAM_L1  = 0x00080000
    };

    public enum ECamSlotStatus : int
	{
 		Empty		= 0,
		Inserted	= 1,
		OK			= 2,
		Unknow		= 3
	};

    /// <summary>
    /// One bit per capability, so a device's set is the OR of its members and is tested by masking:
    /// CI | RFScan is 0x800 | 0x2000 = 0x2800, and (caps &amp; EDeviceCaps.CI) != 0 checks a single
    /// capability.
    /// </summary>
    [Flags]
    public enum EDeviceCaps : int
    {
        None                = 0,
        MAC                 = 0x00000001 << 26,
        NoTuner             = 0x00000001 << 25,
		c22Khz              = 0x00000001 << 23,
        FullTs              = 0x00000001 << 21,
        MultiDevice         = 0x00000001 << 20,
        Network             = 0x00000001 << 19,
        TsOnly              = 0x00000001 << 15,
        MISControl			= 0x00000001 << 14,
        RFScan              = 0x00000001 << 13,
        BlindScan           = 0x00000001 << 12,
        CI					= 0x00000001 << 11,
        LnbPowerControl     = 0x00000001 << 9,
        OptionsDlg			= 0x00000001 << 8,

        RemoteControl       = 0x00000001 << 4,
        DiseqCommands       = 0x00000001 << 2
    };

    public enum ERecordFormat : int
    {
   		/// <summary>
   		/// Value 1 has no name, so a raw 1 cast to this type prints as the number.
   		/// </summary>
   		RT_MPEG = 0,
		RT_MPA  = 2,
		RT_TS   = 3,
		RT_WMV  = 4,
		RT_WMA  = 5
    };

    public enum ELnbTypes : int
    {
        KuUniversal  = 0,
        KuCircular   = 1,
        CBand        = 2,
        StackedCBand = 3
    };

    public enum EDeviceState : int
    {
        None                = 0,
        ImpossibleForStart  = 1,
        EnabledButError     = 2,
        Started             = 3
    }
    
    public enum EDiseqTypes : int
    {
        DT_NONE             = 0,
        DT_TONE_BUST        = 1,
        DT_10				= 2,
        DT_22KHZ			= 3,
        DT_11				= 4,
        DT_MutltiSwitch		= 5,
        /// <summary>
        /// Values jump from 5 to 16, so a range check such as value &lt;= DT_MutltiSwitch leaves
        /// the positioner out.
        /// </summary>
        DT_Positioner		= 16
    }
    
    public enum EDiseq12PositionerCmd : int
    {
        None				= 0,
        GotoPosition		= 1,
        GotoAlias			= 2,
	    Stop				= 4,
        StepEast			= 5,
	    StepWest			= 6,
	    SecondsEast			= 7,
	    SecondsWest			= 8,
        SetEastLimit		= 9,
	    SetWestLimit		= 10,
        ResetLimit			= 11,
        /// <summary>
        /// Declared last but valued 3, filling the gap between GotoAlias and Stop; only the value
        /// counts.
        /// </summary>
        Store				= 3,
    };

    /// <summary>
    /// Not single-bit flags: the low four bits hold the glasses pair (1 to 6) and the next four the
    /// anaglyph type (0 or 0x10 to 0x40), each read back by masking. Example: CyanRed | Gray =
    /// 0x32, 0x32 &amp; Anaglyph_Glasses_MASK = 2 (CyanRed), 0x32 &amp; Anaglyph_Type_MASK = 0x30
    /// (Gray). Anaglyph_Type_Color is 0, so HasFlag(Anaglyph_Type_Color) is true for every value;
    /// compare the masked type with 0 instead.
    /// </summary>
    [Flags]
    public enum E3DParam : int
	{
		Unknow					= 0,

		Anaglyph_Glasses_MASK        = 0x0000000f,
		Anaglyph_Glasses_RedCyan     = 1,
		Anaglyph_Glasses_CyanRed     = 2,
		Anaglyph_Glasses_YellowBlue  = 3,
		Anaglyph_Glasses_BlueYellow  = 4,
		Anaglyph_Glasses_GreenMagenta= 5,
		Anaglyph_Glasses_MagentaGreen= 6,

		Anaglyph_Type_MASK			= 0x000000f0,
		Anaglyph_Type_Color			= 0,
		Anaglyph_Type_Half			= 0x00000010,
		Anaglyph_Type_Optimized		= 0x00000020,
		Anaglyph_Type_Gray			= 0x00000030,
		Anaglyph_Type_True			= 0x00000040,
	};

    public enum E3DViewingMethod : int
	{
		E3DVVM_Source                   = 0,
		E3DVVM_LeftImageOnly            = 1,
		E3DVVM_Anaglyph                 = 2,
		E3DVVM_NVIDIA3DVision           = 3
	};
    public enum ESetChildChannelMode : int
    {
        /// <summary>
        /// None is -1, so default(ESetChildChannelMode) is Normal, and 4 is unnamed. Same-named
        /// members share numbers with Win.Scheduler.ESetChannelMode (0, 2, 3, 6), so an int cast
        /// between the two keeps the name.
        /// </summary>
        None                = -1,
        Normal				= 0,
        OnlyTestForChild	= 1,
        Child				= 2,
        BackgroundRecord    = 3,
        AddBlankGraph		= 5,
        Background2			= 6,
    };

    public enum EModuleClass : int
    {
        None          = 0,
        MeldaTraModule = 1,
        Control       = 2,
        Visualization = 3
    };

    public enum EApplicationState2 : int
    {
        Suspend             = 1,
        Resume              = 2,
        Minimization        = 3,
        Restore             = 4,
        UserSessionOpening  = 5,
        UserSessionClosing  = 6
    };

    public enum EMultiDisplayMode : int
    {
        None                = 0,
        OnMain              = 1,
        OnBoth              = 2
    }

    public enum ESubListType : int
    {
        All                 = 0,
        RadioAndTV          = 1,
        Transponder         = 2,
        CurrentChannelList  = 3
    }

    public enum EDsFilterType : int
    {
        /// <summary>
        /// Video types take 1 to 9, audio 101 to 108 and the two encoder types 201 to 202, so the
        /// hundreds digit tells the group; 4 is skipped.
        /// </summary>
        VideoMpeg2          = 1,
        VideoH264			= 2,
        VideoWMV			= 3,
        VideoMPEG4			= 5,
        VideoMPEG4s			= 6,
        VideoMPEG43		    = 7,
        VideoH263			= 8,
        VideoVP6			= 9,
        AudioLines		    = 101,
        AudioRender		    = 102,
        AudioMPEG			= 103,
        AudioAc3			= 104,
        AudioAac			= 105,
        AudioWMA			= 106,
        AudioMp3			= 107,
        AudioOgg			= 108,
        AudioWmvEncoder		= 201,
        VideoWmvEncoder		= 202
    };

    public enum ETimeShiftMode : int
	{
		NoBuffer					= 0,
		OneChannel					= 1,
		AllChannels					= 2,
		NotStopDeviceAndTimeShift	= 3
	};

    public enum ETimeShiftStorage : int
	{
		/// <summary>
		/// No member is 0, so an uninitialized field of this type holds an unnamed value.
		/// </summary>
		Memory						= 1,
		File						= 2
	}

    public interface IActionListInfo
	{
        /// <summary>
        /// U1 marshals the bool result as a single byte, 1 for true and 0 for false, instead of the
        /// default four-byte Win32 BOOL.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool SendRemoteControlKey(string KeyName);
        int ExecCmdLine(string cmdline);
	}

    public enum EActionItemParamType : int
	{
		None					= 0,
		Param					= 3,
		Channel         		= 1,
		FileName				= 2,
		ChannelList			    = 4
	}
}


namespace MinoBex.Dialogs
{
    /// <summary>
    /// Each non-zero member carries the name of a dialog class in this namespace behind an id
    /// prefix.
    /// </summary>
    public enum EDialogID : int
    {
        idNone					= 0,
        idRegistration		    = 1,
        idBDA				    = 2,
        idProxy				    = 3,
        idInternetGateClient    = 4,
        idIPTVClient		    = 5,
        idProgMediaClient       = 6,
        idInternetTV	        = 7,
        idInternetGateServer    = 8
    }

    /// <summary>
    /// Another ERegistrationState with different values exists in the MinoBex namespace;
    /// Dialogs.Registration uses that one, not this.
    /// </summary>
    public enum ERegistrationState : int
    {
        sIsTrial				    = 0,
        sIsRegistered			    = 1,
        sInvalidLicense			    = 2,
        sInvalidHardwareLicense	    = 3,
        sNoMoreHwdChanges		    = 4,
        sLicenseExpired             = 5,
    }

    public enum EResult : int
    {
        rOK						    = 0,
        rOkRequestRestart			= 1,
        rParamsNotCorrect			= 2
    }

    public enum EProtocol : int
    {
	    pUnicast			        = 0,
	    pMulticast			        = 1,
	    pBroadcast			        = 2
    }

    public enum EOperation : int
    {
        oGetDialog				    = 0,
        oGetStatistic			    = 1,
        oCreateAcount			    = 2,
        oCheckAccount			    = 3
    }

    /// <summary>
    /// 1 is unnamed; fTS is 0, so it is the default.
    /// </summary>
    public enum EFormat : int
    {
        fTS					        = 0,
        fASF				        = 2
    }

    public enum EIptvRtpMode : int
    {
        /// <summary>
        /// Auto is 0, so a new IPTVClient's m_RtpMode starts as Auto.
        /// </summary>
        Auto				        = 0,
        Enabled 			        = 1,
        Disabled 			        = 2	
    }
}
