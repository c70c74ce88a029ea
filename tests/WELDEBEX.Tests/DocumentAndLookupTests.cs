/*
 * Checks document references and lookups, image variants, saving a defect, removing a document
 * from one order, the screens' own queries and the code tables against the weldebex_doc_tests
 * database. The database and the sequence objid_seq are created once, while the parameters,
 * current user and every table are rebuilt before each test, so a test may change rows freely. The
 * seeded rows give most tests one case that counts and one that must be left out, such as a
 * reference with another prefix or an order planned for the next day.
 */
using System;
using System.Collections;
using System.Data;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;
using Xunit;

// cStartData.GetJTParameter leser gjennom cActiveConn.ActiveConn, som testklassene setter hver til sin database.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WELDEBEX.Tests
{
    /// <summary>
    /// Dokumentreferanser, dokumenter som finnes fra før, bildevarianter, feilmeldingens koblinger,
    /// oppslagene skjermbildene bruker og kodetabellene (cCodes), mot databasen (egen database
    /// weldebex_doc_tests).
    /// </summary>
    public class DocumentAndLookupTests
    {
        private static cDBConn conn;

        public DocumentAndLookupTests()
        {
            if (conn == null)
            {
                cDBConn setup = new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
                Run(setup, "create database if not exists weldebex_doc_tests");
                conn = new cDBConn("dravoria", "WELDEBEX_DOC_TESTS", "dravoria", "Oracle.NET", "Oracle");
                Assert.Equal("OK", conn.DBStatus());
                // The reference test checks for this start value when the digit count is zero.
                Run(conn, "create sequence if not exists objid_seq start with 5000");
            }
            cActiveConn.ActiveConn = conn;
            cUserMessage.SuppressMessages = true;
            cStartData.JTUser = "OLA";
            // Reference format: prefix D, four digits, suffix X.
            Table("jtparameters", "parametername varchar2(50), parametervalue varchar2(50)", "'DOK_PREFIX', 'D'", "'DOK_SIFFER', '4'", "'DOK_SUFFIX', 'X'");
            // Only D0041X and D0007X fit that format; E9999X has another prefix and D12X two
            // digits, and the expected next number still follows 41.
            Table("t110dok_dokument", "objectid number, dok_ref varchar2(35), rev varchar2(3), dok_filnavn varchar2(200), image_id number, dok_tittel varchar2(100), reg_id varchar2(10), reg_dato date",
                "1, 'D0041X', '0', '/data/a.jpg', 31, 'Pumpe', 'OLA', null", "2, 'D0007X', '0', null, 0, null, null, null", "3, 'E9999X', '0', null, 0, null, null, null", "4, 'D12X', '0', null, 0, null, null, null");
            // Document 2 has two revisions of one file; the lookup is expected to give the higher
            // one.
            Table("t250dok_revisjon", "dok_objectid number, rev number, dok_filnavn varchar2(200)", "2, 1, '/data/b.docx'", "2, 2, '/data/b.docx'");
            Table("doc_variant", "objectid number, dok_objectid number, image_id number, metatype varchar2(10), meta1 varchar2(100)");
            Table("image_org", "image number, data varchar2(10)", "77, 'x'");
            Table("image_thb", "image number, data varchar2(10)", "77, 'x'");
            Table("t119feil", "objectid number, objid number, navn varchar2(100), status varchar2(1)", "800, 90, 'Lekkasje', null");
            Table("t121feiljob", "f_objectid number, j_objectid number", "800, 900");
            // Orders 900 and 902 are planned today and 901 the next day; the current user is
            // executor of 900 and responsible for 901, while 902 belongs to another user; 900 is
            // also the defect's corrective order.
            Table("t24jobb_historikk", "objectid number, navn varchar2(100), systemstatus varchar2(1), systemstatusdato date, plan_dato date, ansvarlig varchar2(30), ansv_utf varchar2(30)",
                "900, 'Tett', 'P', null, sysdate, 'KARI', 'OLA'", "901, 'I morgen', 'P', null, adddate(sysdate(), 1), 'OLA', null", "902, 'Annens', 'P', null, sysdate, 'KARI', null");
            Table("t219person_timer", "objectid number, person_k varchar2(10)");
            Table("objekt_rel", "objectid1 number, objectid2 number, reltype varchar2(20)");
            // A main field and a tab page for the current user, category U, variant STD and
            // resolution DEFAULT; the main setup must leave the tab page out.
            Table("objektledetekster", "brukerid varchar2(30), kategori varchar2(20), variant varchar2(20), skjermopplosning varchar2(20), ledetekst_no varchar2(50), ledetekst_en varchar2(50), " +
                "ledetekst_se varchar2(50), ledetekst_de varchar2(50), ledetekst_es varchar2(50), ledetekst_fr varchar2(50), feltnavn varchar2(50), felttype varchar2(20), listtype varchar2(20), " +
                "sortering number, modul varchar2(20), bredde number, hoyde number, vis varchar2(1)",
                "'OLA', 'U', 'STD', 'DEFAULT', 'Utstyr', null, null, null, null, null, 'MAIN01', 'STDMAIN', 'STD', 1, null, 0, 0, 'J'",
                "'OLA', 'U', 'STD', 'DEFAULT', 'Fane', null, null, null, null, null, 'TAB01', 'TABPAGE', null, 2, null, 0, 0, 'J'");
            // Two map links for object 90 in the same map table; object 91 has none.
            Table("gis_link", "jt_objid number, gis_db varchar2(20), gis_table varchar2(20), gisid_field varchar2(20), gis_id varchar2(20)",
                "90, 'KART', 'PARK', 'ID', '11'", "90, 'KART', 'PARK', 'ID', '12'");
            Table("t135ressurser", "objectid number, ressnr number", "900, 1", "900, 4");
            Table("t132dok_jobb", "objectid number, dok_ref varchar2(35), rev varchar2(3)", "900, 'D0041X', '0'", "900, 'D0007X', '0'", "901, 'D0041X', '0'");
            // SERV carries a project reference that a description save must not drop.
            Table("t220jobbspes_kode", "kode varchar2(10), beskrivelse_no varchar2(255), beskrivelse_en varchar2(255), beskrivelse_se varchar2(255), " +
                "beskrivelse_de varchar2(255), beskrivelse_es varchar2(255), beskrivelse_fr varchar2(255), prosj_ref varchar2(30)",
                "'SERV', 'Service', null, null, null, null, null, 'P100'");
        }

        private static void Run(cDBConn c, string sql)
        {
            int rows = 0;
            c.NewNonQueryCommand(sql);
            Assert.Equal("OK", c.ExecuteNonQuerySQL(ref rows));
        }

        private static void Table(string name, string columns, params string[] rows)
        {
            Run(conn, "drop table if exists " + name);
            Run(conn, "create table " + name + " (" + columns + ")");
            foreach (string row in rows)
                Run(conn, "insert into " + name + " values (" + row + ")");
        }

        [Fact]
        public void NewDocumentReferenceContinuesTheSeries()
        {
            string s_ref = "";
            Assert.Equal("OK", cDocument.HentNyRef(conn, ref s_ref, true));
            Assert.Equal("D0042X", s_ref);

            Run(conn, "update jtparameters set parametervalue = '0' where parametername = 'DOK_SIFFER'");
            // With zero digits, false gives an empty reference and true a plain number at or above
            // the sequence's start value 5000.
            Assert.Equal("OK", cDocument.HentNyRef(conn, ref s_ref, false));
            Assert.Equal("", s_ref);
            Assert.Equal("OK", cDocument.HentNyRef(conn, ref s_ref, true));
            Assert.True(int.Parse(s_ref) >= 5000);
        }

        [Fact]
        public void ExistingDocumentIsFoundAmongRevisionsAndImagesAmongObjects()
        {
            DataRow dr = null;
            // b.docx is found through t250dok_revisjon, and the row gives document 2 at revision
            // 2.
            Assert.True(cDocument.CheckExistingDocObject(conn, "/data/b.docx", ref dr, "DOCUMENT", false));
            Assert.Equal("2", dr["dok_objectid"].ToString());
            Assert.Equal("2", dr["rev"].ToString());
            // An image is found by its file name in t110dok_dokument itself, and its objectid
            // leads back to D0041X.
            Assert.True(cDocument.CheckExistingDocObject(conn, "/data/a.jpg", ref dr, "IMAGE"));
            string s_ref = "";
            Assert.Equal("OK", cDocument.GetDocumentRef(conn, dr["objectid"].ToString(), ref s_ref));
            Assert.Equal("D0041X", s_ref);
            // Found only as a document, b.docx is not found as an image, and dr is reset to null
            // rather than kept from the call before.
            Assert.False(cDocument.CheckExistingDocObject(conn, "/data/b.docx", ref dr, "IMAGE", false));
            Assert.Null(dr);
            Assert.Equal("NOREFFOUND", cDocument.GetDocumentRef(conn, "99", ref s_ref));
        }

        [Fact]
        public void ImageVariantIsSavedAndDeletedWithItsImage()
        {
            cDocument doc = new cDocument(conn);
            doc.GetData("1");
            // The variant's objectid is read back by query, as the save returns only a status.
            Assert.Equal("OK", doc.SaveImageVariant("Skisse", 77));
            string s_variant = cDBQuery.Text(conn, "select objectid from doc_variant where dok_objectid = 1 and image_id = 77 and meta1 = 'Skisse'");
            Assert.NotEqual("", s_variant);

            // Deleting the variant with its image removes both the doc_variant row and the
            // image_org data.
            Assert.Equal("OK", cDocument.DeleteDocumentVariant(conn, s_variant, "NULL", true));
            Assert.Equal("0", cDBQuery.Text(conn, "select count(*) from doc_variant"));
            Assert.Equal("0", cDBQuery.Text(conn, "select count(*) from image_org"));
        }

        [Fact]
        public void DefectSaveRelatesImagesAndSignsItsCorrectiveJobs()
        {
            cDefect defect = new cDefect(conn, "800");
            // The image relation is queued here and written only by Save.
            defect.AddImageRelation(1);
            // The save signs the defect's corrective order 900 to status L, while order 902, not
            // linked to the defect, stays P.
            defect.SignCorrJob = true;
            Assert.Equal("OK", defect.Save());
            Assert.Equal("1", cDBQuery.Text(conn, "select count(*) from objekt_rel where objectid1 = 800 and objectid2 = 1"));
            Assert.Equal("L", cDBQuery.Text(conn, "select systemstatus from t24jobb_historikk where objectid = 900"));
            Assert.Equal("P", cDBQuery.Text(conn, "select systemstatus from t24jobb_historikk where objectid = 902"));
        }

        [Fact]
        public void DocumentIsTakenOffOneWorkOrderOnly()
        {
            // Removes document 1's D0041X from order 900 only; 900 keeps D0007X, and order 901
            // keeps its own D0041X.
            Assert.Equal("OK", new cRelTables(conn).DeleteOneRow_t132("1", "900"));
            Assert.Equal("D0007X", cDBQuery.Text(conn, "select dok_ref from t132dok_jobb where objectid = 900"));
            Assert.Equal("1", cDBQuery.Text(conn, "select count(*) from t132dok_jobb where objectid = 901"));
        }

        [Fact]
        public void MyWorkOrdersToDayAreTodaysPlannedOrdersOfTheUser()
        {
            // Only 900 is both planned today and executed by the current user; 901 is the next
            // day, and 902 another user's.
            ArrayList al = cCommonSQL.MyWorkOrdersToDay(conn);
            Assert.Single(al);
            Assert.Equal("900", ((cNodeType)al[0]).NodeCode);
            Assert.Equal("J", ((cNodeType)al[0]).ObjectCategory);
        }

        [Fact]
        public void MainSetupFallsBackToDefaultResolutionAndStandardVariant()
        {
            DataSet ds = new DataSet();
            string s_res = "1920X1080", s_variant;
            // Resolution 1920X1080 and variant VAR2 have no rows, so the setup falls back to
            // DEFAULT and STD, reports both back and returns the main field without the tab page.
            Assert.Equal("OK", cCommonSQL.GetMainSetup(conn, false, ref ds, "OLA", ref s_res, "U", "VAR2", out s_variant));
            Assert.Single(ds.Tables["objektledetekster"].Rows);
            Assert.Equal("MAIN01", ds.Tables["objektledetekster"].Rows[0]["feltnavn"]);
            Assert.Equal("DEFAULT", s_res);
            Assert.Equal("STD", s_variant);
            // A user with no setup rows gets an empty table, not another user's rows.
            Assert.Equal("OK", cCommonSQL.GetMainSetup(conn, false, ref ds, "KARI", ref s_res, "U", "STD", out s_variant));
            Assert.Empty(ds.Tables["objektledetekster"].Rows);
        }

        [Fact]
        public void ParkObjectUrlFiltersOnItsMapObjects()
        {
            cStartData.ConnectToMapURL = "http://localhost/map?x=1";
            // The object's map ids 11 and 12 go into one in-list after the map and table names; an
            // object without links gives an empty string.
            Assert.Equal("http://localhost/map?x=1&CQCon=KART&CQTbl=PARK&CQFltr=ID in(11,12 )", cParkObject.GetParkObjectUrl(conn, new cNodeType { NodeCode = "90" }));
            Assert.Equal("", cParkObject.GetParkObjectUrl(conn, new cNodeType { NodeCode = "91" }));
        }

        [Fact]
        public void ResourceIndexIsTheFirstFreeNumberOnTheOrder()
        {
            int i_ressnr = -1;
            // Numbers 1 and 4 are taken and the result is 5, one above the highest, not the unused
            // 2.
            Assert.Equal("OK", cCommonSQL.GetResourceIndex(conn, "900", "J", ref i_ressnr));
            Assert.Equal(5, i_ressnr);
            // An order without resources starts at 1.
            Assert.Equal("OK", cCommonSQL.GetResourceIndex(conn, "901", "J", ref i_ressnr));
            Assert.Equal(1, i_ressnr);
        }

        [Fact]
        public void JobSpecificationCodeKeepsItsProjectWhenItsDescriptionIsSaved()
        {
            cCodes codes = new cCodes(conn, "KODE_JOBSP");
            codes.GetData("");
            codes.DSObject.Tables["t220jobbspes_kode"].Rows[0]["beskrivelse_no"] = "Årlig service";

            Assert.Equal("OK", codes.Save());

            DataTable dt = new DataTable();
            conn.GetDataTable(ref dt, "select beskrivelse_no, prosj_ref from t220jobbspes_kode where kode = 'SERV'");
            Assert.Equal("Årlig service", dt.Rows[0]["beskrivelse_no"]);
            // prosj_ref keeps P100 though only the description was changed and saved.
            Assert.Equal("P100", dt.Rows[0]["prosj_ref"]);
        }
    }
}
