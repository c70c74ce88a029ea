/*
 * Extends WorkOrder with equipment taken lazily from RelatedDataRow, component details that prefer
 * the job's own values over the equipment's, and a localized report type label. Ordering and
 * ToString both put the equipment name before the base text, so sorted lists group orders by
 * equipment name first. Equipment is loaded through the WorkOrderReportDatabaseHandler inherited
 * from WorkOrder. ToString and CompareTo both read Equipment, so either can trigger that load.
 */
using CommonLibraries.DatabaseManager;
using ElvoVel.BaseReport;
using ElvoVel.BaseReport.EquipmentModels;
using ElvoVel.BaseReport.Model;
using ElvoVel.WorkOrderReport.Database;
using ElvoVel.WorkOrderReport.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace ElvoVel.WorkOrderReport.Model
{
    public class DravoRiaWorkOrder : WorkOrder, IComparable
    {
        public DravoRiaWorkOrder() : base ()
        { }

        public DravoRiaWorkOrder(DatabaseHandler databaseHandler)
            : base(databaseHandler)
        {
        }

        /// <summary>
        /// A null argument is compared as an empty string. Any other argument that is not a
        /// DravoRiaWorkOrder compares by its own ToString.
        /// </summary>
        public override int CompareTo(object obj)
        {
            // Comparison is culture-sensitive string ordering of the two ToString results.
            // ToString always contains " - ", so a non-null order compares greater than a null
            // argument.
            var compareAgainst = "";
            if (obj != null)
            {
                var item = obj as DravoRiaWorkOrder;
                compareAgainst = item != null ? item.ToString() : obj.ToString();
            }
            var currentItem = ToString();
            return currentItem.CompareTo(compareAgainst);
        }

        public DataRow RelatedDataRow { get; set; }
        private EquipmentItem _Equipment;
        public EquipmentItem Equipment
        {
            get
            {
                // Same lazy pattern as DefectBase.Equipment: a null lookup result is replaced by
                // an empty EquipmentItem, so ToString and the component fallbacks always have an
                // object to read.
                if (_Equipment == null)
                {
                    EquipmentItem equipmentItem = new EquipmentItem();
                    _Equipment = equipmentItem.GetEquipmentItem(RelatedDataRow, WorkOrderReportDatabaseHandler);
                    if (_Equipment == null)
                        _Equipment = new EquipmentItem();
                }
                return _Equipment;
            }
            set
            {
                _Equipment = value;
            }
        }
        public string JobComponentManufacturer { get; set; }
        public string JobComponentType { get; set; }
        public string JobComponentSerialNumber { get; set; }
        public string ComponentManufacturer
        {
            get
            {
                return String.IsNullOrEmpty(JobComponentManufacturer) ? Equipment.EquipmentComponentManufacturer : JobComponentManufacturer;
            }
        }
        public string ComponentType
        {
            get
            {
                return String.IsNullOrEmpty(JobComponentType) ? Equipment.EquipmentComponentType : JobComponentType;
            }
        }
        public string ComponentSerialNumber
        {
            get
            {
                return String.IsNullOrEmpty(JobComponentSerialNumber) ? Equipment.EquipmentComponentSerialNumber : JobComponentSerialNumber;
            }
        }

        public string ReportType
        {
            get
            {
                // Texts for the "WorkOrderReport" group are fetched on every read. The checks run
                // in order, so SystemStatus "O" with Status "C" wins even when IsExecuted is true.
                // For example, an executed order with those statuses still gets the Bestilling
                // label.
                List<LocalizedText> localizedTextForWorkOrder = WorkOrderReportDatabaseHandler.GetLocalizedTexts("WorkOrderReport");
                
                if (SystemStatus == "O" && Status == "C")
                    return ReportUtil.GetLocalizedText(localizedTextForWorkOrder, "Bestilling", "Bestilling");
                else if (IsExecuted)
                    return ReportUtil.GetLocalizedText(localizedTextForWorkOrder, "History", "Historikk");
                else
                    return ReportUtil.GetLocalizedText(localizedTextForWorkOrder, "WorkOrder", "Arbeidsordre");
            }
        }
        public override string ToString()
        {
            // For example, equipment "Pump 1" gives "Pump 1 - " followed by the WorkOrder text. A
            // null equipment name leaves just " - " before the base text.
            return Equipment.EquipmentName + " - " + base.ToString();
        }
    }
}
