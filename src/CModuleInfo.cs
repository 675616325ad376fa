/*
 * Moves module descriptions between native TModuleInfo records and managed objects. CModuleInfo
 * copies name, file name, versions, enabled flag and type in from a native record and back out
 * again. CModuleID is the smaller identity pair of type and ID string. It is built either from a
 * native TModuleInfo.ID or by GetModuleID, which uses the module's file name as the ID.
 */
using System;
using MinoBex;


namespace MinoBex
{
    public class CModuleID
    {
        public String m_ID;
        public EModuleClass m_Type;
	    internal unsafe CModuleID(TModuleInfo.ID* c)
		{
			m_Type = (EModuleClass)c->m_Type;
			m_ID = new String(c->m_ID);
		}

        public CModuleID()
        {
            m_ID = null;
            m_Type = EModuleClass.None;
        }

        internal unsafe void ToEngine(TModuleInfo.ID* c)
        {
			c->m_Type = (Int32)m_Type;
            SafeNativeMethods.ECopy(c->m_ID, m_ID);
        }
    }
    //структура, которая содержит информацию о модуле

    public class CModuleInfo
    {
        //тип модуля
        public EModuleClass m_Type;
        //отображаемое имя на русском
        public String m_Name;
        //имя файла
        public String m_FileName;
        //версия модуля
        public Int32 m_Version;
        //версия API с которой собрана модуль
        public Int32 m_ApiVersion;
        public Boolean m_bEnabled;
        /// <summary>
        /// Two modules with the same type and file name give IDs with equal contents.
        /// </summary>
        public CModuleID GetModuleID()
        {
            CModuleID id = new CModuleID();
            id.m_Type = m_Type;
            id.m_ID = m_FileName;
            return id;
        }

        /// <summary>
        /// Dereferences info without a null check, so callers must pass a valid record.
        /// </summary>
        public unsafe CModuleInfo(TModuleInfo* info)
        {
            m_Name = new String(info->m_Name);
            m_FileName = new String(info->m_FileName);
            m_Version = info->m_Version;
            m_ApiVersion = info->m_ApiVersion;
            // Any nonzero native value counts as enabled; ToEngineFormat writes it back as exactly
            // 1 or 0.
            m_bEnabled = info->m_bEnabled != 0;
            m_Type = (EModuleClass)info->m_Type;
        }

        public unsafe void ToEngineFormat(TModuleInfo* info)
        {
            SafeNativeMethods.ECopy(info->m_Name, m_Name);
            SafeNativeMethods.ECopy(info->m_FileName, m_FileName);
            info->m_Version = m_Version;
            info->m_ApiVersion = m_ApiVersion;
            info->m_bEnabled = m_bEnabled ? 1 : 0;
            info->m_Type = (int)m_Type;
        }
    }

}
