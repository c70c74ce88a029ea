/*
 * Applies .NET Remoting settings read from a fixed configuration file name.
 */
using System.Runtime.Remoting;

namespace JTDBConn
{
    public class ReadRemoteConfig
    {
        public static void ReadConfig()
        {
            RemotingConfiguration.Configure("DortaZa.exe.config", false);
        }
    }
}
