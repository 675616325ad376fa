/*
 * Holds startup settings: no-graph mode, new-process, config path and file name, last-good-exit
 * check, restart and crash-report flags; the config strings start null.
 */
using System;
using MinoBex;


namespace MinoBex
{
    //Preinitialization
    public class CPreinitialization
    {
        //no graph mode
        public Boolean m_bNoGraphMode;
        public Boolean m_bInNewProcess;
        public String m_ConfigPath;
        public String m_ConfigFileName;
        public Boolean m_bCheckLastGoodExit;
        public Boolean m_bRestartApplication;
        public Boolean m_bEnableCrashReport;
        public CPreinitialization()
        {
            m_ConfigPath = null;
            m_ConfigFileName = null;
        }
    }
}
