namespace WELDEBEX
{
    public partial class cJob
    {
        /// <summary>
        /// Timene én person har på jobben, summert over ressursradene hans (firma_k og person_k),
        /// med personellkategorien han står under.
        /// </summary>
        private class PersRes
        {
            public string firma_k = "";
            public string person_k = "";
            public string pers_kat = "";
            public double timer_est;
            public double timer;
        }
    }
}
