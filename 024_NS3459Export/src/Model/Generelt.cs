/*
 * Holds the header data for an export (date, sender, receiver, program name and version, info
 * text) and turns it into the library's NstGenerelt the first time NSGenerelt is read. The
 * constructor fills in the current time, a default sender with fixed company and person values,
 * fixed program fields and the given info text. MakeNSGenerelt copies the date, the sender's
 * company and person, and the three program strings. A company or person left null is written as
 * "Ikke angitt" in "Norge". ForesporselsMottaker is not copied into the library object.
 */
using System;

namespace NS3459Export.Model
{
    public class Generelt
    {
        /// <summary>
        /// Cached library object; it stays null until NSGenerelt is first read.
        /// </summary>
        private Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstGenerelt _NSGenerelt;
        public Avsender ForesporselsAvsender { get; set; }
        public Mottaker ForesporselsMottaker { get; set; }
        public DateTime DatoForEksport { get; set; }
        public string ProgramNavn { get; set; }
        public string ProgramVersjon { get; set; }
        public string Informasjon { get; set; }

        public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstGenerelt NSGenerelt
        {
            get
            {
                // Built once and then reused, so property changes made after the first read do not
                // reach the returned object.
                if (_NSGenerelt == null)
                    MakeNSGenerelt();
                return _NSGenerelt;
            }
        }

        private Avsender GenerateAvsender()
        {
            var avsender = new Avsender();
            var avsenderFirma = new Firma();
            avsenderFirma.Land = "Norge";
            avsenderFirma.Navn = "Eksempel AS";
            avsender.AvsenderFirma = avsenderFirma;

            var avsenderPerson = new Person();
            avsenderPerson.Land = "Norge";
            avsenderPerson.Navn = "Kari Testperson";
            avsender.AvsenderPerson = avsenderPerson;

            return avsender;
        }

        private void MakeNSGenerelt()
        {
            _NSGenerelt = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstGenerelt();
            // Year is cast to Int16 and month and day to byte, which is enough for any DateTime
            // value.
            _NSGenerelt.Dato.SetDate((Int16)DatoForEksport.Year, (byte)DatoForEksport.Month, (byte)DatoForEksport.Day);
            var nsAvsender = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAvsender();
            var nsFirma = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstFirma();
            // Only the company and person are checked for null; ForesporselsAvsender itself must
            // be set before NSGenerelt is read.
            if (ForesporselsAvsender.AvsenderFirma != null)
            {
                nsFirma.Navn = ForesporselsAvsender.AvsenderFirma.Navn;
                nsFirma.Land = ForesporselsAvsender.AvsenderFirma.Land;
            }
            else
            {
                nsFirma.Navn = "Ikke angitt";
                nsFirma.Land = "Norge";
            }
            nsAvsender.Firma = nsFirma;
            var nsPerson = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPerson();
            if (ForesporselsAvsender.AvsenderPerson != null)
            {
                nsPerson.Navn = ForesporselsAvsender.AvsenderPerson.Navn;
                nsPerson.Land = ForesporselsAvsender.AvsenderPerson.Land;
            }
            else
            {
                nsPerson.Navn = "Ikke angitt";
                nsPerson.Land = "Norge";
            }
            nsAvsender.Person = nsPerson;
            _NSGenerelt.Avsender = nsAvsender;
            _NSGenerelt.ProgramNavn = ProgramNavn;
            _NSGenerelt.ProgramVersjon = ProgramVersjon;
            _NSGenerelt.Informasjon = Informasjon;
        }

        public Generelt(string infoText)
        {
            // Local time, taken once at construction; only the date part is exported.
            DatoForEksport = DateTime.Now;
            ForesporselsAvsender = GenerateAvsender();
            ProgramNavn = "GARDETO Park";
            ProgramVersjon = "7.6.5";
            Informasjon = infoText;
        }
    }
}
