/*
 * Shows one work order on five tabs, with its controls built in code. The tabs are filled once,
 * from the WorkOrder passed to the constructor. Nothing refills them, so changes made to the
 * object afterwards don't appear. Reading the model's *Text, *Name and long-text properties during
 * filling calls into WorkOrderHandler. Opening the form therefore runs those lookups and loads
 * WorkOrderText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WorkOrderModule.Model;

namespace WorkOrderModule.View
{
    /// <summary>
    /// Shows one work order: its fields, the order text, the personnel, the inspection tasks and
    /// the linked photos and documents. The form only shows; nothing is saved from it.
    /// </summary>
    public class WorkOrderForm : XtraForm
    {
        private TableLayoutPanel fields;
        private RichTextBox workOrderText;
        private ListView persons;
        private ListView tasks;
        private ListView attachments;
        private ImageList attachmentImages;

        public WorkOrder WorkOrder { get; private set; }

        public WorkOrderForm(WorkOrder workOrder)
        {
            // ShowWorkOrder fills controls that InitializeComponent creates, so it has to run
            // after it.
            WorkOrder = workOrder;
            InitializeComponent();
            ShowWorkOrder();
        }

        private void ShowWorkOrder()
        {
            Text = WorkOrder.NameAndCode;

            // Each AddField call adds a caption label and a value label into the two-column panel.
            // The order of these calls is the order of the rows.
            AddField("Status", WorkOrder.Status);
            AddField("Anlegg", WorkOrder.PlantName);
            AddField("Adresse", WorkOrder.PlantAddress);
            AddField("Utstyr", WorkOrder.EquipmentName);
            AddField("Prioritet", WorkOrder.PriorityText);
            AddField("Årsak", WorkOrder.CauseText);
            AddField("Omstendighet", WorkOrder.ConditionText);
            AddField("Sikkerhetskrav", WorkOrder.RequirementsText);
            AddField("Ansvarlig avdeling", WorkOrder.ResponsibleDepartmentText);
            AddField("Utførende avdeling", WorkOrder.ExecutingDepartmentText);
            AddField("Ansvarlig", WorkOrder.ResponsiblePersonName);
            AddField("Planlagt start", FormatDate(WorkOrder.PlannedStartDate));
            AddField("Planlagt ferdig", FormatDate(WorkOrder.PlannedFinishDate));
            AddField("Frist ferdig", FormatDate(WorkOrder.EstimatedFinishDate));
            // With no created date this gives a leading space before the user name.
            AddField("Opprettet", FormatDate(WorkOrder.CreatedDate) + " " + WorkOrder.CreatedByName);

            // The stored text is RTF when it starts with the RTF header, else plain text.
            string text = WorkOrder.WorkOrderText ?? "";
            if (text.StartsWith("{\\rtf"))
                workOrderText.Rtf = text;
            else
                workOrderText.Text = text;

            if (WorkOrder.ExecutingPersons != null)
            {
                foreach (ExecutingPerson person in WorkOrder.ExecutingPersons)
                {
                    // Cells follow the column order given to NewList for persons. Convert.ToString
                    // turns a null value into an empty cell instead of throwing.
                    persons.Items.Add(new ListViewItem(new string[] { person.Category, person.CategoryDescription,
                        Convert.ToString(person.HoursEstimated), Convert.ToString(person.Hours) }));
                }
            }

            if (WorkOrder.Tasks != null)
            {
                foreach (WorkOrderTasks task in WorkOrder.Tasks)
                {
                    tasks.Items.Add(new ListViewItem(new string[] { task.Parameter.ToString(), task.Description,
                        Convert.ToString(task.Value), FormatDate(task.DateOfReading), task.ReadBy }));
                }
            }

            // Images and documents share one list: images first, then documents.
            if (WorkOrder.RelatedImages != null)
            {
                foreach (WorkOrderImage image in WorkOrder.RelatedImages)
                {
                    AddAttachment(image.Title, image.Thumbnail);
                }
            }
            if (WorkOrder.RelatedDocuments != null)
            {
                foreach (WorkOrderDocument document in WorkOrder.RelatedDocuments)
                {
                    AddAttachment(document.Title, document.Icon);
                }
            }
        }

        private void AddField(string caption, string value)
        {
            fields.Controls.Add(new Label() { Text = caption, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
            fields.Controls.Add(new Label() { Text = value ?? "", AutoSize = true });
        }

        private void AddAttachment(string title, Image image)
        {
            if (image != null)
            {
                // The image just added is last in the ImageList, so its index is Count - 1. For
                // example, the third image added gets index 2.
                attachmentImages.Images.Add(image);
                attachments.Items.Add(new ListViewItem(title, attachmentImages.Images.Count - 1));
            }
            else
            {
                // No image means the item is listed by title only, without an icon.
                attachments.Items.Add(new ListViewItem(title));
            }
        }

        private static string FormatDate(DateTime? date)
        {
            // The "d" format is the current culture's short date pattern. No date gives an empty
            // cell.
            return date.HasValue ? date.Value.ToString("d") : "";
        }

        private static ListView NewList(params string[] columns)
        {
            ListView list = new ListView() { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true };
            foreach (string column in columns)
            {
                // Every column gets a fixed width of 120 pixels.
                list.Columns.Add(column, 120);
            }
            return list;
        }

        private void InitializeComponent()
        {
            fields = new TableLayoutPanel() { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            workOrderText = new RichTextBox() { Dock = DockStyle.Fill, ReadOnly = true };
            persons = NewList("Kategori", "Beskrivelse", "Timer estimert", "Timer");
            tasks = NewList("Parameter", "Beskrivelse", "Verdi", "Avlest dato", "Avlest av");
            attachmentImages = new ImageList() { ImageSize = new Size(64, 64), ColorDepth = ColorDepth.Depth24Bit };
            attachments = new ListView() { Dock = DockStyle.Fill, View = System.Windows.Forms.View.LargeIcon, LargeImageList = attachmentImages };

            TabControl pages = new TabControl() { Dock = DockStyle.Fill };
            AddPage(pages, "Jobbordre", fields);
            AddPage(pages, "Tekst", workOrderText);
            AddPage(pages, "Personell", persons);
            AddPage(pages, "Tilstander", tasks);
            AddPage(pages, "Bilder og dokumenter", attachments);

            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(pages);
        }

        private static void AddPage(TabControl pages, string caption, Control content)
        {
            // The content control is added to the page, and the page to the tab control, in the
            // order of the calls above.
            TabPage page = new TabPage(caption);
            page.Controls.Add(content);
            pages.TabPages.Add(page);
        }
    }
}
