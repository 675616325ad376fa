namespace MinoBex.Dialogs
{
    public class Registration : Base
    {
        /// <summary>
        /// Resolves to MinoBex.ERegistrationState, not the Dialogs enum with the same name.
        /// </summary>
        public ERegistrationState m_State;
        public ELicenceType m_LicenceType;
        public int m_TrialDays;

        public string m_Name;
        public string m_HardwareID;
        public string m_Key;
        public bool m_bRequestName;
    }
}
