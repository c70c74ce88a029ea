using System;

namespace WELDEBEX
{
    /// <summary>
    /// Et dokument i IDA-arkivet slik programmet viser det: id, tittel, dokumenttype, dato og
    /// ansvarlig (typen og den ansvarlige som tekst fra arkivets oppslagsdata).
    /// </summary>
    public class cJTIDADocument
    {
        public cJTIDADocument(int i_docid, string s_title, string s_doctype, DateTime d_date, string s_responsible)
        {
            IDADocID = i_docid;
            DocTitle = s_title;
            DocType = s_doctype;
            DocDate = d_date;
            DocResponsible = s_responsible;
        }

        public int IDADocID { get; private set; }
        public string DocTitle { get; private set; }
        public string DocType { get; private set; }
        public DateTime DocDate { get; private set; }
        public string DocResponsible { get; private set; }
    }
}
