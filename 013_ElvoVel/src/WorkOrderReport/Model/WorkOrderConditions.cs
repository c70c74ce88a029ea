/*
 * Extends a task row with limits and previous readings of a condition. PreviousReadings is fetched
 * once through GetPreviousConditions(this), and only its first entry feeds
 * PreviousReadingDescription and PreviousReadingDate. Limit and reading descriptions are built on
 * first read and cached. For ValueType "D" the value is rounded to an integer and looked up as
 * MeasurementType + "->" + value; other types are formatted "n2" and followed by Unit. The
 * inherited DatabaseHandler must be set first, because the constructor creates no lookup handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoVel.WorkOrderReport.Model
{
    public class WorkOrderConditions : WorkOrderTasks
    {
        private string _PreviousReadingDescription;
        private DateTime? _PreviousReadingDate;
        private string _LowerLimitDescription;
        private string _UpperLimitDescription;
        private List<WorkOrderConditions> _PreviousReadings;

        public WorkOrderConditions()
        {
        }

        public decimal? UpperLimit { get; set; }
        public decimal? LowerLimit { get; set; }
        /// <summary>
        /// Only the first element of PreviousReadings counts, so the order of that list decides
        /// which reading is "previous". Example: a value of 12.345 with Unit "bar" gives "12.35
        /// bar" under the current culture. With ValueType "D", MeasurementType "M1" and value 3.6,
        /// Convert.ToInt32 rounds to 4 and the lookup key is "M1-&gt;4". An empty list or a null
        /// value caches "".
        /// </summary>
        public string PreviousReadingDescription
        {
            get
            {
                if (_PreviousReadingDescription == null)
                {
                    if (PreviousReadings.Count > 0 && PreviousReadings.First().CondValue != null)
                    {
                        if (ValueType == "D")
                            _PreviousReadingDescription = WorkOrderReportDatabaseHandler.GetTextForTaskValue(MeasurementType + "->" + Convert.ToInt32(PreviousReadings.First().CondValue));
                        else
                            _PreviousReadingDescription = PreviousReadings.First().CondValue.Value.ToString("n2") + " " + Unit;
                    }
                    else
                        _PreviousReadingDescription = "";
                }
                return _PreviousReadingDescription;
            }
            set
            {
                _PreviousReadingDescription = value;
            }
        }

        /// <summary>
        /// Unlike the description, the field stays null when there is no usable reading, so the
        /// list check repeats on each read.
        /// </summary>
        public DateTime? PreviousReadingDate
        {
            get
            {
                if (_PreviousReadingDate == null)
                {
                    if (PreviousReadings.Count > 0 && PreviousReadings.First().CondValue != null)
                    {
                        _PreviousReadingDate = PreviousReadings.First().CondDateOfReading;
                    }
                }
                return _PreviousReadingDate;
            }
            set
            {
                _PreviousReadingDate = value;
            }
        }

        /// <summary>
        /// A null limit caches "", so setting UpperLimit afterwards does not change the text until
        /// the description is set to null.
        /// </summary>
        public string UpperLimitDescription
        {
            get
            {
                if (_UpperLimitDescription == null)
                {
                    if (UpperLimit != null)
                    {
                        if (ValueType == "D")
                            _UpperLimitDescription = WorkOrderReportDatabaseHandler.GetTextForTaskValue(MeasurementType + "->" + Convert.ToInt32(UpperLimit));
                        else
                            _UpperLimitDescription = UpperLimit.Value.ToString("n2") + " " + Unit;
                    }
                    else
                        _UpperLimitDescription = "";
                }
                return _UpperLimitDescription;
            }
            set
            {
                _UpperLimitDescription = value;
            }
        }

        public string LowerLimitDescription
        {
            get
            {
                if (_LowerLimitDescription == null)
                {
                    if (LowerLimit != null)
                    {
                        if (ValueType == "D")
                            _LowerLimitDescription = WorkOrderReportDatabaseHandler.GetTextForTaskValue(MeasurementType + "->" + Convert.ToInt32(LowerLimit));
                        else
                            _LowerLimitDescription = LowerLimit.Value.ToString("n2") + " " + Unit;
                    }
                    else
                        _LowerLimitDescription = "";
                }
                return _LowerLimitDescription;
            }
            set
            {
                _LowerLimitDescription = value;
            }
        }

        /// <summary>
        /// Reading any previous-reading description or date triggers this query. The result is
        /// cached, and assigning a list beforehand avoids the database call.
        /// </summary>
        public List<WorkOrderConditions> PreviousReadings
        {
            get
            {
                if (_PreviousReadings == null)
                    _PreviousReadings = WorkOrderReportDatabaseHandler.GetPreviousConditions(this);
                return _PreviousReadings;
            }
            set
            {
                _PreviousReadings = value;
            }
        }
    }
}
