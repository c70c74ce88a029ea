using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using NordeNia;
using JTUserMessage;
using JTDBConn;
using WELDEBEX;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraCharts;
using DevExpress.XtraSpellChecker;
using System.Net.Mail;
using System.Dynamic;
using JTReports;
using JTWin32;
using DevExpress.XtraBars;
using DevExpress.XtraScheduler;
using DevExpress.XtraReports.UI;
using JobPlanGeneration.Builders;

namespace SeldaNex
{
    #region cDetPanel
    /// <summary>
    /// DetPanel ligger på høyresiden av systemet og inneholder data på eiendel, oppdrag, ordresett, slå opp osv.
    /// DetalPanel har fanene noteringer, registrering, vedlegg, samt detaljinformasjon som varierer på hva systemet står i.
    /// Her følger basis kode for DetailsPanel.
    /// Det er en formel felleskonvensjon som må følges når noe skal endres.
    /// Kjenner man til filosofien i WF vil dette være lett.
    /// Til hver emnehåndteringsskjerm for et emne som foretar belastninger i DetPanelet er det definert en egen cls_var-fil.
    /// cls-fil refereres fra DetalPanel-filen.
    /// Da kob-program-id for panler er satt ved et database insert oppslag á det opprinslig styringspanelet benyttes ikke kob-program-id mot add-on moduler.
    /// Da er det noe måttet gjøres i add-on modulen som for eksempel OM.
    /// </summary>
    public partial class cDetPanel : cJTPanelControl
    {
        #region Private-variabler
        cJTXtraTabControl tac_dettab;
        cJTPanelControl pan_dettab;
        cJTPanelControl pan_main;
        cJTGroupControl grp_properties;
        cJTPanelControl pan_properties;
        PictureBox pic_thb;

        
        /// <summary>
        /// Reported through EquipGroupExists. Nothing in this part of the class sets it, so it
        /// stays false unless other code changes it.
        /// </summary>
        bool b_equipgroupexists = false;
        string s_tablename;
        DataSet ds_object = null;
        cObject pan_dataobject = null;
        ///Liste med alle tekstfelt
        ArrayList a_txb_tags;
        /// <summary>
        /// Liste med alle buttonedits
        /// </summary>
        ArrayList a_buttonedits = null;
        /// <summary>
        /// Liste med alle memoedits
        /// </summary>
        ArrayList a_memoedits = null;
        /// <summary>
        /// Liste med alle dateedits
        /// </summary>
        ArrayList a_dateedits = null;
        /// <summary>
        /// Liste med alle checkedits
        /// </summary>
        ArrayList a_checkedits = null;
        /// <summary>
        /// Liste med alle grupper
        /// </summary>
        ArrayList a_groups = null;
        /// <summary>
        /// Liste med  alle detaljgridkontroller
        /// </summary>
        ArrayList a_detgrids = null;
        /// <summary>
        /// Liste med  alle ListViews
        /// </summary>
        ArrayList a_listviews = null;
        /// <summary>
        /// Liste med  alle listgrids
        /// </summary>
        ArrayList a_listgrids = null;
        /// <summary>
        /// Liste med  alle Lookupedits
        /// </summary>
        ArrayList a_lookupedits = null;
        /// <summary>
        /// Liste med alle comboboxedits
        /// </summary>
        ArrayList a_comboboxedits = null;

        /// <summary>
        /// Liste med alle checkedcomboboxes
        /// </summary>
        ArrayList a_checkedcomboboxes = null;
        /// <summary>
        /// Liste med alle listboxes
        /// </summary>
        ArrayList a_listboxes = null;
        /// <summary>
        /// Liste med alle labels
        /// </summary>
        ArrayList a_labels = null;
        /// <summary>
        /// Liste med alle special comboboxedits
        /// </summary>
        ArrayList a_specialcomboboxes = null;
        /// <summary>
        /// Liste med alle most recently used edits
        /// </summary>
        ArrayList a_mruedits = null;
        /// <summary>
        /// Liste med alle rtf edits
        /// </summary>
        ArrayList a_rtffields = null;
        /// <summary>
        /// Liste med maksimum 2 rtf ribbons som har fokus
        /// </summary>
        ArrayList a_rtfeditribbonfields = null;

        /// <summary>
        /// Liste med Panels hvor det kan ligge en del av en masterlist eller annet
        /// </summary>
        ArrayList a_objpanels = null;

        /// <summary>
        /// Liste med alle subforms
        /// </summary>
        ArrayList a_subforms = null;

        /// <summary>
        /// Liste med alle detachedbuttonedits.  Detachedbuttonedits er buttonedits som automatisk avopdaterer teksten automatisk basert på key
        /// </summary>
        ArrayList a_detachedbuttonedits = null;

        /// <summary>
        /// Liste med alle buttons
        /// </summary>
        ArrayList a_buttons = null;

        /// <summary>
        /// Liste med alle timeedits
        /// </summary>
        ArrayList a_timeedits = null;

        /// <summary>
        /// Liste med alle hyperlinks
        /// </summary>
        ArrayList a_hyperlinks = null;

        ArrayList a_imagecontrols = null;
        ArrayList a_styles = null;
        /// <summary>
        /// Omliggende form eller panel som det au og sånn blir hektet i
        /// </summary>
        Control ctl_main;



        /// <summary>
        /// Var som tillater å definere egendefinerte felt blandt toppfeltene for eiendelen.  Ved å opptil 5 felt på samme måte som dre som finnes
        /// og ta has_custom_topfields = true skal dette fungere.
        /// Det er ikke mulig å bare difinere 1 eller to topfelt!
        /// </summary>
        public bool HasEquipSearchFields { get; set; }

        /// <summary>
        /// Holds the tek_nr values the property area expects. GetPropertyData uses it to add rows
        /// for numbers that have no stored row yet.
        /// </summary>
        ArrayList al_propertyindexes = null;

        Hashtable ht_propertyfieldmapping = null;

        bool b_searchform;
        int i_tab;
        bool b_databind;
        bool b_extratabs;
        string s_dettype;
        string s_image_id;
        int iworkheight;
        int iworkwidth;
        string s_pancategory;
        string s_panvariant;
        string s_objproptype;
        string s_formname;
        string s_formcontroltype;
        string s_formmode;
        string s_panlevel;
        bool b_properties;
        bool b_listgrid;
        bool b_doc_var;
        bool b_panelreadonly;
        string s_screenresolution;
        ToolTip tt_doc;
        bool b_binddataonbuild;
        int i_tabindex;
        cDBConn activeconn;
        BindingSource mastergridbinding;
        string s_mastergridcategory;
        string s_pantype;
        bool b_keep;
        #endregion

        #region Public-variabler

        public event EventHandler jtdetpaneldataupdated;
        public event EventHandler jtpanelfocuseddetailchanged;
        public event EventHandler jtrtfeditorchanged;
        public event EventHandler jtrtfeditadded;

        /// <summary>
        /// True hvis panelet har et propertygroup med korrekte innstillinger og har data som skal vises
        /// </summary>
        public bool EquipGroupExists
        {
            get
            {
                return b_equipgroupexists;
            }
        }
        #endregion
        #region Get Control Collections
        /// <summary>
        /// Get ArrayList of subforms availiable in panel
        /// </summary>
        public ArrayList SubForms
        {
            get
            {
                return a_subforms;
            }
        }

        /// <summary>
        /// Get list of grids availiable in panel
        /// </summary>
        public System.Collections.Generic.List<cJTDetailGridControl> ListGrids
        {
            get
            {
                // This returns the detail grid list a_detgrids. The list of listgrids is exposed
                // separately as ListGridControls.
                return a_detgrids == null ? null : new System.Collections.Generic.List<cJTDetailGridControl>(System.Linq.Enumerable.Cast<cJTDetailGridControl>(a_detgrids));
            }
        }

        /// <summary>
        /// Get ArrayList of listgrids availiable in panel
        /// </summary>
        public ArrayList ListGridControls
        {
            get
            {
                return a_listgrids;
            }
        }

        /// <summary>
        /// Get ArrayList of objectpanels availiable in panel
        /// </summary>
        public ArrayList ObjectPanels
        {
            get
            {
                return a_objpanels;
            }
        }

        /// <summary>
        /// Get ArrayList of lookupedits availiable in panel
        /// </summary>
        public cJTControlList LookupEdits
        {
            get
            {
                return (cJTControlList)a_lookupedits;
            }
        }
        
        /// <summary>
        /// Get ArrayList of styles availiable in panel
        /// </summary>
        public ArrayList StyleEdits
        {
            get
            {
                return (ArrayList)a_styles;
            }
        }

        /// <summary>
        /// Get ArrayList of listboxes availiable in panel
        /// </summary>
        public ArrayList ListBoxes
        {
            get
            {
                return (ArrayList)a_listboxes;
            }
        }

        /// <summary>
        /// Get ArrayList of labels availiable in panel
        /// </summary>
        public cJTControlList Labels
        {
            get
            {
                return (cJTControlList)a_labels;
            }
        }

        public bool HasStandardProperties
        {
            get
            {
                // True only when s_proptype is exactly "STD", which CreateStdProperties sets. Any
                // other value, including null, gives false.
                if (s_proptype == "STD")
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Get ArrayList of checkedcomboboxes availiable in panel
        /// </summary>
        public cJTControlList CheckedComboBoxes
        {
            get
            {
                return (cJTControlList)a_checkedcomboboxes;
            }
        }

        /// <summary>
        /// Get ArrayList of specialcomboboxes availiable in panel
        /// </summary>
        public ArrayList SpecialComboBoxes
        {
            get
            {
                return (ArrayList)a_specialcomboboxes;
            }
        }
        /// <summary>
        /// Get ArrayList of mruedits availiable in panel
        /// </summary>
        public cJTControlList MRUEdits
        {
            get
            {
                return (cJTControlList)a_mruedits;
            }
        }

        /// <summary>
        /// Get ArrayList of rtfedits availiable as tabs bound to ribbonrtffields in panel
        /// To distinguise some rtf-controls as ribbon-rtf- and other with bar-rtf (typical search result) the rtffield contains logical name.
        /// The linked field is a special ribbon class that take care of dynamic control of the Ribbon.
        /// </summary>
        public ArrayList RTFEditRibbonFields
        {
            get
            {
                return (ArrayList)a_rtfeditribbonfields;
            }
        }

        
        /// <summary>
        /// Get Detail View i detaljeskjerm
        /// </summary>
        public ArrayList ListDetailViews
        {
            get
            {
                return a_listviews;
            }
        }

        /// <summary>
        ///Get instances of cTextbox 
        ///
        ///Returns the liste of cTexbox handlers with can for instance be set to visible= false/true
        /// </summary>
        public cJTControlList TextControlsVal
        {
            get
            {
                return (cJTControlList)a_txb_tags;
            }
        }

        /// <summary>
        /// Legacy code some places.  Instances of cTextboxButtonEdit 
        ///Returns the liste of cTextboxButtonEdit handlers with can for instance be set to visible= false/true
        /// </summary>
        public cJTControlList ButtonEdits
        {
            get
            {
                return (cJTControlList)a_buttonedits;
            }
        }

        /// <summary>
        /// Get memo controls in Panel
        /// </summary>
        public cJTControlList MemoEdits
        {
            get
            {
                return (cJTControlList)a_memoedits;
            }
        }

        /// <summary>
        /// Get CheckEdit controls in Panel
        /// </summary>
        public cJTControlList CheckEdits
        {
            get
            {
                return (cJTControlList)a_checkedits;
            }
        }

        /// <summary>
        /// Get DateEdit controls in Panel
        /// </summary>
        public cJTControlList DateEdits
        {
            get
            {
                return (cJTControlList)a_dateedits;
            }
        }

        /// <summary>
        /// Instances of cDetachedbuttonedits
        ///cDetachedbuttonedits is an automatic populated buttonedit with a key (i.e. jobb_k) and is an action in which is to somehow
        ///to show the corresponding textdescription beside the buttonedit.
        /// </summary>
        /// 
        /// <summary>
        /// Get detachedbuttonedit in Panel
        /// </summary>
        public ArrayList DetachedButtonEdits
        {
            get
            {
                return a_detachedbuttonedits;
            }
        }

        /// <summary>
        /// Get button controls in Panel
        /// </summary>
        public cJTControlList Buttons
        {
            get
            {
                return (cJTControlList)a_buttons;
            }
        }

        
        public ArrayList TimeEdits
        {
            get
            {
                return a_timeedits;
            }
        }

        public cJTControlList Groups
        {
            get
            {
                return (cJTControlList)a_groups;
            }
        }

        public ArrayList HyperLinks
        {
            get
            {
                return a_hyperlinks;
            }
        }

        public ArrayList ImageControls
        {
            get
            {
                return a_imagecontrols;
            }
        }

        #endregion

        /// <summary>
        /// Get name of form where panelform runs as searchformname as nulf if not set.
        /// </summary>
        public string PanFormName
        {
            get
            {
                return s_formname;
            }
        }


        /// <summary>
        /// Reveres held user is and what it is doing in terms of change (update_right check from binac file) versus
        /// Read only.
        /// </summary>
        public string PanelFormMode
        {
            get { return s_formmode; }
        }


        /// <summary>
        /// Get THB
        /// </summary>
        public PictureBox THB
        {
            get
            {
                return pic_thb;
            }
        }
        public bool HasDocVar
        {
            get
            {
                return b_doc_var;
            }
        }
        /// <summary>
        /// Center database object 
        /// </summary>
        public cObject DBValObject
        {
            get
            {
                return pan_dataobject;
            }
            set
            {
                pan_dataobject = value;
            }
        }

        /// <summary>
        /// Works out the width for panels that have 4 tabs in PanTabControl
        /// </summary>
        public int WorkWidthForm
        {
            get
            {
                // The screen resolution setting "DEFAULT" gives a fixed width of 615. Every other
                // setting takes the width from cJTWinLayout.DetailWidth.
                if (s_screenresolution == "DEFAULT")
                    return 615;
                else
                    return cJTWinLayout.DetailWidth;
            }
        }

        /// <summary>
        /// Works out automatic width based on grid wdha ratio or by default when no grids exists ut iout there by default
        /// </summary>
        public int WorkWidth
        {
            get
            {                
                return iworkwidth;
            }
        }

        /// <summary>
        /// Skaffer panelgruppekontrollen for denne omliggende panelgruppe som må benyttes r baseInfo.
        /// </summary>
        public cJTGroupControl PropertyGroup
        {
            get
            {
                return grp_properties;
            }
        }
        /// <summary>
        /// Works out the height for the panel based on the work out height of the tab control as this is the dominant control
        /// There will always be a tab control as this is the working manner within the Detail Panel
        /// </summary>
        public int WorkHeight
        {
            get
            {
                return iworkheight;
            }
        }


        /// <summary>
        /// Objectid i panel
        /// </summary>
        public string PanelObjectid
        {
            get
            {
                // An empty id or "0" means the panel has no stored object yet. GetPropertyData and
                // GetPropertyType both test for these two values.
                return s_panobjid;
            }
            set
            {
                s_panobjid = value;
            }
        }
        /// <summary>
        /// Set number of tabs on detail panel top.  Default is 4 tabs- Notes, Reg, Files, Details
        /// </summary>
        public int NoOfTabs
        {
            // Write-only. The value is kept in i_tab and is not read in this part of the class.
            set { i_tab = value; }
        }


        /// <summary>
        /// Returnerer TabControlladningen for å kunne hekte dette inn på omliggende klasser
        /// </summary>
        public Control PanTabControl
        {
            get
            {
                return tac_dettab;
            }
        }

        /// <summary>
        /// Returnerer øvre paneldelen for å kunne hekte dette inn på omliggende klasser
        /// </summary>
        public Control UpperPanelControl
        {
            get
            {
                return pan_main;
            }
        }

        /// <summary>
        /// Returnerer kontrollen som ligger under for å kunne hekte dette inn på omliggende klasser
        /// </summary>
        public Control MainControl
        {
            get
            {
                return ctl_main;
            }
        }

        /// <summary>
        /// Get number of text controls
        /// </summary>
        public int TextControlsNo
        {
            get
            {
                // a_txb_tags stays null until CreateArrayLists has run, so reading this earlier
                // throws.
                return a_txb_tags.Count;
            }
        }
        /// <summary>
        /// Lager kontrollststene som er ledig til bruk i forbidnelse med alle  kontroller
        /// </summary>
        private void CreateArrayLists()
        {
            // Every list starts as null, so the collection getters return null before this runs.
            // The getters hand out these same instances, so callers see later additions and
            // removals, such as those made by ClearProperties. Running this again replaces the
            // lists, and anyone holding an old list keeps a stale copy.
            a_buttonedits = new cJTControlList();
            a_memoedits = new cJTControlList();
            a_checkedits = new cJTControlList();
            a_lookupedits = new cJTControlList();
            a_checkedcomboboxes = new cJTControlList();
            a_listboxes = new ArrayList();
            a_labels = new cJTControlList();
            a_dateedits = new cJTControlList();
            a_detgrids = new ArrayList();
            a_listgrids = new ArrayList();
            a_listviews = new ArrayList();
            a_mruedits = new cJTControlList();
            a_objpanels = new ArrayList();
            a_rtfeditribbonfields = new ArrayList();
            a_specialcomboboxes = new ArrayList();
            a_subforms = new ArrayList();
            a_groups = new cJTControlList();
            a_txb_tags = new cJTControlList();
            a_detachedbuttonedits = new ArrayList();
            a_buttons = new cJTControlList();
            a_timeedits = new ArrayList();
            a_hyperlinks = new ArrayList();
            a_imagecontrols = new ArrayList();
            a_styles = new ArrayList();
        }

        /// <summary>
        /// Sjekker om update er tillatt på en kontroll som inneholder updateallowedfield i seg.  Brukes når kontroller kun skal kunnes åpdateres hvis
        /// bruker er admin.
        /// </summary>
        /// <param name="ctl">Control that sjkecjed on previous basis.  Definion of tag that include updateallowedfield</param>
        /// <returns>True if update rules are kept</returns>
        private bool UpdateAllowed(cControl ctl)
        {
            // A null UpdateAllowedField allows the update. "N" always denies it, and "A" allows it
            // only for an admin user. Any other value allows it.
            if (ctl.UpdateAllowedField != null)
            {
                if (ctl.UpdateAllowedField == "N")
                    return false ;
                if (ctl.UpdateAllowedField == "A")
                {
                    if (cStartData.CheckIfAdmin())
                        return true;
                    else
                        return false;
                }
                else
                    return true;            
            }
            else
                return true;
        }
        /// <summary>
        /// Gets a control object from cJTPanel class based on the original detail panel control tag.  This control tag connect all the pertinent information
        /// on a specific control to the cJTPanel class.
        /// Returns cQuery Object.
        /// </summary>
        /// <param name="ctl">User control object to get object from</param>
        /// <returns>Query object</returns>
        private cObject.PanQuery GetOneQryField(Control ctl)
        {
            //Henter eget Query-objekt for å kunne jobbe med søk, for å holde rede på noen variabler
            cObject.PanQuery qry = new cObject.PanQuery();

            try
            {
                // The control must be a BaseEdit with a cControl in its Tag. If the Tag is null or
                // the value is null or empty, the query object is returned without any fields
                // filled in.
                if (ctl.Tag != null && ((BaseEdit)ctl).EditValue != null && ((BaseEdit)ctl).EditValue.ToString().Length > 0)
                {
                    qry.tablename = ((cControl)ctl.Tag).FieldTable;
                    qry.fieldname = ((cControl)ctl.Tag).FieldName;
                    qry.fieldtype = ((cControl)ctl.Tag).FieldType;
                    qry.fieldtext = ((cControl)ctl.Tag).FieldCaption;
                    qry.validatetype = ((cControl)ctl.Tag).ControlValidateType;
                    qry.fieldvalue = ((BaseEdit)ctl).EditValue.ToString();
                    // fielddisplayvalue keeps the text as the user entered it. Only fieldvalue is
                    // rewritten by the date and wildcard steps below.
                    qry.fielddisplayvalue = qry.fieldvalue;

                    //Hvis verdien er dato konverteres til en riktig SQL dato
                    if (qry.fieldtype.IndexOf("DATO") > - 1)
                    {
                        // This applies only to field types containing "DATO". The time of day is
                        // dropped and the date is written in the current culture's short date
                        // format, so 14:30 on a given day becomes that day's short date string.
                        try
                        {
                            DateTime dt_1 = Convert.ToDateTime(((BaseEdit)ctl).EditValue);
                            dt_1 = dt_1.Date;
                            qry.fieldvalue = dt_1.ToShortDateString();
                        }
                        catch
                        {
                            // If the value cannot be converted to a date, the raw text is passed
                            // on unchanged.
                            qry.fieldvalue = ((BaseEdit)ctl).EditValue.ToString();
                        }
                    }

                    //Konverterer skilletegn, * og ?, som kan benyttes i søk.
                    //Dette må, siden textboxer med forskjellige egenskaper, gjøres her.
                    if (qry.fieldname.ToLower().IndexOf("jobbspes_k") != 0)
                    {
                        // This block is skipped when the lower-cased field name starts with
                        // "jobbspes_k"; for those fields * and ? are kept as typed. For all other
                        // fields, * becomes the SQL LIKE wildcard % and ? becomes _. For example,
                        // "pump*" becomes "pump%".
                        if (qry.fieldvalue.IndexOf("*") > -1)
                        {
                            //Kapper opp i tilfeller hvor søkefeltverdi er '**' (forenklet søk)
                            if (qry.fieldvalue.IndexOf("'**'") > -1)
                            {
                                // The quoted token '**' is swapped for a placeholder so that it
                                // survives the * to % replacement and is restored afterwards. Any
                                // other * in the same value still becomes %.
                                qry.fieldvalue = qry.fieldvalue.Replace("'**'", "'stjernestjerne'");
                                qry.fieldvalue = qry.fieldvalue.Replace("*", "%");
                                qry.fieldvalue = qry.fieldvalue.Replace("'stjernestjerne'", "'**'");
                            }
                            else
                            {
                                qry.fieldvalue = qry.fieldvalue.Replace("*", "%");
                            }
                        }
                        if (qry.fieldvalue.IndexOf("?") > -1)
                        {
                            //Kapper opp i tilfeller hvor søkefeltverdi er '§?' (forenklet søk)
                            if (qry.fieldvalue.IndexOf("'§?'") > -1)
                            {
                                // Same technique for the quoted token '§?'. It is kept, while
                                // every other ? in the value becomes _.
                                qry.fieldvalue = qry.fieldvalue.Replace("'§?'", "'paragrafsporsmal'");
                                qry.fieldvalue = qry.fieldvalue.Replace("?", "_");
                                qry.fieldvalue = qry.fieldvalue.Replace("'paragrafsporsmal'", "'§?'");
                            }
                            else
                            {
                                qry.fieldvalue = qry.fieldvalue.Replace("?", "_");
                            }
                        }
                    }

                    // This check runs after the date and wildcard steps, so those steps still use
                    // the original field type. A non-empty SQL list of values then overrides the
                    // field type with "sql" and passes the list of values text on in whereno.
                    if (((cControl)ctl.Tag).ControlLOVType == "SQL" && ((cControl)ctl.Tag).ControlLOV.Length > 0)
                    {
                        //Gjelder alle typer søk og oppslag med SQL, som verdi i dropdown eller lov
                        qry.fieldtype = "sql";
                        qry.whereno = ((cControl)ctl.Tag).ControlLOV;
                    }
                    
                    // Copied whenever the control has a value, whether or not it has an SQL list
                    // of values.
                    qry.validatesql = ((cControl)ctl.Tag).ControlValidate;
                }

            }
            catch
            {
                ;
            }
            // If an exception occurs, the fields already set are returned as they stand and the
            // rest stay at their defaults.
            return qry;
        }

        /// <summary>
        /// Metoden brukes stort sett enten eq eller i serachpanelene som avgjørelse på hvorvidt jobover av query er ok fra et panel control lokalt.
        /// </summary>
        /// <param name="qry">Query object with object information that it aims to check towards in form og table and i indeks no is applicable</param>
        /// <param name="ctl">Control that is tested towards the object p2assed in from querying the original control</param>
        /// <param name="b_rep">Force returnment if parameter is true = is used when reporting where visibility of the field controlling the query should not be checked.</param>
        /// <returns></returns>
        private bool CheckQueryField(cObject.PanQuery qry, Control ctl, bool b_rep)
        {
            //Hvis kontrollen det spørres mot fungerer, f.eks er synlig, så sjekkes mot query-kontrollen.
            bool b_return = false;
            // A hidden control only counts when b_rep is true. This lets reports match fields the
            // user cannot see.
            if ((ctl.Visible == true | b_rep == true))
            {
                // ctl.Tag must be a cControl, and the table and field names are compared without
                // regard to case. qry.tablename and qry.fieldname must be set, so only a query
                // object that GetOneQryField actually filled can be passed here.
                if (qry.tablename.ToLower() == ((cControl)ctl.Tag).FieldTable.ToLower() && qry.fieldname.ToLower() == ((cControl)ctl.Tag).FieldName.ToLower())
                {
                    b_return = true;
                }
                else if (qry.fieldname.ToLower() == "k1" || qry.fieldname.ToLower() == "k2" || qry.fieldname.ToLower() == "k3" || qry.fieldname.ToLower() == "k4" || qry.fieldname.ToLower() == "k5" || qry.fieldname.ToLower() == "k6" || qry.fieldname.ToLower() == "k7" || qry.fieldname.ToLower() == "k8" || qry.fieldname.ToLower() == "k9" || qry.fieldname.ToLower() == "k10")
                {
                    //Feltene k1-k10 godtas uavhengig av tabellnavn
                    if (qry.fieldname.ToLower() == ((cControl)ctl.Tag).FieldName.ToLower())
                    {
                        b_return = true;
                    }
                }
            }
            return b_return;
        }

        /// <summary>
        /// Skaffer fonten som ta meotden får som parameter
        /// </summary>
        /// <param name="s_fonttype">Fonttype that is requested as defined in var-file</param>
        /// <returns>Font object of the requested type</returns>
        private Font GetFieldFont(string s_fonttype)
        {
            int i_size = 0;
            Font fnt_return = null;

            // The size must be two digits placed right after "Size". For example, "BoldSize12"
            // gives a bold font of size 12. "Size9" at the end of the string has too few
            // characters left, so Substring throws.
            int i_sizeindx = s_fonttype.IndexOf("Size");
            if (i_sizeindx > -1)
            {
                i_size = Convert.ToInt32(s_fonttype.Substring(i_sizeindx + 4, 2));
            }
           
            // Bold is checked before Header, so a type string containing both gives a bold font.
            if (s_fonttype.IndexOf("Bold") > -1)
            {
                if (i_size > 0)
                    fnt_return = cJTFonts.JTBoldFont(i_size);
                else
                    fnt_return = cJTFonts.JTBoldFont();
            }
            else if (s_fonttype.IndexOf("Header") > -1)
            {
                if (i_size > 0)
                    fnt_return = cJTFonts.HeaderFont(i_size);
                else
                    fnt_return = cJTFonts.HeaderFont();
            }
            else
            {
                // Without Bold, Header or a size, null is returned. The caller must treat null as
                // keeping the default font.
                if (i_size > 0)
                    fnt_return = cJTFonts.JTFontSetSize(i_size);
                else
                    fnt_return = null;
            }
            return fnt_return;
        }

        /// <summary>
        /// Gets socalled propert values which is static oppslag
        /// </summary>
        /// <returns>Datatable read from database based on objectid, property type and applicable table</returns>
        private DataTable GetPropertyData()
        {
            DataTable dtprops = null;

            try
            {
                //Side 1 . Kontrollerer innheØld i tag i grp-kontroll
                //Brukes bl.a. når det gjelder struktur av properties
                //Tag på grp style er string[4]: {"", "", "eqtechn", "utstyr_k"};
                //Tag params: {subpaneltabel, tegninfotabel, techncheckttabel, idtabel}
                //eqtechn indikerer at panel benytter tekn eller psettype var syntaks

                DataSet ds_read = null;
                // The group control's Tag must be a string[] of at least four items. Index 2 is
                // the property table name and index 3 is the key column used in the WHERE clause.
                string[] s_properties = (string[])((Control)grp_properties).Tag;
                // Properties already loaded into ds_object are used first. In that case the
                // returned table belongs to ds_object, so edits written to it reach that DataSet.
                foreach (DataTable dt in ds_object.Tables)
                {
                    if (dt.TableName == s_properties[2])//Tabelllen som det sjekkes casue er i styringsskjerm
                        dtprops = dt;
                }

                // The database is read only when ds_object has no table named after index 2. A
                // missing id is sent as 0.
                if (dtprops == null)
                {
                    //Ikke i allerde kjørte panel for aktuelt objekt, dvs dette panelet "kjører" ikke i styringsskjerm.
                    if (s_panobjid.Length == 0 || s_panobjid == "0")
                        s_panobjid = "0";
                    ds_read = new DataSet();

                    // The key is compared as a number, giving for example "<key column> = 42". The
                    // id is put into the SQL text as it is, so it must be numeric here.
                    string s_sql = s_properties[3] + " = " + s_panobjid;
                    // resdel_k is a character column, so its id is quoted and single quotes inside
                    // it are doubled.
                    if (s_properties[3] == "resdel_k") //Reservedelsfelt er CHAR(22) i database
                        s_sql = s_properties[3] + " = '" + s_panobjid.Replace("'", "''") + "'";

                    // A return value other than "OK" is raised as cDBException. It is shown to the
                    // user, and null is returned.
                    if (activeconn.GetDataSet(ref ds_read, s_properties[2], "select * from " + s_properties[2] + " where " + s_sql + " order by sortering, tek_nr") != "OK")
                        throw new cDBException();
                    
                    // If the read did not produce exactly one table, dtprops stays null and null
                    // is returned.
                    if (ds_read.Tables.Count == 1)
                        dtprops = ds_read.Tables[s_properties[2]];

                }

                //Side 1.  Dvs: Indeksene er ikke sammenfallende med antall klare linjer fra objekt selv om databasen er det.
                //Tar dermed og evertyer inn som ikke finnes i db for dette p g a at den tidligere ikke har vært lagret 
                if (dtprops != null && al_propertyindexes != null && al_propertyindexes.Count > 0 && dtprops.Rows.Count < al_propertyindexes.Count)
                {
                    //kun i disse modulene er innstillingene fulgt
                    if (s_properties[2] == "t137uts_tekn" || s_properties[2] == "t270jobb_det")
                    {
                        // Padding happens only when there are fewer rows than expected indexes,
                        // and only for t137uts_tekn and t270jobb_det. For example, with indexes
                        // {1, 2, 3} and stored rows for 1 and 3, a row with tek_nr 2 is added. If
                        // the row count equals the index count, no padding is done even when the
                        // numbers differ.
                        for (int i = 0; i < al_propertyindexes.Count; i++)
                        {
                            string s_index = al_propertyindexes[i].ToString();
                            if (dtprops.Select("tek_nr=" + s_index).Length == 0)//Fant ikke alt i øksende tillegge, så evertyet det i manglende kolonne
                            {
                                DataRow dr_prop = dtprops.NewRow();
                                // On the dataset path s_panobjid may still be empty, and then
                                // objid is left unset. The added rows have DataRowState Added.
                                if (s_panobjid.Length > 0)
                                    dr_prop["objid"] = s_panobjid;
                                dr_prop["tek_nr"] = s_index;
                                dtprops.Rows.Add(dr_prop);
                            }
                        }
                    }
                }
            }
            catch (cDBException ex_db)
            { cUserMessage.ShowMessage(ex_db.JTMessage); }
            catch (Exception ex)
            { cUserMessage.ShowMessage(ex.Message); }

            // Any error has already been shown to the user, and the result may then be null.
            return dtprops;
        }

        /// <summary>
        /// Henter objekttype eller kategori var i dataset collection på aktuelt objekt.
        /// Dvs hvis det eks er utstyr og det er rør så filteres ut kun verdiene av rør
        /// Returnerer objekttype eller kategori var i dataset collection på aktuelt objekt.
        /// </summary>
        /// <returns>objekttype eller kategori var i dataset collection på aktuelt objekt.</returns>
        private string GetPropertyType(String stablename)
        {
            // Returns null when pan_properties is null, or when the panel has no stored object (an
            // empty id or "0").
            string s_proptype = null;
            try
            {
                if (pan_properties != null)
                {
                    // This local variable hides the field s_tablename, so the field is never
                    // changed here. The default is utstyr, object_prop_def selects objekter, and a
                    // RESDEL panel category overrides both with t45reserve_del.
                    string s_tablename = "utstyr";
                    if (stablename == "object_prop_def")
                        s_tablename = "objekter";


                    //Ekstra -når ved generell registrering
                    if (s_pancategory == "RESDEL")
                        s_tablename = "t45reserve_del";

                    //Nybygg
                    if (s_panobjid != null && s_panobjid.Length > 0 && s_panobjid != "0")
                    {
                        try
                        {
                            if (s_tablename == "utstyr")
                            {
                                // For utstyr, the value is taken from the first row of the utstyr
                                // table. If that table is absent, the object table named by
                                // pan_dataobject is used instead: first its utstyr_k, then its
                                // taskproc_code. Only non-empty values are taken from the dataset.
                                if (ds_object.Tables["utstyr"] != null)
                                {
                                    if (ds_object.Tables["utstyr"].Rows.Count > 0)
                                    {
                                        if (ds_object.Tables["utstyr"].Rows[0]["utstyr_k"].ToString().Length > 0)
                                            s_proptype = ds_object.Tables["utstyr"].Rows[0]["utstyr_k"].ToString();
                                    }
                                }
                                else if (pan_dataobject.ObjectTableName != null && pan_dataobject.ObjectTableName.Length > 0)
                                {
                                    if (ds_object.Tables[pan_dataobject.ObjectTableName] != null && ds_object.Tables[pan_dataobject.ObjectTableName].Rows.Count > 0)
                                    {
                                        if (ds_object.Tables[pan_dataobject.ObjectTableName].Columns.Contains("utstyr_k") && ds_object.Tables[pan_dataobject.ObjectTableName].Rows[0]["utstyr_k"].ToString().Length > 0)
                                        {
                                            s_proptype = ds_object.Tables[pan_dataobject.ObjectTableName].Rows[0]["utstyr_k"].ToString();
                                        }
                                        else if (ds_object.Tables[pan_dataobject.ObjectTableName].Columns.Contains("taskproc_code") && ds_object.Tables[pan_dataobject.ObjectTableName].Rows[0]["taskproc_code"].ToString().Length > 0)
                                        {
                                            s_proptype = ds_object.Tables[pan_dataobject.ObjectTableName].Rows[0]["taskproc_code"].ToString();
                                        }
                                    }
                                }
                                // The database is read when nothing was found in the dataset. The
                                // value found there is returned as it is and can be an empty
                                // string.
                                if (s_proptype == null) //Fant ikke utstyr_k objid, da skaffes den fra databasen
                                {
                                    DataSet lds_get = new DataSet();
                                    string s_ret = activeconn.GetDataSet(ref lds_get, "utstyr", "select utstyr_k from utstyr where objid = " + s_panobjid);
                                    if (s_ret != "OK")
                                        throw new cDBException(s_ret);
                                    if (lds_get.Tables[0].Rows.Count > 0)
                                    {
                                        s_proptype = lds_get.Tables[0].Rows[0][0].ToString();
                                    }
                                }
                            }
                            else if (s_tablename == "t45reserve_del")
                            {
                                // For spare parts, both the dataset value and the database
                                // fallback are used only when ds_object holds a t45reserve_del
                                // table.
                                if (ds_object.Tables["t45reserve_del"] != null)
                                {
                                    if (ds_object.Tables["t45reserve_del"].Rows.Count > 0)
                                    {
                                        if (ds_object.Tables["t45reserve_del"].Rows[0]["utstyr_k"].ToString().Length > 0)
                                            s_proptype = ds_object.Tables["t45reserve_del"].Rows[0]["utstyr_k"].ToString();
                                    }
                                    if (s_proptype == null) //Fant ikke utstyr_k for resurseten, da skaffes den fra databasen
                                    {
                                        DataSet lds_get = new DataSet();
                                        string s_ret = activeconn.GetDataSet(ref lds_get, "t45reserve_del", "select utstyr_k from t45reserve_del where resdel_k = '" + s_panobjid.Replace("'", "''") + "'");
                                        if (s_ret != "OK")
                                            throw new cDBException(s_ret);
                                        if (lds_get.Tables[0].Rows.Count > 0)
                                        {
                                            s_proptype = lds_get.Tables[0].Rows[0][0].ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // For objekter, only the kategori of the first row is used, and
                                // there is no database fallback.
                                if (ds_object.Tables["objekter"] != null && ds_object.Tables["objekter"].Rows.Count > 0)
                                {
                                    if (ds_object.Tables["objekter"].Rows[0]["kategori"].ToString().Length > 0)
                                        s_proptype = ds_object.Tables["objekter"].Rows[0]["kategori"].ToString();
                                }
                            }
                        }
                        catch
                        {
                            // Any exception in the block above, including the cDBException raised
                            // for a failed query, ends here. s_proptype then holds whatever was
                            // found so far, which is null if nothing was found.
                            ;
                        }
                    }
                }
            }
            catch (cDBException ex_db)
            { cUserMessage.ShowMessage(ex_db.JTMessage); }
            catch (Exception ex)
            { cUserMessage.ExceptionHandling(ex); }
            return s_proptype;
        }

        /// <summary>
        /// Metoden som brukes når panelets proberties endres hos en bruker og som ved save eller close vil oppdatere denue til databasen
        /// </summary>
        /// <param name="s_updatetype">Save or tabchange to update in event the updatetye is save and tab changes here is already the point for detection of change to updates as this is when the panle is closed</param>
        public bool UpdateProperties(string s_updatetype)
        {
            if (grp_properties != null)
            {
                // The table is read again each time. It may be the instance inside ds_object or a
                // newly read table.
                DataTable dtprop = GetPropertyData();
                return UpdateProperties(dtprop, s_updatetype);
            }
            return false;
        }

        public bool UpdateProperties(DataTable dtprop, string s_updatetype)
        {
            cControl ctl = null;
            DataRow[] dr_finn;
            bool b_prop_change = false;

            // grp_properties must be set. When the table is null or empty, or the group has no
            // controls, false is returned and nothing is changed.
            if (dtprop != null && dtprop.Rows.Count > 0 && grp_properties.Controls.Count > 0)
            {
                // lookupedit
                for (int i = 0; i < a_lookupedits.Count; i++)
                {
                    ctl = (cControl)((Control)a_lookupedits[i]).Tag;
                    string key = "objid";
                    // The rows of t234resdel_tekn are keyed by resdel_k. The other two property
                    // tables are keyed by objid.
                    if (ctl.FieldTable == "t234resdel_tekn")
                        key = "resdel_k";
                    // The loop covers every lookup edit on the panel, but only those bound to one
                    // of the three property tables are handled. The other controls are skipped.
                    if (ctl.FieldTable == "t137uts_tekn" || ctl.FieldTable == "t234resdel_tekn" || ctl.FieldTable == "t270jobb_det")
                    {
                        // FieldName is put into the filter as the tek_nr number, so it must be a
                        // valid filter value.
                        dr_finn = dtprop.Select("tek_nr = " + ctl.FieldName);
                        if (dr_finn.Length == 0)
                        {
                            // A missing row is added in both modes, so even a load can add rows to
                            // dtprop. Adding a row does not by itself make the method return true.
                            DataRow drny = dtprop.NewRow();
                            drny["tek_nr"] = ctl.FieldName;
                            drny[key] = s_panobjid;
                            dtprop.Rows.Add(drny);
                            dr_finn = dtprop.Select("tek_nr = " + ctl.FieldName);
                        }
                        if (dr_finn.Length != 0)
                        {
                            // "Save" copies control values into the rows. Any other value loads
                            // the rows into the controls as text, and a DBNull shows as an empty
                            // string.
                            if (s_updatetype == "Save")
                            {
                                if (((LookUpEdit)a_lookupedits[i]).EditValue != null)
                                {
                                    // Values are compared as text, so rows whose value is
                                    // unchanged keep their RowState.
                                    if (((LookUpEdit)a_lookupedits[i]).EditValue.ToString() != dr_finn[0]["tekn_verdi"].ToString())
                                    {
                                        dr_finn[0]["tekn_verdi"] = ((LookUpEdit)a_lookupedits[i]).EditValue;
                                        dr_finn[0].EndEdit();
                                        b_prop_change = true;
                                    }
                                }
                                else if (dr_finn[0]["tekn_verdi"].ToString().Length > 0)//Sletter hvis feltet er tomt
                                {
                                    // An emptied control clears the stored value to DBNull, but
                                    // only when something was stored before.
                                    dr_finn[0]["tekn_verdi"] = System.DBNull.Value;
                                    dr_finn[0].EndEdit();
                                    b_prop_change = true;
                                }
                            }
                            else
                                ((LookUpEdit)a_lookupedits[i]).EditValue = dr_finn[0]["tekn_verdi"].ToString();
                        }
                    }
                }

                // textboxes
                for (int i = 0; i < a_txb_tags.Count; i++)
                {
                    // Text boxes follow the same table, key and mode rules as the lookup edits
                    // above.
                    ctl = (cControl)((Control)a_txb_tags[i]).Tag;
                    string key = "objid";
                    if (ctl.FieldTable == "t234resdel_tekn")
                        key = "resdel_k";
                    if (ctl.FieldTable == "t137uts_tekn" || ctl.FieldTable == "t234resdel_tekn" || ctl.FieldTable == "t270jobb_det")
                    {                        
                        dr_finn = dtprop.Select("tek_nr = " + ctl.FieldName);
                        if (dr_finn.Length == 0)
                        {
                            DataRow drny = dtprop.NewRow();
                            drny["tek_nr"] = ctl.FieldName;
                            drny[key] = s_panobjid;
                            dtprop.Rows.Add(drny);
                            dr_finn = dtprop.Select("tek_nr = " + ctl.FieldName);
                        }
                        if (dr_finn.Length != 0)
                        {
                            BaseEdit be_ted = (BaseEdit)a_txb_tags[i];
                            if (s_updatetype == "Save")
                            {
                                if (be_ted.EditValue != null)
                                {
                                    if (be_ted.EditValue.ToString() != dr_finn[0]["tekn_verdi"].ToString())
                                    {
                                        dr_finn[0]["tekn_verdi"] = be_ted.EditValue;
                                        dr_finn[0].EndEdit();
                                        b_prop_change = true;
                                    }
                                }
                                else if (dr_finn[0]["tekn_verdi"].ToString().Length > 0)//Sletter hvis feltet er tomt
                                {
                                    dr_finn[0]["tekn_verdi"] = System.DBNull.Value;
                                    dr_finn[0].EndEdit();
                                    b_prop_change = true;
                                }
                            }
                            else
                                be_ted.EditValue = dr_finn[0]["tekn_verdi"].ToString();
                        }
                    }
                }

                // checkeditibes til eksklusiv bruk i utstyrspaneler
                for (int i = 0; i < a_checkedits.Count; i++)
                {
                    // Check edits follow the same rules. In load mode the stored text is assigned
                    // directly as the EditValue.
                    ctl = (cControl)((Control)a_checkedits[i]).Tag;
                    string key = "objid";
                    if (ctl.FieldTable == "t234resdel_tekn")
                        key = "resdel_k";
                    if (ctl.FieldTable == "t137uts_tekn" || ctl.FieldTable == "t234resdel_tekn" || ctl.FieldTable == "t270jobb_det")
                    {
                        dr_finn = dtprop.Select("tek_nr = " + ctl.FieldName);
                        if (dr_finn.Length == 0)
                        {
                            DataRow drny = dtprop.NewRow();
                            drny["tek_nr"] = ctl.FieldName;
                            drny[key] = s_panobjid;
                            dtprop.Rows.Add(drny);
                            dr_finn = dtprop.Select("tek_nr = " + ctl.FieldName);
                        }
                        if (dr_finn.Length != 0)
                        {
                            cJTCheckEdit cke_ted = (cJTCheckEdit)a_checkedits[i];
                            if (s_updatetype == "Save")
                            {
                                if (cke_ted.EditValue != null)
                                {
                                    if (cke_ted.EditValue.ToString() != dr_finn[0]["tekn_verdi"].ToString())
                                    {
                                        dr_finn[0]["tekn_verdi"] = cke_ted.EditValue;
                                        dr_finn[0].EndEdit();
                                        b_prop_change = true;
                                    }
                                }
                                else if (dr_finn[0]["tekn_verdi"].ToString().Length > 0)
                                {
                                    // check an uncheck 
                                    dr_finn[0]["tekn_verdi"] = System.DBNull.Value;
                                    dr_finn[0].EndEdit();
                                    b_prop_change = true;
                                }
                            }
                            else
                                cke_ted.EditValue = dr_finn[0]["tekn_verdi"].ToString();
                        }
                    }
                }

                // memo
                for (int i = 0; i < a_memoedits.Count; i++)
                {
                    // Memo edits follow the same rules.
                    ctl = (cControl)((Control)a_memoedits[i]).Tag;
                    string key = "objid";
                    if (ctl.FieldTable == "t234resdel_tekn")
                        key = "resdel_k";
                    if (ctl.FieldTable == "t137uts_tekn" || ctl.FieldTable == "t234resdel_tekn" || ctl.FieldTable == "t270jobb_det")
                    {
                        dr_finn = dtprop.Select("tek_nr = " + ctl.FieldName);
                        if (dr_finn.Length == 0)
                        {
                            DataRow drny = dtprop.NewRow();
                            drny["tek_nr"] = ctl.FieldName;
                            drny[key] = s_panobjid;
                            dtprop.Rows.Add(drny);
                            dr_finn = dtprop.Select("tek_nr = " + ctl.FieldName);
                        }
                        if (dr_finn.Length != 0)
                        {
                            BaseEdit be_ted = (BaseEdit)a_memoedits[i];
                            if (s_updatetype == "Save")
                            {
                                if (be_ted.EditValue != null)
                                {
                                    if (be_ted.EditValue.ToString() != dr_finn[0]["tekn_verdi"].ToString())
                                    {
                                        // Text longer than 255 characters is cut on save. For
                                        // example, a 300-character note stores only its first 255
                                        // characters.
                                        if (be_ted.EditValue.ToString().Length > 255)
                                            dr_finn[0]["tekn_verdi"] = be_ted.EditValue.ToString().Substring(0, 255);
                                        else
                                            dr_finn[0]["tekn_verdi"] = be_ted.EditValue;

                                        dr_finn[0].EndEdit();
                                        b_prop_change = true;
                                    }
                                }
                                else if (dr_finn[0]["tekn_verdi"].ToString().Length > 0)//Sletter hvis feltet er tomt
                                {
                                    dr_finn[0]["tekn_verdi"] = System.DBNull.Value;
                                    dr_finn[0].EndEdit();
                                    b_prop_change = true;
                                }
                            }
                            else
                                be_ted.EditValue = dr_finn[0]["tekn_verdi"].ToString();
                        }
                    }
                }

                // MRU
                for (int i = 0; i < a_mruedits.Count; i++)
                {
                    // MRU edits follow the same rules as the text boxes.
                    ctl = (cControl)((Control)a_mruedits[i]).Tag;
                    string key = "objid";
                    if (ctl.FieldTable == "t234resdel_tekn")
                       key = "resdel_k";
                    if (ctl.FieldTable == "t137uts_tekn" || ctl.FieldTable == "t234resdel_tekn" || ctl.FieldTable == "t270jobb_det")
                    {
                        dr_finn = dtprop.Select("tek_nr = " + ctl.FieldName);
                        if (dr_finn.Length == 0)
                        {
                            DataRow drny = dtprop.NewRow();
                            drny["tek_nr"] = ctl.FieldName;
                            drny[key] = s_panobjid;
                            dtprop.Rows.Add(drny);
                            dr_finn = dtprop.Select("tek_nr = " + ctl.FieldName);
                        }
                        if (dr_finn.Length != 0)
                        {
                            BaseEdit be_ted = (BaseEdit)a_mruedits[i];
                            if (s_updatetype == "Save")
                            {
                                if (be_ted.EditValue != null)
                                {
                                    if (be_ted.EditValue.ToString() != dr_finn[0]["tekn_verdi"].ToString())
                                    {
                                        dr_finn[0]["tekn_verdi"] = be_ted.EditValue;
                                        dr_finn[0].EndEdit();
                                        b_prop_change = true;
                                    }
                                }
                                else if (dr_finn[0]["tekn_verdi"].ToString().Length > 0)//Sletter hvis feltet er tomt
                                {
                                    dr_finn[0]["tekn_verdi"] = System.DBNull.Value;
                                    dr_finn[0].EndEdit();
                                    b_prop_change = true;
                                }
                            }
                            else
                                be_ted.EditValue = dr_finn[0]["tekn_verdi"].ToString();
                        }
                    }
                }

                // Gjør dette også når det er sjekket endret for å unngå multippel genering av spørsmål hos bruker
                if (s_updatetype == "Save")
                {
                    // This commits the pending edit on the ds_object binding for this table.
                    // Parent must be a cForm, or the cast throws. With no parent the commit is
                    // skipped.
                    if (base.Parent != null)
                        ((cForm)base.Parent).BindingContext[ds_object, dtprop.TableName].EndCurrentEdit();
                }
            }
            // True only in Save mode, and only when at least one stored value was changed or
            // cleared.
            return b_prop_change;
        }

        /// <summary>
        /// Clears the panelcontrol that contains the properties for the equipment from the database.
        /// This control is refreshed when in edit mode and database is refreshed as fast as it is being changed.
        /// </summary>
        private void ClearProperties()
        {
            // The controls are copied into a new list first, because removing controls while
            // enumerating the live collection would change it during the loop.
            foreach (Control ctl in new ArrayList(pan_properties.Controls))
            {
                //Avvikler inhold de som ligger og huler ut om nødvendig.
                pan_properties.Controls.Remove(ctl);
                // Removing the controls from these lists keeps UpdateProperties from touching
                // controls that are about to be disposed.
                a_txb_tags.Remove(ctl);
                a_lookupedits.Remove(ctl);
                a_mruedits.Remove(ctl);
                a_checkedits.Remove(ctl);
                a_memoedits.Remove(ctl);

                // Dispose runs after the control has been removed from its parent and from the
                // lists, so no list still holds it.
                ctl.Dispose();
            }
            pan_properties.Controls.Clear();
        }

        /// <summary>
        /// Lager properties for panel av samme type som andre med default utseende på grensesnittet.
        /// Loggikken er at utstyrspanel og panel i phb og doc som viser propertes av samme type som benyttes av andre moduler
        /// viser propertes som alle kan forstå og er å dele blandt systemene i en felles database.
        /// </summary>
        /// <param name="stablename">Tablename for borwsing i DataSet object behaving and such</param>
        /// <param name="s_eq_type">Type standard or techn used for browsing</param>
        private void CreateStdProperties(string stablename, string s_eq_type, bool b_readonly)
        {
            // s_proptype is set before the build so that HasStandardProperties reports true for
            // this panel.
            s_proptype = "STD";
            CreateObjectProperties(stablename, s_eq_type, b_readonly);            
        }

    }
    #endregion
}
