using System;

namespace GaldeVik
{
    /// <summary>
    /// One row of a drawing analysis (one vertex of an outline, one text line, a block or one
    /// of its attributes), as ImportCad stores it in cadscan.
    /// </summary>
    public class CadEntityInfo
    {
        /// <summary>A vertex of a closed polyline: area and perimeter of the whole outline.</summary>
        public CadEntityInfo(string handle, double area, double perimeter, int sequenceNo, double x, double y, double unit)
            : this(handle, CadObjectTypeNames.PolylineClosed, x, y, unit)
        {
            Area = area;
            Length = perimeter;
            SequenceNo = sequenceNo;
        }

        /// <summary>A vertex of an open polyline or a line: length of the whole line.</summary>
        public CadEntityInfo(string handle, double length, int sequenceNo, double x, double y, double unit)
            : this(handle, CadObjectTypeNames.PolylineOpen, x, y, unit)
        {
            Length = length;
            SequenceNo = sequenceNo;
        }

        /// <summary>A single line text, or a block with its name as text.</summary>
        public CadEntityInfo(string handle, string cadObjectType, string text, double x, double y, double unit)
            : this(handle, cadObjectType, x, y, unit)
        {
            Text = text;
        }

        /// <summary>One line of a multi line text.</summary>
        public CadEntityInfo(string handle, int sequenceNo, string text, double x, double y, double unit)
            : this(handle, CadObjectTypeNames.TextMultiLine, x, y, unit)
        {
            SequenceNo = sequenceNo;
            Text = text;
        }

        /// <summary>An attribute of a block: tag and value.</summary>
        public CadEntityInfo(string handle, int sequenceNo, string attribute, string text)
        {
            CadHandle = handle;
            CadObjectType = CadObjectTypeNames.BlockAttrib;
            SequenceNo = sequenceNo;
            Attribute = attribute;
            Text = text;
        }

        private CadEntityInfo(string handle, string cadObjectType, double x, double y, double unit)
        {
            CadHandle = handle;
            CadObjectType = cadObjectType;
            X = x;
            Y = y;
            DrawingUnit = unit;
        }

        public string CadHandle { get; private set; }
        public string CadObjectType { get; private set; }
        public string Text { get; private set; }
        public string Attribute { get; private set; }
        public double? X { get; private set; }
        public double? Y { get; private set; }
        public double? Area { get; private set; }
        public double? Length { get; private set; }
        public int? SequenceNo { get; private set; }
        public double? DrawingUnit { get; private set; }
        public string Layer { get; set; }
        public string DrawingName { get; set; }
        public CadEntityKey LegacyKey { get; set; }
    }
}
