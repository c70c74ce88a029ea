using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace SeldaNex.MessageGUI.UserControls
{
    partial class EquipmentRelationView
    {
        private System.ComponentModel.IContainer components = null;

        private int startlevel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public DatabaseManager.Models.MessageBase Message { get; set; }

        public void SetDataSource(DatabaseManager.Models.MessageBase message)
        {
            this.Message = message;
            RefreshData();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.messageBaseBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.levelLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.levelText1 = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.messageBaseBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelText1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Image = global::SeldaNex.Properties.Resources._666;
            this.simpleButton1.Location = new System.Drawing.Point(306, 0);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(27, 23);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // messageBaseBindingSource
            // 
            this.messageBaseBindingSource.DataSource = typeof(DatabaseManager.Models.MessageBase);
            // 
            // levelLabel1
            // 
            this.levelLabel1.Location = new System.Drawing.Point(10, 0);
            this.levelLabel1.Name = "levelLabel1";
            this.levelLabel1.Size = new System.Drawing.Size(42, 13);
            this.levelLabel1.TabIndex = 3;
            this.levelLabel1.Text = "Område:";
            // 
            // levelText1
            // 
            this.levelText1.Location = new System.Drawing.Point(100, 0);
            this.levelText1.Name = "levelText1";
            this.levelText1.Properties.ReadOnly = true;
            this.levelText1.Size = new System.Drawing.Size(200, 20);
            this.levelText1.TabIndex = 4;
            // 
            // EquipmentRelationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.levelText1);
            this.Controls.Add(this.levelLabel1);
            this.Controls.Add(this.simpleButton1);
            this.Name = "EquipmentRelationView";
            this.Size = new System.Drawing.Size(384, 84);
            ((System.ComponentModel.ISupportInitialize)(this.messageBaseBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelText1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private List<LabelControl> equipmentLabels;
        private List<TextEdit> equipmentFields;

        public void InitFields()
        {
            startlevel = NordeNia.cStartData.NoOfEquipLevels - 5;

            equipmentLabels = new List<LabelControl>();
            equipmentFields = new List<TextEdit>();

            levelLabel1.Tag = startlevel;
            levelLabel1.Name = "levelLabel" + startlevel.ToString();
            levelLabel1.Text = (NordeNia.HelpClasses.GetDBText("select ledetekst_" + NordeNia.cStartData.LangSuffix +
                                                            " from t200obj_hier where kategori = 'U' and nivaa = " + startlevel.ToString())) + ":";
            equipmentLabels.Add(levelLabel1);

            levelText1.Tag = startlevel;
            levelText1.Name = "levelText" + startlevel.ToString();
            levelText1.DataBindings.Add(("EditValue"), 
                     (this.messageBaseBindingSource), ("Equipment.K" + startlevel.ToString()), true);
            equipmentFields.Add(levelText1);
        }
      
        public void RefreshData()
        {
            #region Equipment Levels

            AddEquipmentLevels();

            #endregion

            #region Messages

            messageBaseBindingSource.SuspendBinding();

            messageBaseBindingSource.DataSource = Message;

            messageBaseBindingSource.ResumeBinding();
            
            #endregion

        }

        private void AddEquipmentLevels()
        {
            this.SuspendLayout();

            // First Level is 5 levels below leaf level
            int startlevel = NordeNia.cStartData.NoOfEquipLevels - 5;
            int endlevel = startlevel;
            if (Message.Equipment != null)
                endlevel = Message.Equipment.Level;

            if (endlevel < startlevel)
                startlevel = 1;

            int yPos = 0;
            HideUnusedLevels(endlevel);
            for (int i = startlevel; i <= endlevel; ++i)
            {
                AddOneLevel(i, yPos);
                yPos += 30;
            }
            SetHeight(yPos);

            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public void SetReadOnly()
        {
            this.simpleButton1.Visible = false;
        }

        private void SetHeight(int ypos)
        {
            if (equipmentFields.Any(f => f.Visible == true))
            {
                int y = equipmentFields.Where(f => f.Visible == true).Max(f => f.Top);
                this.Height = y + 20;
            }
            else
                this.Height = ypos + 60;
        }

        public int VisibleHeight 
        {
          get
            {
                SetHeight(10);
                return Height; 
            } 
        }

        private void HideUnusedLevels(int level)
        {
            foreach (TextEdit te in equipmentFields)
            {
                if (te.Tag != null &&
                    Convert.ToInt32(te.Tag) > level)
                {
                    te.Visible = false;
                    equipmentLabels.Where(f => f.Tag.ToString() == te.Tag.ToString()).First().Visible = false;
                }
            }
        }

        private void AddOneLevel(int level, int ypos)
        {
            LabelControl lc = new LabelControl();
            TextEdit te = new TextEdit();

            ((System.ComponentModel.ISupportInitialize)(te.Properties)).BeginInit();

            if (!equipmentFields.Any(f => f.Tag.ToString() == level.ToString()))
            {
                // 
                // labelControl
                // 
                lc.Location = new System.Drawing.Point(10, ypos + 5);
                lc.Name = "levelLabel" + level.ToString();
                lc.Size = new System.Drawing.Size(60, 20);
                lc.Text = (NordeNia.HelpClasses.GetDBText("select ledetekst_" + NordeNia.cStartData.LangSuffix +
                                                       " from t200obj_hier where kategori = 'U' and nivaa = " + level.ToString())) + ":";
                lc.Tag = level;
                equipmentLabels.Add(lc);

                // 
                // textedit
                // 
                te.DataBindings.Add(("EditValue"), 
                     (this.messageBaseBindingSource), ("Equipment.K" + level.ToString()), true);
                te.Location = new System.Drawing.Point(100, ypos);
                te.Name = "levelText" + level.ToString();
                te.Properties.ReadOnly = true;
                te.Size = new System.Drawing.Size(200, 20);
                te.Tag = level;
                equipmentFields.Add(te);

                this.Controls.Add(te);
                this.Controls.Add(lc);
            }
            else
            {
                equipmentLabels.Where(f => f.Tag.ToString() == level.ToString()).First().Visible = true;
                equipmentFields.Where(f => f.Tag.ToString() == level.ToString()).First().Visible = true;
            }
            ((System.ComponentModel.ISupportInitialize)(te.Properties)).EndInit();
        }

        private System.Windows.Forms.BindingSource messageBaseBindingSource;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl levelLabel1;
        private DevExpress.XtraEditors.TextEdit levelText1;

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (gardetoWinFormEvent != null)
            {
                SeldaNex.MessageGUI.Utilities.MessageEventArgs mea = new SeldaNex.MessageGUI.Utilities.MessageEventArgs();
                mea.Message = Message;
                mea.EventType = "FindAndUpdateEquipment";
                gardetoWinFormEvent(sender, mea);
            }
        }

        public event EventHandler gardetoWinFormEvent;

    }
}
