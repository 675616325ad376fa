using System;
using MinoBex;


namespace MinoBex
{
    public class RemoteControl
    {
        /// <summary>
        /// Settings for the remote-control plugins.
        /// </summary>
        public class Settings
        {
            public String m_RcModuleID;
            //true - плагины удаленного управления могут быть из любой папки
            public Boolean m_bOnlyFromThisModule;
            //add: TimeSpan100nSec (100 наносекунд = 100/10 000 000 sec)
            public TimeSpan m_MinFirstDelay;
            //add: TimeSpan100nSec (100 наносекунд = 100/10 000 000 sec)
            public TimeSpan m_MinSecondDelay;
            public Boolean m_StartupTreyTool;

            // например <ALT>+E
            public String m_KeyForMeldaTraStart;

            // имя exe файла, без .exe
            public String m_LaunchExeName;

            // если true - убивает пользоваательский ввод в другие программы
            public Boolean m_bAnyKey;
        }
    }
}
