using System;

namespace lorvimex {
    public class SysUser
    {
        //Instance Variablen
        public int m_userId;
        public String m_userName;
        public String m_pwd;
        public String m_email;
        public String m_note;
        public bool m_isLocked;
        public float m_scores;

        //Methoden

        /// <summary>
        /// Konstruktor zum Initialisieren der Instance Variablen
        /// </summary>
        public SysUser()
        {
            Clear();
        }

        /// <summary>
        /// Kopierkonstruktor, um Variablen in einem neuen Objekt zu speichern
        /// </summary>
        /// <param name="obj"></param>
        public SysUser(SysUser obj)
        {
            // Throws NullReferenceException when obj is null. Strings are immutable, so sharing
            // their references still leaves this copy unaffected by later changes to obj.
            m_email = obj.m_email;
            m_isLocked = obj.m_isLocked;
            m_note = obj.m_note;
            m_pwd = obj.m_pwd;
            m_userId = obj.m_userId;
            m_userName = obj.m_userName;
            m_scores = obj.m_scores;
        }

        /// <summary>
        /// Methode zum Zuruecksetzen der Instance Variablen
        /// </summary>
        public void Clear()
        {
            // Strings are reset to empty rather than null, so a new or cleared record can be read
            // without null checks.
            m_email = "";
            m_isLocked = false;
            m_note = "";
            m_pwd = "";
            m_userId = 0;
            m_userName = "";
            m_scores = 0;
        }

    }
}
