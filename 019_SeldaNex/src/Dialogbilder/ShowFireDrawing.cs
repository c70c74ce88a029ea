using System;
using GaldeVik;
using JTDBConn;
using WELDEBEX;

namespace SeldaNex.Dialogbilder
{
    /// <summary>
    /// Viser branntegningen for en etasje i et eget vindu.
    /// </summary>
    public class ShowFireDrawing : DevExpress.XtraEditors.XtraForm, System.IDisposable
    {
        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The CAD-viewer
        /// </summary>
        private GaldeVik.CadViewer cadViewer;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Denne metoden er nødvendig for å støtte designeren. Ikke utfør endringer 
        /// på den med kodeeditoren.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Branntegning";
        }

        #endregion

        /// <summary>
        /// Åpner branntegningen for den aktuelle etasjen, hvis den er
        /// registrert og filen finnes.
        /// </summary>
        /// <param name="jtnode">The node from where this is called</param>
        public ShowFireDrawing(cNodeType jtnode)
        {
            InitializeComponent();

            // Empty defaults mean that a null node or a node not at floor level ends in the early
            // return below.
            string s_probldplan_code = "";
            string s_probldfloor_code = "";

            /*
             * Vi kan være kalla inn med en tom node
             */
            if (jtnode != null)
            {
                /*
                 * Vi må være inne på etasjenivå, hvis slike noder finnes
                 */
                if (jtnode.ObjectCategory == "PROBLDFLOOR" &&
                    jtnode.NodeCode.Contains("->"))
                {
                    /*
                     * Hent plankoden og etasjekoden
                     */
                    s_probldplan_code = jtnode.NodeCode.Substring(0, jtnode.NodeCode.IndexOf("->"));
                    // The split is at the first "->". "P1->2" gives plan "P1" and floor "2", while
                    // "A->B->C" gives floor "B->C".
                    s_probldfloor_code = jtnode.NodeCode.Substring(jtnode.NodeCode.IndexOf("->") + 2);
                }
            }

            /*
             * Hvis begge nødvendige nøkler ikke er funne, så har vi ikke konteksten
             * og klarer ikke å hente tegningen
             */
            if (s_probldplan_code.Length == 0 ||
                s_probldfloor_code.Length == 0)
                return;

            //
            // Hent id-en til etasjens branntegning
            //
            string s_fsdraw_id = NordeNia.HelpClasses.GetDBText("select fire_fsdraw_id from probldfloor " +
                "where probld_code = '" + s_probldplan_code.Replace("'", "''") + "' and probldfloor_code = '" + s_probldfloor_code.Replace("'", "''") + "'").ToString();

            // On every early return, DrawingOk stays false and no viewer is added. The caller
            // should check DrawingOk before showing the form.
            if (s_fsdraw_id.Length == 0)
            {
                JTUserMessage.cUserMessage.ShowMessage("Det finnes ingen branntegning for denne etasjen.", NordeNia.cStartData.JTAppMainName);

                /* Stopp her dersom dette ikke funker */
                return;
            }

            //
            // Hent filnavnet til tegningen
            //
            string s_drawing_name = NordeNia.HelpClasses.GetDBText("select drawing_name from fsdraw " +
                "where fsdraw_id = " + s_fsdraw_id).ToString();

            // drawing_name is used as a file path. The viewer is only built when that file exists.
            if (!System.IO.File.Exists(s_drawing_name))
            {
                JTUserMessage.cUserMessage.ShowMessage("Finner ikke etasjens branntegning: " + s_drawing_name, NordeNia.cStartData.JTAppMainName);

                /* Stopp her dersom dette ikke funker */
                return;
            }

            // The viewer is created only after all checks pass, so cadViewer stays null after an
            // early return.
            this.cadViewer = new GaldeVik.CadViewer(cActiveConn.ActiveConn);
            this.cadViewer.Dock = System.Windows.Forms.DockStyle.Fill;

            this.Size = new System.Drawing.Size(1600, 1200);

            // Add the viewer to the form's Control collection.
            this.Controls.Add(cadViewer);

            // The drawing is opened by its fsdraw id, not by file name.
            cadViewer.OpenDrawing(s_fsdraw_id, jtnode);

            //
            // Vis verktøylinja for branntegninger
            //
            this.cadViewer.UpdateToolbar("FIREDRAWING");

            // signaliser at vi har fått åpna vellykka - tegningen finnes
            this.DrawingOk = true;
        }

        /// <summary>
        /// Vis branntegning? Denne er satt til å bli sann dersom vi har det
        /// i databasen og finner tegningen på den angitte banen.
        /// </summary>
        public bool DrawingOk { get; private set; }

        /// <summary>
        /// Frigjør tegningsvinduet
        /// </summary>
        public new void Dispose()
        {
            // Because the class lists IDisposable again, calls through IDisposable, such as a
            // using block, reach this method. It releases the viewer, which Dispose(bool) does not
            // touch.
            if (cadViewer != null)
            {
                cadViewer.Dispose();
            }
            base.Dispose();
        }
    }
}
