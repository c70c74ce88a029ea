/*
 * Describes one task or condition value of a work order for display. Numeric and coded values
 * become text via WorkOrderReportDatabaseHandler: ValueType "D" values are rounded to an integer
 * and looked up under MeasurementType + "->" + value, and other values are formatted "n2". RTF
 * texts are fetched on first read from condition tables, keyed by ID and sometimes by ValueNumber,
 * then cached. No constructor creates the lookup handler, so DatabaseHandler must be set before
 * any computed property is read.
 */
using System;
using CommonLibraries.DatabaseManager;
using System.ComponentModel.DataAnnotations;

namespace ElvoVel.WorkOrderReport.Model
{
    public class WorkOrderTasks
    {
        private string _TaskDescription;
        private string _TaskValueDescription;
        private string _ConditionDescription;
        private string _CondValueDescription;
        private string _CondReadingDescription;

        /// <summary>
        /// Assigning DatabaseHandler also builds a new WorkOrderReportDatabaseHandler around it;
        /// this is the only place here where the lookup handler is created.
        /// </summary>
        private DatabaseHandler _DatabaseHandler;
        public DatabaseHandler DatabaseHandler
        {
            get
            {
                return _DatabaseHandler;
            }
            set
            {
                _DatabaseHandler = value;
                WorkOrderReportDatabaseHandler = new Database.WorkOrderReportDatabaseHandler(value);
            }
        }

        public Database.WorkOrderReportDatabaseHandler WorkOrderReportDatabaseHandler { get; set; }

        public int WorkOrderID { get; set; }
        public int ID { get; set; }
        public int EquipmentID { get; set; }
        public string EquipmentName
        {
            get
            {
                if (EquipmentID != 0)
                {
                    return WorkOrderReportDatabaseHandler.GetEquipmentName(EquipmentID.ToString());
                }
                return "";
            }
        }
        public int ValueNumber { get; set; }
        public int Parameter { get; set; }
        public string MeasurementType { get; set; }
        public string ValueType { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The raw text from AKSJON_TEKST in T161TILSTANDER_VERDI, keyed by ID and ValueNumber, is
        /// cached. ConvertRTFToString runs on every read, so the getter returns converted text
        /// while the setter stores the unconverted form.
        /// </summary>
        public string TaskDescription
        {
            get
            {
                if (_TaskDescription == null)
                    _TaskDescription = WorkOrderReportDatabaseHandler.GetRTFText(new string[] { ID.ToString(), ValueNumber.ToString() }, "T161TILSTANDER_VERDI", "AKSJON_TEKST");
                return WorkOrderReportDatabaseHandler.ConvertRTFToString(_TaskDescription);
            }
            set { _TaskDescription = value; }
        }
        public DateTime? TaskDate { get; set; }
        public decimal? TaskValue { get; set; }
        /// <summary>
        /// Unlike CondValueDescription, no Unit is appended: 7.5 gives "7.50". A null TaskValue
        /// caches "", so a value set later is not shown until this description is set to null.
        /// </summary>
        public string TaskValueDescription
        {
            get
            {
                if (_TaskValueDescription == null)
                {
                    if (TaskValue != null)
                    {
                        if (ValueType == "D")
                            _TaskValueDescription = WorkOrderReportDatabaseHandler.GetTextForTaskValue(MeasurementType + "->" + Convert.ToInt32(TaskValue));
                        else
                            _TaskValueDescription = TaskValue.Value.ToString("n2");
                    }
                    else
                        _TaskValueDescription = "";
                }
                return _TaskValueDescription;
            }
            set
            {
                _TaskValueDescription = value;
            }
        }
        public string ConditionDescription
        {
            get
            {
                // Keyed by ID alone and read from T160TILSTANDER, unlike the value-level texts
                // that also use ValueNumber.
                if (_ConditionDescription == null)
                    _ConditionDescription = WorkOrderReportDatabaseHandler.GetRTFText(new string[] { ID.ToString() }, "T160TILSTANDER", "AKSJON_TEKST");
                return _ConditionDescription;
            }
            set { _ConditionDescription = value; }
        }
        public DateTime? CondDateOfReading { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss")]
        public decimal? CondValue { get; set; }
        public string Unit { get; set; }
        public string CondValueDescription
        {
            get
            {
                if (_CondValueDescription == null)
                {
                    if (CondValue != null)
                    {
                        if (ValueType == "D")
                            _CondValueDescription = WorkOrderReportDatabaseHandler.GetTextForTaskValue(MeasurementType + "->" + Convert.ToInt32(CondValue));
                        else
                            _CondValueDescription = CondValue.Value.ToString("n2") + " " + Unit;
                    }
                    else
                        _CondValueDescription = "";
                }
                return _CondValueDescription;
            }
            set
            {
                _CondValueDescription = value;
            }
        }
        /// <summary>
        /// An empty string also triggers a reload here, whereas the other cached texts reload only
        /// on null. An empty assigned value is therefore replaced by the BEGRUNNELSE_TEXT database
        /// text on the next read.
        /// </summary>
        public string CondReadingDescription
        {
            get
            {
                if (_CondReadingDescription == null || _CondReadingDescription.Length == 0)
                    _CondReadingDescription = WorkOrderReportDatabaseHandler.GetRTFText(new string[] { ID.ToString(), ValueNumber.ToString() }, "T161TILSTANDER_VERDI", "BEGRUNNELSE_TEKST");
                return _CondReadingDescription;
            }
            set { _CondReadingDescription = value; }
        }
        public string CondReadBy { get; set; }
    }
}
