/*
 * Turns one layout row into the settings of one panel field. Each column is read as text or as a
 * whole number. A missing column gives an empty string, and a missing or unparsable number gives
 * 0, so rows from tables with fewer columns still load. The label and data rectangles are then
 * merged into the cell that holds both. The cell values are set only here, so changing a position
 * property later does not move the cell.
 */
using System;
using System.Data;
using JTDBConn;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// One field of a detail panel, read from a layout row of objektledetekster: where its label
    /// and data control sit, its type, list of values, validation, and the texts in the user's
    /// language. The cell is the rectangle that holds both label and data control. For a group
    /// field the nested fields are read with the row's user, category and variant.
    /// </summary>
    public class cJTFormObjectProperties
    {
        public cJTFormObjectProperties(cDBConn conn, DataRow dr_row, bool b_ingroup, string s_tabpage)
        {
            // ControlName starts equal to FieldName; since its setter is public, a caller can give
            // the control another name afterwards.
            FieldName = Text(dr_row, "feltnavn");
            ControlName = FieldName;
            TableName = Text(dr_row, "tabellnavn");
            FieldType = Text(dr_row, "felttype");
            ListType = Text(dr_row, "listtype");
            LOVType = Text(dr_row, "lovtype");
            LOVSQL = Text(dr_row, "lovsql");
            ValidateType = Text(dr_row, "validatetype");
            ValidateSQL = Text(dr_row, "validatesql");
            MandatoryField = Text(dr_row, "obligatorisk");
            UpdateAllowedField = Text(dr_row, "oppdaterbart");
            DefaultValue = Text(dr_row, "defaultverdi");
            FieldFont = Text(dr_row, "font");
            // Label text and tooltip come from the column with the current language suffix, so
            // each language needs its own ledetekst_ and tooltip_ columns; without one the text is
            // empty.
            FieldText = Text(dr_row, "ledetekst_" + cStartData.LangSuffix);
            ToolTip = Text(dr_row, "tooltip_" + cStartData.LangSuffix);
            FieldLength = Number(dr_row, "feltlengde");
            PanelUser = Text(dr_row, "brukerid");
            PanelCategory = Text(dr_row, "kategori");
            PanelVariant = Text(dr_row, "variant");

            XPosData = Number(dr_row, "xpos");
            YPosData = Number(dr_row, "ypos");
            WidthData = Number(dr_row, "bredde");
            HeightData = Number(dr_row, "hoyde");
            XPosLabel = Number(dr_row, "xpos_l");
            YPosLabel = Number(dr_row, "ypos_l");
            WidthLabel = Number(dr_row, "bredde_l");
            HeightLabel = Number(dr_row, "hoyde_l");

            // A label without a size takes no room in the cell.
            bool b_label = WidthLabel > 0 && HeightLabel > 0;
            // Example: a label at (10, 20) sized 80 by 20 and data at (100, 18) sized 150 by 24
            // give CellX 10 and CellY 18, a right edge of max(250, 90) = 250 and a bottom of
            // max(42, 40) = 42, so the cell is 240 by 24.
            CellX = b_label ? Math.Min(XPosLabel, XPosData) : XPosData;
            CellY = b_label ? Math.Min(YPosLabel, YPosData) : YPosData;
            // Without a label its side of the comparison is 0, so the cell is just the data
            // rectangle.
            int i_right = Math.Max(XPosData + WidthData, b_label ? XPosLabel + WidthLabel : 0);
            int i_bottom = Math.Max(YPosData + HeightData, b_label ? YPosLabel + HeightLabel : 0);
            CellWidth = i_right - CellX;
            CellHeight = i_bottom - CellY;
        }

        private static string Text(DataRow dr, string s_column)
        {
            // Testing the column first avoids the ArgumentException that DataRow throws for an
            // unknown column name; a DBNull value becomes "" through ToString.
            return dr.Table.Columns.Contains(s_column) ? dr[s_column].ToString() : "";
        }

        private static int Number(DataRow dr, string s_column)
        {
            int i;
            // Text such as "12.5", an empty cell or a missing column all fail TryParse and give 0.
            return int.TryParse(Text(dr, s_column), out i) ? i : 0;
        }

        public string FieldName { get; set; }
        public string ControlName { get; set; }
        public string TableName { get; set; }
        public string FieldType { get; set; }
        public string FieldText { get; set; }
        public string FieldFont { get; set; }
        public int FieldLength { get; set; }
        public string ToolTip { get; set; }
        public string ListType { get; set; }
        public string LOVType { get; set; }
        public string LOVSQL { get; set; }
        public string ValidateType { get; set; }
        public string ValidateSQL { get; set; }
        public string MandatoryField { get; set; }
        public string UpdateAllowedField { get; set; }
        public string DefaultValue { get; set; }
        public string PanelUser { get; set; }
        public string PanelCategory { get; set; }
        public string PanelVariant { get; set; }

        public int XPosData { get; set; }
        public int YPosData { get; set; }
        public int WidthData { get; set; }
        public int HeightData { get; set; }
        public int XPosLabel { get; set; }
        public int YPosLabel { get; set; }
        public int WidthLabel { get; set; }
        public int HeightLabel { get; set; }
        /// <summary>
        /// The four Cell values are derived once in the constructor from the label and data
        /// rectangles above.
        /// </summary>
        public int CellX { get; set; }
        public int CellY { get; set; }
        public int CellWidth { get; set; }
        public int CellHeight { get; set; }
    }
}
