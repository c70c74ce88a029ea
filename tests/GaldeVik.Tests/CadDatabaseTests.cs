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
            cActiveConn.ActiveConn = conn;
            cUserMessage.SuppressMessages = true;
            const string style = "fs_alpha number, fs_bcolor number, fs_pcolor number, fs_hatch number, fs_bstyle number, fs_pstyle number, fs_pwidth number";
            Table("fsdraw", "fsdraw_id number, drawing_name varchar2(400)", "17, '" + DrawingTests.DrawingFile() + "'");
            Table("probldfloor", "probld_code varchar2(20), probldfloor_code varchar2(20), fm_fsdraw_id number, description varchar2(100), " + style,
                "'B1', 'F2', 17, '2. etasje', 255, null, 255, 0, 0, 0, 1", "'B1', 'F3', null, '3. etasje', 255, null, 255, 0, 0, 0, 1");
            Table("probldrom", "probld_code varchar2(20), probldfloor_code varchar2(20), probldrom_code varchar2(20), cad_object_handle varchar2(20)");
            Table("pro", "pro_code varchar2(20), name varchar2(100)", "'P1', 'Kontorbygg'");
            Table("probld", "probld_code varchar2(20), pro_code varchar2(20), name varchar2(100)", "'B1', 'P1', 'Hus A'");
            Table("utstyr", "objid number, fm_fsdraw_id number, cad_object_handle varchar2(20)");
            Table("cadscan", "fsdraw_id number, cad_object_handle varchar2(20), date_run date, fsuser_code varchar2(20)", "17, '2A', null, 'TEST'", "18, '2B', null, 'TEST'");
            Table("cadimport", "fsdraw_id number, cad_object_handle varchar2(20)", "17, '2A'");
            Table("fsregistry", "fsapplication varchar2(50), fssection varchar2(50), fskey varchar2(50), fsuser_code varchar2(30), fsvalue varchar2(4000)");
            Table("cadillust", "cadillust_code varchar2(20), description varchar2(100), command varchar2(2000), textillustration varchar2(1), legendsql varchar2(2000), drawing_type varchar2(20)",
                "'ROMTYPE', 'Romtyper', 'select cad_object_handle, ''Kontor'' legend_title, 255 fs_alpha, null fs_bcolor, 255 fs_pcolor, 0 fs_hatch, 0 fs_bstyle, 0 fs_pstyle, 1 fs_pwidth from probldrom where probld_code = ''{probld_code}'' and probldfloor_code = ''{probldfloor_code}''', null, null, 'FLOOR'");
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
            {
                Run(conn, "insert into " + name + " values (" + row + ")");
            }
        }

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
                viewer.OpenDrawing("17", FloorDrawingNode());

                Database db = HostApplicationServices.WorkingDatabase;
                string r1 = DrawingTests.Add(db, DrawingTests.Outline(0, 0, 10, 10, true));
                string r2 = DrawingTests.Add(db, DrawingTests.Outline(10, 0, 20, 10, true));
                string other = DrawingTests.Add(db, DrawingTests.Outline(20, 0, 30, 10, true));
                Run(conn, "insert into probldrom values ('B1', 'F2', '201', '" + r1 + "')");
                Run(conn, "insert into probldrom values ('B1', 'F2', '202', '" + r2 + "')");
                Run(conn, "insert into probldrom values ('B1', 'F3', '301', '" + other + "')");

                viewer.RunCadReport("ROMTYPE");

                IEnumerable hilites = (IEnumerable)Field(Field(viewer, "_renderer"), "_hilites");
                Assert.Equal(new[] { r1, r2 }, hilites.Cast<object>().Select(h => (string)h.GetType().GetProperty("Handle").GetValue(h)).OrderBy(h => h));
                Assert.Equal("Hus A", viewer.TitleProperties.Single(p => p.Key == "Bygning").Value);
                viewer.CloseDrawing();
                Assert.Null(HostApplicationServices.WorkingDatabase);
            }
        }

        [Fact]
        public void DeletingTheFloorDrawingRemovesItsScanAndImportAndUnlinksTheFloor()
        {
            using (DeleteCad form = new DeleteCad(FloorDrawingNode(), "DeleteCad"))
            {
                form.Show();
                Assert.Equal(1, Convert.ToInt32(((Control)Field(form, "antscan")).Text));
                ((Button)Field(form, "btndelete")).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(1, NordeNia.HelpClasses.GetDBInt("select count(*) from cadscan"));
            Assert.Equal(0, NordeNia.HelpClasses.GetDBInt("select count(*) from cadimport"));
            Assert.Equal(0, NordeNia.HelpClasses.GetDBInt("select count(*) from fsdraw"));
            Assert.Equal(0, NordeNia.HelpClasses.GetDBInt("select count(*) from probldfloor where fm_fsdraw_id is not null"));
        }
    }
}
