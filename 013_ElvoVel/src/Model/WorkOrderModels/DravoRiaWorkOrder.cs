/*
 * Describes a work order tied to an equipment item that is resolved from RelatedDataRow on first
 * use. Equipment is never null for readers because a blank EquipmentItem replaces a failed lookup.
 * The component properties prefer the values set on the job and fall back to those of the
 * equipment. ToString prefixes the equipment name, and CompareTo orders by that text, so lists of
 * these orders group by equipment.
 */
using System;
using ElvoVel.Model.EquipmentModels;
using System.Data;
using System.ComponentModel.DataAnnotations;

namespace ElvoVel.Model.WorkOrderModels
{
    public class DravoRiaWorkOrder : WorkOrder, IComparable
    {
        private EquipmentItem _Equipment;

        /// <summary>
        /// A non-null argument that is not a DravoRiaWorkOrder compares by its own ToString.
        /// A null argument compares as the empty string.
        /// </summary>
        public override int CompareTo(object obj)
        {
            string compareto = "";
            if (obj != null)
            {
                DravoRiaWorkOrder wo = obj as DravoRiaWorkOrder;
                compareto = wo != null ? wo.ToString() : obj.ToString();
            }
            string tis = ToString();

            // This is a culture-sensitive string comparison of the two display texts, e.g. "Pump 1
            // - …" sorts before "Pump 2 - …".
            return tis.CompareTo(compareto);
        }

        public DataRow RelatedDataRow { get; set; }

        public EquipmentItem Equipment
        {
            get 
            {
                if (_Equipment == null)
                {
                    // Once set, the field is cached, so the row is read only once; a null result
                    // becomes an empty item instead of being retried.
                    _Equipment = EquipmentItem.GetEquipmentItem(RelatedDataRow);
                    if(_Equipment == null)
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
                // Null and empty both count as unset, e.g. JobComponentManufacturer "" returns the
                // equipment's manufacturer.
                return string.IsNullOrEmpty(JobComponentManufacturer) ? Equipment.EquipmentComponentManufacturer : JobComponentManufacturer;
            }
        }
        public string ComponentType
        {
            get
            {
                return string.IsNullOrEmpty(JobComponentType) ? Equipment.EquipmentComponentType : JobComponentType;
            }
        }
        public string ComponentSerialNumber
        {
            get
            {
                return string.IsNullOrEmpty(JobComponentSerialNumber) ? Equipment.EquipmentComponentSerialNumber : JobComponentSerialNumber;
            }
        }

        public override string ToString()
        {
            // Reading this triggers the Equipment lookup, e.g. equipment "Pump 3" with base text
            // "AB12 - Check" gives "Pump 3 - AB12 - Check".
            return Equipment.EquipmentName + " - " + base.ToString();
        }
    }

}
