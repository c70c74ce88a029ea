/*
 * Drives a Windows Forms editor for one job specification, whose main row sits in the
 * t29jobb_spesifikasjon table of the dataset owned by dbval_object. The constructor picks a form
 * variant from the node and the event string, then creates or loads the data. SetDetPanel finds
 * the generated panel controls by name, keeps references in fields and wires their events. Those
 * handlers keep the main row, the single-row condition table named by s_tabletilst, the property
 * table t270jobb_det and the resource table in step with the controls, and SetTabPages shows or
 * hides tabs by control type and flags. Save copies the recurrence pattern into the row before the
 * base save, and b_duringget stops handlers from writing back while GetData fills controls.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraScheduler;

using JTDBConn;
using WELDEBEX;
using NordeNia;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
namespace SeldaNex
{
    /// <summary>
    /// Form for viewing and editing a job specification.
    /// </summary>
    public class cJobSpecificationForm : cJobForm
    {
        /// <summary>
        /// Input dialog for new comments; cJobSpecificationForm_Click2 creates it for each click
        /// and disposes it and clears the field when the click is handled.
        /// </summary>
        cJTInputBox inputbox;

        /// <summary>
        /// b_template comes from the constructor argument and is forced to true for nodes whose
        /// ObjectCatType2 is M_A. b_newSpec is set for New events and cleared only after a
        /// successful base save, so a failed first save is still treated as a new specification
        /// next time.
        /// </summary>
        bool b_template, b_newSpec;
        /// <summary>
        /// Lookup bound to STYRINGSTYPE. SetTabPages prefers its current value over the stored
        /// control type, so tab visibility follows an unsaved choice.
        /// </summary>
        cJTLookUpEdit txb_jsstyring;
        /// <summary>
        /// Task procedure lookup; changing it can wipe and rebuild the property rows in
        /// t270jobb_det.
        /// </summary>
        cJTLookUpEdit com_taskproc;
        /// <summary>
        /// Set by the first Paint of com_taskproc. Until then com_taskproc_jtcombochanged does
        /// nothing, so values pushed into the lookup while the form is loading do not trigger the
        /// property reset or the confirmation question.
        /// </summary>
        bool b_equiptypepainted;
        /// <summary>
        /// Condition or counter picker, taken from DSP_COUNTER or DSP_CONDITION; its name also
        /// chooses s_tabletilst. If both exist, the later one in ButtonEdits wins.
        /// </summary>
        cJTCodeTextEdit cod_tilst;
        /// <summary>
        /// Equipment display field; cod_tilst_EditValueChanged and SetFields copy the condition id
        /// into it so it renders through the shared formatter.
        /// </summary>
        cJTCodeTextEdit cod_equip;
        /// <summary>
        /// Text fields whose values cod_tilst_EditValueChanged writes into the single condition
        /// row: setpoint and interval for counters, upper and lower limit for conditions.
        /// </summary>
        cJTTextEdit txb_setpoint, txb_interval, txb_upperlimit, txb_lowerlimit;
        /// <summary>
        /// Check boxes for the SJA, condition control and task list flags; each one toggles the
        /// visibility of its matching tab.
        /// </summary>
        cJTCheckEdit chb_sja, chb_tilst, chb_oppg;
        /// <summary>
        /// com_upperlimit and com_lowerlimit are built on demand by SetLimitFields for condition
        /// type D; com_ansvavd and com_utfavd receive the department looked up for a responsible or
        /// executing person.
        /// </summary>
        cJTLookUpEdit com_upperlimit, com_lowerlimit, com_ansvavd, com_utfavd;
        /// <summary>
        /// MRU field bound to JOBBSPES_K; picking a code can fill an empty heading.
        /// </summary>
        cJTMRUEdit mru_jobbspesk;
        /// <summary>
        /// Read-only style memo that shows the task procedure standard text plus the quality
        /// specific text.
        /// </summary>
        cJTMemoEdit mem_stdtext;
        /// <summary>
        /// Due date editor from the panel; SetForfDatoField hides it when executed history exists
        /// and shows txb_forfdato in its place.
        /// </summary>
        cJTDateEdit dt_forfdato;
        /// <summary>
        /// Read-only replacement for dt_forfdato, created once and placed at the same location and
        /// size; its button opens a date chooser that marks the due date as manually changed.
        /// </summary>
        DevExpress.XtraEditors.ButtonEdit txb_forfdato;
        /// <summary>
        /// Resource grid (name contains RESS_ALL); its hyperlinks open article or tool forms for
        /// the focused row.
        /// </summary>
        cJTDetailGridControl grid_ress;
        /// <summary>
        /// Rich text editor bound to TEKST. It can still be null after SetDetPanel;
        /// CreateAnalysisRel then populates TAB_TEKST to find it.
        /// </summary>
        cJTRichEditControlRibbon rtf;
        /// <summary>
        /// One formatter shared by cod_tilst and cod_equip, created the first time either field is
        /// found.
        /// </summary>
        cCounterFormatter count_format;
        /// <summary>
        /// com_kvalitet is the main quality lookup and com_kvalitetdet the property lookup mapped
        /// to kvalitet; the two copy values to each other. com_andrekrav controls visibility of the
        /// extra requirement fields.
        /// </summary>
        cJTLookUpEdit com_sikkerhet, com_prior, com_kvalitet, com_kvalitetdet, com_andrekrav;
        /// <summary>
        /// Recurrence editor placed in the GRP_RECURR group; Save copies its pattern into the main
        /// row and SetFields copies the row back into it.
        /// </summary>
        cJTRecurrenceInfo jt_recurinfo;
        /// <summary>
        /// True only while GetData runs, so change handlers triggered by filling controls do not
        /// write to the condition row or toggle tabs.
        /// </summary>
        bool b_duringget;
        /// <summary>
        /// Remembers that EnableDueFields has already disabled the due-date group for an active
        /// recurrence, so the disabling loop runs once until the fields are enabled again.
        /// </summary>
        bool reccurenceActive;

        /// <summary>
        /// Builds an empty form through the parameterless base constructor; no data is loaded and
        /// the connection argument is not passed on.
        /// </summary>
        public cJobSpecificationForm(JTDBConn.cDBConn conn)
            : base()
        {
            ;
        }

        //Context menu from list must be different than from top
        public cJobSpecificationForm(cDBConn conn, cNodeType jtnode, string s_category, string s_jobevent, bool b_jobtemp)
            : base(conn, jtnode, s_category, s_jobevent)
        {
            // Order of work: fix the variant from the node, create the controls, then either
            // create new data or load existing data, and finally build the detail panel. Every
            // failure is turned into a message or a disposal in the catch blocks below.
            try
            {
                // A template flag from the caller can only be switched on here, never off.
                b_template = b_jobtemp;
                // ObjectCatType2 "M_A" forces template mode. STAT, PRKSKJ and MASTERB fix the
                // variant. In FentaFen, search events open the PRKSKJ variant.
                if (jtnode.ObjectCatType2 == "M_A")
                {
                    //Although it is a normal job, preset the maintenance analysis type.
                    b_template = true;
                }
                else if (jtnode.ObjectCatType2 == "STAT")
                {
                    FormObjectVariant = "STAT";
                }
                else if (jtnode.ObjectCatType2 == "PRKSKJ")
                {
                    FormObjectVariant = "PRKSKJ";
                }
				else if(jtnode.ObjectCatType2 == "MASTERB")
				{
					FormObjectVariant = "MASTERB";
				}
                else if (NordeNia.cStartData.JTAppType == "FentaFen" && s_jobevent.StartsWith("Search"))
                {
                    FormObjectVariant = "PRKSKJ";
                }
                // Runs after the ObjectCatType2 checks, so a node of category J always ends with
                // variant STD and level 1, even if the checks above chose STAT or PRKSKJ.
                if (jtnode.ObjectCategory == "J")
                {
                    FormCategory = "JS";//We must have it in first instance because of differences in functional locations, etc.
                    FormObjectVariant = "STD";
                    FormLevel = 1;
                }

                // The event string decides the path below; its first three characters separate New
                // from Get.
                string s = s_jobevent;
                // Controls must exist before NewData or GetData, because GetData fills fields
                // through SetFields.
                InitializeComponent();

                // New events may carry a suffix such as New_JobSpec_Periodic; only the prefix is
                // checked here, and the suffix is read below.
                if (s.Substring(0, 3) == "New")
                {
                    // A user without update rights on jobspes gets a message, and the
                    // NoPrivilegies exception makes the catch below dispose the form and cancel
                    // showing it.
                    if (!NordeNia.cStartData.CheckUpdatePriv("jobspes"))
                    {
                        JTUserMessage.cUserMessage.ShowMessage(NordeNia.cJTApplicationText.GetUserMessage("NOTPRIV"));
                        throw new Exception("NoPrivilegies");
                    }
                    // Marks the specification as new so Save keeps track of whether the first base
                    // save succeeded.
                    b_newSpec = true;
                    NewData(FormCategory, FormObjectID);
                    // Plain New_JobSpec keeps what NewData produced; suffixed events preset the
                    // new row only when exactly one row exists.
                    if (s != "New_JobSpec" && dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows.Count == 1)
                    {
                        // Each suffix sets styringstype and a matching variant, for example
                        // New_JobSpec_Counter writes 2 and gives variant COUNTER, and
                        // New_JobSpec_Condition writes 7 and gives CONDITION.
                        if (s == "New_JobSpec_Periodic")
                        {
                            dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"] = "1";
                            FormObjectVariant = "PERIODIC";
                        }
                        else if (s == "New_JobSpec_Counter")
                        {
                            dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"] = "2";
                            FormObjectVariant = "COUNTER";
                        }
                        else if (s == "New_JobSpec_Condition")
                        {
                            dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"] = "7";
                            FormObjectVariant = "CONDITION";
                        }
                        else if (s == "New_JobSpec_Corrective")
                        {
                            dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"] = "8";
                            FormObjectVariant = "CORRECTIVE";
                        }
                        else if (s == "New_JobSpec_OneTime")
                        {
                            // One-time specifications store styringstype 5 but share the
                            // CORRECTIVE variant with New_JobSpec_Corrective.
                            dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"] = "5";
                            FormObjectVariant = "CORRECTIVE";
                        }
                        else if (s == "New_JobSpec_Advanced")
                        {
                            // Advanced only changes kategori; styringstype keeps the value NewData
                            // gave it.
                            dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["kategori"] = "ADVANCED";
                            FormObjectVariant = "STD";
                        }
                        else if (s == "New_JobSpec_PeriodicTasklist")
                        {
                            // Periodic task lists get both styringstype 1 and kategori TASKLIST,
                            // the same pair SetFormCategory maps back to TASKLIST when the row is
                            // loaded again.
                            dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"] = "1";
                            dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["kategori"] = "TASKLIST";
                            FormObjectVariant = "TASKLIST";
                        }
                        else
                        {
                            FormObjectVariant = "STD";
                        }

                        // Ends the edit so the preset values are committed to the row before the
                        // panel binds to it.
                        dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0].EndEdit();
                    }
                }
                else if (s.Substring(0, 3) == "Get")
                {
                    if (!GetData(FormObjectID))
                    {
                        throw new Exception("DataNotFound");
                    }
                    // Recomputes the variant from the loaded row, for example styringstype 2 turns
                    // it into COUNTER, so the panel built next matches the stored control type.
                    SetFormCategory(false);
                }

                // A panel that cannot be built leaves nothing to show, so the form is disposed.
                if (!SetDetPanel())
                {
                    Dispose();
                }
            }
            catch (cDBException dbex)
            {
                // Database errors show their message but leave the form undisposed.
                JTUserMessage.cUserMessage.ShowMessage(dbex.JTMessage);
            }
            catch (Exception ex)
            {
                // A FileNotFound failure rolls back the form connection before disposing, dropping
                // anything written during NewData or GetData.
                if (ex.Message == "FileNotFound")
                {
                    formactiveconn.Rollback();
                    Dispose();
                }
                else if (ex.Message == "DataNotFound")
                {
                    Dispose();
                }
                else if (ex.Message == "NoPrivilegies")
                {
                    // Setting CancelFormShow after disposal tells the caller not to show the form
                    // at all.
                    Dispose();
                    CancelFormShow = true;
                }
                else
                {
                    // Any other exception goes to the shared handler and the form stays alive.
                    JTUserMessage.cUserMessage.ExceptionHandling(ex);
                }
            }
        }

        /// <summary>
        /// Only sets the form name; every visible control comes from the detail panel built in
        /// SetDetPanel.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "cJobSpecificationForm";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lets the base build pan_detpanel, then, when that worked, finds the generated controls
        /// by name, keeps references in fields and attaches handlers. The steps after the if block
        /// run even when the base fails; they test for missing controls or rows before using them.
        /// </summary>
        protected override bool SetDetPanel()
        {
            // The base result is returned unchanged, so a false here makes the constructor dispose
            // the form.
            bool b = base.SetDetPanel();
            if (b)
            {
                // Listens for data updates raised by the panel; ReleaseDetPanel removes this
                // handler again.
                pan_detpanel.jtdetpaneldataupdated += new System.EventHandler(pan_detpanel_jtdetpaneldataupdated);
                // The panel is added to the form's own controls, making it the visible body of the
                // form.
                Controls.Add(pan_detpanel);
                // Keeps the rich text field bound to TEKST; if several match, the last one wins.
                for (int i = 0; i < pan_detpanel.RTFEditRibbonFields.Count; i++)
                {
                    if (((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[i]).DataFieldName == "TEKST")
                    {
                        rtf = (cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[i];
                    }
                }

                ///Add events for objects in detpanel we must handle in this class
                if (pan_detpanel.LookupEdits != null)
                {
                    // Lookup names are compared after ToUpper, so matching ignores case.
                    for (int i = 0; i < pan_detpanel.LookupEdits.Count; i++)
                    {
                        // The Paint handler arms com_taskproc_jtcombochanged, which from then on
                        // reacts to task procedure changes.
                        if (pan_detpanel.LookupEdits[i].Name.ToUpper() == "TASKPROC_CODE")
                        {
                            com_taskproc = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
                            com_taskproc.Paint += new System.Windows.Forms.PaintEventHandler(com_taskproc_Paint);
                            com_taskproc.jtcombochanged += new System.EventHandler(com_taskproc_jtcombochanged);
                        }
                        else if (pan_detpanel.LookupEdits[i].Name.ToUpper() == "STYRINGSTYPE")
                        {
                            // Control type changes refresh the tabs and switch the recurrence
                            // group on or off.
                            txb_jsstyring = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
                            txb_jsstyring.jtcombochanged += new System.EventHandler(txb_jsstyring_jtcombochanged);
                        }
                        else if (pan_detpanel.LookupEdits[i].Name.ToUpper() == "SIKKERHET_K")
                        {
                            // A security class change looks up and sets the matching priority in
                            // com_prior.
                            com_sikkerhet = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
                            com_sikkerhet.EditValueChanged += new EventHandler(com_sikkerhet_EditValueChanged);
                        }
                        else if (pan_detpanel.LookupEdits[i].Name.ToUpper() == "MWOPROCCLASS_CODE")
                        {
                            // The main quality field shares com_kvalitet_EditValueChanged with the
                            // quality property lookup found further down.
                            com_kvalitet = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
                            com_kvalitet.EditValueChanged += new EventHandler(com_kvalitet_EditValueChanged);
                        }
                        else if (pan_detpanel.LookupEdits[i].Name.ToUpper() == "PRIORITET")
                        {
                            // Kept only as the target of com_sikkerhet_EditValueChanged.
                            com_prior = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
                        }
                        else if (pan_detpanel.LookupEdits[i].Name.ToUpper() == "UTF_AVD")
                        {
                            com_utfavd = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
                        }
                        else if (pan_detpanel.LookupEdits[i].Name.ToUpper() == "JOBBKAT_K")
                        {
                            com_ansvavd = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
                        }

                        // With standard properties, PropertyFieldMapping turns a control name into
                        // a main-table field name, which is how the property copies of quality and
                        // extra requirements are recognised.
                        if (pan_detpanel.HasStandardProperties)
                        {
                            // A second handler on the shared quality method lets either quality
                            // field update the other and refresh the standard text.
                            if (pan_detpanel.PropertyFieldMapping(pan_detpanel.LookupEdits[i].Name).ToLower() == "kvalitet")
                            {
                                com_kvalitetdet = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
                                com_kvalitetdet.EditValueChanged += new EventHandler(com_kvalitet_EditValueChanged);
                            }
                            else if (pan_detpanel.PropertyFieldMapping(pan_detpanel.LookupEdits[i].Name).ToLower() == "andrekrav")
                            {
                                // The extra requirement lists are created here only, so they stay
                                // null when no andrekrav property exists and ToggleAndreKravFelter
                                // and Save skip them.
                                com_andrekrav = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
                                com_andrekrav.EditValueChanged += new EventHandler(com_andrekrav_EditValueChanged);
                                andrekravfelter = new List<cJTTextEdit>();
                                andrekravlabels = new List<cJTLabel>();
                                // Text controls named 201 to 206 belong to the extra requirement;
                                // they start hidden and ToggleAndreKravFelter shows them when the
                                // choice is Ja.
                                if (pan_detpanel.TextControlsVal != null)
                                {
                                    for (int j = 0; j < pan_detpanel.TextControlsVal.Count; j++)
                                    {
                                        if (pan_detpanel.TextControlsVal[j].Name.ToUpper() == "201")
                                        {
                                            andrekravfelter.Add((cJTTextEdit)pan_detpanel.TextControlsVal[j]);
                                            ((cJTTextEdit)pan_detpanel.TextControlsVal[j]).Visible = false;
                                        }
                                        else if (pan_detpanel.TextControlsVal[j].Name.ToUpper() == "202")
                                        {
                                            andrekravfelter.Add((cJTTextEdit)pan_detpanel.TextControlsVal[j]);
                                            ((cJTTextEdit)pan_detpanel.TextControlsVal[j]).Visible = false;
                                        }
                                        else if (pan_detpanel.TextControlsVal[j].Name.ToUpper() == "203")
                                        {
                                            andrekravfelter.Add((cJTTextEdit)pan_detpanel.TextControlsVal[j]);
                                            ((cJTTextEdit)pan_detpanel.TextControlsVal[j]).Visible = false;
                                        }
                                        else if (pan_detpanel.TextControlsVal[j].Name.ToUpper() == "204")
                                        {
                                            andrekravfelter.Add((cJTTextEdit)pan_detpanel.TextControlsVal[j]);
                                            ((cJTTextEdit)pan_detpanel.TextControlsVal[j]).Visible = false;
                                        }
                                        else if (pan_detpanel.TextControlsVal[j].Name.ToUpper() == "205")
                                        {
                                            andrekravfelter.Add((cJTTextEdit)pan_detpanel.TextControlsVal[j]);
                                            ((cJTTextEdit)pan_detpanel.TextControlsVal[j]).Visible = false;
                                        }
                                        else if (pan_detpanel.TextControlsVal[j].Name.ToUpper() == "206")
                                        {
                                            andrekravfelter.Add((cJTTextEdit)pan_detpanel.TextControlsVal[j]);
                                            ((cJTTextEdit)pan_detpanel.TextControlsVal[j]).Visible = false;
                                        }
                                    }
                                }
                                // The labels LABEL_201 to LABEL_206 are hidden and shown together
                                // with their text fields.
                                if (pan_detpanel.Labels != null)
                                {
                                    for (int j = 0; j < pan_detpanel.Labels.Count; j++)
                                    {
                                        if (pan_detpanel.Labels[j].Name.ToUpper() == "LABEL_201")
                                        {
                                            andrekravlabels.Add((cJTLabel)pan_detpanel.Labels[j]);
                                            ((cJTLabel)pan_detpanel.Labels[j]).Visible = false;
                                        }
                                        else if (pan_detpanel.Labels[j].Name.ToUpper() == "LABEL_202")
                                        {
                                            andrekravlabels.Add((cJTLabel)pan_detpanel.Labels[j]);
                                            ((cJTLabel)pan_detpanel.Labels[j]).Visible = false;
                                        }
                                        else if (pan_detpanel.Labels[j].Name.ToUpper() == "LABEL_203")
                                        {
                                            andrekravlabels.Add((cJTLabel)pan_detpanel.Labels[j]);
                                            ((cJTLabel)pan_detpanel.Labels[j]).Visible = false;
                                        }
                                        else if (pan_detpanel.Labels[j].Name.ToUpper() == "LABEL_204")
                                        {
                                            andrekravlabels.Add((cJTLabel)pan_detpanel.Labels[j]);
                                            ((cJTLabel)pan_detpanel.Labels[j]).Visible = false;
                                        }
                                        else if (pan_detpanel.Labels[j].Name.ToUpper() == "LABEL_205")
                                        {
                                            andrekravlabels.Add((cJTLabel)pan_detpanel.Labels[j]);
                                            ((cJTLabel)pan_detpanel.Labels[j]).Visible = false;
                                        }
                                        else if (pan_detpanel.Labels[j].Name.ToUpper() == "LABEL_206")
                                        {
                                            andrekravlabels.Add((cJTLabel)pan_detpanel.Labels[j]);
                                            ((cJTLabel)pan_detpanel.Labels[j]).Visible = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // MRU fields: the job specification code may fill the heading, and the two person
                // fields fill departments.
                if (pan_detpanel.MRUEdits != null)
                {
                    for (int i = 0; i < pan_detpanel.MRUEdits.Count; i++)
                    {
                        // Picking a code runs mru_jobbspesk_EditValueChanged, which fills ovskrift
                        // only when it is still empty.
                        if (pan_detpanel.MRUEdits[i].Name.ToUpper() == "JOBBSPES_K")
                        {
                            mru_jobbspesk = (cJTMRUEdit)pan_detpanel.MRUEdits[i];
                            mru_jobbspesk.EditValueChanged += new System.EventHandler(this.mru_jobbspesk_EditValueChanged);

                        }
                        else if (pan_detpanel.MRUEdits[i].Name.ToUpper() == "ANSVARLIG_PERSON" || pan_detpanel.MRUEdits[i].Name.ToUpper() == "ANSV_UTF")
                        {
                            ((cJTMRUEdit)pan_detpanel.MRUEdits[i]).EditValueChanged += new System.EventHandler(this.AnsvOrUtfPersonChanged);
                        }
                    }
                }

                if (pan_detpanel.MemoEdits != null)
                {
                    for (int i = 0; i < pan_detpanel.MemoEdits.Count; i++)
                    {
                        // The standard text memo is written by com_kvalitet_EditValueChanged;
                        // without it no standard text is built.
                        if (pan_detpanel.MemoEdits[i].Name.ToUpper() == "DSP_STDTEXT")
                        {
                            mem_stdtext = (cJTMemoEdit)pan_detpanel.MemoEdits[i];
                        }
                    }
                }

                if (pan_detpanel.DateEdits != null)
                {
                    for (int i = 0; i < pan_detpanel.DateEdits.Count; i++)
                    {
                        // The due date editor; SetForfDatoField decides whether it or a read-only
                        // button field is shown.
                        if (pan_detpanel.DateEdits[i].Name.ToUpper() == "FORFDATO")
                        {
                            dt_forfdato = (cJTDateEdit)pan_detpanel.DateEdits[i];
                        }
                    }
                }

                // All three flag boxes share chb_CheckedChanged, which sets the visibility of
                // every matching tab from every box each time.
                if (pan_detpanel.CheckEdits != null)
                {
                    for (int i = 0; i < pan_detpanel.CheckEdits.Count; i++)
                    {
                        if (pan_detpanel.CheckEdits[i].Name.ToUpper() == "SJA")
                        {
                            chb_sja = (cJTCheckEdit)pan_detpanel.CheckEdits[i];
                            chb_sja.CheckedChanged += new System.EventHandler(chb_CheckedChanged);
                        }
                        else if (pan_detpanel.CheckEdits[i].Name.ToUpper() == "TILSTKONTR")
                        {
                            chb_tilst = (cJTCheckEdit)pan_detpanel.CheckEdits[i];
                            chb_tilst.CheckedChanged += new System.EventHandler(chb_CheckedChanged);
                        }
                        else if (pan_detpanel.CheckEdits[i].Name.ToUpper() == "OPPGLISTE")
                        {
                            chb_oppg = (cJTCheckEdit)pan_detpanel.CheckEdits[i];
                            chb_oppg.CheckedChanged += new System.EventHandler(chb_CheckedChanged);
                        }
                    }
                }

                // Grid names are matched with IndexOf, so a grid whose name merely contains
                // GRID_SJA, RESS_ALL, RCM_JS or TILS_T_JS is picked up; the first matching branch
                // wins.
                if (pan_detpanel.ListGrids != null)
                {
                    for (int i = 0; i < pan_detpanel.ListGrids.Count; i++)
                    {
                        // SJA, resource and RCM grids all send toolbar clicks to
                        // temp_jttoolbarclicked, which decides by event type.
                        if (pan_detpanel.ListGrids[i].Name.ToUpper().IndexOf("GRID_SJA") > -1)
                        {
                            ((cJTDetailGridControl)pan_detpanel.ListGrids[i]).jttoolbarclicked += new System.EventHandler(this.temp_jttoolbarclicked);
                        }
                        else if (pan_detpanel.ListGrids[i].Name.ToUpper().IndexOf("RESS_ALL") > -1)
                        {
                            // Only the resource grid also handles hyperlinks, for article and tool
                            // status.
                            grid_ress = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
                            grid_ress.jttoolbarclicked += new System.EventHandler(this.temp_jttoolbarclicked);
                            grid_ress.jthyperlinkclicked += new EventHandler(grid_ress_jthyperlinkclicked);
                        }
                        else if (pan_detpanel.ListGrids[i].Name.ToUpper().IndexOf("RCM_JS") > -1)
                        {
                            ((cJTDetailGridControl)pan_detpanel.ListGrids[i]).jttoolbarclicked += new System.EventHandler(temp_jttoolbarclicked);
                        }
                        else if(pan_detpanel.ListGrids[i].Name.ToUpper().IndexOf("TILS_T_JS")> -1)
                        {
                            // With parameter ShowCondInList set to J, the condition grid is
                            // switched to list view once when the panel is built.
                            cJTDetailGridControl grid = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
                            if(NordeNia.cStartData.GetJTParameter("ShowCondInList") == "J")
                            {
                                grid.ToggleListView();
                            }
                        }
                    }
                }

                // DSP_COUNTER and DSP_CONDITION both become cod_tilst; the name only decides which
                // condition table s_tabletilst points to.
                for (int i = 0; i < pan_detpanel.ButtonEdits.Count; i++)
                {
                    if (pan_detpanel.ButtonEdits[i].Name.ToUpper() == "DSP_COUNTER" ||
                        pan_detpanel.ButtonEdits[i].Name.ToUpper() == "DSP_CONDITION")
                    {
                        cod_tilst = (cJTCodeTextEdit)pan_detpanel.ButtonEdits[i];
                        // Created once and shared with cod_equip; the connection is the form's
                        // active connection.
                        if (count_format == null)
                        {
                            count_format = new cCounterFormatter(formactiveconn);
                        }
                        // With a custom format type, the format string is passed to count_format,
                        // which lets one formatter render the counter field and the equipment
                        // field differently.
                        cod_tilst.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                        cod_tilst.Properties.DisplayFormat.FormatString = "COUNTER";
                        cod_tilst.Properties.DisplayFormat.Format = count_format;
                        cod_tilst.EditValueChanged += new EventHandler(cod_tilst_EditValueChanged);
                        // Counter specifications use t246js_tilstander_e and condition
                        // specifications t246js_tilstander_m, which cod_tilst_EditValueChanged
                        // uses to pick the columns it writes.
                        if (pan_detpanel.ButtonEdits[i].Name.ToUpper() == "DSP_COUNTER")
                        {
                            s_tabletilst = "t246js_tilstander_e";
                        }
                        else
                        {
                            s_tabletilst = "t246js_tilstander_m";
                        }
                    }

                    // The equipment field uses the same formatter with the EQUIP format string and
                    // receives no change handler.
                    if (pan_detpanel.ButtonEdits[i].Name.ToUpper() == "DSP_EQUIP")
                    {
                        cod_equip = (cJTCodeTextEdit)pan_detpanel.ButtonEdits[i];
                        if (count_format == null)
                        {
                            count_format = new cCounterFormatter(formactiveconn);
                        }
                        cod_equip.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                        cod_equip.Properties.DisplayFormat.FormatString = "EQUIP";
                        cod_equip.Properties.DisplayFormat.Format = count_format;
                    }

                    // The MIRR_OBJECTID button opens the control type chooser in temp_ButtonClick.
                    if (pan_detpanel.ButtonEdits[i].Name.ToUpper() == "MIRR_OBJECTID")
                    {
                        ((cJTCodeTextEdit)pan_detpanel.ButtonEdits[i]).ButtonClick += new ButtonPressedEventHandler(temp_ButtonClick);
                    }
                }

                // Limit, setpoint and interval fields all use cod_tilst_EditValueChanged, which
                // writes every one of these fields into the condition row, not only the sender.
                for (int i = 0; i < pan_detpanel.TextControlsVal.Count; i++)
                {
                    if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "DSP_UPPERLIMIT")
                    {
                        txb_upperlimit = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
                        txb_upperlimit.EditValueChanged += new EventHandler(cod_tilst_EditValueChanged);
                    }
                    if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "DSP_LOWERLIMIT")
                    {
                        txb_lowerlimit = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
                        txb_lowerlimit.EditValueChanged += new EventHandler(cod_tilst_EditValueChanged);
                    }
                    if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "DSP_NEXTSETPOINT")
                    {
                        txb_setpoint = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
                        txb_setpoint.EditValueChanged += new EventHandler(cod_tilst_EditValueChanged);
                    }
                    if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "DSP_INTERVAL")
                    {
                        txb_interval = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
                        txb_interval.EditValueChanged += new EventHandler(cod_tilst_EditValueChanged);
                    }
                }

                // The BTN_NEWC button adds a comment through cJobSpecificationForm_Click2.
                for (int i = 0; i < pan_detpanel.Buttons.Count; i++)
                {
                    if (pan_detpanel.Buttons[i].Name.ToUpper() == "BTN_NEWC")
                    {
                        pan_detpanel.Buttons[i].Click += new EventHandler(cJobSpecificationForm_Click2);
                    }
                }

                // The ALTJOBB_K text field is looked up only when this application parameter is J.
                if (NordeNia.cStartData.GetJTParameter("AgressoArbeidsordreKobling") == "J")
                {
                    for (int i = 0; i < pan_detpanel.TextControlsVal.Count; i++)
                    {//Add the Jobb_altjobb_k fields to be set by the user
                        if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "ALTJOBB_K")
                        {
                            txb_altjobb = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
                            // The field update runs only for a specification that already exists
                            // in the database.
                            if (dbval_object.ObjectFound)
                            {
                                UpdateAgressoField();
                            }
                        }
                    }
                }

                // The recurrence editor is added to GRP_RECURR and starts disabled;
                // txb_jsstyring_jtcombochanged enables it when control type 1 is chosen.
                for (int i = 0; i < pan_detpanel.Groups.Count; i++)
                {
                    if (pan_detpanel.Groups[i].Name.ToUpper() == "GRP_RECURR")
                    {
                        jt_recurinfo = new cJTRecurrenceInfo();
                        jt_recurinfo.Dock = DockStyle.Fill;
                        pan_detpanel.Groups[i].Controls.Add(jt_recurinfo);
                        jt_recurinfo.RecurrenceTypeChanged += new System.EventHandler(jt_recurinfo_RecurrenceTypeChanged);
                        // Disabling the parent group disables the whole recurrence editor with it.
                        jt_recurinfo.Parent.Enabled = false;
                    }
                }
            }
            // In Get mode the condition, due date and recurrence controls are filled only now that
            // the references above exist.
            if (s_formmode == "Get")
            {
                SetFields();
            }
            // Tabs, statistics and extra requirement fields are set for both New and Get mode.
            SetTabPages();
            SetStatistics();
            ToggleAndreKravFelter();

            return b;
        }

        /// <summary>
        /// Passes the changed lookup to GetOtherText.
        /// </summary>
        private void CJobSpecificationForm_EditValueChanged(object sender, EventArgs e)
        {
            GetOtherText(sender);
        }

        /// <summary>
        /// When a lookup value is 99 or 9, opens a modal input box titled with the fixed prompt and
        /// prefilled with the lookup's display text. Null values are skipped, and the sender must
        /// be a LookUpEdit for the casts to succeed.
        /// </summary>
        private static void GetOtherText(object sender)
        {
            //If user has chosen 'Annet', user must specify standardText
            if (((LookUpEdit)sender).EditValue != null)
            {
                if (((LookUpEdit)sender).EditValue.ToString() == "99" || ((LookUpEdit)sender).EditValue.ToString() == "9")
                {
                    cJTInputBox inputbox = new cJTInputBox("Angi annen beskrivelse", ((LookUpEdit)sender).Properties.GetDisplayText(((LookUpEdit)sender).EditValue));
                    inputbox.ShowDialog();
                }
            }
        }
      
        /// <summary>
        /// Text fields 201 to 206 and their labels, collected in SetDetPanel; null when no extra
        /// requirement property exists.
        /// </summary>
        private List<cJTTextEdit> andrekravfelter;//This is the fields needed with an AndreKrav
        private List<cJTLabel> andrekravlabels;//This is the fields needed with an AndreKrav

        /// <summary>
        /// Re-evaluates the visibility of the extra requirement fields whenever the choice changes.
        /// </summary>
        private void com_andrekrav_EditValueChanged(object sender, EventArgs e)
        {
            ToggleAndreKravFelter();
        }

        /// <summary>
        /// Shows the extra requirement fields and labels only when com_andrekrav holds exactly Ja
        /// and hides them for any other value, including null. Save may switch Ja to Nei when every
        /// field is empty.
        /// </summary>
        private void ToggleAndreKravFelter()
        {
            bool showfields = false;
            if(com_andrekrav != null && com_andrekrav.EditValue != null && com_andrekrav.EditValue.ToString() == "Ja")
            {
                showfields = true;
            }
            if(andrekravfelter != null)
            {
                foreach(cJTTextEdit te in andrekravfelter)
                {
                    te.Visible = showfields;
                }
            }
            if(andrekravlabels != null)
            {
                foreach(cJTLabel te in andrekravlabels)
                {
                    te.Visible = showfields;
                }
            }
        }

        /// <summary>
        /// Fills a department lookup from the person just chosen. The sender's Tag must hold a
        /// cControl whose FieldName tells whether it is the responsible person or the executing
        /// person.
        /// </summary>
        private void AnsvOrUtfPersonChanged(object sender, EventArgs e)
        {
            if(((cJTMRUEdit)sender).Tag != null)
            {
                string propname = ((cControl)((cJTMRUEdit)sender).Tag).FieldName.ToLower();
                // A cleared person field is read as an empty string.
                string avd = Convert.ToString(((cJTMRUEdit)sender).EditValue);
                // Quotes in the person value are doubled to keep the SQL literal intact, for
                // example ab'c becomes ab''c.
                object o_avd = HelpClasses.GetDBText("select avd from t146person where person_t = '" + avd.Replace("'", "''") + "'");

                // ansvarlig_person fills com_ansvavd and ansv_utf fills com_utfavd; a field whose
                // lookup was not found is skipped.
                if(com_ansvavd != null && propname == "ansvarlig_person")
                {
                    com_ansvavd.EditValue = o_avd;
                }
                else if(com_utfavd != null && propname == "ansv_utf")
                {
                    com_utfavd.EditValue = o_avd;
                }
            }
        }

        /// <summary>
        /// A new recurrence type can lock or unlock the due date group through EnableDueFields.
        /// </summary>
        private void jt_recurinfo_RecurrenceTypeChanged(object sender, EventArgs e)
        {
            EnableDueFields(false);
        }

        /// <summary>
        /// Lets the user change the control type of a stored specification. Choosing A keeps
        /// styringstype and sets kategori ADVANCED; any other choice stores that type with kategori
        /// JS. For example, stored 1 and JS with A chosen becomes 1 and ADVANCED, while choosing 2
        /// gives 2 and JS.
        /// </summary>
        private void temp_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string styringstype = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"].ToString();
            string kategori = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["kategori"].ToString();

            ChooseControlType ct = new ChooseControlType(styringstype, kategori);
            if (ct.ShowDialog() == DialogResult.OK)
            {
                string newstyringstype = ct.ControlType;
                string newkategori = kategori;
                if (newstyringstype == "A")
                {
                    newkategori = "ADVANCED";
                    newstyringstype = styringstype;
                }
                else
                {
                    newkategori = "JS";
                }

                // Only an actual change is saved and followed by a ReLoad event, so the form is
                // rebuilt for the new type.
                if (newstyringstype != styringstype || newkategori != kategori)
                {
                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"] = newstyringstype;
                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["kategori"] = newkategori;
                    Save();
                    SendEventFormUpdated("ReLoad");
                }
            }
        }

        /// <summary>
        /// Handles a new task procedure once the lookup has been painted and the main row exists.
        /// Empty values are normalised to NULL so that both sides compare as strings.
        /// </summary>
        private void com_taskproc_jtcombochanged(object sender, EventArgs e)
        {
            if (b_equiptypepainted && dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count > 0)
            {

                string oldval = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["taskproc_code"].ToString();
                string newval = "";
                if (com_taskproc.EditValue != null)
                {
                    newval = com_taskproc.EditValue.ToString();
                }
                if (newval == null || newval.Length == 0)
                {
                    newval = "NULL";
                }
                if (oldval == null || oldval.Length == 0)
                {
                    oldval = "NULL";
                }

                // Going from empty to a code needs no question; replacing one code with another
                // asks the user first.
                string s_answer = "No";
                if (newval != oldval)
                {
                    if (oldval == "NULL")
                    {
                        s_answer = "Yes";
                    }
                    else
                    {
                        s_answer = JTUserMessage.cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKCHANGEEQUIPTYPE"), cStartData.JTFormTitle);
                    }
                    // On Yes, all property rows are deleted backwards, because deleting a row
                    // still in Added state removes it from Rows and would shift the indexes of a
                    // forward loop.
                    if (s_answer == "Yes")
                    {
                        //First remove and clean up properties
                        for (int i = dbval_object.DSObject.Tables["t270jobb_det"].Rows.Count - 1; i > -1; i--)
                        {
                            dbval_object.DSObject.Tables["t270jobb_det"].Rows[i].Delete();
                        }

                        // A non-empty new code is written to the row, new property rows are
                        // created for it and the panel is refreshed with them.
                        if (newval != "NULL")
                        {
                            dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["taskproc_code"] = newval;

                            dbval_object.NewProperties(newval);
                            pan_detpanel.UpdatePanelData(FormObjectID, FormCategory, newval);
                        }
                    }
                    else
                    {
                        // On No the old code is put back; oldval is a real code here, because the
                        // question is only asked when it is not NULL.
                        com_taskproc.Text = oldval;
                    }
                }

                // FormObjectPropType follows the lookup, and the quality property lookup is
                // searched for again because the panel may have rebuilt its controls.
                if (com_taskproc.EditValue != null)
                {
                    FormObjectPropType = com_taskproc.EditValue.ToString();
                    if (pan_detpanel.LookupEdits != null)
                    {
                        for (int i = 0; i < pan_detpanel.LookupEdits.Count; i++)
                        {
                            if (pan_detpanel.PropertyFieldMapping(pan_detpanel.LookupEdits[i].Name).ToLower() == "kvalitet")
                            {
                                com_kvalitetdet = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
                                com_kvalitetdet.EditValueChanged += new EventHandler(com_kvalitet_EditValueChanged);
                            }
                        }
                    }
                }
                else
                {
                    FormObjectPropType = "";
                }
            }
        }

        /// <summary>
        /// Marks the task procedure lookup as drawn, which arms com_taskproc_jtcombochanged.
        /// </summary>
        private void com_taskproc_Paint(object sender, PaintEventArgs e)
        {
            b_equiptypepainted = true;
        }

        /// <summary>
        /// Keeps the main quality field and the quality property field equal and rebuilds the
        /// standard text; both lookups use this handler, so the sender's name decides the copy
        /// direction.
        /// </summary>
        private void com_kvalitet_EditValueChanged(object sender, EventArgs e)
        {
            if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows.Count > 0)
            {
                // A change in the main field is copied to the property field only when the main
                // value is non-empty.
                if (((Control)sender).Name.ToUpper() == "MWOPROCCLASS_CODE")
                {//Copy the quality from the main field to the property field
                    if (com_kvalitetdet != null && com_kvalitetdet.EditValue != com_kvalitet.EditValue
                        && com_kvalitet.EditValue != null && com_kvalitet.EditValue.ToString().Length > 0)
                    {
                        com_kvalitetdet.EditValue = com_kvalitet.EditValue;
                    }
                }
                else if (com_kvalitet != null && com_kvalitetdet != null && com_kvalitetdet.EditValue != com_kvalitet.EditValue
                    && com_kvalitetdet.EditValue != null && com_kvalitetdet.EditValue.ToString().Length > 0)
                {//Copy the quality from the property field to the main field
                    com_kvalitet.EditValue = com_kvalitetdet.EditValue;
                }

                // The standard text is the task procedure text, followed by the text stored for
                // the chosen quality when one exists.
                if (mem_stdtext != null)
                {//Show the standard text for the task procedure and the chosen quality
                    // The task procedure comes from the dataset row, not the lookup, so it
                    // reflects the value last written to the row.
                    string taskproc = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["taskproc_code"].ToString();
                    string quality = "";
                    if (com_kvalitetdet != null)
                    {
                        // An empty quality lookup is read as an empty string.
                        quality = Convert.ToString(com_kvalitetdet.EditValue);
                    }
                    else if (com_kvalitet != null)
                    {
                        quality = Convert.ToString(com_kvalitet.EditValue);
                    }

                    // Without a task procedure the memo is cleared.
                    if (taskproc.Length > 0)
                    {
                        string stdtext = "";
                        string qualitytext = "";
                        stdtext = HelpClasses.GetDBText("select stdtekst from std_taskproc where taskproc_code = '" + taskproc.Replace("'", "''") + "'").ToString();
                        // The quality text is looked up only for a non-empty quality, so for an
                        // empty quality qualitytext stays empty.
                        if (quality.Length > 0)
                        {
                            string sql = "select v.std_text from std_taskproc_det_values v, std_taskproc_det d where v.taskproc_code = d.taskproc_code and v.isyindex = d.isyindex and d.isyfieldmapping = 'kvalitet' and v.taskproc_code = '"
                                + taskproc.Replace("'", "''") + "' and v.value_text = '" + quality.Replace("'", "''") + "'";
                            formactiveconn.GetText(sql, ref qualitytext);
                        }
                        // NOTVALID means no quality text row was found. For example stdtext A and
                        // qualitytext B give A, a line break and B; an empty quality gives A
                        // followed by a line break; NOTVALID gives just A.
                        if (qualitytext != "NOTVALID")
                        {
                            mem_stdtext.EditValue = (stdtext.Length > 0 ? stdtext + "\r\n" : "") + qualitytext;
                        }
                        else
                        {
                            mem_stdtext.EditValue = stdtext.Length > 0 ? stdtext : "";
                        }
                    }
                    else
                    {
                        mem_stdtext.EditValue = "";
                    }
                }
            }
        }

        /// <summary>
        /// Fills the empty heading with the description of the chosen job specification code in the
        /// user's language; a non-empty heading is never overwritten.
        /// </summary>
        private void mru_jobbspesk_EditValueChanged(object sender, EventArgs e)
        {
            if (mru_jobbspesk.EditValue != null && mru_jobbspesk.EditValue.ToString().Length > 0)
            {
                string desc = "";
                try
                {
                    if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ovskrift"].ToString().Length == 0)
                    {
                        // The description column name ends in the language suffix, and the code is
                        // quote-doubled before it goes into the SQL.
                        formactiveconn.GetText("select beskrivelse_" + NordeNia.cStartData.LangSuffix + " from t220jobbspes_kode where kode = '" + mru_jobbspesk.EditValue.ToString().Replace("'", "''") + "'", ref desc);
                        // Only a found, non-empty description is written; any exception, such as a
                        // missing row, is swallowed.
                        if (desc.Length > 0 && desc != "NOTVALID")
                        {
                            dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ovskrift"] = desc;
                        }
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Opens the object form for the focused row of the resource grid: an article status link
        /// opens it as RESDEL and a tool status link as TOOL, each only when the row has a kode.
        /// </summary>
        private void grid_ress_jthyperlinkclicked(object sender, EventArgs e)
        {
            string s_url = ((cJTEventArgs)e).EventType;
            if (s_url == "HyperLinkClick_ShowArticleStatus")
            {
                if (grid_ress.MainView != null)
                {
                    DataRow curRow = ((DevExpress.XtraGrid.Views.Base.ColumnView)grid_ress.MainView).GetDataRow(((DevExpress.XtraGrid.Views.Base.ColumnView)grid_ress.MainView).FocusedRowHandle);
                    if (curRow != null && curRow["kode"].ToString().Length > 0)
                    {
                        ArrayList nodelist = new ArrayList();
                        cNodeType n = new cNodeType();
                        n.NodeCode = curRow["kode"].ToString();
                        n.NodeType = "RESDEL";
                        n.ObjectCategory = "RESDEL";
                        n.ObjectCatType = "STD";
                        n.IsObject = false;
                        nodelist.Add(n);

                        // The node list holds one node and is handed to a Get event, which opens
                        // the object outside this form.
                        cJTEvent jtTaskprocEvent = new cJTEvent();
                        jtTaskprocEvent.PerformEvent("Get", nodelist);
                    }
                }
            }
            else if (s_url == "HyperLinkClick_ShowToolStatus")
            {
                if (grid_ress.MainView != null)
                {
                    DataRow curRow = ((DevExpress.XtraGrid.Views.Base.ColumnView)grid_ress.MainView).GetDataRow(((DevExpress.XtraGrid.Views.Base.ColumnView)grid_ress.MainView).FocusedRowHandle);
                    if (curRow != null && curRow["kode"].ToString().Length > 0)
                    {
                        ArrayList nodelist = new ArrayList();
                        cNodeType n = new cNodeType();
                        n.NodeCode = curRow["kode"].ToString();
                        n.NodeType = "TOOL";
                        n.ObjectCategory = "TOOL";
                        n.ObjectCatType = "STD";
                        n.IsObject = false;
                        nodelist.Add(n);

                        cJTEvent jtTaskprocEvent = new cJTEvent();
                        jtTaskprocEvent.PerformEvent("Get", nodelist);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the handlers that SetDetPanel, SetLimitFields and SetStatistics attached, so
        /// the panel controls stop calling back into this form. Removing a new delegate instance
        /// works because delegates with the same target and method compare equal.
        /// </summary>
        protected void ReleaseDetPanel()
        {
            if (pan_detpanel != null)
            {
                pan_detpanel.jtdetpaneldataupdated -= new System.EventHandler(pan_detpanel_jtdetpaneldataupdated);
                if (txb_jsstyring != null)
                {
                    txb_jsstyring.jtcombochanged -= new System.EventHandler(txb_jsstyring_jtcombochanged);
                }
                if (chb_sja != null)
                {
                    chb_sja.CheckedChanged -= new System.EventHandler(chb_CheckedChanged);
                }
                if (chb_tilst != null)
                {
                    chb_tilst.CheckedChanged -= new System.EventHandler(chb_CheckedChanged);
                }
                if (chb_oppg != null)
                {
                    chb_oppg.CheckedChanged -= new System.EventHandler(chb_CheckedChanged);
                }


                if (pan_detpanel.ListGrids != null)
                {
                    for (int i = 0; i < pan_detpanel.ListGrids.Count; i++)
                    {
                        if (pan_detpanel.ListGrids[i].Name.ToUpper().IndexOf("GRID_SJA") > -1)
                        {
                            ((cJTDetailGridControl)pan_detpanel.ListGrids[i]).jttoolbarclicked -= new System.EventHandler(this.temp_jttoolbarclicked);
                        }
                        else if (pan_detpanel.ListGrids[i].Name.ToUpper().IndexOf("RESS_ALL") > -1)
                        {
                            ((cJTDetailGridControl)pan_detpanel.ListGrids[i]).jttoolbarclicked -= new System.EventHandler(this.temp_jttoolbarclicked);
                        }
                    }
                }

                if (cod_tilst != null)
                {
                    cod_tilst.EditValueChanged -= new EventHandler(cod_tilst_EditValueChanged);
                }
                if (txb_upperlimit != null)
                {
                    txb_upperlimit.EditValueChanged -= new EventHandler(cod_tilst_EditValueChanged);
                }
                if (txb_lowerlimit != null)
                {
                    txb_lowerlimit.EditValueChanged -= new EventHandler(cod_tilst_EditValueChanged);
                }
                if (txb_setpoint != null)
                {
                    txb_setpoint.EditValueChanged -= new EventHandler(cod_tilst_EditValueChanged);
                }
                if (txb_interval != null)
                {
                    txb_interval.EditValueChanged -= new EventHandler(cod_tilst_EditValueChanged);
                }
                if (com_upperlimit != null)
                {
                    com_upperlimit.EditValueChanged -= new EventHandler(com_upperlimit_EditValueChanged);
                }
                if (com_lowerlimit != null)
                {
                    com_lowerlimit.EditValueChanged -= new EventHandler(com_lowerlimit_EditValueChanged);
                }

                // BTN_UPD carries the last execution handler that SetStatistics attached for the
                // STAT variant.
                for (int i = 0; i < pan_detpanel.Buttons.Count; i++)
                {
                    if (pan_detpanel.Buttons[i].Name.ToUpper() == "BTN_UPD")
                    {
                        pan_detpanel.Buttons[i].Click -= new EventHandler(cJobSpecificationForm_Click);
                    }
                }
                for (int i = 0; i < pan_detpanel.Buttons.Count; i++)
                {
                    if (pan_detpanel.Buttons[i].Name.ToUpper() == "BTN_NEWC")
                    {
                        pan_detpanel.Buttons[i].Click -= new EventHandler(cJobSpecificationForm_Click2);
                    }
                }
            }
        }

        /// <summary>
        /// Syncs the condition, SJA and task list tabs with their check boxes. It is ignored during
        /// GetData and for the ADVANCED category, and each tab follows its own box whichever box
        /// raised the event.
        /// </summary>
        private void chb_CheckedChanged(object sender, EventArgs e)
        {
            if(b_duringget == false && FormCategory != "ADVANCED" && pan_detpanel != null && pan_detpanel.PanTabControl != null)
            {
                foreach(cJTXtraTabPage tabpage in ((cJTXtraTabControl)pan_detpanel.PanTabControl).TabPages)
                {
                    if(tabpage.Name == "TAB_TILS2")
                    {
                        if(chb_tilst != null)
                            tabpage.PageVisible = chb_tilst.Checked;
                    }
                    else if(tabpage.Name == "TAB_SJA")
                    {
                        if(chb_sja != null)
                            tabpage.PageVisible = chb_sja.Checked;
                    }
                    else if(tabpage.Name == "TAB_SJEKK")
                    {
                        if(chb_oppg != null)
                            tabpage.PageVisible = chb_oppg.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses how condition limits are edited, based on the condition type of the chosen
        /// condition. It does nothing unless exactly one condition row exists and a condition is
        /// chosen.
        /// </summary>
        private void SetLimitFields()
        {//For condition we only need setvalue (and in some cases also verification) connected to a state
            if (s_tabletilst != null && s_tabletilst.Length > 0 && cod_tilst != null && cod_tilst.EditValue != null
                && dbval_object.DSObject.Tables[s_tabletilst].Rows.Count == 1)
            {
                string s_conditiontype = "";
                s_conditiontype = cCondition.GetCondType(formactiveconn, cod_tilst.EditValue.ToString());
                // Type D replaces the free text limits with lookups that list the value scale of
                // the condition's measurement type; the text fields stay as the data carriers.
                if (s_conditiontype == "D")
                {
                    if (txb_upperlimit != null)
                    {
                        txb_upperlimit.Visible = false;
                    }
                    if (txb_lowerlimit != null)
                    {
                        txb_lowerlimit.Visible = false;
                    }

                    // Each lookup is created once, placed over the hidden text field with the same
                    // location and size, and added to the same parent.
                    if (com_upperlimit == null)
                    {
                        // The first query column is v.rang passed through gardetoNumberToString,
                        // so the lookup's value is a string rank; the {objectid} placeholder is
                        // filled by UpdateData with the condition id.
                        com_upperlimit = new cJTLookUpEdit(formactiveconn, "select "
                            + NordeNia.gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t " +
                            "where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {objectid} order by 1");
                        com_upperlimit.Location = txb_upperlimit.Location;
                        com_upperlimit.Size = txb_upperlimit.Size;
                        com_upperlimit.EditValueChanged += new EventHandler(com_upperlimit_EditValueChanged);
                        txb_upperlimit.Parent.Controls.Add(com_upperlimit);
                    }
                    // Each call refreshes the lookup list for the current condition.
                    com_upperlimit.Visible = true;
                    com_upperlimit.UpdateData(cod_tilst.EditValue.ToString());

                    if (com_lowerlimit == null)
                    {
                        com_lowerlimit = new cJTLookUpEdit(formactiveconn, "select "
                            + NordeNia.gardetoDBC.gardetoNumberToString("v.rang") + ", v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t " +
                            "where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = {objectid} order by 1");
                        com_lowerlimit.Location = txb_lowerlimit.Location;
                        com_lowerlimit.Size = txb_lowerlimit.Size;
                        com_lowerlimit.EditValueChanged += new EventHandler(com_lowerlimit_EditValueChanged);
                        txb_lowerlimit.Parent.Controls.Add(com_lowerlimit);
                    }
                    com_lowerlimit.Visible = true;
                    com_lowerlimit.UpdateData(cod_tilst.EditValue.ToString());
                }
                else if (s_conditiontype == "C")
                {
                    // Type C uses neither free text limits nor lookups, so all four fields are
                    // hidden.
                    if (txb_upperlimit != null)
                    {
                        txb_upperlimit.Visible = false;
                    }
                    if (txb_lowerlimit != null)
                    {
                        txb_lowerlimit.Visible = false;
                    }
                    if (com_upperlimit != null)
                    {
                        com_upperlimit.Visible = false;
                    }
                    if (com_lowerlimit != null)
                    {
                        com_lowerlimit.Visible = false;
                    }
                }
                else
                {
                    // Any other type uses the plain text limit fields.
                    if (txb_upperlimit != null)
                    {
                        txb_upperlimit.Visible = true;
                    }
                    if (txb_lowerlimit != null)
                    {
                        txb_lowerlimit.Visible = true;
                    }
                    if (com_upperlimit != null)
                    {
                        com_upperlimit.Visible = false;
                    }
                    if (com_lowerlimit != null)
                    {
                        com_lowerlimit.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the chosen rank into the hidden text field, whose change handler writes it to
        /// nedre_verdi in the condition row.
        /// </summary>
        private void com_lowerlimit_EditValueChanged(object sender, EventArgs e)
        {
            txb_lowerlimit.EditValue = com_lowerlimit.EditValue;
        }
        /// <summary>
        /// Copies the chosen rank into the hidden text field, whose change handler writes it to
        /// ovre_verdi in the condition row.
        /// </summary>
        private void com_upperlimit_EditValueChanged(object sender, EventArgs e)
        {
            txb_upperlimit.EditValue = com_upperlimit.EditValue;
        }

        /// <summary>
        /// Keeps the single row in the condition table in step with the picker and the four value
        /// fields; every one of those fields calls here. Nothing is written during GetData or
        /// before a condition table is known.
        /// </summary>
        private void cod_tilst_EditValueChanged(object sender, EventArgs e)
        {
            if (b_duringget==false && s_tabletilst != null && s_tabletilst.Length > 0)
            {
                // With no condition row, one is created only once a condition is chosen; until
                // then values typed into the limit or setpoint fields are not stored.
                if (dbval_object.DSObject.Tables[s_tabletilst].Rows.Count == 0)
                {//Insert new row with condition.
                    if (cod_tilst != null && cod_tilst.EditValue != null)
                    {
                        DataRow r = dbval_object.DSObject.Tables[s_tabletilst].NewRow();
                        r["tilst_objectid"] = cod_tilst.EditValue;
                        r["paramnr"] = cCondition.GetParamNr(formactiveconn, cod_tilst.EditValue.ToString());
                        // EndEdit commits the new row's values before it is added to the table.
                        r.EndEdit();
                        dbval_object.DSObject.Tables[s_tabletilst].Rows.Add(r);
                        SetLimitFields();
                    }
                }
                else if (dbval_object.DSObject.Tables[s_tabletilst].Rows.Count == 1 && cod_tilst != null && cod_tilst.EditValue != null &&
                    dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["tilst_objectid"].ToString() != cod_tilst.EditValue.ToString())
                {//Update existing row with a new condition.
                    // Choosing a different condition updates the existing row and its parameter
                    // number instead of adding a second row.
                    dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["tilst_objectid"] = cod_tilst.EditValue;
                    dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["paramnr"] = cCondition.GetParamNr(formactiveconn, cod_tilst.EditValue.ToString());
                    SetLimitFields();
                }
                // All fields are written on every call, whichever field changed.
                if (dbval_object.DSObject.Tables[s_tabletilst].Rows.Count == 1)//Update current condition table
                {
                    // Counter rows store settpkt and intervall. A non-empty changed value is
                    // written, an empty string becomes DBNull, and a field that went from a value
                    // to null clears a non-empty column; for example settpkt 100 cleared to an
                    // empty string becomes DBNull.
                    if (s_tabletilst == "t246js_tilstander_e")
                    {//Counter
                        if (txb_setpoint != null)
                        {
                            if (txb_setpoint.EditValue != null)
                            {
                                if (dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["settpkt"].ToString() != txb_setpoint.EditValue.ToString())
                                {
                                    if (txb_setpoint.EditValue.ToString().Length > 0)
                                    {
                                        dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["settpkt"] = txb_setpoint.EditValue;
                                    }
                                    else
                                    {
                                        dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["settpkt"] = Convert.DBNull;
                                    }
                                }
                            }
                            else if (txb_setpoint.OldEditValue != null && dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["settpkt"].ToString().Length > 0)
                            {
                                dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["settpkt"] = Convert.DBNull;
                            }
                        }
                        if (txb_interval != null)
                        {
                            if (txb_interval.EditValue != null)
                            {
                                if (dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["intervall"].ToString() != txb_interval.EditValue.ToString())
                                {
                                    if (txb_interval.EditValue.ToString().Length > 0)
                                    {
                                        dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["intervall"] = txb_interval.EditValue;
                                    }
                                    else
                                    {
                                        dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["intervall"] = Convert.DBNull;
                                    }
                                }
                            }
                            else if (txb_interval.OldEditValue != null && dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["intervall"].ToString().Length > 0)
                            {
                                dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["intervall"] = Convert.DBNull;
                            }
                        }
                    }
                    // Condition rows store ovre_verdi and nedre_verdi with the same rules as the
                    // counter columns.
                    if (s_tabletilst == "t246js_tilstander_m")
                    {//Conditon
                        if (txb_upperlimit != null)
                        {
                            if (txb_upperlimit.EditValue != null)
                            {
                                if (dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["ovre_verdi"].ToString() != txb_upperlimit.EditValue.ToString())
                                {
                                    if (txb_upperlimit.EditValue.ToString().Length > 0)
                                    {
                                        dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["ovre_verdi"] = txb_upperlimit.EditValue;
                                    }
                                    else
                                    {
                                        dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["ovre_verdi"] = Convert.DBNull;
                                    }
                                }
                            }
                            else if (txb_upperlimit.OldEditValue != null && dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["ovre_verdi"].ToString().Length > 0)
                            {
                                dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["ovre_verdi"] = Convert.DBNull;
                            }
                        }
                        if (txb_lowerlimit != null)
                        {
                            if (txb_lowerlimit.EditValue != null)
                            {
                                if (dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["nedre_verdi"].ToString() != txb_lowerlimit.EditValue.ToString())
                                {
                                    if (txb_lowerlimit.EditValue.ToString().Length > 0)
                                    {
                                        dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["nedre_verdi"] = txb_lowerlimit.EditValue;
                                    }
                                    else
                                    {
                                        dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["nedre_verdi"] = Convert.DBNull;
                                    }
                                }
                            }
                            else if (txb_lowerlimit.OldEditValue != null && dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["nedre_verdi"].ToString().Length > 0)
                            {
                                dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["nedre_verdi"] = Convert.DBNull;
                            }
                        }
                    }
                }
                // The equipment display always mirrors the chosen condition.
                if (cod_equip != null && cod_tilst != null)
                {
                    cod_equip.EditValue = cod_tilst.EditValue;
                }
            }
        }

        /// <summary>
        /// Shows or hides the panel tabs by control type, variant and the row flags. The control
        /// type comes from the business object but is replaced by the STYRINGSTYPE lookup when that
        /// holds a different value.
        /// </summary>
        private void SetTabPages()
        {
            string s_jobstyring = ((cJobSpes)dbval_object).ControlType;

            if (txb_jsstyring != null && txb_jsstyring.EditValue != null && s_jobstyring != txb_jsstyring.EditValue.ToString())
            {
                s_jobstyring = txb_jsstyring.EditValue.ToString();
            }
            // Nothing is changed until the main row exists.
            if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows.Count > 0)
            {
                string tilstkontr = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["tilstkontr"].ToString();
                string sja = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["sja"].ToString();
                string oppgliste = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["oppgliste"].ToString();

                if (pan_detpanel != null && pan_detpanel.PanTabControl != null)
                {
                    foreach (cJTXtraTabPage tabpage in ((cJTXtraTabControl)pan_detpanel.PanTabControl).TabPages)
                    {
                        // Condition and checklist tabs are only managed outside the ADVANCED
                        // category and when a control type is known.
                        if (FormCategory != "ADVANCED" && s_jobstyring.Length > 0)
                        {
                            if (tabpage.Name == "TAB_TILS1")
                            {
                                // TAB_TILS1 shows for type 6 in any variant, and for types 2 and 7
                                // only in variant STD; for example type 2 in variant COUNTER hides
                                // it, and type 1 always hides it.
                                if ((s_jobstyring != "7" && s_jobstyring != "6" && s_jobstyring != "2")
                                    || (FormObjectVariant != "STD" && (s_jobstyring == "2" || s_jobstyring == "7")))
                                {
                                    tabpage.PageVisible = false;
                                }
                                else
                                {
                                    tabpage.PageVisible = true;
                                }
                            }
                            else if (tabpage.Name == "TAB_TILS2")
                            {
                                // && binds tighter than ||: TAB_TILS2 hides for types 4 and 8, and
                                // otherwise shows only in variant ADVANCED or when tilstkontr is
                                // J.
                                if (s_jobstyring == "4" || s_jobstyring == "8"
                                    || FormObjectVariant != "ADVANCED" && tilstkontr != "J")
                                {
                                    tabpage.PageVisible = false;
                                }
                                else
                                {
                                    tabpage.PageVisible = true;
                                }
                            }
                            else if (tabpage.Name == "TAB_SJEKK")
                            {
                                // TAB_SJEKK shows only when the type is not 4 or 8, the variant is
                                // TASKLIST or P_TASKLIST, and, since neither of those is ADVANCED,
                                // oppgliste is J.
                                if (s_jobstyring == "4" || s_jobstyring == "8"
                                    || (FormObjectVariant != "ADVANCED" && oppgliste != "J") || (FormObjectVariant != "TASKLIST" && FormObjectVariant != "P_TASKLIST"))
                                {
                                    tabpage.PageVisible = false;
                                }
                                else
                                {
                                    tabpage.PageVisible = true;
                                }
                            }
                        }
                        // The RCM and reminder tabs keep whatever visibility the panel gave them.
                        if (tabpage.Name == "TAB_RCM" || tabpage.Name == "TAB_HUSK")
                            continue;
                        else if (tabpage.Name == "TAB_SJA")
                        {
                            // The SJA tab follows the sja flag of the row, J showing it.
                            if (sja != "J")
                            {
                                tabpage.PageVisible = false;
                            }
                            else
                            {
                                tabpage.PageVisible = true;
                            }
                        }
                        else if (tabpage.Name == "TAB_RESNEW")//New time resource
                        {
                            // Exactly one resource layout is visible: the combined list tab, or
                            // the two older tabs, depending on AllResourcesInOneList.
                            if (((cJobSpes)dbval_object).AllResourcesInOneList == true)
                                tabpage.PageVisible = true;
                            else
                                tabpage.PageVisible = false;
                        }
                        else if (tabpage.Name == "TAB_RES" || tabpage.Name == "TAB_RES2") //Old time resource
                        {
                            if (((cJobSpes)dbval_object).AllResourcesInOneList == false)
                                tabpage.PageVisible = true;
                            else
                                tabpage.PageVisible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies stored values into controls: the condition row into the condition fields, the due
        /// date display, and the recurrence columns into the recurrence editor. It is called after
        /// loading and after a successful save.
        /// </summary>
        private void SetFields()
        {
            // The condition part runs only when exactly one condition row exists.
            if (s_tabletilst != null && s_tabletilst.Length > 0 && dbval_object.DSObject.Tables[s_tabletilst].Rows.Count == 1)
            {
                string s_tilst = "";
                s_tilst = dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["tilst_objectid"].ToString();

                if (cod_tilst != null)
                {
                    cod_tilst.EditValue = s_tilst;
                }
                if (cod_equip != null)
                {
                    cod_equip.EditValue = s_tilst;
                }
                if (txb_setpoint != null)
                {
                    txb_setpoint.EditValue = dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["settpkt"].ToString();
                }
                if (txb_interval != null)
                {
                    txb_interval.EditValue = dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["intervall"].ToString();
                }

                // Must run before the limits are assigned, so the type D lookups exist to receive
                // ovre_verdi and nedre_verdi.
                SetLimitFields();

                if (txb_upperlimit != null)
                {
                    txb_upperlimit.EditValue = dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["ovre_verdi"].ToString();
                }
                if (txb_lowerlimit != null)
                {
                    txb_lowerlimit.EditValue = dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["nedre_verdi"].ToString();
                }
                if (com_upperlimit != null)
                {
                    com_upperlimit.EditValue = dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["ovre_verdi"].ToString();
                }
                if (com_lowerlimit != null)
                {
                    com_lowerlimit.EditValue = dbval_object.DSObject.Tables[s_tabletilst].Rows[0]["nedre_verdi"].ToString();
                }
            }

            // Statistics, PRKSKJ and MASTERB variants show no due date handling.
            if (FormObjectVariant != "STAT" && FormObjectVariant != "PRKSKJ" && FormObjectVariant != "MASTERB")
            {
                SetForfDatoField();
            }

            // Empty numeric columns are skipped; a failed conversion abandons the remaining fields
            // silently and leaves the editor's own values for them.
            if (jt_recurinfo != null)
            {//Populate real recurrenceinfo in case we don't have, or our values are wrong
                try
                {
                    jt_recurinfo.RecurrenceInfo = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["recurrenceinfo"].ToString();
                    jt_recurinfo.RecurrenceType = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["recurr_type"].ToString();

                    if(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ukeimnd"].ToString().Length > 0)
                        jt_recurinfo.WeekOfMonth = Convert.ToInt32(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ukeimnd"]); 
                    if(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["dagnr"].ToString().Length > 0)
                        jt_recurinfo.DayNumber = Convert.ToInt32(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["dagnr"]);
                    if(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mnd"].ToString().Length > 0)
                        jt_recurinfo.Month = Convert.ToInt32(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mnd"]);
                    if(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["perioditet"].ToString().Length > 0)
                        jt_recurinfo.Periodicity = Convert.ToInt32(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["perioditet"]);

                    if(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["startdate"].ToString().Length > 0)
                        jt_recurinfo.StartDate = Convert.ToDateTime(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["startdate"]);
                    if(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["enddate"].ToString().Length > 0)
                        jt_recurinfo.EndDate = Convert.ToDateTime(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["enddate"]);
                    if(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["endtype"].ToString().Length > 0)
                        jt_recurinfo.EndType = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["endtype"].ToString();
                    if(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["noofoccur"].ToString().Length > 0)
                        jt_recurinfo.NoofOccurences = Convert.ToInt32(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["noofoccur"]);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Shows the next due date either as an editable date or, once executed history exists, as
        /// a read-only field whose button records a manual change. Any exception is swallowed so
        /// the form still opens.
        /// </summary>
        private void SetForfDatoField()
        {
            string s_ret = "OK";
            try
            {
                if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows.Count > 0)
                {
                    DataRow r = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0];
                    string objectid = r["objectid"].ToString();

                    if (dt_forfdato != null && objectid.Length > 0)
                    {
                        int rc = 0;
                        // Counts history rows with systemstatus L for this specification; a status
                        // other than OK is thrown as cDBException and swallowed below.
                        s_ret = formactiveconn.GetInteger("select count(*) from t24jobb_historikk where systemstatus = 'L' and js_objectid = " + objectid, ref rc);
                        if (s_ret != "OK")
                        {
                            throw new cDBException(s_ret);
                        }
                        // With at least one such history row, the calculated next due date from
                        // the business object is used.
                        if (rc > 0)
                        {//{ Set next due date with a ButtonEdit instead of a dateEdit if it is 
                            //{ to be changed as result of a late execution - (FORFDATO)
                            DateTime d_forf = ((cJobSpes)dbval_object).NextDueJob;

                            dt_forfdato.Visible = false;
                            // The replacement field is built once and reused on later calls; only
                            // its first button is turned into a calendar glyph.
                            if (txb_forfdato == null)
                            {
                                txb_forfdato = new DevExpress.XtraEditors.ButtonEdit();
                                if (txb_forfdato.Properties.Buttons.Count > 0)
                                {
                                    txb_forfdato.Properties.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
                                    txb_forfdato.Properties.Buttons[0].Image = JTImageRes.cJTImageRes.GetJTImage("CalendarSmall");
                                    txb_forfdato.Properties.Buttons[0].Tag = "LOV";
                                }

                                txb_forfdato.ButtonClick += new ButtonPressedEventHandler(this.txb_forfdato_ButtonClick);
                                txb_forfdato.Location = dt_forfdato.Location;
                                txb_forfdato.Size = dt_forfdato.Size;
                                txb_forfdato.Properties.ReadOnly = true;
                                dt_forfdato.Parent.Controls.Add(txb_forfdato);
                            }
                            string s_text = "";
                            // M means the due date was set manually: the stored forfdato is shown,
                            // and the tooltip names who changed it and when, plus the calculated
                            // date.
                            if (r["neste_forf_endret"].ToString() == "M")
                            {
                                s_text = NordeNia.cJTApplicationText.GetUserMessage("NESTEFORENDRET", r["neste_forf_endret_av"].ToString(), r["neste_forf_endret_dato"].ToString()) + " - " + NordeNia.cJTApplicationText.GetUserMessage("NESTEFORENDRET_BEREGNET", d_forf.ToShortDateString());
                                if (r["forfdato"].ToString().Length > 0)
                                    txb_forfdato.EditValue = Convert.ToDateTime(r["forfdato"]).ToShortDateString();
                                else
                                    txb_forfdato.EditValue = null;
                            }
                            else
                            {
                                // Otherwise the calculated date is shown, or nothing when no next
                                // date exists.
                                s_text = NordeNia.cJTApplicationText.GetUserMessage("NESTEFORENDRET_AUT");
                                if (((WELDEBEX.cJobSpes)dbval_object).NextDateExists == true)
                                    txb_forfdato.EditValue = d_forf.ToShortDateString();
                                else
                                    txb_forfdato.EditValue = null;
                            }
                            txb_forfdato.ToolTip = s_text;
                        }
                        else
                        {
                            // Without history the normal date editor is shown with a warning on
                            // change, and the button field is hidden.
                            if (dt_forfdato != null)
                            {
                                dt_forfdato.Visible = true;
                                dt_forfdato.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(dt_forfdato_EditValueChanging);
                            }
                            if (txb_forfdato != null)
                                txb_forfdato.Visible = false;
                        }
                    }
                }
            }
            catch (cDBException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Warns when planned work orders exist; the new date is still accepted.
        /// </summary>
        private void dt_forfdato_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            //Advertise if user changes date
            string objectid = this.dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["objectid"].ToString();
            if (hasplannedWO(objectid))
            {
                JTUserMessage.cUserMessage.ShowMessage(NordeNia.cJTApplicationText.GetUserMessage("PLANNEDJOBSEXISTS"), NordeNia.cStartData.JTFormTitle);
            }
        }

        //sobjectid is a job specification object id, it is checked if it has a planned WO
        private bool hasplannedWO(string sobjectid)
        {
            //Check if jobspecification has connected unexecuted workorders (status R or A), if so return true

            string s_statusk = "";
            // GetText returns NOTVALID when no history row has status R or A, which is read as no
            // planned work order; any other result counts as planned.
            bool hasplannedWO = false;
            formactiveconn.GetText("select status_k from t24jobb_historikk where status_k in('R','A') and js_objectid=" + sobjectid, ref s_statusk);
            if (s_statusk.ToUpper() == "NOTVALID")
            {
                hasplannedWO = false;
            }
            else
            {
                hasplannedWO = true;
            }

            return hasplannedWO;
        }

        /// <summary>
        /// Opens a date chooser starting from the shown date or from none, warns about planned work
        /// orders, and on OK stores the date or DBNull in forfdato.
        /// </summary>
        private void txb_forfdato_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            cJTChooseDate choosedate;
            if (txb_forfdato.EditValue == null)
                choosedate = new cJTChooseDate();
            else
                choosedate = new cJTChooseDate(Convert.ToDateTime(txb_forfdato.EditValue));

            //Advertise if user changes date
            string objectid = this.dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["objectid"].ToString();
            if (hasplannedWO(objectid))
            {
                JTUserMessage.cUserMessage.ShowMessage(NordeNia.cJTApplicationText.GetUserMessage("PLANNEDJOBSEXISTS"), NordeNia.cStartData.JTFormTitle);
            }

            if (choosedate.ShowDialog() == DialogResult.OK)
            {
                if (choosedate.NullValueChosen)
                {
                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["forfdato"] = Convert.DBNull;
                    txb_forfdato.EditValue = null;
                }
                else
                {
                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["forfdato"] = choosedate.ChosenDate;
                    txb_forfdato.EditValue = choosedate.ChosenDate.ToShortDateString();
                }
                // Marks the due date as manually changed by the current user at the current time,
                // which SetForfDatoField reads to build the tooltip.
                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["neste_forf_endret"] = "M";
                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["neste_forf_endret_av"] = cStartData.JTUser;
                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["neste_forf_endret_dato"] = DateTime.Now;
            }
        }

        /// <summary>
        /// Handles toolbar actions from the SJA, resource and RCM grids, selected by the event type
        /// in the arguments.
        /// </summary>
        private void temp_jttoolbarclicked(object sender, EventArgs e)
        {
            string s_type = ((cJTEventArgs)e).EventType;
            // SetToNo answers N on every SJA row.
            if (s_type == "SetToNo")
            {
                if (dbval_object.DSObject.Tables["t238sja_jobb"] != null)
                {
                    foreach (DataRow r in dbval_object.DSObject.Tables["t238sja_jobb"].Rows)
                    {
                        r["svar"] = "N";
                        r.EndEdit();
                    }
                }
            }
            else if (s_type == "FetchSJAConf")
            {
                // Adds the configured SJA rows through the business object when the SJA table
                // exists.
                if (dbval_object.DSObject.Tables["t238sja_jobb"] != null)
                {
                    cJobSpes jobspesobj = (cJobSpes)(dbval_object);
                    jobspesobj.AddSja();
                }
            }
            else if (s_type == "CreateAnalysisRel")
            {
                // Lets the user pick RCM analysis nodes and relates each one to this
                // specification.
                ArrayList nodelist = null;
                cJTObjectLOV lov = new cJTObjectLOV(formactiveconn, "139", "LOVSearch", "RCM");
                lov.ShowDialog();
                if (lov.DialogResult == DialogResult.OK && lov.SelectedNodes != null && lov.SelectedNodes.Count > 0)
                {
                    for (int i = 0; i < lov.SelectedNodes.Count; i++)
                    {
                        nodelist = lov.SelectedNodes;
                    }
                }
                // The list dialog is disposed before the nodes are processed; the selected list is
                // still used afterwards.
                lov.Dispose();
                lov = null;
                cRelTables t = new cRelTables(formactiveconn);
                DataSet ds = dbval_object.DSObject;

                if (nodelist != null && nodelist.Count > 0)
                {
                    for (int i = 0; i < nodelist.Count; i++)
                    {
                        cNodeType n = (cNodeType)nodelist[i];
                        string s_analyse_id = n.NodeCode;
                        string s_vedlegg_id = null;
                        // Rows from rcm_vedltilt give both ids directly. Other node codes are
                        // split at the first dash, for example 12-3 gives analysis 12 and
                        // attachment 3, while 12 gives analysis 12 and no attachment.
                        if (n.NodeRow.Table.TableName.ToLower() == "rcm_vedltilt")
                        {
                            s_analyse_id = n.NodeRow["analyse_id"].ToString();
                            s_vedlegg_id = n.NodeRow["vedltilt_id"].ToString();
                        }
                        else
                        {
                            int ii = n.NodeCode.IndexOf("-");
                            if (ii > 0)
                            {
                                s_analyse_id = n.NodeCode.Substring(0, ii);
                                s_vedlegg_id = n.NodeCode.Substring(ii + 1);
                            }
                            else
                            {
                                s_analyse_id = n.NodeCode;
                            }
                        }

                        // A relation row is inserted into the dataset; only when that returns OK
                        // is the attachment comment fetched.
                        if (n != null && t.InsertNewRow_t168rcm_jobb(ref ds, n, "", "") == "OK")
                        {
                            string _s_txt_comment = "";
                            if (formactiveconn.GetText("select kommentar from rcm_vedltilt where analyse_id = "
                                + s_analyse_id + " and vedltilt_id = " + s_vedlegg_id, ref _s_txt_comment) == "OK")
                            {
                                // If no TEKST editor was found yet, only the text tab is populated
                                // so its editor can be found.
                                if (rtf == null)
                                {//Maybe use commands directly on the editor instead of populating for every attachment / component
                                    pan_detpanel.PopulateTab("TAB_TEKST");//This to aviodid populating ALL tabs!
                                    for (int j = 0; j < pan_detpanel.RTFEditRibbonFields.Count; j++)
                                    {
                                        if (((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[j]).DataFieldName == "TEKST")
                                        {
                                            rtf = (cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[j];
                                        }
                                    }
                                }
                                // The comment is appended as plain text, and the editor is flagged
                                // as changed so the text is saved.
                                if (rtf != null)
                                {
                                    rtf.AppendPlainText(_s_txt_comment);
                                    rtf.RTFTextChanged = true;
                                }
                            }
                        }
                    }
                }
            }
            else if (s_type == "AddArticle")
            {
                // The article list is filtered by the specification's objid, or ALL when it has
                // none.
                string s_objectid = FormObjectID;
                if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["objid"].ToString().Length > 0)
                {
                    s_objectid = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["objid"].ToString();
                }
                else
                {
                    s_objectid = "ALL";
                }
                cJTObjectLOV lov = new cJTObjectLOV(formactiveconn, "133", "RESDELLOV", s_objectid);
                lov.Text = cJTApplicationText.GetUserMessage("RESDELLOV");
                lov.ShowDialog();
                if (lov.DialogResult == DialogResult.OK && lov.SelectedNodes != null && lov.SelectedNodes.Count > 0
                    && dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows.Count > 0)
                {
                    DataRow jsrow = dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0];
                    for (int i = 0; i < lov.SelectedNodes.Count; i++)
                    {
                        // Each chosen article becomes a resource row with its store looked up,
                        // type R, quantity 1 and this specification's objectid.
                        DataRow r = dbval_object.DSObject.Tables["t186ant_js_ressurser"].NewRow();
                        r["kode"] = ((cNodeType)lov.SelectedNodes[i]).NodeCode;
                        r["lager"] = WELDEBEX.cArticle.GetArticleStore(formactiveconn, r["kode"].ToString());
                        r["restype"] = "R";
                        r["antall"] = 1;
                        r["objectid"] = jsrow["objectid"];
                        dbval_object.DSObject.Tables["t186ant_js_ressurser"].Rows.Add(r);
                    }
                }
                lov.Dispose();
                lov = null;
            }
            else if (s_type.IndexOf("AddJSResource") > -1)
            {
                // Event types of the form AddJSResource plus a separator plus a type pass the text
                // after index 14 as the resource type, for example AddJSResource_ABC gives ABC.
                cNodeType tmpnode = new cNodeType();
                tmpnode.ObjectCategory = "JSRESSURS";
                if (s_type.Length > 14)
                    tmpnode.ObjectCatType = s_type.Substring(14);
                tmpnode.ParentNodeCode = FormObjectID;
                // Opens a modal window for a new resource under this specification.
                cObjectWindow objwin = new cObjectWindow(formactiveconn, tmpnode, "New", true);
                if (objwin != null && !objwin.IsDisposed && objwin.ShowDialog() == DialogResult.OK && objwin.ObjectForm != null
                        && objwin.ObjectForm.FormDataSet != null && objwin.ObjectForm.FormDataSet.Tables["t186ant_js_ressurser"].Rows.Count > 0)
                {
                    // On OK, every column of this resource table is copied from the first resource
                    // row of the dialog's dataset, so the dialog table must have every one of
                    // these columns.
                    DataRow r = dbval_object.DSObject.Tables["t186ant_js_ressurser"].NewRow();
                    foreach (DataColumn c in dbval_object.DSObject.Tables["t186ant_js_ressurser"].Columns)
                    {
                        r[c.ColumnName] = objwin.ObjectForm.FormDataSet.Tables["t186ant_js_ressurser"].Rows[0][c.ColumnName];
                    }
                    // objectid is replaced with this form's object id when one is known.
                    if (FormObjectID != null && FormObjectID.Length > 0)
                    {
                        r["objectid"] = FormObjectID;
                    }
                    r.EndEdit();
                    dbval_object.DSObject.Tables["t186ant_js_ressurser"].Rows.Add(r);
                }
                objwin.Dispose();
                objwin = null;
            }
        }

        /// <summary>
        /// Besides refreshing tabs, control type 1 enables the recurrence editor and applies its
        /// lock on the due date fields; any other type disables the editor and unlocks the fields.
        /// </summary>
        private void txb_jsstyring_jtcombochanged(object sender, EventArgs e)
        {
            //Hide tabpages not relevant for the chosen schedule type
            SetTabPages();
            if (jt_recurinfo != null)
            {
                if(Convert.ToString(((cJTLookUpEdit)sender).EditValue) == "1")
                {
                    jt_recurinfo.Parent.Enabled = true;
                    EnableDueFields(false);
                }
                else
                {
                    jt_recurinfo.Parent.Enabled = false;
                    EnableDueFields(true);
                }
            }
        }

        /// <summary>
        /// Locks or unlocks the controls of the GRP_FORF group to match the recurrence editor.
        /// </summary>
        private void EnableDueFields(bool enable)
        {
            // Enabling unlocks every control in the group and clears reccurenceActive.
            if(enable)
            {
                foreach(cJTGroupControl c in pan_detpanel.Groups)
                {
                    if(c.Name == "GRP_FORF")
                    {
                        foreach(Control ct in c.Controls)
                        {
                            ct.Enabled = true;
                        }
                        reccurenceActive = false;
                        break;
                    }
                }
            }
            else
            {
                // With an active recurrence type the group is locked once; the season, parked and
                // control type fields are left enabled, matched by substring of the control name.
                if(jt_recurinfo.RecurrenceType != "N" && jt_recurinfo.RecurrenceType != "")
                {
                    if(!reccurenceActive)
                    {
                        foreach(cJTGroupControl c in pan_detpanel.Groups)
                        {
                            if(c.Name == "GRP_FORF")
                            {
                                foreach(Control ct in c.Controls)
                                {
                                    if(!ct.Name.Contains("SESONG_START_DAG") && !ct.Name.Contains("SESONG_START_MND") &&
                                       !ct.Name.Contains("SESONG_SLUTT_DAG") && !ct.Name.Contains("SESONG_SLUTT_MND") &&
                                       !ct.Name.Contains("PARKERT") && !ct.Name.Contains("STYRINGSTYPE"))
                                    ct.Enabled = false;
                                }
                                reccurenceActive = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Recurrence type N or empty simply unlocks the group.
                    EnableDueFields(true);
                }
            }
        }

        /// <summary>
        /// Sets the priority that belongs to the chosen security class through the shared priority
        /// lookup.
        /// </summary>
        private void com_sikkerhet_EditValueChanged(object sender, EventArgs e)
        {
            if (com_sikkerhet.EditValue != null)
            {
                string security_is = com_sikkerhet.EditValue.ToString();
                string priority_is = WELDEBEX.cCommonSQL.GetPriority(formactiveconn, security_is);
                com_prior.EditValue = priority_is;
            }
        }

        private void pan_detpanel_jtdetpaneldataupdated(object sender, EventArgs e)
        {
            WELDEBEX.cJTEventArgs detpanelnevent = (WELDEBEX.cJTEventArgs)e;
            if (detpanelnevent.EventObjectType == "SeldaNex.cJTDetailGridControl")
            {
                cJTDetailGridControl c = (cJTDetailGridControl)detpanelnevent.EventObject;
            }
        }

        /// <summary>
        /// Derives the variant from the loaded row unless the variant is STAT, PRKSKJ or MASTERB or
        /// no object was found.
        /// </summary>
        private void SetFormCategory(bool b_updatepanel)
        {
            string _ltype = FormObjectVariant;

            if (dbval_object.ObjectFound && (_ltype != "STAT" && _ltype != "PRKSKJ" && _ltype != "MASTERB"))
            {
                // Type 1 gives TASKLIST or PERIODIC by kategori, 2 gives COUNTER, 7 CONDITION, 4
                // and 8 CORRECTIVE and 6 MULTI; other types leave the variant as it was.
                if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"].ToString() == "1")
                {
                    if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["kategori"].ToString() == "TASKLIST")
                    {
                        FormObjectVariant = "TASKLIST";
                    }
                    else
                    {
                        FormObjectVariant = "PERIODIC";
                    }
                }
                else if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"].ToString() == "2")
                {
                    FormObjectVariant = "COUNTER";
                }
                else if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"].ToString() == "7")
                {
                    FormObjectVariant = "CONDITION";
                }
                else if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"].ToString() == "4")
                {
                    FormObjectVariant = "CORRECTIVE";
                }
                else if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"].ToString() == "8")
                {
                    FormObjectVariant = "CORRECTIVE";
                }
                else if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["styringstype"].ToString() == "6")
                {
                    FormObjectVariant = "MULTI";
                }
                // Kategori ADVANCED overrides the mapping above and always gives STD.
                if (dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["kategori"].ToString() == "ADVANCED")
                {
                    FormObjectVariant = "STD";
                }
            }
        }

        /// <summary>
        /// Only the STAT variant shows statistics, read from the business object after
        /// GetStatistics has loaded them in GetData.
        /// </summary>
        private void SetStatistics()
        {
            //Get Statistics
            if (FormObjectVariant == "STAT" && pan_detpanel != null)
            {
                for (int i = 0; i < pan_detpanel.TextControlsVal.Count; i++)
                {
                    if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "NESTE_FORF_JOB")
                    {
                        ((cJTTextEdit)pan_detpanel.TextControlsVal[i]).EditValue = ((cJobSpes)dbval_object).NextDueJob;
                    }
                    else if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "NOEXEC_COUNT")
                    {
                        ((cJTTextEdit)pan_detpanel.TextControlsVal[i]).EditValue = ((cJobSpes)dbval_object).NoofNotExec;
                    }
                    else if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "EXEC_COUNT")
                    {
                        ((cJTTextEdit)pan_detpanel.TextControlsVal[i]).EditValue = ((cJobSpes)dbval_object).NoofExec;
                    }
                    else if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "LAST_EXEC_JOB")
                    {
                        ((cJTTextEdit)pan_detpanel.TextControlsVal[i]).EditValue = ((cJobSpes)dbval_object).LastExecJob;
                    }
                    else if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "NOPLAN_COUNT")
                    {
                        ((cJTTextEdit)pan_detpanel.TextControlsVal[i]).EditValue = ((cJobSpes)dbval_object).NoofPlan;
                    }
                }
                // The update button gets the handler that lets an administrator store the last
                // execution date.
                for (int i = 0; i < pan_detpanel.Buttons.Count; i++)
                {
                    if (pan_detpanel.Buttons[i].Name.ToUpper() == "BTN_UPD")
                    {
                        pan_detpanel.Buttons[i].Click += new EventHandler(cJobSpecificationForm_Click);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a comment typed by the user to the specification; empty input or Cancel adds
        /// nothing.
        /// </summary>
        private void cJobSpecificationForm_Click2(object sender, EventArgs e)
        {
            inputbox = new NordeNia.cJTInputBox(formactiveconn, NordeNia.cJTApplicationText.GetUserMessage("ADDCOMMENT"), "", null, 150);
            if (inputbox.ShowDialog() == DialogResult.OK && inputbox.MemoInputValue.Length > 0)
            {
                // Comments are cut to 3999 characters, so 5000 typed characters keep the first
                // 3999.
                if (inputbox.MemoInputValue.Length > 3999)
                {//Max 3999Chars
                    ((WELDEBEX.cJobSpes)dbval_object).AddComment(inputbox.MemoInputValue.Substring(0, 3999));
                }
                else
                {
                    ((WELDEBEX.cJobSpes)dbval_object).AddComment(inputbox.MemoInputValue);
                }
            }
            // The dialog is disposed whatever the answer.
            inputbox.Dispose();
            inputbox = null;
        }

        /// <summary>
        /// Lets an administrator confirm the last execution date shown in the question and then
        /// saves; others only see a message.
        /// </summary>
        private void cJobSpecificationForm_Click(object sender, EventArgs e)
        {
            if (NordeNia.cStartData.CheckIfAdmin())
            {
                if (JTUserMessage.cUserMessage.AskMessageYesNo(NordeNia.cJTApplicationText.GetUserMessage("UPDLASTEXEC") + " " + ((WELDEBEX.cJobSpes)dbval_object).LastExecJob.ToShortDateString(), NordeNia.cStartData.JTAppMainName) == "Yes")
                {
                    ((WELDEBEX.cJobSpes)dbval_object).UpdateLastExec(((WELDEBEX.cJobSpes)dbval_object).LastExecJob);
                    Save();
                }
            }
            else
            {
                JTUserMessage.cUserMessage.ShowMessage(NordeNia.cJTApplicationText.GetUserMessage("NOPRIVTASK"));
            }
        }

        /// <summary>
        /// Loads the specification and then refreshes statistics, variant, condition fields, tabs
        /// and statistic fields in that order.
        /// </summary>
        public override bool GetData(string s_nodecode)
        {
            // b_duringget stays true until every refresh step has run, so handlers fired by
            // filling controls do not write back.
            b_duringget = true;
            bool retbool = base.GetData(s_nodecode);
            ((WELDEBEX.cJobSpes)dbval_object).GetStatistics(s_nodecode);
            SetFormCategory(false);
            SetFields();
            SetTabPages();
            SetStatistics();
          
            b_duringget = false;
            return retbool;
        }

        /// <summary>
        /// Will try to update the database. Will show a messagefor user.
        /// </summary>
        /// <returns>booleand</returns>
        public override bool Save()
        {
            // retbool stays true unless a step fails; a false value skips the base save.
            bool retbool = true;
            try
            {
                //First we need to set and educathed guess about andre krav
                if(com_andrekrav != null && com_andrekrav.EditValue != null && com_andrekrav.EditValue.ToString() == "Ja")
                {
                    // shouldset turns false at the first non-empty extra field; for example Ja
                    // with field 201 filled stays Ja, and Ja with every field empty becomes Nei.
                    bool shouldset = true;
                    if(andrekravfelter != null)
                    {
                        foreach(cJTTextEdit te in andrekravfelter)
                        {
                            if(te.EditValue != null && te.EditValue.ToString().Length > 0)
                            {
                                shouldset = false;
                                break;
                            }
                        }
                    }
                    if(shouldset)
                    {//There are no entries in these other text fields, we think the user should not have the 
                     //additional requirement field flag
                        com_andrekrav.EditValue = "Nei";
                    }
                }
                // Pushes control values into the dataset before the row is read.
                PostFormDataSet();

                // PRKSKJ rows are checked against the prk privilege, all others against jobspes.
                bool b_prkskj = false;
                if (dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains("kategori") && dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["kategori"].ToString() == "PRKSKJ")
                {
                    b_prkskj = true;
                }

                if (NordeNia.cStartData.CheckUpdatePriv(b_prkskj ? "prk" : "jobspes"))
                {
                    bool b_quality_has_changed = false;
                    string oldquality = "";
                    if (dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains("mwoprocclass_code"))
                    {
                        // Posting again updates the row state so a modified quality can be
                        // detected against its original version.
                        PostFormDataSet();//This to get correct rowstate to the dataset
                        if (dbval_object.DSObject.Tables[FormObjectTableName].Rows[0].RowState == DataRowState.Modified && dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["mwoprocclass_code", DataRowVersion.Original].ToString() != dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["mwoprocclass_code"].ToString())
                        {
                            b_quality_has_changed = true;
                            // oldquality receives the current, new value of mwoprocclass_code.
                            oldquality = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["mwoprocclass_code"].ToString();
                        }
                    }
                    //As some propc. are inserted first on save, get properties one more time
                    if (pan_detpanel.HasStandardProperties && dbval_object != null && dbval_object.DSObject != null && dbval_object.DSObject.Tables["t270jobb_det"] != null)
                    {
                        // Property rows mapped to kvalitet take over the new quality when the main
                        // field changed, and the panel properties are reloaded afterwards.
                        bool b_update_panel = false;
                        foreach (DataRow r in dbval_object.DSObject.Tables["t270jobb_det"].Rows)
                        {
                            if (r.RowState != DataRowState.Deleted)
                            {
                                string s_fieldname = pan_detpanel.PropertyFieldMapping(r["tek_nr"].ToString());
                                if (s_fieldname.Length > 0 && dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains(s_fieldname))
                                {//We have found a mapped field
                                    if (s_fieldname.ToLower() == "kvalitet")
                                    {
                                        if (b_quality_has_changed)
                                        {
                                            r["tekn_verdi"] = oldquality;
                                            b_update_panel = true;
                                        }
                                        else if (r["tekn_verdi"].ToString().Length > 0
                                            && dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_fieldname].ToString().Length > 0
                                            && dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_fieldname].ToString() != r["tekn_verdi"].ToString()
                                            && dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_fieldname].ToString() != dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_fieldname, DataRowVersion.Original].ToString())
                                        {//Get the property value from the master object
                                            b_quality_has_changed = true;
                                        }
                                    }
                                }
                            }
                        }
                        if (b_update_panel)
                        {
                            pan_detpanel.UpdateProperties("Get");
                        }
                    }

                    // Copies the recurrence editor into the main row before the base save.
                    if(jt_recurinfo != null)
                    {//Get current recurinfo before save
                        if(this.ActiveControl == jt_recurinfo)
                        {//See if we can set activecontrol to be this productivitygroup.
                            //Or set this for controls that would give us problems
                            this.ActiveControl = jt_recurinfo.Parent;
                        }
                        // The pattern text and type are always stored, including type N.
                        dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["recurrenceinfo"] = jt_recurinfo.RecurrenceInfo;
                        dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["recurr_type"] = jt_recurinfo.RecurrenceType;
                        if(jt_recurinfo.RecurrenceType != "N")
                        {
                            // A start year before 1950 is treated as no start date, so an unset
                            // date is stored as DBNull.
                            if(jt_recurinfo.StartDate.Year < 1950)
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["startdate"] = Convert.DBNull;
                            else
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["startdate"] = jt_recurinfo.StartDate;

                            if(jt_recurinfo.EndType != null)
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["endtype"] = jt_recurinfo.EndType;

                            // End type 0 clears both count and end date; 1 stores the count only
                            // when it is above 0 and clears the end date; 2 requires an end date
                            // not before the start date.
                            switch(jt_recurinfo.EndType)
                            {//If endpattern chosen none, this overrides alternatives above
                                case "0":
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["noofoccur"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["enddate"] = Convert.DBNull;
                                    break;
                                case "1":
                                    if(jt_recurinfo.NoofOccurences > 0)
                                    {
                                        dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["noofoccur"] = jt_recurinfo.NoofOccurences;
                                        dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["enddate"] = Convert.DBNull;
                                    }
                                    break;
                                case "2":	//Enddate
                                    // An end date before the start date shows a message and sets
                                    // retbool false, which skips the base save below although the
                                    // row changes made here remain.
                                    if(jt_recurinfo.EndDate.Date < jt_recurinfo.StartDate.Date)
                                    {//End date has to be after startdate
                                        JTUserMessage.cUserMessage.ShowMessage(NordeNia.cJTApplicationText.GetUserMessage("NOTVALIDDATE"));
                                        retbool = false;
                                    }
                                    else
                                    {
                                        dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["enddate"] = jt_recurinfo.EndDate;
                                        dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["noofoccur"] = Convert.DBNull;
                                    }
                                    break;
                            }
                        }

                        // N clears every recurrence column. D and W store periodicity and weekday
                        // flags and clear the month fields.
                        switch(jt_recurinfo.RecurrenceType)
                        {//This one first as it should clear should clear fields not in use
                            case "N":	//No recurr						
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["perioditet"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["noofoccur"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["enddate"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["startdate"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["endtype"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ukeimnd"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["dagnr"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mnd"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mandag"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["tirsdag"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["onsdag"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["torsdag"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["fredag"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["lordag"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["sondag"] = Convert.DBNull;
                                break;
                            case "D":	//Daily
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["perioditet"] = jt_recurinfo.Periodicity;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ukeimnd"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["dagnr"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mnd"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mandag"] = jt_recurinfo.OnMonday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["tirsdag"] = jt_recurinfo.OnTuesday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["onsdag"] = jt_recurinfo.OnWednesday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["torsdag"] = jt_recurinfo.OnThursday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["fredag"] = jt_recurinfo.OnFriday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["lordag"] = jt_recurinfo.OnSaturday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["sondag"] = jt_recurinfo.OnSunday;
                                break;
                            case "W":
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["perioditet"] = jt_recurinfo.Periodicity;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mandag"] = jt_recurinfo.OnMonday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["tirsdag"] = jt_recurinfo.OnTuesday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["onsdag"] = jt_recurinfo.OnWednesday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["torsdag"] = jt_recurinfo.OnThursday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["fredag"] = jt_recurinfo.OnFriday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["lordag"] = jt_recurinfo.OnSaturday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["sondag"] = jt_recurinfo.OnSunday;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ukeimnd"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["dagnr"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mnd"] = Convert.DBNull;
                                break;
                            case "M":
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["perioditet"] = jt_recurinfo.Periodicity;
                                // Monthly and yearly patterns read the second semicolon-separated
                                // part of the pattern text: None stores a day number, anything
                                // else stores week of month plus weekday flags. The text must
                                // contain a semicolon.
                                if(jt_recurinfo.RecurrenceInfo.Split(';')[1] != "None")
                                {//On the n'th day-field
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ukeimnd"] = jt_recurinfo.WeekOfMonth;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mandag"] = jt_recurinfo.OnMonday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["tirsdag"] = jt_recurinfo.OnTuesday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["onsdag"] = jt_recurinfo.OnWednesday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["torsdag"] = jt_recurinfo.OnThursday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["fredag"] = jt_recurinfo.OnFriday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["lordag"] = jt_recurinfo.OnSaturday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["sondag"] = jt_recurinfo.OnSunday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["dagnr"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mnd"] = Convert.DBNull;
                                }
                                else
                                {
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ukeimnd"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mandag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["tirsdag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["onsdag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["torsdag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["fredag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["lordag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["sondag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["dagnr"] = jt_recurinfo.DayNumber;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mnd"] = Convert.DBNull;
                                }
                                break;
                            // Yearly patterns store the month and clear periodicity, then follow
                            // the same day or weekday split as monthly ones.
                            case "Y":
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["perioditet"] = Convert.DBNull;
                                dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mnd"] = jt_recurinfo.Month;
                                if(jt_recurinfo.RecurrenceInfo.Split(';')[1] != "None")
                                {//On the n'th day-field
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ukeimnd"] = jt_recurinfo.WeekOfMonth;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mandag"] = jt_recurinfo.OnMonday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["tirsdag"] = jt_recurinfo.OnTuesday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["onsdag"] = jt_recurinfo.OnWednesday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["torsdag"] = jt_recurinfo.OnThursday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["fredag"] = jt_recurinfo.OnFriday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["lordag"] = jt_recurinfo.OnSaturday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["sondag"] = jt_recurinfo.OnSunday;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["dagnr"] = Convert.DBNull;
                                }
                                else
                                {
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["ukeimnd"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["mandag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["tirsdag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["onsdag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["torsdag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["fredag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["lordag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["sondag"] = Convert.DBNull;
                                    dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0]["dagnr"] = jt_recurinfo.DayNumber;
                                }
                                break;
                        }
                        // Commits the recurrence edits to the row before the base save reads it.
                        dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[0].EndEdit();
                    }

                    // The base save runs after a transaction is opened; for a new specification
                    // b_newSpec stays true when it fails.
                    if(b_newSpec)
                    {
                        if(retbool == true)
                        {
                            formactiveconn.BeginTransaction();
                            retbool = base.Save();
                            if(retbool)
                                b_newSpec = false;
                            else
                                b_newSpec = true;
                        }
                    }
                    else
                    {
                        if(retbool == true)
                        {
                            formactiveconn.BeginTransaction();
                            retbool = base.Save();
                        }
                    }
                    // After a successful save, fields such as the due date display are refreshed
                    // from the saved row.
                    if(retbool)
                    {//set dates and extra controls for run via jobspec
                        SetFields();
                    }
                }
                else
                {
                    // Without the required privilege nothing is saved and false is returned.
                    JTUserMessage.cUserMessage.ShowMessage(NordeNia.cJTApplicationText.GetUserMessage("NOTPRIV"));
                    retbool = false;
                }
            }
            catch (cDBException dbex)
            {
                // Any exception makes Save return false after the message is shown.
                retbool = false;
                JTUserMessage.cUserMessage.ShowMessage(dbex.JTMessage);
            }
            catch (Exception e)
            {
                retbool = false;
                JTUserMessage.cUserMessage.ExceptionHandling(e);
            }
            return retbool;
        }

        /// <summary>
        /// Returns the base validation result; when the base throws, the message is shown and
        /// retstring keeps its initial OK.
        /// </summary>
        public override string ValidateForm(string s_event)
        {
            string retstring = "OK";
            try
            {
                retstring = base.ValidateForm(s_event);
            }
            catch (cValidateFormException vfex)
            {
                JTUserMessage.cUserMessage.ShowMessage(vfex.JTMessage);
            }
            catch (Exception e)
            {
                JTUserMessage.cUserMessage.ExceptionHandling(e);
            }

            return retstring;
        }

        /// <summary>
        /// Saves and then disposes the parent control, whatever Save returned.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            Save();
            this.Parent.Dispose();
        }

        /// <summary>
        /// Disposes the parent control without saving.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Parent.Dispose();
        }

        //Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached first so disposed controls stop calling back, then the
            // business object is disposed before the base.
            ReleaseDetPanel();
            dbval_object.Dispose();
            base.Dispose(disposing);
        }


        #region Condition Error Condition functionality
        /// <summary>
        /// Name of the condition table in use, t246js_tilstander_e for counters or
        /// t246js_tilstander_m for conditions; empty until SetDetPanel finds a condition picker,
        /// and the condition methods test its length before reading the dataset.
        /// </summary>
        private string s_tabletilst = "";
        #endregion Condition Error Condition functionality

    }
}
