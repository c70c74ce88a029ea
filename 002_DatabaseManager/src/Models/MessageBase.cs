/*
 * Maps the columns shared by every message to one table, with its status, equipment, department
 * and child collections as navigation properties. Status is found through the composite key of
 * StatusCode and MessageTypeCode. IsDeletable compares StatusCode with the Draft constant.
 * EquipmentCode is computed lazily from the Equipment navigation and then cached.
 */
using DatabaseManager.Exceptions;
using DatabaseManager.Utility;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

namespace DatabaseManager.Models
{
    [Table("DRAVORIA.MESSAGE_BASE")]
    public class MessageBase : Aggregate
    {
        [NotMapped]
        public const string SequenceName = "MESSAGE_SEQ";

        [Column("MESSAGE_TYPE_CODE")]
        [StringLength(5)]
        public string MessageTypeCode { get; set; }

        [Column("STATUS_CODE")]
        [StringLength(5)]
        public string StatusCode { get; set; }

        [Column("NAME")]
        [StringLength(500)]
        public string Name { get; set; }

        [Column("DESCRIPTION")]
        [StringLength(4000)]
        public string Description { get; set; }

        [Column("DEPARTMENT_CODE")]
        [StringLength(10)]
        public string DepartmentCode { get; set; }

        [Column("EQUIPMENT_ID")]
        public int EquipmentId { get; set; }

        /// <summary>
        /// Key order follows MessageStatus: StatusCode pairs with Code and MessageTypeCode with
        /// MessageTypeCode, so a status code is only meaningful together with its message type.
        /// </summary>
        [ForeignKey("StatusCode,MessageTypeCode")]
        public virtual MessageStatus MessageStatus { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("EquipmentId")]
        public virtual Equipment Equipment { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        [ForeignKey("DepartmentCode")]
        public virtual DepartmentCode Department { get; set; }

        public virtual ICollection<MessageAttachment> Attachments { get; set; }

        public virtual ICollection<MessageOrder> AssociatedOrders { get; set; }

        public virtual ICollection<MessageJobSpecification> AssociatedJobSpecifications { get; set; }

        public virtual ICollection<MessageStatusLog> StatusHistory { get; set; }

        [NotMapped]
        private string _EquipmentCode;

        [NotMapped]
        public string EquipmentCode
        {
            get
            {
                // Null means not yet computed. Once a value is set, even an empty string, it is
                // returned as is and Equipment is not read again until the setter assigns null.
                if (_EquipmentCode == null)
                {
                    if (Equipment == null)
                        _EquipmentCode = "";
                    else
                        _EquipmentCode = Equipment.GetEquipmentCode();
                }

                return _EquipmentCode;
            }
            set
            {
                _EquipmentCode = value;
            }
        }

        public virtual bool IsDeletable()
        {
            // Only Draft "D" qualifies; string == is ordinal, so "d" or a null StatusCode gives
            // false.
            return StatusCode == Constants.MessageStatuses.Draft;
        }
    }
}
