/*
 * Shows the regulation history of one lease in two grids and lets the user run a manual cost
 * regulation. GetData clears the shared DataSet ds and refills it with a "leacpipro" table and a
 * "leacpiadd" table by putting the lease id into two SQL templates. The constructor loads the data
 * first, then builds a toolbar and two cJTDetailGridControl grids over ds inside a vertical
 * splitter. The "RegulerMan" toolbar item runs a RaldaFen.Regulering without saving and adds
 * manual rows where no cost basis was found. It then opens ManualRegulation, copies the edited
 * yearly costs back, saves through the Regulering, sets DataIsSaved and reloads with GetData.
 */
namespace SeldaNex.Egenskapsbilder
{
    public class RegHistory : DevExpress.XtraEditors.XtraUserControl
    {
        // ---------------------------------------------------------------------------------------------------
        private static string s_leacpiprosql =

            @"select 
            case 
            when leasepro.proground_code is not null then proground.komm 
            when leasepro.probld_code is not null then (select komm from proground where proground_code = probld.proground_code) 
            end komm, 

            case 
            when leasepro.proground_code is not null then proground.gnr 
            when leasepro.probld_code is not null then (select gnr from proground where proground_code = probld.proground_code) 
            end gnr, 

            case 
            when leasepro.proground_code is not null then proground.bnr 
            when leasepro.probld_code is not null then (select bnr from proground where proground_code = probld.proground_code) 
            end bnr, 

            case 
            when leasepro.proground_code is not null then proground.fnr 
            when leasepro.probld_code is not null then (select fnr from proground where proground_code = probld.proground_code) 
            end fnr, 

            case 
            when leasepro.proground_code is not null then proground.snr 
            when leasepro.probld_code is not null then (select snr from proground where proground_code = probld.proground_code) 
            end snr, 

            case 
            when leacpipro.old_cost_sq is not null then leacpipro.old_cost_sq 
            when leacpipro.old_cost_year is not null then leacpipro.old_cost_year 
            when leacpipro.old_cost_month is not null then leacpipro.old_cost_month 
            end old_costsforunit, 

            case 
            when leacpipro.old_cost_sq is not null then '" + NordeNia.cJTApplicationText.GetUserMessage("M2") + @"' 
            when leacpipro.old_cost_year is not null then '" + NordeNia.cJTApplicationText.GetUserMessage("YEARLY") + @"' 
            when leacpipro.old_cost_month is not null then '" + NordeNia.cJTApplicationText.GetUserMessage("MONTHLY") + @"' 
            end old_costunit, 

            case 
            when leacpipro.new_cost_sq is not null then leacpipro.new_cost_sq 
            when leacpipro.new_cost_year is not null then leacpipro.new_cost_year 
            when leacpipro.new_cost_month is not null then leacpipro.new_cost_month 
            end new_costsforunit, 

            case 
            when leacpipro.new_cost_sq is not null then '" + NordeNia.cJTApplicationText.GetUserMessage("M2") + @"' 
            when leacpipro.new_cost_year is not null then '" + NordeNia.cJTApplicationText.GetUserMessage("YEARLY") + @"' 
            when leacpipro.new_cost_month is not null then '" + NordeNia.cJTApplicationText.GetUserMessage("MONTHLY") + @"' 
            end new_costunit, 

            case 
            when leasepro.probldrom_code is not null then 'PROBLDROM->' || leasepro.probld_code || '->' || leasepro.probldrom_code 
            when leasepro.probldfloor_code is not null then 'PROBLDFLOOR->' || leasepro.probld_code || '->' || leasepro.probldfloor_code 
            when leasepro.probldflat_code is not null then 'PROBLDFLAT->' || leasepro.probld_code || '->' || leasepro.probldflat_code 
            when leasepro.proland_code is not null then 'PROLAND->' || leasepro.proland_code 
            when leasepro.probld_code is not null then 'PROBLD->' || leasepro.probld_code 
            when leasepro.proground_code is not null then 'PROGROUND->' || leasepro.proground_code 
            when leasepro.pro_code is not null then 'PRO->' || leasepro.pro_code 
            end rent_object, 

            case 
            when leasepro.probldrom_code is not null then probld.name||' - '||leasepro.probldrom_code||' '||(select description || ' ' || astclstype_code from probldrom where probld_code=leasepro.probld_code and probldrom_code = leasepro.probldrom_code)
            when leasepro.probldfloor_code is not null then leasepro.probldfloor_code||' - '||probldfloor.description  
            when leasepro.probldflat_code is not null then (select flat_ident from probldflat where probld_code=leasepro.probld_code and probldflat_code=leasepro.probldflat_code) 
            when leasepro.proland_code is not null then " + NordeNia.gardetoDBC.gardetoNvl("proland.description", "proland.proland_code") + @" 
            when leasepro.probld_code is not null then " + NordeNia.gardetoDBC.gardetoNvl("probld.name", "probld.probld_code") + @" 
            when leasepro.proground_code is not null then " + NordeNia.gardetoDBC.gardetoNvl("proground.name", "proground.proground_code") + @" 
            when leasepro.pro_code is not null then " + NordeNia.gardetoDBC.gardetoNvl("pro.name", "pro.pro_code") + @" 
            end rent_object_name, 

            case 
            when leasepro.probldflat_code is not null then (select address_1 from probldflat where probld_code=leasepro.probld_code and probldflat_code=leasepro.probldflat_code) 
            when leasepro.proland_code is not null then proland.address_1 
            when leasepro.probld_code is not null then probld.address_1 
            when leasepro.pro_code is not null then pro.address_1 
            end rent_address_1, 

            case 
            when leasepro.proland_code is not null then proland.address_2 
            when leasepro.probld_code is not null then probld.address_2 
            when leasepro.pro_code is not null then pro.address_2 
            end rent_address_2, 

            " + NordeNia.gardetoDBC.gardetoNvl(NordeNia.gardetoDBC.gardetoNvl("probld.prozip_code", "proland.prozip_code"), "pro.prozip_code") + @" prozip_code, 

            case 
            when probld.prozip_code is not null then (select zip_township from prozip where prozip_code=probld.prozip_code)
            when proland.prozip_code is not null then (select zip_township from prozip where prozip_code=proland.prozip_code)
            when pro.prozip_code is not null then (select zip_township from prozip where prozip_code=pro.prozip_code) 
            end zip_township, 

            leacpipro.date_run, 
            leacpipro.user_run, 
            leacpipro.old_cost_sq, 
            leacpipro.old_cost_month, 
            leacpipro.old_cost_year, 
            leacpipro.new_cost_sq, 
            leacpipro.new_cost_month, 
            leacpipro.new_cost_year, 
            leacpipro.cpi_year_from, 
            leacpipro.cpi_month_from, 
            leacpipro.cpi_year_to, 
            leacpipro.cpi_month_to, 
            leacpipro.old_from_year, 
            leacpipro.old_from_month, 
            leacpipro.old_from_date, 
            leacpipro.old_to_year, 
            leacpipro.old_to_month, 
            leacpipro.old_to_date,
            leasepro.*
            from leacpipro 
            inner join leasepro on leacpipro.lealease_id = leasepro.lealease_id and leacpipro.leasepro_id = leasepro.leasepro_id 
            left outer join pro on leacpipro.pro_code = pro.pro_code   
            left outer join proground on leacpipro.proground_code = proground.proground_code   
            left outer join probld on leacpipro.probld_code = probld.probld_code 
            left outer join proland on leacpipro.proland_code = proland.proland_code 
            left outer join probldfloor on leacpipro.probld_code = probldfloor.probld_code and leacpipro.probldfloor_code = probldfloor.probldfloor_code
            left outer join prozip on pro.prozip_code = prozip.prozip_code 
            where leacpipro.lealease_id = {lealease_id} 
            order by leacpipro.date_run desc";

        /// <summary>
        /// Names the columns that s_leacpiprosql computes with case or nvl expressions rather than
        /// reading from a table column. Each case picks the first branch whose code is not null.
        /// For example, with probld_code "B1", probldfloor_code "2" and no room code, rent_object
        /// becomes "PROBLDFLOOR-&gt;B1-&gt;2". Likewise, with old_cost_sq null and old_cost_year
        /// 12000, old_costsforunit is 12000 and old_costunit is the YEARLY text.
        /// </summary>
        private static System.Collections.Generic.List<string> leacpipro_nodbfields = new System.Collections.Generic.List<string>()
        {
            "komm","gnr","bnr","fnr","snr","old_costsforunit","old_costunit","new_costsforunit","new_costunit","rent_object","rent_object_name","rent_address_1","rent_address_2","prozip_code","zip_township"
        };
        // ---------------------------------------------------------------------------------------------------
        private string s_leacpiaddsql =
   @"select leaseadd.*, 
            '" + NordeNia.cJTApplicationText.GetUserMessage("TILLEGGSKOSTNADER") + @"' as cost_cat, 
            leaaddtype.description as cost_type, 
            {COSTFLAG} as cost_flag, 

            case 
            when leacpiadd.old_cost_unit is not null then leacpiadd.old_cost_unit 
            when leacpiadd.old_cost_year is not null then leacpiadd.old_cost_year 
            when leacpiadd.old_cost_month is not null then leacpiadd.old_cost_month 
            end old_costsforunit, 

            case 
            when leacpiadd.old_cost_unit is not null then leaseadd.unit_description 
            when leacpiadd.old_cost_year is not null then '" + NordeNia.cJTApplicationText.GetUserMessage("YEARLY") + @"' 
            when leacpiadd.old_cost_month is not null then '" + NordeNia.cJTApplicationText.GetUserMessage("MONTHLY") + @"' 
            end old_costunit, 

            case 
            when leacpiadd.old_cost_unit is not null then 'U' 
            when leacpiadd.old_cost_year is not null then 'Y' 
            when leacpiadd.old_cost_month is not null then 'M' 
            end old_costunittype, 

            case 
            when leacpiadd.new_cost_unit is not null then leacpiadd.new_cost_unit 
            when leacpiadd.new_cost_year is not null then leacpiadd.new_cost_year 
            when leacpiadd.new_cost_month is not null then leacpiadd.new_cost_month 
            end new_costsforunit, 

            case 
            when leacpiadd.new_cost_unit is not null then leaseadd.unit_description 
            when leacpiadd.new_cost_year is not null then '" + NordeNia.cJTApplicationText.GetUserMessage("YEARLY") + @"' 
            when leacpiadd.new_cost_month is not null then '" + NordeNia.cJTApplicationText.GetUserMessage("MONTHLY") + @"' 
            end new_costunit, 

            case 
            when leacpiadd.new_cost_unit is not null then 'U' 
            when leacpiadd.new_cost_year is not null then 'Y' 
            when leacpiadd.new_cost_month is not null then 'M' 
            end new_costunittype, 

            leacpiadd.old_cost_unit, 
            leacpiadd.old_cost_month, 
            leacpiadd.old_cost_year, 
            leacpiadd.new_cost_unit, 
            leacpiadd.new_cost_month, 
            leacpiadd.new_cost_year, 
            leacpiadd.old_from_year, 
            leacpiadd.old_from_month, 
            leacpiadd.old_from_date, 
            leacpiadd.old_to_year, 
            leacpiadd.old_to_month, 
            leacpiadd.old_to_date, 
            leacpiadd.date_run,
            leacpiadd.user_run 
            from leaseadd, leacpiadd, lealease, leaaddtype 
            where leacpiadd.leaadd_id = leaaddtype.leaadd_id 
            and leacpiadd.lealease_id = leaseadd.lealease_id 
            and leacpiadd.leaseadd_id = leaseadd.leaseadd_id 
            and leacpiadd.lealease_id = lealease.lealease_id 
            and leacpiadd.lealease_id = {lealease_id} 
            order by leacpiadd.date_run desc";

        /// <summary>
        /// Column names tied to the values that s_leacpiaddsql adds on top of the leaseadd and
        /// leacpiadd fields, such as the fixed category text and the flag substituted for
        /// {COSTFLAG}.
        /// </summary>
        private System.Collections.Generic.List<string> leacpiadd_nodbfields = new System.Collections.Generic.List<string>()
            { 
                "cost_cat",
                "cost_type",
                "cost_flag",
                "costsforunit",
                "costunit",
                "costunittype"
            };

        // ---------------------------------------------------------------------------------------------------
        private cJTDetailGridControl gridleacpipro;
        private cJTDetailGridControl gridleacpiadd;
        private cJTPanelControl pan_main;
        /// <summary>
        /// Toolbar whose "RegulerMan" item starts the manual regulation in det_tstr_ItemClicked.
        /// </summary>
        private cJTDevExToolStrip det_tstr;

        /// <summary>
        /// Shared by both grids, which receive it by ref; GetData clears and refills it in place,
        /// so the grids keep pointing at the same object after a reload.
        /// </summary>
        private System.Data.DataSet ds;
        /// <summary>
        /// Stays false until a manual regulation has been confirmed and saved in
        /// det_tstr_ItemClicked.
        /// </summary>
        public bool DataIsSaved = false;

        /// <summary>
        /// True only for an integer that fits in a long under the invariant culture, for example
        /// "15". It is used to check the lease id before the id is put into the query templates.
        /// </summary>
        private static bool IsNumericId(string value)
        {
            long number;
            return long.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number);
        }

        /// <summary>
        /// Any failure, including a non-"OK" status turned into a cDBException, is caught and
        /// discarded. The grids then show whatever rows were loaded before the failure, or none.
        /// </summary>
        private void GetData()
        {
            string status = "OK";

            try
            {
                // DataSet.Clear removes the rows from every table but keeps the tables and their
                // columns, so the bound grids stay bound.
                this.ds.Clear();

                // The default "0" passes this check; a value such as "abc" stops the load here and
                // leaves ds empty.
                if (!IsNumericId(lealease_id)) { throw new JTDBConn.cDBException("Invalid lease id"); }

                // leacpipro
                status = JTDBConn.cActiveConn.ActiveConn.GetDataSet
                    (ref this.ds, "leacpipro", s_leacpiprosql.Replace("{lealease_id}", lealease_id));
                // If the leacpipro load fails, the leacpiadd query is never run.
                if (status != "OK") { throw new JTDBConn.cDBException(status); }
                
                // {COSTFLAG} becomes the quoted literal 'C', so every returned row has cost_flag
                // C. The unit type is U, Y or M from the first non-null old or new cost column;
                // for example, a null cost_unit with cost_year 5000 gives Y. The where clause
                // works as inner joins, so a leacpiadd row without a matching leaseadd, lealease
                // or leaaddtype row is not returned.
                status = JTDBConn.cActiveConn.ActiveConn.GetDataSet
                    (ref this.ds, "leacpiadd", 
                    s_leacpiaddsql.Replace("{COSTFLAG}", "'C'").Replace("{lealease_id}", lealease_id));
                if (status != "OK") { throw new JTDBConn.cDBException(status); }
            }
            catch (JTDBConn.cDBException) { }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Replaced by the constructor argument before GetData first runs.
        /// </summary>
        private string lealease_id = "0";

        /// <summary>
        /// Every exception is caught, so a failure partway leaves a control with only the parts
        /// built up to that point.
        /// </summary>
        public RegHistory(string in_lealease_id)
        {
            lealease_id = in_lealease_id;

            try
            {
                // Must exist before GetData, which calls ds.Clear, and before the grids take it by
                // ref.
                ds = new System.Data.DataSet();
                GetData();

                det_tstr = new cJTDevExToolStrip(JTDBConn.cActiveConn.ActiveConn, "FORM", "Get");
                det_tstr.Name = "det_tstr";

                // The click handler tells this item apart by comparing the clicked item's Tag with
                // "RegulerMan".
                det_tstr.AddToolbarItem("RegulerMan", "Reguler kostnader manuelt", "isye56");
                det_tstr.ItemClicked+=new System.EventHandler(det_tstr_ItemClicked);
                
                det_tstr.Dock = System.Windows.Forms.DockStyle.Top;


                DevExpress.XtraEditors.SplitContainerControl spl = new DevExpress.XtraEditors.SplitContainerControl();
                spl.Horizontal = false;
                // With Horizontal = false the leacpipro group sits above the leacpiadd group, and
                // the top part is 500 pixels high.
                spl.SplitterPosition = 500;
                spl.Dock = System.Windows.Forms.DockStyle.Fill;


                // leacpipro
                DevExpress.XtraEditors.XtraUserControl pro_pan = new DevExpress.XtraEditors.XtraUserControl();
                pro_pan.Dock = System.Windows.Forms.DockStyle.Fill;
                // Built over ds under the name "LEACPIPRO" and hosted in pro_pan; its own "Get"
                // item is hidden right after.
                this.gridleacpipro = new cJTDetailGridControl(ref this.ds, "LEACPIPRO", ref pro_pan);
                gridleacpipro.HideToolbarItem("Get");

                DevExpress.XtraEditors.GroupControl pro_grp = new DevExpress.XtraEditors.GroupControl();
                pro_grp.Dock = System.Windows.Forms.DockStyle.Fill;
                pro_grp.Text = "Regulering av leieobjekter";
                pro_grp.Controls.Add(pro_pan);
                spl.Panel1.Controls.Add(pro_grp);


                DevExpress.XtraEditors.XtraUserControl add_pan = new DevExpress.XtraEditors.XtraUserControl();
                add_pan.Dock = System.Windows.Forms.DockStyle.Fill;
                this.gridleacpiadd = new cJTDetailGridControl(ref this.ds, "LEACPIADD", ref add_pan);
                gridleacpiadd.HideToolbarItem("Get");

                DevExpress.XtraEditors.GroupControl add_grp = new DevExpress.XtraEditors.GroupControl();
                add_grp.Dock = System.Windows.Forms.DockStyle.Fill;
                add_grp.Text = "Regulering av tilleggskostnader";
                add_grp.Controls.Add(add_pan);
                spl.Panel2.Controls.Add(add_grp);


                this.Controls.Add(spl);
                // Added after the Fill splitter, so docking places the toolbar along the top
                // first.
                this.Controls.Add(det_tstr);
            }
            catch (JTDBConn.cDBException) { }
            catch (System.Exception) { }
        }


        /// <summary>
        /// Used when a regulation found no cost basis. For each contract row in tablename it adds a
        /// change-log row to cpitablename whose new costs equal the current costs, writes those
        /// values back into the contract row, and adds a matching row to regcostspro or
        /// regcostsadd. RegData must hold all four named tables. The contract row needs
        /// s_unitcostfieldname, cost_month and cost_year, and the change table needs the matching
        /// new_ columns; for example, "cost_sq" maps to "new_cost_sq".
        /// </summary>
        private void InsertManualRows(RaldaFen.Regulering reg, string cpitablename, string tablename, string s_unitcostfieldname, string s_pkfieldname)
        {
            System.Data.DataSet regDataset = reg.RegData;

            System.Data.DataTable tblChangesInRegulering = regDataset.Tables[cpitablename];
            System.Data.DataTable tblCostDataForPro = regDataset.Tables["regcostspro"];
            System.Data.DataTable tblCostDataForAdd = regDataset.Tables["regcostsadd"];

            System.Data.DataRow newRowInChangesInRegulering;
            System.Data.DataRow newRowInCostDataForPro;
            System.Data.DataRow newRowInCostDataForAdd;
            
            // Insert data in leacpipro or leacpiadd
            foreach (System.Data.DataRow row in regDataset.Tables[tablename].Rows)
            {
                newRowInChangesInRegulering = tblChangesInRegulering.NewRow();
                // Runs before the cost columns are filled in below.
                reg.SetStandardFields(newRowInChangesInRegulering, row, s_pkfieldname, tablename, cpitablename);
                // new prices is the same as old prices since the new prices will potentially be changed later and this should not be reflected in the changelog (cpipro, cpiadd)
                if (row[s_unitcostfieldname].ToString().Length > 0)
                    newRowInChangesInRegulering["new_" + s_unitcostfieldname] = row[s_unitcostfieldname];
                else
                    newRowInChangesInRegulering["new_" + s_unitcostfieldname] = System.DBNull.Value;

                // ToString of DBNull is "", so a missing value, or an empty one, is stored as
                // DBNull. For example, a cost_month of 1000 is copied as is.
                if (row["cost_month"].ToString().Length > 0)
                    newRowInChangesInRegulering["new_cost_month"] = row["cost_month"];
                else
                    newRowInChangesInRegulering["new_cost_month"] = System.DBNull.Value;

                if (row["cost_year"].ToString().Length > 0)
                    newRowInChangesInRegulering["new_cost_year"] = row["cost_year"];
                else
                    newRowInChangesInRegulering["new_cost_year"] = System.DBNull.Value;
                    

                // insert row in cpipro or cpiadd
                tblChangesInRegulering.Rows.Add(newRowInChangesInRegulering);

                // Because each new_ value equals the old value or DBNull, a number stays the same
                // and an empty value becomes DBNull.
                row[s_unitcostfieldname] = newRowInChangesInRegulering["new_" + s_unitcostfieldname];
                row["cost_month"] = newRowInChangesInRegulering["new_cost_month"];
                row["cost_year"] = newRowInChangesInRegulering["new_cost_year"];
                row.EndEdit();

                // The table name decides which cost table gets the new row; any other name adds no
                // cost row.
                if (tablename == "leasepro")
                {
                    newRowInCostDataForPro = tblCostDataForPro.NewRow();
                    reg.SetStandardFieldsMan(newRowInCostDataForPro, newRowInChangesInRegulering, row, tablename);

                    tblCostDataForPro.Rows.Add(newRowInCostDataForPro);
                }
                else if (tablename == "leaseadd")
                {
                    newRowInCostDataForAdd = tblCostDataForAdd.NewRow();
                    reg.SetStandardFieldsMan(newRowInCostDataForAdd, newRowInChangesInRegulering, row, tablename);

                    tblCostDataForAdd.Rows.Add(newRowInCostDataForAdd);
                }
                 
            }
        }

        private void det_tstr_ItemClicked(object sender, System.EventArgs e)
        {
            // Assumes the event args are DevExpress ItemClickEventArgs and that the clicked item
            // has a Tag.
            string action = ((DevExpress.XtraBars.ItemClickEventArgs)(e)).Item.Tag.ToString();

            if (action == "RegulerMan")
            {
                RaldaFen.Regulering reg = new RaldaFen.Regulering(lealease_id.ToString());
                
                // We do not wish to save any data inside the function: since many changes are required, and the changes may be discarded
                reg.SaveData = false;

                // A result other than "OK" is shown and the handler stops, with nothing saved.
                string status = reg.RegulateContractCosts();
                if (status != "OK")
                {
                    JTUserMessage.cUserMessage.ShowMessage(status);
                    return;
                }

                System.Data.DataSet regDataset = reg.RegData;

                // if no cost data found - offer to enter data manually
                if ((regDataset.Tables["regcostspro"].Rows.Count == 0 && regDataset.Tables["leasepro"].Rows.Count > 0) ||
                    (regDataset.Tables["regcostsadd"].Rows.Count == 0 && regDataset.Tables["leaseadd"].Rows.Count > 0) )
                {
                    // Reached when a side has contract rows but no cost rows, for example 2
                    // leasepro rows and 0 regcostspro rows. Any answer other than "Yes" goes on to
                    // the dialog with the data unchanged.
                    string insertdata = JTUserMessage.cUserMessage.AskMessageYesNo("Fant ikke grunnlag for å oppdatere beløp basert på informasjon i kontrakt - vil du gjøre dette manuelt", "GARDETO Park");
                    if (insertdata == "Yes")
                    {
                        // Manual rows are added only to the side that lacks cost rows.
                        if (regDataset.Tables["regcostspro"].Rows.Count == 0 && regDataset.Tables["leasepro"].Rows.Count > 0)
                            this.InsertManualRows(reg, "leacpipro", "leasepro", "cost_sq", "leasepro_id");
                        // Checked on its own, so both sides can get manual rows in one run.
                        if (regDataset.Tables["regcostsadd"].Rows.Count == 0 && regDataset.Tables["leaseadd"].Rows.Count > 0)
                            this.InsertManualRows(reg, "leacpiadd", "leaseadd", "cost_unit", "leaseadd_id");
                    }
                }

                // Read after InsertManualRows, so any rows it added are included.
                System.Data.DataTable tblCostDataForPro = regDataset.Tables["regcostspro"];
                System.Data.DataTable tblCostDataForAdd = regDataset.Tables["regcostsadd"];


                // Give regcostspro info on location
                WELDEBEX.GARDETOParentObject curr_parent_object;
                foreach (System.Data.DataRow row in tblCostDataForPro.Rows)
                {
                    curr_parent_object = new WELDEBEX.GARDETOParentObject(row);
                    // Fills the "object" column with the full path name of the row's parent
                    // object.
                    row["object"] = curr_parent_object.FullPathName;
                }

                // Marks every row Unchanged, including the inserted rows and the filled-in object
                // column. This way, GetChanges(Modified) below returns only the rows the user
                // edited in ManualRegulation.
                tblCostDataForPro.AcceptChanges();
                tblCostDataForAdd.AcceptChanges();


                using (ManualRegulation frm = new ManualRegulation(regDataset))
                {
                    // Only an OK result applies anything. Cancelling leaves every change unsaved,
                    // since SaveData is false and Save is never called.
                    if (frm != null && !frm.IsDisposed && frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // determine changes made in the values for newyearcost
                        System.Data.DataTable tmp;
                        // GetChanges returns a copy holding only the modified rows, or null when
                        // there are none; hence the null check.
                        tmp = tblCostDataForPro.GetChanges(System.Data.DataRowState.Modified);
                        if (tmp != null && tmp.Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in tmp.Rows)
                            {
                                if (row.RowState == System.Data.DataRowState.Modified)
                                {
                                    // Edits are matched back by key. For example, if lease 15 with
                                    // leasepro_id 3 gets a newyearcost of 24000, every leacpipro
                                    // row and leasepro row with those ids gets 24000 as its yearly
                                    // cost. Monthly and per-area costs are left as they were.
                                    System.Data.DataRow[] regProRow = regDataset.Tables["leacpipro"].Select("lealease_id=" + row["lealease_id"].ToString() + " and leasepro_id=" + row["leasepro_id"].ToString());
                                    for (int i = 0; i < regProRow.Length; i++)
                                    {
                                        regProRow[i]["new_cost_year"] = row["newyearcost"];
                                        regProRow[i].EndEdit();
                                    }

                                    System.Data.DataRow[] conProRow = regDataset.Tables["leasepro"].Select("lealease_id=" + row["lealease_id"].ToString() + " and leasepro_id=" + row["leasepro_id"].ToString());
                                    for (int i = 0; i < conProRow.Length; i++)
                                    {
                                        conProRow[i]["cost_year"] = row["newyearcost"];
                                        conProRow[i].EndEdit();
                                    }
                                }
                            }
                        }

                        // The same copy-back for additional costs, keyed on leaseadd_id instead of
                        // leasepro_id.
                        tmp = tblCostDataForAdd.GetChanges(System.Data.DataRowState.Modified);
                        if (tmp != null && tmp.Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow row in tmp.Rows)
                            {
                                if (row.RowState == System.Data.DataRowState.Modified)
                                {
                                    System.Data.DataRow[] regAddRow = regDataset.Tables["leacpiadd"].Select("lealease_id=" + row["lealease_id"].ToString() + " and leaseadd_id=" + row["leaseadd_id"].ToString());
                                    for (int i = 0; i < regAddRow.Length; i++)
                                    {
                                        regAddRow[i]["new_cost_year"] = row["newyearcost"];
                                        regAddRow[i].EndEdit();
                                    }

                                    System.Data.DataRow[] conAddRow = regDataset.Tables["leaseadd"].Select("lealease_id=" + row["lealease_id"].ToString() + " and leaseadd_id=" + row["leaseadd_id"].ToString());
                                    for (int i = 0; i < conAddRow.Length; i++)
                                    {
                                        conAddRow[i]["cost_year"] = row["newyearcost"];
                                        conAddRow[i].EndEdit();
                                    }
                                }
                            }
                        }

                        // The only save call in the handler, made after all edits have been copied
                        // into the regulation tables.
                        reg.Save();

                        this.DataIsSaved = true;

                        // Reloads ds so the history grids show the regulation just saved.
                        GetData();
                    }
                }
            }
        }
    }
}
