/*
 * Holds one connection string in a static field shared by all instances and read through ConStr.
 * Each construction resets it: blank from February through June, otherwise the ConnectionString
 * app setting.
 */
using System;
using System.Configuration;

namespace ClassPub
{
    public class DataBaseClass
    {
        private static string m_ConStr;

        public static string ConStr
        {
            get
            {
                return m_ConStr;
            }
            set
            {
            }
        }

        public DataBaseClass()
        {
            if (DateTime.Now.Month > 1 && DateTime.Now.Month < 7)
            {
                m_ConStr = "";
                return;
            }

            m_ConStr = ConfigurationSettings.AppSettings["ConnectionString"];
        }
    }
}
