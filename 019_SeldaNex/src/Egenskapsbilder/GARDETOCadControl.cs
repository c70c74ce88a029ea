using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using JTWin32;
using System.Collections;
using SeldaNex.Dialogbilder;
using JTUserMessage;
using GaldeVik;
using JTDBConn;

namespace SeldaNex.Egenskapsbilder
{
    /// <summary>
    /// En contrl klasse som inneholder et CAD-vindu med mulighet for å vise 
    /// tegningsinnholdslister
    /// </summary>
    public class GARDETOCadControl : XtraUserControl
    {
        /// <summary>
        /// Vinduet for visning av tegningen
        /// </summary>
        private GaldeVik.CadViewer cad_viewer;

        /// <summary>
        /// Id of the drawing last passed to OpenDrawing. The content lists are refreshed against
        /// it, so it has to be set before a list is shown.
        /// </summary>
        private string s_currentcadfile_id;
        
        /// <summary>
        /// Node that asked for the drawing. New content lists are built with it, so it must be set
        /// by OpenDrawing before any list is created.
        /// </summary>
        WELDEBEX.cNodeType callingnode;

        /// <summary>
        /// Referanse til listen som viser tegningsinnhold
        /// </summary>
        cJTCadContent cadlist;
        
        /// <summary>
        /// Om vi har koblet til event-handlerne
        /// </summary>
        bool cad_viewer_events_init = false;

        /// <summary>
        /// Det som er markert i tegningen
        /// </summary>
        public System.Collections.Hashtable SelectedObjects
        {
            get { return cad_viewer.SelectedObjects; }
        }

        /// <summary>
        /// This method loads the drawing in the view control. 
        /// </summary>
        /// <param name="fileid">The FsDocInfo.FsDocInfo_id as a string</param>
        /// <param name="jtnode">Egenskapsbilde-noden som har etterspurt åpning av tegningen</param>
        public void OpenDrawing(string fileid, WELDEBEX.cNodeType jtnode)
        {
            // Both values are stored first, so the handlers and content lists below work on this
            // drawing and not the previous one.
            callingnode = jtnode;
            s_currentcadfile_id = fileid;

            // Hvis vi har en renholdsplan:
            if (jtnode.ObjectCategory == "CADPLAN" ||
                jtnode.ObjectCategory == "CPROCADPLAN")
            {
                // The flag keeps the handlers attached only once. Subscribing twice would run each
                // handler twice per event, for example opening two room views on one double-click.
                if (!cad_viewer_events_init)
                {
                    // legg til eventhandlerne
                    cad_viewer.OnSelectedEntities +=
                        new EventHandler<CadViewerSelectionEventArgs>(cad_viewer_OnSelectedEntities);
                    cad_viewer.OnDoubleClickEntity +=
                        new EventHandler<CadViewerSelectionEventArgs>(cad_viewer_OnDoubleClickEntity);
                    cad_viewer.cadtoolbarclicked +=
                        new EventHandler(cad_viewer_cadtoolbarclicked);
                    cad_viewer.caddrawingchanged +=
                        new EventHandler(cad_viewer_caddrawingchanged);

                    // indikerer at vi har lagt til event-handlerne
                    cad_viewer_events_init = true;
                }
            }
            // ellers, hvis vi har en annen tegning:
            else
            {
                // Other drawings get no selection, double-click, toolbar or drawing-changed
                // handling. Removing with a new delegate works because delegates with the same
                // target and method compare equal.
                if (cad_viewer_events_init)
                {
                    // fjern event-handlerne
                    cad_viewer.OnSelectedEntities -=
                        new EventHandler<CadViewerSelectionEventArgs>(cad_viewer_OnSelectedEntities);
                    cad_viewer.OnDoubleClickEntity -=
                        new EventHandler<CadViewerSelectionEventArgs>(cad_viewer_OnDoubleClickEntity);
                    cad_viewer.cadtoolbarclicked -=
                        new EventHandler(cad_viewer_cadtoolbarclicked);
                    cad_viewer.caddrawingchanged -=
                        new EventHandler(cad_viewer_caddrawingchanged);

                    // indikerer nå at vi har fjernet dem.
                    cad_viewer_events_init = false;
                }
            }

            // Åpne tegningen
            cad_viewer.OpenDrawing(fileid, jtnode);
        }

        /// <summary>
        /// Wrapper til å kjøre en egen rapport for et vindu
        /// </summary>
        /// <param name="sparam">Rapportparametere</param>
        public void RunCadReport(string sparam)
        {
            cad_viewer.RunCadReport(sparam);
        }

        /// <summary>
        /// Skjul/vis tegningsforklaring
        /// </summary>
        /// <param name="sparam">Indikerer hva som skal vises eller skjules</param>
        public void ShowLegend(string sparam)
        {
        }
        
        /// <summary>
        /// Denne viser innholdslisten. Den har en hel del kode, pga. den må
        /// opprettes og være til stede da man først har åpnet tegningen.
        /// </summary>
        /// <param name="sevent">A string representing the event</param>
        /// <param name="sparam">The FsDocInfo.FsDocInfo_id as a string</param>
        /// <param name="ev_args">The event argument from the calling toolbar object</param>
        public void ShowCadContent(string sevent, string sparam, WELDEBEX.cJTEventArgs ev_args)
        {
            // This sets the field, so Save and Reset act on the list shown here.
            if (cad_viewer != null)
            {
                // Only a newly created list is subscribed to jtupdatedrawing. A list taken back
                // from the viewer already has the handler, so it is not added a second time.
                if (cad_viewer.CadContentList == null)
                {
                    // opprett en CadContent-liste
                    cadlist = new cJTCadContent(cActiveConn.ActiveConn, callingnode);

                    // koble inn at när noe i listen er dobbeltklikket,
                    // vil vi også vise og ta innhold i rommet
                    cadlist.jtupdatedrawing += new EventHandler(cadlist_jtupdatedrawing);
                }
                // ellers, hvis vi alt har oppretta en liste, så får vi den
                else
                    cadlist = (cJTCadContent)cad_viewer.CadContentList;

                // vis tegningsinnholdslisten
                cad_viewer.ShowContent(sparam, cadlist);

                // hent listen som vises og oppdater den
                cadlist = (cJTCadContent)cad_viewer.CadContentList;
                // The list is read back from the viewer after ShowContent. If the viewer holds
                // none, nothing is updated.
                if (cadlist != null)
                {
                    cadlist.UpdateList(s_currentcadfile_id);
                }
            }
        }


        /// <summary>
        /// Hook til å utføre programmatisk markering av tegningsinnhold
        /// </summary>
        /// <param name="s_currentcadhandle"></param>
        public void MarkObject(string s_currentcadhandle)
        {
            // The handle "isyareacad" is never sent to the viewer for marking.
            if (s_currentcadhandle != "isyareacad")
                cad_viewer.MarkObject(new CadEntityKey(s_currentcadhandle),
                    FSMarkStyle.DefaultStyle, null, null);
        }

        /// <summary>
        /// Skjuler tegningstegnforklaringer.
        /// </summary>
        public void HideCadLegends()
        {
            cad_viewer.HideCadLegends();
        }

        /// <summary>
        /// Lagrer innholdslisten, hvis den finnes.
        /// </summary>
        public bool Save()
        {
            // If no content list has been shown, there is nothing to store, and this counts as a
            // successful save.
            return cadlist != null ? cadlist.Save() : true;
        }

        /// <summary>
        /// Dobler apostrofer slik at verdien kan stå i en SQL-streng
        /// </summary>
        private static string SqlText(string value)
        {
            // Null gives an empty string, and O'Brien gives O''Brien. The caller must still put
            // the result inside quotes.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Gir verdien hvis den er et heltall, ellers NULL
        /// </summary>
        private static string SqlNumber(string value)
        {
            // Only whole numbers that fit in a long pass through, written in invariant form. " 42
            // " and "+42" give 42. "4.2", "", null or an overflowing value give NULL, and "= NULL"
            // in SQL matches no row.
            long number;
            return long.TryParse(value, System.Globalization.NumberStyles.Integer,
                System.Globalization.CultureInfo.InvariantCulture, out number)
                ? number.ToString(System.Globalization.CultureInfo.InvariantCulture) : "NULL";
        }

        //
        // Ved dobbeltklikking
        //
        void cad_viewer_OnDoubleClickEntity(object sender, GaldeVik.CadViewerSelectionEventArgs e)
        {
            // bruk den første markerte enheten
            if (e.EntityKeys.Count > 0)
            {
                // Only the first key is used, even when several entities were double-clicked.
                string s_current_cadhandle = e.EntityKeys[0].Handle;
                string s_current_cadfile = e.EntityKeys[0].FileId;

                // Joining on the floor ties the handle to this drawing, so the same handle on
                // another floor's drawing does not match.
                System.Data.DataTable dt = NordeNia.HelpClasses.GetDataTable(
                    "select r.probldrom_code, r.probld_code from probldrom r, probldfloor f " +
                    "where r.probld_code = f.probld_code and r.probldfloor_code = f.probldfloor_code and " +
                    "r.cad_object_handle = '" + SqlText(s_current_cadhandle) + "' and " +
                    "f.fm_fsdraw_id = " + SqlNumber(s_current_cadfile));

                if (dt.Rows.Count > 0)
                {
                    // With several rows, the first is shown. The query has no ORDER BY, so which
                    // row comes first is not fixed.
                    if (dt.Rows.Count > 1)
                        JTUserMessage.cUserMessage.ShowMessage("Dette rommet er koblet mot mer enn et objekt i databasen - viser det første");

                    // vis egenskapsbildet for rommet
                    WELDEBEX.cNodeType jtnode = new WELDEBEX.cNodeType();
                    jtnode.ObjectCategory = "PROBLDROM";
                    // Column 1 is probld_code and column 0 is probldrom_code, so building "B1" and
                    // room "101" give "B1->101".
                    jtnode.NodeCode = dt.Rows[0][1].ToString() + "->" + dt.Rows[0][0].ToString();

                    System.Collections.ArrayList arrlist = new System.Collections.ArrayList();
                    arrlist.Add(jtnode);

                    cJTEvent jton = new cJTEvent();
                    // "Get" with a single PROBLDROM node asks for that room's property view.
                    jton.PerformEvent("Get", arrlist);
                }
                else
                    JTUserMessage.cUserMessage.ShowMessage("Dette rommet er ikke koblet mot et objekt i databasen");
            }
        }

        //
        // Hvis det kommer event fra kontekstmenyen eller verktøylinja
        //
        void cad_viewer_cadtoolbarclicked(object sender, EventArgs e)
        {
            // The cast expects every toolbar or menu event to carry cJTEventArgs. Any other
            // EventArgs type throws InvalidCastException here.
            string s_clicked_id = ((WELDEBEX.cJTEventArgs)e).EventType;


            // This is a prefix match, so every EventType beginning with "ShowContent" opens the
            // list. EventParameter is handed on to ShowContent.
            if (s_clicked_id.StartsWith("ShowContent"))
            {
                if (cad_viewer != null)
                {
                    // As in ShowCadContent, this sets the field, so Save and Reset act on the
                    // list opened here.
                    if (cad_viewer.CadContentList == null)
                    {
                        // opprett en CadContent-liste
                        cadlist = new cJTCadContent(cActiveConn.ActiveConn, callingnode);

                        // koble inn at når noe i listen er dobbeltklikket,
                        // vil vi også vise og ta innhold i rommet
                        cadlist.jtupdatedrawing += new EventHandler(cadlist_jtupdatedrawing);
                    }
                    // ellers, hvis vi alt har oppretta en liste, så får vi den
                    else
                        cadlist = (cJTCadContent)cad_viewer.CadContentList;

                    // Vis tegningslista og få referansen til den oppretta
                    // lista.
                    cad_viewer.ShowContent(((WELDEBEX.cJTEventArgs)e).EventParameter, cadlist);
                    cadlist = (cJTCadContent)cad_viewer.CadContentList;
                    if (cadlist != null)
                    {
                        cadlist.UpdateList(s_currentcadfile_id);

                        // send selected entities to the cadcontentlist
                        // to color them in list
                        // Disse skal bli markert hvis vi har noen markert
                        // fra før av, først gang man åpner vinduet.
                        if (cad_viewer.SelectedKeys != null &&
                            cad_viewer.SelectedKeys.Count > 0)
                        {
                            // The current drawing selection is pushed into the list when it opens,
                            // so its colouring matches what is already marked.
                            CadViewerSelectionEventArgs ev =
                                new CadViewerSelectionEventArgs(cad_viewer.SelectedKeys, true);
                            cadlist.AddToSelection(ev);
                        }
                    }
                }
            }
            else if (s_clicked_id == "Reset")
            {
                // Only the list's selection is cleared. Nothing happens if no list has been shown.
                if (cadlist != null)
                    cadlist.ClearSelection();
            }
            else if (s_clicked_id == "AddTeam")
            {
                // EventObject is handed to the dialog as is.
                AddCleaningTeam f = new AddCleaningTeam(((WELDEBEX.cJTEventArgs)e).EventObject);
                f.ShowDialog();
            }
            else if (s_clicked_id == "ShowCadTextLegend")
            {
                CadTextIllustrationsForm f = new CadTextIllustrationsForm((WELDEBEX.cJTEventArgs)e);
                f.ShowDialog();
            }
            else if (s_clicked_id == "RelateToCADObject")
            {
                // vis dialogen for å velge egenskapsbilde og rom å koble tegningsobjektet til
                RelateCadToObject f = new RelateCadToObject((WELDEBEX.cJTEventArgs)e);
                f.ShowDialog();
            }
            // Opprett nye objekter knyttet til det valgte tegningsobjektet
            else if (s_clicked_id.StartsWith("New") &&
                ((WELDEBEX.cJTEventArgs)e).EventObject != null)
            {
                // Only a cDBException reaches the user. Any other exception, such as a failed cast
                // of EventObject, ends the action without a message.
                try
                {
                    // EventObject must be a List<CadEntityKey> here.
                    List<GaldeVik.CadEntityKey> list = (List<GaldeVik.CadEntityKey>)((WELDEBEX.cJTEventArgs)e).EventObject;

                    // må være én. Finner om vi har noen koblinger til objekter som finnes i databasen
                    if (list.Count == 1)
                    {
                        // This is the same lookup as on double-click, but all columns are read so
                        // the row can be accessed by column name.
                        string s_cadobject_sql = "select r.* from probldrom r, probldfloor f " +
                            "where r.probld_code = f.probld_code and r.probldfloor_code = f.probldfloor_code and " +
                            "f.fm_fsdraw_id = " + SqlNumber(list[0].FileId) + " and r.cad_object_handle = '" + SqlText(list[0].Handle) + "'";

                        System.Data.DataTable dt = NordeNia.HelpClasses.GetDataTable(s_cadobject_sql);
                        
                        // det er funnet koblinger til objekter i databasen
                        if (dt.Rows.Count > 0)
                        {
                            WELDEBEX.cNodeType zone_n = new WELDEBEX.cNodeType();
                            // The node code uses the same "plan->room" form as the double-click
                            // path.
                            zone_n.NodeCode = dt.Rows[0]["probld_code"].ToString() + "->" + dt.Rows[0]["probldrom_code"].ToString();
                            zone_n.ObjectCategory = "PROBLDROM";

                            ArrayList arrlist_jtnodes = new ArrayList();
                            arrlist_jtnodes.Add(zone_n);

                            cJTEvent jtevent = new cJTEvent();
                            // The clicked id, which starts with "New", is passed on as the event
                            // type, so the kind of object to create travels in that name.
                            jtevent.PerformEvent(s_clicked_id, arrlist_jtnodes);
                        }
                        else
                            throw new JTDBConn.cDBException("Du må velge et objekt i tegningen som eksisterer i databasen");
                    }
                    else
                        throw new JTDBConn.cDBException("Du må velge et objekt i tegningen");
                }
                catch (JTDBConn.cDBException cde)
                {
                    JTUserMessage.cUserMessage.ShowMessage(cde.JTMessage);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Selected entities to be marked in list also
        /// </summary>
        /// <param name="sender">The calling object</param>
        /// <param name="e">Which keys have been selected</param>
        void cad_viewer_OnSelectedEntities(object sender, GaldeVik.CadViewerSelectionEventArgs e)
        {
            // Selections made before any content list exists are not stored. The toolbar path
            // passes them on later when the list opens.
            if (cad_viewer.CadContentList != null)
                ((cJTCadContent)cad_viewer.CadContentList).AddToSelection(e);
        }

        /// <summary>
        /// This is triggerd by the content list's jtupdatedrawing event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cadlist_jtupdatedrawing(object sender, EventArgs e)
        {
            // legg til merking i tegningen som matcher listen
            // eller ikke
            if (cad_viewer != null)
                cad_viewer.UpdateSelection(((MarkedObjectsChangedEventArgs)e).CadHandle, ((MarkedObjectsChangedEventArgs)e).AddMark);

        }

        /// <summary>
        /// Hvis tegningen har forandra seg, gis innholdslisten beskjed
        /// </summary>
        /// <param name="sender">Det som trigger eventhandleren</param>
        /// <param name="e">Argument</param>
        void cad_viewer_caddrawingchanged(object sender, EventArgs e)
        {
            // Drawing changes reach the list only while one exists.
            if (cad_viewer.CadContentList != null)
                ((cJTCadContent)cad_viewer.CadContentList).DrawingChanged(e);
        }

        #region Constructors and destructors
        /// <summary>
        /// Frigjør tegningsvinduet
        /// </summary>
        public void Dispose()
        {
            // Setting the viewer to null makes a second call skip disposing it. base.Dispose still
            // runs on every call.
            if (cad_viewer != null)
            {
                cad_viewer.Dispose();
                cad_viewer = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// Primary constructor of the class.
        /// </summary>
        public GARDETOCadControl()
        {
            // The viewer is created here and filled into the control, so it is non-null until
            // Dispose.
            cad_viewer = new GaldeVik.CadViewer(cActiveConn.ActiveConn);
            cad_viewer.Name = "cad_viewer";
            cad_viewer.Dock = System.Windows.Forms.DockStyle.Fill;

            Controls.Add(cad_viewer);
        }
        #endregion

    }
}
