/*
 * Builds a DevExpress report with one detail report band over a DataSet table named "tasks", and
 * chooses between two layouts by the report type string. For "plantobjects" it runs a single
 * four-part UNION query over plants, their equipment, job specifications and parameter values. It
 * then nests plant, object and task group bands around a detail row of parameter prompt and value.
 * Any other type walks a task-type tree recursively and lists task types, procedures and their
 * fields. BeforePrint handlers read the current "tasks" row through the detail band, and the task
 * header resets a shared skip flag that the parameter handlers check.
 */
using System;
using System.Collections;
using System.Data;
using JTImageRes;
using DevExpress.XtraReports.UI;
using System.Drawing;
using WELDEBEX;


namespace JTReports
{
    /// <summary>
    /// Report class built entirely in code. The constructor loads the data, creates the bands and
    /// adds them to this.Bands, and the BeforePrint handlers wired inside AddSectionPlant then
    /// format or cancel labels row by row while the report prints.
    /// </summary>
    public class cDetReportSkjotsel : cJTReportTemplet
    {
        /// <summary>
        /// Holds the "tasks" table. In the plant branch the UNION query fills it once. In the other
        /// branch every GetCodes call, recursive calls included, loads into it. Every XRBinding in
        /// the layout methods points at this same DataSet through "tasks.&lt;column&gt;" paths.
        /// </summary>
        System.Data.DataSet ds_data;
        /// <summary>
        /// The single DetailReportBand that all group, detail, header and footer bands are added
        /// to. Its GetCurrentRow is how every BeforePrint handler reaches the row being printed, so
        /// the band must exist before the layout methods run.
        /// </summary>
        DevExpress.XtraReports.UI.DetailReportBand detrep;
        /// <summary>
        /// Set by txb_prompt_BeforePrint when an "Andre krav" combobox row's value is not "Ja".
        /// While it is true, both parameter labels cancel themselves. txb_js_BeforePrint clears it
        /// each time a task group header prints, so the hiding lasts only until the next task.
        /// </summary>
        private bool b_SkipParameters;

        /// <summary>
        /// s_reptype picks the branch: "plantobjects" builds the plant layout from one SQL query,
        /// and anything else builds the code layout through GetCodes. al_nodes holds PanQuery items
        /// when s_repname is "RAP_SKJBESKR" and cNodeType items otherwise. In the non-plant branch
        /// it is read without a null check.
        /// </summary>
        public cDetReportSkjotsel(string s_repname, string s_reptype, System.Collections.ArrayList al_nodes)
        {
            JTHideTitle();
            JTShowTitleInMargin();
            JTShowNSversion();

            ds_data = new System.Data.DataSet();

            // The default filter matches every non-null proland_code. It stays in force when
            // al_nodes is null, when the list is empty, or when no PanQuery names PROLAND_CODE, so
            // those cases report on all plants.
            string s_where = " like '%'";

            if (s_reptype == "plantobjects")
            {
                string s_sql;
                string s_err;

                if (al_nodes != null)
                {
                    // For this report name the list holds query fields rather than tree nodes, and
                    // only a field named PROLAND_CODE (compared case-insensitively) sets the
                    // filter.
                    if (s_repname == "RAP_SKJBESKR")
                    {
                        for (int n = 0; n < al_nodes.Count; n++)
                        {
                            cObject.PanQuery box = (WELDEBEX.cObject.PanQuery)al_nodes[n];
                            
                            // The loop does not stop at the first match, so if several
                            // PROLAND_CODE entries exist, the last one's value becomes the
                            // equality filter.
                            if (box.fieldname.ToUpper() == "PROLAND_CODE")
                            {
                                s_where = " = '" + SqlText(box.fieldvalue) + "'";
                            }
                        }
                    }
                    else
                    {
                        // A single node gives an equality test against its NodeCode, quoted and
                        // escaped by SqlText.
                        if (al_nodes.Count == 1)
                        {
                            s_where = " = '" + SqlText(((WELDEBEX.cNodeType)al_nodes[0]).NodeCode) + "'";
                        }
                        else if (al_nodes.Count > 1)
                        {
                            string s_ids = "";
                            // The codes are joined into a quoted, comma-separated list. For nodes
                            // A and B the first pass gives "'A'" and the second gives "'A', 'B'",
                            // so s_where becomes " in ('A', 'B')".
                            for (int n = 0; n < al_nodes.Count; n++)
                            {
                                if (s_ids.Length > 0)
                                {
                                    s_ids = s_ids + ", '" + SqlText(((WELDEBEX.cNodeType)al_nodes[n]).NodeCode) + "'";
                                }
                                else
                                {
                                    s_ids = "'" + SqlText(((WELDEBEX.cNodeType)al_nodes[n]).NodeCode) + "'";
                                }
                            }

                            s_where = " in (" + s_ids + ")";
                        }
                    }
                }

                // Four SELECTs with identical column lists are combined by UNION. Parts 1 and 2
                // cover tasks attached directly to the plant, with sort 2, objid 1 and a fixed
                // name. Parts 3 and 4 cover tasks on equipment under the plant, with sort 3 and
                // quantity taken from areal for m2/km2, lengde for m/km, else antall. Parts 1 and
                // 3 return one row per filled parameter value. Parts 2 and 4 return one row with
                // null parameter columns when no detail row has a value sorting above a space.
                // Because js4 is an outer join, equipment with no task at all also lands in part
                // 4.
                s_sql = "(select p1.protown_code, p1.prolandgroup_code, p1.proland_code, p1.description, " +
                        "               2 sort,p1.address_1, pt1.name protown_name, plg1.group_name_" + NordeNia.cStartData.LangSuffix + " group_name,1 objid, 'Anleggsoppgaver' navn, " +
                        "                 null objgrp_code, null objgrp_type,null mengde, null enhet,js1.objectid, js1.ovskrift, js1.taskproc_code, js1.js_taskproc_code, js1.kommentar," +
                        "                 stp1.description_" + NordeNia.cStartData.LangSuffix + " as stp_description_" + NordeNia.cStartData.LangSuffix +
                        "                ,case std1.isyfieldmapping when 'andrekrav' then 200 else d1.tek_nr end as tek_nr,std1.description_" + NordeNia.cStartData.LangSuffix + " as std_description_" + NordeNia.cStartData.LangSuffix +
                        "                ,d1.tekn_verdi,std1.unit,std1.fieldtype, stv1.description_" + NordeNia.cStartData.LangSuffix + " as stv_description_" + NordeNia.cStartData.LangSuffix +
                        "               from proland p1 " +
                        "                inner join t29jobb_spesifikasjon js1 on p1.objectid = js1.objid " +
                        "                left outer join protown pt1 on p1.protown_code = pt1.protown_code" +
                        "                left outer join prolandgroup plg1 on p1.prolandgroup_code=plg1.prolandgroup_code" +
                        "                left outer join t270jobb_det d1 on js1.objectid = d1.objid " +
                        "                left outer join std_taskproc stp1 on js1.taskproc_code = stp1.taskproc_code " +
                        "                left outer join std_taskproc_det std1 on js1.taskproc_code = std1.taskproc_code and d1.tek_nr = std1.isyindex" +
                        "                left outer join std_taskproc_det_values stv1 on std1.fieldtype='COMBOBOX' and js1.taskproc_code = stv1.taskproc_code and d1.tek_nr = stv1.isyindex and d1.tekn_verdi=to_char(stv1.value_text) " +
                        "               where p1.proland_code " + s_where + " and d1.tekn_verdi is not null) " +
                        " union " +
                        "   (select p2.protown_code, p2.prolandgroup_code, p2.proland_code, p2.description, " +
                        "               2 sort,p2.address_1, pt2.name protown_name, plg2.group_name_" + NordeNia.cStartData.LangSuffix + " group_name,1 objid, 'Anleggsoppgaver' navn, " +
                        "                 null objgrp_code, null objgrp_type,null mengde, null enhet,js2.objectid, js2.ovskrift, js2.taskproc_code, js2.js_taskproc_code, js2.kommentar," +
                        "                 stp2.description_" + NordeNia.cStartData.LangSuffix + " as stp_description_" + NordeNia.cStartData.LangSuffix + 
                        "                ,null tek_nr, null std_description_" + NordeNia.cStartData.LangSuffix + ", null tekn_verdi,null unit,null fieldtype, null stv_description_" + NordeNia.cStartData.LangSuffix +
                        "               from proland p2 " +
                        "                inner join t29jobb_spesifikasjon js2 on p2.objectid = js2.objid " +
                        "                left outer join protown pt2 on p2.protown_code = pt2.protown_code" +
                        "                left outer join prolandgroup plg2 on p2.prolandgroup_code=plg2.prolandgroup_code" +
                        "                left outer join std_taskproc stp2 on js2.taskproc_code = stp2.taskproc_code " +
                        "               where p2.proland_code " + s_where + " and not exists (select 1 from t270jobb_det d2 where js2.objectid=d2.objid and nvl(d2.tekn_verdi,' ') > ' ') )" +
                        " union " +
                        "   (select p3.protown_code, p3.prolandgroup_code, p3.proland_code, p3.description, 3 sort,p3.address_1, pt3.name protown_name, " +
                        "           plg3.group_name_" + NordeNia.cStartData.LangSuffix + " group_name,u3.objid, u3.navn, u3.objgrp_code, u3.objgrp_type, " +
                        "           case when u3.enhet in ('m2','km2') then u3.areal when u3.enhet in ('m','km') then u3.lengde else u3.antall end as mengde, u3.enhet," +
                        "           js3.objectid, js3.ovskrift, js3.taskproc_code, js3.js_taskproc_code, js3.kommentar," +
                        "           stp3.description_" + NordeNia.cStartData.LangSuffix + " as stp_description_" + NordeNia.cStartData.LangSuffix +
                        "          ,case std3.isyfieldmapping when 'andrekrav' then 200 else d3.tek_nr end as tek_nr,std3.description_" + NordeNia.cStartData.LangSuffix + " as std_description_" + NordeNia.cStartData.LangSuffix +
                        "          ,d3.tekn_verdi,std3.unit,std3.fieldtype, stv3.description_" + NordeNia.cStartData.LangSuffix + " as stv_description_" + NordeNia.cStartData.LangSuffix +
                        "          from proland p3 " +
                        "          inner join utstyr u3 on p3.objectid = u3.parent_objid " +
                        "          left outer join protown pt3 on p3.protown_code = pt3.protown_code" +
                        "          left outer join prolandgroup plg3 on p3.prolandgroup_code=plg3.prolandgroup_code" +
                        "          left outer join t29jobb_spesifikasjon js3 on u3.objid = js3.objid " +
                        "          left outer join t270jobb_det d3 on js3.objectid = d3.objid " +
                        "          left outer join std_taskproc stp3 on js3.taskproc_code = stp3.taskproc_code " +
                        "          left outer join std_taskproc_det std3 on js3.taskproc_code = std3.taskproc_code and d3.tek_nr = std3.isyindex" +
                        "          left outer join std_taskproc_det_values stv3 on std3.fieldtype='COMBOBOX' and js3.taskproc_code = stv3.taskproc_code and d3.tek_nr = stv3.isyindex and d3.tekn_verdi=to_char(stv3.value_text) " +
                        "         where p3.proland_code " + s_where + " and d3.tekn_verdi is not null) " +
                        " union " +
                        "   (select p4.protown_code, p4.prolandgroup_code, p4.proland_code, p4.description, 3 sort,p4.address_1, pt4.name protown_name, " +
                        "           plg4.group_name_" + NordeNia.cStartData.LangSuffix + " group_name,u4.objid, u4.navn, u4.objgrp_code, u4.objgrp_type, " +
                        "           case when u4.enhet in ('m2','km2') then u4.areal when u4.enhet in ('m','km') then u4.lengde else u4.antall end as mengde, u4.enhet," +
                        "           js4.objectid, js4.ovskrift, js4.taskproc_code, js4.js_taskproc_code, js4.kommentar," +
                        "           stp4.description_" + NordeNia.cStartData.LangSuffix + " as stp_description_" + NordeNia.cStartData.LangSuffix +
                        "          ,null tek_nr, null std_description_" + NordeNia.cStartData.LangSuffix + ", null tekn_verdi,null unit,null fieldtype, null stv_description_" + NordeNia.cStartData.LangSuffix +
                        "          from proland p4 " +
                        "          inner join utstyr u4 on p4.objectid = u4.parent_objid " +
                        "          left outer join protown pt4 on p4.protown_code = pt4.protown_code" +
                        "          left outer join prolandgroup plg4 on p4.prolandgroup_code=plg4.prolandgroup_code" +
                        "          left outer join t29jobb_spesifikasjon js4 on u4.objid = js4.objid " +
                        "          left outer join std_taskproc stp4 on js4.taskproc_code = stp4.taskproc_code " +
                        "         where p4.proland_code " + s_where + " and not exists (select 1 from t270jobb_det d4 where js4.objectid=d4.objid and nvl(d4.tekn_verdi,' ') > ' ') ) " +
                        "order by 1,2,4,3,5,11,12,9,18,15,21 ";

                // GetDataSet signals success with the string "OK". Any other return is treated as
                // error text to show to the user.
                s_err = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_data, "tasks", s_sql);
                if (s_err != "OK")
                {
                    JTUserMessage.cUserMessage.ShowMessage(s_err);
                    // Returning here leaves detrep null and adds no band, so the report has no
                    // detail section and none of the row handlers are ever attached.
                    return;
                }

                // The bands for this layout attach to this one band. Because AddSectionPlant also
                // adds group bands to detrep itself, detrep has to be assigned before that call.
                detrep = new DevExpress.XtraReports.UI.DetailReportBand();
                detrep.DataSource = ds_data;
                detrep.DataMember = "tasks";

                // 'Top' Header
                detrep.Bands.Add(AddHeader());
                // Områdebeskrivelse
                detrep.Bands.Add(AddSectionPlant());
                // 'Footer'
                detrep.Bands.Add(AddSummary());

                // The report's own band collection receives the finished detail report band. Only
                // at this point do its groups and handlers take part in printing.
                this.Bands.Add(detrep);
            }
            else
            {
                // Each selected node is a task type code. GetCodes loads its procedures and fields
                // into the same "tasks" table name, then descends into child types, so rows arrive
                // in node order followed by depth-first traversal.
                for (int n = 0; n < al_nodes.Count; n++)
                {
                    GetCodes(ref ds_data, ((WELDEBEX.cNodeType)al_nodes[n]).NodeCode);
                }


                detrep = new DevExpress.XtraReports.UI.DetailReportBand();
                detrep.DataSource = ds_data;
                detrep.DataMember = "tasks";

                // 'Top' Header
                detrep.Bands.Add(AddHeader());
                // Hovedtype ID and name
                detrep.Bands.Add(AddSectionCodes());
                // 'Footer'
                detrep.Bands.Add(AddSummary());

                this.Bands.Add(detrep);
            }
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling each apostrophe, so "a'b"
        /// becomes "a''b". Convert.ToString on a null object returns an empty string, so null input
        /// yields an empty literal.
        /// </summary>
        private static string SqlText(object value)
        {
            return System.Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Adds five ascending sort fields to the report's Detail band: description, sort,
        /// objgrp_code, objgrp_type and taskproc_code. Each run appends to SortFields.
        /// </summary>
        private void cDetReportSkjotsel_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            Detail.SortFields.Add(new GroupField("description", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending));
            Detail.SortFields.Add(new GroupField("sort", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending));
            Detail.SortFields.Add(new GroupField("objgrp_code", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending));
            Detail.SortFields.Add(new GroupField("objgrp_type", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending));
            Detail.SortFields.Add(new GroupField("taskproc_code", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending));
        }

        /// <summary>
        /// Loads the procedures and fields of one task type, then recurses into every std_tasktype
        /// whose parent_code equals s_parent. A database failure raises cDBException inside the
        /// try. The catch shows the message and returns, so that subtree is skipped while siblings
        /// higher up continue.
        /// </summary>
        void GetCodes(ref System.Data.DataSet ds, string s_parent)
        {
            #region *** Get ***
            try
            {
                string s_sql;
                // The three tables are inner-joined through where conditions, so a procedure
                // without field rows, or a type without procedures, adds nothing. The display
                // names are built as "code-description" in the language column picked by
                // LangSuffix. The order by matches the type and procedure grouping used in
                // AddSectionCodes.
                s_sql = "select t.tasktype_code, t.tasktype_code || '-' || t.description_" + NordeNia.cStartData.LangSuffix + " tasktype_name, " +
                        "       p.taskproc_code, p.taskproc_code || '-' || p.description_" + NordeNia.cStartData.LangSuffix + " taskproc_name, " +
                        "       d.isyindex, d.description_" + NordeNia.cStartData.LangSuffix + " ledetekst, d.def_value " +
                        "  from std_tasktype t, " +
                        "       std_taskproc p, " +
                        "       std_taskproc_det d " +
                        " where t.tasktype_code = '" + SqlText(s_parent) + "'" +
                        "   and p.parent_code = t.tasktype_code " +
                        "   and d.taskproc_code = p.taskproc_code " +
                        " order by t.tasktype_code, p.taskproc_code, d.isyindex";

                string s_res = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_data, "tasks", s_sql);

                if (s_res != "OK")
                {
                    throw new JTDBConn.cDBException(s_res);
                }

                // A separate DataSet is used for the child lookup, so child type rows are never
                // mixed into the "tasks" table the report binds to.
                DataSet dsSub = new DataSet();
                s_res = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref dsSub, "std_tasktype", "select * from std_tasktype where parent_code = '" + SqlText(s_parent) + "'");
                if (s_res != "OK")
                {
                    throw new JTDBConn.cDBException(s_res);
                }

                // Each child code triggers a full GetCodes call. A type's own rows are therefore
                // loaded before any of its descendants' rows.
                if (dsSub.Tables[0] != null && dsSub.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsSub.Tables[0].Rows)
                    {
                        string s = dr["tasktype_code"].ToString();
                        GetCodes(ref ds, s);
                    }
                }
            }
            catch (JTDBConn.cDBException jtdb)
            {
                // cDBException carries its text in JTMessage. Any other exception falls through to
                // the general handler below, which shows Message.
                JTUserMessage.cUserMessage.ShowMessage(jtdb.JTMessage);
            }
            catch (Exception exe)
            {
                JTUserMessage.cUserMessage.ShowMessage(exe.Message);
            }
            #endregion
        }

        /// <summary>
        /// Creates an empty report header 60 units high that is kept together on one page. It
        /// reserves space and holds no controls.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportHeaderBand AddHeader()
        {
            DevExpress.XtraReports.UI.ReportHeaderBand h_header = new DevExpress.XtraReports.UI.ReportHeaderBand();

            h_header.KeepTogether = true;
            h_header.Height = 60;

            return h_header;
        }

        /// <summary>
        /// Creates an empty report footer that is kept together. It is added last in both layouts.
        /// </summary>
        private DevExpress.XtraReports.UI.ReportFooterBand AddSummary()
        {
            DevExpress.XtraReports.UI.ReportFooterBand rpt_summary = new DevExpress.XtraReports.UI.ReportFooterBand();

            rpt_summary.KeepTogether = true;

            return rpt_summary;
        }

        /// <summary>
        /// Builds the code-listing layout: a Level 2 group per task type, a Level 1 group per
        /// procedure, and a detail row with field prompt and default value. The group bands go
        /// straight into detrep. Only the detail band is returned for the caller to add.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand AddSectionCodes()
        {
            DevExpress.XtraReports.UI.DetailBand rptd_Section = new DevExpress.XtraReports.UI.DetailBand();
            rptd_Section.KeepTogether = true;

            #region *** Textbox type ***
            cJTXRText txb_type = new cJTXRText();
            txb_type.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.tasktype_name"));
            txb_type.Name = "txb_type";
            txb_type.Location = new System.Drawing.Point(10, 10);
            txb_type.Width = 590;
            txb_type.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            #endregion

            // Type header group
            DevExpress.XtraReports.UI.GroupHeaderBand ghTypeHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            ghTypeHeader.Height = 40;
            // In DevExpress a higher group level is an outer group, so this task-type header
            // encloses the procedure header at Level 1.
            ghTypeHeader.Level = 2;
            DevExpress.XtraReports.UI.GroupField gfTypeld = new DevExpress.XtraReports.UI.GroupField();
            gfTypeld.FieldName = "tasktype_code";
            ghTypeHeader.GroupFields.Add(gfTypeld);

            ghTypeHeader.Controls.Add(txb_type);
            // line field
            DevExpress.XtraReports.UI.XRLine xrLine = new DevExpress.XtraReports.UI.XRLine();
            xrLine.ForeColor = System.Drawing.Color.LightBlue;
            xrLine.LineWidth = 2;
            xrLine.LineDirection = LineDirection.Horizontal;
            xrLine.Location = new System.Drawing.Point(10, 20);
            xrLine.Width = 580;
            // footer group
            DevExpress.XtraReports.UI.GroupFooterBand gfTypeFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            gfTypeFooter.Level = 2;
            xrLine.Top = 0;
            gfTypeFooter.Controls.Add(xrLine);
            gfTypeFooter.Height = 10;

            // The header and footer share Level 2 and are added as a pair, so the blue line in the
            // footer closes each task-type group.
            this.detrep.Bands.Add(ghTypeHeader);
            this.detrep.Bands.Add(gfTypeFooter);

            ////////////////////////////////////////////////////////////////////
            #region *** Textbox proc.***
            cJTXRText txb_proc = new cJTXRText();
            txb_proc.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.taskproc_name"));
            txb_proc.Name = "txb_proc";
            txb_proc.Location = new System.Drawing.Point(10, 10);
            txb_proc.Width = 590;
            #endregion

            DevExpress.XtraReports.UI.GroupHeaderBand ghProcHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            ghProcHeader.Height = 40;
            // The procedure group keys on both the type and the procedure code. A procedure code
            // repeated under another type therefore still starts a new group.
            ghProcHeader.Level = 1;
            DevExpress.XtraReports.UI.GroupField gfProcHeaderTypeld = new DevExpress.XtraReports.UI.GroupField();
            gfProcHeaderTypeld.FieldName = "tasktype_code";
            ghProcHeader.GroupFields.Add(gfProcHeaderTypeld);
            DevExpress.XtraReports.UI.GroupField gfProdHeaderId = new DevExpress.XtraReports.UI.GroupField();
            gfProdHeaderId.FieldName = "taskproc_code";
            ghProcHeader.GroupFields.Add(gfProdHeaderId);

            ghProcHeader.Controls.Add(txb_proc);
            // line field
            DevExpress.XtraReports.UI.XRLine xrLine_Proc = new DevExpress.XtraReports.UI.XRLine();
            xrLine_Proc.ForeColor = System.Drawing.Color.LightBlue;
            xrLine_Proc.LineWidth = 1;
            xrLine_Proc.LineDirection = LineDirection.Horizontal;
            xrLine_Proc.Location = new System.Drawing.Point(10, 20);
            xrLine_Proc.Width = 580;
            DevExpress.XtraReports.UI.GroupFooterBand gfProcFooter = new DevExpress.XtraReports.UI.GroupFooterBand();
            gfProcFooter.Level = 1;
            xrLine_Proc.Top = 0;
            gfProcFooter.Controls.Add(xrLine_Proc);
            gfProcFooter.Height = 10;

            this.detrep.Bands.Add(ghProcHeader);
            this.detrep.Bands.Add(gfProcFooter);
            /////////////////////////////////////////////////////////////////
            #region *** Textbox Ledetekst ***
            cJTXRText txb_LedetekstHeader = new cJTXRText();
            txb_LedetekstHeader.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.ledetekst"));
            txb_LedetekstHeader.Location = new System.Drawing.Point(10, 10);
            txb_LedetekstHeader.Width = 80;

            rptd_Section.Controls.Add(txb_LedetekstHeader);
            #endregion

            #region *** Textbox default value ***
            cJTXRText txb_defvalue = new cJTXRText();
            txb_defvalue.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.def_value"));
            txb_defvalue.Location = new System.Drawing.Point(100, 10);
            txb_defvalue.Width = 500;

            rptd_Section.Controls.Add(txb_defvalue);
            #endregion

            // The detail band's height is set to 0 after its two labels are added at top 10.
            rptd_Section.Height = 0;

            return rptd_Section;
        }

        /// <summary>
        /// Builds the plant layout: a Level 2 group per plant, a Level 1 group per object, and a
        /// Level 0 group per task. The task group has a header table for task name and standard
        /// text and a footer table for the comment. Its detail band holds parameter prompt and
        /// value. All group bands go into detrep here, and the detail band is returned.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand AddSectionPlant()
        {
            // The common content width. Value cells subtract 100 for the label column and 5 as a
            // margin, so 650 - 100 - 5 = 545.
            int i_width = 650;

            DevExpress.XtraReports.UI.DetailBand rptd_Section = new DevExpress.XtraReports.UI.DetailBand();
            rptd_Section.KeepTogether = true;

            #region *** Anlegg med navn ***
            cJTXRText txb_proland = new cJTXRText();
            txb_proland.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.proland_code"));
            txb_proland.Name = "txb_proland";
            txb_proland.Location = new Point(0, 15);
            txb_proland.Width = i_width;
            txb_proland.Font = new Font("Arial", 11.0f, FontStyle.Bold);
            // Alpha 255 with RGB 181, 211, 82 is the fill colour of the two title boxes. The
            // object header and line below reuse the same RGB at alpha 150.
            txb_proland.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(211)))), ((int)(((byte)(82)))));
            txb_proland.CanGrow = true;
            txb_proland.HeightF = 10;
            txb_proland.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;

            // Bound to proland_code like the box above, but its BeforePrint replaces the text with
            // the row's description. The large centred line therefore shows the plant name, and
            // the smaller one above shows its code.
            cJTXRText txb_anl = new cJTXRText();
            txb_anl.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.proland_code"));
            txb_anl.Name = "txb_proland";
            txb_anl.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.txb_anl_BeforePrint);
            txb_anl.Location = new Point(0, 25);
            txb_anl.Width = i_width;
            txb_anl.Font = new Font("Arial", 20.0f, FontStyle.Bold);
            txb_anl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(211)))), ((int)(((byte)(82)))));
            txb_anl.CanGrow = true;
            txb_anl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;

            cJTXRText lab_town = new cJTXRText();
            lab_town.Name = "lab_town";
            lab_town.Location = new Point(0, 45);
            lab_town.Width = 100;
            lab_town.HeightF = 15;
            lab_town.Text = "Bydel:";
            lab_town.Font = new Font("Arial", 9F);
            
            cJTXRText txb_town = new cJTXRText();
            txb_town.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.protown_name"));
            txb_town.Name = "txb_town";
            txb_town.Location = new Point(100, 45);
            txb_town.Width = 400;
            txb_town.HeightF = 15;
            txb_town.Font = new Font("Arial", 9F);

            cJTXRText lab_group = new cJTXRText();
            lab_group.Name = "lab_group";
            lab_group.Location = new Point(0, 60);
            lab_group.Width = 100;
            lab_group.HeightF = 15;
            lab_group.Text = "Anleggstype:";
            lab_group.Font = new Font("Arial", 9F);

            cJTXRText txb_group = new cJTXRText();
            txb_group.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.group_name"));
            txb_group.Name = "txb_group";
            txb_group.Location = new Point(100, 60);
            txb_group.Width = 400;
            txb_group.HeightF = 15;
            txb_group.Font = new Font("Arial", 9F);

            cJTXRText lab_address = new cJTXRText();
            lab_address.Name = "lab_address";
            lab_address.Location = new Point(0, 75);
            lab_address.Width = 100;
            lab_address.HeightF = 15;
            lab_address.Text = "Adresse:";
            lab_address.Font = new Font("Arial", 9F);

            cJTXRText txb_address = new cJTXRText();
            txb_address.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.address_1"));
            txb_address.Name = "txb_address";
            txb_address.Location = new Point(100, 75);
            txb_address.Width = 400;
            txb_address.HeightF = 15;
            txb_address.Font = new Font("Arial", 9F);

            // Groups on protown_code, prolandgroup_code, description and proland_code, the same
            // first four keys as the query's order by. Each new combination starts a new plant
            // section.
            GroupHeaderBand ghAnHeader = new GroupHeaderBand();
            ghAnHeader.Height = 0;
            ghAnHeader.Level = 2;

            // AfterBand makes the page break follow this header once it has printed.
            ghAnHeader.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;

            // Each group field sorts ascending. The header regroups on any change in these keys,
            // so rows sharing a plant code but differing in description appear as separate plant
            // groups.
            GroupField gfAnlId = new GroupField();
            gfAnlId.FieldName = "protown_code";
            gfAnlId.SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending;
            ghAnHeader.GroupFields.Add(gfAnlId);

            GroupField gfgroup = new GroupField();
            gfgroup.FieldName = "prolandgroup_code";
            gfgroup.SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending;
            ghAnHeader.GroupFields.Add(gfgroup);

            GroupField gfName = new GroupField();
            gfName.FieldName = "description";
            gfName.SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending;
            ghAnHeader.GroupFields.Add(gfName);

            GroupField gfHeaderId = new GroupField();
            gfHeaderId.FieldName = "proland_code";
            gfHeaderId.SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending;
            ghAnHeader.GroupFields.Add(gfHeaderId);

            ghAnHeader.Controls.Add(txb_proland);
            ghAnHeader.Controls.Add(txb_anl);
            ghAnHeader.Controls.Add(lab_town);
            ghAnHeader.Controls.Add(txb_town);
            ghAnHeader.Controls.Add(lab_group);
            ghAnHeader.Controls.Add(txb_group);
            ghAnHeader.Controls.Add(lab_address);
            ghAnHeader.Controls.Add(txb_address);

            GroupFooterBand gfAnFooter = new GroupFooterBand();
            gfAnFooter.Level = 2;
            gfAnFooter.Height = 5;


            this.detrep.Bands.Add(ghAnHeader);
            this.detrep.Bands.Add(gfAnFooter);
            #endregion


            #region *** Objekt med navn ***
            cJTXRText lab_obj = new cJTXRText();
            lab_obj.Name = "lab_obj";
            lab_obj.Location = new Point(0, 5);
            lab_obj.Width = 100;
            lab_obj.HeightF = 20;
            lab_obj.Text = "Objekt:";
            lab_obj.Font = new Font("Arial", 11.0f, FontStyle.Bold);
            cJTXRText txb_obj = new cJTXRText();
            txb_obj.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.objid"));
            txb_obj.Name = "txb_obj";
            txb_obj.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.txb_obj_BeforePrint);
            txb_obj.Location = new Point(100, 5);
            txb_obj.Width = i_width - txb_obj.Location.X - 5;
            txb_obj.HeightF = 20;
            txb_obj.Font = new Font("Arial", 11.0f, FontStyle.Bold);

            // The object group repeats the four plant keys and adds objgrp_code, objgrp_type and
            // objid. This keeps object headers inside the current plant and follows the order by's
            // 11, 12, 9 columns.
            GroupHeaderBand ghObjHeader = new GroupHeaderBand();
            ghObjHeader.Height = 0;
            ghObjHeader.Level = 1;

            // The same RGB as the plant title at alpha 150, used as the background of the object
            // header.
            ghObjHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(181)))), ((int)(((byte)(211)))), ((int)(((byte)(82)))));

            GroupField gfObjProlandCodeId = new GroupField();
            gfObjProlandCodeId.FieldName = "protown_code";
            gfObjProlandCodeId.SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending;
            ghObjHeader.GroupFields.Add(gfObjProlandCodeId);

            GroupField gfObjAHid = new GroupField();
            gfObjAHid.FieldName = "prolandgroup_code";
            gfObjAHid.SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending;
            ghObjHeader.GroupFields.Add(gfObjAHid);

            GroupField gfObjAName = new GroupField();
            gfObjAName.FieldName = "description";
            gfObjAName.SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending;
            ghObjHeader.GroupFields.Add(gfObjAName);

            GroupField gfObjHeaderId = new GroupField();
            gfObjHeaderId.FieldName = "proland_code";
            gfObjHeaderId.SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending;
            ghObjHeader.GroupFields.Add(gfObjHeaderId);

            GroupField gfObjgrp_code = new GroupField();
            gfObjgrp_code.FieldName = "objgrp_code";
            gfObjgrp_code.SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending;
            ghObjHeader.GroupFields.Add(gfObjgrp_code);

            GroupField gfObjgrp_type = new GroupField();
            gfObjgrp_type.FieldName = "objgrp_type";
            gfObjgrp_type.SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending;
            ghObjHeader.GroupFields.Add(gfObjgrp_type);

            // objid is the fixed value 1 for plant-level task rows and the equipment id for
            // equipment rows, so all tasks placed directly on a plant fall under one object
            // header.
            GroupField gfObjobjid = new GroupField();
            gfObjobjid.FieldName = "objid";
            gfObjobjid.SortOrder = DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending;
            ghObjHeader.GroupFields.Add(gfObjobjid);

            ghObjHeader.Controls.Add(txb_obj);
            ghObjHeader.Controls.Add(lab_obj);

            GroupFooterBand gfOFooter = new GroupFooterBand();
            gfOFooter.Level = 1;
            gfOFooter.Height = 5;

            this.detrep.Bands.Add(ghObjHeader);
            this.detrep.Bands.Add(gfOFooter);
            #endregion


            #region *** Gruppe med navn ***
            // The innermost group starts a new task whenever js_taskproc_code or the job
            // specification objectid changes. These match order by positions 18 and 15, so all
            // parameter rows of one task stay together under one header.
            GroupHeaderBand ghGroupHeader = new GroupHeaderBand();
            ghGroupHeader.Height = 20;
            ghGroupHeader.Level = 0;

            // Taskproc_code
            GroupField gfGroupTaskCodeID = new GroupField();
            // The job specification's own procedure code is used here. txb_js_BeforePrint also
            // prints it, so header text and grouping key agree.
            gfGroupTaskCodeID.FieldName = "js_taskproc_code";
            ghGroupHeader.GroupFields.Add(gfGroupTaskCodeID);

            // Objectid
            GroupField gfGroupGardetoIndexID = new GroupField();
            gfGroupGardetoIndexID.FieldName = "objectid";
            ghGroupHeader.GroupFields.Add(gfGroupGardetoIndexID);


            #region *** Oppgave ***
            cJTXRText lab_js = new cJTXRText();
            lab_js.Name = "lab_js";
            lab_js.Location = new Point(0, 5);
            lab_js.Size = new Size(100, 20);
            lab_js.Text = "Oppgave:";
            lab_js.Font = new Font("Arial", 11.0f, FontStyle.Bold);
            cJTXRText txb_js = new cJTXRText();
            txb_js.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.objectid"));
            txb_js.Name = "txb_js";
            txb_js.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.txb_js_BeforePrint);
            txb_js.Location = new Point(0, 5);
            // Width 650 - 100 - 5 = 545 with height 0. Its text comes from txb_js_BeforePrint, not
            // from the objectid binding.
            txb_js.Size = new Size(i_width - 100 - 5, 0);
            txb_js.Font = new Font("Arial", 11.0f, FontStyle.Bold);

            // Bound to objectid only to trigger its BeforePrint, which looks up the standard
            // maintenance text for that id. CanShrink and CanGrow let the cell size follow the
            // text.
            cJTXRText txb_stdtext = new cJTXRText();
            txb_stdtext.CanShrink = true;
            txb_stdtext.CanGrow = true;
            txb_stdtext.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.objectid"));
            txb_stdtext.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.txb_stdtext_BeforePrint);
            txb_stdtext.Name = "txb_stdtext";
            txb_stdtext.Multiline = true;
            txb_stdtext.Location = new Point(0, 0);
            txb_stdtext.Size = new Size(i_width, 0);

            

            // It has no binding and no fixed text. Its BeforePrint sets the caption only when the
            // row has a non-blank comment, and otherwise cancels printing.
            cJTXRText lab_comment = new cJTXRText();
            lab_comment.Name = "lab_comment";
            lab_comment.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lab_comment_BeforePrint);
            lab_comment.Location = new Point(0, 0);
            lab_comment.Size = new Size(100, 20);
            
            cJTXRText txb_comment = new cJTXRText();
            txb_comment.CanShrink = true;
            txb_comment.CanGrow = true;
            txb_comment.Name = "txb_comment";
            txb_comment.Multiline = true; 
            txb_comment.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.txb_comment_BeforePrint);
            txb_comment.Location = new Point(0, 0);
            txb_comment.Size = new Size(i_width - 100 - 5, 0);



            // A two-row table holds the task caption and name in the first row and the standard
            // text in the second. Its KeepTogether is set to true.
            XRTable rptd_section_table = new XRTable();
            rptd_section_table.KeepTogether = true;
            rptd_section_table.Width = i_width;
            rptd_section_table.CanGrow = true;
            rptd_section_table.CanShrink = true;

            cJTXRTableRow header = new cJTXRTableRow();

            cJTXRTableCell cell1 = new cJTXRTableCell();
            cell1.Top = 0;
            cell1.Height = 20;
            cell1.Width = 20;
            cell1.Controls.Add(lab_js);

            cJTXRTableCell cell2 = new cJTXRTableCell();
            cell2.Top = 0;
            cell2.Height = 20;
            cell2.Controls.Add(txb_js);

            header.Cells.Add(cell1);
            header.Cells.Add(cell2);

            rptd_section_table.Rows.Add(header);

            cJTXRTableRow stdtxt = new cJTXRTableRow();
            stdtxt.CanShrink = true;
            stdtxt.CanGrow = true;
            cJTXRTableCell cell3 = new cJTXRTableCell();
            cell3.Top = 0;
            cell3.Height = 0;
            cell3.Controls.Add(txb_stdtext);
            stdtxt.Cells.Add(cell3);

            rptd_section_table.Rows.Add(stdtxt);

            ghGroupHeader.Controls.Add(rptd_section_table);
            #endregion

            // line
            DevExpress.XtraReports.UI.XRLine xrLine_Group = new DevExpress.XtraReports.UI.XRLine();
            xrLine_Group.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(181)))), ((int)(((byte)(211)))), ((int)(((byte)(82)))));
            xrLine_Group.LineWidth = 1;
            xrLine_Group.LineDirection = LineDirection.Horizontal;
            xrLine_Group.Location = new Point(0, 0);
            xrLine_Group.Width = i_width;
            // The task footer carries a comment table. kommentar comes from the same job
            // specification row for every row of a task, so whichever row is current when the
            // footer prints gives the same comment.
            GroupFooterBand gfGroupFooter = new GroupFooterBand();
            gfGroupFooter.Level = 0;
            xrLine_Group.Top = 0;
            gfGroupFooter.Height = 5;

            XRTable rpt_footertable = new XRTable();
            rpt_footertable.KeepTogether = true;
            rpt_footertable.Width = i_width;
            rpt_footertable.CanGrow = true;
            rpt_footertable.CanShrink = true;
            cJTXRTableRow commentrow = new cJTXRTableRow();
            commentrow.CanShrink = true;
            commentrow.CanGrow = true;

            cJTXRTableCell cell1f = new cJTXRTableCell();
            cell1f.Top = 0;
            cell1f.Height = 20;
            cell1f.Width = 20;
            cell1f.Controls.Add(lab_comment);

            cJTXRTableCell cell2f = new cJTXRTableCell();
            cell2f.Top = 0;
            cell2f.Height = 20;
            cell2f.Controls.Add(txb_comment);

            commentrow.Cells.Add(cell1f);
            commentrow.Cells.Add(cell2f);

            rpt_footertable.Rows.Add(commentrow);

            gfGroupFooter.Controls.Add(rpt_footertable);

            this.detrep.Bands.Add(ghGroupHeader);
            this.detrep.Bands.Add(gfGroupFooter);
            #endregion
            

            ////////////////////////////////////////////////////////////////////////////
            #region *** Parameter Standard tekst og Svar ***
            cJTXRText txb_prompt = new cJTXRText();
            
            // The column name is built with LangSuffix, matching the alias written into the SQL.
            // Both must use the same suffix or the binding finds no column.
            txb_prompt.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.std_description_" + NordeNia.cStartData.LangSuffix));
            txb_prompt.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.txb_prompt_BeforePrint);
            txb_prompt.Location = new Point(0, 0);
            txb_prompt.Width = 100;
            txb_prompt.HeightF = 15;
            txb_prompt.CanGrow = true;
            txb_prompt.Font = new Font("Arial", 9, FontStyle.Regular);

            rptd_Section.Controls.Add(txb_prompt);
            
            // Shows the raw parameter value. Its BeforePrint may swap in the combobox description,
            // append a unit, or cancel printing.
            cJTXRText txb_value = new cJTXRText();
            txb_value.DataBindings.Add(new XRBinding("Text", ds_data, "tasks.tekn_verdi"));
            txb_value.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.txb_value_BeforePrint);
            txb_value.Location = new Point(100, 0);
            txb_value.Width = i_width - 100 - 5;
            txb_value.Multiline = true;
            txb_value.HeightF = 15;
            txb_value.CanGrow = true;
            txb_value.Font = new Font("Arial", 9, FontStyle.Regular);

            rptd_Section.Controls.Add(txb_value);

            rptd_Section.Height = 0;
            #endregion

            return rptd_Section;
        }

        #region *** Standard maintenance ***
        /// <summary>
        /// Runs once per task group header. An empty objectid, as on equipment rows with no task,
        /// or an empty lookup result cancels the label. Otherwise the text gets a fixed caption
        /// line in front.
        /// </summary>
        private void txb_stdtext_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            string s_text = "";

            Object currentrow_current = this.detrep.GetCurrentRow();
            if (currentrow_current != null)
            {
                DataRow dr = ((DataRowView)currentrow_current).Row;

                if (dr != null)
                {
                    string s_id;
                    if (dr.Table.Columns.Contains("objectid"))
                    {
                        s_id = dr["objectid"].ToString();
                        if (s_id != "")
                        {
                            // The lookup happens at print time with the active connection, one
                            // query per task header. Its true argument is passed through
                            // unchanged.
                            s_text = WELDEBEX.cCommonSQL.GetStandardMaintenanceText(JTDBConn.cActiveConn.ActiveConn, s_id, true);
                        }

                        if (s_text != "")
                        {
                            ((XRLabel)sender).Text = string.Format("Standard skjøtselsbeskrivelse:\r\n{0}", s_text);
                            return;
                        }
                        else
                        {
                            // Cancelling stops only this label from printing. The table row it
                            // sits in is marked CanShrink.
                            e.Cancel = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region *** Comment ***
        /// <summary>
        /// Shows the "Kommentar:" caption only when kommentar is non-blank after trimming. A blank
        /// or null comment cancels the label, because DBNull's ToString yields an empty string.
        /// </summary>
        private void lab_comment_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            Object currentrow_current = this.detrep.GetCurrentRow();
            if (currentrow_current != null)
            {
                DataRow dr = ((DataRowView)currentrow_current).Row;

                if (dr != null)
                {
                    if (dr.Table.Columns.Contains("kommentar"))
                    {
                        if (dr["kommentar"].ToString().Trim() != "")
                        {
                            ((XRLabel)sender).Text = "Kommentar:";
                            return;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Uses the same non-blank test as lab_comment_BeforePrint, so the caption and the comment
        /// text always print or are hidden together. The untrimmed comment is shown as is.
        /// </summary>
        private void txb_comment_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            Object currentrow_current = this.detrep.GetCurrentRow();
            if (currentrow_current != null)
            {
                DataRow dr = ((DataRowView)currentrow_current).Row;

                if (dr != null)
                {
                    if (dr.Table.Columns.Contains("kommentar"))
                    {
                        string s_comment = dr["kommentar"].ToString();
                        if (s_comment.Trim() != "")
                        {
                            ((XRLabel)sender).Text = s_comment;
                            return;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region *** Anlegg-navn ***
        /// <summary>
        /// Replaces the bound plant code with the row's description. A missing column leaves an
        /// empty string, which clears the label rather than keeping the code.
        /// </summary>
        private void txb_anl_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            Object currentrow_current = this.detrep.GetCurrentRow();
            if (currentrow_current != null)
            {
                DataRow dr = ((DataRowView)currentrow_current).Row;

                if (dr != null)
                {
                    string s_navn = "";

                    if (dr.Table.Columns.Contains("description"))
                    {
                        s_navn = dr["description"].ToString();
                    }

                    ((XRLabel)sender).Text = s_navn;
                }
            }
        }
        #endregion

        #region *** Objekt-navn ***
        /// <summary>
        /// Builds the object line from group code and type, group and type names looked up in the
        /// database, the object name, and the quantity with its unit. Names repeated elsewhere are
        /// dropped first. For code G, type T, group name X, type name Y, navn "X - Y" and mengde 12
        /// m, both looked-up names are cleared and the result is "G.T - X - Y - 12 m".
        /// </summary>
        private void txb_obj_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            Object currentrow_current = this.detrep.GetCurrentRow();
            if (currentrow_current != null)
            {
                DataRow dr = ((DataRowView)currentrow_current).Row;

                if (dr != null)
                {
                    string s_gruppe = "";
                    string s_type = "";
                    string s_txt = "";
                    string s_gruppenavn = "";
                    string s_typenavn = "";

                    // navn is read without a column check. Plant-level rows carry the fixed name
                    // from the query, so with no group code and no quantity the line is just that
                    // name.
                    string s_navn = dr["navn"].ToString();

                    if (dr.Table.Columns.Contains("objgrp_code"))
                    {
                        s_gruppe = dr["objgrp_code"].ToString();
                        
                        // Two database lookups run per object header: the group description, then
                        // the type description keyed by both group code and type.
                        JTDBConn.cActiveConn.ActiveConn.GetText
                            ("select description_" + NordeNia.cStartData.LangSuffix + " " +
                              "from objgrp " +
                             "where objgrp_code = '" + SqlText(s_gruppe) + "'", ref s_gruppenavn);
                        // GetText can return the marker "NOTVALID", which is treated as an empty
                        // name so that the joins below skip it.
                        if (s_gruppenavn == "NOTVALID") { s_gruppenavn = ""; }
                    }

                    if (dr.Table.Columns.Contains("objgrp_type"))
                    {
                        s_type = dr["objgrp_type"].ToString();

                        JTDBConn.cActiveConn.ActiveConn.GetText
                            ("select description_" + NordeNia.cStartData.LangSuffix + " " +
                              "from objgrptype " +
                             "where objgrp_code = '" + SqlText(s_gruppe) + "' " +
                               "and objgrp_type = '" + SqlText(s_type) + "'", ref s_typenavn);
                        if (s_typenavn == "NOTVALID") { s_typenavn = ""; }
                    }

                    // fjerne navn som er lik mengdegruppe-navn
                    if (s_navn == s_gruppenavn + " - " + s_typenavn)
                    {
                        // When navn already equals "group name - type name", both looked-up names
                        // are dropped so the same text is not printed twice.
                        s_gruppenavn = "";
                        s_typenavn = "";
                    }

                    // fjerne type-navn som er lik mengde-navn
                    if (s_gruppenavn == s_typenavn)
                    {
                        // Two empty names also compare equal here, which is harmless because the
                        // type name stays empty.
                        s_typenavn = "";
                    }

                    if (s_navn == s_gruppenavn)
                    {
                        s_gruppenavn = "";
                    }
                    if (s_navn == s_typenavn)
                    {
                        s_typenavn = "";
                    }

                    // The code part becomes "group.type" only when a group code exists. With an
                    // empty group code it stays empty even if a type code is present.
                    s_txt = s_gruppe;

                    if (s_txt.Length > 0)
                    {
                        s_txt = s_txt + "." + s_type;
                    }


                    if (s_txt.Length > 0 && s_gruppenavn.Length > 0)
                    {
                        s_txt += "  ";
                    }
                    if (s_gruppenavn.Length > 0)
                    {
                        s_txt += s_gruppenavn;
                    }

                    if (s_txt.Length > 0 && s_typenavn.Length > 0)
                    {
                        s_txt = s_txt + " - ";
                    }
                    if (s_typenavn.Length > 0)
                    {
                        s_txt += s_typenavn;
                    }

                    if (s_txt.Length > 0 && s_navn.Length > 0)
                    {
                        s_txt = s_txt + " - ";
                    }
                    if (s_navn.Length > 0)
                    {
                        s_txt += s_navn;
                    }
                    
                    // The quantity comes from the query's case on enhet. A null quantity reads as
                    // an empty string, so no trailing " - quantity unit" is added.
                    if (dr["mengde"].ToString().Length > 0)
                    {
                        s_txt = s_txt + " - " + dr["mengde"].ToString() + " " + dr["enhet"].ToString();
                    }


                    ((XRLabel)sender).Text = s_txt;
                }
            }
        }
        #endregion

        #region *** Parameterskjemaet Ledetekst og Parameterinnstillinger ***
        /// <summary>
        /// Formats the parameter prompt. The "Andre krav" combobox row is the one exception: a "Ja"
        /// value keeps it with a colon, and any other value hides it and sets b_SkipParameters.
        /// That hides every later parameter row of the same task until the next task header.
        /// </summary>
        private void txb_prompt_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Once a task's "Andre krav" row has answered something other than "Ja", this skips
            // the prompt of every following row of that task.
            if (b_SkipParameters)
            {
                e.Cancel = true;
                return;
            }
            Object currentrow_current = this.detrep.GetCurrentRow();
            if (currentrow_current != null)
            {
                DataRow dr_current = ((DataRowView)currentrow_current).Row;

                if (dr_current != null)
                {
                    XRLabel lab = (XRLabel)sender;

                    // All four tests must pass. The description is compared with the exact text
                    // "Andre krav", and fieldtype is compared after upper-casing.
                    if (dr_current.Table.Columns.Contains("fieldtype") &&
                        dr_current["fieldtype"].ToString().ToUpper() == "COMBOBOX" &&
                        dr_current.Table.Columns.Contains("std_description_" + NordeNia.cStartData.LangSuffix) &&
                        dr_current["std_description_" + NordeNia.cStartData.LangSuffix].ToString() == "Andre krav")
                    {
                        if (dr_current["tekn_verdi"].ToString() == "Ja")
                        {
                            lab.Text = lab.Text + ":";
                        }
                        else
                        {
                            // Rows within a task are ordered by tek_nr, and the query gives the
                            // 'andrekrav' mapping the number 200. Rows sorting after it are the
                            // ones the flag hides.
                            e.Cancel = true;
                            b_SkipParameters = true;
                        }
                    }
                    else if (lab.Text.Length > 0)
                    {
                        // Non-empty prompts get one text substitution and a trailing colon. An
                        // empty prompt is left empty, without a colon.
                        lab.Text = lab.Text.Replace("Anlegg/installasjon", "Anlegg / installasjon");
                        lab.Text = lab.Text + ":";
                    }
                }
            }
        }
        #endregion

        #region *** Parameterinnstillinger skjemaet verdi ***
        /// <summary>
        /// Formats the parameter value. The skip flag and the "Andre krav" row both cancel it.
        /// Other combobox rows show the option description instead of the stored value, and tek_nr
        /// 100 rows get a unit plus a converted figure for km2.
        /// </summary>
        private void txb_value_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (b_SkipParameters)
            {
                e.Cancel = true;
                return;
            }

            Object currentrow_current = this.detrep.GetCurrentRow();
            if (currentrow_current != null)
            {
                DataRow dr_current = ((DataRowView)currentrow_current).Row;

                if (dr_current != null)
                {
                    XRLabel lab = (XRLabel)sender;
                    // For combobox fields the query joins std_taskproc_det_values on the stored
                    // value, so stv_description holds the matching option text. It is empty when
                    // no option matches.
                    if (dr_current.Table.Columns.Contains("fieldtype") && dr_current["fieldtype"].ToString().ToUpper() == "COMBOBOX")
                    {
                        if (dr_current.Table.Columns.Contains("std_description_" + NordeNia.cStartData.LangSuffix) && dr_current["std_description_"+ NordeNia.cStartData.LangSuffix].ToString() == "Andre krav")
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            // Replaces the bound value completely, so the stored code itself is
                            // not printed for combobox fields.
                            lab.Text = dr_current["stv_description_" + NordeNia.cStartData.LangSuffix].ToString();
                        }
                    }
                    else if (dr_current.Table.Columns.Contains("tek_nr") && dr_current["tek_nr"].ToString() == "100") //areal
                    {
                        // The unit is appended even when it is empty, which leaves a trailing
                        // space after the value.
                        lab.Text = lab.Text + " " + dr_current["unit"].ToString();
                        if (dr_current["unit"].ToString() == "km2" && dr_current["tekn_verdi"].ToString().Length > 0)
                        {
                            double d = System.Convert.ToDouble(dr_current["tekn_verdi"].ToString()) * 1000d;
                            lab.Text = lab.Text + "   (= " + System.Convert.ToString(d) + " mål)";
                        }
                    }
                }
            }
        }
        #endregion

        #region *** Oppgave-kode og oppgvae-navn ***
        /// <summary>
        /// Prints the task line as "procedure code - name", and adds " - heading" when the heading
        /// is non-empty and differs from the name. Code P1, name D and heading O give "P1 - D - O".
        /// An empty name gives "P1 - ".
        /// </summary>
        private void txb_js_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            Object currentrow_current = this.detrep.GetCurrentRow();
            if (currentrow_current != null)
            {
                // Clearing the flag here, in the task group header, is what limits the "Andre
                // krav" hiding to a single task.
                b_SkipParameters = false;


                DataRow dr = ((DataRowView)currentrow_current).Row;

                if (dr != null)
                {
                    string s_tpname = "";
                    string s_ovskrift = "";

                    if (dr.Table.Columns.Contains("stp_description_" + NordeNia.cStartData.LangSuffix))
                    {
                        s_tpname = dr["stp_description_" + NordeNia.cStartData.LangSuffix].ToString();
                    }

                    if (dr.Table.Columns.Contains("ovskrift"))
                    {
                        s_ovskrift = dr["ovskrift"].ToString();

                        // The heading is appended only when both texts are non-empty and
                        // different. An empty name with a heading present still prints no heading.
                        if (s_ovskrift.Length > 0 && s_tpname.Length > 0 && s_tpname != s_ovskrift)
                        {
                            s_tpname = s_tpname + " - " + s_ovskrift;
                        }
                    }

                    ((XRLabel)sender).Text = dr["js_taskproc_code"].ToString() + " - " + s_tpname;
                }
            }
        }
        #endregion
    }
}
