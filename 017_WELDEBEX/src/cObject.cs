using System;
using System.Collections;
using System.Data;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Grunnklassen for alle dataobjektene (jobb, jobbspesifikasjon, utstyr, koder, eiendom ...).
    /// Objektet holder et datasett med objektets tabeller, forbindelsen det leses og lagres med,
    /// og konfigurasjonen fra objektkonfig (tabell, kode-, navn-, objekt- og foreldrefelt).
    /// Subklassene bygger datasettet (CreateDataSet), leser (GetData) og lagrer (Save).
    /// </summary>
    public partial class cObject : IDisposable
    {
        /// <summary>
        /// Ett søkekriterium fra et skjema eller en lagret spørring: tabell, felt, felttype og verdi.
        /// </summary>
        public struct PanQuery
        {
            public string tablename;
            public string fieldname;
            public string fieldtype;
            public string fieldtext;
            public string fieldvalue;
            public string fielddisplayvalue;
            public string validatetype;
            public string validatesql;
            public string whereno;
            public string smodule;
        }

        protected cDBConn activeconn;
        protected DataSet ds_object;
        protected cRelTables oRelTables = new cRelTables();
        protected cBudgetCosts oBudgetCosts;
        protected string sobjcategory = "";
        protected string sobjectid = "";
        protected int i_objectlevel = 0;
        protected string sobjvariant = "";
        protected string s_objecttablename = "";
        protected string s_codefieldname = "";
        protected string s_namefieldname = "";
        protected string s_objectfieldname = "";
        protected string s_parentfieldname = "";
        protected string s_parentid = "";
        protected string sobjproptype = "";
        protected string s_objtypename = "";
        protected bool b_objectfound = false;
        protected string s_showcode = "";
        protected string s_configdb = "EBA";
        protected cNodeType callingnode;
        protected int i_dsindex = 0;
        protected string s_objmode = "Detail";
        protected string sobjevent = "";
        protected string _objectuserpriv = "";
        protected bool b_forcedelete = false;
        protected bool b_getdetaildata = true;
        protected bool b_fromreport = false;

        /// <summary>Kolonner med lang tekst som lagres for seg etter at raden er lagret, per tabell.</summary>
        private static readonly string[,] longtextcolumns = {
            { "t24jobb_historikk", "objectid", "tekst" }, { "t24jobb_historikk", "objectid", "hms_tekst" },
            { "t24jobb_historikk", "objectid", "jobspes_t" }, { "t29jobb_spesifikasjon", "objectid", "tekst" },
            { "t29jobb_spesifikasjon", "objectid", "hms_tekst" } };

        public cObject()
        {
        }

        public cObject(cDBConn conn)
        {
            activeconn = conn;
        }

        #region Virtuelle metoder

        /// <summary>Bygger datasettet med objektets tabeller. Grunnklassen lager et tomt datasett.</summary>
        protected virtual void CreateDataSet()
        {
            ds_object = new DataSet();
        }

        /// <summary>Leser objektet med koden s_nodecode.</summary>
        public virtual void GetData(string s_nodecode)
        {
            sobjectid = s_nodecode;
            if (ds_object == null)
                CreateDataSet();
            b_objectfound = false;
            if (s_objecttablename.Length > 0 && s_objectfieldname.Length > 0 && s_nodecode != null && s_nodecode.Length > 0)
            {
                string s_ret = activeconn.GetDataSet(ref ds_object, s_objecttablename,
                    "select * from " + s_objecttablename + " where " + s_objectfieldname + " = '" + SqlText(s_nodecode) + "'");
                if (s_ret != "OK")
                    throw new cDBException(s_ret);
                b_objectfound = ds_object.Tables[s_objecttablename].Rows.Count > 0;
            }
        }

        /// <summary>Lagrer endringene i datasettet. Returnerer "OK" eller feilmeldingen.</summary>
        public virtual string Save()
        {
            string s_ret = "OK";
            try
            {
                if (ds_object == null || !ds_object.HasChanges())
                    return s_ret;
                // Bare objekttabellen lagres her; subklassene lagrer relasjonstabellene selv.
                if (s_objecttablename.Length > 0 && ds_object.Tables.Contains(s_objecttablename))
                {
                    DataTable dt = ds_object.Tables[s_objecttablename];
                    string s_key = s_objectfieldname.Length > 0 ? s_objectfieldname : dt.Columns[0].ColumnName;
                    s_ret = cDBQuery.SaveTable(activeconn, dt, s_objecttablename, s_key);
                    if (s_ret != "OK")
                        throw new cDBException(s_ret);
                }
            }
            catch (cDBException e)
            {
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return s_ret;
        }

        /// <summary>Sletter objektet (hovedraden i objekttabellen).</summary>
        public virtual string DeleteData()
        {
            if (ds_object == null || s_objecttablename.Length == 0 || !ds_object.Tables.Contains(s_objecttablename))
                return "OK";
            foreach (DataRow dr in ds_object.Tables[s_objecttablename].Rows)
                dr.Delete();
            return Save();
        }

        /// <summary>Nytt objekt under s_parent, uten node som kaller.</summary>
        public void NewObject(string sParent, string scat)
        {
            NewObject(sParent, scat, null);
        }

        /// <summary>Nytt objekt under sParent i kategori scat, kalt fra noden call_node.</summary>
        public virtual void NewObject(string sParent, string scat, cNodeType call_node)
        {
            callingnode = call_node;
            sobjcategory = scat ?? "";
            s_parentid = sParent ?? "";
            if (ds_object == null)
                CreateDataSet();
            if (s_objecttablename.Length > 0 && ds_object.Tables.Contains(s_objecttablename))
            {
                DataTable dt = ds_object.Tables[s_objecttablename];
                DataRow dr = dt.NewRow();
                if (s_parentfieldname.Length > 0 && dt.Columns.Contains(s_parentfieldname) && s_parentid.Length > 0)
                    dr[s_parentfieldname] = s_parentid;
                if (dt.Columns.Contains("kategori"))
                    dr["kategori"] = sobjcategory;
                // Et nytt objekt med tallnøkkel får neste objekt-id.
                if (s_objectfieldname.Length > 0 && dt.Columns.Contains(s_objectfieldname) && dt.Columns[s_objectfieldname].DataType != typeof(string) && dr[s_objectfieldname] == DBNull.Value)
                    dr[s_objectfieldname] = cDBQuery.NextObjectId(activeconn);
                dt.Rows.Add(dr);
            }
        }

        /// <summary>Ny egenskapstype for objektet.</summary>
        public virtual void NewProperties(string s_proptype_in)
        {
            sobjproptype = s_proptype_in ?? "";
        }

        /// <summary>Setter objektvarianten fra dataene; grunnklassen beholder den som står.</summary>
        public virtual string SetObjectVariant()
        {
            return "OK";
        }

        /// <summary>Kontroll av en egenskapsverdi; grunnklassen godtar alle.</summary>
        protected virtual string CheckObjectProp(string s_value)
        {
            return "OK";
        }

        /// <summary>True når datafeltet i hovedtabellen har en verdi.</summary>
        public virtual bool DataFieldNotEmpty(string s_datafield, string s_controlname)
        {
            if (ds_object == null || s_objecttablename.Length == 0 || !ds_object.Tables.Contains(s_objecttablename))
                return false;
            DataTable dt = ds_object.Tables[s_objecttablename];
            if (dt.Rows.Count == 0 || !dt.Columns.Contains(s_datafield))
                return false;
            return dt.Rows[0][s_datafield].ToString().Length > 0;
        }

        /// <summary>Kalles etter utskrift av objektet; grunnklassen gjør ingenting mer.</summary>
        public virtual void AfterPrint()
        {
            if (ds_object != null)
                ds_object.AcceptChanges();
        }

        /// <summary>Oppdaterer visningsfelt i datasettet for en type (f.eks. DOCIMG).</summary>
        public virtual void UpdateDisplayFields(string s_type)
        {
        }

        /// <summary>
        /// Finner relasjonen som hører til sparam. Grunnklassen kjenner ingen relasjoner og gir
        /// tomme verdier og "NOTFOUND".
        /// </summary>
        public virtual string FindRelationInfo(string sparam, ref DataSet dsvar_object, out string svar_obj, out string s_reltablename,
            out string svar_cat, out string svar_var, out string s_reltype, out string s_relevent)
        {
            svar_obj = "";
            s_reltablename = "";
            svar_cat = "";
            svar_var = "";
            s_reltype = "";
            s_relevent = "";
            return "NOTFOUND";
        }

        public virtual string ObjectName
        {
            get
            {
                if (ds_object != null && s_objecttablename.Length > 0 && s_namefieldname.Length > 0 && ds_object.Tables.Contains(s_objecttablename)
                    && ds_object.Tables[s_objecttablename].Rows.Count > 0 && ds_object.Tables[s_objecttablename].Columns.Contains(s_namefieldname))
                    return ds_object.Tables[s_objecttablename].Rows[0][s_namefieldname].ToString();
                return "";
            }
            set
            {
                if (b_objectfound && s_namefieldname.Length > 0)
                    ds_object.Tables[s_objecttablename].Rows[0][s_namefieldname] = value;
            }
        }

        public virtual string ObjectSummary
        {
            get { return ObjectName; }
        }

        public virtual string ObjectCategory
        {
            get { return sobjcategory; }
            set { sobjcategory = value; }
        }

        public virtual void Dispose()
        {
            if (ds_object != null)
            {
                ds_object.Dispose();
                ds_object = null;
            }
        }

        #endregion

        #region Egenskaper

        /// <summary>Raden i objekttabellen som er aktiv (ObjectDSIndex).</summary>
        public int ObjectDSIndex
        {
            get { return i_dsindex; }
            set { i_dsindex = value; }
        }

        public DataRow ActiveObjectRow
        {
            get
            {
                if (ds_object == null || !ds_object.Tables.Contains(s_objecttablename) || ds_object.Tables[s_objecttablename].Rows.Count <= i_dsindex)
                    return null;
                return ds_object.Tables[s_objecttablename].Rows[i_dsindex];
            }
        }

        /// <summary>"Detail" for ett objekt i skjema, "List" når objektet vises i en liste.</summary>
        public string ObjectMode
        {
            get { return s_objmode; }
            set { s_objmode = value; }
        }

        public string ObjectEvent
        {
            get { return sobjevent; }
            set { sobjevent = value ?? ""; }
        }

        public bool ValidObject
        {
            get { return ObjectFound; }
        }

        public DataSet DSObject
        {
            get { return ds_object; }
            set { ds_object = value; }
        }

        public string ObjectID
        {
            get { return sobjectid; }
            set { sobjectid = value; }
        }

        /// <summary>
        /// Objektet er lest: av GetData her, eller av en underklasse (cJob, cJobSpes ...) som leser
        /// objekttabellen med sin egen GetData uten flagget.
        /// </summary>
        public bool ObjectFound
        {
            get { return b_objectfound || ActiveObjectRow != null; }
        }

        public int ObjectLevel
        {
            get { return i_objectlevel; }
            set { i_objectlevel = value; }
        }

        public string ObjectVariant
        {
            get { return sobjvariant; }
            set { sobjvariant = value; }
        }

        public string ObjectTableName
        {
            get { return s_objecttablename; }
            set { s_objecttablename = value; }
        }

        public string CodeFieldName
        {
            get { return s_codefieldname; }
            set { s_codefieldname = value; }
        }

        public string NameFieldName
        {
            get { return s_namefieldname; }
            set { s_namefieldname = value; }
        }

        public string ObjectFieldName
        {
            get { return s_objectfieldname; }
            set { s_objectfieldname = value; }
        }

        public string ObjectParentFieldName
        {
            get { return s_parentfieldname; }
            set { s_parentfieldname = value; }
        }

        public string ParentID
        {
            get { return s_parentid; }
            set { s_parentid = value; }
        }

        public string ObjectPropType
        {
            get { return sobjproptype; }
            set { sobjproptype = value; }
        }

        public string ObjectTypeName
        {
            get { return s_objtypename; }
        }

        /// <summary>viskode fra objektkonfig: "J" når koden vises sammen med navnet.</summary>
        public string ObjShowCode
        {
            get { return s_showcode; }
        }

        public cNodeType CallingNode
        {
            get { return callingnode; }
            set { callingnode = value; }
        }

        /// <summary>Oppsettet skjemaene for objektet leses fra (kolonnen konfigdb i objektkonfig, ellers EBA).</summary>
        public string ConfigDB
        {
            get { return s_configdb; }
        }

        /// <summary>
        /// Nye rader i skjemalisten (t264kvittskjema) knyttes til objektet. Gir "OK", eller
        /// feilmeldingen når objektet ikke har noen id ennå.
        /// </summary>
        public string UpdateSkjemaListe()
        {
            if (ds_object == null || !ds_object.Tables.Contains("t264kvittskjema"))
                return "OK";
            if (string.IsNullOrEmpty(sobjectid))
                return cJTApplicationText.GetUserMessage("SAVEOBJECTFIRST");
            foreach (DataRow dr in ds_object.Tables["t264kvittskjema"].Rows)
            {
                if (dr.RowState == DataRowState.Added && dr["objectid"].ToString().Length == 0)
                    dr["objectid"] = sobjectid;
            }
            return "OK";
        }

        #endregion

        #region Historikk og lange tekster

        /// <summary>
        /// Stempler endringen i raden: endret_av og endret_dato settes når raden har kolonnene.
        /// </summary>
        protected void SaveHistory(DataRow dr)
        {
            if (dr.Table.Columns.Contains("endret_av"))
                dr["endret_av"] = cStartData.JTUser;
            if (dr.Table.Columns.Contains("endret_dato"))
                dr["endret_dato"] = DateTime.Now;
        }

        /// <summary>
        /// Skriver kolonnene med lang tekst (tekst, hms_tekst, jobspes_t) i radene i datasettet
        /// til radene i databasen, etter at radene er lagret. s_event og s_eventtype sier hvilken
        /// hendelse som lagret (f.eks. CopyJob). Gir "OK" eller feilmeldingen.
        /// </summary>
        public static string TransferBLOBfields(DataSet ds, string s_event, string s_eventtype)
        {
            if (ds == null)
                return "OK";
            for (int i = 0; i < longtextcolumns.GetLength(0); i++)
            {
                string s_table = longtextcolumns[i, 0], s_key = longtextcolumns[i, 1], s_col = longtextcolumns[i, 2];
                if (!ds.Tables.Contains(s_table) || !ds.Tables[s_table].Columns.Contains(s_col) || !ds.Tables[s_table].Columns.Contains(s_key))
                    continue;
                foreach (DataRow dr in ds.Tables[s_table].Rows)
                {
                    if (dr.RowState == DataRowState.Deleted || dr[s_key] == DBNull.Value || dr[s_col] == DBNull.Value)
                        continue;
                    string s_ret = cDBQuery.Execute(cActiveConn.ActiveConn, "update " + s_table + " set " + s_col + " = ? where " + s_key + " = ?",
                        dr[s_col].ToString(), dr[s_key]);
                    if (s_ret != "OK")
                        return s_ret;
                }
            }
            return "OK";
        }

        #endregion

        #region Objektkonfigurasjon

        /// <summary>
        /// Leser objektkonfig for kategorien: tabellen objektet lagres i, navnene på kode-, navn-,
        /// objekt- og foreldrefeltet der konfigurasjonen har dem, og om koden vises (viskode).
        /// </summary>
        protected void GetObjectConfig(string scat, int ilevel)
        {
            string s_table = "", s_code = "", s_name = "", s_obj = "", s_parent = "", s_show = "", s_config = "";
            if (GetConfig(activeconn, scat, ilevel, ref s_table, ref s_code, ref s_name, ref s_obj, ref s_parent, ref s_objtypename, ref s_show, ref s_config))
            {
                s_objecttablename = s_table;
                s_codefieldname = s_code;
                s_namefieldname = s_name;
                s_objectfieldname = s_obj;
                s_parentfieldname = s_parent;
                i_objectlevel = ilevel;
                s_showcode = s_show;
                if (s_config.Length > 0)
                    s_configdb = s_config;
            }
        }

        private static bool GetConfig(cDBConn conn, string scat, int ilevel, ref string s_table, ref string s_code,
            ref string s_name, ref string s_obj, ref string s_parent, ref string s_typename, ref string s_show, ref string s_config)
        {
            if (conn == null || scat == null)
                return false;
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSet(ref ds, "objektkonfig",
                "select * from objektkonfig where kategori = '" + SqlText(scat) + "'");
            if (s_ret != "OK" || ds.Tables["objektkonfig"].Rows.Count == 0)
                return false;
            DataRow dr = ds.Tables["objektkonfig"].Rows[0];
            s_table = ColumnText(dr, "objekttabell");
            s_code = ColumnText(dr, "kodefelt");
            s_name = ColumnText(dr, "navnfelt");
            s_obj = ColumnText(dr, "objektfelt");
            s_parent = ColumnText(dr, "foreldrefelt");
            s_typename = ColumnText(dr, "listenavn");
            s_show = ColumnText(dr, "viskode");
            s_config = ColumnText(dr, "konfigdb");
            return true;
        }

        protected static string ColumnText(DataRow dr, string s_col)
        {
            return dr.Table.Columns.Contains(s_col) ? dr[s_col].ToString() : "";
        }

        /// <summary>Dobler enkle anførselstegn, slik at teksten kan stå i en SQL-streng.</summary>
        protected static string SqlText(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        #endregion
    }
}
