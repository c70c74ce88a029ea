/*
 * Lets the user save a stored document, a document image or a variant image to a local file chosen
 * in a save dialog, and offers pickers that return the user's choice. The three save methods share
 * one pattern. The object id is normalised by ToObjectIdLiteral, the database is queried for a
 * file or image id, a SaveFileDialog is prefilled with the stored file name, and the copy is
 * written only on OK. Errors are shown to the user rather than passed on. ShowLOV dispatches on a
 * type code to object pickers, file or folder dialogs, or a generic cLOV list. Each of these
 * returns an ArrayList of cNodeType, or null on cancel.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Globalization;

using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTUserMessage;

namespace SeldaNex
{
    public class cWinFunctions
    {
        /// <summary>
        /// Save a revision of a document or a document, depending on whether there is a document revision in the database.
        /// If there is not, search for the document in t110dok_dokument based on the objectid of the row in the database.
        /// </summary>
        public static void SaveDocument(cDBConn conn, string s_obj)
        {
            // Holds the status string from the connection calls; any value other than "OK" is
            // turned into a cDBException.
            string sError = "OK";
            try
            {
                string sObjId = ToObjectIdLiteral(s_obj);
                System.Data.DataSet ds = new System.Data.DataSet();
                // The subquery finds the highest rev among this object's rows with status 'O', and
                // the outer query returns the doc_id and file name for that rev.
                sError = conn.GetDataSet(ref ds, "t250dok_revisjon", "select doc_id, dok_filnavn from t250dok_revisjon where dok_objectid = " 
                    + sObjId + " and rev in (select max(rev) from t250dok_revisjon where dok_objectid = " 
                    + sObjId + " and status in ('O'))");
                if (sError != "OK") { throw new cDBException(sError); }

                // The table may be missing entirely or present with no rows, so both cases are
                // checked before falling back to the base document table.
                if ((ds.Tables.Count == 0) || (ds.Tables[0].Rows.Count == 0))
                {   // no document revision exists
                    // Clearing the empty revision result makes Tables[0] in the check below refer
                    // to the fallback query's result.
                    ds.Tables.Clear();
                    sError = conn.GetDataSet(ref ds, "t110dok_dokument", "select doc_id, dok_filnavn from t110dok_dokument where objectid = " + sObjId);
                    if (sError != "OK") { throw new cDBException(sError); }
                }

                // If neither table yields a row, the method ends quietly without showing a dialog.
                if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                {
                    string sFile = ds.Tables[0].Rows[0]["dok_filnavn"].ToString();
                    int iDocId = cFunctions.ObjectIdToInt(ds.Tables[0].Rows[0]["doc_id"].ToString());
                    try
                    {
                        // The stored name may include a directory, and only the bare file name is
                        // used to prefill the dialog. If the name cannot be parsed as a path, the
                        // raw stored value is kept.
                        sFile = Path.GetFileName(sFile);
                    }
                    catch { }
                    SaveFileDialog dlgOpen = new SaveFileDialog();
                    dlgOpen.FileName = sFile;
                    if (dlgOpen.ShowDialog() == DialogResult.OK)
                    {
                        sFile = dlgOpen.FileName;
                        // sFile is passed by ref, so the call may replace the chosen path.
                        cDBDoc.SaveFileToDisk(conn, iDocId, ref sFile, "DOCUMENTS");
                    }
                }
            }
            catch (JTDBConn.cDBException oEx)
            {
                // A database error shows its JTMessage. Any other exception, including a parse
                // failure in ToObjectIdLiteral, falls to the general handler below and shows its
                // Message.
                cUserMessage.ShowMessage(oEx.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message );
            }
        }

        public static void SaveImage(cDBConn conn, string s_obj)
        {
            string sError = "OK";
            try
            {
                string sObjId = ToObjectIdLiteral(s_obj);
                System.Data.DataSet ds = new System.Data.DataSet();
                sError = conn.GetDataSet(ref ds, "t110dok_dokument", " select image_id from t110dok_dokument where objectid = " + sObjId);
                if (sError != "OK") { throw new cDBException(sError); }
                // Only exactly one matching document row continues; zero or several rows end the
                // method without any message.
                if (ds.Tables["t110dok_dokument"].Rows.Count == 1)
                {
                    string sImageId = ds.Tables["t110dok_dokument"].Rows[0]["image_id"].ToString();
                    // The image key column name comes from cStartData.ImageFieldName, and it is
                    // compared with the image_id read in the previous query.
                    sError = conn.GetDataSet(ref ds, "image_org", " select filename from image_org where "
                        + cStartData.ImageFieldName + " = " + sImageId);
                    if (sError != "OK") { throw new cDBException(sError); }
                    string sFile = "";
                    // When no image_org row exists, sFile stays empty and the dialog opens without
                    // a suggested name.
                    if (ds.Tables["image_org"].Rows.Count == 1)
                    {
                        sFile = ds.Tables["image_org"].Rows[0]["filename"].ToString();
                    }
                    SaveFileDialog dlgOpen = new SaveFileDialog();
                    dlgOpen.FileName = sFile;
                    // Because of DefaultExt, a name typed without an extension is saved with
                    // ".jpg" added.
                    dlgOpen.DefaultExt = "jpg"; 
                    // The filter has six pairs: one combined image entry, then one each for bmp,
                    // gif, jpeg, png and tiff. The combined entry is listed first and so is the
                    // default.
                    dlgOpen.Filter =
                        "Alle filer (*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|Windows-punktgrafikk (*.bmp)|*.bmp|Graphics Interchange Format (*.gif)|*.gif|JPEG-format (*.jpg;*.jpeg)|*.jpg;*.jpeg|Portable Network Graphics (*.png)|*.png|Tag Image File (*.tif;*.tiff)|*.tif;*.tiff";
                    if (dlgOpen.ShowDialog() == DialogResult.OK)
                    {
                        cImages.GetImageFromDB(conn, sImageId);
                        sFile = dlgOpen.FileName;
                        // sFile is passed by ref after being set to the user's chosen path.
                        cImages.SaveImageToFile(conn, sImageId, ref sFile);
                    }
                }
            }
            catch (JTDBConn.cDBException oEx)
            {
                cUserMessage.ShowMessage(oEx.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as SaveImage, but the image_id is read from doc_variant, and the dialog has no
        /// filter or default extension.
        /// </summary>
        public static void SaveImageVar(cDBConn conn, string s_obj)
        {
            string sError = "OK";
            try
            {
                string sObjId = ToObjectIdLiteral(s_obj);
                System.Data.DataSet ds = new System.Data.DataSet();
                sError = conn.GetDataSet(ref ds, "doc_variant", " select image_id from doc_variant where objectid = " + sObjId);
                if (sError != "OK") { throw new cDBException(sError); }
                // As in SaveImage, continues only when exactly one variant row matches.
                if (ds.Tables["doc_variant"].Rows.Count == 1)
                {
                    string sImageId = ds.Tables["doc_variant"].Rows[0]["image_id"].ToString();
                    sError = conn.GetDataSet(ref ds, "image_org", " select filename from image_org where "
                        + cStartData.ImageFieldName + " = " + sImageId);
                    if (sError != "OK") { throw new cDBException(sError); }
                    string sFile = "";
                    if (ds.Tables["image_org"].Rows.Count == 1)
                    {
                        sFile = ds.Tables["image_org"].Rows[0]["filename"].ToString();
                    }
                    SaveFileDialog dlgOpen = new SaveFileDialog();
                    dlgOpen.FileName = sFile;
                    if (dlgOpen.ShowDialog() == DialogResult.OK)
                    {
                        cImages.GetImageFromDB(conn, sImageId);
                        sFile = dlgOpen.FileName;
                        cImages.SaveImageToFile(conn, sImageId, ref sFile);
                    }
                }
            }
            catch (JTDBConn.cDBException oEx)
            {
                cUserMessage.ShowMessage(oEx.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Parses the id as a 64-bit integer with invariant culture and writes it back out, so only
        /// an optional minus sign and digits reach the SQL text. For example, " 0042" becomes "42".
        /// Text that is not numeric throws FormatException, and a value beyond the long range
        /// throws OverflowException.
        /// </summary>
        private static string ToObjectIdLiteral(string s_obj)
        {
            long lObjId = long.Parse(s_obj, NumberStyles.Integer, CultureInfo.InvariantCulture);
            return lObjId.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The three short overloads pass null for the remaining strings, false for multiselect,
        /// and leave s_startobject at its default of null.
        /// </summary>
        public static ArrayList ShowLOV(cDBConn conn, string sSQL)
        {
            return ShowLOV(conn, sSQL, null, null, null, false);
        }

        public static ArrayList ShowLOV(cDBConn conn, string sSQL, string sLOVType)
        {
            return ShowLOV(conn, sSQL, sLOVType, null, null, false);
        }

        public static ArrayList ShowLOV(cDBConn conn, string sSQL, string sLOVType, string s_table)
        {
            return ShowLOV(conn, sSQL, sLOVType, s_table, null, false);
        }

        /// <summary>
        /// Dispatches on sLOVType: the object pickers and file/folder dialogs ignore sSQL, s_table,
        /// s_topelement, b_multiselect and s_startobject (the object the picker opens at), which
        /// are used only by the generic cLOV branch at the end. Every branch returns null when the
        /// user cancels.
        /// </summary>
        public static ArrayList ShowLOV(cDBConn conn, string sSQL, string sLOVType, string s_table, string s_topelement, bool b_multiselect, string s_startobject = null)
        {
            // The two object pickers differ only in the code passed to cJTObjectLOV. The using
            // block disposes the dialog on both the OK and the cancel path.
            if (sLOVType == "JOBTOBJ")
            {
                using (cJTObjectLOV lov = new cJTObjectLOV(conn, "130" ))
                {
                    lov.ShowDialog();
                    if (lov.DialogResult == DialogResult.OK)
                    {
                        return lov.SelectedNodes;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (sLOVType == "JSOBJ")
            {
                using (cJTObjectLOV lov = new cJTObjectLOV(conn, "138"))
                {
                    lov.ShowDialog();
                    if (lov.DialogResult == DialogResult.OK)
                    {
                        return lov.SelectedNodes;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (sLOVType == "RESDELLOV")
            {
                // The caption is looked up with sLOVType as the message key. The picker is
                // disposed by hand in each branch after SelectedNodes has been read.
                cJTObjectLOV lov = new cJTObjectLOV(conn, "133", "RESDELLOV", "ALL");
                lov.Text = cJTApplicationText.GetUserMessage(sLOVType);
                lov.ShowDialog();
                if (lov.DialogResult == DialogResult.OK)
                {
                    ArrayList nodes = lov.SelectedNodes;
                    lov.Dispose();
                    lov = null;
                    return nodes;

                }
                else
                {
                    lov.Dispose();
                    lov = null;
                    return null;

                }
            }
            else if (sLOVType == "TOOLLOV")
            {
                // Each selected tool is checked before the selection is returned.
                cJTObjectLOV lov = new cJTObjectLOV(conn, "134", "TOOLLOV", "ALL");
                lov.Text = cJTApplicationText.GetUserMessage(sLOVType);
                lov.ShowDialog();
                if (lov.DialogResult == DialogResult.OK)
                {
                    ArrayList nodes = lov.SelectedNodes;
                    lov.Dispose();
                    lov = null;
                    foreach (cNodeType node in nodes)
                    {
                        string descr = "";
                        // Looks up the name of a tool with status 'K' whose sverk_k equals the
                        // node code. Single quotes in the code are doubled so they stay inside the
                        // SQL literal.
                        conn.GetText("select navn from t51spesial_verktoy where status = 'K' and sverk_k='"
                            + node.NodeCode.ToString().Replace("'", "''") + "'", ref descr);
                        // Any lookup result other than "NOTVALID" is shown in a yes/no question.
                        if (descr != "NOTVALID")
                        {
                            // One "No" rejects the whole selection. For example, with three nodes
                            // where the second matches and the user answers No, null is returned
                            // and the third node is never checked.
                            if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ADDDISCARDED", descr),
                                cStartData.JTAppMainName) == "No")
                            {
                                return null;
                            }
                        }
                    }
                    // Reached when every match was confirmed or none matched; all selected nodes
                    // are returned, the confirmed ones included.
                    return nodes;
                }
                else
                {
                    lov.Dispose();
                    lov = null;
                    return null;

                }
            }
            else if (sLOVType == "BROWSE")
            {
                OpenFileDialog dlgOpen = new OpenFileDialog();
                dlgOpen.Multiselect = false;

                if (dlgOpen.ShowDialog() == DialogResult.OK)
                {
                    // Multiselect is off, so FileNames holds exactly the one chosen path.
                    string sFile = dlgOpen.FileNames[0];
                    // The full path is wrapped as the NodeCode of a single cNodeType, so callers
                    // can read the result the same way as a list selection.
                    cNodeType node = new cNodeType();
                    node.NodeCode = sFile;
                    return new ArrayList(new cNodeType[] { node });
                }
                else
                {
                    return null;
                }
            }
            else if (sLOVType == "BROWSEDIR")
            {
                FolderBrowserDialog dlgOpenDir = new FolderBrowserDialog();
                if (dlgOpenDir.ShowDialog() == DialogResult.OK)
                {
                    // The folder path is returned in the same one-element node list shape as the
                    // file branches.
                    string sFile = dlgOpenDir.SelectedPath;
                    cNodeType node = new cNodeType();
                    node.NodeCode = sFile;
                    return new ArrayList(new cNodeType[] { node });
                }
                else
                {
                    return null;
                }
            }
            else if (sLOVType == "OPENDI_IMP")
            {    // Excel file
                OpenFileDialog dlgOpen = new OpenFileDialog();
                // Both filter entries match only *.xls.
                dlgOpen.Filter =
                        "Alle filer (*.xls)|*.xls|Microsoft Excel (*.xls)|*.xls";
                dlgOpen.Multiselect = false;

                if (dlgOpen.ShowDialog() == DialogResult.OK)
                {
                    string sFile = dlgOpen.FileNames[0];
                    cNodeType node = new cNodeType();
                    node.NodeCode = sFile;
                    return new ArrayList(new cNodeType[] { node });
                }
                else
                {
                    return null;
                }
            }
            else if (sLOVType == "OPENDI_IMG")
            {    // image file
                OpenFileDialog dlgOpen = new OpenFileDialog();
                // Uses the same six-entry image filter as SaveImage.
                dlgOpen.Filter =
                        "Alle filer (*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|Windows-punktgrafikk (*.bmp)|*.bmp|Graphics Interchange Format (*.gif)|*.gif|JPEG-format (*.jpg;*.jpeg)|*.jpg;*.jpeg|Portable Network Graphics (*.png)|*.png|Tag Image File (*.tif;*.tiff)|*.tif;*.tiff";
                dlgOpen.Multiselect = false;

                if (dlgOpen.ShowDialog() == DialogResult.OK)
                {
                    string sFile = dlgOpen.FileNames[0];
                    cNodeType node = new cNodeType();
                    node.NodeCode = sFile;
                    return new ArrayList(new cNodeType[] { node });
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Every type code not handled above reaches this branch, which is the only one
                // that uses the SQL, table, top element, multiselect flag and start object.
                cLOV newLOV = new cLOV(conn, sSQL, sLOVType, s_table, s_topelement, b_multiselect, null, s_startobject);
                if (newLOV.ShowDialog() == DialogResult.OK)
                {
                    // ChosenNodes is read before Close and Dispose so the selection survives the
                    // form being released.
                    ArrayList nodes = newLOV.ChosenNodes;
                    newLOV.Close();
                    newLOV.Dispose();
                    return nodes;
                }
                else
                {
                    newLOV.Close();
                    newLOV.Dispose();
                    return null;

                }
            }
        }

        /// <summary>
        /// Shows a calendar. Returns the picked date.
        /// </summary>
        public static DateTime GetDate()
        {
            // Cancelling also returns a value, DateTime.Today, so a caller cannot tell a cancel
            // from picking today's date.
            cPickDate picker = new cPickDate();
            if (picker.ShowDialog() == DialogResult.OK)
            {
                // The chosen date is copied out before the picker is closed and disposed.
                DateTime d = picker.Datechosen;
                picker.Close();
                picker.Dispose();
                return d;
            }
            else
            {
                picker.Close();
                picker.Dispose();
                return DateTime.Today;
            }
        }
    }
}
