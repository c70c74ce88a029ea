// Stand-in for the IDA document archive client (namespace bkk.ida.client), which talks to an
// outside document server that cannot be had here. It holds the archive's documents, document
// types and staff in memory (empty until something is added), so that the program's IDA
// screens and document synchronisation run and find nothing, or find what was added.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace bkk.ida.client
{
    public class dokumenttype
    {
        public int dokumenttypeId { get; set; }
        public string beskrivelse { get; set; }
    }

    public class ansatt
    {
        public int ansattnr { get; set; }
        public string navn { get; set; }
    }

    /// <summary>Oppslagsdata fra arkivet: dokumenttypene og personellet.</summary>
    public class supportData
    {
        public List<dokumenttype> dokumenttyper = new List<dokumenttype>();
        public List<ansatt> personell = new List<ansatt>();
    }

    /// <summary>Ett dokument i arkivet.</summary>
    public class dokumenter
    {
        public int dokumentId { get; set; }
        public string tittel { get; set; }
        public int dokumentType { get; set; }
        public DateTime dokumentDato { get; set; }
        public int ansvarlig { get; set; }
        public string tekst { get; set; }
    }

    public interface IClient
    {
        void SettServerURL(string url);
        supportData HentSupportData();
        void LoggInn(string user);
        List<dokumenter> FinnDokumenter(string[] criteria);
    }

    /// <summary>
    /// Klienten. Søkekriteriene er tekster som "Dokument ID er lik 12", "eller Dokument ID er
    /// lik 13" og "Dokument inneholder teksten abc"; et dokument tas med når det passer minst ett.
    /// </summary>
    public class ClientImpl : IClient
    {
        private static readonly ClientImpl instance = new ClientImpl();
        private readonly supportData support = new supportData();
        private readonly List<dokumenter> documents = new List<dokumenter>();

        public static IClient Instance
        {
            get { return instance; }
        }

        public string ServerURL { get; private set; }
        public string User { get; private set; }

        public void SettServerURL(string url)
        {
            ServerURL = url;
        }

        public supportData HentSupportData()
        {
            return support;
        }

        public void LoggInn(string user)
        {
            User = user;
        }

        /// <summary>Legger et dokument i arkivet.</summary>
        public void LeggTil(dokumenter dok)
        {
            documents.Add(dok);
        }

        public List<dokumenter> FinnDokumenter(string[] criteria)
        {
            List<dokumenter> found = new List<dokumenter>();
            foreach (dokumenter dok in documents)
            {
                foreach (string crit in criteria ?? new string[0])
                {
                    if (crit == null)
                        continue;
                    Match mId = Regex.Match(crit, @"Dokument ID er lik (\d+)");
                    Match mText = Regex.Match(crit, @"Dokument inneholder teksten (.*)$");
                    if ((mId.Success && int.Parse(mId.Groups[1].Value) == dok.dokumentId)
                        || (mText.Success && ((dok.tittel ?? "") + " " + (dok.tekst ?? "")).IndexOf(mText.Groups[1].Value.Trim(), StringComparison.OrdinalIgnoreCase) > -1))
                    {
                        found.Add(dok);
                        break;
                    }
                }
            }
            return found;
        }
    }
}

