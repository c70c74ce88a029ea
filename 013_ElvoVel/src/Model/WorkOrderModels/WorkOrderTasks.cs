/*
 * Holds one work order task row: IDs, a reading value with its date, reader and types, and text
 * fields. EquipmentName queries the equipment handler on every read, while TaskDescription and
 * ReadingDescription fetch text from the code database using ID and ValueNumber and keep it in
 * backing fields, so setting them first skips the lookup.
 */
using System;

namespace ElvoVel.Model.WorkOrderModels
{
    public class WorkOrderTasks
    {
        private string _Description = null;
        private string _TaskDescription = null;
        private string _ReadingDescription = null;

        public int ID { get; set; }
        public int WorkOrderID { get; set; }
        public int EquipmentID { get; set; }
        public string EquipmentName          
        { 
            get {
                // Zero means no equipment and returns an empty string without a query; the name is
                // never cached.
                if (EquipmentID != 0)
                {
                    return ElvoVel.Database.EquipmentHandlers.EquipmentHandler.GetEquipmentName(EquipmentID.ToString());
                }
                else
                    return "";
            }            
        }


        public String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }
        public int ValueNumber { get; set; }
        public int Parameter { get; set; }
        public DateTime? DateOfReading { get; set; }
        public string ReadBy { get; set; }
        public decimal? Value { get; set; }
        public string MeasurementType { get; set; }
        public string ValueType { get; set; }
        public string TaskDescription
        {
            get
            {
                // Only null triggers the lookup, so an empty string is kept, while a null result
                // is queried again on the next read.
                if (_TaskDescription == null)
                    _TaskDescription = ElvoVel.Database.CodeHandlers.CodeDatabaseHandler.GetTaskText(ID.ToString(), ValueNumber.ToString(), "AKSJON_TEKST");

                return _TaskDescription;
            }
            set
            {
                _TaskDescription = value;
            }
        }

        public string ReadingDescription
        {
            get
            {
                // Unlike TaskDescription, empty text also triggers a fresh lookup on each read.
                if (_ReadingDescription == null || _ReadingDescription.Length == 0)
                    _ReadingDescription = ElvoVel.Database.CodeHandlers.CodeDatabaseHandler.GetTaskText(ID.ToString(), ValueNumber.ToString(), "BEGRUNNELSE_TEKST");
                return _ReadingDescription;
            }
            set
            {
                _ReadingDescription = value;
            }
        }
    }

}
