/*
 * A dialog that gathers the settings of one price request export and runs it. On opening it fills
 * the text fields and grouping levels from the saved setup and, when no search is handed in, fills
 * the filter lists. Checking a town or plant group refills the plants, and checking an object
 * group refills the object types. Export builds an ExportController from the current choices,
 * saves the setup, runs the export and closes with OK only when the export does not throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JTUserMessage;
using NS3459Export.Controller;
using NS3459Export.Model;

namespace NS3459Export.View
{
    /// <summary>
    /// Collects what ExportController needs for one NS 3459 price request export: sender, text and
    /// file from the saved setup (SetupController), up to six grouping levels, and the filter
    /// choices (ListOfValuesController). Opened from the explorer menu, or after a task search with
    /// that search's where clause, which then replaces the filters.
    /// </summary>
    public class ExportWizard : Form
    {
        /// <summary>
        /// Null or empty means no search: the filter lists are shown and filled.
        /// </summary>
        private readonly string lastSearchWhere;
        private readonly SetupController setupController = new SetupController();
        private readonly ListOfValuesController lovController = new ListOfValuesController();

        private TextBox txtFirma, txtPerson, txtBeskrivelse, txtFileName;
        private CheckBox chkSummaries;
        /// <summary>
        /// Index 0 of each combo box is the empty entry, and index n is SetupLevels[n - 1].
        /// </summary>
        private readonly List<ComboBox> levelCombos = new List<ComboBox>();
        private CheckedListBox lstTown, lstPlantGroup, lstPlant, lstObjGroup, lstObjType;

        public ExportWizard() : this(null)
        {
        }

        public ExportWizard(string lastSearchWhere)
        {
            this.lastSearchWhere = lastSearchWhere;
            InitializeComponent();
            LoadSetup();
            // With a search the lists stay hidden and empty, so Export passes empty code lists for
            // them. Plants and object types are filled last because their contents depend on the
            // checked codes of the lists before them.
            if (string.IsNullOrEmpty(lastSearchWhere) && lovController.IsConnectedToDatabase)
            {
                Fill(lstTown, lovController.ProTownValues());
                Fill(lstPlantGroup, lovController.ProLandGroupValues());
                Fill(lstObjGroup, lovController.ObjectGroupValues());
                RefreshPlants();
                RefreshObjectTypes();
            }
        }

        private void InitializeComponent()
        {
            Text = "Eksport av prisforespørsel (NS 3459)";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(640, 560);

            int y = 12;
            txtFirma = AddText("Firma", ref y);
            txtPerson = AddText("Person", ref y);
            txtBeskrivelse = AddText("Beskrivelse", ref y);
            txtFileName = AddText("Fil", ref y);
            txtFileName.Width = 400;
            Button btnFile = new Button { Text = "...", Location = new Point(540, txtFileName.Top - 1), Size = new Size(30, 22) };
            btnFile.Click += (s, e) =>
            {
                using (SaveFileDialog dlg = new SaveFileDialog { Filter = "XML (*.xml)|*.xml", FileName = txtFileName.Text })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        txtFileName.Text = dlg.FileName;
                }
            };
            Controls.Add(btnFile);

            for (int i = 1; i <= 6; i++)
            {
                Controls.Add(new Label { Text = "Nivå " + i, Location = new Point(12, y + 3), AutoSize = true });
                ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, y), Width = 200 };
                cb.Items.Add("");
                foreach (SetupController.GroupLevels level in setupController.SetupLevels)
                    cb.Items.Add(level.Name);
                cb.SelectedIndex = 0;
                levelCombos.Add(cb);
                Controls.Add(cb);
                y += 28;
            }
            chkSummaries = new CheckBox { Text = "Bare mengder (en post pr. kode og postnr)", Location = new Point(130, y), AutoSize = true };
            Controls.Add(chkSummaries);
            y += 30;

            // The filters only apply when no search is handed in.
            bool filters = string.IsNullOrEmpty(lastSearchWhere);
            lstTown = AddList("By/Kommunedel", 12, y, filters);
            lstPlantGroup = AddList("Anleggstype", 218, y, filters);
            lstPlant = AddList("Anlegg", 424, y, filters);
            lstObjGroup = AddList("Elementgruppe", 12, y + 100, filters);
            lstObjType = AddList("Elementtype", 218, y + 100, filters);
            lstTown.ItemCheck += (s, e) => BeginInvoke((MethodInvoker)RefreshPlants);
            lstPlantGroup.ItemCheck += (s, e) => BeginInvoke((MethodInvoker)RefreshPlants);
            lstObjGroup.ItemCheck += (s, e) => BeginInvoke((MethodInvoker)RefreshObjectTypes);

            Button btnExport = new Button { Text = "Eksporter", Location = new Point(454, 524), Size = new Size(85, 26) };
            btnExport.Click += (s, e) => Export();
            Button btnCancel = new Button { Text = "Avbryt", Location = new Point(545, 524), Size = new Size(85, 26), DialogResult = DialogResult.Cancel };
            Controls.Add(btnExport);
            Controls.Add(btnCancel);
            AcceptButton = btnExport;
            CancelButton = btnCancel;
        }

        private TextBox AddText(string label, ref int y)
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), AutoSize = true });
            TextBox tb = new TextBox { Location = new Point(130, y), Width = 440 };
            Controls.Add(tb);
            // Each text row takes 28 pixels, and y is passed by reference so the next row goes
            // below it.
            y += 28;
            return tb;
        }

        private CheckedListBox AddList(string label, int x, int y, bool visible)
        {
            Label l = new Label { Text = label, Location = new Point(x, y), AutoSize = true, Visible = visible };
            CheckedListBox lb = new CheckedListBox { Location = new Point(x, y + 18), Size = new Size(200, 76), CheckOnClick = true, Visible = visible };
            Controls.Add(l);
            Controls.Add(lb);
            return lb;
        }

        /// <summary>
        /// Items are the code and text of each row (first and second column); the code is what is
        /// filtered on.
        /// </summary>
        private static void Fill(CheckedListBox lb, DataTable dt)
        {
            // Checked codes are saved before clearing, so a refill keeps checks on codes that are
            // still present. If plants A and B were checked and the refill returns B and C, only B
            // stays checked.
            List<string> checkedCodes = Checked(lb);
            lb.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                ListItem item = new ListItem { Code = dr[0].ToString(), Text = dr[1].ToString() };
                lb.Items.Add(item, checkedCodes.Contains(item.Code));
            }
        }

        private static List<string> Checked(CheckedListBox lb)
        {
            List<string> codes = new List<string>();
            foreach (ListItem item in lb.CheckedItems)
                codes.Add(item.Code);
            return codes;
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the handlers delay this through
        /// BeginInvoke until Checked sees the new state.
        /// </summary>
        private void RefreshPlants()
        {
            if (lovController.IsConnectedToDatabase)
                Fill(lstPlant, lovController.ProLandValues(Checked(lstPlantGroup), Checked(lstTown)));
        }

        private void RefreshObjectTypes()
        {
            if (lovController.IsConnectedToDatabase)
                Fill(lstObjType, lovController.ObjectGroupTypes(Checked(lstObjGroup)));
        }

        /// <summary>
        /// The saved setup, or the default one when none is saved yet.
        /// </summary>
        private void LoadSetup()
        {
            // Without a connection, or with a saved setup that has no file name, DefaultSetup is
            // used instead.
            ExportSetup setup = setupController.IsConnectedToDatabase ? setupController.GetSetupData() : null;
            if (setup == null || string.IsNullOrEmpty(setup.FileName))
                setup = ExportSetup.DefaultSetup();
            txtFirma.Text = setup.FirmaNavn;
            txtPerson.Text = setup.Person;
            txtBeskrivelse.Text = setup.Beskrivelse;
            txtFileName.Text = setup.FileName;
            string[] codes = { setup.GroupLevelCode1, setup.GroupLevelCode2, setup.GroupLevelCode3, setup.GroupLevelCode4, setup.GroupLevelCode5, setup.GroupLevelCode6 };
            for (int i = 0; i < codes.Length; i++)
            {
                // A code missing from SetupLevels gives -1 and so the empty entry at 0; a code at
                // position 2 selects item 3.
                int index = setupController.SetupLevels.FindIndex(l => l.Code == codes[i]);
                levelCombos[i].SelectedIndex = index + 1;
            }
        }

        private void Export()
        {
            // The chosen levels are numbered 1, 2, ... in order, skipping empty ones, as the
            // export reads them by key 1 to Count.
            Hashtable levelCodes = new Hashtable();
            Hashtable levelNames = new Hashtable();
            string[] codes = new string[6];
            foreach (ComboBox cb in levelCombos)
            {
                // Example: levels chosen in the first and third combo boxes, with the second
                // empty, become keys 1 and 2, and codes[0] and codes[1] hold them while the rest
                // stay null.
                if (cb.SelectedIndex > 0)
                {
                    SetupController.GroupLevels level = setupController.SetupLevels[cb.SelectedIndex - 1];
                    codes[levelCodes.Count] = level.Code;
                    levelCodes.Add(levelCodes.Count + 1, level.Code);
                    levelNames.Add(levelNames.Count + 1, level.Name);
                }
            }

            ExportController ec = new ExportController
            {
                FirmaName = txtFirma.Text,
                PersonName = txtPerson.Text,
                ExportInformation = txtBeskrivelse.Text,
                ExportFileName = txtFileName.Text,
                CreateOnlySummeries = chkSummaries.Checked,
                PostnrPlanLevelCodes = levelCodes,
                PostnrPlanLevelNames = levelNames,
                LastSearchWHere = lastSearchWhere,
                ProTownCode = Checked(lstTown),
                ProlandGroupCode = Checked(lstPlantGroup),
                ProlandCode = Checked(lstPlant),
                ObjectGroupCode = Checked(lstObjGroup),
                ObjectGroupType = Checked(lstObjType)
            };
            // The connection is checked before anything is saved; without one the wizard stays
            // open.
            if (!ec.IsConnectedToDatabase)
            {
                cUserMessage.ShowMessage("Ingen forbindelse til databasen");
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                // The setup is saved before the export runs, so the entered values are kept for
                // next time even when the export fails.
                if (setupController.IsConnectedToDatabase)
                {
                    setupController.SaveSetupData(new ExportSetup
                    {
                        FirmaNavn = txtFirma.Text, Person = txtPerson.Text, Beskrivelse = txtBeskrivelse.Text, FileName = txtFileName.Text,
                        GroupLevelCode1 = codes[0], GroupLevelCode2 = codes[1], GroupLevelCode3 = codes[2],
                        GroupLevelCode4 = codes[3], GroupLevelCode5 = codes[4], GroupLevelCode6 = codes[5]
                    });
                }
                ec.ExportToNS3459();
                cUserMessage.ShowMessage("Prisforespørselen er eksportert til " + txtFileName.Text);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The NS 3459 runtime refuses to write a file with missing mandatory values (for
                // example no tasks found): say why and keep the wizard open.
                cUserMessage.ShowMessage("Eksporten kunne ikke skrives: " + ex.Message);
            }
            finally
            {
                // The cursor is restored whether the export succeeds or fails.
                Cursor = Cursors.Default;
            }
        }

        private class ListItem
        {
            /// <summary>
            /// Code is the value the filters use; Text is what the list shows.
            /// </summary>
            public string Code;
            public string Text;
            public override string ToString()
            {
                return Text;
            }
        }
    }
}
