using System;
using MinoBex;



namespace MinoBex
{
    //класс содержащий информацию о движке
    public class CAboutEngine
    {
        //название движка (для зарегистрированных) (RO)
        public String m_ExtName;
        //состояние регистрации 
        public ERegistrationState m_RegistrationState;
        //licence type
        public ELicenceType m_LicenceType;
        //версия API (RO)
        public Int32 m_EngineApiVersion;
        //кол-во дней триала (если триал)
        public Int32 m_TrialDays;
        //версия движка
        // version >= 0x101 : 1.01
        // version >= 0x101000A : version = 1.01 (Alpha).Build10;
        // version >= 0x101300A : version = 1.01 (Beta).Build10;
        // version >= 0x101700A : version = 1.01 (Release).Build10;
        public Int32 m_EngineVerion;
        //загрузка разрешает только те плагины, у которых одинаковая версия API
        public Int32 m_ModuleApiVersion;
        //сервер может загружать только те плагины, у которых совпадает версия
        public Int32 m_PluginApiVersion;
        //true - Release version
        public Boolean m_bRelease;
        //true - Stability mode
        public Boolean m_bStabilityMode;
        //true - 64 bit version
        public Boolean m_bX64;
        //имя левого устройства
        public String m_CurDevice;
        //имя файла левого устройства
        public String m_CurDeviceFile;
        //ID левого устройства
        public Int32 m_CurDeviceID;
        // true - версия для Windows Vista и выше
        public Boolean m_bNextGen;
        // true - движок активирован 'MeldaTra.exe'
        public Boolean m_bMeldaTraActived;
        // true - движок активирован 'ProgTV.exe'
        public Boolean m_bProgTvActived;

        /// <summary>
        /// Fixed API version of this managed wrapper, to compare with the engine's
        /// m_EngineApiVersion.
        /// </summary>
        public Int32 GetApiVersionOfWrapper()
        {
            return 155;
        }
    }
}
