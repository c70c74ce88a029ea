/*
 * Exercises the drawing viewer's CAD report, the label queries of CadTextIllustrations and the
 * drawing delete form against the GALDEVIK_TESTS database. One static connection is created by the
 * first constructor and reused. Every constructor then makes it the program's active connection
 * and rebuilds the fixture tables. In them, drawing 17 belongs to floor F2 of building B1, while
 * floor F3 has no drawing. Drawing 17 has a scan and an import row, and drawing 18 has a scan. The
 * tests reach private fields of the viewer and the form through reflection.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GaldeVik.Import;
using JTDBConn;
using JTUserMessage;
using Teigha.DatabaseServices;
using WELDEBEX;
using Xunit;

namespace GaldeVik.Tests
{
    /// <summary>
    /// The drawing jobs that read the database (on the stand-in of db/start-standin.sh, in a
    /// database of their own): a CAD report marking a floor's rooms, and deleting a floor's
    /// drawing with what was scanned and imported from it.
    /// </summary>
    public class CadDatabaseTests
    {
        /// <summary>
        /// Static, so it outlives the per-test instances xUnit creates and the database is created
        /// only once.
        /// </summary>
        private static cDBConn conn;

        public CadDatabaseTests()
        {
            if (conn == null)
            {
                cDBConn setup = new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
                Run(setup, "create database if not exists galdevik_tests");
                conn = new cDBConn("dravoria", "GALDEVIK_TESTS", "dravoria", "Oracle.NET", "Oracle");
                Assert.Equal("OK", conn.DBStatus());
            }
            // Set on every construction rather than once, so each test runs against this
            // connection.
            cActiveConn.ActiveConn = conn;
            cUserMessage.SuppressMessages = true;
            // Seven style columns shared by probldfloor, whose row values follow this order.
            const string style = "fs_alpha number, fs_bcolor number, fs_pcolor number, fs_hatch number, fs_bstyle number, fs_pstyle number, fs_pwidth number";
            // fsdraw_id 17 is the id the viewer opens and the delete form removes.
            Table("fsdraw", "fsdraw_id number, drawing_name varchar2(400)", "17, '" + DrawingTests.DrawingFile() + "'");
            // Only F2 points at drawing 17; F3's null fm_fsdraw_id keeps it outside both drawing
            // tests.
            Table("probldfloor", "probld_code varchar2(20), probldfloor_code varchar2(20), fm_fsdraw_id number, description varchar2(100), " + style,
                "'B1', 'F2', 17, '2. etasje', 255, null, 255, 0, 0, 0, 1", "'B1', 'F3', null, '3. etasje', 255, null, 255, 0, 0, 0, 1");
            Table("probldrom", "probld_code varchar2(20), probldfloor_code varchar2(20), probldrom_code varchar2(20), cad_object_handle varchar2(20)");
            Table("pro", "pro_code varchar2(20), name varchar2(100)", "'P1', 'Kontorbygg'");
            Table("probld", "probld_code varchar2(20), pro_code varchar2(20), name varchar2(100)", "'B1', 'P1', 'Hus A'");
            Table("utstyr", "objid number, fm_fsdraw_id number, cad_object_handle varchar2(20)");
            // The scan of drawing 18 must survive the delete test, which expects exactly one
            // cadscan row afterwards.
            Table("cadscan", "fsdraw_id number, cad_object_handle varchar2(20), date_run date, fsuser_code varchar2(20)", "17, '2A', null, 'TEST'", "18, '2B', null, 'TEST'");
            Table("cadimport", "fsdraw_id number, cad_object_handle varchar2(20)", "17, '2A'");
            Table("fsregistry", "fsapplication varchar2(50), fssection varchar2(50), fskey varchar2(50), fsuser_code varchar2(30), fsvalue varchar2(4000)");
            // The legend query uses doubled quotes and the {probld_code} and {probldfloor_code}
            // placeholders. The report test expects only F2's rooms marked, so they must be filled
            // from the opened floor.
            Table("cadillust", "cadillust_code varchar2(20), description varchar2(100), command varchar2(2000), textillustration varchar2(1), legendsql varchar2(2000), drawing_type varchar2(20)",
                "'ROMTYPE', 'Romtyper', 'select cad_object_handle, ''Kontor'' legend_title, 255 fs_alpha, null fs_bcolor, 255 fs_pcolor, 0 fs_hatch, 0 fs_bstyle, 0 fs_pstyle, 1 fs_pwidth from probldrom where probld_code = ''{probld_code}'' and probldfloor_code = ''{probldfloor_code}''', null, null, 'FLOOR'");
        }

        private static void Run(cDBConn c, string sql)
        {
            int rows = 0;
            c.NewNonQueryCommand(sql);
            Assert.Equal("OK", c.ExecuteNonQuerySQL(ref rows));
        }

        /// <summary>
        /// Drops and recreates the table, then inserts each row as a raw value list in column
        /// order; no rows leaves it empty.
        /// </summary>
        private static void Table(string name, string columns, params string[] rows)
        {
            Run(conn, "drop table if exists " + name);
            Run(conn, "create table " + name + " (" + columns + ")");
            foreach (string row in rows)
            {
                Run(conn, "insert into " + name + " values (" + row + ")");
            }
        }

        /// <summary>
        /// Builds a node for floor F2's drawing, whose code joins building and floor as
        /// "B1-&gt;F2". Its row comes from a one-column table so NodeRow is a real DataRow.
        /// </summary>
        private static cNodeType FloorDrawingNode()
        {
            DataTable t = new DataTable();
            t.Columns.Add("code");
            cNodeType node = new cNodeType();
            node.ObjectCategory = "CADPLAN";
            node.ParentCategory = "PROBLDFLOOR";
            node.NodeCode = "B1->F2";
            node.NodeName = "Plan 2";
            node.NodeRow = t.Rows.Add("B1->F2");
            return node;
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a renamed private field ends in a
        /// NullReferenceException here.
        /// </summary>
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void CadReportMarksTheRoomsOfTheDrawingsFloor()
        {
            using (Form host = new Form())
            {
                CadViewer viewer = new CadViewer(conn);
                host.Controls.Add(viewer);
                host.Show();
                // Opening makes the drawing HostApplicationServices.WorkingDatabase, which the
                // outlines below are added to.
                viewer.OpenDrawing("17", FloorDrawingNode());

                Database db = HostApplicationServices.WorkingDatabase;
                string r1 = DrawingTests.Add(db, DrawingTests.Outline(0, 0, 10, 10, true));
                string r2 = DrawingTests.Add(db, DrawingTests.Outline(10, 0, 20, 10, true));
                // Each Add returns the outline's handle, which the rooms below store as
                // cad_object_handle.
                string other = DrawingTests.Add(db, DrawingTests.Outline(20, 0, 30, 10, true));
                Run(conn, "insert into probldrom values ('B1', 'F2', '201', '" + r1 + "')");
                Run(conn, "insert into probldrom values ('B1', 'F2', '202', '" + r2 + "')");
                // A room on floor F3 whose outline is in the drawing but must not be marked.
                Run(conn, "insert into probldrom values ('B1', 'F3', '301', '" + other + "')");

                viewer.RunCadReport("ROMTYPE");

                // The renderer's highlights are private, so they are read by reflection and each
                // one's Handle property is compared.
                IEnumerable hilites = (IEnumerable)Field(Field(viewer, "_renderer"), "_hilites");
                // Sorting makes the check independent of the order the report marked them in.
                Assert.Equal(new[] { r1, r2 }, hilites.Cast<object>().Select(h => (string)h.GetType().GetProperty("Handle").GetValue(h)).OrderBy(h => h));
                // "Hus A" is building B1's name from probld, found through the node's building
                // code.
                Assert.Equal("Hus A", viewer.TitleProperties.Single(p => p.Key == "Bygning").Value);
                viewer.CloseDrawing();
                // Closing must also clear the working database.
                Assert.Null(HostApplicationServices.WorkingDatabase);
            }
        }

        /// <summary>
        /// The session user's label setting for one cadtext field, shown as "&lt;value&gt;".
        /// </summary>
        private static void Labels(string table, string field)
        {
            // This sys_context returns the upper-case session user name before '@'. That makes it
            // DRAVORIA, which matches the fsuser_code rows below.
            Run(conn, "create or replace function sys_context(ns varchar2, param varchar2) return varchar2 as begin return upper(substring_index(user(), '@', 1)); end;");
            Table("cadparuser", "fsuser_code varchar2(30), fs_hatch number, fs_bstyle number, fs_bcolor number, fs_pcolor number, fs_layer varchar2(20), fs_scale number, fs_pstyle number, fs_pwidth number, fs_alpha number",
                "'DRAVORIA', 0, 0, null, 255, 'TXT', 1, 0, 1, 255");
            // pre_text '<' and post_text '>' wrap each label value, giving the "<value>" form the
            // tests check.
            Table("cadtext", "fsuser_code varchar2(30), cadtable_name varchar2(30), cadtable_field varchar2(30), pre_text varchar2(20), post_text varchar2(20), sort_order number, show_flag number",
                "'DRAVORIA', '" + table + "', '" + field + "', '<', '>', 1, -1");
            Table("cadtablefield", "cadtable_name varchar2(30), cadtable_field varchar2(30), field_desc varchar2(50)", "'" + table + "', '" + field + "', 'Felt'");
        }

        [Fact]
        public void KeyTagLabelOfAKeyRelatedToALandShowsOnTheKeysFloor()
        {
            Labels("KEYINFO", "OBJ_TAG");
            Table("keyinfo", "objinf_id number", "1");
            Table("objinf", "objinf_id number, obj_tag varchar2(20), cad_object_handle varchar2(20), probld_code varchar2(20), probldfloor_code varchar2(20), proland_code varchar2(20)",
                "1, 'N-7', '3C', 'B1', 'F2', null", "2, 'Tomt', null, null, null, 'L1'");
            Table("objrel", "objinf_id_1 number, objinf_id_2 number", "1, 2");
            Table("proland", "proland_code varchar2(20)", "'L1'");
            // Object 1 lies on F2 with handle 3C and is related through objrel to object 2 on land
            // L1, so its one line carries L1 as proland_code.
            DataRow line = CadTextIllustrations.KEYINFO_OBJ_TAG2("B1", "F2").Rows.Cast<DataRow>().Single();
            Assert.Equal("3C", line["cad_object_handle"]);
            Assert.Equal("<N-7>", line["line_txt"]);
            Assert.Equal("L1", line["proland_code"]);
            // No object lies on F3, so that floor gives no lines.
            Assert.Empty(CadTextIllustrations.KEYINFO_OBJ_TAG2("B1", "F3").Rows);
        }

        /// <summary>
        /// The employee and organisation labels hand a query, made for each room, to the
        /// database's fs_util.post2string; a stand-in of it here gives back that query, which must
        /// find the room's row for the room's codes as they are (letters and digits).
        /// </summary>
        [Theory]
        [InlineData("FSEMP", "LAST_NAME", "Hansen")]
        [InlineData("ECOORG", "NAME", "Drift")]
        public void RoomLabelQueriesFindTheRowsOfRoomsWithAlphanumericCodes(string table, string field, string expected)
        {
            Labels(table, field);
            Table("probldrom", "probld_code varchar2(20), probldfloor_code varchar2(20), probldrom_code varchar2(20), cad_object_handle varchar2(20), delete_flag number", "'B1', 'F2', 'R2-01', '2A', null");
            Table("fsemp", "fsemp_id number, last_name varchar2(50), ecoorg_code varchar2(20)", "5, 'Hansen', 'O1'");
            Table("fsemploc", "fsemp_id number, probld_code varchar2(20), probldrom_code varchar2(20)", "5, 'B1', 'R2-01'");
            Table("ecoorg", "ecoorg_code varchar2(20), name varchar2(50)", "'O1', 'Drift'");
            Table("proorg", "ecoorg_code varchar2(20), probld_code varchar2(20), probldrom_code varchar2(20)", "'O1', 'B1', 'R2-01'");
            // Creating fs_util as a database lets fs_util.post2string resolve; it is dropped in
            // finally even when an assertion fails.
            Run(conn, "create database if not exists fs_util");
            try
            {
                // Returns its query argument unchanged, so line_txt holds the generated query
                // instead of its result.
                Run(conn, "create or replace function fs_util.post2string(q varchar2, sep varchar2) return varchar2 as begin return q; end;");
                // The method name is built from the arguments, e.g. "FSEMP" and "LAST_NAME" give
                // FSEMP_LAST_NAME, called as static with building and floor codes.
                DataTable lines = (DataTable)typeof(CadTextIllustrations).GetMethod(table + "_" + field).Invoke(null, new object[] { "B1", "F2" });
                string query = ((string)lines.Rows.Cast<DataRow>().Single()["line_txt"]).Trim('<', '>');
                // The room code R2-01 mixes letters, digits and a hyphen. The query must still
                // find one row, whose first column is the expected name.
                DataTable found = NordeNia.HelpClasses.GetDataTable(query);
                Assert.Equal("OK", NordeNia.HelpClasses.ResultMessage);
                Assert.Equal(expected, found.Rows.Cast<DataRow>().Single()[0]);
            }
            finally
            {
                Run(conn, "drop database if exists fs_util");
            }
        }

        [Fact]
        public void DeletingTheFloorDrawingRemovesItsScanAndImportAndUnlinksTheFloor()
        {
            // The form deletes the drawing of the node's floor, F2, which is drawing 17.
            using (DeleteCad form = new DeleteCad(FloorDrawingNode(), "DeleteCad"))
            {
                form.Show();
                // Drawing 17 has one cadscan row, so the form's scan count shows 1.
                Assert.Equal(1, Convert.ToInt32(((Control)Field(form, "antscan")).Text));
                ((Button)Field(form, "btndelete")).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // Only drawing 18's scan is left, drawing 17's import and fsdraw row are gone, and F2
            // no longer points at a drawing.
            Assert.Equal(1, NordeNia.HelpClasses.GetDBInt("select count(*) from cadscan"));
            Assert.Equal(0, NordeNia.HelpClasses.GetDBInt("select count(*) from cadimport"));
            Assert.Equal(0, NordeNia.HelpClasses.GetDBInt("select count(*) from fsdraw"));
            Assert.Equal(0, NordeNia.HelpClasses.GetDBInt("select count(*) from probldfloor where fm_fsdraw_id is not null"));
        }
    }
}
