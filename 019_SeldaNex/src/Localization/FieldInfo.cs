using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using JTDBConn;
using NordeNia;

namespace SeldaNex.Localization
{
    /// <summary>
    /// The configured text and layout of one field of a grid or form (objektledetekster): its
    /// label in the user's language, whether it shows, its width and its position.
    /// </summary>
    public class FieldInfo
    {
        public string FieldName { get; set; }

        public string Label { get; set; }

        /// <summary>
        /// The label as the form was designed, used where the configuration has no text.
        /// </summary>
        public string FormDesignLabel { get; set; }

        public bool Visible { get; set; }

        public int Width { get; set; }

        public int PositionIndex { get; set; }

        /// <summary>
        /// The fields configured for a category, in their configured order. One entry per field
        /// name.
        /// </summary>
        public static List<FieldInfo> GetFieldInfosForCategory(string s_category)
        {
            List<FieldInfo> fieldinfos = new List<FieldInfo>();
            cDBConn conn = cActiveConn.ActiveConn;
            if (conn == null)
            {
                return fieldinfos;
            }
            string s_lang = String.IsNullOrEmpty(cStartData.LangSuffix) ? "no" : cStartData.LangSuffix;
            conn.NewSelectCommand("select feltnavn, ledetekst_" + s_lang + " ledetekst, vis, bredde, sortering " +
                "from objektledetekster where kategori = ? order by sortering");
            conn.NewParameterValue("Select", "kategori", "varchar2", 255, s_category);
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "objektledetekster");
            if (s_ret != "OK")
            {
                throw new cDBException(s_ret);
            }
            int i_position = 0;
            foreach (DataRow dr in ds.Tables["objektledetekster"].Rows)
            {
                string s_fieldname = dr["feltnavn"].ToString();
                if (s_fieldname.Length == 0 || fieldinfos.Any(f => String.Equals(f.FieldName, s_fieldname, StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }
                int i_width;
                Int32.TryParse(dr["bredde"].ToString(), out i_width);
                fieldinfos.Add(new FieldInfo
                {
                    FieldName = s_fieldname,
                    Label = dr["ledetekst"].ToString(),
                    FormDesignLabel = dr["ledetekst"].ToString(),
                    Visible = dr["vis"].ToString() != "N",
                    Width = i_width,
                    PositionIndex = i_position++
                });
            }
            return fieldinfos;
        }

        /// <summary>
        /// Gives the view's columns the configured caption, visibility, width and order. Columns
        /// without configuration are left as they are.
        /// </summary>
        public static void SetGridColumnsForFieldInfoList(ColumnView view, List<FieldInfo> fieldinfos)
        {
            if (view == null || fieldinfos == null)
            {
                return;
            }
            foreach (FieldInfo info in fieldinfos.OrderBy(f => f.PositionIndex))
            {
                GridColumn column = view.Columns.ColumnByFieldName(info.FieldName);
                if (column == null)
                {
                    continue;
                }
                column.Caption = String.IsNullOrEmpty(info.Label) ? info.FormDesignLabel : info.Label;
                if (info.Width > 0)
                {
                    column.Width = info.Width;
                }
                column.Visible = info.Visible;
                if (info.Visible)
                {
                    column.VisibleIndex = info.PositionIndex;
                }
            }
        }

        /// <summary>
        /// Gives the form's labels the configured text. A label belongs to the field it is named
        /// after: the field name, or "label" followed by it (labelEquipmentName for
        /// EquipmentName).
        /// </summary>
        public static void SetLabelsForForm(Control form, List<FieldInfo> fieldinfos)
        {
            if (form == null || fieldinfos == null)
            {
                return;
            }
            foreach (FieldInfo info in fieldinfos)
            {
                if (String.IsNullOrEmpty(info.Label))
                {
                    continue;
                }
                foreach (string s_name in new[] { info.FieldName, "label" + info.FieldName })
                {
                    foreach (Control ctl in form.Controls.Find(s_name, true))
                    {
                        if (ctl is Label || ctl is DevExpress.XtraEditors.LabelControl)
                        {
                            ctl.Text = info.Label;
                        }
                    }
                }
            }
        }
    }
}
