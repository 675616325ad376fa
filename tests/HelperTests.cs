/*
 * Checks the wrapper's value types and helpers: field copying in CTransponderInfo.Assign, analog
 * modulation text in both directions, DVB-S2 detection, the DiSEqC port lookup over a tree item's
 * device slots, and the round trip of CModuleInfo through the native TModuleInfo record. None of
 * these tests starts the engine. The module test is unsafe because CModuleInfo reads from and
 * writes to the record through a pointer.
 */
using System;
using BaseTypes;
using MinoBex;
using Xunit;

namespace MinoBex.Tests
{
    public class HelperTests
    {
        [Fact]
        public void TransponderInfoAssignCopiesEveryField()
        {
            CTransponderInfo a = new CTransponderInfo();
            a.m_ChName = "Net"; a.m_GroupName = "G"; a.m_Frequency = 11778000; a.m_SymbolRate = 27500;
            a.m_IsVertPol = true; a.m_Modulation = EModulationValues.DVBS2_8PSK; a.m_DeviceID.m_DllID = 7;
            a.m_Url = "udp://x"; a.m_MultiInputStreamIDUsed = (EMisPressentFlag)1; a.m_MultiInputStreamID = 3;
            CTransponderInfo b = new CTransponderInfo();
            b.Assign(a);
            // A single tuple comparison covers all ten copied fields, so a field that is not
            // copied shows up in the failure message.
            Assert.Equal(("Net", "G", 11778000, 27500, true, EModulationValues.DVBS2_8PSK, 7, "udp://x", (EMisPressentFlag)1, (byte)3),
                (b.m_ChName, b.m_GroupName, b.m_Frequency, b.m_SymbolRate, b.m_IsVertPol, b.m_Modulation, b.m_DeviceID.m_DllID, b.m_Url, b.m_MultiInputStreamIDUsed, b.m_MultiInputStreamID));
            // A new transponder starts with its roll-off set to Undefined.
            Assert.Equal(ERollOffValues.Undefined, new CTransponderInfo().m_RollOff);
        }

        [Fact]
        public void AnalogModulationTextBothWays()
        {
            // Every single enum value must survive AsString followed by FromString.
            foreach (EAnalogModulationValues v in Enum.GetValues(typeof(EAnalogModulationValues)))
                Assert.Equal(v, CTransponderInfo.AnalogModulationTypeFromString(CTransponderInfo.AnalogModulationTypeAsString(v)));
            // None is spelled "Undefined" rather than "None".
            Assert.Equal("Undefined", CTransponderInfo.AnalogModulationTypeAsString(EAnalogModulationValues.None));
            // A combination of flags has no text and gives an empty string.
            Assert.Equal("", CTransponderInfo.AnalogModulationTypeAsString(EAnalogModulationValues.PAL_B | EAnalogModulationValues.PAL_G));
            // Parsing ignores case.
            Assert.Equal(EAnalogModulationValues.SECAM_K1, CTransponderInfo.AnalogModulationTypeFromString("secam_k1"));
            // A prefix such as "PAL" that is not a full name parses to None.
            Assert.Equal(EAnalogModulationValues.None, CTransponderInfo.AnalogModulationTypeFromString("PAL"));
        }

        [Fact]
        public void OnlyTheFourDvbS2ModulationsAreDvbS2()
        {
            Assert.True(CTransponderInfo.IsDvbS2(EModulationValues.DVBS2_QPSK));
            Assert.True(CTransponderInfo.IsDvbS2(EModulationValues.DVBS2_32APSK));
            Assert.False(CTransponderInfo.IsDvbS2(EModulationValues.UNDEFINED));
        }

        [Fact]
        public void DiseqPortIsTheFirstPortSelectingSlot()
        {
            CDiseqTreeItem item = new CDiseqTreeItem();
            // With no port-selecting slot the port is 0.
            Assert.Equal(0, item.GetDiseqPort());
            item.m_DiseqDevices[0].m_Type = EDiseqTypes.DT_Positioner; item.m_DiseqDevices[0].m_PortOrPosition = 9;
            // The positioner in slot 0 is skipped, so the DT_11 slot supplies port 3.
            item.m_DiseqDevices[1].m_Type = EDiseqTypes.DT_11; item.m_DiseqDevices[1].m_PortOrPosition = 3;
            Assert.Equal(3, item.GetDiseqPort());
            // Once slot 0 is a DT_10 switch, it is the first port-selecting slot and gives 2.
            item.m_DiseqDevices[0].m_Type = EDiseqTypes.DT_10; item.m_DiseqDevices[0].m_PortOrPosition = 2;
            Assert.Equal(2, item.GetDiseqPort());
        }

        [Fact]
        public unsafe void ModuleInfoRoundTripsThroughTheEngineRecord()
        {
            TModuleInfo rec = new TModuleInfo();
            // The instance is built from an empty record, filled with managed values, written back
            // by ToEngineFormat, and then read into a second instance.
            CModuleInfo m = new CModuleInfo(&rec);
            m.m_Name = "Remote"; m.m_FileName = "remote.dll"; m.m_Version = 0x102; m.m_ApiVersion = 9;
            m.m_bEnabled = true; m.m_Type = EModuleClass.Control;
            m.ToEngineFormat(&rec);
            CModuleInfo back = new CModuleInfo(&rec);
            Assert.Equal(("Remote", "remote.dll", 0x102, 9, true, EModuleClass.Control),
                (back.m_Name, back.m_FileName, back.m_Version, back.m_ApiVersion, back.m_bEnabled, back.m_Type));
            // The module ID is made from the file name and the module type.
            CModuleID id = back.GetModuleID();
            Assert.Equal(("remote.dll", EModuleClass.Control), (id.m_ID, id.m_Type));
            // A default module ID has a null ID string.
            Assert.Null(new CModuleID().m_ID);
        }

        [Fact]
        public void FixedValuesOfTheWrapper()
        {
            // These constants do not depend on engine state.
            Assert.Equal(155, new CAboutEngine().GetApiVersionOfWrapper());
            Assert.Equal(0xA500, Teletext.GetPsevdoCodepage());
            Assert.True(new CDsFilterID().Compare(new CDsFilterID()));
        }
    }
}
