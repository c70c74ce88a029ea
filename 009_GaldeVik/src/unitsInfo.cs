/*
 * Pairs a scale factor with two unit names and picks one of the names according to a value's
 * magnitude.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTUserMessage;
using GaldeVik.Properties;
using Teigha;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;


namespace GaldeVik
{
    internal struct unitsInfo
    {
        public double m_dScale;
        public string m_sName1;
        public string m_sName2;
        /// <summary>
        /// Returns m_sName1 when the magnitude is at most 1, so 1 and -0.5 give m_sName1, while 2.5
        /// gives m_sName2.
        /// </summary>
        public static string getTextByValue(double dValue, unitsInfo pInfo)
        {
            if (Math.Abs(dValue) <= 1)
                return pInfo.m_sName1;
            return pInfo.m_sName2;
        }

        public unitsInfo(double dScale, string sName1, string sName2)
        {
            m_dScale = dScale;
            m_sName1 = sName1;
            m_sName2 = sName2;
        }
    }
}
