/*
 * Plain data holder for one blind-scan step with no logic of its own: the first fields describe
 * where and how to search, and the fields prefixed m_Result hold the values reported for that
 * step.
 */
using System;
using BaseTypes;


namespace MinoBex
{
    public class CBlindScannerStepParams
    {
        public CDiseqTreeItem m_DiseqTreeItem;
        public Int32 m_Frequency;
        public Boolean m_IsVerticalPolarisation;
        public Int32 m_MinSymbolRate;
        public Int32 m_Step;
        public Int32 m_ResultFrequency;
        public Int32 m_ResultNextFrequency;
        public Int32 m_ResultSymbolRate;
        public EModulationValues m_ResultModulation;
        public BaseTypes.EFecValues m_ResultFEC;
        public ERollOffValues m_ResultRollOff;
        public EPilotValues m_ResultPilot;
    }
}
