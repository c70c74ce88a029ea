/*
 * Builds a window for adding outdoor objects under a given parent row. Choosing a category in the
 * radio group fills a checkable tree with object-group templates. A tree-panel button turns the
 * checked templates and their checked child tasks into rows in two in-memory tables, which are
 * linked by "rowindex". Saving, either from the save button or on closing with "Yes", reads those
 * tables inside one database transaction. For each queued object it creates one new object and one
 * job specification per linked task. The DataSet holding both tables is also handed to the detail
 * grid, and the parent row supplies the keys and labels copied onto every new object.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NordeNia;
using JTUserMessage;
using JTDBConn;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using WELDEBEX;


namespace SeldaNex
{
    /// <summary>
    /// Save and close end the window by setting DialogResult, which closes it when it is shown
    /// modally; otherwise it stays open.
    /// </summary>
    public class cAddOutDoorObjects : cJTRibbonFormWindow
    {
        /// <summary>
        /// Supplied by the caller and used for every lookup, for the detail grid and for the save
        /// transaction.
        /// </summary>
        private cDBConn activeconn = null;
        /// <summary>
        /// Holds "addedobjects" and "addedtasks", filled only by btn_lagre_Click and read only by
        /// SaveDataToDb; rows are never removed, so everything queued since the form opened is
        /// saved together.
        /// </summary>
        private DataSet ds_data = null;
        private cJTTreeList ctl_tree = null;
        private cJTDetailGridControl detgrid = null;
        /// <summary>
        /// Its EditValue is used as the objgrp_code prefix when the tree is loaded.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup obj_code = null;
        /// <summary>
        /// Must have "description" and "mwoprocclass_code" columns, because the constructor and
        /// btn_lagre_Click read them unconditionally; SaveDataToDb checks its other columns before
        /// reading them.
        /// </summary>
        private DataRow parentrow = null;

        

        /// <summary>
        /// Any exception during setup is shown in a message box and then swallowed, so the form can
        /// still open with only part of its layout built.
        /// </summary>
        public cAddOutDoorObjects(cDBConn conn, DataRow drobjrow)            
        {
            try
            {
                parentrow = drobjrow;
                activeconn = conn;
                string s_MenuGroup = "LOVSTD";
                InitializeRibbonForm(s_MenuGroup);
                this.Text = cStartData.JTFormTitle;
                this.StartPosition = FormStartPosition.CenterScreen;
                this.Font = cJTFonts.JTFont;
                
                
                // One row per object to create; "rowindex" is the row's position in this table
                // when it was added, and "tasksadded" counts the tasks queued for it.
                ds_data = new DataSet();
                DataTable dt = new DataTable("addedobjects");
                dt.Columns.Add(new DataColumn("objgrp_code", typeof(string)));
                dt.Columns.Add(new DataColumn("objgrp_type", typeof(string)));
                dt.Columns.Add(new DataColumn("navn", typeof(string)));
                dt.Columns.Add(new DataColumn("enhet", typeof(string)));
                dt.Columns.Add(new DataColumn("antall", typeof(double)));
                dt.Columns.Add(new DataColumn("areal", typeof(double)));
                dt.Columns.Add(new DataColumn("lengde", typeof(double)));
                dt.Columns.Add(new DataColumn("sted", typeof(string)));
                dt.Columns.Add(new DataColumn("kvalitet", typeof(string)));
                dt.Columns.Add(new DataColumn("tasksadded", typeof(int)));
                dt.Columns.Add(new DataColumn("rowindex", typeof(int)));
                ds_data.Tables.Add(dt);
                dt = null;
                // One row per task to attach; "rowindex" holds the "rowindex" of the owning
                // "addedobjects" row, which is the only link between the two tables.
                dt = new DataTable("addedtasks");
                dt.Columns.Add(new DataColumn("objgrp_code", typeof(string)));
                dt.Columns.Add(new DataColumn("objgrp_type", typeof(string)));
                dt.Columns.Add(new DataColumn("taskproc_code", typeof(string)));
                dt.Columns.Add(new DataColumn("rowindex", typeof(int)));
                ds_data.Tables.Add(dt);
                                              
                

                

                // Panel med kriterier for søk på objektomrade - topp
                // Panel-control med resusltat i treenode
                /********************************************************************/

                cJTPanelControl KriterieCtl = new cJTPanelControl();
                KriterieCtl.Dock = DockStyle.Top;
                KriterieCtl.Height = 220;

                // The item values become LIKE prefixes in AddDataToTreeList, except "ANNET", which
                // selects every code outside the ZB, ZJ and ZK prefixes; no item is preselected,
                // so the tree stays empty until the user picks one.
                obj_code = new DevExpress.XtraEditors.RadioGroup();
                obj_code.Text = cJTApplicationText.GetUserMessage("CHOOSEOBJTYPE");
                obj_code.Properties.Items.Add(new RadioGroupItem("ZB", cJTApplicationText.GetMenuText("ROADS")));
                obj_code.Properties.Items.Add(new RadioGroupItem("ZK1", cJTApplicationText.GetMenuText("NATUREAREAS")));
                obj_code.Properties.Items.Add(new RadioGroupItem("ZK2", cJTApplicationText.GetMenuText("GRASANDPLANTS")));
                obj_code.Properties.Items.Add(new RadioGroupItem("ZK3", cJTApplicationText.GetMenuText("GANGKJORE")));
                obj_code.Properties.Items.Add(new RadioGroupItem("ZK4", cJTApplicationText.GetMenuText("LEKEPLASS")));
                obj_code.Properties.Items.Add(new RadioGroupItem("ZK5", cJTApplicationText.GetMenuText("UTSINSTKONSTR")));
                obj_code.Properties.Items.Add(new RadioGroupItem("ZK6", cJTApplicationText.GetMenuText("AVFALL")));
                obj_code.Properties.Items.Add(new RadioGroupItem("ZJ4.2", cJTApplicationText.GetMenuText("IDRETTSOMMER")));
                obj_code.Properties.Items.Add(new RadioGroupItem("ZJ4.3", cJTApplicationText.GetMenuText("IDRETTVINTER")));
                obj_code.Properties.Items.Add(new RadioGroupItem("ANNET", cJTApplicationText.GetMenuText("OTHEREQUIP")));
                obj_code.Location = new Point(10, 40);
                obj_code.Size = new Size(400, 170);                
                obj_code.EditValueChanged += new EventHandler(obj_code_EditValueChanged);
                KriterieCtl.Controls.Add(obj_code);
       
                cJTLabel lblobject = new cJTLabel();
                lblobject.Location = new Point(10, 10);
                lblobject.Size = new Size(1180, 30);
                lblobject.Font = cJTFonts.JTBoldFont((float)(cJTFonts.JTFontSize + 4));
                // A DBNull description prints as an empty string here.
                lblobject.Text = cJTApplicationText.GetUserMessage("ADDOBJECTS", drobjrow["description"].ToString()); ;
                KriterieCtl.Controls.Add(lblobject);

                cJTSplitContainerControl spl_plan = new cJTSplitContainerControl();
                spl_plan.Dock = DockStyle.Fill;
                spl_plan.Horizontal = true;
                spl_plan.SplitterPosition = 475;

                /********************************************************************/
                ctl_tree = new cJTTreeList("OBJECTTEMPLATES");
                ctl_tree.Name = "ctl_tree";
                ctl_tree.Dock = DockStyle.Fill;

                ctl_tree.JTImageList = new cJTImageList();

                // The check state of the tree's nodes is the only input btn_lagre_Click reads to
                // decide what to queue.
                ctl_tree.OptionsView.ShowCheckBoxes = true;



                spl_plan.Panel1.Controls.Add(ctl_tree);
                cJTPanelControl pnltree = new cJTPanelControl();
                pnltree.Dock = DockStyle.Bottom;
                pnltree.Height = 50;                
                spl_plan.Panel1.Controls.Add(pnltree);

                /********************************************************************/
                string s_MenuOption = "UTEOBJ_ADD";               
                DevExpress.XtraEditors.XtraUserControl detgridpanel = new DevExpress.XtraEditors.XtraUserControl();
                detgridpanel.Dock = DockStyle.Fill;                
                // The detail grid receives the same ds_data by ref, together with the menu option
                // string.
                detgrid = new cJTDetailGridControl(activeconn, ref ds_data, "", s_MenuOption, "", s_MenuOption, false, 815, false, ref detgridpanel);
                spl_plan.Panel2.Controls.Add(detgridpanel);

                // The fill container is added before the top-docked panel, so the panel keeps its
                // strip at the top and the split container takes the remaining space.
                this.Controls.Add(spl_plan);                
                this.Controls.Add(KriterieCtl);                

                cJTButton btnproc = new cJTButton();
                btnproc.Size = new Size(150, 30);
                btnproc.Location = new Point(450, 40);
                btnproc.Text = cJTApplicationText.GetUserMessage("TBMSaveDB");
                // The string returned by SaveDataToDb is ignored here, because SaveDataToDb shows
                // its own errors and sets DialogResult itself on success.
                btnproc.Click +=new EventHandler(btn_lagretildb_Click);
                KriterieCtl.Controls.Add(btnproc);

                cJTButton lukkbtn = new cJTButton();
                lukkbtn.Size = new Size(150, 30);
                lukkbtn.Location = new Point(450, 80);
                lukkbtn.Text = cJTApplicationText.GetUserMessage("CLOSE");
                lukkbtn.Click += new EventHandler(btn_lukk_Click);
                KriterieCtl.Controls.Add(lukkbtn);

                cJTButton defbtn = new cJTButton();
                defbtn.Size = new Size(150, 30);
                defbtn.Location = new Point(10, 10);
                defbtn.Text = cJTApplicationText.GetUserMessage("CREATESTDTASKS");
                // This button only queues rows in ds_data; it writes nothing to the database apart
                // from the unit and quality lookups it runs.
                defbtn.Click+=new EventHandler(btn_lagre_Click);
                pnltree.Controls.Add(defbtn);

                this.ClientSize = new Size(1200, 1000);
                // The window is maximized, so the ClientSize set above only matters if the user
                // restores it.
                this.WindowState = FormWindowState.Maximized;
                AddRibbon();
            }
            catch (cDBException ex)
            {
                MessageBox.Show(ex.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// Returns "OK" on success, or otherwise the error text, which has already been shown to
        /// the user. The parent lookups run first; then, for each queued object, one object is
        /// saved and then its tasks, all inside one transaction that is committed only at the end.
        /// Any exception rolls back everything written so far, and ds_data is left unchanged so the
        /// user can try again.
        /// </summary>
        private String SaveDataToDb()
        {
            string s_err = "OK";
            string s_MWOPROCCLASS_CODE = "";
            string s_mwoproc_desc = "";
            string s_objectid = "";
            string s_proland_code = "";
            string s_proland_desc = "";
            try
            {
                // Each parent column is optional; a missing column leaves the matching value
                // empty, and that empty value is still written onto every new object.
                if (parentrow.Table.Columns.Contains("prolandgroup_code"))
                {
                    s_MWOPROCCLASS_CODE = parentrow["prolandgroup_code"].ToString();
                    // The group name column is chosen by the language suffix, and quotes in the
                    // code are doubled so the value stays a single SQL literal.
                    string s_sql = "select group_name_" + cStartData.LangSuffix + " from prolandgroup where prolandgroup_code = '" + s_MWOPROCCLASS_CODE.Replace("'", "''") + "'";
                    s_err = activeconn.GetText(s_sql, ref s_mwoproc_desc);
                    if (s_err != "OK") throw new cDBException(s_err);                  
                }
                if (parentrow.Table.Columns.Contains("proland_code"))
                {
                    s_proland_code = parentrow["proland_code"].ToString();                    
                }
                if (parentrow.Table.Columns.Contains("description"))
                {
                    s_proland_desc = parentrow["description"].ToString();
                }


                if (parentrow.Table.Columns.Contains("objectid"))
                {
                    s_objectid = parentrow["objectid"].ToString();
                }


                // Everything written from here to Commit is undone together if any object or task
                // fails.
                activeconn.BeginTransaction();
                foreach (DataRow drobj in ds_data.Tables["addedobjects"].Rows)
                {                    
                    // A fresh object is created for every queued row, and its single new "uteobj"
                    // row is filled from that queued row and the parent values.
                    cObject ctlobj = new cGARDETOObject(activeconn,"UTEOBJ");
                    ctlobj.NewObject("", "UTEOBJ", null);
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["parent_objid"] = s_objectid;
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["objgrp_code"] = drobj["objgrp_code"];
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["objgrp_type"] = drobj["objgrp_type"];
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["nivaa"] = "3";
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["navn"] = drobj["navn"];
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["enhet"] = drobj["enhet"];
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["antall"] = drobj["antall"];
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["areal"] = drobj["areal"];
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["lengde"] = drobj["lengde"];
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["sted"] = drobj["sted"];
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["kvalitet"] = drobj["kvalitet"];
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["k1"] = s_MWOPROCCLASS_CODE;
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["k2"] = s_proland_code;
                    // Joins code and type with a dot; for example, objgrp_code "ZK2" and
                    // objgrp_type "10" give "ZK2.10".
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["k3"] = drobj["objgrp_code"] + "." + drobj["objgrp_type"];
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["k1_n"] = s_mwoproc_desc;
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["k2_n"] = s_proland_desc;
                    ctlobj.DSObject.Tables["uteobj"].Rows[0]["k3_n"] = drobj["navn"];                   

                    ctlobj.Save();
                    // The new objid is read back after Save; when it is empty, no tasks are
                    // attached to that object.
                    string s_objid = ctlobj.DSObject.Tables["uteobj"].Rows[0]["objid"].ToString();


                    // Finds the tasks queued for this object; for example, the third queued object
                    // has rowindex 2 and picks up the task rows whose rowindex is 2.
                    DataRow[] drs= ds_data.Tables["addedtasks"].Select("rowindex=" + drobj["rowindex"].ToString());
                    if (drs.Length > 0 && s_objid.Length > 0)
                    {
                        for (int i = 0; i < drs.Length; i++)
                        {
                            string s_taskproc_code = drs[i]["taskproc_code"].ToString();
                            // A new DataSet for each task, so the two tables filled below hold
                            // only this task's header and detail rows.
                            DataSet ds_data1 = new DataSet();                                                        

                            s_err = activeconn.GetDataSet(ref ds_data1, "std_taskproc", "select taskproc_code, description_" + cStartData.LangSuffix + ", tasktype from std_taskproc where taskproc_code = '" + s_taskproc_code.Replace("'", "''") + "' order by taskproc_code");
                            if (s_err != "OK") throw new cDBException(s_err);

                            // "verdi" is selected as a constant null; the values actually written
                            // come from def_value and from the field mapping below.
                            s_err = activeconn.GetDataSet(ref ds_data1, "std_taskproc_det",
                                "select taskproc_code, isyindex, description_" + cStartData.LangSuffix +
                                ", null as verdi, fieldtype, isyfieldmapping, created_from_ns, def_value from std_taskproc_det " +
                                "where taskproc_code= '" + s_taskproc_code.Replace("'", "''") + "' order by taskproc_code, isyindex");

                            if (s_err != "OK") throw new cDBException(s_err);

                            // When the task code has no std_taskproc row, no job specification is
                            // created for it and the loop moves on without an error.
                            if (ds_data1.Tables["std_taskproc"].Rows.Count > 0)
                            {
                                cJobSpes jspes = new cJobSpes(activeconn);
                                jspes.NewObject(s_objid, "PRKSKJ", null);
                                jspes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["objid"] = s_objid;
                                jspes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["jobbspes_k"] = s_taskproc_code;
                                jspes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["taskproc_code"] = s_taskproc_code;
                                jspes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["kategori"] = "PRKSKJ";
                                jspes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["parkert"] = "N";
                                jspes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ovskrift"] = ds_data1.Tables["std_taskproc"].Rows[0]["description_" + cStartData.LangSuffix];
                                // Starts as the object's quality, and may be replaced below by a
                                // "kvalitet" detail that has a default value.
                                jspes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mwoprocclass_code"] = drobj["kvalitet"];
                                jspes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"] = ds_data1.Tables["std_taskproc"].Rows[0]["tasktype"];
                                jspes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["aktivitetstype"] = ds_data1.Tables["std_taskproc"].Rows[0]["tasktype"];

                                // Ends the edit on the header row before detail rows are added to
                                // the same DataSet.
                                jspes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0].EndEdit();


                                // Every std_taskproc_det row becomes one t270jobb_det row.
                                // isyindex becomes tek_nr, and the value starts as def_value
                                // before any field mapping is applied.
                                foreach (DataRow drstddata in ds_data1.Tables["std_taskproc_det"].Rows)
                                {
                                    DataRow drdetail = jspes.DSObject.Tables["t270jobb_det"].NewRow();
                                    drdetail["tek_nr"] = drstddata["isyindex"];
                                    drdetail["tekn_verdi"] = drstddata["def_value"];

                                    // For a "kvalitet" mapping not marked "J", an empty default
                                    // takes the object's quality; a non-empty default is kept and
                                    // also overrides the header's mwoprocclass_code. For example,
                                    // def_value "2" with object quality "3" gives "2" in both
                                    // places; an empty def_value gives "3" in both.
                                    if (drstddata["isyfieldmapping"].ToString() == "kvalitet" && drstddata["created_from_ns"].ToString() != "J")
                                    {
                                        if (drdetail["tekn_verdi"].ToString().Length == 0 && drobj.Table.Columns.Contains("kvalitet"))
                                        {
                                            drdetail["tekn_verdi"] = drobj["kvalitet"];
                                        }
                                        else
                                        {
                                            jspes.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mwoprocclass_code"] = drdetail["tekn_verdi"];
                                        }
                                    }
                                    else if (drstddata["isyfieldmapping"].ToString().Length > 0 && drobj.Table.Columns.Contains(drstddata["isyfieldmapping"].ToString()))
                                    {
                                        drdetail["tekn_verdi"] = drobj[drstddata["isyfieldmapping"].ToString()];
                                    }

                                    jspes.DSObject.Tables["t270jobb_det"].Rows.Add(drdetail);
                                }


                                // Saved inside the open transaction, so a failure on a later task
                                // or object also rolls back this one.
                                jspes.Save();


                            }
                            
                        }
                    }                    
                }
                activeconn.Commit();
                // Closes the form when it is shown modally.
                DialogResult = DialogResult.OK;
            }
            catch (cDBException ex)
            {
                // Rolls back every object and job specification saved in this call.
                activeconn.Rollback();
                s_err = ex.JTMessage;
                cUserMessage.ShowMessage(ex.JTMessage);
            }
            catch (Exception ex)
            {
                activeconn.Rollback();
                s_err = ex.Message;
                cUserMessage.ShowMessage(ex.Message);
            };

            return s_err;
        }


        /// <summary>
        /// Errors are already shown by SaveDataToDb, so its result is not needed here.
        /// </summary>
        private void btn_lagretildb_Click(object sender, EventArgs e)
        {
            SaveDataToDb();            
        }

       
        /// <summary>
        /// Builds a filter from the selected radio value, loads the matching object-group templates
        /// and rebuilds the tree from them. For example, "ZK2" gives "objgrp_code like 'ZK2%'" and
        /// "ZJ4.2" gives "objgrp_code like 'ZJ4.2%'". Database errors are shown to the user; any
        /// other exception is swallowed without a message.
        /// </summary>
        private void AddDataToTreeList()
        {
            string s_err = "OK";
            try
            {
                DataSet ds_tmp = new DataSet();

                string s_filter = "objgrp_code like '" + obj_code.EditValue.ToString() + "%'";

                if (obj_code.EditValue.ToString() == "ANNET")
                {
                    s_filter = "(objgrp_code not like 'ZB%' and objgrp_code not like 'ZJ%' and objgrp_code not like 'ZK%')";
                }
                
                // Besides the real template columns, the query returns constant columns (empty
                // task fields, existing 'N', antallobj '0') so every row carries the same set of
                // fields into the tree.
                string s_sql =
                "select objgrp_code, objgrp_type, description_" + cStartData.LangSuffix + " as objgrptype_name, '' as taskproc_code, '' as taskproc_name, '' as velg, unittype, 'N' as existing, '0' as antallobj " +
                "from objgrptype where " + s_filter +
                " order by objgrp_code, objgrp_type";
                s_err = activeconn.GetDataSet(ref ds_tmp, "objgrptype", s_sql);
                if (s_err != "OK") throw new cDBException(s_err);
                
                // The tree is rebuilt from ds_tmp using the "OBJECTTEMPLATES" layout, the same
                // name the tree was created with.
                ctl_tree.PopuLateList(ds_tmp, "OBJECTTEMPLATES", false, false);




            }
            catch (cDBException ex)
            {
                cUserMessage.ShowMessage(ex.JTMessage);

            }
            catch (Exception)
            {

            }

        }

        private void obj_code_EditValueChanged(object sender, EventArgs e)
        {
            // Clearing first keeps nodes from the previous category out of the tree; rows already
            // queued in ds_data are not affected.
            ctl_tree.ClearNodes();
            AddDataToTreeList();
        }


        /// <summary>
        /// Closes with Cancel when nothing is queued. Otherwise it asks Yes/No/Cancel: Yes saves
        /// and closes only if the save returns "OK", No discards the queued rows and closes, and
        /// Cancel keeps the form open.
        /// </summary>
        private void btn_lukk_Click(object sender, EventArgs e)
        {
            // Rows added by btn_lagre_Click are in the Added state, so any queued row makes
            // HasChanges true.
            if (!ds_data.HasChanges())
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
           
            string s_return = "Yes";
            s_return = cUserMessage.AskMessageYesNoCancel(cJTApplicationText.GetUserMessage("ASKSAVE"), cStartData.JTFormTitle);
            switch (s_return)
            {
                case "Yes":
                    if (SaveDataToDb() == "OK")
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // On a failed save the form stays open with the queued rows intact.
                        return;
                    }
                    break;
                case "No":
                    DialogResult = DialogResult.Cancel;
                    break;
                case "Cancel":
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Reads the unit of the task's detail row whose isyindex is 100 and rewrites the
        /// superscript and upper-case forms into plain ones; for example, "m²" becomes "m2" and
        /// "RS" becomes "rs". Any other value is returned as read. A lookup error is thrown as
        /// cDBException to the caller.
        /// </summary>
        private string get_Task_Unit(string s_taskproc_code)
        {
            string s_err = "OK";
            string s_enhet = "";

            s_err = activeconn.GetText("select unit from std_taskproc_det where taskproc_code='" + s_taskproc_code.Replace("'", "''") + "' and isyindex=100", ref s_enhet);
            if (s_err != "OK")
            {
                throw new cDBException(s_err);
            }

            switch (s_enhet)
            {
                case "m²":
                    s_enhet = "m2";
                    break;
                case "m³":
                    s_enhet = "m3";
                    break;
                case "km²":
                    s_enhet = "km2";
                    break;
                case "RS":
                    s_enhet = "rs";
                    break;
                default:
                    break;
            }
            return s_enhet;
        }

        /// <summary>
        /// Returns the task's "kvalitet" default only when it is one of the listed codes, and
        /// otherwise returns an empty string; for example, "3" is returned and "5" gives "". A
        /// lookup error is thrown as cDBException.
        /// </summary>
        private string get_Task_Quality(string s_taskproc_code)
        {
            string s_err = "OK";
            string s_kvalitet = "";

            string[] list_kvalitet = new string[] { "1" , "2" , "3" , "4" , "9" };
            s_err = activeconn.GetText("select def_value from std_taskproc_det where taskproc_code='" + s_taskproc_code.Replace("'", "''") +"' and isyfieldmapping='kvalitet'", ref s_kvalitet);
            if (s_err != "OK")
            {
                throw new cDBException(s_err);
            }

            if (list_kvalitet.Contains(s_kvalitet))
            {
                return s_kvalitet;
            }
            return "";

        }

        /// <summary>
        /// Only top-level nodes are visited, and each checked one is a template whose checked
        /// children are tasks. For each such template it queues as many object rows as the count
        /// read from column 1, and each object row gets its own copy of every checked task row. For
        /// example, a count of 3 with 2 checked tasks adds 3 object rows and 6 task rows.
        /// </summary>
        private void btn_lagre_Click(object sender, EventArgs e)
        {
            try
            {
                if (ctl_tree != null && ctl_tree.Nodes.Count > 0)
                {
                    foreach (TreeListNode tnode in ctl_tree.Nodes)
                    {
                        if (tnode.Checked)
                        {

                            DataRow drobjroot = ((cNodeType)tnode.Tag).NodeRow;
                            if (drobjroot != null)
                            {
                                string s_objgrp_code = drobjroot["objgrp_code"].ToString();
                                string s_objgrp_type = drobjroot["objgrp_type"].ToString();

                                int i_antallobj = 1;
                                try
                                {
                                    // An empty or non-numeric count falls back to 1; a count of 0
                                    // or less queues nothing, though the node is still reset
                                    // below.
                                    i_antallobj = Convert.ToInt32(tnode.GetValue(1));
                                }
                                catch 
                                {
                                    i_antallobj = 1;
                                }

                                for (int ii = 0; ii < i_antallobj; ii++)
                                {

                                    // Read before this row is added, so it equals the new row's
                                    // position; it is recomputed on each pass because every pass
                                    // appends one row.
                                    int i_addedobjects_rownoindex = ds_data.Tables["addedobjects"].Rows.Count;
                                    string s_enhet = "";
                                    string s_kval = "";
                                    // "X" sorts after every digit code, so the first valid quality
                                    // always replaces it, and any value other than "X" means at
                                    // least one task gave a quality.
                                    string s_kval_min = "X";
                                    DataRow dradded = ds_data.Tables["addedobjects"].NewRow();
                                    dradded["objgrp_code"] = s_objgrp_code;
                                    dradded["objgrp_type"] = s_objgrp_type;
                                    dradded["navn"] = drobjroot["objgrptype_name"];
                                    dradded["enhet"] = "m2";
                                    // Defaults: "m2" as the unit and the parent's quality, used
                                    // when no checked task supplies a unit or a valid quality.
                                    dradded["kvalitet"] = parentrow["mwoprocclass_code"];
                                                                        
                                    int i_tasksadded = 0;
                                    foreach (TreeListNode parentnode in tnode.Nodes)
                                    {

                                        if (parentnode.Checked)
                                        {
                                            DataRow drtask = ((cNodeType)parentnode.Tag).NodeRow;
                                            if (drtask != null)
                                            {
                                                string s_taskproc_code = drtask["taskproc_code"].ToString();

                                                DataRow drat_added = ds_data.Tables["addedtasks"].NewRow();
                                                drat_added["objgrp_code"] = s_objgrp_code;
                                                drat_added["objgrp_type"] = s_objgrp_type;
                                                drat_added["taskproc_code"] = s_taskproc_code;
                                                drat_added["rowindex"] = i_addedobjects_rownoindex;
                                                ds_data.Tables["addedtasks"].Rows.Add(drat_added);


                                                // The unit comes from the first checked task that
                                                // has one; once it is set, no further unit lookups
                                                // are made.
                                                if (s_enhet == "")
                                                {
                                                    s_enhet = get_Task_Unit(s_taskproc_code);
                                                }

                                                // The lowest valid quality among the checked tasks
                                                // wins; for example, tasks with "3" and "2" give
                                                // "2".
                                                s_kval = get_Task_Quality(s_taskproc_code);
                                                if (s_kval != "")
                                                {
                                                    if (string.Compare(s_kval, s_kval_min) < 0)
                                                    {
                                                        s_kval_min = s_kval;
                                                    }
                                                }

                                                i_tasksadded++;
                                            }
                                        }
                                    }

                                    if (s_enhet != "")
                                    {
                                        dradded["enhet"] = s_enhet;
                                    }
                                    if (s_kval_min != "X")
                                    {
                                        dradded["kvalitet"] = s_kval_min;
                                    }

                                    dradded["tasksadded"] = i_tasksadded;
                                    dradded["rowindex"] = i_addedobjects_rownoindex;
                                    ds_data.Tables["addedobjects"].Rows.Add(dradded);
                                }
                            }

                            // Resetting the children, the count and the node stops the same
                            // selection from being queued twice. A node that is checked again
                            // without a new count queues nothing, because "0" gives zero passes.
                            foreach (TreeListNode parentnode in tnode.Nodes)
                            {
                                parentnode.Checked = false;
                            }

                            tnode.SetValue(1, "0");

                            tnode.Checked = false;
                            tnode.Expanded = false;


                        }
                    }
                }
            }
            catch (cDBException ex)
            {
                // Rows queued before the error stay in ds_data.
                cUserMessage.ShowMessage(ex.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

       



    }
}
