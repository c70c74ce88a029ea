/*
 * Wraps one row of the prorettighet table and runs the two list searches for it. The constructors
 * either append a blank row to the object's dataset or load an existing node through GetData, so
 * ProRettighetID has a row 0 to read. Both searches build a where clause, append it to the shared
 * SelectSQL query and fill the caller's dataset through the passed connection. A failed query is
 * shown to the user and its message is returned rather than thrown.
 */
using System;
using System.Collections;
using System.Data;


namespace WELDEBEX.Objektklasser
{
    public class ProRettighet : cGARDETOObject
    {
        public string ProRettighetID
        {
            get
            {
                // Reads the id from the first row only, so it needs a row to exist; a row just
                // added by the New path has no value in this column yet.
                return ds_object.Tables["prorettighet"].Rows[0]["prorettighet_id"].ToString();
            }
        }


        public override void GetData(string s_nodecode)
        {
            base.GetData(s_nodecode);
        }


        #region Create new or open by id

        public ProRettighet(JTDBConn.cDBConn conn, string s_cat_in, cNodeType jtnode)
            : base(conn, s_cat_in, jtnode)
        {
        }

        /// <remarks>
        /// Open existing or create New.
        /// </remarks>
        public ProRettighet(cNodeType jtnode, string sevent)
            : base(JTDBConn.cActiveConn.ActiveConn, jtnode.ObjectCategory, jtnode)
        {
            // Any event text beginning with "New" (both "New" and, say, "NewItem") adds an empty
            // row instead of loading, which keeps Rows[0] valid for ProRettighetID.
            if (sevent.StartsWith("New"))
            {
                DataRow dr = ds_object.Tables["prorettighet"].NewRow();
                ds_object.Tables["prorettighet"].Rows.Add(dr);
            }
            else
            {
                if (jtnode != null)
                    GetData(jtnode.NodeCode);
            }
        }

        #endregion



        #region Search methodes.

        /// <summary>
        /// Bruker masken for å søke.
        /// </summary>
        public static string SimpleSearch(JTDBConn.cDBConn connection, ref System.Data.DataSet resultSet, string value)
        {
            string msg = "OK";
            try
            {
                // An empty search value skips the query and returns "OK", leaving resultSet as it
                // was passed in.
                if (value.Length > 0)
                {
                    cUserQuery usr_qry = new cUserQuery(JTDBConn.cActiveConn.ActiveConn);
                    usr_qry.QryList = new System.Collections.ArrayList();
                    Hashtable htVirtualColumn = new Hashtable();
                    cDBSearch.AddOneTable(JTDBConn.cActiveConn.ActiveConn, ref usr_qry, "prorettighet", ref htVirtualColumn);

                    string s_where = "";
                    s_where = Objektklasser.ProRettighet.BuildSimpleSearchWhere(value, usr_qry, "PRORETTIGHET");

                    if (s_where.Length > 0)
                    {
                        string s_select = SelectSQL();
                        string s_sql = s_select + " where " + s_where;

                        msg = connection.GetDataSet(ref resultSet, "prorettighet", s_sql);
                        // A reply other than "OK" is raised so the catch below shows it to the
                        // user; msg still holds that reply and is what the method returns.
                        if (msg != "OK")
                            throw new JTDBConn.cDBException(msg);
                    }
                }
            }
            catch (JTDBConn.cDBException e)
            {
                JTUserMessage.cUserMessage.ShowMessage(e.JTMessage);
            }
            return msg;
        }


        /// <summary>
        /// Bruker masken for å søke.
        /// </summary>
        public static string AdvancedSearch(JTDBConn.cDBConn connection, ref System.Data.DataSet resultSet, ArrayList qry_List, string category)
        {
            string msg = "OK";
            try
            {
                // An empty query list, or a where clause that comes back empty, skips the query
                // and returns "OK" without touching resultSet.
                if (qry_List.Count > 0)
                {
                    string s_where = cObject.BuildAdvancedSearchWhere(qry_List, category, category);
                    if (s_where.Length > 0)
                    {
                        string s_select = string.Format("{0} where {1}", SelectSQL(), s_where);
                        
                        msg = connection.GetDataSet(ref resultSet, "prorettighet", s_select);
                        if (msg != "OK")
                            throw new JTDBConn.cDBException(msg);
                    }
                }
            }
            catch (JTDBConn.cDBException e)
            {
                JTUserMessage.cUserMessage.ShowMessage(e.JTMessage);
            }
            return msg;
        }

        private static string SelectSQL()
        {
            // The left join keeps rights that have no t276bruksrett row, with those columns null.
            // tilhorer depends on typeretthaver: 'E' gives komm-gnr/bnr from proground (komm 1234,
            // gnr 5, bnr 6 gives "1234-5/6"); any other value gives the ecorep name when ecorep_id
            // is set, and the rettighetshaver text when it is not. LangSuffix picks which
            // beskrivelse_ column fills bruksrettype.
            return @"select prorettighet.*,
                (select beskrivelse_" + NordeNia.cStartData.LangSuffix + @" from t275bruksrett_type where t275bruksrett_type.kode = prorettighet.bruksrett_type) bruksrettype,
				(select ecoorg.name from ecoorg where ecoorg.ecoorg_code = prorettighet.ecoorg_code) forvalter,
				case when prorettighet.tinglyst = 'J' then 'Ja' else 'Nei' end tinglystdsp,t276bruksrett.*,
				case when typeretthaver = 'E' then 'Grunneiendom' else 'Person/Organisasjon' end tilhorertype, 
				case when typeretthaver = 'E' then
				        (select proground.komm || '-' || proground.gnr || '/' || proground.bnr from proground where proground.proground_code = t276bruksrett.proground_code)
				    else 
				        case when ecorep_id is not null then
				            (select ecorep.name from ecorep where ecorep.ecorep_id = t276bruksrett.ecorep_id)
                        else
                            t276bruksrett.rettighetshaver
                        end
					end tilhorer from prorettighet 
				left join t276bruksrett on prorettighet.prorettighet_id = t276bruksrett.equip_objectid";
        }


        /// <summary>
        /// Bygger where sql-setningen for Masken.
        /// </summary>
        public static string BuildSimpleSearchWhere(string s_value, cUserQuery usr_qry, string s_searchcat)
        {
            string s_sql = cObject.BuildSimpleSearchWhere(s_value, usr_qry, s_searchcat);
            // Upper-cases the value and doubles its single quotes so it can sit inside the quoted
            // like patterns below; for example ab'c becomes AB''C.
            string s_escaped = s_value.ToUpperInvariant().Replace("'", "''");
            // Prefixes the base clause's columns with prorettighet. because the select also
            // exposes t276bruksrett columns. This has to run before the inserts: their upper(name)
            // and upper(beskrivelse_...) refer to other tables and would otherwise be prefixed
            // too.
            s_sql = s_sql.Replace("upper(", "upper(prorettighet.");
            s_sql = s_sql.Replace("TO_CHAR(", "TO_CHAR(prorettighet.");
            // Each extra OR is inserted before the clause's last character, so it lands ahead of
            // its final closing character. A match on the manager name or the right-type
            // description also finds the row. The clause must be non-empty, or the index would be
            // -1.
            s_sql = s_sql.Insert(s_sql.Length - 1, " OR ecoorg_code in (SELECT ecoorg_code from ecoorg where upper(name) like '%" + s_escaped + "%')");
            s_sql = s_sql.Insert(s_sql.Length - 1, " OR bruksrett_type in (SELECT kode from t275bruksrett_type where upper(beskrivelse_" + NordeNia.cStartData.LangSuffix + ") like '%" + s_escaped + "%')");
            return s_sql;
        }
        
        #endregion
    }
}
