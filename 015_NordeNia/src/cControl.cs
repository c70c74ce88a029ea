namespace NordeNia
{
    /// <summary>
    /// What a field control of a form stands for, kept in the control's Tag: the table and
    /// column it shows, whether it is bound to the data, its field type, its list of values
    /// (LOV) and validation, whether it is mandatory and may be updated, its display SQL and
    /// default value, and the caption, control name, value and event set by the form.
    /// </summary>
    public class cControl
    {
        public cControl(string s_fieldtable, string s_fieldname, bool b_databinded, string s_fieldtype, string s_lovtype, string s_lov,
            string s_validatetype, string s_validate, string s_mandatory, string s_updateallowed)
            : this(s_fieldtable, s_fieldname, b_databinded, s_fieldtype, s_lovtype, s_lov, s_validatetype, s_validate, s_mandatory, s_updateallowed, null, null)
        {
        }

        public cControl(string s_fieldtable, string s_fieldname, bool b_databinded, string s_fieldtype, string s_lovtype, string s_lov,
            string s_validatetype, string s_validate, string s_mandatory, string s_updateallowed, string s_dspsql, string s_defaultvalue)
        {
            FieldTable = s_fieldtable;
            FieldName = s_fieldname;
            DataBinded = b_databinded;
            FieldType = s_fieldtype ?? "";
            ControlLOVType = s_lovtype ?? "";
            ControlLOV = s_lov ?? "";
            ControlValidateType = s_validatetype ?? "";
            ControlValidate = s_validate ?? "";
            MandatoryField = s_mandatory;
            UpdateAllowedField = s_updateallowed;
            DspSQL = s_dspsql;
            DefaultValue = s_defaultvalue;
        }

        /// <summary>
        /// The list button placed beside the field, when the form gives it one.
        /// </summary>
        public object LOV_btn { get; set; }

        /// <summary>
        /// Fits the list, validation and display SQL to the panel's category (#1) and variant (#2).
        /// </summary>
        public void UpdateForVariant(string s_category, string s_variant)
        {
            ControlLOV = ControlLOV.Replace("#1", s_category ?? "").Replace("#2", s_variant ?? "");
            ControlValidate = ControlValidate.Replace("#1", s_category ?? "").Replace("#2", s_variant ?? "");
            if (DspSQL != null)
                DspSQL = DspSQL.Replace("#1", s_category ?? "").Replace("#2", s_variant ?? "");
        }

        public string FieldTable { get; set; }
        public string FieldName { get; set; }
        public bool DataBinded { get; set; }
        public string FieldType { get; set; }
        public string ControlLOVType { get; set; }
        public string ControlLOV { get; set; }
        public string ControlValidateType { get; set; }
        public string ControlValidate { get; set; }
        public string MandatoryField { get; set; }
        public string UpdateAllowedField { get; set; }
        public string DspSQL { get; set; }
        public string DefaultValue { get; set; }
        public string FieldCaption { get; set; }
        /// <summary>The field's calculation (listledetekster calculate), for grid rows that compute their value.</summary>
        public string FieldCalculate { get; set; }
        public string ControlName { get; set; }
        public object DetValue { get; set; }
        public string EventType { get; set; }
    }
}
