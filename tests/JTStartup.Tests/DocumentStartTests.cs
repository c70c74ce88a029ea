/*
 * Exercises the document and image start types end to end against the installed database. Each
 * test adds the rows it needs through cDBConn and cDBQuery, then starts the application with
 * InstalledDatabase.Start and its key=value arguments. It then checks the returned window, the
 * messages InstalledDatabase collects, or the rows and files written afterwards. StartWithFile
 * supplies a chosen path for the save starts, and Shown makes a returned window visible before its
 * controls are read. A start that opens nothing returns null, so null is asserted for starts that
 * only write a file or report a message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The document and image start types: a file chosen in the file dialog stored as the object's
    /// blob (JTSaveDocument, JTSaveImage), the stored file and its properties shown again
    /// (JTShowDocument, JTShowImage, JTShow...Properties), and the look-ups of documents kept
    /// elsewhere (JTIDAOppslag: the IDA archive, JTOppslag: SharePoint). Ids 600000-699999.
    /// </summary>
    public class DocumentStartTests
    {
        /// <summary>
        /// Each read creates and returns a new directory under the temp path, named with a
        /// 32-hex-digit Guid, so two reads never give the same folder; a test reads it once and
        /// builds its file path from it.
        /// </summary>
        private static string Folder
        {
            get
            {
                string s = Path.Combine(Path.GetTempPath(), "jtstartup-tests", "h18c-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(s);
                return s;
            }
        }

        private static Form StartWithFile(string s_path, params string[] args)
        {
            // The Windows Forms timer from PickFile is kept only while Start runs and is disposed
            // as soon as Start returns, so it cannot act on a later start in the same test.
            using (Timer t = InstalledDatabase.PickFile(s_path))
                return InstalledDatabase.Start(args);
        }

        /// <summary>The window as the user sees it: shown, so that its fields show their values.</summary>
        private static Form Shown(Form frm)
        {
            // Checking the type first makes the collected messages the failure text when the start
            // failed or opened another kind of window.
            Assert.True(frm is SeldaNex.cObjectWindow, string.Join(" | ", InstalledDatabase.Messages));
            frm.Show();
            // Pumps the queued window messages so the load and paint handlers run before the
            // caller reads the controls.
            Application.DoEvents();
            return frm;
        }

        private static string Message(string s_code)
        {
            return cJTApplicationText.GetUserMessage(s_code);
        }

        private static void AssertShown(string s_text)
        {
            // Matches a substring of any collected message, so a message wrapped in more text
            // still counts; the failure text lists every message.
            Assert.True(InstalledDatabase.Messages.Any(m => m.Contains(s_text)), s_text + " not in: " + string.Join(" | ", InstalledDatabase.Messages));
        }

        /// <summary>A stored file: a row of DOCUMENTS or IMAGE_ORG.</summary>
        private static void AddFile(cDBConn conn, string s_table, int i_id, byte[] data, string s_format, string s_filename)
        {
            // Only the documents table gets the document key column; any other table, such as
            // image_org, gets the image column.
            string s_key = s_table == "documents" ? "document" : "image";
            conn.NewInsertCommand("insert into " + s_table + " (" + s_key + ", data, format, filename) values (?, ?, ?, ?)");
            conn.NewParameterValue("Insert", s_key, "int", 0, i_id);
            // The blob parameter's size is the data length, for example 3 for the three-byte file
            // of the properties test.
            conn.NewParameterValue("Insert", "data", "blob", data.Length, data);
            conn.NewParameterValue("Insert", "format", "varchar2", 255, s_format);
            conn.NewParameterValue("Insert", "filename", "varchar2", 500, s_filename);
            int i_rows = 0;
            // ExecuteInsertSQL reports success as the string OK; the row count it returns by ref
            // is not checked.
            Assert.Equal("OK", conn.ExecuteInsertSQL(ref i_rows));
        }

        /// <summary>A document (t110dok_dokument, its revision and the file in DOCUMENTS) added as rows.</summary>
        private static void AddDocument(cDBConn conn, int i_objectid, string s_file, byte[] data)
        {
            // The file row's key is the object id, and doc_id below is set to the same id, so
            // joining d.doc_id to DOCUMENTS.document finds this file.
            AddFile(conn, "documents", i_objectid, data, "TXT", s_file);
            Assert.Equal("OK", cDBQuery.Execute(conn, "insert into t110dok_dokument (objectid, dok_ref, rev, dok_filnavn, reg_som, doc_id, image_id) values (?, ?, ?, ?, ?, ?, ?)", i_objectid, i_objectid.ToString(), "0", s_file, "Dokument", i_objectid, 0));
            // The revision row points back to the document through dok_objectid and to the same
            // file through doc_id.
            Assert.Equal("OK", cDBQuery.Execute(conn, "insert into t250dok_revisjon (dok_objectid, rev, dok_filnavn, doc_id, status) values (?, ?, ?, ?, ?)", i_objectid, 0, s_file, i_objectid, "K"));
        }

        private static byte[] Png(int i_width, int i_height)
        {
            using (Bitmap bmp = new Bitmap(i_width, i_height))
            using (MemoryStream ms = new MemoryStream())
            {
                // The Graphics is disposed before Save, so the red fill is complete in the bitmap
                // that gets encoded.
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.Red);
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                // ToArray copies the stream's bytes, so the array stays valid after the stream and
                // bitmap are disposed.
                return ms.ToArray();
            }
        }

        [Fact]
        public void SaveDocumentStoresTheChosenFileInTheDatabase()
        {
            string s_file = Path.Combine(Folder, "notat.txt");
            File.WriteAllText(s_file, "Referat fra befaring " + Guid.NewGuid());
            // With objectid=-1 this start yields a window; the file path is unique to this run, so
            // the query below can find the saved rows by the path alone.
            Form frm = StartWithFile(s_file, "JTAppType=JTSaveDocument", "objectid=-1");
            Assert.True(frm is SeldaNex.cObjectWindow, string.Join(" | ", InstalledDatabase.Messages));
            frm.Dispose();
            using (cDBConn conn = InstalledDatabase.Connect())
            {
                // Joins document, revision and file through the saved path; Assert.Single then
                // shows the save wrote exactly one matching combination.
                DataTable dt = cDBQuery.Select(conn, "select d.reg_som, d.metatype, r.rev, x.data, x.format from t110dok_dokument d, t250dok_revisjon r, documents x where d.dok_filnavn = ? and r.dok_objectid = d.objectid and x.document = d.doc_id", s_file);
                Assert.Single(dt.Rows);
                Assert.Equal("Dokument", dt.Rows[0]["reg_som"]);
                Assert.Equal("DOCUMENT", dt.Rows[0]["metatype"]);
                Assert.Equal("TXT", dt.Rows[0]["format"]);
                // The blob equals the file on disk byte for byte, so it is stored unchanged.
                Assert.Equal(File.ReadAllBytes(s_file), (byte[])dt.Rows[0]["data"]);
            }
        }

        [Fact]
        public void SaveImageStoresTheImageAndItsThumbnail()
        {
            string s_file = Path.Combine(Folder, "bilde.png");
            File.WriteAllBytes(s_file, Png(64, 48));
            Form frm = StartWithFile(s_file, "JTAppType=JTSaveImage", "objectid=-1");
            Assert.True(frm is SeldaNex.cObjectWindow, string.Join(" | ", InstalledDatabase.Messages));
            frm.Dispose();
            using (cDBConn conn = InstalledDatabase.Connect())
            {
                // Both the original and the thumbnail are reached through the document's image_id.
                DataTable dt = cDBQuery.Select(conn, "select d.reg_som, d.metatype, o.data, t.data thb from t110dok_dokument d, image_org o, image_thb t where d.dok_filnavn = ? and o.image = d.image_id and t.image = d.image_id", s_file);
                Assert.Single(dt.Rows);
                Assert.Equal("BILDE", dt.Rows[0]["reg_som"]);
                Assert.Equal("FDV", dt.Rows[0]["metatype"]);
                Assert.Equal(File.ReadAllBytes(s_file), (byte[])dt.Rows[0]["data"]);
                // The 64x48 source gives a 100x75 thumbnail: both sides are scaled by 100/64 =
                // 1.5625, and 48 x 1.5625 = 75, so the 4:3 shape is kept.
                using (Image thb = Image.FromStream(new MemoryStream((byte[])dt.Rows[0]["thb"])))
                    Assert.Equal(new Size(100, 75), thb.Size);
            }
        }

        [Fact]
        public void SaveStartsReportAMissingOrSavedObjectid()
        {
            // With no objectid the start returns no window and reports ERRORFILE; with
            // objectid=600000, an image start reports ERRORFILE2 and a document start reports
            // ERRORFILE.
            Assert.Null(InstalledDatabase.Start("JTAppType=JTSaveImage"));
            AssertShown(Message("ERRORFILE"));
            Assert.Null(InstalledDatabase.Start("JTAppType=JTSaveImage", "objectid=600000"));
            AssertShown(Message("ERRORFILE2"));
            Assert.Null(InstalledDatabase.Start("JTAppType=JTSaveDocument", "objectid=600000"));
            AssertShown(Message("ERRORFILE"));
        }

        [Fact]
        public void ShowDocumentWritesTheStoredFile()
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes("Lagret innhold 600010");
            using (cDBConn conn = InstalledDatabase.Connect())
                AddDocument(conn, 600010, "/arkiv/h18c/vedlegg600010.txt", data);
            // This start writes the blob to disk and opens no window; the file lands in JTTempPath
            // under the last segment of the stored path, here vedlegg600010.txt.
            Assert.Null(InstalledDatabase.Start("JTAppType=JTShowDocument", "objectid=600010"));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(cStartData.JTTempPath, "vedlegg600010.txt")));

            // Object 600011 has no rows, so the start reports DOCNOTFOUNDINDB; its return value is
            // not checked.
            InstalledDatabase.Start("JTAppType=JTShowDocument", "objectid=600011");
            AssertShown(Message("DOCNOTFOUNDINDB"));
        }

        [Fact]
        public void ShowDocumentPropertiesShowsTheDocumentsFields()
        {
            using (cDBConn conn = InstalledDatabase.Connect())
                AddDocument(conn, 600020, "/arkiv/h18c/tegning600020.txt", new byte[] { 1, 2, 3 });
            Form frm = Shown(InstalledDatabase.Start("JTAppType=JTShowDocumentProperties", "objectid=600020"));
            // InstalledDatabase.All walks the window's controls, and one of them must show the
            // stored path exactly.
            Assert.Contains(InstalledDatabase.All(frm), c => c.Text == "/arkiv/h18c/tegning600020.txt");
            frm.Dispose();

            // No document 600021 exists, so no properties window opens.
            Assert.Null(InstalledDatabase.Start("JTAppType=JTShowDocumentProperties", "objectid=600021"));
        }

        [Fact]
        public void ShowImageAndItsPropertiesShowTheStoredImage()
        {
            using (cDBConn conn = InstalledDatabase.Connect())
            {
                AddFile(conn, "image_org", 600030, Png(40, 30), "PNG", "kum600030.png");
                // A doc_id of 0 and an image_id of 600030 make this an image entry whose original
                // is the IMAGE_ORG row added just above.
                Assert.Equal("OK", cDBQuery.Execute(conn, "insert into t110dok_dokument (objectid, dok_ref, rev, dok_filnavn, reg_som, doc_id, image_id, metatype) values (?, ?, ?, ?, ?, ?, ?, ?)", 600030, "600030", "0", "/bilder/kum600030.png", "BILDE", 0, 600030, "FDV"));
            }
            Form frm = InstalledDatabase.Start("JTAppType=JTShowImage", "objectid=600030");
            Assert.True(frm is SeldaNex.cShowPicture, string.Join(" | ", InstalledDatabase.Messages));
            // The picture box holds the stored image at its own 40x30 size.
            Assert.Contains(InstalledDatabase.All(frm).OfType<PictureBox>(), p => p.Image != null && p.Image.Size == new Size(40, 30));
            frm.Dispose();

            frm = Shown(InstalledDatabase.Start("JTAppType=JTShowImageProperties", "objectid=600030"));
            Assert.Contains(InstalledDatabase.All(frm), c => c.Text == "/bilder/kum600030.png");
            frm.Dispose();
        }

        [Fact]
        public void IDALookupOpensTheDocumentTakenFromTheArchive()
        {
            bkk.ida.client.ClientImpl archive = (bkk.ida.client.ClientImpl)bkk.ida.client.ClientImpl.Instance;
            // LeggTil adds a document with id 600040 to the archive client's instance, which the
            // lookup and the search below query.
            archive.LeggTil(new bkk.ida.client.dokumenter { dokumentId = 600040, tittel = "Tilstandsrapport bru 600040", dokumentDato = new DateTime(2026, 3, 1) });
            // Before the archive document is taken into the database, the lookup opens nothing.
            Assert.Null(InstalledDatabase.Start("JTAppType=JTIDAOppslag", "IDAObjid=600040"));
            using (cDBConn conn = InstalledDatabase.Connect())
            {
                cIDAData ida = new cIDAData(conn, true);
                // Searches by the id text alone, leaving the other two arguments empty.
                List<cJTIDADocument> found = ida.PerformSearch("600040", "", "");
                Assert.Single(found);
                // The assert treats a returned 0 as failure; success creates the document object
                // that the second lookup then finds.
                Assert.True(ida.CreateOneJTDocObject(found[0]) != "0", string.Join(" | ", InstalledDatabase.Messages));
            }

            // The same start now opens a window that shows the archive title.
            Form frm = Shown(InstalledDatabase.Start("JTAppType=JTIDAOppslag", "IDAObjid=600040"));
            Assert.Contains(InstalledDatabase.All(frm), c => c.Text == "Tilstandsrapport bru 600040");
            frm.Dispose();

            // An id the archive does not hold and a start with no IDAObjid both return no window.
            Assert.Null(InstalledDatabase.Start("JTAppType=JTIDAOppslag", "IDAObjid=600041"));
            Assert.Null(InstalledDatabase.Start("JTAppType=JTIDAOppslag"));
        }

        [Fact]
        public void SharePointLookupListsTheDocumentsLinkedToThePath()
        {
            using (cDBConn conn = InstalledDatabase.Connect())
            {
                // Adds two rows, 600050 and 600051, both linked to the same external reference, so
                // the list below must show 2.
                for (int i = 600050; i < 600052; i++)
                    Assert.Equal("OK", cDBQuery.Execute(conn, "insert into t110dok_dokument (objectid, dok_ref, rev, dok_tittel, reg_som, ekstern_ref) values (?, ?, ?, ?, ?, ?)", i, i.ToString(), "0", "Kontrakt " + i, "Dokument", "https://intranett/sites/h18c/kontrakt.docx"));
            }
            Form frm = InstalledDatabase.Start("JTAppType=JTOppslag", "jtdokpath=https://intranett/sites/h18c/kontrakt.docx");
            Assert.IsType<cJTLinkToSharePoint>(frm);
            Assert.Equal(2, InstalledDatabase.All(frm).OfType<SeldaNex.cJTListGrid>().Single().RowsCount);
            frm.Dispose();

            // Without jtdokpath the window still opens, with an empty list.
            frm = InstalledDatabase.Start("JTAppType=JTOppslag");
            Assert.Equal(0, InstalledDatabase.All(frm).OfType<SeldaNex.cJTListGrid>().Single().RowsCount);
            frm.Dispose();
        }
    }
}
