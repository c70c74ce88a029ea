using System.Collections.Generic;
using System.Data;
using System.Linq;
using DatabaseManager;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The installer's database step on an empty database: its scripts, and the program's parts
    /// reading their tables from what it made.
    /// </summary>
    public class InstallTests
    {
        // Scripts that serve another database, one customer, Oracle Spatial or the server's jobs:
        // the install records their absence.
        private static readonly string[] notShipped = { "jt_ddl_drop", "jt_rle", "jt_setuptabs_syn", "jt_kodetabs_syn", "jt_lobtabs_syn",
            "jt_datatabs_syn", "Betadata", "jt_ddl_upgrade", "jt_pkhd", "jt_pkbd", "SDOgeometryIndexer", "db_jobber", "Maltallsgenerering", "VEASgenerering" };

        [Fact]
        public void InstallRunsItsScriptsWithoutError()
        {
            List<string> errors = InstalledDatabase.Errors.Rows.Cast<DataRow>()
                .Select(r => r["ScriptName"] + ": " + r["ErrorText"] + " [" + r["ScriptCommand"] + "]")
                .Where(e => !notShipped.Any(s => e.Contains("Database script not found: " + s + " ")))
                // The id sequences' grants to the role and public synonyms belong to the Oracle host.
                .Where(e => !(e.StartsWith("CreateIDSequences") && (e.Contains("[DROP SEQUENCE") || e.Contains("[GRANT") || e.Contains("PUBLIC SYNONYM"))))
                .ToList();
            Assert.Empty(errors);
        }

        [Fact]
        public void EntityFrameworkContextReadsEverySetItMaps()
        {
            Assert.NotNull(InstalledDatabase.Errors);
            using (DravoRiaContext ctx = new DravoRiaContext())
            {
                // Each set's query names every column it maps. It runs on no rows: what other tests
                // store in the shared database does not count.
                foreach (var prop in typeof(DravoRiaContext).GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.Name.StartsWith("DbSet")))
                {
                    ctx.Database.SqlQuery<long>("select count(*) from (" + prop.GetValue(ctx) + ") t where 1 = 0").Single();
                }
            }
        }

        [Theory]
        [InlineData("select objid, parent_objid, kategori, navn, utstyr_k, k1 from utstyr")]
        [InlineData("select objectid, navn, systemstatus, plan_dato, objid from t24jobb_historikk")]
        [InlineData("select objectid, objid, jobbspes_k, ovskrift, styringstype from t29jobb_spesifikasjon")]
        [InlineData("select objectid, navn, objid, status from t119feil")]
        [InlineData("select objectid, dok_ref, rev, dok_tittel from t110dok_dokument")]
        [InlineData("select objectid, objid, paramnr from t160tilstander")]
        [InlineData("select jt_objid, gis_db, gis_table, gisid_field, gis_id from gis_link")]
        [InlineData("select fsdraw_id, cad_object_handle, cad_entity_type from cadimport")]
        [InlineData("select pro_code, name from pro")]
        [InlineData("select lealease_id, lease_ident from lealease")]
        [InlineData("select analyse_id, kategori, objid from t163rcm_analyse")]
        [InlineData("select id, message_type_code, status_code, name from message_base")]
        [InlineData("select id, cause_code, priority_code from budget_message_detail")]
        [InlineData("select versjon, filnavn from ns3459setup")]
        [InlineData("select kode, tekst_no from programtekster")]
        public void MainTablesOfThePartsAreThere(string sql)
        {
            cDBConn conn = InstalledDatabase.Connect();
            DataSet ds = new DataSet();
            Assert.Equal("OK", conn.GetDataSet(ref ds, "t", sql));
        }
    }
}
