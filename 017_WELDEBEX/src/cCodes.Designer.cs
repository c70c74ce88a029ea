using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace WELDEBEX
{
    public partial class cCodes : cObject
    {
        #region -- Methods
        /// <metodebeskrivelse>
        /// <b>formål: </b>Hente informasjon fra kodetabellen for valgt kategori.<br></br>
        /// <b>Metoden inneholder:</b>
        /// <ol>
        /// <li>Velger korrekt sql-setning</li>
        /// <li>Utfører sql-setningen</li>
        /// </ol>
        /// <b>Parametere: </b><see cref="s_nodecode"/>
        /// </metodebeskrivelse>
        public override void GetData(string s_nodecode)
        {
            string s_tmp = "OK";
            try
            {
                switch (s_category)
                {
                    case "KODE_ANSV":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t23jobb_kategori", "select jobbkat_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, status, indeks from t23jobb_kategori order by 1");
                        break;

                    case "KODE_SJAKONF":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t239sja_konf", "select sjapkt_nr, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, sja_beskrivelse from t239sja_konf order by 1");
                        break;

                    case "KODE_ARSAK":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t124arsak", "select arsak_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, status_k from t124arsak order by 1");
                        break;

                    case "KODE_OMS":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t123omstendighet", "select omstendig_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, status_k from t123omstendighet order by 1");
                        break;

                    case "KODE_JOBSP":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t220jobbspes_kode", "select kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, prosj_ref from t220jobbspes_kode order by 1");
                        break;

                    case "KODE_KLASS":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t127klassifisering", "select viktig_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr from t127klassifisering order by 1");
                        break;

                    case "KODE_LEV":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t33leverandor", "select lev_k, levnavn, objectid, refperson, adr_t1, adr_t2, adr_t3, adr_t4, telefon, telefax, telex, mobil_tlf, merknad, lev_url, orgnr, godkjent, kategori from t33leverandor order by 1");
                        break;

                    case "KODE_PERSK":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t41personell_kategori", "select perskat_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, pris, intern_time, status from t41personell_kategori order by 1");
                        break;

                    case "KODE_T268PERSONSIKKERHET":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t268personsikkerhet", "select kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, prioritet from t268personsikkerhet order by 1");
                        break;

                    case "KODE_PERS":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t146person", "select * from t146person where firma_k = 'INTERN' order by 1, 2");
                        if (s_tmp != "OK")
                        {
                            throw new JTDBConn.cDBException(s_tmp);
                        }
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t227person_kurs", oRelTables.Select_t227person_kurs + " order by person_k");
                        break;

                    case "KODE_TEMA":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t148tema", "select tema_k, tema_t from t148tema order by 1");
                        break;

                    case "KODE_OART":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t151artskode", "select kode, navn, skjult_kode from t151artskode order by 1, 2");
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t186art_avg", "select art, avgift from t186art_avg order by 1, 2");
                        foreach (DataRow dr in this.ds_object.Tables["t151artskode"].Rows)
                        {
                            DataRow[] drs = this.ds_object.Tables["t186art_avg"].Select("art='" + dr["kode"].ToString().Replace("'", "''") + "'");
                            if (drs.Length > 0)
                            {
                                string s_tmp1 = "";
                                for (int i = 0; i < drs.Length; i++)
                                {
                                    s_tmp1 += ", " + drs[i]["avgift"].ToString();
                                }
                                if (s_tmp1.Length > 2)
                                {
                                    s_tmp1 = s_tmp1.Substring(2);
                                }
                                dr["arts_rel"] = s_tmp1;
                                dr.AcceptChanges();
                            }

                        }
                        break;

                    case "KODE_KONTO":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t154aktivitetskode", "select kode, navn, firma_k, person_k from t154aktivitetskode order by 1");
                        if (s_tmp != "OK")
                        {
                            throw new JTDBConn.cDBException(s_tmp);
                        }
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t252person_konto", oRelTables.Select_t252person_konto);
                        break;

                    case "KODE_OAVG":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t152avgiftskode", "select kode, navn, avg_type, sats_belop from t152avgiftskode order by 1, 2");
                        break;

                    case "KODE_OOBJ":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t153objektkode", "select kode, navn, omrade_k, gruppe_k, aar from t153objektkode order by 1");
                        break;

                    case "KODE_KOSTN":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t153objektkode", "select kode, navn, omrade_k, gruppe_k, aar from t153objektkode order by 1");
                        break;

                    case "KODE_OAKT":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t154aktivitetskode", "select kode, navn, firma_k, person_k from t154aktivitetskode order by 1");
                        break;

                    case "KODE_PROSJ":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t112dok_prosjekt", "select prosj_ref, prosj_navn, status, konto from t112dok_prosjekt order by 1");
                        break;

                    case "KODE_BUD":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t245budsjettrevisjon", "select aar, periode, rev, navn, laast from t245budsjettrevisjon order by 1, 2");
                        break;

                    case "KODE_AVSKR":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t248avskrivning", "select kode, navn from t248avskrivning order by 1, 2");
                        break;

                    case "KODE_RELKODE":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t74relasjonskode", "select kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr from t74relasjonskode order by 1, 2");
                        break;

                    case "KODE_KVITT":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t263kvittpunkter", "select kategori, indeks, kvittype, ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, godkjenn_utf, godkjenn_lukk from t263kvittpunkter order by 1, 2");
                        break;

                    case "KODE_KVSKJ":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t265kvittskjemaer", "select kategori, ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, godkjenn_utf, godkjenn_lukk, skjematype from t265kvittskjemaer order by 1");
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t263kvittpunkter", "select kategori, indeks, kvittype, ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, godkjenn_utf, godkjenn_lukk from t263kvittpunkter order by 1, 2");
                        break;

                    case "KODE_DOKTYP":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t113dok_type", "select kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, type_start, type_ext from t113dok_type order by 1, 2");
                        break;

                    case "KODE_NEDEKOST":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t172nedetidkost", "select kategori, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, timepris1, timepris2, timepris3, timepris4 from t172nedetidkost order by 1, 2, 3, 4, 5, 6, 7");
                        break;

                    case "KODE_LAGRING":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t32lagrings_kode", "select lagring_k, type, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr from t32lagrings_kode order by 1, 2");
                        break;

                    case "KODE_VEDLHOLDSKODE":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t63vedl_holds_kode", "select vedlhold_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr from t63vedl_holds_kode order by 1, 2");
                        break;

                    case "KODE_INSTANS":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t18instans", "select inst_k, instnavn, refpers, adr_t1, adr_t2, adr_t3, adr_t4, telefon, telefax, telex, mobil_tlf, instinfo_t from t18instans order by 1, 2");
                        break;

                    case "KODE_UTYPM":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t77utstyr_type", "select utstyr_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, kategori from t77utstyr_type where kategori = 'C' order by 1");
                        if (s_tmp != "OK")
                        {
                            throw new JTDBConn.cDBException(s_tmp);
                        }
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t136tekn_type", oRelTables.Select_t136tekn_type + " where kategori = 'C' order by sortering, tek_nr");
                        break;

                    case "KODE_UTYPF":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t77utstyr_type", "select utstyr_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, kategori from t77utstyr_type where kategori = 'U' order by 1");
                        if (s_tmp != "OK")
                        {
                            throw new JTDBConn.cDBException(s_tmp);
                        }
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t136tekn_type", oRelTables.Select_t136tekn_type + " where kategori = 'U' order by sortering, tek_nr");
                        break;

                    case "KODE_UTYPH":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t77utstyr_type", "select utstyr_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, kategori from t77utstyr_type where kategori = 'R' order by 1");
                        if (s_tmp != "OK")
                        {
                            throw new JTDBConn.cDBException(s_tmp);
                        }
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t136tekn_type", oRelTables.Select_t136tekn_type + " where kategori = 'R' order by sortering, tek_nr");
                        break;

                    case "KODE_UTYPK":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t77utstyr_type", "select utstyr_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, kategori from t77utstyr_type where kategori = 'K' order by 1");
                        if (s_tmp != "OK")
                        {
                            throw new JTDBConn.cDBException(s_tmp);
                        }
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t136tekn_type", oRelTables.Select_t136tekn_type + " where kategori = 'K' order by sortering, tek_nr");
                        break;

                    case "KODE_UTYPP":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t77utstyr_type", "select utstyr_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, kategori from t77utstyr_type where kategori = 'UTEOBJ' order by 1");
                        if (s_tmp != "OK")
                        {
                            throw new JTDBConn.cDBException(s_tmp);
                        }
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t136tekn_type", oRelTables.Select_t136tekn_type + " where kategori = 'UTEOBJ' order by sortering, tek_nr");
                        break;

                    case "KODE_ARBOR":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t228arbeidsordre", "select kode, status, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr from t228arbeidsordre order by 1");
                        break;

                    case "KODE_KOBL":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "kobl_arbordr_omr", "select agresso_arbordrenr, objectid from kobl_arbordr_omr order by 1");
                        break;

                    case "KODE_FIRMA":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t149firma", "select firma_k, firma_navn, firma_t, telefon, web_adresse, telefax, postnr, poststed, land, besoksadr, kundenr, merknad from t149firma order by 1");
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "t146person", "select * from t146person order by 1");
                        break;

                    case "KODE_KPI":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "brukersporringer", cObjectConfig.Select_brukersporringer + " where indeks > 299 and indeks < 400 order by 1,2");
                        break;

                    case "KODE_DL":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "brukersporringer", cObjectConfig.Select_brukersporringer + " where (indeks > 799 and indeks < 1000) or indeks > 2000000 order by 1,2");
                        break;

                    case "KODE_FS":
                        s_tmp = this.activeconn.GetDataSet(ref this.ds_object, "brukersporringer", cObjectConfig.Select_brukersporringer + " where indeks > 199 and indeks < 300 order by 1,2");
                        WELDEBEX.cUserQuery.MakeDetailTableForSQLField(this.activeconn, ref ds_object);
                        break;

                    default:
                        if (s_category.Substring(0, 5).ToUpper() == "KODE_")
                        {
                            string s_tablename = s_category.Substring(5).ToLower();
                            string s_sql = "";
                            if (s_tablename == "t116feilmode" || s_tablename == "t117feilaarsak" ||
                               s_tablename == "t169funksjoner" || s_tablename == "t170funksjonsfeil")
                            {
                                s_sql = "select kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, rcmkat, godkjent, opprettet_av, kommentar, utstyr from " + s_tablename + " order by 1";
                            }
                            else if (s_tablename == "hazopledeord")
                            {
                                s_sql = "select kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, type from " + s_tablename + " order by 1";
                            }
                            else
                            {
                                s_sql = "select kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr from " + s_tablename + " order by 1";
                            }
                            s_tmp = this.activeconn.GetDataSet(ref this.ds_object, s_tablename, s_sql);
                            if (s_tmp != "OK")
                            {
                                throw new JTDBConn.cDBException(s_tmp);
                            }
                        }
                        break;
                }
                if (s_tmp != "OK")
                {
                    throw new JTDBConn.cDBException(s_tmp);
                }
            }
            catch (JTDBConn.cDBException e)
            {
                JTUserMessage.cUserMessage.ShowMessage(e.JTMessage);
            }
            catch (Exception esys)
            {
                JTUserMessage.cUserMessage.ShowMessage(esys.Message);
            }
        }
        #endregion -- Methods

    }
}
