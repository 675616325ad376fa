using MinoBex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace MinoBex
    {
    [StructLayout (LayoutKind.Sequential )]
    /// <summary>
    /// Identificator of filter
    /// </summary>
    public partial struct CDsFilterID
        {
        /// <summary>
        /// The identifier is 128 bits held as two 64-bit halves, and Compare requires both halves
        /// to match.
        /// </summary>
        internal UInt64 m_IDLo;
        internal UInt64 m_IDHi;

        /// <summary>
        /// comparator
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public bool Compare(CDsFilterID c )
            {
            return ( c.m_IDHi == this.m_IDHi && c.m_IDLo == this.m_IDLo);
            }
        }

    }
namespace MinoBex
    {
    /// <summary>
    /// work with graph object
    /// </summary>
    public class CGraph : IEquatable< CGraph >
        {
        /// <summary>
        /// 0 means the current graph and -1 the invalid graph; any other value names a specific
        /// engine graph.
        /// </summary>
        int m_ID;
        CVideoWindow m_pVideoWindow;

        /// <summary>
        /// record control for this graph
        /// </summary>
        public CRecord Record;

        /// <summary>
        /// constructor
        /// </summary>
        public CGraph()
            {
            // A graph built here has ID 0 but no CRecord, so Record stays null. Only the internal
            // constructor creates one.
            m_ID = 0;
            m_pVideoWindow = null;
            Record = null;
            }

        internal CGraph( int v )
            {
            m_ID = v;
            m_pVideoWindow = null;
            this.Record = new CRecord(this);
            }

        internal int GetID()
            {
            return m_ID;
            }

        internal void Set( int v )
            {
            m_ID = v;
            }
        /// <summary>
        /// current graph
        /// </summary>
        /// <returns></returns>
        static public CGraph GetCurrentValue()
            {
            // A new object is returned on each call, so two results are equal by IsSame but never
            // by reference.
            return new CGraph(0);
            }

        /// <summary>
        /// invalid graph
        /// </summary>
        /// <returns></returns>
        static public CGraph GetInvalid()
            {
            return new CGraph(-1);
            }

        /// <summary>
        ///  comparator
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        virtual public bool Equals(CGraph obj)
            {
            return (IsSame(obj));
            }

        /// <summary>
        ///  comparator
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool IsSame( CGraph obj )
            {
            // Equality compares the ID only, so graphs with different video windows or Record
            // objects still compare equal. obj must not be null.
            return (obj.m_ID == m_ID);
            }
        /// <summary>
        /// check to current graph
        /// </summary>
        /// <returns></returns>
        public bool IsCurrent()
            {
            return (m_ID == 0);
            }
        /// <summary>
        /// check to invalid graph
        /// </summary>
        /// <returns></returns>
        public bool IsInvalid()
            {
            return (m_ID == -1);
            }
        /// <summary>
        /// Get associated VideoWindow object
        /// </summary>
        /// <returns></returns>
        public CVideoWindow GetVideoWindow()
            {
            return m_pVideoWindow;
            }

        /// <summary>
        /// set associated VideoWindow object
        /// </summary>
        /// <param name="v"></param>
        public void SetVideoWindow( CVideoWindow v )
            {
            m_pVideoWindow = v;
            }
        /// <summary>
        /// select this graph
        /// </summary>
        /// <returns></returns>
        public bool Select()
            {
            return (Module1.VideoWindow_SelectGraph(m_ID));
            }
        /// <summary>
        /// Close this graph
        /// </summary>
        /// <returns></returns>
        public bool Close()
            {
            return (Module1.VideoWindow_CloseGraph(m_ID));
            }

        /// <summary>
        /// get current channel from this graph
        /// </summary>
        /// <returns></returns>
        public unsafe BaseTypes.Channel GetCurrentChannel()
            {
            // The engine returns null when no channel is available, and null is passed on to the
            // caller.
            ChListFormat.TChannelInfoStruct *p = (ChListFormat.TChannelInfoStruct *)Module1.Engine_GetCurrentChannel(m_ID);
            if ( p == null )
                {
                return null;
                }

            return new BaseTypes.Channel (p);
            }

        /// <summary>
        /// update current channel using pmt
        /// </summary>
        /// <returns></returns>
        public bool Scanner_UpdateCurrentChannelFromPlayTimePmtTable()
            {
            return(Module1.Scanner_PlayTimePmtParser_UpdateCurrentChannel (m_ID));
            }

        /// <summary>
        ///  get ID for graph container
        /// </summary>
        /// <returns></returns>
        public int Debug_GetIDValue()
            {
            return (m_ID);
            }
        /// <summary>
        ///  structure
        /// </summary>
        public class CMediaChannelStatus
            {
#pragma warning disable 0169
#pragma warning disable 0649
            public bool m_bCrypted;
            public bool m_bNoKey;
            public bool m_bTrafficPressent;

            }
#pragma warning restore 0169
#pragma warning restore 0649
        }
    }
namespace MinoBex
    {
    /// <summary>
    /// class for record
    /// </summary>
    public class CRecord
        {
        CGraph m_Owner;

        internal CRecord( CGraph v)
            {
            m_Owner = v;
            }
/// <summary>
/// check to recording
/// </summary>
/// <returns></returns>
        static public bool IsAnyRecording()
            {
            // -1 is passed in place of a graph ID, the same value GetInvalid uses.
            return (Module1.Record_IsRecording( -1 ));
            }

        /// <summary>
        /// check to recording
        /// </summary>
        /// <returns></returns>
        public bool IsRecording()
            {
            return (Module1.Record_IsRecording( m_Owner.GetID() ));
            }

        /// <summary>
        /// start recording into the file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        unsafe public bool Start( String fileName )
            {
            fixed ( char* p = fileName )
                {
                return (Module1.Record_Start( m_Owner.GetID(), p ));
                }
            }

        /// <summary>
        /// stop recording
        /// </summary>
        /// <returns></returns>
        public bool Stop()
            {
            return (Module1.Record_Stop( m_Owner.GetID() ));
            }

        /// <summary>
        /// structure
        /// </summary>
        unsafe public class CRecordStatus
            {
            /// <summary>
            /// Time elapsed
            /// </summary>
         public TimeSpan m_Elapsed;
            /// <summary>
            /// free on disk
            /// </summary>
         public Int64 m_FreeOnDisk;

            /// <summary>
            /// Size
            /// </summary>
         public Int64 m_FileSize;
            /// <summary>
            ///  file name
            /// </summary>
         public String m_FileName;
            internal CRecordStatus ( TRecordStatus* rs )
                {
                {
                    // Native TRecordStatus layout: elapsed time at 0 (converted to milliseconds by
                    // Module1.TimeSpanGetMilliseconds), free disk space at 8, file size at 16, and a null-terminated
                    // UTF-16 file name inline from offset 24. String(char*) copies characters up
                    // to the first null character.
                    IntPtr fn = new IntPtr(rs);
                    fn += 24;
                    m_FileName = new String((char*)fn);
                    m_Elapsed = TimeSpan.FromMilliseconds(Module1.TimeSpanGetMilliseconds((TTimeSpan*)(rs)));
                    m_FileSize = *((Int64*)((byte*)rs + 16));
                    m_FreeOnDisk = *((Int64*)((byte*)rs + 8));
                }

                }
            }

        /// <summary>
        /// Class for record parameters
        /// </summary>
        unsafe public class CRecordSettings
            {
            /// <summary>
            /// transcoding params
            /// </summary>
            public struct CTranscoderParams
                {
                /// <summary>
                /// Video encoder
                /// </summary>
                public CDsFilterID m_VideoEncoder ;

                /// <summary>
                /// Bitrate
                /// </summary>
                public int m_VideoBitrate ;

                /// <summary>
                /// Quality
                /// </summary>
                public int m_VideoQuality;
                /// <summary>
                ///  width in px
                /// </summary>
                 public int m_NewWidth ;
                /// <summary>
                /// height in px
                /// </summary>
                public int m_NewHeight ;
                /// <summary>
                /// flag for re-sizing algorithm
                /// </summary>
                public bool m_bResize ;

                /// <summary>
                /// Audio encoder
                /// </summary>
                public CDsFilterID m_AudioEncoder ;
                /// <summary>
                /// Bitrate
                /// </summary>
                public int m_AudioBitrate ;

                /// <summary>
                /// Load from Dll
                /// </summary>
                /// <param name="param"></param>
                internal void FromEngine ( TRecordSettings.TTranscoderParams* param )
                    {
                    // Native transcoder layout: video encoder GUID at 0 (16 bytes), video bitrate
                    // at 16, quality at 20, width at 24, height at 28, resize flag as one byte at
                    // 32, audio encoder GUID at 36 (bytes 33 to 35 are skipped), and audio bitrate
                    // at 52.
                    m_VideoEncoder.FromGuid((_GUID*)param);
                    m_VideoBitrate = *(Int32*)((byte*)param + 16);
                    m_VideoQuality = *(Int32*)((byte*)param + 20);
                    m_NewWidth = *(Int32*)((byte*)param + 24);
                    m_NewHeight = *(Int32*)((byte*)param + 28);
                    // Any nonzero byte reads as true.
                    m_bResize = *((byte*)param + 32) != 0;
                    m_AudioEncoder.FromGuid((_GUID *)((byte *)param + 36));
                    m_AudioBitrate = *(Int32*)((byte*)param + 52);
                    }

                /// <summary>
                /// save to dll
                /// </summary>
                /// <param name="param"></param>
                internal void ToEngine ( TRecordSettings.TTranscoderParams* param )
                    {
                    // Mirrors FromEngine offset for offset. A field moved in one method must be
                    // moved in the other.
                    m_VideoEncoder.ToGuid((_GUID*)param);
                    *(int*)((byte*)param + 16) = m_VideoBitrate;
                    *(int*)((byte*)param + 20) = m_VideoQuality;
                    *(int*)((byte*)param + 24) = m_NewWidth;
                    *(int*)((byte*)param + 28) = m_NewHeight;
                    *(bool*)((byte*)param + 32) = m_bResize;
                    m_AudioEncoder.ToGuid((_GUID *)((byte *)param + 36));
                    *(int*)((byte*)param + 52) = m_AudioBitrate;
                    }

                }
            /// <summary>
            /// for MPEG2 tv channels
            /// </summary>
            public ERecordFormat m_Mpeg2TvChannels ;
            /// <summary>
            /// for h264 tv channels
            /// </summary>
            public ERecordFormat m_h264TvChannels ;
            /// <summary>
            /// for radio channels
            /// </summary>
            public ERecordFormat m_RadioChannels ;
            /// <summary>
            ///  for internet tv channels
            /// </summary>
            public ERecordFormat m_InternetTV ;
            /// <summary>
            /// for internet radio channels
            /// </summary>
            public ERecordFormat m_InternetRadio ;

            /// <summary>
            ///  for MPEG2
            /// </summary>
            public CTranscoderParams m_Mpeg2TvTranscoderParams ;

            /// <summary>
            /// for H264
            /// </summary>
            public CTranscoderParams m_h264TvTranscoderParams ;
            /// <summary>
            /// for Radio
            /// </summary>
            public CTranscoderParams m_RadioTranscoderParams ;
            /// <summary>
            /// for Internet TV
            /// </summary>
            public CTranscoderParams m_InternetTvTranscoderParams ;
            /// <summary>
            /// for Internet Radio
            /// </summary>
            public CTranscoderParams m_InternetRadioTranscoderParams ;
            /// <summary>
            /// Directory #1
            /// </summary>
            public String m_Directory1;
            /// <summary>
            /// Directory #2
            /// </summary>
            public String m_Directory2;
            /// <summary>
            /// Directory #3
            /// </summary>
            public String m_Directory3;
            /// <summary>
            /// Split size
            /// </summary>
            public Int64 m_SplitBySize ;
            /// <summary>
            /// Do spilt by this size
            /// </summary>
            public bool m_bDoSplitBySize ;
            /// <summary>
            /// split by time
            /// </summary>
            public TimeSpan m_SplitByTime;
            /// <summary>
            /// Do split by this time
            /// </summary>
            public bool m_bDoSplitByTime ;
            /// <summary>
            /// Minimum file size
            /// </summary>
            public TimeSpan m_MinFileRec;
            /// <summary>
            /// Do min file size
            /// </summary>
            public bool m_bDoMinFileRec2 ;
            /// <summary>
            /// All audio stream
            /// </summary>
            public bool m_bAllAudioStreams ;
            /// <summary>
            /// Recors subtitles stream
            /// </summary>
            public bool m_bSubtitles ;

            }

        }
    }
namespace MinoBex
    {
    /// <summary>
    /// class for receiver hardware configurations
    /// </summary>
    public class DeliverySystemInfo
        {
        /// <summary>
        /// network indificator
        /// </summary>
        public ushort m_NID;
        
        /// <summary>
        /// transpond indificator
        /// </summary>
        public ushort m_TID ;
        /// <summary>
        /// list of frequency. in Hz
        /// </summary>
        public Int32[] m_Freq ;
        /// <summary>
        /// symbol rate in SPS
        /// </summary>
        public Int32 m_SymbolRate;
        /// <summary>
        /// Modulation
        /// </summary>
        public BaseTypes.EModulationValues m_Modulation;
        /// <summary>
        /// flag for satellite
        /// </summary>
        public bool m_IsVertialPolarization ;
        /// <summary>
        /// flag for satellite
        /// </summary>
        public bool m_IsCircual ;
        /// <summary>
        /// flag for satellite
        /// </summary>
        public bool m_IsDvbS2 ;
        /// <summary>
        /// Fec tuning param
        /// </summary>
        public BaseTypes.EFecValues m_FEC ;
        /// <summary>
        /// RollOff for tuning
        /// </summary>
        public BaseTypes.ERollOffValues m_RollOff ;
        ///<summary>
        /// Type of tuner --cable -- satellite
        /// </summary>
        public BaseTypes.ETunerTypes m_TunerType ;
        /// <summary>
        /// id for satellite
        /// </summary>
        public Int32 m_SatPosition ;
        /// <summary>
        /// Reads one 800-byte native record: NID at 0, TID at 2, up to 64 frequencies at 516 to
        /// 771, the frequency count at 772, then the tuning fields from 776 on. These offsets must
        /// match the native layout exactly.
        /// </summary>
        unsafe internal void FromEngine(SNitDeliverySystemInfo *st)
            {
            m_NID = *((ushort *)st);
            m_TID = *((ushort *)((byte *)st+2 ));
            // A frequency count of zero leaves m_Freq null, not an empty array, so callers must
            // check for null before reading it.
            if ( *((Int32 *)((byte *)st+772)) != 0 )
                {
                m_Freq = new int [ *((Int32 *)((byte *)st+772)) ];
                }
            else
                {
                m_Freq = null ;
                }
            for (int n=0; n< *((Int32 *)((byte *)st+772)); n++ )
                {
                m_Freq[n] = *((Int32 *)((byte *)st+516+n*4));
                }
            m_SymbolRate  =     *((Int32 *)((byte *)st+776)) ;
            m_Modulation  = (BaseTypes.EModulationValues)    (*((Int32 *)((byte *)st+780))) ;
            // The three satellite flags occupy single bytes 784 to 786, and any nonzero byte
            // counts as true.
            m_IsVertialPolarization  = *((byte *)st+784) != 0 ;
            m_IsCircual  = *((byte *)st+785) != 0 ;
            m_IsDvbS2  = *((byte *)st+786) != 0   ;
            m_FEC  =    (BaseTypes.EFecValues) (*((Int32 *)((byte *)st+788))) ;
            m_RollOff  = (BaseTypes.ERollOffValues)   (*((Int32 *)((byte *)st+792))) ;
            // The tuner type is a single byte at 796, not an Int32 like the neighbouring enum
            // fields.
            m_TunerType  = (BaseTypes.ETunerTypes) (*((byte *)st+796)) ;
            // Satellite position is read as an unsigned 16-bit value, so it always lands in 0 to
            // 65535 and is never negative.
            m_SatPosition = *((ushort *)((byte *)st+798)) ;
            }
        /// <summary>
        /// constructor
        /// </summary>
        public DeliverySystemInfo()
            {

            }

        }

    }
namespace MinoBex
    {
    /// <summary>
    /// class for scanner. Used for getting list of channels after scanning
    /// </summary>
    public class CScanner : IDisposable
        {
        int m_ResultChannelCount;
        int m_LastResultChannelCount;
        unsafe void * m_pEnvironment;
        bool m_bExclusiveMode;
        bool m_bSingleServiceMode;
        bool m_bAsyncMode;
        unsafe private void * m_hSharedMemory;
        unsafe TCreateScannerEnvironmentParams.TChannelsBuffer *m_pBuffer;
        int m_BufferSize;

        /// <summary>
        /// Two ownership cases. With a mapping handle, the buffer is a mapped view: it is unmapped
        /// and the handle is closed. Without one, the buffer came from the native heap and goes
        /// back through Module1.delete. Each pointer is cleared after release, so a second call
        /// (DestroyEnvironment followed by Dispose) does nothing.
        /// </summary>
        unsafe private void ReleaseSharedMemory()
            {
            if ( m_hSharedMemory != null)
                {
                if (m_pBuffer != null )
                {
                Module1.UnmapViewOfFile( m_pBuffer );
                m_pBuffer = null;
                }
                if (m_hSharedMemory != null )
                {
                Module1.CloseHandle( m_hSharedMemory );
                m_hSharedMemory = null;
                }
                }
            else
                {
                if (m_pBuffer != null )
                {
                Module1.delete(m_pBuffer);
                m_pBuffer = null;
                }

                }
        }


        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="exclusiveMode"> Exclusive mode</param>
        /// <param name="singleServiceMode">Single service mode</param>
        /// <param name="async">Async scanning</param>
        unsafe public CScanner( bool exclusiveMode ,bool singleServiceMode,  bool async  )
            {
            m_LastResultChannelCount = 0;
            m_ResultChannelCount = 0;
            m_pEnvironment = null ;
            m_bExclusiveMode = exclusiveMode;
            m_bSingleServiceMode = singleServiceMode;
            m_bAsyncMode = async;
            m_hSharedMemory = null;
            m_pBuffer = null;
            m_BufferSize = 0;
            }

        /// <summary>
        /// Dispose function
        /// </summary>
        /// <param name="bDisposing"></param>
        protected virtual void Dispose( bool bDisposing)
            {
            if (bDisposing)
                {
                ReleaseSharedMemory();
                }
            }

        /// <summary>
        /// Get list of found channels
        /// </summary>
        /// <param name="list">Destination list </param>
        /// <param name="bReceiveAllChannels">Receive all (not only unreceived) channels</param>
        /// <returns></returns>
        unsafe public bool GetChannelsAfterScan ( List<BaseTypes.Channel> list , bool bReceiveAllChannels)
            {
            // Buffer header: int at 0 is the total size in bytes, int at 4 is the channel count,
            // int at 8 is the delivery-system record count. A negative channel count makes this
            // return false and leaves the list untouched. m_pBuffer is dereferenced without a
            // check, so a buffer must already be in place.
            if ( *((int *)((byte *)m_pBuffer + 4)) < 0 )
                {
                return false;
                }
            TCreateScannerEnvironmentParams.TChannel *pChannelBuffer = (TCreateScannerEnvironmentParams.TChannel *)((byte *)m_pBuffer + 12);
            // Passing true clears the list and restarts from the first channel, so every channel
            // found so far is delivered again.
            if ( bReceiveAllChannels == true )
                {
                list.Clear(  );
                m_LastResultChannelCount = 0 ;
                }
            // Adding is incremental. m_LastResultChannelCount remembers how many channels were
            // already appended, so repeated calls during a scan append only the new ones. For
            // example, a count of 5 adds entries 0 to 4, and a later count of 8 adds 5 to 7. This
            // only works if the same list is passed every time.
            for (  ; m_LastResultChannelCount < *((int *)((byte *)m_pBuffer + 4)) ; m_LastResultChannelCount ++ )
                {
                // Channel records start at offset 12 and are 1926 bytes apart, so channel n sits
                // at 12 + n * 1926. For example, channel 2 is at offset 3864.
                list.Add ( new BaseTypes.Channel ( (void *)((byte *)pChannelBuffer + m_LastResultChannelCount * 1926) )  );
                }
            return true;
            }
        /// <summary>
        /// Destroy scanner environment
        /// </summary>
        unsafe public void DestroyEnvironment( )
            {
            // The environment pointer is cleared before the buffer is released, so a repeated call
            // does not destroy the environment twice.
            if ( m_pEnvironment != null )
            {
            Module1.Scanner_DestroyEnvironment(m_pEnvironment );
            }
            m_pEnvironment = null;
            ReleaseSharedMemory();
            }
        /// <summary>
        /// terminating scanner environment
        /// </summary>
        unsafe public void Terminate( )
            {
            if ( m_pEnvironment != null )
            {
            Module1.Scanner_Terminated(m_pEnvironment);
            }
            }

        /// <summary>
        /// Creates the scanner environment with the constructor's modes and a channels buffer that
        /// the engine fills: a page-file mapping with room for 4096 channels and 1024
        /// delivery-system records
        /// </summary>
        /// <returns></returns>
        unsafe public bool CreateEnvironment( )
            {
            TCreateScannerEnvironmentParams p;
            m_BufferSize = 12 + 4096 * 1926 + 1024 * 800;
            m_hSharedMemory = Module1.CreateFileMappingW( (void *)(-1), null, 4, 0, (uint)m_BufferSize, null );
            m_pBuffer = (TCreateScannerEnvironmentParams.TChannelsBuffer *)Module1.MapViewOfFile( m_hSharedMemory, 2, 0, 0, (uint)m_BufferSize );
            Module1.memset( &p, 0, (uint)sizeof(TCreateScannerEnvironmentParams) );
            p.m_bExclusiveMode = (byte)(m_bExclusiveMode ? 1 : 0);
            p.m_bSingleServiceMode = (byte)(m_bSingleServiceMode ? 1 : 0);
            p.m_bAsyncMode = (byte)(m_bAsyncMode ? 1 : 0);
            p.m_pBuffer = m_pBuffer;
            p.m_BufferSize = m_BufferSize;
            m_pEnvironment = Module1.Scanner_CreateEnvironment( &p );
            return m_pEnvironment != null;
            }

        /// <summary>
        /// Scans one transponder; its channels and delivery systems are then read with
        /// GetChannelsAfterScan and GetDeliverySystemInfoList
        /// </summary>
        /// <param name="ti">Transponder</param>
        /// <param name="bAppend">Keep the results of the previous scans</param>
        /// <returns>Channel count in the buffer, negative when the scan failed</returns>
        unsafe public int ScanTransponder( CTransponderInfo ti, bool bAppend )
            {
            TTransponderInfo4 info;
            Module1.memset( &info, 0, (uint)sizeof(TTransponderInfo4) );
            Module1.InitTransponderInfo( &info );
            ti.m_DeviceID.ToEngineFormat( &info );
            info.m_Frequency = ti.m_Frequency;
            info.m_SymbolRate = ti.m_SymbolRate;
            info.m_IsVertPol = (byte)(ti.m_IsVertPol ? 1 : 0);
            info.m_Modulation = (int)ti.m_Modulation;
            info.m_FEC = (int)ti.m_FEC;
            info.m_RollOff = (int)ti.m_RollOff;
            info.m_Pilot = (int)ti.m_Pilot;
            // The engine starts its channels buffer over unless it appends to a successful scan,
            // and the incremental read of GetChannelsAfterScan starts over with it.
            if ( !bAppend || m_ResultChannelCount < 0 )
                {
                m_LastResultChannelCount = 0;
                }
            m_ResultChannelCount = Module1.Scanner_ScanTrasponder( m_pEnvironment, &info, bAppend );
            return m_ResultChannelCount;
            }

        /// <summary>
        /// get list of transponders playload
        /// </summary>
        /// <returns></returns>
        unsafe public List< DeliverySystemInfo > GetDeliverySystemInfoList( )
            {
            List<DeliverySystemInfo> list = new List<DeliverySystemInfo>();
            DeliverySystemInfo st = null;
            // A count of zero or less returns an empty list, never null.
            if ( *((int *)((byte *)m_pBuffer + 8)) > 0 )
                {
                // Delivery-system records are packed at the end of the buffer, 800 bytes each. The
                // int at offset 0 is the total buffer size in bytes, so the first record starts at
                // size minus count times 800. For example, size 100000 and 3 records put the first
                // record at offset 97600 and the last at 99200.
                SNitDeliverySystemInfo * pSt = (SNitDeliverySystemInfo *)((byte *)m_pBuffer + *((int *)m_pBuffer) - *((int *)((byte *)m_pBuffer + 8)) * 800) ;
                for (int n=0; n< *((int *)((byte *)m_pBuffer + 8)); n++ )
                    {
                    st = new DeliverySystemInfo ();
                    st.FromEngine(pSt);
                    list.Add (st );
                    pSt = (SNitDeliverySystemInfo *)((byte *)pSt + 800) ;
                    }

                }
            return list;

            }

        #region IDisposable Members
        /// <summary>
        /// public Dispose function
        /// </summary>
        public void Dispose()
            {
            this.Dispose(true);

            GC.SuppressFinalize(this);
            }

        #endregion
        }


    }
namespace MinoBex
    {
/// <summary>
/// On-screen-display
/// </summary>
    public struct COSD
        {
        /// <summary>
        /// Parameters for creating OSD window
        /// </summary>
        public class OSDWindowParams
            {
            /// <summary>
            /// Left
            /// </summary>
            public Int32 Left ;
            /// <summary>
            /// Top
            /// </summary>
            public Int32 Top;
            /// <summary>
            /// Bottom
            /// </summary>
            public Int32 Bottom;
            /// <summary>
            /// Right
            /// </summary>
            public Int32 Right;
            /// <summary>
            /// Dialog flag - blocking drawning of subtitles
            /// </summary>
            public bool bDialog;
            /// <summary>
            /// Name for windows caption
            /// </summary>
            public string Name ;
            /// <summary>
            /// transparency
            /// </summary>
            public Int32 m_Transparency;
            /// <summary>
            /// for internal using
            /// </summary>
            public Int32 m_ID;

            }

/// <summary>
/// Mehtod for notification the hiding OSD windows when stopped playback
/// </summary>
/// <param name="graph"></param>
/// <param name="wndID"></param>
        public delegate void COnHideWindow(CGraph graph , long wndID);
/// <summary>
/// event raised when somebady hiding OSD windows
/// </summary>
        public static COnHideWindow OnHideWindow;
        /// <summary>
        /// COSD is a struct, so a copy taken before SetOwner has no owner, and GetMaxWindowCount on
        /// such a copy dereferences null.
        /// </summary>
        internal CVideoWindow m_pOwner;
        internal void SetOwner( CVideoWindow v )
            {
            m_pOwner = v;
            }

        /// <summary>
        /// maximum number of OSD window
        /// </summary>
/// <returns></returns>
        public int GetMaxWindowCount()
            {
                return Module1.OSD_GetMaxWindowCount( m_pOwner.m_GraphID.GetID() );
            }
        /// <summary>
        /// create OSD window on the owner's graph
        /// </summary>
        /// <param name="p"></param>
        /// <returns>window id for Draw, Show and Destroy; 0 if the engine did not create it</returns>
        unsafe public long CreateWindow( OSDWindowParams p )
            {
            TCreateOSDWindowParams c;
            c.m_Rect.left = p.Left;
            c.m_Rect.top = p.Top;
            c.m_Rect.right = p.Right;
            c.m_Rect.bottom = p.Bottom;
            c.m_bDialog = (byte)(p.bDialog ? 1 : 0);
            c.m_Transparency = p.m_Transparency;
            fixed (char* name = p.Name)
                {
                c.m_Name = name;
                return (long)Module1.OSD_AddWindow( m_pOwner.m_GraphID.GetID(), &c );
                }
            }
        /// <summary>
        /// These static caches are shared by every window and graph. IsSubtitleEnabled and
        /// IsGuiMode return them without asking the engine, so they are only as current as the last
        /// assignment.
        /// </summary>
        static internal bool m_bIsSubtitleEnabledCache;
        static internal bool m_bIsGuiModeCache;
/// <summary>
/// is enabled subtitles mode - checking before new drawning subtitles
/// </summary>
/// <returns></returns>
        static public bool IsSubtitleEnabled()
            {
            return m_bIsSubtitleEnabledCache ;
            }
        static public bool IsGuiMode()
            {
            return m_bIsGuiModeCache ;
            }

        /// <summary>
        /// structure for osd settings
        /// </summary>
        unsafe public class COSDSettings
            {
        /// <summary>
        /// is OSD enabled
        /// </summary>
        public bool m_bEnabled ;
        /// <summary>
        /// is HD mode enabled (not SD mode)
        /// </summary>
        public bool m_bHdMode;
        /// <summary>
        /// Is HD mode present or dot down scaling by hardware
        /// </summary>
        public bool m_bHDModePossible;
        /// <summary>
        /// How long shows OSD. Changed from engine
        /// </summary>
        public TimeSpan m_ShowTime;
        /// <summary>
        /// timeout beetwin palying media frames and apply it to OSD delay time --- using for synchronizing frames and subtitles drawnings
        /// </summary>
        public TimeSpan m_SubtitlesDelay ;
        /// <summary>
        /// is subtitle enabled
        /// </summary>
        public bool m_bSubtitleEnabled;
        /// <summary>
        /// is keep current subtitle rect aspectratio when drawning 3g video stream
        /// </summary>
        public bool m_bKeepOSDRatio;
        /// <summary>
        /// Is GUI mode
        /// </summary>
        public bool m_bGuiMode;
        /// <summary>
        /// SD mode. Rectangle for rendering
        /// </summary>
        public Rectangle m_SdSubtitlesRect;
        /// <summary>
        /// HD mode. Rectangle for rendering
        /// </summary>
        public Rectangle m_HdSubtitlesRect;
        /// <summary>
        /// SD mode. Rectangle for rendering
        /// </summary>
        public Font m_SdSubtitlesFont;
        /// <summary>
        ///  HD mode. Rectangle for rendering
        /// </summary>
        public Font m_HdSubtitlesFont;
        /// <summary>
        ///  subtitles text color
        /// </summary>
        public Color m_SubtitlesColor ;
        /// <summary>
        /// subtitles background color
        /// </summary>
        public Color m_SubtitlesBackColor ;
        /// <summary>
        /// Transparency color
        /// </summary>
        public Color m_TransparencyColor;

            internal void FromEngine( TOSDSettings* c )
                {
                m_bEnabled = c->m_bEnabled != 0;
                m_bHdMode = c->m_bHdMode != 0;
                m_bHDModePossible = c->m_bHDModePossible != 0;
                m_ShowTime = TimeSpan.FromMilliseconds(Module1.TimeSpanGetMilliseconds(&c->m_ShowTime));
                m_SubtitlesDelay = TimeSpan.FromMilliseconds(Module1.TimeSpanGetMilliseconds(&c->m_SubtitlesDelay));
                m_bSubtitleEnabled = c->m_bSubtitleEnabled != 0;
                m_bKeepOSDRatio = c->m_bKeepOSDRatio != 0;
                m_bGuiMode = c->m_bGuiMode != 0;
                m_SdSubtitlesRect = Rectangle.FromLTRB(c->m_SdSubtitlesRect.left, c->m_SdSubtitlesRect.top, c->m_SdSubtitlesRect.right, c->m_SdSubtitlesRect.bottom);
                m_HdSubtitlesRect = Rectangle.FromLTRB(c->m_HdSubtitlesRect.left, c->m_HdSubtitlesRect.top, c->m_HdSubtitlesRect.right, c->m_HdSubtitlesRect.bottom);
                m_SdSubtitlesFont = FontFromEngine(&c->m_SdSubtitlesFont);
                m_HdSubtitlesFont = FontFromEngine(&c->m_HdSubtitlesFont);
                m_SubtitlesColor = Color.FromArgb(c->m_SubtitlesColor);
                m_SubtitlesBackColor = Color.FromArgb(c->m_SubtitlesBackColor);
                m_TransparencyColor = Color.FromArgb(c->m_TransparencyColor);
                }

            internal void ToEngine( TOSDSettings* c )
                {
                c->m_bEnabled = (byte)(m_bEnabled ? 1 : 0);
                c->m_bHdMode = (byte)(m_bHdMode ? 1 : 0);
                c->m_bHDModePossible = (byte)(m_bHDModePossible ? 1 : 0);
                Module1.TimeSpanFromMilliseconds(&c->m_ShowTime, (long)m_ShowTime.TotalMilliseconds);
                Module1.TimeSpanFromMilliseconds(&c->m_SubtitlesDelay, (long)m_SubtitlesDelay.TotalMilliseconds);
                c->m_bSubtitleEnabled = (byte)(m_bSubtitleEnabled ? 1 : 0);
                c->m_bKeepOSDRatio = (byte)(m_bKeepOSDRatio ? 1 : 0);
                c->m_bGuiMode = (byte)(m_bGuiMode ? 1 : 0);
                c->m_SdSubtitlesRect.left = m_SdSubtitlesRect.Left; c->m_SdSubtitlesRect.top = m_SdSubtitlesRect.Top;
                c->m_SdSubtitlesRect.right = m_SdSubtitlesRect.Right; c->m_SdSubtitlesRect.bottom = m_SdSubtitlesRect.Bottom;
                c->m_HdSubtitlesRect.left = m_HdSubtitlesRect.Left; c->m_HdSubtitlesRect.top = m_HdSubtitlesRect.Top;
                c->m_HdSubtitlesRect.right = m_HdSubtitlesRect.Right; c->m_HdSubtitlesRect.bottom = m_HdSubtitlesRect.Bottom;
                FontToEngine(m_SdSubtitlesFont, &c->m_SdSubtitlesFont);
                FontToEngine(m_HdSubtitlesFont, &c->m_HdSubtitlesFont);
                c->m_SubtitlesColor = m_SubtitlesColor.ToArgb();
                c->m_SubtitlesBackColor = m_SubtitlesBackColor.ToArgb();
                c->m_TransparencyColor = m_TransparencyColor.ToArgb();
                }

            // A null font leaves the LOGFONT empty, and an empty face name reads back as null.
            static void FontToEngine( Font f, tagLOGFONTW* lf )
                {
                if (f == null) return;
                object o = *lf;
                f.ToLogFont(o);
                *lf = (tagLOGFONTW)o;
                }

            // Font.FromLogFont under Mono accepts only its own LOGFONT type, so the font is built
            // from the LOGFONT's face name, height in pixels and style flags.
            static Font FontFromEngine( tagLOGFONTW* lf )
                {
                if (lf->lfFaceName[0] == 0) return null;
                FontStyle style = FontStyle.Regular;
                if (lf->lfWeight > 400) style |= FontStyle.Bold;
                if (lf->lfItalic != 0) style |= FontStyle.Italic;
                if (lf->lfUnderline != 0) style |= FontStyle.Underline;
                if (lf->lfStrikeOut != 0) style |= FontStyle.Strikeout;
                return new Font(new String(lf->lfFaceName), Math.Abs(lf->lfHeight), style, GraphicsUnit.Pixel);
                }
            }

        /// <summary>
        /// read OSD settings; also refreshes IsSubtitleEnabled and IsGuiMode
        /// </summary>
        /// <returns>null if the engine gave none</returns>
        unsafe static public COSDSettings GetSettings()
            {
            TOSDSettings s;
            Module1.InitOSDSettings(&s);
            if (!Module1.OSD_GetSettings(&s, false))
                return null;
            COSDSettings c = new COSDSettings();
            c.FromEngine(&s);
            m_bIsSubtitleEnabledCache = c.m_bSubtitleEnabled;
            m_bIsGuiModeCache = c.m_bGuiMode;
            return c;
            }

        /// <summary>
        /// write OSD settings; when the engine takes them, IsSubtitleEnabled and IsGuiMode follow
        /// </summary>
        unsafe static public bool SetSettings( COSDSettings c )
            {
            TOSDSettings s;
            Module1.InitOSDSettings(&s);
            c.ToEngine(&s);
            bool b = Module1.OSD_SetSettings(&s);
            if (b)
                {
                m_bIsSubtitleEnabledCache = c.m_bSubtitleEnabled;
                m_bIsGuiModeCache = c.m_bGuiMode;
                }
            return b;
            }

        /// <summary>
        /// destroy OSD window
        /// </summary>
        /// <param name="id"></param>
        unsafe public void Destroy(long id)
            {
            // The long id holds the window pointer that OSD_AddWindow returned, here and in Show and Draw.
            Module1.OSD_SetWindowVisible((void*)id, false);
            Module1.OSD_DeleteWindow( (void*)id );
            }
        /// <summary>
        /// draw bitmaps
        /// </summary>
        /// <param name="id"></param>
        /// <param name="gr"></param>
        /// <returns></returns>
        unsafe public bool Draw(long id, Bitmap gr )
            {
            Bitmap c = gr;
            System.Drawing.Imaging.BitmapData data=null;
            bool b;
            IntPtr p;
            Rectangle r = new Rectangle(0,0, c.Width, c.Height );
            // Only width, height and Scan0 go to the engine, with no stride or pixel format, so the
            // pixels are locked as 32-bit ARGB, the engine's fixed format, whose rows are never padded.
            data = c.LockBits (r , System.Drawing.Imaging.ImageLockMode.ReadOnly , System.Drawing.Imaging.PixelFormat.Format32bppArgb );
            p = data.Scan0;
            // The Scan0 pointer is valid only until UnlockBits below, so the engine must have
            // consumed the pixels before OSD_SetBitmap returns.
            b = Module1.OSD_SetBitmap((void*)id, c.Width, c.Height, (byte*)p.ToPointer());
            c.UnlockBits(data);
            return  b ;
            }

        /// <summary>
        /// Show/hide OSD window
        /// </summary>
        /// <param name="id"></param>
        /// <param name="visible"></param>
        unsafe public void Show(long id, bool visible)
            {
            Module1.OSD_SetWindowVisible((void*)id, visible);
            }
        }
    }
namespace MinoBex
    {
    /// <summary>
    /// Class for video window
    /// </summary>
    public class CVideoWindow : IDisposable
        {
        internal IntPtr m_Parent;
        internal CGraph m_GraphID;
        internal object m_Tag;

        /// <summary>
        /// A message window event caption
        /// </summary>
        public String m_DefaultCaption ;

        /// <summary>
        /// OSD
        /// </summary>
        public COSD m_OSD;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="graph"></param>
        public CVideoWindow( CGraph graph)
            {
            // The graph must not be null. The window registers itself on the graph, replacing any
            // window set before.
            m_GraphID = graph;
            m_GraphID.SetVideoWindow (this );
            // m_OSD is a field, so SetOwner changes the stored struct itself and not a copy.
            this.m_OSD.SetOwner(this);
            m_Parent = new IntPtr( 0);
            m_Tag = null;
            }

        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="bDisposing"></param>
        protected virtual void Dispose ( bool bDisposing )
            {
            if ( bDisposing )
                {
                }
            }
        /// <summary>
        /// Get graph
        /// </summary>
        /// <returns></returns>
        public CGraph GetID()
            {
            return m_GraphID;
            }
        /// <summary>
        /// This feature doesnot implement
        /// </summary>
        /// <param name="before"></param>
        /// <param name="is_process"></param>
        static public void MoveWindowSeries(bool before , bool is_process )
         {
         // this feature doesnot implement
         }

        /// <summary>
        /// create the window of this graph into the parent window; the tag is kept for the caller
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        unsafe public bool Create( IntPtr parent, object tag )
            {
            TCreateVideoWindowParams p;
            p.m_Graph = m_GraphID.GetID();
            p.m_hParent = (HWND__*)parent.ToPointer();
            m_Parent = parent;
            m_Tag = tag;
            return (Module1.VideoWindow_Create( &p ));
            }

        /// <summary>
        /// get parent windows pointer
        /// </summary>
        /// <returns></returns>
        public IntPtr GetParentHwnd()
            {
            return m_Parent;
            }

        /// <summary>
        /// get extended tag data
        /// </summary>
        /// <returns></returns>
        public object GetTag()
            {
            return ( m_Tag );
            }
        
        /// <summary>
        /// check to pause playback
        /// </summary>
        /// <returns></returns>
        public bool IsPaused()
            {
            return (Module1.Playback_IsPaused( m_GraphID.GetID() ));
            }


        
        /// <summary>
        /// get current zoom
        /// </summary>
        /// <returns></returns>
        public int GetZoom()
            {
            return (Module1.VideoWindow_GetVideoZoom( m_GraphID.GetID()));
            }

        /// <summary>
        /// apply zoom coefficient. 1 is original 1:1 size.
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public bool SetZoom2(int v)
            {
            return (Module1.VideoWindow_SetVideoZoom( m_GraphID.GetID() , v));
            }

        /// <summary>
        /// change aspectratio. Set it default for restore.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public bool SetRatio(BaseTypes.ERatio c)
            {
            // The enum goes through sbyte, so only values from -128 to 127 survive, and the
            // numeric values of the two enums must line up. For example, a value of 200 would
            // arrive as -56.
            return ( Module1.VideoWindow_SetVideoRatio( m_GraphID.GetID() , (ChListFormat.ERatio.Values)(sbyte)(c))) ;
            }

        /// <summary>
        /// Change Letterbox mode. Set it default for restore.
        /// </summary>
        /// <param name="lb"></param>
        /// <returns></returns>
        public bool SetLetterBox(BaseTypes.ELetterBox lb)
            {
            // Same sbyte narrowing as SetRatio: the BaseTypes value must equal the native value
            // and fit in a signed byte.
            return (Module1.VideoWindow_SetLetterBox(m_GraphID.GetID() , (ChListFormat.ELetterBox.Values)(sbyte)(lb))) ;
            }
        /// <summary>
        /// change 3D format. Set it default for restore
        /// </summary>
        /// <param name="lb"></param>
        /// <returns></returns>
        public bool Set3DFormat (BaseTypes.E3DFormat lb)
            {
            // Same sbyte narrowing as SetRatio.
            return (Module1.VideoWindow_Set3DFormat(m_GraphID.GetID() , (ChListFormat.E3DFormat.Values)(sbyte)(lb))) ;
            }
        /// <summary>
        /// use Multichannel rendering. (this message affect only one)
        /// </summary>
        /// <param name="renderAllWindows">All windows</param>
        /// <returns></returns>
        public static bool MultiChannelRendering(bool renderAllWindows )
            {
            return (Module1.VideoWindow_MultiChannelRendering(renderAllWindows ))  ;
            }

        #region IDisposable Members
        /// <summary>
        /// public Dispose method
        /// </summary>
        public void Dispose()
            {
            Dispose(true);

            GC.SuppressFinalize(this);
            }
        #endregion
        }
    }
namespace MinoBex
    {
    /// <summary>
    /// current signal status
    /// </summary>
    public class CSignalInfo
        {
        /// <summary>
        /// 0-100
        /// </summary>
        public Int32 m_LevelPercent;
        /// <summary>
        /// -dB/1000
        /// </summary>
        public Int32 m_LevelMDecibel;
        /// <summary>
        /// flag --is original data presents
        /// </summary>
        public bool m_bLevelMDecibelPresent;
        /// <summary>
        /// Quality -- modulation variables
        /// </summary>
        public Int32 m_Quality;
        /// <summary>
        ///  is locked signal
        /// </summary>
        public bool m_bSignalLocked;
        /// <summary>
        /// is exists databurst
        /// </summary>
        public bool m_bSignalPresent;
        /// <summary>
        /// is active error
        /// </summary>
        public bool m_bErrorMessagePresent;
        /// <summary>
        /// current playback position -- current value
        ///Unit is 100 nanosecond intervals
        ///         1000 000 = 100 MilliSecs
        ///         10 000 = 1 MilliSecs
 /// </summary>
        public Int64 m_TrafficCounter;

        /// <summary>
        ///IPTV connection status
        /// </summary>
        public ENetworkConnectionStatus m_NetworkStatus;

        /// <summary>
        /// size of dropped data in network connection
        ///Unit is 100 nanosecond intervals
        ///         1000 000 = 100 MilliSecs
        ///         10 000 = 1 MilliSecs
        /// </summary>
        public Int64 m_DroppedTraffic;

        /// <summary>
        /// enum for ip connection status
        /// </summary>
        public enum ENetworkConnectionStatus
            {
            /// <summary>
            /// -114  invalid authentication --Name or Pass invalid
            /// </summary>
            ncsNetError_401InvalidLoginPass = -114,
            /// <summary>
            /// -113 not supported
            /// </summary>
            ncsNetError_NotSupported = -113,
            /// <summary>
            /// -112   can not get pointer to create file and file-stream
            /// </summary>
            ncsNetError_DllNotFounded = -112,
            /// <summary>
            /// -111   waiting more then 30 sec for start streaming
            /// </summary>
            ncsNetError_TimeOut = -111,
            /// <summary>
            ///  -110 -- bad address (received http text
            /// </summary>
            ncsNetError_HtmlAnswer = -110,
            /// <summary>
            /// -109   resource no finded 404 error
            /// </summary>
            ncsNetError_ResourceNotFounded404 = -109,
            /// <summary>
            /// -108   invalid http answer
            /// </summary>
            ncsNetError_AnswerNotRecognized = -108,
            /// <summary>
            /// -107   not recognized HTTP-URL command
            /// </summary>
            ncsNetError_InvalidURL = -107,
            /// <summary>
            /// -106   Receive failed
            /// </summary>
            ncsNetError_SendDataFailed = -106,
            /// <summary>
            ///  -105   Connect failed
            /// </summary>
            ncsNetError_ConnectionFailed = -105,
            /// <summary>
            /// -104 Dns error for translating host address
            /// </summary>
            ncsNetError_DnsError = -104,
            /// <summary>
            /// -103  Bad address (IP or internet URL)
            /// </summary>
            ncsNetError_BadAddress = -103,
            /// <summary>
            ///  -102 host not finded. unreachable
            /// </summary>
            ncsNetError_HostNotFounded = -102,
            /// <summary>
            /// -1 unknown error
            /// </summary>
            ncsError = -1,
            /// <summary>
            /// 0 --Offline -- may be healthy
            /// </summary>
            ncsOffline = 0,
            /// <summary>
            ///  resolving host
            /// </summary>
            ncsLocating = 1,
            /// <summary>
            /// http-port contacted
            /// </summary>
            ncsConnecting = 2,
            /// <summary>
            ///  buffering
            /// </summary>
            ncsBuffering = 3,
            /// <summary>
            ///  playing
            /// </summary>
            ncsPlaying = 4

            }

        /// <summary>
        /// Constructor
        /// </summary>
        public CSignalInfo()
            {
            // m_TrafficCounter, m_DroppedTraffic and m_bLevelMDecibelPresent are not set here and
            // keep their defaults of zero and false.
            m_bSignalLocked = false;
            m_bSignalPresent = false;
            m_Quality = 0;
            m_LevelMDecibel = 0;
            m_LevelPercent = 0;
            m_bErrorMessagePresent = false;
            // Offline is the starting state. Negative statuses are errors and 1 to 4 are progress
            // states in order of connection.
            m_NetworkStatus = ENetworkConnectionStatus.ncsOffline;

            }


        }
    }
namespace MinoBex
    {
/// <summary>
/// Receiver hardware configuration
/// </summary>
    unsafe public class CDiseqTreeItem
        {
        /// <summary>
        /// Help structure fot Switch configuration
        /// </summary>
        public struct TDiseqDevice
            {
            /// <summary>
            /// type
            /// </summary>
            public EDiseqTypes m_Type;
            /// <summary>
            /// parameter
            /// </summary>
            public Int32 m_PortOrPosition;
            }

        /// <summary>
        /// LNB type
        /// </summary>
        public ELnbTypes m_LnbType;
        /// <summary>
        /// LOF1
        /// </summary>
        public Int32 m_LOF1;
        /// <summary>
        /// LOF2
        /// </summary>
        public Int32 m_LOF2;
        /// <summary>
        /// Switch
        /// </summary>
        public Int32 m_Switch;
        /// <summary>
        /// Power
        /// </summary>
        public bool m_Power;
        /// <summary>
        /// angular position multiplied by 10
        /// </summary>
        public Int32 m_AngularPositionX10;
        /// <summary>
        /// switch devices
        /// </summary>
        public TDiseqDevice[] m_DiseqDevices;
        /// <summary>
        /// device identificator
        /// </summary>
        public BaseTypes.DeviceID m_DeviceID;

        /// <summary>
        /// Native TDiseqTreeItem layout: angular position times 10 at 0, LNB type at 4, LOF1 at 8,
        /// LOF2 at 12, switch at 16, power as one byte at 20, device ID from 24, and two 8-byte
        /// switch-device entries from 40.
        /// </summary>
        internal CDiseqTreeItem ( TDiseqTreeItem *dest )
            {
            m_DeviceID.FromEngineFormat((void *)((byte*)dest+24));
            m_LnbType = (ELnbTypes)(*((Int32 *)((byte *)dest+4)));
            m_LOF1 = *((Int32 *)((byte *)dest+8));
            m_LOF2 = *((Int32 *)((byte *)dest+12));
            m_Switch = *((Int32 *)((byte *)dest+16));
            m_Power = *((byte *)dest+20)!=0;
            // Always exactly two switch-device slots, matching the two fixed native entries.
            // ToEngineFormat and GetDiseqPort index both of them, so the array must keep length 2.
            m_DiseqDevices = new TDiseqDevice[2];
            for (int n=0; n<2; n++ )
                {
                // Entry n starts at 40 + n * 8, with the type first and the port or position 4
                // bytes later. For example, entry 1 has its type at 48 and its port at 52.
                m_DiseqDevices[n].m_PortOrPosition =*( (int *) (((byte *)dest)+40+n*sizeof(int)*2+4 ));
                m_DiseqDevices[n].m_Type =(EDiseqTypes)(*( (int *) (((byte *)dest)+40+n*sizeof(int)*2 )));
                }
            // The value is stored multiplied by 10, so 19.2 degrees is held as 192.
            m_AngularPositionX10 =*((Int32 *)dest);
            }

        /// <summary>
        /// constructor for creating new object
        /// </summary>
        public CDiseqTreeItem()
            {
            // A new item starts as a universal Ku-band LNB with zero LOFs, switch 0, power off and
            // position 0.
            m_LnbType = ELnbTypes.KuUniversal ;
			m_Switch = 0 ; 
			m_LOF2 = 0 ; 
			m_LOF1 = 0 ;
			m_Power = false ; 
			m_AngularPositionX10 = 0 ;
            // Device slots start with type DT_NONE and port 0, and m_DeviceID keeps its default
            // value.
            m_DiseqDevices = new TDiseqDevice[2];
            for (int n=0; n<2; n++ )
                {
			    m_DiseqDevices[n].m_Type = EDiseqTypes.DT_NONE  ;
                }
            
            }

        /// <summary>
        /// Get current port for Switch configuration
        /// </summary>
        /// <returns></returns>
        public Int32 GetDiseqPort()
            {
            // The first slot whose type is a port-selecting switch (1.0, 1.1, 22 kHz or
            // multiswitch) wins. Slots of any other type are skipped.
            for (int n=0; n<2; n++ )
                {
                if ( m_DiseqDevices[n].m_Type == EDiseqTypes.DT_10 ||
                    m_DiseqDevices[n].m_Type == EDiseqTypes.DT_11 ||
                    m_DiseqDevices[n].m_Type == EDiseqTypes.DT_22KHZ
                    || m_DiseqDevices[n].m_Type == EDiseqTypes.DT_MutltiSwitch
                    )
                    {
                    return m_DiseqDevices[n].m_PortOrPosition ;
                    }

                }
            // 0 is returned when no such slot exists, which is indistinguishable from a switch set
            // to port 0.
            return 0;
            }

        /// <summary>
        /// Copy the parameters
        /// </summary>
        /// <param name="dest"></param>
        internal void ToEngineFormat(TDiseqTreeItem *dest)
            {
            // Writes the same offsets that the native-record constructor reads. Power is written
            // as a single byte at 20, and bytes 21 to 23 are left as they were.
            m_DeviceID.ToEngineFormat((void *)((byte *)dest+24));
            *((Int32 *)((byte *)dest+4) )=(Int32)m_LnbType;
            *((Int32 *)((byte *)dest+8) ) = m_LOF1 ;
            *((Int32 *)((byte *)dest+12) ) = m_LOF2 ;
            *((Int32 *)((byte *)dest+16) ) = m_Switch;
            *((bool *)((byte *)dest+20) ) = m_Power ;
            for (int n=0; n<2; n++ )
			    {
               *( (int *) (((byte *)dest)+40+n*sizeof(int)*2+4 )) = m_DiseqDevices [ n ].m_PortOrPosition ;
               *( (int *) (((byte *)dest)+40+n*sizeof(int)*2 ))= (int)(m_DiseqDevices [ n ].m_Type );
                }
            *((Int32 *)(((byte *)dest)))=m_AngularPositionX10;
            }
        }
    }
