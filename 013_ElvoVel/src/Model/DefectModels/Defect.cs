/*
 * Holds one defect record for reporting. Raw codes for user, priority, work group and department
 * are stored as set, and each read turns them into display text, either through the database
 * handler given to the constructor or, for priority, through a static lookup. Equipment is built
 * lazily from RelatedDataRow on first read. The component properties prefer the defect's own
 * values and fall back to that equipment. Defect adds mode, cause, detection and turnout fields to
 * DefectBase without changing its behaviour.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommonLibraries.DatabaseManager;
using System.ComponentModel.DataAnnotations;
using ElvoVel.BaseReport.DocImage;
using ElvoVel.BaseReport;
using ElvoVel.WorkOrderReport.Model;
using ElvoVel.WorkOrderReport.Database;
using ElvoVel.BaseReport.EquipmentModels;
using ElvoVel.BaseReport.Database;


namespace ElvoVel.Model.DefectModels
{
    public class DefectBase
    {
        /// <summary>
        /// Cached equipment. Null means not yet loaded, so the Equipment getter builds it on the
        /// next read.
        /// </summary>
        private EquipmentItem _Equipment;
        /// <summary>
        /// Raw codes as set. Their public getters return translated text instead, so reading a
        /// property back does not give the stored value.
        /// </summary>
        private string _WorkGroup;
        private string _Department;
        private string _Priority;

        private string _CreatedBy;
        private string _ChangedBy;

        /// <summary>
        /// The CreatedBy, ChangedBy, WorkGroup and Department getters call methods on this handler.
        /// The parameterless constructor leaves it null, so those reads need an instance built with
        /// a handler.
        /// </summary>
        private ReportDatabaseHandler ReportDatabaseHandler;
        public DefectBase()
        {
        }

        public DefectBase(ReportDatabaseHandler reportDatabaseHandler)
        {
            ReportDatabaseHandler = reportDatabaseHandler;
        }

        /// <summary>
        /// Alias of Status: reads and writes go straight to the same property.
        /// </summary>
        public string StatusText
        {
            get
            {
                return Status;
            }
            set
            {
                Status = value;
            }
        }

        public bool ExistsInDatabase { get; set; }
        public int ID { get; set; }
        public int EquipmentID { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
        public string TimeDescription { get; set; }
        public bool Corrected { get; set; }
        public string DefectResponsible { get; set; }
        public int DownTime { get; set; }
        public string DownTimeUnit { get; set; }
        public double ProductionBefore { get; set; }
        public double ProductionAfter { get; set; }
        public DateTime? CreatedDate { get; set; }
        public bool Closed { get; set; }
        public string RejectedBy { get; set; }
        public int DefectNumber { get; set; }
        public string Status { get; set; }
        public DateTime? StatusDate { get; set; }
        public DateTime? ChangedDate { get; set; }

        public bool GoalDefectJob { get; set; }
        public bool GoalCorrectiveActions { get; set; }
        /// <summary>
        /// Yields "Ja" when the flag is set and null otherwise, so a report cell stays empty for
        /// false rather than showing a negative text.
        /// </summary>
        public string GoalCorrectiveActionsText
        {
            get
            {
                if (GoalCorrectiveActions)
                    return "Ja";
                else
                    return null;
            }
        }
        public string GoalDefectJobText
        {
            get
            {
                if (GoalDefectJob)
                    return "Ja";
                else
                    return null;
            }
        }

        /// <summary>
        /// DefectDate and DefectTime carry the same full date-and-time display format; only their
        /// display names differ.
        /// </summary>
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss")]
        [Display(Order = 0, Name = "Dato")]
        public DateTime? DefectDate { get; set; }
        [DisplayFormat(DataFormatString = "dd/MM/yyyy HH:mm:ss")]
        [Display(Order = 0, Name = "Tidspunkt")]
        public DateTime? DefectTime { get; set; }

        /// <summary>
        /// The setter stores a user key; the getter resolves it to a name through the handler on
        /// every read.
        /// </summary>
        public string CreatedBy
        {
            get
            {
                return ReportDatabaseHandler.GetUserName(_CreatedBy);
            }
            set
            {
                _CreatedBy = value;
            }
        }

        public string ChangedBy
        {
            get
            {
                return ReportDatabaseHandler.GetUserName(_ChangedBy);
            }
            set
            {
                _ChangedBy = value;
            }
        }

        /// <summary>
        /// Resolved through a static lookup on DefectsCodesDatabaseHandler, not through the
        /// instance handler.
        /// </summary>
        public string Priority
        {
            get
            {
                return ElvoVel.DefectReport.Database.DefectsCodesDatabaseHandler.GetPriority(_Priority);
            }
            set
            {
                _Priority = value;
            }
        }
        public string WorkGroup
        {
            get
            {
                return ReportDatabaseHandler.GetWorkGroup(_WorkGroup);
            }
            set
            {
                _WorkGroup = value;
            }
        }
        public string Department
        {
            get
            {
                return ReportDatabaseHandler.GetDepartment(_Department);
            }
            set
            {
                _Department = value;
            }
        }
        public DataRow RelatedDataRow { get; set; }
        /// <summary>
        /// Loads on first read from RelatedDataRow. If the lookup returns null, an empty
        /// EquipmentItem is cached instead, so the getter does not hand back null and the component
        /// fallbacks can read from it. Setting null makes the next read load again.
        /// </summary>
        public EquipmentItem Equipment
        {
            get
            {
                if (_Equipment == null)
                {
                    EquipmentItem equipmentItem = new EquipmentItem();
                    _Equipment = equipmentItem.GetEquipmentItem(RelatedDataRow, ReportDatabaseHandler);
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
        public string DefectComponentManufacturer { get; set; }
        public string DefectComponentType { get; set; }
        public string DefectComponentSerialNumber { get; set; }

        /// <summary>
        /// Uses the defect's own manufacturer unless it is null or empty. For example,
        /// DefectComponentManufacturer "" falls back to Equipment.EquipmentComponentManufacturer,
        /// which may trigger the lazy equipment load.
        /// </summary>
        public string ComponentManufacturer
        {
            get
            {
                return String.IsNullOrEmpty(DefectComponentManufacturer) ? Equipment.EquipmentComponentManufacturer : DefectComponentManufacturer;
            }
        }
        public string ComponentType
        {
            get
            {
                return String.IsNullOrEmpty(DefectComponentType) ? Equipment.EquipmentComponentType : DefectComponentType;
            }

        }
        public string ComponentSerialNumber
        {
            get
            {
                return String.IsNullOrEmpty(DefectComponentSerialNumber) ? Equipment.EquipmentComponentSerialNumber : DefectComponentSerialNumber;
            }

        }
        public List<ObjectImage> RelatedImages { get; set; }
        public List<ObjectDocument> RelatedDocuments { get; set; }
        public List<DravoRiaWorkOrder> RelatedWorkOrders { get; set; }
    }

    /// <summary>
    /// Passes the handler straight to DefectBase, so the same handler rules apply.
    /// </summary>
    public class Defect : DefectBase
    {
        public Defect()
        {
        }
        public Defect(ReportDatabaseHandler reportDatabaseHandler) : base(reportDatabaseHandler)
        {
        }
        public string DefectMode { get; set; }
        public string DefectCause { get; set; }
        public string DefectDetection { get; set; }
        public string TurnOutType { get; set; }
    }
}
