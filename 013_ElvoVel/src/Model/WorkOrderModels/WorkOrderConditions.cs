/*
 * Extends a work order task with upper and lower limits and with display text for those limits and
 * for the previous reading. Each text is computed once on first read and then cached. When
 * ValueType is "D", the text comes from a database lookup keyed by measurement type and value.
 * Otherwise numbers are formatted with two decimals. The previous reading is the first entry of
 * PreviousReadings, which are loaded through the work order handler the first time they are
 * needed.
 */
using ElvoVel.Database.CodeHandlers;
using ElvoVel.Database.Extensions;
using ElvoVel.Database.WorkOrderHandlers;
using ElvoVel.Model.CommonClasses;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoVel.Model.WorkOrderModels
{
    public class WorkOrderConditions : WorkOrderTasks
    {
        public decimal? UpperLimit { get; set; }
        public decimal? LowerLimit { get; set; }

        private DateTime? _PreviousReadingDate;
        private string _PreviousReadingDescription;
        private string _UpperLimitDescription;
        private string _LowerLimitDescription;

        /// <summary>
        /// For ValueType "D" the lookup key is MeasurementType, then "-&gt;", then the limit's
        /// ToString, for example "TEMP-&gt;3". Any other value type is formatted with "n2" in the
        /// current culture, so 1234.5 shows as "1,234.50" under en-US. A missing limit caches "".
        /// </summary>
        public string UpperLimitDescription
        {
            get
            {
                if (_UpperLimitDescription == null)
                {
                    if (UpperLimit != null)
                    {
                        if (UpperLimit.HasValue)
                            if (this.ValueType == "D") _UpperLimitDescription = CodeDatabaseHandler.GetTextForTaskValue(MeasurementType + "->" + UpperLimit.ToString());
                            else _UpperLimitDescription = UpperLimit.Value.ToString("n2");
                        else
                            _UpperLimitDescription = "";
                    }
                    else
                    {
                        _UpperLimitDescription = "";
                    }
                }
                return _UpperLimitDescription;
            }
            set
            {
                 _UpperLimitDescription = value;
            }
        }
        /// <summary>
        /// Built the same way as UpperLimitDescription, but from LowerLimit.
        /// </summary>
        public string LowerLimitDescription
        {
            get
            {
                if (_LowerLimitDescription == null)
                {
                    if (LowerLimit != null)
                    {
                        if (LowerLimit.HasValue)
                            if (this.ValueType == "D") _LowerLimitDescription = CodeDatabaseHandler.GetTextForTaskValue(MeasurementType + "->" + LowerLimit.ToString());
                            else _LowerLimitDescription = LowerLimit.Value.ToString("n2");
                        else
                            _LowerLimitDescription = "";
                    }
                    else
                    {
                        _LowerLimitDescription = "";
                    }
                }
                return _LowerLimitDescription;
            }
            set
            {
                _LowerLimitDescription = value;
            }
        }
        /// <summary>
        /// Reading this triggers the load of PreviousReadings. Only the first reading is used, and
        /// only if its Value is set. Unlike the limit texts, any ValueType other than "D" or "N"
        /// gives "". The result is cached, so later changes to the readings are not reflected
        /// unless this is set to null.
        /// </summary>
        public string PreviousReadingDescription
        {
            get
            {
                if (_PreviousReadingDescription == null)
                {
                    if (PreviousReadings.Count > 0 && PreviousReadings.First().Value.HasValue)
                    {
                        if (this.ValueType == "D") _PreviousReadingDescription = CodeDatabaseHandler.GetTextForTaskValue(MeasurementType + "->" + PreviousReadings.First().Value.ToString());
                        else if (this.ValueType == "N") _PreviousReadingDescription = string.Format("{0:n2}", PreviousReadings.First().Value);
                        else _PreviousReadingDescription = "";
                    }
                    else
                    {
                        _PreviousReadingDescription = "";
                    }
                }
                return _PreviousReadingDescription;
            }
            set
            {
                _PreviousReadingDescription = value;
            }
        }
        /// <summary>
        /// Cached only when a usable first reading exists. Otherwise it stays null, and each read
        /// checks the already loaded list again.
        /// </summary>
        public DateTime? PreviousReadingDate
        {
            get
            {
                if (_PreviousReadingDate == null)
                {
                    if (PreviousReadings.Count > 0 && PreviousReadings.First().Value.HasValue)
                    {
                        _PreviousReadingDate = PreviousReadings.First().DateOfReading;
                    }
                }
                return _PreviousReadingDate;
            }
            set
            {
                _PreviousReadingDate = value;
            }
        }

        private List<WorkOrderConditions> _PreviousReadings;
        /// <summary>
        /// Loaded once per instance by passing this condition to GetPreviousConditions. Assigning a
        /// list, including an empty one, skips that load.
        /// </summary>
        public List<WorkOrderConditions> PreviousReadings
        {
            get
            {
                if (_PreviousReadings == null) _PreviousReadings = DravoRiaWorkOrderHandler.GetPreviousConditions(this);
                return _PreviousReadings;
            }
            set
            {
                _PreviousReadings = value;
            }
        }

    }
}
