using System;

using MinoBex;
using Microsoft.VisualC.StlClr;

using System.Runtime.InteropServices;
using BaseTypes;

namespace MinoBex
{
    //структура которая содержит информацию о устройстве
    public partial class CDeviceInfo
    {
        //описание устройства для человека
        public String m_Name2;
        //имя файла, по которому можно создать объект
        //для этого вручную подгружать в m_FileName путь из Dev_GetFileListRoot, полный путь будет Dev_GetFileListRoot_Dir\m_FileName
        //имя файла на входе, включая .dll
        public String m_FileName;
        //автор выпушенной dll, имя, e-mail и т.д.
        public String m_Author;
        //версия устройства 
        //Int32	m_Version	0x00020803 version = 2.08 (Alpha).Build03;
        public Int32 m_Version;
        //версия API c которой работает объект возвращается EXPORT DWORD GetApiVersion()
        public Int32 m_ApiVersion;
        /// <summary>
        /// Capability and state flags converted from the native integers.
        /// </summary>
        public EDeviceCaps m_Caps;
        public EDeviceState m_State;
        public DeviceID m_ID;

    	/// <summary>
    	/// A null info builds a placeholder named "Current" with zero version and no caps. In that
    	/// case only m_DllID of the ID is cleared.
    	/// </summary>
    	internal unsafe CDeviceInfo(TDeviceInfo* info)
		{
			if (info != null)
			{
				m_Name2 = new String(info->m_Name);
				m_FileName = new String(info->m_FileName);
				m_Author = new String(info->m_Author);
				m_Version = info->m_Version;
				m_ApiVersion = info->m_ApiVersion;
				m_State = (EDeviceState)info->m_State;
				m_Caps = (EDeviceCaps)info->m_Caps;
				m_ID.FromEngineFormat(&(info->m_ID));
			}
			else
			{
				m_Name2 = "Current";
				m_FileName = "";
				m_Author = "";
				m_Version = 0;
				m_ApiVersion = 0;
				m_State = EDeviceState.None;
				m_Caps = EDeviceCaps.None;
				m_ID.m_DllID = 0;
			}
        }

        /// <summary>
        /// Only the ID is set; name, file and author stay null.
        /// </summary>
        public CDeviceInfo(DeviceID devID)
        {
            m_ID = devID;
        }

		public class CUsalsSettings
		{
			public Boolean m_bEnabled;
			public Double m_Latitude;
			public Double m_Longitude;
			public TimeSpan m_PositionerDelayPerDegree;
		}

		/// <summary>
		/// Boolean attributes are single-bit values that can be combined. DeviceType and DialogID
		/// lie far above them so they never collide with a bit.
		/// </summary>
		public enum EAttributes
		{
			//Int32
			DeviceType = 100000,
			//Bool
			IsMISControlSupport = 512,
			IsRFScanSupport = 256,
			IsBlindScanSupport = 128,
			IsStarted = 64,
			IsNetwork = 32,
			IsHaveFilters = 8,
			IsNoTuner = 4,
			IsCanGetChannel = 2,
			IsHardmode = 1,

			DialogID = 100001,
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public Boolean CheckAttributes(EAttributes attr)
		{
			return StaticCheckAttributes(m_ID, attr);
		}

		/// <summary>
		/// Returns a device with an empty ID, which stands for the current device.
		/// </summary>
		public static unsafe CDeviceInfo GetCurrentDevice2()
		{
			DeviceID devid = new DeviceID();
			return new CDeviceInfo(devid);
		}

		/// <summary>
		/// An empty DeviceID selects the device from the given graph.
		/// </summary>
		public static CSignalInfo GetSignalState(CGraph graph)
		{
			return GetSignalState(BaseTypes.DeviceID.Empty(), graph);
		}
		public static CSignalInfo GetSignalState(DeviceID devid)
		{
			return GetSignalState(devid, null);
		}

		/// <summary>
		/// m_Author is not written back, so the native author field keeps whatever it held before.
		/// </summary>
		internal unsafe void ToEngineFormat(TDeviceInfo* info)
		{
			SafeNativeMethods.ECopy(info->m_Name, m_Name2);
			SafeNativeMethods.ECopy(info->m_FileName, m_FileName);
			info->m_Version = m_Version;
			info->m_ApiVersion = m_ApiVersion;
			info->m_Caps = (int)m_Caps;
			info->m_State = (int)m_State;
			m_ID.ToEngineFormat(&(info->m_ID));
		}
	}
}
