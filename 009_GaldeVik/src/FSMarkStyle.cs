/*
 * Holds the fill, outline and background settings of one map symbol, plus an optional label text
 * and sort order, and moves them between this object and DataRow columns prefixed FS_. The row
 * constructors read a style from a row, and UpdateDataRow writes it back, touching only the
 * columns that the row's table contains. The field initialisers give a forward-diagonal hatched
 * brush and a transparent background; DefaultStyle and the parameterless constructor keep these
 * defaults.
 */
using System;
using System.Data;

namespace GaldeVik
{
    /// <summary>
    /// 지도 심볼 스타일 정보, 지도 텍스트는 이 스타일 외에 정렬을 위한 Column 값도 있음
    /// </summary>
    public class FSMarkStyle
    {
        /// <summary>
        /// 심볼 스타일
        /// </summary>
        public static FSMarkStyle DefaultStyle = new FSMarkStyle();

        /// <summary>
        /// 지도 텍스트 글자
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 지도 텍스트 정렬 시 자기 순번
        /// </summary>
        public int Sorting { get; set; }

        /// <summary>
        /// TransparencyValue in 0...255
        /// </summary>
        public short AlphaValue = 255;
        public FSBackgroundMode BackgroundMode = FSBackgroundMode.Transparent;
        /// <summary>
        /// Meaningful only when BackgroundMode is Opaque. The row constructors set it to -1 when
        /// FS_BCOLOR is null.
        /// </summary>
        public int BackgroundColor;
        public int BrushColor = 0xff0000;
        public FSBrushHatch BrushHatch = FSBrushHatch.ForwardDiagonal;
        public FSBrushStyle BrushStyle = FSBrushStyle.Hatched;
        public int PenColor = 0xffffff;
        public FSPenStyle PenStyle;
        public int PenWidth;

        public FSMarkStyle()
        {
        }

        /// <summary>
        /// FSMarkTable, FSLineTable, FSAreaTable의 row에 대하여 stype 채움
        /// </summary>
        public FSMarkStyle(DataRow row)
        {
            AlphaValue = (short)FSConvert.ToInt(row["FS_ALPHA"]);
            // A null FS_BCOLOR both sets BackgroundColor to -1 and selects Transparent. Any
            // non-null value selects Opaque, so the column's nullness alone encodes the mode.
            BackgroundColor = row["FS_BCOLOR"] != System.DBNull.Value ? Convert.ToInt32(row["FS_BCOLOR"]) : -1;
            this.BackgroundMode = row["FS_BCOLOR"] == DBNull.Value ? FSBackgroundMode.Transparent : FSBackgroundMode.Opaque;
            this.BrushColor = FSConvert.ToInt(row["FS_PCOLOR"]);
            this.BrushHatch = (FSBrushHatch)FSConvert.ToInt(row["FS_HATCH"]);
            this.BrushStyle = (FSBrushStyle)FSConvert.ToInt(row["FS_BSTYLE"]);
            this.PenColor = FSConvert.ToInt(row["FS_PCOLOR"]);
            this.PenStyle = (FSPenStyle)FSConvert.ToInt(row["FS_PSTYLE"]);
            this.PenWidth = FSConvert.ToInt(row["FS_PWIDTH"]);
        }

        /// <summary>
        /// FSMarkTable, FSLineTable, FSAreaTable의 row에 대하여 stype 채움
        /// 그리고 지도 텍스트의 두가지 추가 정보도 추가됨
        /// </summary>
        public FSMarkStyle(DataRow row, bool isText)
        {
            // LINE_TXT and SORTING are read only when isText is true, so other tables need not
            // have them. The style columns are read in both cases, and the DataRow indexer throws
            // if one of them is missing.
            if (isText == true)
            {
                this.Text = FSConvert.ToString(row["LINE_TXT"]);
                this.Sorting = FSConvert.ToInt(row["SORTING"]);
            }
            AlphaValue = (short)FSConvert.ToInt(row["FS_ALPHA"]);
            BackgroundColor = row["FS_BCOLOR"] != System.DBNull.Value ? Convert.ToInt32(row["FS_BCOLOR"]) : -1;
            this.BackgroundMode = row["FS_BCOLOR"] == DBNull.Value ? FSBackgroundMode.Transparent : FSBackgroundMode.Opaque;
            this.BrushColor = FSConvert.ToInt(row["FS_PCOLOR"]);
            this.BrushHatch = (FSBrushHatch)FSConvert.ToInt(row["FS_HATCH"]);
            this.BrushStyle = (FSBrushStyle)FSConvert.ToInt(row["FS_BSTYLE"]);
            this.PenColor = FSConvert.ToInt(row["FS_PCOLOR"]);
            this.PenStyle = (FSPenStyle)FSConvert.ToInt(row["FS_PSTYLE"]);
            this.PenWidth = FSConvert.ToInt(row["FS_PWIDTH"]);
        }

        /// <summary>
        /// Copies the style fields only; Text and Sorting keep their defaults.
        /// </summary>
        public FSMarkStyle(FSMarkStyle style)
        {
            AlphaValue = style.AlphaValue;
            this.BackgroundColor = style.BackgroundColor;
            this.BackgroundMode = style.BackgroundMode;
            this.BrushColor = style.BrushColor;
            this.BrushHatch = style.BrushHatch;
            this.BrushStyle = style.BrushStyle;
            this.PenColor = style.PenColor;
            this.PenStyle = style.PenStyle;
            this.PenWidth = style.PenWidth;
        }

        /// <summary>
        /// Each column is written only if the row's table has it, so one style can update mark,
        /// line or area rows whose schemas differ.
        /// </summary>
        public void UpdateDataRow(ref DataRow dr)
        {
            if (dr.Table.Columns.Contains("FS_ALPHA") == true)
                dr["FS_ALPHA"] = AlphaValue;
            if (dr.Table.Columns.Contains("FS_BCOLOR") == true)
                dr["FS_BCOLOR"] = BackgroundMode == FSBackgroundMode.Transparent ? (object)DBNull.Value : BackgroundColor;
            if (dr.Table.Columns.Contains("FS_HATCH") == true)
                dr["FS_HATCH"] = BrushHatch;
            if (dr.Table.Columns.Contains("FS_BSTYLE") == true)
                dr["FS_BSTYLE"] = BrushStyle;
            if (dr.Table.Columns.Contains("FS_PCOLOR") == true)
                dr["FS_PCOLOR"] = PenColor;
            if (dr.Table.Columns.Contains("FS_PSTYLE") == true)
                dr["FS_PSTYLE"] = PenStyle;
            if (dr.Table.Columns.Contains("FS_PWIDTH") == true)
                dr["FS_PWIDTH"] = PenWidth;
        }
    }
}
