/*
 * Loads an RCM analysis through RcmAnalysisDatabaseHandler.GetRcmAnalysis from a database of its
 * own and checks the texts it looks up. The first instance creates that database, adds trunc and
 * to_number functions that forward to DRAVORIA's, and fills the analysis, risk, risk
 * configuration, category, action, equipment, object and programtekster tables. Eight lookup
 * tables are made empty with one shared column set. Each instance then sets
 * ActiveDatabase.DatabaseHandler to the shared handler and cActiveConn.ActiveConn to a new cDBConn
 * on the same database.
 */
using CommonLibraries.DatabaseManager;
using JTDBConn;
using Xunit;

namespace JTReports.Tests
{
    /// <summary>
    /// The RCM analysis loader against a database of its own on the stand-in of
    /// db/start-standin.sh; user texts come from its programtekster through cActiveConn.
    /// </summary>
    [Collection("cActiveConn")]
    public class RcmAnalysisDatabaseTests
    {
        /// <summary>
        /// Static so the tables are built once per test process, not once per test.
        /// </summary>
        private static DatabaseHandler db;

        public RcmAnalysisDatabaseTests()
        {
            if (db == null)
            {
                DatabaseHandler setup = new DatabaseHandler("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
                Run(setup, "create database if not exists jtreports_tests");
                db = new DatabaseHandler("dravoria", "JTREPORTS_TESTS", "dravoria", "Oracle.NET", "Oracle");
                Assert.Equal("OK", db.DBStatus());
                // trunc and to_number live in the program's database (db/standin-setup.sql).
                Run(db, "create or replace function trunc(v varchar2) return varchar2 as begin return DRAVORIA.trunc(v); end;");
                // "create or replace" lets a rerun redefine both functions without failing.
                Run(db, "create or replace function to_number(v varchar2) return number as begin return DRAVORIA.to_number(v); end;");
                // Analysis 1 is on equipment 500, with hidden flag 'J', mtbf 8760.4 in unit 'T'
                // and category 'STD'; analysis 2 has no objid but parent_objectid 900, which names
                // it after object 900.
                Table("t163rcm_analyse", "analyse_id number(10), revisjon number(5), objid number(10), parent_objectid number(10), kommentar varchar2(100), anb_vedltype varchar2(10), funksjon varchar2(10), funkfeil varchar2(10), feilmode varchar2(10), feilaarsak varchar2(10), skjult varchar2(1), deteksjon varchar2(10), mtbf number, mtbf_enh varchar2(1), mdt number, mdt_enh varchar2(1), gjelder_for varchar2(1), driftstid number, levetid varchar2(10), feileffekt1 varchar2(100), risiko_matrise_kategori varchar2(10), utfort_av varchar2(20), utfort_dato date, endret_av varchar2(20), endret_dato date",
                    "1, 0, 500, null, null, null, 'F1', null, null, null, 'J', null, 8760.4, 'T', null, null, null, null, null, null, 'STD', 'OLA', null, null, null",
                    "2, 0, null, 900, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null");
                // Parameters 1 and 3 reach risk 6 and parameter 2 reaches 4, so the highest risk
                // is 6 and two parameters share it.
                Table("t166rcm_risiko", "analyse_id number(10), risikopar varchar2(5), konsekvens varchar2(5), sannsynlighet varchar2(5), risiko varchar2(5), kommentar varchar2(100)",
                    "1, '1', '3', '2', '6', null", "1, '2', '2', '2', '4', null", "1, '3', '3', '2', '6', null");
                Table("t178rcm_risikokonf", "par_nr varchar2(5), ledetekst_no varchar2(50), beskrivelse_no varchar2(100)", "'1', 'Personskade', null", "'2', 'Miljø', null", "'3', 'Produksjon', null");
                // Category STD sets the unacceptable threshold to 9, which is read back as
                // UnacceptableRiskThresholdValue.
                Table("t233analysekategori", "kode varchar2(10), aks_risiko varchar2(5), uaks_risiko varchar2(5)", "'STD', '4', '9'");
                // Action 0 has choice type 'B', which VALGTYPE maps to Beslutningstre; action 1
                // has 'X', for which there is no text.
                Table("rcm_vedltilt", "analyse_id number(10), vedltilt_id number(10), valgtype varchar2(1), vedltype varchar2(10), interv number, interv_enh varchar2(1), nedetid number, nedetid_enh varchar2(1), avd varchar2(10), omstendighet varchar2(10), kommentar varchar2(100)",
                    "1, 0, 'B', null, 12, 'M', null, null, null, null, null", "1, 1, 'X', null, null, null, null, null, null, null, null");
                // k1 'A' and k2 'B' with the name Pumpe 1 make the functional location "A.B Pumpe
                // 1"; the empty k columns add nothing.
                Table("utstyr", "objid number(10), k1 varchar2(10), k2 varchar2(10), k3 varchar2(10), k4 varchar2(10), k5 varchar2(10), k6 varchar2(10), k7 varchar2(10), k8 varchar2(10), k9 varchar2(10), k10 varchar2(10), navn varchar2(50), utstyr_k varchar2(10), nivaa number(2), kategori varchar2(10), parent_objid number(10), driftsmerk varchar2(20)",
                    "500, 'A', 'B', null, null, null, null, null, null, null, null, 'Pumpe 1', null, null, null, null, null");
                Table("objekter", "objectid number(10), navn_no varchar2(50)", "900, 'Kjølesystem'");
                // Each VALUES= text pairs the codes before the comma with the texts after it,
                // position by position: J;N with Ja;Nei, so 'J' reads as Ja and unit 'T' as timer.
                Table("programtekster", "kode varchar2(30), tekst_no varchar2(200)",
                    "'VALGTYPE', 'VALUES=B;M,Beslutningstre;Manuelt'", "'YESNO', 'VALUES=J;N,Ja;Nei'", "'COMBOTIME', 'VALUES=T;D,timer;dager'");
                // These tables have one shared column set and no rows, so every lookup made on
                // them finds no row.
                foreach (string code in new[] { "t243individ", "t169funksjoner", "t170funksjonsfeil", "t116feilmode", "t117feilaarsak", "t118feildeteksjon", "t23jobb_kategori", "t123omstendighet" })
                    Table(code, "kode varchar2(10), beskrivelse_no varchar2(100), funksjon_objectid number(10), fabrikat varchar2(10), type_bet varchar2(10), serienr varchar2(10), levetid number, jobbkat_k varchar2(10), omstendig_k varchar2(10)");
                Table("t174rcm_koder", "kodetype varchar2(1), kode varchar2(10), beskrivelse_no varchar2(100)");
            }
            // Both statics are set again for every test, because other classes in the collection
            // point cActiveConn.ActiveConn at their own connections.
            ActiveDatabase.DatabaseHandler = db;
            cActiveConn.ActiveConn = new cDBConn("dravoria", "JTREPORTS_TESTS", "dravoria", "Oracle.NET", "Oracle");
        }

        private static void Run(DatabaseHandler h, string sql)
        {
            int rows = 0;
            h.NewNonQueryCommand(sql);
            Assert.Equal("OK", h.ExecuteNonQuerySQL(ref rows));
        }

        private static void Table(string name, string columns, params string[] rows)
        {
            Run(db, "drop table if exists " + name);
            Run(db, "create table " + name + " (" + columns + ")");
            foreach (string row in rows)
                Run(db, "insert into " + name + " values (" + row + ")");
        }

        [Fact]
        public void AnalysisLoadsWithItsLookedUpTexts()
        {
            // The id is given with a leading space and still finds analysis 1.
            RcmAnalysis analysis = RcmAnalysisDatabaseHandler.GetRcmAnalysis(" 1");

            Assert.Equal("A.B Pumpe 1", analysis.FunctionalLocation);
            Assert.Equal(6, analysis.HighestRisk);
            // Each parameter at the highest value is listed as its risk, " - " and its
            // ledetekst_no, joined by ", ": Personskade (1) and Produksjon (3) at 6, while Miljø
            // at 4 is left out.
            Assert.Equal("6 - Personskade, 6 - Produksjon", analysis.HighestRiskDescription);
            Assert.Equal(9, analysis.UnacceptableRiskThresholdValue);
            Assert.Equal("Ja", analysis.HiddenFunctionalFailure);
            // 8760.4 with unit 'T' shows as "8760 timer": the number without its decimals, then
            // the unit text from COMBOTIME.
            Assert.Equal("8760 timer", analysis.Mtbf);
            Assert.Equal(3, analysis.RcmAnalysisRiskList.Count);
            // A source with no text of its own shows its code.
            Assert.Equal(new[] { "Beslutningstre", "X" }, analysis.RcmAnalysisMaintenanceActionList.ConvertAll(a => a.MaintenanceActionSource));
        }

        [Fact]
        public void AnalysisOfAnObjectIsNamedAfterItAndBadIdsGiveNone()
        {
            RcmAnalysis analysis = RcmAnalysisDatabaseHandler.GetRcmAnalysis("2");
            Assert.Equal("Kjølesystem", analysis.FunctionalLocation);
            // Analysis 2 has no risk rows, so its risk description is empty.
            Assert.Equal("", analysis.HighestRiskDescription);

            // Id 3 has no row, and "1 or 1=1" is not accepted as an id, so both give null.
            Assert.Null(RcmAnalysisDatabaseHandler.GetRcmAnalysis("3"));
            Assert.Null(RcmAnalysisDatabaseHandler.GetRcmAnalysis("1 or 1=1"));
        }
    }
}
