using System;
using System.Collections;
using System.Data;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Et dataobjekt som ligger i én tabell med en nøkkelkolonne (individ, feilmelding,
    /// tilstand, dokument, bestilling ...): lesing, nytt objekt, sletting og lagring av radene,
    /// og søk i tabellen. Søkeresultatet legges i datasettet under tabellens navn.
    /// </summary>
    public class cTableObject : cObject
    {
        public cTableObject()
        {
        }

        public cTableObject(cDBConn conn, string s_table, string s_key, string s_category) : base(conn)
        {
            s_objecttablename = s_table;
            s_objectfieldname = s_key;
            sobjcategory = s_category ?? "";
            CreateDataSet();
        }

        /// <summary>Tom objekttabell med databasens kolonner.</summary>
        protected override void CreateDataSet()
        {
            ds_object = new DataSet();
            if (activeconn == null || s_objecttablename.Length == 0)
                return;
            string s_ret = activeconn.GetDataSet(ref ds_object, s_objecttablename, "select * from " + s_objecttablename + " where 1 = 0");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
        }

        /// <summary>Leser radene der kolonnen s_column har verdien s_value.</summary>
        protected void GetRows(string s_column, object value)
        {
            DataTable dt = cDBQuery.Select(activeconn, "select * from " + s_objecttablename + " where " + s_column + " = ?", value);
            ds_object.Tables[s_objecttablename].Clear();
            ds_object.Tables[s_objecttablename].Merge(dt, false, MissingSchemaAction.Ignore);
            ds_object.Tables[s_objecttablename].AcceptChanges();
            b_objectfound = ds_object.Tables[s_objecttablename].Rows.Count > 0;
        }

        public override void GetData(string s_id)
        {
            sobjectid = s_id ?? "";
            long l_id;
            GetRows(s_objectfieldname, long.TryParse(sobjectid, out l_id) ? (object)l_id : sobjectid);
        }

        /// <summary>Ny rad med ny objekt-id; s_parent settes i foreldrekolonnen når den er kjent.</summary>
        public override void NewObject(string sParent, string scat, cNodeType call_node)
        {
            base.NewObject(sParent, scat, call_node);
            DataTable dt = ds_object.Tables[s_objecttablename];
            DataRow dr = dt.Rows[dt.Rows.Count - 1];
            sobjectid = cDBQuery.NextObjectId(activeconn).ToString();
            dr[s_objectfieldname] = sobjectid;
            if (dt.Columns.Contains("opprettet_av"))
                dr["opprettet_av"] = cStartData.JTUser;
            if (dt.Columns.Contains("opprettet_dato"))
                dr["opprettet_dato"] = DateTime.Now;
            b_objectfound = true;
        }

        /// <summary>Merker radene som slettet; Save sletter dem i databasen.</summary>
        public override string DeleteData()
        {
            foreach (DataRow dr in ds_object.Tables[s_objecttablename].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                    dr.Delete();
            }
            return "OK";
        }

        #region Søk og sletting

        /// <summary>Rader fra tabellen med where-delen, lagt i datasettet under tabellens navn.</summary>
        protected static string SearchTable(cDBConn conn, ref DataSet ds, string s_table, string s_where)
        {
            if (string.IsNullOrEmpty(s_where))
                return "OK";
            return conn.GetDataSet(ref ds, s_table, "select * from " + s_table + " where " + s_where);
        }

        protected static string Simple(cDBConn conn, ref DataSet ds, string s_table, string s_value, cUserQuery usr_qry, string s_cat)
        {
            if (s_value == null || s_value.Length == 0)
                return "OK";
            return SearchTable(conn, ref ds, s_table, BuildSimpleSearchWhere(s_value, usr_qry, s_cat));
        }

        protected static string Advanced(cDBConn conn, ref DataSet ds, string s_table, ArrayList qry_list, string s_cat)
        {
            return SearchTable(conn, ref ds, s_table, BuildAdvancedSearchWhere(qry_list, s_cat, s_cat));
        }

        /// <summary>Sletter raden med nøkkelen; gir "OK" eller feilmeldingen.</summary>
        protected static string DeleteRow(cDBConn conn, string s_table, string s_key, string s_id)
        {
            long l_id;
            return cDBQuery.Execute(conn, "delete from " + s_table + " where " + s_key + " = ?", long.TryParse(s_id, out l_id) ? (object)l_id : s_id);
        }

        /// <summary>True når en rad i tabellen har mobile_id (en melding fra mobilen er lest inn før).</summary>
        protected static bool MobileIdExists(cDBConn conn, string s_table, string s_mobile_id)
        {
            if (string.IsNullOrEmpty(s_mobile_id))
                return false;
            return cDBQuery.Text(conn, "select count(*) from " + s_table + " where mobile_id = ?", s_mobile_id) != "0";
        }

        #endregion
    }
}
