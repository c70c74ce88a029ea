/*
 * Registers a feedback entry for an object by showing the static AOSFEEDBACK form and, if the user
 * confirms, inserting one row into T275AOS_ENDRINGSBEHOV. RegAOSFeedBack builds the form and wires
 * its OK and Cancel buttons to handlers that set the form's DialogResult through the shared
 * obj_form field. It also pre-fills the responsible person, then reads the note and the
 * responsible person after the modal dialog closes. It returns "Cancel" when the user cancels or
 * an error is shown, otherwise "OK".
 */
using System;
using System.Windows.Forms;
using NordeNia;
using WELDEBEX;
using SeldaNex;
using JTDBConn;
using JTUserMessage;
using DevExpress.XtraEditors;

namespace SeldaNex
{
    class cJTRegAOSFeedBack
    {
        /// <summary>
        /// Connection used for the form, the responsible-person lookup, the id sequence, the insert
        /// and the commit.
        /// </summary>
        private cDBConn formactiveconn;
        /// <summary>
        /// Kept as a field because the button handlers must reach the form to close it.
        /// </summary>
        cObjectWindow obj_form;
        
        public cJTRegAOSFeedBack(cDBConn conn)
        {
            formactiveconn = conn;
        }

        public string RegAOSFeedBack(string js_objectid)
        {
            string s_return = "OK";
            string s_dbreturn = "OK";
            int i_objectid = 0;
            
            try
            {
                // The target object id is not passed to the form; it is used only for the
                // responsible-person lookup and the insert.
                obj_form = new cObjectWindow(formactiveconn, "0", "STATIC", "AOSFEEDBACK", "New");
                if (obj_form != null)
                {
                    obj_form.Height = 420;
                    try
                    {
                        // A non-numeric id shows the conversion error and marks the result
                        // "Cancel".
                        i_objectid = Convert.ToInt32(js_objectid);
                    }
                    catch (Exception exc)
                    {
                        cUserMessage.ShowMessage(exc.Message);
                        s_return = "Cancel";
                    }
                    // Controls are looked up by name and cast. A missing control gives null and
                    // its step is skipped, while a control of another type fails the cast and
                    // lands in the general catch.
                    cJTButton btn = (cJTButton)((cStaticForm)obj_form.ObjectForm).GetControl("OKBTN");
                    cJTButton btn2 = (cJTButton)((cStaticForm)obj_form.ObjectForm).GetControl("CANCELBTN");
                    DevExpress.XtraEditors.MemoEdit mem = (DevExpress.XtraEditors.MemoEdit)((cStaticForm)obj_form.ObjectForm).GetControl("MERKNAD");
                    cJTMRUEdit jtmru = (cJTMRUEdit)((cStaticForm)obj_form.ObjectForm).GetControl("ANSVARLIG");

                    if (btn != null)
                    {
                        btn.Click += new EventHandler(btn_Click);
                    }

                    if (btn2 != null)
                    {
                        btn2.Click += new EventHandler(btn2_Click);
                    }

                    if (jtmru != null)
                    {
                         // Pre-fills the responsible person for the given object id.
                         jtmru.EditValue = cCommonSQL.GetPersonResponsibleForAOS(formactiveconn, js_objectid);
                    }

                    if (obj_form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string s_ansvarlig = "";
                        string s_merknad = "";
                        if (jtmru != null)
                        {
                            // An exception here is caught below, shown, and turns the result into
                            // "Cancel".
                            s_ansvarlig = jtmru.EditValue.ToString();
                        }
                        if (mem != null && mem.EditValue != null)
                        {
                            s_merknad = mem.EditValue.ToString();
                        }

                        int i_objectno = 0;
                        // The new row's objectid is taken from the connection's id sequence before
                        // the insert is built.
                        s_dbreturn = formactiveconn.NextObjectId(ref i_objectno);
                        if (s_dbreturn != "OK") throw new Exception(s_dbreturn);

                        // The ? placeholders are positional, so the parameters below are added in
                        // column order; the timestamp column name comes from cStartData.
                        formactiveconn.NewInsertCommand("insert into T275AOS_ENDRINGSBEHOV (objectid, js_objectid, merknad, reg_dato, reg_av, ansvarlig, status_k, " + cStartData.timestampfieldname + ") values (?, ?, ?, ?, ?, ?, ?, ?)");
                        formactiveconn.NewParameterValue("Insert", "objectid", "int", 0, i_objectno);
                        formactiveconn.NewParameterValue("Insert", "js_objectid", "int", 0, i_objectid);
                        formactiveconn.NewParameterValue("Insert", "merknad", "varchar2", 4000, s_merknad);
                        formactiveconn.NewParameterValue("Insert", "reg_dato", "date", 70, DateTime.Now);
                        formactiveconn.NewParameterValue("Insert", "reg_av", "varchar2", 10, cStartData.JTUser);
                        formactiveconn.NewParameterValue("Insert", "ansvarlig", "varchar2", 255, s_ansvarlig);
                        // New entries start with status_k "R". reg_dato is the local time, and the
                        // timestamp column gets the JTTicks value as text.
                        formactiveconn.NewParameterValue("Insert", "status_k", "varchar2", 1, "R");
                        formactiveconn.NewParameterValue("Insert", cStartData.timestampfieldname, "varchar2", 30, cFunctions.JTTicks().ToString());

                        int i_rows = -1;
                        s_dbreturn = formactiveconn.ExecuteInsertSQL(ref i_rows);
                        if (s_dbreturn != "OK") throw new cDBException(s_dbreturn);
                        // Commits only after the insert reports "OK"; any earlier throw skips the
                        // commit.
                        formactiveconn.Commit();
                    }
                    else s_return = "Cancel";
                }
            }
            catch (cDBException exc)
            {
                // cDBException carries its text in JTMessage and other exceptions in Message; both
                // are shown and turn the result into "Cancel".
                cUserMessage.ShowMessage(exc.JTMessage);
                s_return = "Cancel";
            }
            catch (Exception exc)
            {
                cUserMessage.ShowMessage(exc.Message);
                s_return = "Cancel";
            }
            return s_return;
        }


        private void btn2_Click(object sender, EventArgs e)
        {
            obj_form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        
        private void btn_Click(object sender, EventArgs e)
        {
            obj_form.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }


}
