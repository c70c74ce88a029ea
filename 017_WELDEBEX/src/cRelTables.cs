/*
 * Builds, fills and saves an object's relation and detail tables held in ADO.NET DataSets. Table
 * shapes always come from the database: a zero-row query gives an empty schema, which is cloned
 * into the caller's DataSet, and the same schema is read again to build positional insert, update
 * and delete commands just before each save. A save walks the DataSet tables that belong to one
 * database table. It fills parent keys, extra values and new objid values into the pending rows,
 * then hands each table to the connection. Most methods report failure by returning the
 * connection's message instead of "OK" rather than throwing, and a few delete or insert directly
 * in the database without a DataSet.
 */
using System;
using System.Collections;
using System.Data;
using JTDBConn;

namespace WELDEBEX
{
    /// <summary>
    /// Relasjonstabellene til objektene (ressurser, dokumenter, tilstander, jobbrelasjoner ...).
    /// For hver tabell finnes: _DataSet (legger en tom tabell med databasens kolonner i objektets
    /// datasett), Select_ (SQL-teksten callerne legger sin where-del til), Set_..Command (gjør
    /// klar insert-, update- og delete-kommandoen på forbindelsen) og Save_.._insert/update/delete
    /// (lagrer radene med den tilstanden fra alle tabeller i datasettet som hører til tabellen,
    /// f.eks. t135ressurser, t135ressurser_p og t135ressurser_r).
    /// Radene identifiseres med objid der tabellen har den kolonnen, ellers med første kolonne.
    /// </summary>
    public class cRelTables
    {
        /// <summary>
        /// Always non-null, because the setter turns null into an empty string;
        /// InsertNewRow_t136tekn_type relies on that when it tests Length.
        /// </summary>
        private string s_parentcategory = "";

        /// <summary>Kategorien til objektet tabellene hører til (brukes når nye detaljdata lages).</summary>
        public string ParentCategory
        {
            get { return s_parentcategory; }
            set { s_parentcategory = value ?? ""; }
        }

        /// <summary>
        /// Null when the parameterless constructor is used, and then every call goes through Conn
        /// to the active connection; InsertNewRow_t250dok_revisjon can replace it later.
        /// </summary>
        private cDBConn conn;

        public cRelTables()
        {
        }

        public cRelTables(cDBConn activeconn)
        {
            conn = activeconn;
        }

        /// <summary>Forbindelsen objektet ble laget med, ellers den aktive forbindelsen.</summary>
        private cDBConn Conn
        {
            // Resolved on each access, so an instance without its own connection follows whichever
            // connection is active at call time, not the one that was active when the instance was
            // created.
            get { return conn ?? cActiveConn.ActiveConn; }
        }

        #region Felles hjelpemetoder

        /// <summary>Tom tabell med kolonnene tabellen har i databasen.</summary>
        private DataTable Schema(string s_dbtable)
        {
            DataSet ds = new DataSet();
            // The condition 1 = 0 returns no rows, so only the columns and their types come back;
            // every command builder and AddTable takes column names and order from here.
            string s_ret = Conn.GetDataSet(ref ds, s_dbtable, "select * from " + s_dbtable + " where 1 = 0");
            // Failure throws instead of returning a string; the Save methods catch it and turn it
            // back into a message, while the _DataSet methods and InsertDetRows let it reach their
            // caller.
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            return ds.Tables[s_dbtable];
        }

        /// <summary>Legger tabellen s_name (med kolonnene til s_dbtable) i datasettet, om den ikke står der.</summary>
        private void AddTable(ref DataSet ds, string s_dbtable, string s_name)
        {
            // A null DataSet is replaced, and because ds is passed by ref the caller receives the
            // new one.
            if (ds == null)
                ds = new DataSet();
            // A null or empty s_name stores the table under its database name; a name such as
            // t135ressurser_p keeps several copies of one database table side by side.
            string s_tab = string.IsNullOrEmpty(s_name) ? s_dbtable : s_name;
            // An existing table is kept with all its rows, so calling a _DataSet method a second
            // time never resets data.
            if (ds.Tables.Contains(s_tab))
                return;
            // Clone copies only the structure, so the new table is empty; that is what lets the
            // column types be changed below, because ADO.NET refuses a type change once the table
            // holds rows.
            DataTable dt = Schema(s_dbtable).Clone();
            dt.TableName = s_tab;
            // objectid-kolonnene (og objid, objectid_a, objectid_b) får typen objectid har i
            // objektets hovedtabell (databasen gir NUMBER som decimal eller double), så
            // relasjonene til hovedtabellen kan lages
            if (ds.Tables.Count > 0 && ds.Tables[0].Columns.Contains("objectid"))
                foreach (DataColumn dc in dt.Columns)
                    if ((dc.ColumnName == "objectid" || dc.ColumnName.EndsWith("_objectid") || dc.ColumnName.StartsWith("objectid_") || dc.ColumnName == "objid") && (dc.DataType == typeof(decimal) || dc.DataType == typeof(double)))
                        dc.DataType = ds.Tables[0].Columns["objectid"].DataType;
            // Added only after the retyping. The first table in the DataSet is taken as the main
            // table whose objectid type is copied, so the main table must be added before any
            // relation table for the retyping to happen.
            ds.Tables.Add(dt);
        }

        /// <summary>Tabellene i datasettet som hører til s_dbtable: navnet selv eller navnet + "_...".</summary>
        private static ArrayList TablesFor(DataSet ds, string s_dbtable, string s_name)
        {
            ArrayList al = new ArrayList();
            // A null DataSet gives an empty list, so the Save methods then write nothing and
            // return OK.
            if (ds == null)
                return al;
            foreach (DataTable dt in ds.Tables)
            {
                // With an explicit name only that exact table is saved. With null, every table
                // whose name is the database name or starts with it plus an underscore is saved,
                // e.g. t135ressurser, t135ressurser_p and t135ressurser_k for t135ressurser.
                if (s_name != null)
                {
                    if (dt.TableName == s_name)
                        al.Add(dt);
                }
                else if (dt.TableName == s_dbtable || dt.TableName.StartsWith(s_dbtable + "_"))
                    al.Add(dt);
            }
            return al;
        }

        /// <summary>
        /// Maps a column's .NET type to the type names passed to NewParameter: DateTime gives date,
        /// the integer types int, decimal and floating types number, and byte arrays blob;
        /// everything else, including string and bool, goes as varchar2.
        /// </summary>
        private static string ParType(Type t)
        {
            if (t == typeof(DateTime))
                return "date";
            if (t == typeof(int) || t == typeof(short) || t == typeof(long))
                return "int";
            if (t == typeof(decimal) || t == typeof(double) || t == typeof(float))
                return "number";
            if (t == typeof(byte[]))
                return "blob";
            return "varchar2";
        }

        /// <summary>
        /// Key for both update and delete, and the only column in their where clause: objid when
        /// the table has it, otherwise the first column in database order.
        /// </summary>
        private static string KeyColumn(DataTable dt)
        {
            return dt.Columns.Contains("objid") ? "objid" : dt.Columns[0].ColumnName;
        }

        /// <summary>Lager insert-kommandoen for alle databasekolonnene i tabellen.</summary>
        private void SetInsertCommand(string s_dbtable)
        {
            // Read fresh on every call, so a column added in the database is picked up without
            // code changes.
            DataTable dt = Schema(s_dbtable);
            string s_cols = "", s_vals = "";
            // Both lists are built in the same column order. The ? placeholders are positional, so
            // the parameters added below must follow exactly this order.
            foreach (DataColumn dc in dt.Columns)
            {
                s_cols += (s_cols.Length > 0 ? ", " : "") + dc.ColumnName;
                s_vals += (s_vals.Length > 0 ? ", " : "") + "?";
            }
            Conn.NewInsertCommand("insert into " + s_dbtable + " (" + s_cols + ") values (" + s_vals + ")");
            // MaxLength is -1 for columns without a length limit, which becomes 0 here.
            foreach (DataColumn dc in dt.Columns)
                Conn.NewParameter("Insert", dc.ColumnName, ParType(dc.DataType), dc.MaxLength > 0 ? dc.MaxLength : 0);
        }

        /// <summary>Lager update-kommandoen: alle kolonner settes, raden finnes med nøkkelen.</summary>
        private void SetUpdateCommand(string s_dbtable)
        {
            DataTable dt = Schema(s_dbtable);
            string s_key = KeyColumn(dt);
            string s_set = "";
            // The key column is left out of the set list, so an update never changes the key value
            // itself.
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName != s_key)
                    s_set += (s_set.Length > 0 ? ", " : "") + dc.ColumnName + " = ?";
            }
            // For a table with columns objid, a and b this gives: update t set a = ?, b = ? where
            // objid = ?.
            Conn.NewUpdateCommand("update " + s_dbtable + " set " + s_set + " where " + s_key + " = ?");
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName != s_key)
                    Conn.NewParameter("Update", dc.ColumnName, ParType(dc.DataType), dc.MaxLength > 0 ? dc.MaxLength : 0);
            }
            // Added last because it fills the final ? in the where clause; it goes through
            // NewParameterOld, while the set columns use NewParameter.
            Conn.NewParameterOld("Update", s_key, ParType(dt.Columns[s_key].DataType), 0);
        }

        /// <summary>Lager delete-kommandoen: raden finnes med nøkkelen.</summary>
        private void SetDeleteCommand(string s_dbtable)
        {
            DataTable dt = Schema(s_dbtable);
            string s_key = KeyColumn(dt);
            Conn.NewDeleteCommand("delete from " + s_dbtable + " where " + s_key + " = ?");
            // Only the key is bound. Deleted DataRows keep just their original values in ADO.NET,
            // and the single parameter goes through NewParameterOld as in the update command.
            Conn.NewParameterOld("Delete", s_key, ParType(dt.Columns[s_key].DataType), 0);
        }

        /// <summary>
        /// Lagrer nye rader: foreldrekolonnen får s_parentvalue der den er tom, og en tom objid får
        /// neste objekt-id. Ekstra kolonneverdier (ht_values) settes der raden har kolonnen.
        /// </summary>
        private string SaveInsert(ref DataSet ds, string s_dbtable, string s_name, string s_parentcol, string s_parentvalue, Hashtable ht_values)
        {
            // Stays OK when no table has added rows, so an empty save counts as success.
            string s_ret = "OK";
            try
            {
                ArrayList al = TablesFor(ds, s_dbtable, s_name);
                foreach (DataTable dt in al)
                {
                    // Tables without new rows are skipped, so no insert command is built or sent
                    // for them.
                    if (dt.Select("", "", DataViewRowState.Added).Length == 0)
                        continue;
                    foreach (DataRow dr in dt.Select("", "", DataViewRowState.Added))
                    {
                        // Only an empty parent column is filled, so a row the caller already
                        // linked to another parent keeps that link; DBNull gives an empty string
                        // from ToString, which is how unset cells are detected.
                        if (s_parentcol != null && s_parentvalue != null && dt.Columns.Contains(s_parentcol)
                            && dr[s_parentcol].ToString().Length == 0)
                            dr[s_parentcol] = s_parentvalue;
                        // The same rule holds for the extra values: null values are skipped and
                        // only empty cells are filled, so anything already in the row wins over
                        // these defaults.
                        if (ht_values != null)
                        {
                            foreach (DictionaryEntry de in ht_values)
                            {
                                if (de.Value != null && dt.Columns.Contains(de.Key.ToString()) && dr[de.Key.ToString()].ToString().Length == 0)
                                    dr[de.Key.ToString()] = de.Value;
                            }
                        }
                        // A fresh id is drawn only for rows still lacking objid, one NextObjectId
                        // round trip per row. When objid itself is the parent column it was just
                        // filled from s_parentvalue and is left alone; if s_parentvalue was null,
                        // the row keeps an empty objid.
                        if (dt.Columns.Contains("objid") && dr["objid"].ToString().Length == 0 && s_parentcol != "objid")
                        {
                            int i_id = 0;
                            s_ret = Conn.NextObjectId(ref i_id);
                            if (s_ret != "OK")
                                throw new cDBException(s_ret);
                            dr["objid"] = i_id;
                        }
                    }
                    // Rebuilt from the database table for each DataSet table in the loop, so the
                    // command always matches s_dbtable's columns, whichever copy (e.g.
                    // t135ressurser_p) is being written.
                    SetInsertCommand(s_dbtable);
                    // Copied to a local because InsertIntoTable takes a ref argument and a foreach
                    // variable cannot be passed by ref.
                    DataTable dtref = dt;
                    s_ret = Conn.InsertIntoTable(ref dtref);
                    // The first failing table ends the loop: tables written before it stay
                    // written, and later tables are not attempted.
                    if (s_ret != "OK")
                        throw new cDBException(s_ret);
                }
            }
            catch (cDBException e)
            {
                // Database errors carry their text in JTMessage; any other exception, such as a
                // type mismatch while filling a cell, returns its Message.
                s_ret = e.JTMessage;
            }
            catch (Exception e)
            {
                s_ret = e.Message;
            }
            return s_ret;
        }

        private string SaveUpdate(ref DataSet ds, string s_dbtable, string s_name, Hashtable ht_values)
        {
            string s_ret = "OK";
            try
            {
                foreach (DataTable dt in TablesFor(ds, s_dbtable, s_name))
                {
                    // ModifiedCurrent picks only the changed rows, in their current version; added
                    // and deleted rows are left to SaveInsert and SaveDelete.
                    DataRow[] rows = dt.Select("", "", DataViewRowState.ModifiedCurrent);
                    if (rows.Length == 0)
                        continue;
                    // Unlike SaveInsert, these values overwrite whatever every modified row holds;
                    // e.g. Save_t161tilstander_verdi_update writes d_level into dato of each
                    // edited row.
                    if (ht_values != null)
                    {
                        foreach (DataRow dr in rows)
                        {
                            foreach (DictionaryEntry de in ht_values)
                            {
                                if (de.Value != null && dt.Columns.Contains(de.Key.ToString()))
                                    dr[de.Key.ToString()] = de.Value;
                            }
                        }
                    }
                    SetUpdateCommand(s_dbtable);
                    DataTable dtref = dt;
                    // As with inserts, the first failure stops the loop and earlier tables stay
                    // updated.
                    s_ret = Conn.UpdateTable(ref dtref);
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

        private string SaveDelete(ref DataSet ds, string s_dbtable, string s_name)
        {
            string s_ret = "OK";
            try
            {
                foreach (DataTable dt in TablesFor(ds, s_dbtable, s_name))
                {
                    // Only tables holding deleted rows build and send a delete command.
                    if (dt.Select("", "", DataViewRowState.Deleted).Length == 0)
                        continue;
                    SetDeleteCommand(s_dbtable);
                    DataTable dtref = dt;
                    s_ret = Conn.DeleteFromTable(ref dtref);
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

        /// <summary>
        /// Turns a flat key, value, key, value list into a Hashtable. A trailing key without a
        /// value is dropped, and a repeated key keeps its last value: Values("a", 1, "b") gives
        /// only a = 1.
        /// </summary>
        private static Hashtable Values(params object[] keyvalues)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i + 1 < keyvalues.Length; i += 2)
                ht[keyvalues[i]] = keyvalues[i + 1];
            return ht;
        }

        #endregion

        #region Datasett

        /// <summary>
        /// Each _DataSet method only names a database table for AddTable. s_name chooses the
        /// DataSet table name, and null or empty uses the database name; methods without s_name
        /// always use the database name.
        /// </summary>
        public void t135ressurser_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t135ressurser", s_name); }
        public void t09bestilling_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t09bestilling", s_name); }
        public void t114dok_utstyr_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t114dok_utstyr", s_name); }
        public void t121feiljob_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t121feiljob", s_name); }
        public void t132dok_jobb_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t132dok_jobb", s_name); }
        public void t136tekn_type_DataSet(ref DataSet ds) { AddTable(ref ds, "t136tekn_type", null); }
        public void t137uts_tekn_DataSet(ref DataSet ds) { AddTable(ref ds, "t137uts_tekn", null); }
        public void t156konteringselement_DataSet(ref DataSet ds) { AddTable(ref ds, "t156konteringselement", null); }
        public void t15erstatnings_del_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t15erstatnings_del", s_name); }
        public void t160tilstander_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t160tilstander", s_name); }
        public void t161tilstander_verdi_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t161tilstander_verdi", s_name); }
        public void t168rcm_jobb_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t168rcm_jobb", s_name); }
        public void t186ant_js_ressurser_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t186ant_js_ressurser", s_name); }
        public void t219person_timer_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t219person_timer", s_name); }
        public void t227person_kurs_DataSet(ref DataSet ds) { AddTable(ref ds, "t227person_kurs", null); }
        public void t231jobb_rel_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t231jobb_rel", s_name); }
        public void t238sja_jobb_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t238sja_jobb", s_name); }
        public void t246js_tilstander_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t246js_tilstander", s_name); }
        public void t247varsel_DataSet(ref DataSet ds) { AddTable(ref ds, "t247varsel", null); }
        public void t252person_konto_DataSet(ref DataSet ds) { AddTable(ref ds, "t252person_konto", null); }
        public void t260vedlkonsepter_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t260vedlkonsepter", s_name); }
        public void t264kvittskjema_DataSet(ref DataSet ds) { AddTable(ref ds, "t264kvittskjema", null); }
        public void t270jobb_det_DataSet(ref DataSet ds) { AddTable(ref ds, "t270jobb_det", null); }
        public void t275aos_endringsbehov_DataSet(ref DataSet ds) { AddTable(ref ds, "t275aos_endringsbehov", null); }
        public void t276bruksrett_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t276bruksrett", s_name); }
        public void t282bruksrett_relDataSet(ref DataSet ds) { AddTable(ref ds, "t282bruksrett_rel", null); }
        public void t73rel_jobbspes_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t73rel_jobbspes", s_name); }
        public void t85budsjett_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "t85budsjett", s_name); }
        public void rel_rcm_objekt_DataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "rel_rcm_objekt", s_name); }
        /// <summary>
        /// Two overloads for objekt_rel; the one without a name behaves like passing null.
        /// </summary>
        public void ObjRelDataSet(ref DataSet ds) { AddTable(ref ds, "objekt_rel", null); }
        public void ObjRelDataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "objekt_rel", s_name); }
        public void ObjrelasjonerDataSet(ref DataSet ds, string s_name) { AddTable(ref ds, "objrelasjoner", s_name); }

        #endregion

        #region Select

        /// <summary>
        /// Explicit column lists. Select_t09bestilling and Select_t160tilstander are built from
        /// them, and GetConditions appends its where clause to Select_t160tilstander, so a column
        /// has to be listed here to be loaded that way.
        /// </summary>
        public static string Fields_t09bestilling { get { return "objid, rel_objectid, bestilling, lev_k, beskrivelse, antall, enhet, pris, bestilt_dato, levert_dato, status"; } }
        public static string Fields_t142mottak { get { return "objid, objectid, mottak_dato, mottatt_av, antall, merknad"; } }
        public static string Fields_t160tilstander { get { return "objectid, objid, paramnr, beskrivelse, enhet, min_verdi, max_verdi, sortering, nedre_verdi, ovre_verdi, siste_verdi, siste_dato"; } }
        public static string Select_t09bestilling { get { return "select " + Fields_t09bestilling + " from t09bestilling"; } }
        public static string Select_t160tilstander { get { return "select " + Fields_t160tilstander + " from t160tilstander"; } }

        /// <summary>
        /// These texts end where a caller can append its own where clause.
        /// </summary>
        public string Select_objekt_rel { get { return "select * from objekt_rel"; } }
        public string Select_objrelasjoner { get { return "select * from objrelasjoner"; } }
        public string Select_rel_rcm_objekt { get { return "select * from rel_rcm_objekt"; } }
        public string Select_t114dok_utstyr { get { return "select * from t114dok_utstyr"; } }
        public string Select_t121feiljob { get { return "select * from t121feiljob"; } }
        public string Select_t132dok_jobb { get { return "select * from t132dok_jobb"; } }
        public string Select_t136tekn_type { get { return "select * from t136tekn_type"; } }
        public string Select_t137uts_tekn { get { return "select * from t137uts_tekn"; } }
        public string Select_t156konteringselement { get { return "select * from t156konteringselement"; } }
        public string Select_t15erstatnings_del { get { return "select * from t15erstatnings_del"; } }
        /// <summary>
        /// Adds paramnr, beskrivelse and enhet from the condition each value belongs to, matched on
        /// tilst_objectid.
        /// </summary>
        public string Select_t161tilstander_verdi_equip { get { return "select tv.*, t.paramnr, t.beskrivelse, t.enhet from t161tilstander_verdi tv inner join t160tilstander t on t.objectid = tv.tilst_objectid"; } }
        /// <summary>
        /// Already has a where clause, so anything appended must start with and.
        /// </summary>
        public string Select_t168rcm_jobb_analysis { get { return "select r.* from t168rcm_jobb r where r.analyse_id is not null"; } }
        /// <summary>
        /// The where clause starts with 1 = 1, so s_where can be empty or one or more conditions
        /// that each begin with " and "; s_where is pasted in as SQL text.
        /// </summary>
        public string Select_t168rcm_jobb_job(string s_where) { return "select r.*, j.navn from t168rcm_jobb r inner join t24jobb_historikk j on j.objectid = r.objectid where 1 = 1" + s_where; }
        public string Select_t186ant_js_ressurser { get { return "select * from t186ant_js_ressurser"; } }
        public string Select_t219person_timer { get { return "select * from t219person_timer"; } }
        public string Select_t227person_kurs { get { return "select * from t227person_kurs"; } }
        public string Select_t231jobb_rel { get { return "select * from t231jobb_rel"; } }
        public string Select_t238sja_jobb { get { return "select * from t238sja_jobb"; } }
        public string Select_t246js_tilstander_equip { get { return "select tv.*, t.paramnr, t.beskrivelse, t.enhet from t246js_tilstander tv inner join t160tilstander t on t.objectid = tv.tilst_objectid"; } }
        public string Select_t247varsel { get { return "select * from t247varsel"; } }
        public string Select_t252person_konto { get { return "select * from t252person_konto"; } }
        public string Select_t260vedlkonsepter { get { return "select * from t260vedlkonsepter"; } }
        public string Select_t264kvittskjema { get { return "select * from t264kvittskjema"; } }
        public string Select_t270jobb_det { get { return "select * from t270jobb_det"; } }
        public string Select_t275aos_endringsbehov { get { return "select * from t275aos_endringsbehov"; } }
        public string Select_t276bruksrett { get { return "select * from t276bruksrett"; } }
        public string Select_t282bruksrett_rel { get { return "select * from t282bruksrett_rel"; } }
        public string Select_t73rel_jobbspes { get { return "select * from t73rel_jobbspes"; } }

        #endregion

        #region Kommandoer

        /// <summary>
        /// The Save methods build their commands themselves; these wrappers expose the same
        /// builders for a single database table, each read from the current database columns.
        /// </summary>
        public void SetObjrelasjoner_InsertCommand() { SetInsertCommand("objrelasjoner"); }
        public void Set_rel_rcm_objekt_DeleteCommand() { SetDeleteCommand("rel_rcm_objekt"); }
        public void Set_t114dok_utstyr_DeleteCommand() { SetDeleteCommand("t114dok_utstyr"); }
        public void Set_t114dok_utstyr_InsertCommand() { SetInsertCommand("t114dok_utstyr"); }
        public void Set_t114dok_utstyr_UpdateCommand() { SetUpdateCommand("t114dok_utstyr"); }
        public void Set_t137uts_tekn_DeleteCommand() { SetDeleteCommand("t137uts_tekn"); }
        public void Set_t137uts_tekn_InsertCommand() { SetInsertCommand("t137uts_tekn"); }
        public void Set_t137uts_tekn_UpdateCommand() { SetUpdateCommand("t137uts_tekn"); }
        public void Set_t15erstatnings_del_DeleteCommand() { SetDeleteCommand("t15erstatnings_del"); }
        public void Set_t15erstatnings_del_UpdateCommand() { SetUpdateCommand("t15erstatnings_del"); }
        public void Set_t247varsel_DeleteCommand() { SetDeleteCommand("t247varsel"); }
        public void Set_t247varsel_InsertCommand() { SetInsertCommand("t247varsel"); }
        public void Set_t247varsel_UpdateCommand() { SetUpdateCommand("t247varsel"); }
        public void Set_t260vedlkonsepter_DeleteCommand() { SetDeleteCommand("t260vedlkonsepter"); }
        public void Set_t260vedlkonsepter_UpdateCommand() { SetUpdateCommand("t260vedlkonsepter"); }
        public void Set_t270jobb_det_DeleteCommand() { SetDeleteCommand("t270jobb_det"); }
        public void Set_t270jobb_det_InsertCommand() { SetInsertCommand("t270jobb_det"); }
        public void Set_t270jobb_det_UpdateCommand() { SetUpdateCommand("t270jobb_det"); }
        public void Set_t85budsjett_DeleteCommand() { SetDeleteCommand("t85budsjett"); }
        public void Set_t85budsjett_InsertCommand() { SetInsertCommand("t85budsjett"); }
        public void Set_t85budsjett_UpdateCommand() { SetUpdateCommand("t85budsjett"); }

        #endregion

        #region Lagring

        /// <summary>
        /// objectid is filled from s_objectid, and kategori, status_k, nivaa_dato and ferdig_dato
        /// are set only where empty; a null d_ferdig is skipped. No s_name is passed, so every
        /// t135ressurser table loaded by GetResources is saved.
        /// </summary>
        public string Save_t135ressurser_insert(ref DataSet ds, string s_kat, string s_status_k, string s_objectid, DateTime d_level, object d_ferdig)
        { return SaveInsert(ref ds, "t135ressurser", null, "objectid", s_objectid, Values("kategori", s_kat, "status_k", s_status_k, "nivaa_dato", d_level, "ferdig_dato", d_ferdig)); }
        /// <summary>
        /// On update only status_k and ferdig_dato are written, overwriting them on every modified
        /// row in all t135ressurser tables; a null d_ferdig leaves ferdig_dato as it is.
        /// </summary>
        public string Save_t135ressurser_update(ref DataSet ds, string s_kat, string s_status_k, string s_objectid, DateTime d_level, object d_ferdig)
        { return SaveUpdate(ref ds, "t135ressurser", null, Values("status_k", s_status_k, "ferdig_dato", d_ferdig)); }
        public string Save_t135ressurser_delete(ref DataSet ds) { return SaveDelete(ref ds, "t135ressurser", null); }

        /// <summary>
        /// With s_name set, only that exact DataSet table is saved, not other copies of
        /// t132dok_jobb.
        /// </summary>
        public string Save_t132dok_jobb_insert(ref DataSet ds, string s_name, string s_objectid) { return SaveInsert(ref ds, "t132dok_jobb", s_name, "objectid", s_objectid, null); }
        public string Save_t132dok_jobb_update(ref DataSet ds, string s_name) { return SaveUpdate(ref ds, "t132dok_jobb", s_name, null); }
        public string Save_t132dok_jobb_delete(ref DataSet ds, string s_name) { return SaveDelete(ref ds, "t132dok_jobb", s_name); }

        /// <summary>
        /// New values get the job id in job_objectid and d_level in dato, each only where empty.
        /// </summary>
        public string Save_t161tilstander_verdi_insert(ref DataSet ds, string s_objectid, DateTime d_level)
        { return SaveInsert(ref ds, "t161tilstander_verdi", null, "job_objectid", s_objectid, Values("dato", d_level)); }
        public string Save_t161tilstander_verdi_update(ref DataSet ds, DateTime d_level) { return SaveUpdate(ref ds, "t161tilstander_verdi", null, Values("dato", d_level)); }
        public string Save_t161tilstander_verdi_delete(ref DataSet ds) { return SaveDelete(ref ds, "t161tilstander_verdi", null); }

        /// <summary>
        /// person_k, kategori, type and dato fill only empty cells, so a row that already names its
        /// own person keeps it.
        /// </summary>
        public string Save_t219person_timer_insert(ref DataSet ds, string s_objectid, string s_person, string s_kategori, string s_type, DateTime d_date)
        { return SaveInsert(ref ds, "t219person_timer", null, "objectid", s_objectid, Values("person_k", s_person, "kategori", s_kategori, "type", s_type, "dato", d_date)); }
        public string Save_t219person_timer_update(ref DataSet ds) { return SaveUpdate(ref ds, "t219person_timer", null, null); }
        public string Save_t219person_timer_delete(ref DataSet ds) { return SaveDelete(ref ds, "t219person_timer", null); }

        public string Save_t260vedlkonsepter_insert(ref DataSet ds, string s_name, string s_objectid) { return SaveInsert(ref ds, "t260vedlkonsepter", s_name, "objectid", s_objectid, null); }

        /// <summary>b_upddef: feilmeldingene som kobles til jobben får jobbens id (j_objectid).</summary>
        public string Save_t121feiljob_insert(ref DataSet ds, bool b_upddef, string s_objectid, string s_defect)
        { return SaveInsert(ref ds, "t121feiljob", null, b_upddef ? "j_objectid" : "f_objectid", b_upddef ? s_objectid : s_defect, Values("f_objectid", s_defect)); }
        public string Save_t121feiljob_delete(ref DataSet ds, bool b_upddef) { return SaveDelete(ref ds, "t121feiljob", null); }

        /// <summary>
        /// Only a_objectid is filled from the parent; the other columns are saved as the row holds
        /// them.
        /// </summary>
        public string Save_t231jobb_rel_insert(ref DataSet ds, string s_objectid) { return SaveInsert(ref ds, "t231jobb_rel", null, "a_objectid", s_objectid, null); }
        public string Save_t231jobb_rel_update(ref DataSet ds) { return SaveUpdate(ref ds, "t231jobb_rel", null, null); }
        public string Save_t231jobb_rel_delete(ref DataSet ds) { return SaveDelete(ref ds, "t231jobb_rel", null); }

        public string Save_t238sja_jobb_insert(ref DataSet ds, string s_objectid) { return SaveInsert(ref ds, "t238sja_jobb", null, "objectid", s_objectid, null); }
        public string Save_t238sja_jobb_update(ref DataSet ds) { return SaveUpdate(ref ds, "t238sja_jobb", null, null); }
        public string Save_t238sja_jobb_delete(ref DataSet ds) { return SaveDelete(ref ds, "t238sja_jobb", null); }

        public string Save_t264kvittskjema_delete(ref DataSet ds) { return SaveDelete(ref ds, "t264kvittskjema", null); }

        /// <summary>
        /// New technical types get s_category in kategori where it is empty.
        /// </summary>
        public string Save_t136tekn_type_insert(ref DataSet ds, string s_category) { return SaveInsert(ref ds, "t136tekn_type", null, "kategori", s_category, null); }
        public string Save_t136tekn_type_update(ref DataSet ds) { return SaveUpdate(ref ds, "t136tekn_type", null, null); }
        public string Save_t136tekn_type_delete(ref DataSet ds) { return SaveDelete(ref ds, "t136tekn_type", null); }

        /// <summary>
        /// No parent and no extra values, so only missing objid values are generated.
        /// </summary>
        public string Save_t252person_konto_insert(ref DataSet ds) { return SaveInsert(ref ds, "t252person_konto", null, null, null, null); }
        public string Save_t252person_konto_update(ref DataSet ds) { return SaveUpdate(ref ds, "t252person_konto", null, null); }
        public string Save_t252person_konto_delete(ref DataSet ds) { return SaveDelete(ref ds, "t252person_konto", null); }

        /// <summary>
        /// objid is the parent column here, so new conditions get s_objid as objid instead of a
        /// generated id.
        /// </summary>
        public string Save_t160tilstander_insert(ref DataSet ds, string s_objid) { return SaveInsert(ref ds, "t160tilstander", null, "objid", s_objid, null); }
        public string Save_t160tilstander_update(ref DataSet ds) { return SaveUpdate(ref ds, "t160tilstander", null, null); }
        /// <summary>
        /// With b_values, the values of each deleted condition are first removed from
        /// t161tilstander_verdi, and a failure there returns at once, before any condition is
        /// deleted. Only the DataSet table named exactly t160tilstander is scanned for that step,
        /// while SaveDelete afterwards covers every t160tilstander table.
        /// </summary>
        public string Save_t160tilstander_delete(ref DataSet ds, bool b_values)
        {
            string s_ret = "OK";
            // Verdiene til tilstandene som slettes går først, så tilstandene selv.
            if (b_values && ds != null && ds.Tables.Contains("t160tilstander"))
            {
                foreach (DataRow dr in ds.Tables["t160tilstander"].Select("", "", DataViewRowState.Deleted))
                {
                    // Rebuilt for every deleted row, because each row binds its own objectid
                    // value.
                    Conn.NewDeleteCommand("delete from t161tilstander_verdi where tilst_objectid = ?");
                    // Deleted rows only expose their original version, so the current version
                    // cannot be read here.
                    Conn.NewParameterValue("Delete", "tilst_objectid", "int", 0, dr["objectid", DataRowVersion.Original]);
                    int i_rows = 0;
                    s_ret = Conn.ExecuteDeleteSQL(ref i_rows);
                    if (s_ret != "OK")
                        return s_ret;
                }
            }
            // Reached only when every value deletion succeeded.
            return SaveDelete(ref ds, "t160tilstander", null);
        }

        public string Save_objrelasjoner_delete(ref DataSet ds, string s_name) { return SaveDelete(ref ds, "objrelasjoner", s_name); }

        /// <summary>
        /// objid comes from s_objid and rel_objid from s_rel_objid, each only where empty; with
        /// objid as the parent column, no id is generated.
        /// </summary>
        public string Save_t282bruksrett_rel_insert(ref DataSet ds, string s_name, string s_objid, string s_rel_objid)
        { return SaveInsert(ref ds, "t282bruksrett_rel", s_name, "objid", s_objid, Values("rel_objid", s_rel_objid)); }
        public string Save_t282bruksrett_rel_delete(ref DataSet ds, string s_name) { return SaveDelete(ref ds, "t282bruksrett_rel", s_name); }

        /// <summary>
        /// Only the s_name table is saved, and the equipment id fills equip_objectid.
        /// </summary>
        public string Save_t276bruksrett_insert(ref DataSet ds, string s_name, string s_objectid) { return SaveInsert(ref ds, "t276bruksrett", s_name, "equip_objectid", s_objectid, null); }
        public string Save_t276bruksrett_update(ref DataSet ds, string s_name) { return SaveUpdate(ref ds, "t276bruksrett", s_name, null); }
        public string Save_t276bruksrett_delete(ref DataSet ds, string s_name) { return SaveDelete(ref ds, "t276bruksrett", s_name); }

        public string Save_t15erstatnings_del_insert(ref DataSet ds, string s_objid, string s_resdel)
        { return SaveInsert(ref ds, "t15erstatnings_del", null, "objid", s_objid, Values("resdel_k", s_resdel)); }

        public string Save_t247varsel_insert(ref DataSet ds) { return SaveInsert(ref ds, "t247varsel", null, null, null, null); }

        /// <summary>
        /// analyse_id and objid are filled where empty; objid is the parent column, so no id is
        /// generated.
        /// </summary>
        public string Save_rel_rcm_objekt_insert(ref DataSet ds, string s_analyse_id, string s_objid)
        { return SaveInsert(ref ds, "rel_rcm_objekt", null, "objid", s_objid, Values("analyse_id", s_analyse_id)); }

        /// <summary>
        /// analyse_id and rcm_id fill only empty cells, so rows made by InsertNewRow_t168rcm_jobb
        /// keep the values taken from the node.
        /// </summary>
        public string Save_t168rcm_jobb_insert(ref DataSet ds, string s_analyse_id, string s_rcm_id, string s_objectid)
        { return SaveInsert(ref ds, "t168rcm_jobb", null, "objectid", s_objectid, Values("analyse_id", s_analyse_id, "rcm_id", s_rcm_id)); }
        public string Save_t168rcm_jobb_delete(ref DataSet ds, bool b_all) { return SaveDelete(ref ds, "t168rcm_jobb", null); }

        /// <summary>
        /// objectid_a holds the parent id.
        /// </summary>
        public string Save_t73rel_jobbspes_insert(ref DataSet ds, string s_objectid) { return SaveInsert(ref ds, "t73rel_jobbspes", null, "objectid_a", s_objectid, null); }
        public string Save_t73rel_jobbspes_update(ref DataSet ds) { return SaveUpdate(ref ds, "t73rel_jobbspes", null, null); }
        public string Save_t73rel_jobbspes_delete(ref DataSet ds) { return SaveDelete(ref ds, "t73rel_jobbspes", null); }

        public string Save_t246js_tilstander_insert(ref DataSet ds, string s_objectid) { return SaveInsert(ref ds, "t246js_tilstander", null, "js_objectid", s_objectid, null); }
        public string Save_t246js_tilstander_update(ref DataSet ds) { return SaveUpdate(ref ds, "t246js_tilstander", null, null); }
        public string Save_t246js_tilstander_delete(ref DataSet ds) { return SaveDelete(ref ds, "t246js_tilstander", null); }

        /// <summary>
        /// objectid1 holds the parent, the same column InsertNewRow_objekt_rel fills from
        /// s_objectid1.
        /// </summary>
        public string Save_objekt_rel_insert(ref DataSet ds, string s_name, string s_objectid) { return SaveInsert(ref ds, "objekt_rel", s_name, "objectid1", s_objectid, null); }
        public string Save_objekt_rel_delete(ref DataSet ds, string s_name) { return SaveDelete(ref ds, "objekt_rel", s_name); }

        public string Save_t186ant_js_ressurser_insert(ref DataSet ds, string s_objectid) { return SaveInsert(ref ds, "t186ant_js_ressurser", null, "objectid", s_objectid, null); }
        public string Save_t186ant_js_ressurser_update(ref DataSet ds) { return SaveUpdate(ref ds, "t186ant_js_ressurser", null, null); }
        public string Save_t186ant_js_ressurser_delete(ref DataSet ds) { return SaveDelete(ref ds, "t186ant_js_ressurser", null); }

        public string Save_t275aos_endringsbehov_insert(ref DataSet ds) { return SaveInsert(ref ds, "t275aos_endringsbehov", null, null, null, null); }
        public string Save_t275aos_endringsbehov_update(ref DataSet ds) { return SaveUpdate(ref ds, "t275aos_endringsbehov", null, null); }
        public string Save_t275aos_endringsbehov_delete(ref DataSet ds) { return SaveDelete(ref ds, "t275aos_endringsbehov", null); }

        #endregion

        #region Andre operasjoner

        /// <summary>Ny relasjonsrad (reltype) mellom s_objectid1 og s_objectid2 i tabellen s_name.</summary>
        public void InsertNewRow_objekt_rel(ref DataSet ds, string s_objectid2, string s_objectid1, string s_reltype, string s_relevent, string s_relcat, string s_name)
        {
            // The row goes into the DataSet table named s_name, which AddTable creates with
            // objekt_rel's columns if missing. The parameter order puts objectid2 before
            // objectid1.
            AddTable(ref ds, "objekt_rel", s_name);
            DataTable dt = ds.Tables[s_name];
            DataRow dr = dt.NewRow();
            // Null arguments are skipped by SetIfColumn and those cells stay DBNull; an empty
            // objectid1 is filled later by Save_objekt_rel_insert.
            SetIfColumn(dr, "objectid1", s_objectid1);
            SetIfColumn(dr, "objectid2", s_objectid2);
            SetIfColumn(dr, "reltype", s_reltype);
            SetIfColumn(dr, "relevent", s_relevent);
            SetIfColumn(dr, "kategori", s_relcat);
            // The row is only added to the DataSet; nothing reaches the database until the
            // matching Save_ method runs.
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Ny kobling i t168rcm_jobb til analysen noden viser: analyse_id og vedltilt_id fra
        /// nodens rad (rcm_vedltilt) eller fra koden "analyse_id-vedltilt_id". s_objectid og
        /// s_rcm_id settes når de er gitt; ellers fylles de når jobbspesifikasjonen lagres.
        /// </summary>
        public string InsertNewRow_t168rcm_jobb(ref DataSet ds, cNodeType node, string s_objectid, string s_rcm_id)
        {
            try
            {
                // Defaults: the whole node code is the analysis id, and there is no vedltilt_id.
                string s_analyse_id = node.NodeCode;
                string s_vedltilt_id = null;
                // The node's own row wins when it has both columns.
                if (node.NodeRow != null && node.NodeRow.Table.Columns.Contains("analyse_id") && node.NodeRow.Table.Columns.Contains("vedltilt_id"))
                {
                    s_analyse_id = node.NodeRow["analyse_id"].ToString();
                    s_vedltilt_id = node.NodeRow["vedltilt_id"].ToString();
                }
                else if (node.NodeCode.IndexOf('-') > 0)
                {
                    // Splits at the first dash: code 12-3 gives analyse_id 12 and vedltilt_id 3. A
                    // code starting with a dash is not split, because the index has to be above 0.
                    s_analyse_id = node.NodeCode.Substring(0, node.NodeCode.IndexOf('-'));
                    s_vedltilt_id = node.NodeCode.Substring(node.NodeCode.IndexOf('-') + 1);
                }
                // Always the table named t168rcm_jobb, the name Save_t168rcm_jobb_insert writes.
                AddTable(ref ds, "t168rcm_jobb", null);
                DataRow dr = ds.Tables["t168rcm_jobb"].NewRow();
                SetIfColumn(dr, "analyse_id", s_analyse_id);
                // Empty ids become null, so SetIfColumn leaves those cells DBNull and the save can
                // still fill objectid and rcm_id.
                SetIfColumn(dr, "vedltilt_id", string.IsNullOrEmpty(s_vedltilt_id) ? null : s_vedltilt_id);
                SetIfColumn(dr, "objectid", string.IsNullOrEmpty(s_objectid) ? null : s_objectid);
                SetIfColumn(dr, "rcm_id", string.IsNullOrEmpty(s_rcm_id) ? null : s_rcm_id);
                ds.Tables["t168rcm_jobb"].Rows.Add(dr);
                return "OK";
            }
            catch (Exception e)
            {
                return e is cDBException ? ((cDBException)e).JTMessage : e.Message;
            }
        }

        /// <summary>
        /// Ny revisjon av dokumentet s_dokobjectid i t250dok_revisjon: revisjonsnummeret, filnavnet
        /// til den forrige revisjonen og id-en til den lagrede filen (doc_id).
        /// </summary>
        public string InsertNewRow_t250dok_revisjon(cDBConn activeconn, ref DataSet ds, string s_dokobjectid, string s_filename, string s_rev, string s_docid)
        {
            try
            {
                // A given connection replaces the instance's stored connection for this call and
                // for all later calls on the instance.
                if (activeconn != null)
                    conn = activeconn;
                AddTable(ref ds, "t250dok_revisjon", null);
                DataRow dr = ds.Tables["t250dok_revisjon"].NewRow();
                SetIfColumn(dr, "dok_objectid", s_dokobjectid);
                SetIfColumn(dr, "dok_filnavn", s_filename);
                SetIfColumn(dr, "rev", s_rev);
                SetIfColumn(dr, "doc_id", s_docid);
                SetIfColumn(dr, "reg_av", NordeNia.cStartData.JTUser);
                // Local time of the machine running the code.
                SetIfColumn(dr, "reg_dato", DateTime.Now);
                ds.Tables["t250dok_revisjon"].Rows.Add(dr);
                return "OK";
            }
            catch (Exception e)
            {
                return e is cDBException ? ((cDBException)e).JTMessage : e.Message;
            }
        }

        /// <summary>Ny rad i t136tekn_type med verdiene fra raden som er valgt i masterlisten.</summary>
        public string InsertNewRow_t136tekn_type(ref DataSet ds, DataRowView currentMaster)
        {
            try
            {
                AddTable(ref ds, "t136tekn_type", null);
                DataTable dt = ds.Tables["t136tekn_type"];
                DataRow dr = dt.NewRow();
                if (currentMaster != null)
                {
                    // Copies every column both tables share from the selected row. objid is
                    // skipped, so the copy's objid stays empty and gets a new id when it is saved.
                    foreach (DataColumn dc in currentMaster.Row.Table.Columns)
                    {
                        if (dt.Columns.Contains(dc.ColumnName) && dc.ColumnName != "objid")
                            dr[dc.ColumnName] = currentMaster[dc.ColumnName];
                    }
                }
                // A non-empty ParentCategory overrides the copied kategori; when it is empty, the
                // copied value stays.
                SetIfColumn(dr, "kategori", s_parentcategory.Length > 0 ? s_parentcategory : null);
                dt.Rows.Add(dr);
                return "OK";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// A null value skips the cell and a missing column is ignored, so the same calls work on
        /// tables that lack some columns; DBNull.Value is not null and would be written.
        /// </summary>
        private static void SetIfColumn(DataRow dr, string s_col, object value)
        {
            if (value != null && dr.Table.Columns.Contains(s_col))
                dr[s_col] = value;
        }

        /// <summary>
        /// Tekniske data for egenskapstypen: én rad i t137uts_tekn for hver tekniske type
        /// (t136tekn_type) som hører til typen, for objektet i_objid.
        /// </summary>
        public void InsertNewDetData(ref DataSet ds, string s_proptype, int i_objid)
        {
            // The id is passed on as text, and ADO.NET converts it to the objid column's type when
            // the cell is set.
            InsertDetRows(ref ds, "t137uts_tekn", s_proptype, i_objid.ToString());
        }

        /// <summary>Som InsertNewDetData, for jobbspesifikasjonens detaljer (t270jobb_det).</summary>
        public void InsertNewJobDetData(ref DataSet ds, string s_proptype, string s_objid)
        {
            InsertDetRows(ref ds, "t270jobb_det", s_proptype, s_objid);
        }

        private void InsertDetRows(ref DataSet ds, string s_table, string s_proptype, string s_objid)
        {
            DataSet ds_types = new DataSet();
            // Loads the technical types of the property type, ordered by tek_nr, so new rows are
            // appended in that order.
            Conn.NewSelectCommand("select * from t136tekn_type where utstyr_k = ? order by tek_nr");
            Conn.NewParameterValue("Select", "utstyr_k", "varchar2", 50, s_proptype);
            string s_ret = Conn.GetDataSetForSelectCommand(ref ds_types, "t136tekn_type");
            // Unlike most methods here, a failure throws to the caller instead of returning a
            // message.
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            AddTable(ref ds, s_table, null);
            DataTable dt = ds.Tables[s_table];
            foreach (DataRow dr_type in ds_types.Tables["t136tekn_type"].Rows)
            {
                // Types already present in the target table are skipped, so calling this again
                // adds only the missing ones. The value is quoted with single quotes doubled (A'1
                // becomes 'A''1'). Select without a row state ignores deleted rows, so a deleted
                // row does not block a new one.
                if (dt.Select("tek_nr = '" + dr_type["tek_nr"].ToString().Replace("'", "''") + "'").Length > 0)
                    continue;
                DataRow dr = dt.NewRow();
                SetIfColumn(dr, "objid", s_objid);
                SetIfColumn(dr, "tek_nr", dr_type["tek_nr"]);
                SetIfColumn(dr, "utstyr_k", s_proptype);
                dt.Rows.Add(dr);
            }
        }

        /// <summary>Legger inn tabellen for sikker jobbanalyse (t238sja_jobb) om den mangler.</summary>
        public void AddSJA(ref DataSet ds)
        {
            // The DataSet table name is fixed to the database name, which is the name the
            // Save_t238sja_jobb methods look for.
            t238sja_jobb_DataSet(ref ds, "t238sja_jobb");
        }

        public string DeleteOneRow_Objrelasjoner(string s_objid, string s_rel_objid)
        {
            // Runs against the database at once; the DataSet is not touched.
            return DeleteRelRow("objrelasjoner", s_objid, s_rel_objid);
        }

        public string DeleteOneRow_t282bruksrett_rel(string s_objid, string s_rel_objid)
        {
            return DeleteRelRow("t282bruksrett_rel", s_objid, s_rel_objid);
        }

        /// <summary>Tar dokumentet s_docid (objectid) bort fra utstyret s_objid (t114dok_utstyr).</summary>
        public string DeleteOneRow_t114(string s_docid, string s_objid)
        {
            // The document is given by objectid, while t114dok_utstyr links by dok_ref, so the
            // subquery maps one to the other. long.Parse throws on a non-numeric s_docid before
            // any SQL runs, and the exception is not caught here.
            return cDBQuery.Execute(Conn, "delete from t114dok_utstyr where objid = ? and dok_ref in (select dok_ref from t110dok_dokument where objectid = ?)",
                s_objid, long.Parse(s_docid));
        }

        /// <summary>Tar dokumentet s_docid (objectid) bort fra arbeidsordren s_jobid (t132dok_jobb), som DeleteOneRow_t114 for utstyr.</summary>
        public string DeleteOneRow_t132(string s_docid, string s_jobid)
        {
            // Same shape for jobs, except that both ids are parsed as numbers here.
            return cDBQuery.Execute(Conn, "delete from t132dok_jobb where objectid = ? and dok_ref in (select dok_ref from t110dok_dokument where objectid = ?)",
                long.Parse(s_jobid), long.Parse(s_docid));
        }

        /// <summary>Tar koblingen mellom objektet s_objectid1 og dokumentet s_objectid2 bort (objekt_rel).</summary>
        public string DeleteOneRow_ObjRel(string s_objectid1, string s_objectid2)
        {
            return cDBQuery.Execute(Conn, "delete from objekt_rel where objectid1 = ? and objectid2 = ?", long.Parse(s_objectid1), long.Parse(s_objectid2));
        }

        /// <summary>
        /// Both ids are bound as varchar2 of at most 50 characters, and a row must match objid and
        /// rel_objid together.
        /// </summary>
        private string DeleteRelRow(string s_table, string s_objid, string s_rel_objid)
        {
            Conn.NewDeleteCommand("delete from " + s_table + " where objid = ? and rel_objid = ?");
            Conn.NewParameterValue("Delete", "objid", "varchar2", 50, s_objid);
            Conn.NewParameterValue("Delete", "rel_objid", "varchar2", 50, s_rel_objid);
            int i_rows = 0;
            return Conn.ExecuteDeleteSQL(ref i_rows);
        }

        public string GetBudget(ref DataSet ds, string s_name, string s_objid)
        {
            // Convert.ToInt64 turns the id into digits before it is pasted into the SQL, so a
            // non-numeric id throws FormatException instead of reaching the database. The result
            // goes into the DataSet table s_name.
            return Conn.GetDataSet(ref ds, s_name, "select * from t85budsjett where objid = " + Convert.ToInt64(s_objid).ToString());
        }

        /// <summary>Tilstandene til objektet; b_all tar også med tilstander uten verdi.</summary>
        public string GetConditions(ref DataSet ds, bool b_all, string s_objid)
        {
            string s_sql = Select_t160tilstander + " where objid = " + Convert.ToInt64(s_objid).ToString();
            // Without b_all, rows with paramnr -3 or lower are left out: -3 is dropped and -2 is
            // kept.
            if (!b_all)
                s_sql += " and paramnr > -3";
            return Conn.GetDataSet(ref ds, "t160tilstander", s_sql + " order by sortering");
        }

        /// <summary>
        /// Ressursene til jobben. Med b_allinone havner alle i t135ressurser; ellers får hver
        /// ressurstype sin tabell (t135ressurser_p, _r, ...). s_types "All" tar alle typer, ellers
        /// bare de som står i s_types (f.eks. "P").
        /// </summary>
        public string GetResources(ref DataSet ds, bool b_allinone, string s_objectid, string s_types = "All")
        {
            string s_sql = "select * from t135ressurser where objectid = " + Convert.ToInt64(s_objectid).ToString();
            // In all-in-one mode s_types is compared as one restype value, exactly as written: P
            // matches restype P, while PR would match only a restype equal to PR.
            if (b_allinone)
                return Conn.GetDataSet(ref ds, "t135ressurser", s_sql + (s_types == "All" ? "" : " and restype = '" + s_types.Replace("'", "''") + "'"));
            string s_ret = "OK";
            // Each letter gets its own table, t135ressurser_ plus the letter, and is matched
            // against restype in upper case.
            foreach (string s_type in new string[] { "p", "r", "d", "e", "v", "s", "b", "k" })
            {
                // Letters are matched case-insensitively anywhere in s_types, so PR loads p and r;
                // an empty s_types loads nothing and returns OK.
                if (s_types != "All" && s_types.ToLower().IndexOf(s_type) < 0)
                    continue;
                s_ret = Conn.GetDataSet(ref ds, "t135ressurser_" + s_type, s_sql + " and restype = '" + s_type.ToUpper() + "'");
                // Stops at the first failing type, and the tables already loaded stay in the
                // DataSet.
                if (s_ret != "OK")
                    break;
            }
            return s_ret;
        }

        /// <summary>
        /// Oppdaterer relasjonen mellom objektet og foreldrenoden i objrelasjoner: "Delete" fjerner
        /// den, "Insert" legger den inn.
        /// </summary>
        public static string UpdateRelation(cDBConn conn, string s_objid, string s_level, string s_parent, string s_event, string s_reltype)
        {
            // Static, so it uses the connection passed in rather than any instance's connection.
            int i_rows = 0;
            // Only the exact text Delete removes the relation; any other s_event, including null,
            // inserts.
            if (s_event == "Delete")
            {
                conn.NewDeleteCommand("delete from objrelasjoner where objid = ? and rel_objid = ?");
                conn.NewParameterValue("Delete", "objid", "varchar2", 50, s_objid);
                conn.NewParameterValue("Delete", "rel_objid", "varchar2", 50, s_parent);
                return conn.ExecuteDeleteSQL(ref i_rows);
            }
            // Four values in column order; nivaa is bound as text of at most 10 characters.
            conn.NewInsertCommand("insert into objrelasjoner (objid, rel_objid, nivaa, reltype) values (?, ?, ?, ?)");
            conn.NewParameterValue("Insert", "objid", "varchar2", 50, s_objid);
            conn.NewParameterValue("Insert", "rel_objid", "varchar2", 50, s_parent);
            conn.NewParameterValue("Insert", "nivaa", "varchar2", 10, s_level);
            conn.NewParameterValue("Insert", "reltype", "varchar2", 50, s_reltype);
            return conn.ExecuteInsertSQL(ref i_rows);
        }

        #endregion
    }
}
