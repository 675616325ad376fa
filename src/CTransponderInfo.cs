/*
 * Describes one transponder: network and group names, frequency, symbol rate, polarisation,
 * modulation, FEC, roll-off, pilot, multi-input-stream settings, the owning device ID and an
 * optional URL. The constructor puts every field into an undefined or empty state. Assign copies
 * another instance field by field. Three static helpers turn analog modulation values into their
 * names and back, and test whether a digital modulation belongs to DVB-S2.
 */
using System;
using MinoBex;
using BaseTypes;
using System.Runtime.InteropServices;

namespace MinoBex
{
    //структура, которая содержит информацию о транспондере
    public class CTransponderInfo
    {
        //название сети
        public String m_ChName;
        //название группы транспондеров
        public String m_GroupName;
        //частота
        public Int32 m_Frequency;
        //символьная частота
        public Int32 m_SymbolRate;
        //вертикальная поляризация?
        public Boolean m_IsVertPol;
        //модуляция
        public EModulationValues m_Modulation;
        //DeviceID
        public DeviceID m_DeviceID;
        //fec
        public BaseTypes.EFecValues m_FEC;
        //url
        public String m_Url;
        /// <summary>
        /// The constructor starts roll-off and pilot at their Undefined members, and Assign copies
        /// both unchanged.
        /// </summary>
        public ERollOffValues m_RollOff;//==0xFFFFFFFF
        public EPilotValues m_Pilot;//==0xFFFFFFFF
        /// <summary>
        /// Starts as ALWAGES_FALSE with stream ID 0 in the constructor, so a fresh transponder
        /// carries no multi-input-stream selection until both fields are set.
        /// </summary>
        public EMisPressentFlag m_MultiInputStreamIDUsed;//==0
        public Byte m_MultiInputStreamID;//=0
        /// <summary>
        /// The two name strings start empty, but m_Url starts null, so code that reads the URL must
        /// handle null while the names can be used directly. The device ID is cleared member by
        /// member to zero DLL and sub IDs and an Undefined tuner type.
        /// </summary>
        public CTransponderInfo()
        {
            m_Frequency = 0;
            m_SymbolRate = 0;
            m_IsVertPol = false;
            m_Modulation = EModulationValues.UNDEFINED;
            m_ChName = "";
            m_GroupName = "";
            m_DeviceID.m_DllID = 0;
            m_DeviceID.m_SubID = 0;
            m_DeviceID.m_Type = ETunerTypes.Undefined;
            m_FEC = EFecValues.Undefined;
            m_Url = null;
            m_RollOff = ERollOffValues.Undefined;
            m_Pilot = EPilotValues.Undefined;
            m_MultiInputStreamIDUsed = EMisPressentFlag.ALWAGES_FALSE;
            m_MultiInputStreamID = 0;

        }
        /// <summary>
        /// Copies every one of the thirteen fields from c, so a field added to the class must also
        /// be added here or copies will silently lose it. c is dereferenced at once and must not be
        /// null. The strings end up shared between both objects, which is harmless because .NET
        /// strings are immutable.
        /// </summary>
        public void Assign(CTransponderInfo c)
        {
            m_ChName = c.m_ChName;
            m_GroupName = c.m_GroupName;
            m_Frequency = c.m_Frequency;
            m_SymbolRate = c.m_SymbolRate;
            m_IsVertPol = c.m_IsVertPol;
            m_Modulation = c.m_Modulation;
            m_DeviceID = c.m_DeviceID;
            m_FEC = c.m_FEC;
            m_Url = c.m_Url;
            m_RollOff = c.m_RollOff;
            m_Pilot = c.m_Pilot;
            m_MultiInputStreamIDUsed = c.m_MultiInputStreamIDUsed;
            m_MultiInputStreamID = c.m_MultiInputStreamID;
        }

      
        /// <summary>
        /// Returns the member's name for each listed analog standard. Because s starts empty and
        /// the switch has no default branch, any value outside these cases returns "". For example
        /// PAL_B gives "PAL_B".
        /// </summary>
        public static string AnalogModulationTypeAsString(EAnalogModulationValues mt)
        {
            String s = "";
            switch (mt)
            {
                // None is the only case whose text differs from its member name. "Undefined" fed
                // back to AnalogModulationTypeFromString falls through to None, so every listed
                // value survives a round trip.
                case EAnalogModulationValues.None :
                   
                    s = "Undefined";
                    break;
                case EAnalogModulationValues.NTSC_M:
                    s = "NTSC_M";
                    break;
                case EAnalogModulationValues.NTSC_M_J:
                    s = "NTSC_M_J";
                    break;
                case EAnalogModulationValues.NTSC_433:
                    s = "NTSC_433";
                    break;

                case EAnalogModulationValues.PAL_B:
                    s = "PAL_B";
                    break;
                case EAnalogModulationValues.PAL_D:
                    s = "PAL_D";
                    break;
                case EAnalogModulationValues.PAL_G:
                    s = "PAL_G";
                    break;
                case EAnalogModulationValues.PAL_H:
                    s = "PAL_H";
                    break;
                case EAnalogModulationValues.PAL_I:
                    s = "PAL_I";
                    break;
                case EAnalogModulationValues.PAL_M:
                    s = "PAL_M";
                    break;
                case EAnalogModulationValues.PAL_N:
                    s = "PAL_N";
                    break;
                case EAnalogModulationValues.PAL_60:
                    s = "PAL_60";
                    break;

                case EAnalogModulationValues.SECAM_B:
                    s = "SECAM_B";
                    break;
                case EAnalogModulationValues.SECAM_D:
                    s = "SECAM_D";
                    break;
                case EAnalogModulationValues.SECAM_G:
                    s = "SECAM_G";
                    break;
                case EAnalogModulationValues.SECAM_H:
                    s = "SECAM_H";
                    break;
                case EAnalogModulationValues.SECAM_K:
                    s = "SECAM_K";
                    break;
                case EAnalogModulationValues.SECAM_K1:
                    s = "SECAM_K1";
                    break;
                case EAnalogModulationValues.SECAM_L:
                    s = "SECAM_L";
                    break;
                case EAnalogModulationValues.SECAM_L1:
                    s = "SECAM_L1";
                    break;
            }
            return s;
        }
        /// <summary>
        /// Upper-cases the input once and compares it with each standard name in turn, so matching
        /// ignores case. For example "pal_b" becomes "PAL_B" and returns PAL_B, while unknown text,
        /// "" or "Undefined" reach the final else and return None. s must not be null, because
        /// ToUpper is called on it.
        /// </summary>
        public static EAnalogModulationValues AnalogModulationTypeFromString(String s)
        {
            String i = s.ToUpper();
            if (i == "NTSC_M")
            {
                return EAnalogModulationValues.NTSC_M;                
            }
            else if (i == "NTSC_M_J")
            {
                return EAnalogModulationValues.NTSC_M_J;
            }
            else if (i == "NTSC_433")
            {
                return EAnalogModulationValues.NTSC_433;
            }

            else if (i == "PAL_B")
            {
                return EAnalogModulationValues.PAL_B;
            }
            else if (i == "PAL_D")
            {
                return EAnalogModulationValues.PAL_D;
            }
            else if (i == "PAL_G")
            {
                return EAnalogModulationValues.PAL_G;
            }
            else if (i == "PAL_H")
            {
                return EAnalogModulationValues.PAL_H;
            }
            else if (i == "PAL_I")
            {
                return EAnalogModulationValues.PAL_I;
            }
            else if (i == "PAL_M")
            {
                return EAnalogModulationValues.PAL_M;
            }
            else if (i == "PAL_N")
            {
                return EAnalogModulationValues.PAL_N;
            }
            else if (i == "PAL_60")
            {
                return EAnalogModulationValues.PAL_60;
            }

            else if (i == "SECAM_B")
            {
                return EAnalogModulationValues.SECAM_B;
            }
            else if (i == "SECAM_D")
            {
                return EAnalogModulationValues.SECAM_D;
            }
            else if (i == "SECAM_G")
            {
                return EAnalogModulationValues.SECAM_G;
            }
            else if (i == "SECAM_H")
            {
                return EAnalogModulationValues.SECAM_H;
            }
            else if (i == "SECAM_K")
            {
                return EAnalogModulationValues.SECAM_K;
            }
            else if (i == "SECAM_K1")
            {
                return EAnalogModulationValues.SECAM_K1;
            }
            else if (i == "SECAM_L")
            {
                return EAnalogModulationValues.SECAM_L;
            }
            else if (i == "SECAM_L1")
            {
                return EAnalogModulationValues.SECAM_L1;
            }


            else
                return EAnalogModulationValues.None;

        }
        /// <summary>
        /// The return value is marked to marshal as a single byte, which only matters when the
        /// method is called through interop.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsDvbS2(EModulationValues m)
        {
            bool il = false;
            // Only DVBS2_QPSK, DVBS2_8PSK, DVBS2_16APSK and DVBS2_32APSK set the result to true.
            // Every other value, including UNDEFINED, falls to default and returns false.
            switch (m)
            {
                case EModulationValues.DVBS2_QPSK:
                    il = true;
                    break;
                case EModulationValues.DVBS2_8PSK:
                    il = true;
                    break;
                case EModulationValues.DVBS2_16APSK:
                    il = true;
                    break;
                case EModulationValues.DVBS2_32APSK:
                    il = true;
                    break;
                default:
                    break;
            }
            return il;
        }
    }
}
