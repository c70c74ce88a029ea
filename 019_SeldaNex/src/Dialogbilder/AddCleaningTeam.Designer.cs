using System.Collections.Generic;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;

using DevExpress.XtraTreeList;
using NordeNia;
using WELDEBEX;
using WELDEBEX.Renhold;
using JTDBConn;
using GaldeVik;
using JTUserMessage;



namespace SeldaNex.Dialogbilder
{
    public class AddCleaningTeam : XtraForm
    {
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        public void GetSelectedHandles()
        {
            if (foundkeys.Count > 0)
            {
                for (int i = 0 ; i <  foundkeys.Count; i++)
                {
                    string ccromsql  = "select cc.* from ccromservice cc, probldrom r, probldfloor f where "
                                     + "cc.probld_code = r.probld_code and cc.probldrom_code = r.probldrom_code and "
                                     + "r.probld_code = f.probld_code and r.probldfloor_code = f.probldfloor_code and " 
                                     + "f.fm_fsdraw_id = " + foundkeys[i].FileId + " and r.cad_object_handle = '" + SqlText(foundkeys[i].Handle) + "'";
                     
       
                    string insertsql = "select r.* from probldrom r, probldfloor f where r.probld_code = f.probld_code and " 
                                     + "r.probldfloor_code = f.probldfloor_code and f.fm_fsdraw_id = " + foundkeys[i].FileId 
                                     + " and r.cad_object_handle = '" + SqlText(foundkeys[i].Handle) + "' and (r.probld_code, r.probldrom_code) not in "
                                     + "(select probld_code, probldrom_code from ccromservice)";
       

                    cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "ccromservice", ccromsql);
                    cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "probldrom", insertsql);

                }
            
            }
        }

        public void GetAllRoomsForBuilding()
        {
            string updatesql = "select cc.* from ccromservice cc where cc.probld_code = '" + SqlText(buildingcode) + "'" ;
            string insertsql = "select r.* from probldrom r where r.probld_code = '" + SqlText(buildingcode) + "' and (r.probld_code, r.probldrom_code) not in (select probld_code, probldrom_code from ccromservice)";

            cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "ccromservice", updatesql);
            cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "probldrom", insertsql);
        }

        public void SetWhere()
        {
            s_ccwhere = "";
            s_rwhere  = "";

            if (probld.EditValue != null && probld.EditValue.ToString().Length > 0)
            {
                s_ccwhere += " and cc.probld_code = '" + SqlText(probld.EditValue) + "'";
            }
            else if (pro.EditValue != null && pro.EditValue.ToString().Length > 0)
            {
                s_ccwhere += " and cc.probld_code in (select probld_code from probld where pro_code = '" + SqlText(pro.EditValue) + "')";   
            }


            if (astcls.EditValue != null && astcls.EditValue.ToString().Length > 0)
            {
                s_rwhere += " and r.astcls_code = '" + SqlText(astcls.EditValue) + "'";
            }

         

            if (astclstype.EditValue != null && astclstype.EditValue.ToString().Length > 0)
            {
                s_rwhere += " and r.astclstype_code = '" + SqlText(astclstype.EditValue) + "'";
            }

          

            if (mwotask.EditValue != null && mwotask.EditValue.ToString().Length > 0)
            {
                s_ccwhere += " and cc.mwotask_code = '" + SqlText(mwotask.EditValue) + "'";
            }

          

            if (ccqaprofile.EditValue != null && ccqaprofile.EditValue.ToString().Length > 0)
            {
                s_ccwhere += " and cc.ccqaprofile_code = '" + SqlText(ccqaprofile.EditValue) + "'";
            }

            if (mwoprocplan.EditValue != null && mwoprocplan.EditValue.ToString().Length > 0)
            {
                s_ccwhere += " and cc.mwoprocplan_code = '" + SqlText(mwoprocplan.EditValue) + "'";
            }

            if (mwoweekplan.EditValue != null && mwoweekplan.EditValue.ToString().Length > 0)
            {
                s_ccwhere += " and cc.mwoweekplan_code = '" + SqlText(mwoweekplan.EditValue) + "'";
            }

        }

        public void GetRoomsForSearch()
        {
            SetWhere();

            string allwhere = s_ccwhere + s_rwhere;

            string insertthisbuilding = "";

            if (probld.EditValue != null && probld.EditValue.ToString().Length > 0)
            {
                insertthisbuilding = probld.EditValue.ToString();
            }

            if (allwhere.Length > 0)
            {

                string ccromsql = WELDEBEX.Renhold.Renholdsoppgave.select_ccromservice
                                + " inner join probldrom r on cc.probld_code = r.probld_code and cc.probldrom_code = r.probldrom_code"
                                + " where " + allwhere.Substring(4);

                cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "ccromservice", ccromsql);
            
                
            }

            if (insertthisbuilding.Length > 0)
            {
                string insertsql = "select r.* from probldrom r where r.probld_code = '" + SqlText(insertthisbuilding) + "' "
                                 + "and (r.probld_code, r.probldrom_code) not in (select probld_code, probldrom_code from ccromservice)";


                cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "probldrom", insertsql);
                if (spl_main != null)
                {
                    spl_main.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
                }
            }
            else if (spl_main != null)
            {
                spl_main.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            }

         
        }

        private void GetTeams()
        {
            string dbret = "OK";

            try
            {
                string sqlstring = "select * from mworkshop";
             
                dbret = cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "mworkshop", sqlstring);

                if (dbret != "OK")
                {
                    throw new cDBException(dbret);
                }
            }
            catch (cDBException ex)
            {
                cUserMessage.ShowMessage(ex.JTMessage);
               
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }

        }


        string s_ccwhere = "";
        string s_rwhere  = "";
      
        public AddCleaningTeam(object keys) : this(keys, null)
        {

           
        }

        public AddCleaningTeam(object keys, WELDEBEX.cNodeType jtnode)
        {

            

            InitializeComponent();

            if (jtnode != null && jtnode.ObjectCategory != null)
            {
                if  (jtnode.ObjectCategory == "PROBLD")
                {
                    this.buildingcode = jtnode.NodeCode;
                }
                else if (jtnode.ObjectCategory == "MWORKSHOP")
                {
                    this.workshopcode = jtnode.NodeCode;
                }

            }

            this.Size = new Size(1600, 1000);


            _DataModel = new DataSet();
            _DataModel.Tables.Add(HelpClasses.CreateDataTable("ccromservice"));
            _DataModel.Tables["ccromservice"].PrimaryKey = new DataColumn[] { _DataModel.Tables["ccromservice"].Columns["probld_code"],  _DataModel.Tables["ccromservice"].Columns["probldrom_code"],  _DataModel.Tables["ccromservice"].Columns["mwotask_code"]  };
            _DataModel.Tables.Add(HelpClasses.CreateDataTable("probldrom"));

            _DataModel.Tables.Add(HelpClasses.CreateDataTable("mworkshop"));


            if (keys != null)
            {
                this.foundkeys = (List<CadEntityKey>)keys;
                GetSelectedHandles();
            }
            else if (this.buildingcode != null)
            {
                GetAllRoomsForBuilding();
            }
            

            cJTPanelControl solid_ctr_upper = new cJTPanelControl();
            solid_ctr_upper.Height = 60;
            solid_ctr_upper.Dock = DockStyle.Top;

            cJTLabel lb_team = new cJTLabel();
            lb_team.Width = 130;
            lb_team.Text = "Team:";
            lb_team.Location = new Point(10, 10);

            solid_ctr_upper.Controls.Add(lb_team);


            team = new cJTLookUpEdit(cActiveConn.ActiveConn, "STDLOV_MWORKSHOP");
            team.Location = new Point(140, 10);
            team.Width = 200;

            if (this.workshopcode != null && this.workshopcode.Length > 0)
            {
                team.EditValue = this.workshopcode;
            }


            solid_ctr_upper.Controls.Add(team);




            if (keys == null)
            {
                solid_ctr_upper.Height = 220;

                cJTGroupControl solid_ctr_where = new cJTGroupControl();
                solid_ctr_where.Location = new Point(0, 60);
                solid_ctr_where.Size = new Size(1000, 160);

                solid_ctr_upper.Controls.Add(solid_ctr_where);

                cJTLabel lb_pro = new cJTLabel();
                lb_pro.Width = 130;
                lb_pro.Text = "Eiendom:";
                lb_pro.Location = new Point(10, 25);

                solid_ctr_where.Controls.Add(lb_pro);


                pro = new cJTLookUpEdit(cActiveConn.ActiveConn, "STDLOV_PRO");
                pro.Location = new Point(140, 25);
                pro.Width = 200;

                pro.jtcombochanged += new EventHandler(pro_jtcombochanged);

                solid_ctr_where.Controls.Add(pro);



                cJTLabel lb_probld = new cJTLabel();
                lb_probld.Width = 130;
                lb_probld.Text = "Bygning:";
                lb_probld.Location = new Point(360, 25);

                solid_ctr_where.Controls.Add(lb_probld);



                probld = new cJTLookUpEdit(cActiveConn.ActiveConn, "STDLOV_PROBLD");
                probld.Location = new Point(490, 25);
                probld.Width = 200;

   

                solid_ctr_where.Controls.Add(probld);



               
                cJTLabel lb_astcls = new cJTLabel();
                lb_astcls.Width = 130;
                lb_astcls.Text = "Romfunksjon:";
                lb_astcls.Location = new Point(10, 55);

                solid_ctr_where.Controls.Add(lb_astcls);


                astcls = new cJTLookUpEdit(cActiveConn.ActiveConn, "STDLOV_ASTCLS");
                astcls.Location = new Point(140, 55);
                astcls.Width = 200;

             
                astcls.jtcombochanged += new EventHandler(astcls_jtcombochanged);
                solid_ctr_where.Controls.Add(astcls);




                cJTLabel lb_astclstype = new cJTLabel();
                lb_astclstype.Width = 130;
                lb_astclstype.Text = "Romtype:";
                lb_astclstype.Location = new Point(360, 55);

                solid_ctr_where.Controls.Add(lb_astclstype);


                astclstype = new cJTLookUpEdit(cActiveConn.ActiveConn, "STDLOV_ASTCLSTYPE");
                astclstype.Location = new Point(490, 55);
                astclstype.Width = 200;


                solid_ctr_where.Controls.Add(astclstype);



                cJTLabel lb_mwotask = new cJTLabel();
                lb_mwotask.Width = 130;
                lb_mwotask.Text = "Oppgave:";
                lb_mwotask.Location = new Point(10, 85);

                solid_ctr_where.Controls.Add(lb_mwotask);



                mwotask = new cJTLookUpEdit(cActiveConn.ActiveConn, "STDLOV_MWOTASK_RENH");
                mwotask.Location = new Point(140, 85);
                mwotask.Width = 200;


                solid_ctr_where.Controls.Add(mwotask);



                cJTLabel lb_ccqaprofile = new cJTLabel();
                lb_ccqaprofile.Width = 130;
                lb_ccqaprofile.Text = "Kvalitet:";
                lb_ccqaprofile.Location = new Point(360, 85);

                solid_ctr_where.Controls.Add(lb_ccqaprofile);


                ccqaprofile = new cJTLookUpEdit(cActiveConn.ActiveConn, "STDLOV_CCQAPROFILE");
                ccqaprofile.Location = new Point(490, 85);
                ccqaprofile.Width = 200;

    
                solid_ctr_where.Controls.Add(ccqaprofile);



                cJTLabel lb_mwoprocplan = new cJTLabel();
                lb_mwoprocplan.Width = 130;
                lb_mwoprocplan.Text = "Frekvensplan:";
                lb_mwoprocplan.Location = new Point(10, 115);

                solid_ctr_where.Controls.Add(lb_mwoprocplan);


                mwoprocplan = new cJTLookUpEdit(cActiveConn.ActiveConn, "STDLOV_MWOPROCPLAN");
                mwoprocplan.Location = new Point(140, 115);
                mwoprocplan.Width = 200;

   
                solid_ctr_where.Controls.Add(mwoprocplan);



                cJTLabel lb_mwoweekplan = new cJTLabel();
                lb_mwoweekplan.Width = 130;
                lb_mwoweekplan.Text = "Ukeplan:";
                lb_mwoweekplan.Location = new Point(360, 115);

                solid_ctr_where.Controls.Add(lb_mwoweekplan);


                mwoweekplan = new cJTLookUpEdit(cActiveConn.ActiveConn, "STDLOV_MWOWEEKPLAN");
                mwoweekplan.Location = new Point(490, 115);
                mwoweekplan.Width = 200;


                solid_ctr_where.Controls.Add(mwoweekplan);




                cJTButton btnsearch = new cJTButton();
                btnsearch.Text = "Vis renholdsoppgaver";
                btnsearch.Location = new Point(700, 25);
                btnsearch.Size = new Size(290, 30);

                btnsearch.Click += new EventHandler(btn_Click);

                solid_ctr_where.Controls.Add(btnsearch);






                cJTButton btnsearch2 = new cJTButton();
                btnsearch2.Text = "Relater oppgaver til valgt team";
                btnsearch2.Location = new Point(700, 55);
                btnsearch2.Size = new Size(290, 30);

                btnsearch2.Click += new EventHandler(btn2_Click);

                solid_ctr_where.Controls.Add(btnsearch2);


            }
            else
            {
                cJTButton btnsearch3 = new cJTButton();
                btnsearch3.Text = "Relater oppgaver til valgt team";
                btnsearch3.Location = new Point(700, 10);
                btnsearch3.Size = new Size(290, 30);

                btnsearch3.Click += new EventHandler(btn3_Click);

                solid_ctr_upper.Controls.Add(btnsearch3);

            }





            DevExpress.XtraEditors.XtraUserControl solid = new DevExpress.XtraEditors.XtraUserControl();

            gridtasksrooms = new cJTDetailGridControl(ref _DataModel, "CCROMSERVICE", ref solid, null, false, true);
      

            gridtasksrooms.ShowGridAutoFilterRow = true;
            gridtasksrooms.MultiSelect = true;

            gridtasksrooms.HideToolbarItem("NewRel");
            gridtasksrooms.HideToolbarItem("Delete");
            gridtasksrooms.HideToolbarItem("GenCCData");

            gridtasksrooms.AddToolbarItem("RelateToTeam", cJTApplicationText.GetUserMessage("RelateToTeam"), "CoinSmall");
            gridtasksrooms.AddToolbarItem("Save", cJTApplicationText.GetUserMessage("MSave"), "SaveSmall");


            gridtasksrooms.HandleToolbarEvent = false;

            gridtasksrooms.jttoolbarclicked += new EventHandler(gridtasksrooms_jttoolbarclicked);

            solid.Dock = DockStyle.Fill;

            DevExpress.XtraEditors.GroupControl solid2 = new DevExpress.XtraEditors.GroupControl();
            solid2.Size = new Size(1210,480);
            solid2.Location = new Point(10, 100);
            solid2.Text = cJTApplicationText.GetUserMessage("CPROBEHOV"); 

            solid2.Controls.Add(solid);
            solid2.Dock = DockStyle.Fill;


            bool showroomgrid = false;

            if (showroomgrid)
            {

                DevExpress.XtraEditors.XtraUserControl solid3 = new DevExpress.XtraEditors.XtraUserControl();

                gridrom = new cJTDetailGridControl(ref _DataModel, "PROBLDROM", ref solid3, null, false, true);

                gridrom.HideToolbarItem("NewRel");
                gridrom.HideToolbarItem("Delete");
      

                gridrom.AddToolbarItem("GenCCData", cJTApplicationText.GetUserMessage("GENCCDATAROOMS"), "CoinSmall");
    

                gridrom.HandleToolbarEvent = false;



                gridrom.jttoolbarclicked += new EventHandler(gridrom_jttoolbarclicked);

                solid3.Dock = DockStyle.Fill;

                DevExpress.XtraEditors.GroupControl solid4 = new DevExpress.XtraEditors.GroupControl();
                solid4.Size = new Size(600, 480);
                solid4.Location = new Point(620, 590);
                solid4.Text = cJTApplicationText.GetUserMessage("MANGLERRENHOLD");

                solid4.Controls.Add(solid3);
                solid4.Dock = DockStyle.Fill;



                spl_main = new cJTSplitContainerControl();
                spl_main.Dock = DockStyle.Fill;
                spl_main.SplitterPosition = 600;
                spl_main.Horizontal = false;


                this.spl_main.Panel1.Controls.Add(solid2);

                this.Controls.Add(spl_main);
                this.spl_main.Panel2.Controls.Add(solid4);
            }
            else
            {
                this.Controls.Add(solid2);
            }
           

            this.Controls.Add(solid_ctr_upper);

            if (keys != null)
            {
                this.gridtasksrooms.MainView.SelectAll();
            }

        
        }


         private void btn3_Click(object sender, EventArgs e)
        {
            SetTeamRelation();
        }

        private void btn2_Click(object sender, EventArgs e)
        {

            if (team.EditValue != null && team.EditValue.ToString().Length > 0)
            {
            

                SetWhere();

                if (s_ccwhere.Length > 0 || s_rwhere.Length > 0)
                {

                    string updatesql = "update ccromservice cc set cc.mworkshop_code = '" + SqlText(team.EditValue) + "' where ";
                                     
                    if (s_ccwhere.Length > 0)
                    {
                         updatesql += s_ccwhere.Substring(4);
                        
                        if (s_rwhere.Length > 0)
                        {
                            updatesql += " and (cc.probld_code, cc.probldrom_code) in (select r.probld_code, r.probldrom_code from probldrom r where " + s_rwhere.Substring(4) + ")";
                        }
                    }
                    else if (s_rwhere.Length > 0)
                    {
                        updatesql += " (cc.probld_code, cc.probldrom_code) in (select r.probld_code, r.probldrom_code from probldrom r where " + s_rwhere.Substring(4) + ")";
                    }


                    string saveret = HelpClasses.RunUpdateCommand(updatesql);
                    if (saveret != "OK")
                    {
                        cUserMessage.ShowMessage(saveret);
                        return;
                    }
  
                }
                else
                {
                    cUserMessage.ShowMessage("Du må gjøre et utvalg av oppgaver som skal knyttes til teamet");
                }

              

            }


        }


        private void astcls_jtcombochanged(object sender, EventArgs e)
        {
            if (astcls.EditValue != null && astcls.EditValue.ToString().Length > 0)
            {

                astclstype.UpdateDataFromSQL("SELECT astclstype_code, description||' ('||astclstype_code||')' FROM astclstype where astcls_code = '" + SqlText(astcls.EditValue) + "' order by 2");
            }
        
        }

        


        private void btn_Click(object sender, EventArgs e)
        {
            GetRoomsForSearch();
        }

        private void pro_jtcombochanged(object sender, EventArgs e)
        {
            if (pro.EditValue != null && pro.EditValue.ToString().Length > 0)
            {
                probld.UpdateDataFromSQL("select probld_code, name ||' ('||probld_code||')' from probld where nvl(delete_flag,0) <> -1  and pro_code = '" + SqlText(pro.EditValue) + "' order by 2");
            }
        
        }

        private void gridrom_jttoolbarclicked(object sender, EventArgs e)
        {
            cJTEventArgs ev = (cJTEventArgs)e;

            if (ev.EventType.StartsWith("GenCCData"))
            {

                int recs = 0;
                string recalc = "";
                
                foreach (DataRow row in _DataModel.Tables["probldrom"].Rows)
                {

                    Renholdsberegninger renholdsberegninger = new Renholdsberegninger(row["probld_code"].ToString(), row["probldfloor_code"].ToString(), row["probldrom_code"].ToString()); 
                    
                    if (renholdsberegninger.ExistingRoomsBefore > 0)
                    {
                        if (recalc.Length == 0)
                        {
                            recalc = cUserMessage.AskMessageYesNo("Vil du slette eksisterende renholdsberegninger og beregne på nytt?", cStartData.JTAppMainName);
                        }

                        if (recalc == "Yes")
                        {
                           renholdsberegninger.SlettEksisterende();
                        }
                    }
                    
                    renholdsberegninger.GenererRenholdsdata();
                    recs += renholdsberegninger.InsertedTasks;

                    renholdsberegninger = null;
                }

                cUserMessage.ShowMessage(recs.ToString() + " renholdsoppgaver er satt inn");

                _DataModel.Tables["ccromservice"].Clear();
                _DataModel.Tables["probldrom"].Clear();

                if (foundkeys != null)
                {
                    GetSelectedHandles();
                }

            }
        }

    

        public string Save()
        {
            string ret = "OK";

            try
            {
                if (_DataModel.HasChanges(System.Data.DataRowState.Modified))
                {

                    List<string> removecols = new List<string>();
                    removecols.Add("astcls_name");
                    removecols.Add("astclstype_name");
                    removecols.Add("probldromfc_name");
                    removecols.Add("ccmod_factor_pct");
                    removecols.Add("room_name");

                    HelpClasses.UpdateTable(_DataModel, "ccromservice", "ccromservice", null, removecols);
                }


            }
            catch (cDBException ex)
            {
                ret = ex.JTMessage;
            }
            catch (System.Exception ex)
            {
                ret = ex.Message;
            }

            return ret;
        }



        private void gridtasksrooms_jttoolbarclicked(object sender, EventArgs e)
        {
            cJTEventArgs ev = (cJTEventArgs)e;

            if (ev.EventType.StartsWith("RelateToTeam"))
            {
                SetTeamRelation();

            }
            else if (ev.EventType.StartsWith("Save"))
            {
                gridtasksrooms.MainView.CloseEditor();
                gridtasksrooms.MainView.UpdateCurrentRow();
                
           
                string saveret = Save();
                if (saveret != "OK")
                {
                    cUserMessage.ShowMessage(saveret);
                }

            }
        }

        private void SetTeamRelation()
        {
            for (int i = 0; i < gridtasksrooms.MainView.RowCount; i++)
            {
                int rowhandle = gridtasksrooms.MainView.GetVisibleRowHandle(i);

                if (rowhandle >= 0)
                {
                    DataRow row = gridtasksrooms.MainView.GetDataRow(rowhandle);
                    row["mworkshop_code"] = team.EditValue != null ? team.EditValue : System.DBNull.Value;
                }
            }

            string saveret = Save();
            if (saveret != "OK")
            {
                cUserMessage.ShowMessage(saveret);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "CleaningsTasks";
        }
        #endregion

        private cJTDetailGridControl gridtasksrooms; 
        private cJTDetailGridControl gridmworkshop;
        private cJTDetailGridControl gridrom;
        private cJTSplitContainerControl spl_main;

        private cJTLookUpEdit team;

        private cJTLookUpEdit pro;
        private cJTLookUpEdit probld;

        private cJTLookUpEdit astcls;
        private cJTLookUpEdit astclstype;

        private cJTLookUpEdit mwotask;
        private cJTLookUpEdit mwoprocplan;
        private cJTLookUpEdit mwoweekplan;
        private cJTLookUpEdit ccqaprofile;

        private DataSet _DataModel;
       private List<CadEntityKey> foundkeys;
       private string buildingcode;
       private string workshopcode;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
