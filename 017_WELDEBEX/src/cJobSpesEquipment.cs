using System.Data;

namespace WELDEBEX
{
    public partial class cJobSpes
    {
        /// <summary>
        /// objid til utstyret jobbspesifikasjonen gjelder (raden i t29jobb_spesifikasjon), eller ""
        /// når ingen spesifikasjon er lest.
        /// </summary>
        public string EquipmentObjid
        {
            get
            {
                if (ds_object == null || !ds_object.Tables.Contains("t29jobb_spesifikasjon") || ds_object.Tables["t29jobb_spesifikasjon"].Rows.Count <= ObjectDSIndex)
                    return "";
                DataRow dr = ds_object.Tables["t29jobb_spesifikasjon"].Rows[ObjectDSIndex];
                return dr.RowState == DataRowState.Deleted ? "" : dr["objid"].ToString();
            }
        }
    }
}
