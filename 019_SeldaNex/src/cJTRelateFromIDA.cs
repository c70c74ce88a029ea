/*
 * Relates an external IDA object, through a document record, to the nodes a user picks in an
 * object list. When the list dialog is confirmed, the handler reuses the document already
 * registered for that IDA object or creates a new one. It then adds a relation for each selected
 * node and saves. Title, type and date are optional and fill the new document only when given.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTUserMessage;

namespace SeldaNex
{
    public class cJTRelateFromIDA : cJTObjectLOV
    {
        private string s_idatittel = "";
        private string s_idadoctype = "";
        private string s_idadocdate = "";
        private string s_idaobj = "";

        public cJTRelateFromIDA(
            cDBConn conn, 
            string s_io, 
            string s_title,
            string s_type,
            string s_date)
            : base(conn, "130")
        {
            s_idaobj = s_io;
            s_idatittel = s_title;
            s_idadoctype = s_type;
            s_idadocdate = s_date;
            this.jtdialogok += new EventHandler(cJTRelateFromIDA_jtdialogok);
        }

        /// <summary>
        /// Leaves title, type and date empty, so a new document gets none of them.
        /// </summary>
        public cJTRelateFromIDA(
            cDBConn conn, 
            string s_io)
            : base(conn, "130")
        {
            s_idaobj = s_io;
            this.jtdialogok += new EventHandler(cJTRelateFromIDA_jtdialogok);
        }

        void cJTRelateFromIDA_jtdialogok(object sender, EventArgs e)
        {
            // Check if exists
            string s_doc_id = cDocument.CheckExistingExternalDocument(ag, s_idaobj);

            cDocument jdok;
            // "0" from the lookup means no document exists yet for this IDA object.
            if (s_doc_id != "0")
            {
                // Existing relation
                jdok = new cDocument(ag);
                jdok.GetData(s_doc_id);
            }
            else
            {
                jdok = new cDocument(ag);
                jdok.NewObject("0", "D", null);
                // For IDA object 4711, the new document gets dok_ref "IDA-4711", revision 0 and
                // ekstern_ref "4711".
                jdok.DSObject.Tables["t110dok_dokument"].Rows[0]["dok_ref"] = "IDA-" + s_idaobj;
                jdok.DSObject.Tables["t110dok_dokument"].Rows[0]["rev"] = "0";
                jdok.DSObject.Tables["t110dok_dokument"].Rows[0]["ekstern_ref"] = s_idaobj;
                jdok.DSObject.Tables["t110dok_dokument"].Rows[0]["dok_type"] = "IDA_REF";
                jdok.DSObject.Tables["t110dok_dokument"].Rows[0]["deling"] = "S";
                jdok.DSObject.Tables["t110dok_dokument"].Rows[0]["reg_som"] = "Dokument";

                if (s_idatittel != null && s_idatittel.Trim() != String.Empty)
                {
                    jdok.DSObject.Tables["t110dok_dokument"].Rows[0]["dok_tittel"] = s_idatittel;
                }
                if (s_idadoctype != null && s_idadoctype.Trim() != String.Empty)
                {
                    jdok.DSObject.Tables["t110dok_dokument"].Rows[0]["meta2"] = s_idadoctype;
                }
                if (s_idadocdate != null && s_idadocdate.Trim() != String.Empty)
                {
                    jdok.DSObject.Tables["t110dok_dokument"].Rows[0]["dok_dato"] = s_idadocdate;
                }
            }

            // Save runs only when at least one node is selected, so with no selection a new
            // document is not saved; the dialog closes either way.
            if (SelectedNodes != null && SelectedNodes.Count > 0)
            {
                for (int i = 0; i < SelectedNodes.Count; i++)
                {
                    jdok.NewObjectRelation(((cNodeType)SelectedNodes[i]).NodeCode, ((cNodeType)SelectedNodes[i]).ObjectCategory, "IDA");
                }
                jdok.Save();
            }

            this.Close();

        }
    }

}
