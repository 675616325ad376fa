using System;
using System.Diagnostics;

using MinoBex;

namespace MinoBex
{
    /// <summary>
    /// Engine options; each flag switches one engine behaviour as described next to it.
    /// </summary>
    public class COptions
    {
        //при включении бита устройства, которое поддерживает верификацию - проверяет контрольную сумму для PSI
        public Boolean m_bPsiCheckCRC;
        //при включении бита - перед началом записи вызывается Options_SendDiseqCommandEveryLock()
        public Boolean m_bResfeshLevel;
        //посылать диоса-команду при каждом лок-е
        public Boolean m_bSendDiseqCommandEveryLock;
        //при включении бита, тюнер залочится при каждой смене канала (даже в одном транспондере)
        public Boolean m_bLockTunerEveryChannelChange;
        //выключение PMT парсера при проигрывании
        public Boolean m_bPlayTimePmtParser;
        //выключение PAT парсера при проигрывании
        public Boolean m_bPlayTimePatParser;
        //включение SDT Composite при сканировании (только для IPTV)
        public Boolean m_bScanSDTForIPTV;
        //дополнительная задержка после установки транспондера
        //add: в TimeDeltaInFormat100NanoSecond
        public TimeSpan m_AdditionDelayAfterSetTransponder;
        /// <summary>
        /// Stops the screen saver from starting while the engine runs.
        /// </summary>
        public Boolean m_bDisableScreenSaver;
        //вставлять CI плагин в графу графа (R)
        public Boolean m_bEnableCI;
        //Использование только один ядер процессора
        //необходим начальный ребут движка, если это значение было в ИНИ файле
        public Boolean m_bUseOnlyOneCPU;

        /// <summary>
        /// Priority class applied to the process, from System.Diagnostics.
        /// </summary>
        public ProcessPriorityClass m_ProcessPriority;
        //показывать в PsiScan все сообщения 
        public Boolean m_bDebug_ShowAllMessages;
        //ограничение
        public Int32 m_MinSymbolRate;//=0

        public COptions()
        {
        }
    }
}
