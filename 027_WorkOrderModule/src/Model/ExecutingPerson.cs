using System;
using System.Data;

namespace WorkOrderModule.Model
{
    /// <summary>
    /// A personnel resource on a work order (t135ressurser, restype 'P'): the category code with
    /// estimated and used persons and hours.
    /// </summary>
    public class ExecutingPerson
    {
        /// <summary>
        /// The row the resource was read from; it also holds the category's description.
        /// </summary>
        public DataRow RelatedDataRow { get; set; }

        public int WorkOrderID { get; set; }
        public int ResourceID { get; set; }
        public string ResourceType { get; set; }
        public string Category { get; set; }
        public decimal? PersonsEstimated { get; set; }
        public decimal? Persons { get; set; }
        public decimal? HoursEstimated { get; set; }
        public decimal? Hours { get; set; }

        public string CategoryDescription
        {
            get
            {
                if (RelatedDataRow == null || !RelatedDataRow.Table.Columns.Contains("beskrivelse_no") || RelatedDataRow["beskrivelse_no"] == DBNull.Value)
                    return "";
                return RelatedDataRow["beskrivelse_no"].ToString();
            }
        }
    }
}
