/*
 * Tests of cStartData covering start-argument parsing, the licence check, string encryption and
 * ini-file reading. The class keeps JTArgs and its other settings in static fields. So each test
 * that reads JTArgs first sets a new Hashtable, and the tests share one class so they run one
 * after another.
 */
using System;
using System.Collections;
using System.IO;
using NordeNia;
using Xunit;

namespace NordeNia.Tests
{
    /// <summary>
    /// Start arguments and the ini file (cStartData keeps them in static state, so these run in
    /// one class, one after the other).
    /// </summary>
    public class StartDataTests
    {
        [Fact]
        public void ParseJTParameterFillsJTArgsAndLaterValuesReplaceEarlier()
        {
            cStartData.JTArgs = new Hashtable();
            cStartData.ParseJTParameter("Username=ola", "test");
            cStartData.ParseJTParameter("Logon=Yes", "test");
            cStartData.ParseJTParameter("MyKey=a=b", "test");
            cStartData.ParseJTParameter("MyKey=c", "test");
            cStartData.ParseJTParameter("Logon=ForceLogon", "test");

            // Username is expected to be upper-cased. For MyKey, text after the first "=" is
            // value, and the later "c" replaces "a=b". Logon keeps "Yes", so "ForceLogon" is not
            // expected to replace it.
            Assert.Equal("OLA", cStartData.JTArgs["Username"]);
            Assert.Equal("c", cStartData.JTArgs["MyKey"]);
            Assert.Equal("Yes", cStartData.JTArgs["Logon"]);
        }

        [Fact]
        public void LicenceThatDoesNotMatchTheCustomerIsRefused()
        {
            // A new database gets no licence prompt: a licence id that does not fit the customer
            // number and licence count is refused outright.
            Assert.False(cStartData.CheckLicense(null, "4711", "1-2", "5", true));
        }

        [Fact]
        public void CryptateRoundTripsAndPlainTextPassesDeCryptate()
        {
            string s_crypt = cStartData.Cryptate("DatabaseAlias=ÆØÅ db");
            // Encrypted output is marked by a leading "{" and hides the key text, and the
            // Norwegian letters must survive the round trip. A plain line without the mark comes
            // back from DeCryptate as it was.
            Assert.StartsWith("{", s_crypt);
            Assert.DoesNotContain("Alias", s_crypt);
            Assert.Equal("DatabaseAlias=ÆØÅ db", cStartData.DeCryptate(s_crypt));
            Assert.Equal("UseCAD=J", cStartData.DeCryptate("UseCAD=J"));
        }

        [Fact]
        public void ReadIniFileReadsCryptedAndPlainLines()
        {
            string s_dir = Path.Combine(Path.GetTempPath(), "nntest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(s_dir);
            if (Environment.GetEnvironmentVariable("TEMP") == null)
                Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            cStartData.JTArgs = new Hashtable();
            cStartData.UseIniFile = true;
            cStartData.DataDirectory = Path.Combine(s_dir, "data");
            // The ini file is placed in the parent of DataDirectory, and ReadIniFile is expected
            // to find it there when UseIniFile is set.
            string s_ini = s_dir + @"\DravoRia.ini";
            // One encrypted line and one plain line exercise both kinds of ini line in a single
            // read.
            File.WriteAllLines(s_ini, new[] { cStartData.Cryptate("IniKey=fromini"), "PlainKey=plain" });
            try
            {
                cStartData.ReadIniFile();
                Assert.Equal("fromini", cStartData.JTArgs["IniKey"]);
                Assert.Equal("plain", cStartData.JTArgs["PlainKey"]);
            }
            finally
            {
                File.Delete(s_ini);
                // The recursive delete also removes anything created under the temporary folder
                // during the read.
                Directory.Delete(s_dir, true);
            }
        }
    }
}
