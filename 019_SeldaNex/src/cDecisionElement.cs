using System;
using System.Data;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// One box of a decision tree (t182rcm_besltre) or workflow (t271workflow_setup) as
    /// cAnalysisGraphicForm draws it: its text, type (VALG, KONK, FLOW, STRT, END ...), position
    /// and size, and the boxes its yes and no answers lead to. The connector lines leave the box
    /// by its exit direction, "H" across from the middle of its right side, otherwise down from
    /// the middle of its bottom, and end at the middle of the target's left side or top; without
    /// a target a line has no length.
    /// </summary>
    public class cDecisionElement
    {
        public cDecisionElement(DataRow ddr)
        {
            ID = Column(ddr, "id");
            Type = Column(ddr, "obj_type");
            ValueCode = Column(ddr, "obj_verdikode");
            YesID = Column(ddr, "ja_id");
            NoID = Column(ddr, "nei_id");
            XCoordinate = ColumnInt(ddr, "koord_x");
            YCoordinate = ColumnInt(ddr, "koord_y");
            Width = ColumnInt(ddr, "bredde");
            Height = ColumnInt(ddr, "hoyde");
            YesExitDirection = Column(ddr, "ja_utgang");
            NoExitDirection = Column(ddr, "nei_utgang");
            Startboks = Column(ddr, "startboks");
            Farge = Column(ddr, "farge");
            Farge1 = Column(ddr, "farge1");
            Farge2 = Column(ddr, "farge2");
            FargeBetingelse = Column(ddr, "fargebetingelse");
            KlikkHendelse = Column(ddr, "klikkhendelse");
            HjelpeTekst = Column(ddr, "hjelpetekst");
            SQLTekst = Column(ddr, "sqltekst");
            string s_lang = String.IsNullOrEmpty(cStartData.LangSuffix) ? "no" : cStartData.LangSuffix;
            Text = Column(ddr, "tekst_" + s_lang);
            if (Text.Length == 0)
            {
                Text = Column(ddr, "tekst_no");
            }
            CurrentAnswer = "";
            IsEditable = true;
        }

        public string ID { get; private set; }
        public string Type { get; private set; }
        public string ValueCode { get; private set; }
        public string Text { get; private set; }
        public string YesID { get; private set; }
        public string NoID { get; private set; }
        public int XCoordinate { get; private set; }
        public int YCoordinate { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public string YesExitDirection { get; private set; }
        public string NoExitDirection { get; private set; }
        public string Startboks { get; private set; }
        public string Farge { get; private set; }
        public string Farge1 { get; private set; }
        public string Farge2 { get; private set; }
        public string FargeBetingelse { get; private set; }
        public string KlikkHendelse { get; private set; }
        public string HjelpeTekst { get; private set; }
        public string SQLTekst { get; private set; }

        /// <summary>
        /// The answer given in the box: "JA", "NEI" or empty.
        /// </summary>
        public string CurrentAnswer { get; set; }

        public bool IsEditable { get; set; }

        public cDecisionElement YesElement { get; set; }
        public cDecisionElement NoElement { get; set; }

        /// <summary>
        /// The x coordinate of the middle of the box.
        /// </summary>
        public int MidpointWidth
        {
            get { return XCoordinate + Width / 2; }
        }

        public int YesStartXCoordinate { get { return StartX(YesExitDirection); } }
        public int YesStartYCoordinate { get { return StartY(YesExitDirection); } }
        public int YesStopXCoordinate { get { return YesElement == null ? YesStartXCoordinate : YesElement.StopX(YesExitDirection); } }
        public int YesStopYCoordinate { get { return YesElement == null ? YesStartYCoordinate : YesElement.StopY(YesExitDirection); } }

        public int NoStartXCoordinate { get { return StartX(NoExitDirection); } }
        public int NoStartYCoordinate { get { return StartY(NoExitDirection); } }
        public int NoStopXCoordinate { get { return NoElement == null ? NoStartXCoordinate : NoElement.StopX(NoExitDirection); } }
        public int NoStopYCoordinate { get { return NoElement == null ? NoStartYCoordinate : NoElement.StopY(NoExitDirection); } }

        private int StartX(string s_exit)
        {
            return s_exit == "H" ? XCoordinate + Width : XCoordinate + Width / 2;
        }

        private int StartY(string s_exit)
        {
            return s_exit == "H" ? YCoordinate + Height / 2 : YCoordinate + Height;
        }

        private int StopX(string s_exit)
        {
            return s_exit == "H" ? XCoordinate : XCoordinate + Width / 2;
        }

        private int StopY(string s_exit)
        {
            return s_exit == "H" ? YCoordinate + Height / 2 : YCoordinate;
        }

        private static string Column(DataRow ddr, string s_column)
        {
            if (!ddr.Table.Columns.Contains(s_column) || ddr[s_column] == DBNull.Value)
            {
                return "";
            }
            return ddr[s_column].ToString();
        }

        private static int ColumnInt(DataRow ddr, string s_column)
        {
            int i_value;
            Int32.TryParse(Column(ddr, s_column), out i_value);
            return i_value;
        }
    }
}
