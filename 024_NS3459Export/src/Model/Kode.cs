/*
 * Data only: a code's ID and revision with its matrix choices, keyword choices and one
 * other-requirements choice.
 */
using System;
using System.Collections.Generic;

namespace NS3459Export.Model
{
    public class Kode
    {
        public string ID { get; set; }
        public DateTime Revisjon { get; set; }
        public List<MatriseValg> MatriseValgListe { get; set; }
        public List<StikkordValg> StikkordValgListe { get; set; }
        public AndreKrav AndreKravValg { get; set; }
    }
}
