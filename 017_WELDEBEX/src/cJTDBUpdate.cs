/*
 * Installs or upgrades an application database and its setup data through one cDBConn, rewriting
 * SQL for MSAccess and SQLServer and sending it unchanged for other providers.
 * UpdateDortaZaDBFromRes drives the run: ExecuteTextFile cuts script text from DBScripts into
 * statements, ExecuteDDL translates and runs each one, and setup, sequence and grant steps follow.
 * All steps share two logs: dt_status records what ran or changed, and dt_errors records failures
 * not on the ignore lists. Both are written to XML in the temp folder at the end. CompareDatabases
 * instead lists differences between the live schema and setup and reference copies read from
 * DBScripts.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;

using DBscripts;

using JTDBConn;
using JTImageRes;
using NordeNia;
using JTUserMessage;


namespace WELDEBEX
{
    /// <summary>
    /// Summary description for cJTDBUpdate.
    /// </summary>
    public class cJTDBUpdate
    {
        /// <summary>
        /// The connection every method here uses. The cDBConn constructor stores the one it is
        /// given, and the three-argument constructor opens one through LogInToDB. Dispose closes it
        /// and sets it to null, after which the other methods would fail on a null reference.
        /// </summary>
        private cDBConn updateconn;
        /// <summary>
        /// Log of failures with three string columns: ScriptName, ScriptCommand and ErrorText.
        /// AddErrorMessage and ExecuteDDL add rows, and objconfig.SaveSetupData receives it by ref.
        /// UpdateDortaZaDBFromRes and CompareDatabases build a fresh table at their start, so the
        /// jt_errors.xml they write covers only that call.
        /// </summary>
        private DataTable dt_errors;
        /// <summary>
        /// Log with the same three columns as dt_errors. It gets one row for each statement
        /// ExecuteDDL runs, whether or not it succeeds, and one for each setup row deleted or
        /// inserted during a configuration update. It is written to jt_status.xml at the end of a
        /// run.
        /// </summary>
        private DataTable dt_status;
        /// <summary>
        /// Status text that LogInToDB returned when the three-argument constructor opened the
        /// connection; DBStatus exposes it. It stays null for the other constructors.
        /// </summary>
        private string s_dbstatus;
        /// <summary>
        /// Source of script text through GetTextFile. Methods that read scripts create it when it
        /// is still null, while UpdateDortaZaDBFromRes and UpdateltaRen always replace it with a
        /// new instance.
        /// </summary>
        private DBScripts dbs;
        /// <summary>
        /// Supplies the sel_* select statements that GetSetupData and UpdateJtKunde extend, and the
        /// SaveSetupData call that writes a changed DataSet back. Both non-default constructors
        /// create it; the parameterless one leaves it null.
        /// </summary>
        private cObjectConfig objconfig;
        /// <summary>
        /// Set from the b_updc argument. When true, UpdateDortaZaDBFromRes rewrites jt_kunde,
        /// reloads the setup tables and runs the customer-specific script.
        /// </summary>
        private bool b_updconfig;
        /// <summary>
        /// Set from the b_upddb argument. When true, the schema scripts, the default data script
        /// and ExecuteGrants run.
        /// </summary>
        private bool b_updatedatase;
        /// <summary>
        /// Set from the b_updseq argument. When true, UpdateSequences runs.
        /// </summary>
        private bool b_updatesequences;
        /// <summary>
        /// Read by TranslateSQLDDL: when true, MSAccess and SQLServer statements are upper-cased
        /// before any other rewrite. It is switched on for the table, synonym and constraint
        /// scripts and for the query in GetOneTable, and off afterwards, so later scripts keep
        /// their own letter case.
        /// </summary>
        private bool b_upper = true;

        /// <summary>
        /// Returns true when the column name, compared in lower case, is one of 42 label columns.
        /// These are the groups ledetekst, overskrift, tooltip, navn, modulnavn, rotnodenavn and
        /// sokemodulnavn, each with the six suffixes _no, _en, _se, _de, _es and _fr. Any other
        /// name, such as "navn" alone or "navn_dk", gives false. A null argument throws
        /// NullReferenceException at ToLower.
        /// </summary>
        private bool IsTextColumn(string s_col)
        {
            bool b_return = false;
            // Lower-casing makes "NAVN_EN" and "Navn_En" match the same case label as "navn_en".
            switch (s_col.ToLower())
            {
                case "ledetekst_no":
                    b_return = true;
                    break;
                case "ledetekst_en":
                    b_return = true;
                    break;
                case "ledetekst_se":
                    b_return = true;
                    break;
                case "ledetekst_de":
                    b_return = true;
                    break;
                case "ledetekst_es":
                    b_return = true;
                    break;
                case "ledetekst_fr":
                    b_return = true;
                    break;
                case "overskrift_no":
                    b_return = true;
                    break;
                case "overskrift_en":
                    b_return = true;
                    break;
                case "overskrift_se":
                    b_return = true;
                    break;
                case "overskrift_de":
                    b_return = true;
                    break;
                case "overskrift_es":
                    b_return = true;
                    break;
                case "overskrift_fr":
                    b_return = true;
                    break;
                case "tooltip_no":
                    b_return = true;
                    break;
                case "tooltip_en":
                    b_return = true;
                    break;
                case "tooltip_se":
                    b_return = true;
                    break;
                case "tooltip_de":
                    b_return = true;
                    break;
                case "tooltip_es":
                    b_return = true;
                    break;
                case "tooltip_fr":
                    b_return = true;
                    break;
                case "navn_no":
                    b_return = true;
                    break;
                case "navn_en":
                    b_return = true;
                    break;
                case "navn_se":
                    b_return = true;
                    break;
                case "navn_de":
                    b_return = true;
                    break;
                case "navn_es":
                    b_return = true;
                    break;
                case "navn_fr":
                    b_return = true;
                    break;
                case "modulnavn_no":
                    b_return = true;
                    break;
                case "modulnavn_en":
                    b_return = true;
                    break;
                case "modulnavn_se":
                    b_return = true;
                    break;
                case "modulnavn_de":
                    b_return = true;
                    break;
                case "modulnavn_es":
                    b_return = true;
                    break;
                case "modulnavn_fr":
                    b_return = true;
                    break;
                case "rotnodenavn_no":
                    b_return = true;
                    break;
                case "rotnodenavn_en":
                    b_return = true;
                    break;
                case "rotnodenavn_se":
                    b_return = true;
                    break;
                case "rotnodenavn_de":
                    b_return = true;
                    break;
                case "rotnodenavn_es":
                    b_return = true;
                    break;
                case "rotnodenavn_fr":
                    b_return = true;
                    break;
                case "sokemodulnavn_no":
                    b_return = true;
                    break;
                case "sokemodulnavn_en":
                    b_return = true;
                    break;
                case "sokemodulnavn_se":
                    b_return = true;
                    break;
                case "sokemodulnavn_de":
                    b_return = true;
                    break;
                case "sokemodulnavn_es":
                    b_return = true;
                    break;
                case "sokemodulnavn_fr":
                    b_return = true;
                    break;
            }
            // b_return starts false and only a matching case sets it, so there is no default
            // branch.
            return b_return;
        }

        /// <summary>
        /// Brings jt_kunde to one row with pos 1 that holds the given customer and licence values
        /// and the current application version. Other rows are deleted and logged to dt_status.
        /// When the table is empty and a customer number is given, a new pos-1 row is built. The
        /// changed DataSet is saved with objconfig.SaveSetupData. The method returns "OK" or the
        /// text of the failure, which is also added to dt_errors. UpdateDortaZaDBFromRes calls it
        /// first in its configuration branch and stops on a non-OK result.
        /// </summary>
        private string UpdateJtKunde(string s_kundenr, string s_lisens, string s_antlis,
            string s_kundenavn, string s_setuptype)
        {
            string s_return = "OK";
            try
            {
                DataSet ds_data = new DataSet();

                // The select goes through TranslateSQL, so on MSAccess and SQLServer it is
                // rewritten before GetDataSet fills the "jt_kunde" table. It is also upper-cased
                // if b_upper is set at that moment.
                s_return = updateconn.GetDataSet(ref ds_data, "jt_kunde", TranslateSQL(objconfig.sel_jt_kunde));
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                // A missing DataTable means GetDataSet produced nothing under that name. The else
                // branch then reports that the setup table does not exist, and nothing is saved.
                if (ds_data.Tables["jt_kunde"] != null)
                {
                    if (ds_data.Tables["jt_kunde"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds_data.Tables["jt_kunde"].Rows)
                        {
                            // pos is compared as text, so only a value whose ToString is exactly
                            // "1" keeps the row. Every other value, including null, leads to the
                            // delete branch.
                            if (dr["pos"].ToString() == "1")
                            {
                                // A null customer number means the stored customer is kept. Name,
                                // licence and setup type are left alone, and only the version and
                                // the stdtype default below are touched.
                                if (s_kundenr != null)
                                {
                                    dr["kundenr"] = s_kundenr;
                                    dr["navn"] = s_kundenavn;
                                    dr["lisensid"] = s_lisens;
                                    dr["antlis"] = s_antlis;
                                    dr["stdtype"] = s_setuptype;
                                }
                                else
                                {
                                    string s_currkundenr = dr["kundenr"].ToString();
                                }
                                // The version is stamped on every call, so after a run jt_kunde
                                // shows the application version that last updated it.
                                dr["dbversjon"] = cStartData.JTAppVersion;
                                // An empty stdtype becomes "STD". When s_kundenr is given, this
                                // also covers an empty s_setuptype argument.
                                if (dr["stdtype"].ToString().Length == 0)
                                {
                                    dr["stdtype"] = "STD";
                                }
                            }
                            else
                            {
                                // The status row is written before Delete because reading
                                // dr["nokkel"] from a deleted row that came from the database
                                // throws DeletedRowInaccessibleException. Delete only marks such
                                // rows, so the foreach over Rows can continue.
                                DataRow dr_new = dt_status.NewRow();
                                dr_new["ScriptName"] = "jt_kunde";
                                dr_new["ScriptCommand"] = "Delete row " + dr["nokkel"].ToString();
                                dr_new["ErrorText"] = "Delete";
                                dt_status.Rows.Add(dr_new);
                                dr.Delete();
                            }
                        }
                    }
                    else
                    {
                        // With no rows and no customer number nothing is added, and SaveSetupData
                        // is still called with an unchanged DataSet.
                        if (s_kundenr != null)
                        {
                            DataRow dr_new = ds_data.Tables["jt_kunde"].NewRow();
                            // The new row gets pos 1, so the next call finds and updates it
                            // instead of deleting it.
                            dr_new["pos"] = 1;
                            dr_new["kundenr"] = s_kundenr;
                            dr_new["navn"] = s_kundenavn;
                            dr_new["lisensid"] = s_lisens;
                            dr_new["antlis"] = s_antlis;
                            dr_new["stdtype"] = s_setuptype;
                            dr_new["appnavn"] = "FENRIVIO";
                            dr_new["dbversjon"] = cStartData.JTAppVersion;
                            ds_data.Tables["jt_kunde"].Rows.Add(dr_new);
                        }
                    }
                    // SaveSetupData receives both log tables by ref, so it can add its own status
                    // and error rows while writing the inserts, updates and deletes.
                    s_return = objconfig.SaveSetupData(updateconn, ref ds_data, ref dt_status, ref dt_errors);
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                }
                else
                {
                    s_return = "The setup table jt_kunde does not exist";
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, including the cDBException thrown for a non-OK status, is logged
                // with the last status text as ErrorText.
                AddErrorMessage("UpdateltaRen", s_return);
            }
            return s_return;
        }

        /// <summary>
        /// The text LogInToDB got from cDBConn.DBStatus when the three-argument constructor ran;
        /// null when another constructor was used.
        /// </summary>
        public string DBStatus
        {
            get { return s_dbstatus; }
        }

        /// <summary>
        /// Adds missing default rows from the "isyfdvdefaultdata" XML script. For each table in the
        /// file it reads the key columns from isyfdvtabpkfields and loads the current rows. It then
        /// copies each file row whose key values find no match in the database; rows already
        /// present are never changed. The collected DataSet is passed to
        /// HelpClasses.InsertIntoTable once per table. Any exception stops the method and is logged
        /// to dt_errors, so tables after the failing one are not processed.
        /// </summary>
        public void UpdateDefaultData()
        {
            try
            {
                DataSet ds_data = new DataSet();
                // ds_save collects one DataTable per file table, holding that table's current rows
                // plus the rows added here.
                DataSet ds_save = new DataSet();

                if (dbs == null)
                {
                    dbs = new DBScripts();
                }

                string s_file = "isyfdvdefaultdata";
                string s_filedata = null;
                try
                {
                    // A failure to read the script is swallowed and leaves s_filedata null.
                    // GetBytes then throws ArgumentNullException and the outer catch logs it, so a
                    // missing script ends the method with one error row.
                    s_filedata = dbs.GetTextFile(s_file);
                }
                catch
                {

                }
                // The text is turned into UTF-32 bytes in a MemoryStream for ReadXml. With
                // ReadSchema, the inline schema in the file creates the tables and their column
                // types, and the string-or-not test below relies on those types.
                MemoryStream stream = new MemoryStream(System.Text.Encoding.GetEncoding("utf-32").GetBytes(s_filedata));
                ds_data.ReadXml(stream, System.Data.XmlReadMode.ReadSchema);

                foreach (DataTable tab in ds_data.Tables)
                {
                    ArrayList pk = new ArrayList();
                    // Key columns come in key order and are lower-cased so they match the DataSet
                    // column names used in the criterion. The table name is upper-cased for the
                    // lookup.
                    DataTable pkdt = NordeNia.HelpClasses.GetDataTable("select column_name from isyfdvtabpkfields where table_name = '" + tab.TableName.ToUpper() +
                        "' order by position");
                    if (pkdt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in pkdt.Rows)
                        {
                            // A table with no rows in isyfdvtabpkfields gets an empty key list.
                            // Its criterion then stays empty, and none of its file rows are
                            // inserted.
                            pk.Add(dr[0].ToString().ToLower());
                        }
                    }
                    
                    // Reads every current row. New rows are appended to this DataTable, and it is
                    // given the file table's name so InsertIntoTable can find it in ds_save.
                    DataTable dt = NordeNia.HelpClasses.GetDataTable("select * from " + tab.TableName);
                    dt.TableName = tab.TableName;
                    ds_save.Tables.Add(dt);

                    if (dt != null)
                    {
                        foreach (DataRow dr in tab.Rows)
                        {
                            // Builds a WHERE clause from the key values of this file row. Example:
                            // keys kode (string) and nr (integer) with values a'b and 5 give "kode
                            // = 'a''b' and nr = 5".
                            string criterie = "";
                            foreach (string s_s in pk)
                            {
                                // The type test uses the column type from the file's schema.
                                // String columns are quoted with embedded quotes doubled; other
                                // types are written as their ToString text.
                                if (tab.Columns[s_s].DataType == typeof(string))
                                {
                                    criterie = (criterie.Length > 0 ? criterie + " and " : "") + s_s + " = '" + dr[s_s].ToString().Replace("'", "''") + "'";
                                }
                                else
                                {
                                    criterie = (criterie.Length > 0 ? criterie + " and " : "") + s_s + " = " + dr[s_s].ToString();
                                }
                            }
                            if (criterie.Length > 0)
                            {
                                // A row is copied only when the count is zero, so running the
                                // method a second time inserts nothing.
                                if (NordeNia.HelpClasses.GetDBInt("select count(*) from " + tab.TableName + " where " + criterie) == 0)
                                {
                                    DataRow newrow = dt.NewRow();
                                    foreach (DataColumn col in dt.Columns)
                                    {
                                        // On MSAccess and SQLServer the database column is named
                                        // TIMESTAMP_FIELD because TranslateSQLDDL renames
                                        // TIMESTAMP. The file still calls it TIMESTAMP, so the
                                        // value is read under the old name.
                                        if (col.ColumnName.ToUpper() == "TIMESTAMP_FIELD")
                                        {
                                            newrow["TIMESTAMP_FIELD"] = dr["TIMESTAMP"];
                                        }
                                        else
                                        {
                                            // Every other database column is looked up by name in
                                            // the file row. A column that the file lacks makes the
                                            // indexer throw and ends the whole method through the
                                            // outer catch.
                                            newrow[col.ColumnName] = dr[col.ColumnName];
                                        }
                                    }
                                    dt.Rows.Add(newrow);
                                }
                            }
                        }
                    }
                    // Called once per file table, after that table's rows are gathered; ds_save
                    // still holds the earlier tables as well.
                    NordeNia.HelpClasses.InsertIntoTable(ds_save, tab.TableName);
                }
            }
            catch (System.Exception ex)
            {
                AddErrorMessage("UpdateDefaultData", ex.Message);
            }
        }

        /// <summary>
        /// Replaces the standard setup rows with those from the "dortazasetup" XML script while
        /// keeping texts that users changed. First, rows marked brukerendret = 'J' in
        /// objektledetekster and listledetekster are copied into temp tables and an XML file; if
        /// that fails, the method stops before deleting anything. Then all standard rows outside
        /// t11bruker, jtparameters and isylov are deleted and saved, and the file rows are
        /// inserted, with jtparameters and isylov merged by key. Finally, the saved texts are
        /// written back and rows of the default owner are moved to the configured owner.
        /// </summary>
        private void UpdateltaRen()
        {
            string s_return = "OK";

            try
            {
                // Save User changed texts first
                // ledetekster
                try
                {
                    // Temp tables left by an earlier run are dropped with errors hidden, so a
                    // missing table adds nothing to dt_errors. A non-OK result still throws into
                    // the empty catch, so if the first drop fails, the second is not attempted.
                    s_return = ExecuteDDL("drop table temp_brukertekster_obj", "SaveUserChangedTexts", true);
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = ExecuteDDL("drop table temp_brukertekster_list", "SaveUserChangedTexts", true);
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                }
                catch (System.Exception ex)
                {
                }
                string s_sql = "";
                // MSAccess and SQLServer create the copy with SELECT ... INTO, while other
                // providers use CREATE TABLE ... AS (SELECT ...). Both copy the same key and text
                // columns of the rows with brukerendret = 'J'.
                if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                {
                    s_sql = "select kategori, nivaa, variant, skjermopplosning, brukerid, feltnavn, ledetekst_no, " +
                        "ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, tooltip_no, tooltip_en, " +
                        "tooltip_se, tooltip_de, tooltip_es, tooltip_fr into temp_brukertekster_obj from objektledetekster where brukerendret = 'J' ";
                    s_return = ExecuteDDL(s_sql, "SaveUserChangedTexts");
                }
                else
                {
                    s_sql = "create table temp_brukertekster_obj as (select kategori, nivaa, variant, skjermopplosning, brukerid, feltnavn, ledetekst_no, " +
                        "ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, tooltip_no, tooltip_en, " +
                        "tooltip_se, tooltip_de, tooltip_es, tooltip_fr from objektledetekster where brukerendret = 'J')";
                    s_return = ExecuteDDL(s_sql, "SaveUserChangedTexts");
                }
                // A failing copy throws here and lands in the outer catch, which returns before
                // any setup row is deleted.
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
                if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                {
                    s_sql = "select listtype, listnavn, indeks, brukerprofil, brukerid, overskrift_no, overskrift_en, overskrift_se, " +
                        "overskrift_de, overskrift_es, overskrift_fr, tooltip_no, tooltip_en, tooltip_se, tooltip_de, " +
                        "tooltip_es, tooltip_fr into temp_brukertekster_list from listledetekster where brukerendret = 'J'";
                    s_return = ExecuteDDL(s_sql, "SaveUserChangedTexts");
                }
                else
                {
                    s_sql = "create table temp_brukertekster_list as (select listtype, listnavn, indeks, brukerprofil, brukerid, overskrift_no, overskrift_en, overskrift_se, " +
                        "overskrift_de, overskrift_es, overskrift_fr, tooltip_no, tooltip_en, tooltip_se, tooltip_de, " +
                        "tooltip_es, tooltip_fr from listledetekster where brukerendret = 'J')";
                    s_return = ExecuteDDL(s_sql, "SaveUserChangedTexts");
                }
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                // Both temp tables are read back into one DataSet so they are kept in a file as
                // well as in the database.
                DataSet ds_save = new DataSet();
                s_return = updateconn.GetDataSet(ref ds_save, "temp_brukertekster_obj",
                    "select * from temp_brukertekster_obj");
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
                s_return = updateconn.GetDataSet(ref ds_save, "temp_brukertekster_list",
                    "select * from temp_brukertekster_list");
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
                // The file name joins day of year, hour and minute without padding. For example,
                // day 45 at 09:05 gives brukerendret4595.xml in JTTempPath, and a second run in
                // the same minute writes over that file.
                ds_save.WriteXml(cStartData.JTTempPath +
                    "\\brukerendret" + DateTime.Now.DayOfYear.ToString() + DateTime.Now.Hour.ToString() +
                    DateTime.Now.Minute.ToString() + ".xml");
            }
            catch (System.Exception ex)
            {
                // Returning here keeps the delete below from running while the user texts are not
                // saved.
                AddErrorMessage("UpdateltaRen", ex.Message);
                return;
            }

            // Keyed by lower-case table name plus the row's nokkel. Add throws when the key is
            // already present, and each Add swallows that exception, so a duplicate only skips the
            // entry.
            Hashtable ht_programdata = new Hashtable();

            try
            {
                // "GetSTD" limits each table to standard rows, so rows users made are not loaded
                // and therefore not deleted.
                DataSet ds_data = GetSetupData("GetSTD");

                foreach (DataTable tab in ds_data.Tables)
                {
                    foreach (DataRow dr in tab.Rows)
                    {
                        // Rows of t11bruker, jtparameters and isylov are kept; jtparameters and
                        // isylov are merged below instead of replaced. Every other loaded row is
                        // logged and deleted.
                        if (dr.Table.TableName.ToLower() != "t11bruker" && dr.Table.TableName.ToLower() != "jtparameters" &&
                            dr.Table.TableName.ToLower() != "isylov")
                        {
                            DataRow dr_new = dt_status.NewRow();
                            dr_new["ScriptName"] = tab.TableName.ToLower();
                            dr_new["ScriptCommand"] = "Delete row " + dr["nokkel"].ToString();
                            dr_new["ErrorText"] = "Delete";
                            dt_status.Rows.Add(dr_new);
                            dr.Delete();
                        }
                    }
                }

                // The deletions are written to the database in their own save, before any new row
                // is added to ds_data.
                s_return = objconfig.SaveSetupData(updateconn, ref ds_data, ref dt_status, ref dt_errors);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                DataSet ds_newdata = new DataSet();

                // A fresh DBScripts instance is created here even if dbs was already set.
                dbs = new DBScripts();
                string s_file = "dortazasetup";
                // Laster opp XML format med datastruktur
                string s_filedata = null;
                try
                {
                    s_filedata = dbs.GetTextFile(s_file);
                }
                catch
                {

                }
                // As in UpdateDefaultData, a missing script leaves s_filedata null and GetBytes
                // throws. Here the outer catch is reached after the deletions above were already
                // saved.
                MemoryStream stream = new MemoryStream(System.Text.Encoding.GetEncoding("utf-32").GetBytes(s_filedata));
                ds_newdata.ReadXml(stream, System.Data.XmlReadMode.ReadSchema);


                foreach (DataTable tab in ds_newdata.Tables)
                {
                    foreach (DataRow dr in tab.Rows)
                    {
                        // Rows of file tables with no counterpart in ds_data are skipped. That
                        // happens when GetSetupData did not load that table name or its query
                        // failed.
                        if (ds_data.Tables[tab.TableName] != null)
                        {
                            // jtparameters is merged by parametername, compared without case. A
                            // match gets only its six description columns from the file, so the
                            // value a site set is kept. Every matching row is updated, not only
                            // the first. A name that is not found is inserted whole.
                            if (tab.TableName.ToLower() == "jtparameters")
                            {
                                bool b_found = false;
                                foreach (DataRow dr1 in ds_data.Tables[tab.TableName].Rows)
                                {
                                    if (dr["parametername"].ToString().ToLower() == dr1["parametername"].ToString().ToLower())
                                    {
                                        b_found = true;
                                        dr1["description_no"] = dr["description_no"];
                                        dr1["description_en"] = dr["description_en"];
                                        dr1["description_se"] = dr["description_se"];
                                        dr1["description_de"] = dr["description_de"];
                                        dr1["description_es"] = dr["description_es"];
                                        dr1["description_fr"] = dr["description_fr"];
                                        // EndEdit ends the edit on the existing row after its
                                        // description fields are set.
                                        dr1.EndEdit();
                                    }
                                }
                                if (!b_found)
                                {
                                    // The copy runs over the database table's columns, so a column
                                    // that the file row lacks makes the indexer throw and ends the
                                    // reload.
                                    DataRow newrow = ds_data.Tables[tab.TableName].NewRow();
                                    foreach (DataColumn col in ds_data.Tables[tab.TableName].Columns)
                                    {
                                        if (col.ColumnName.ToUpper() == "TIMESTAMP_FIELD")
                                        {
                                            newrow["TIMESTAMP_FIELD"] = dr["TIMESTAMP"];
                                        }
                                        else
                                        {
                                            newrow[col.ColumnName] = dr[col.ColumnName];
                                        }
                                    }
                                    DataRow dr_status = dt_status.NewRow();
                                    dr_status["ScriptName"] = tab.TableName.ToLower();
                                    dr_status["ScriptCommand"] = "Inserted row " + dr["nokkel"].ToString();
                                    dr_status["ErrorText"] = "Inserted";
                                    dt_status.Rows.Add(dr_status);
                                    ds_data.Tables[tab.TableName].Rows.Add(newrow);
                                    try
                                    {
                                        ht_programdata.Add(tab.TableName.ToLower() + dr["nokkel"].ToString(), dr);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else if (tab.TableName.ToLower() == "isylov")
                            {
                                // isylov is merged by kode, compared without case. Matches get
                                // lovtype, lovsql, tabellnavn, feltnavn and felttype from the
                                // file, and their other columns are kept.
                                bool b_found = false;
                                foreach (DataRow dr1 in ds_data.Tables[tab.TableName].Rows)
                                {
                                    if (dr["kode"].ToString().ToLower() == dr1["kode"].ToString().ToLower())
                                    {
                                        b_found = true;
                                        dr1["lovtype"] = dr["lovtype"];
                                        dr1["lovsql"] = dr["lovsql"];
                                        dr1["tabellnavn"] = dr["tabellnavn"];
                                        dr1["feltnavn"] = dr["feltnavn"];
                                        dr1["felttype"] = dr["felttype"];
                                        dr1.EndEdit();
                                    }
                                }
                                if (!b_found)
                                {
                                    DataRow newrow = ds_data.Tables[tab.TableName].NewRow();
                                    foreach (DataColumn col in ds_data.Tables[tab.TableName].Columns)
                                    {
                                        if (col.ColumnName.ToUpper() == "TIMESTAMP_FIELD")
                                        {
                                            newrow["TIMESTAMP_FIELD"] = dr["TIMESTAMP"];
                                        }
                                        else
                                        {
                                            newrow[col.ColumnName] = dr[col.ColumnName];
                                        }
                                    }
                                    DataRow dr_status = dt_status.NewRow();
                                    dr_status["ScriptName"] = tab.TableName.ToLower();
                                    dr_status["ScriptCommand"] = "Inserted row " + dr["nokkel"].ToString();
                                    dr_status["ErrorText"] = "Inserted";
                                    dt_status.Rows.Add(dr_status);
                                    ds_data.Tables[tab.TableName].Rows.Add(newrow);
                                    try
                                    {
                                        ht_programdata.Add(tab.TableName.ToLower() + dr["nokkel"].ToString(), dr);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // For every other table each file row is inserted, because that
                                // table's standard rows were deleted above.
                                DataRow newrow = ds_data.Tables[tab.TableName].NewRow();
                                foreach (DataColumn col in ds_data.Tables[tab.TableName].Columns)
                                {
                                    if (col.ColumnName.ToUpper() == "TIMESTAMP_FIELD")
                                    {
                                        newrow["TIMESTAMP_FIELD"] = dr["TIMESTAMP"];
                                    }
                                    else
                                    {
                                        newrow[col.ColumnName] = dr[col.ColumnName];
                                    }
                                }
                                DataRow dr_status = dt_status.NewRow();
                                dr_status["ScriptName"] = tab.TableName.ToLower();
                                dr_status["ScriptCommand"] = "Inserted row " + dr["nokkel"].ToString();
                                dr_status["ErrorText"] = "Inserted";
                                dt_status.Rows.Add(dr_status);
                                ds_data.Tables[tab.TableName].Rows.Add(newrow);
                                try
                                {
                                    ht_programdata.Add(tab.TableName.ToLower() + dr["nokkel"].ToString(), dr);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }

                // The second save writes the merged and inserted rows.
                s_return = objconfig.SaveSetupData(updateconn, ref ds_data, ref dt_status, ref dt_errors);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                // update labels
                string s_sql = "";
                // Copies the saved label and tooltip texts back onto objektledetekster rows whose
                // six key columns match a temp row: kategori, nivaa, variant, skjermopplosning,
                // brukerid and feltnavn. SQLServer and MSAccess use UPDATE ... FROM with a join.
                // The other form sets the column list from a correlated subquery and limits rows
                // with a tuple IN. Either way, rows without a saved text keep the new values.
                if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                {
                    s_sql = "update objektledetekster set " +
                        "ledetekst_no = temp.ledetekst_no, " +
                        "ledetekst_en = temp.ledetekst_en, " +
                        "ledetekst_se = temp.ledetekst_se, " +
                        "ledetekst_de = temp.ledetekst_de, " +
                        "ledetekst_es = temp.ledetekst_es, " +
                        "ledetekst_fr = temp.ledetekst_fr, " +
                        "tooltip_no = temp.tooltip_no, " +
                        "tooltip_en = temp.tooltip_en, " +
                        "tooltip_se = temp.tooltip_se, " +
                        "tooltip_de = temp.tooltip_de, " +
                        "tooltip_es = temp.tooltip_es, " +
                        "tooltip_fr = temp.tooltip_fr " +
                        "from temp_brukertekster_obj temp " +
                        "inner join objektledetekster obj on " +
                        "obj.kategori = temp.kategori and " +
                        "obj.nivaa = temp.nivaa and " +
                        "obj.variant = temp.variant and " +
                        "obj.skjermopplosning = temp.skjermopplosning and " +
                        "obj.brukerid = temp.brukerid and " +
                        "obj.feltnavn = temp.feltnavn " +
                        "WHERE EXISTS (select temp2.kategori, temp2.nivaa, " +
                      "temp2.variant, temp2.skjermopplosning, temp2.brukerid, temp2.feltnavn " +
                      "from temp_brukertekster_obj temp2 where obj.kategori = temp2.kategori and " +
                      "obj.nivaa = temp2.nivaa and obj.variant = temp2.variant and " +
                      "obj.skjermopplosning = temp2.skjermopplosning and obj.brukerid = temp2.brukerid and " +
                      "obj.feltnavn = temp2.feltnavn)";
                    s_return = ExecuteDDL(s_sql, "UpdateUserChangedTexts");
                }
                else
                {
                    s_sql = "update objektledetekster obj set " +
                        "(obj.ledetekst_no, obj.ledetekst_en, obj.ledetekst_se, obj.ledetekst_de, " +
                        " obj.ledetekst_es, obj.ledetekst_fr, obj.tooltip_no, obj.tooltip_en, " +
                        " obj.tooltip_se, obj.tooltip_de, obj.tooltip_es, obj.tooltip_fr) =  " +
                        "(select " +
                        "temp.ledetekst_no, " +
                        "temp.ledetekst_en, " +
                        "temp.ledetekst_se, " +
                        "temp.ledetekst_de, " +
                        "temp.ledetekst_es, " +
                        "temp.ledetekst_fr, " +
                        "temp.tooltip_no, " +
                        "temp.tooltip_en, " +
                        "temp.tooltip_se, " +
                        "temp.tooltip_de, " +
                        "temp.tooltip_es, " +
                        "temp.tooltip_fr " +
                        "from temp_brukertekster_obj temp where obj.kategori = temp.kategori and " +
                        "obj.nivaa = temp.nivaa and obj.variant = temp.variant and " +
                        "obj.skjermopplosning = temp.skjermopplosning and " +
                        "obj.brukerid = temp.brukerid and obj.feltnavn = temp.feltnavn) " +
                        "where (obj.kategori, obj.nivaa, obj.variant, obj.skjermopplosning, obj.brukerid, " +
                        "obj.feltnavn) in (select temp2.kategori, temp2.nivaa, temp2.variant, " +
                        "temp2.skjermopplosning, temp2.brukerid, temp2.feltnavn from temp_brukertekster_obj temp2)";
                    s_return = ExecuteDDL(s_sql, "UpdateUserChangedTexts");
                }
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
                // The same restore for listledetekster, matched on listtype, listnavn, indeks,
                // brukerid and brukerprofil, covering the overskrift and tooltip columns.
                if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                {
                    s_sql = "update listledetekster set " +
                        "overskrift_no = temp.overskrift_no, " +
                        "overskrift_en = temp.overskrift_en, " +
                        "overskrift_se = temp.overskrift_se, " +
                        "overskrift_de = temp.overskrift_de, " +
                        "overskrift_es = temp.overskrift_es, " +
                        "overskrift_fr = temp.overskrift_fr, " +
                        "tooltip_no = temp.tooltip_no, " +

                        "tooltip_en = temp.tooltip_en, " +
                        "tooltip_se = temp.tooltip_se, " +
                        "tooltip_de = temp.tooltip_de, " +
                        "tooltip_es = temp.tooltip_es, " +
                        "tooltip_fr = temp.tooltip_fr " +
                        "from temp_brukertekster_list temp " +
                        "inner join listledetekster obj on " +
                        "obj.listtype = temp.listtype and " +
                        "obj.listnavn = temp.listnavn and " +
                        "obj.indeks = temp.indeks and " +
                        "obj.brukerid = temp.brukerid and " +
                        "obj.brukerprofil = temp.brukerprofil " +
                        "WHERE EXISTS (select temp2.listtype, temp2.listnavn, " +
                      "temp2.indeks, temp2.brukerid, temp2.brukerprofil " +
                      "from temp_brukertekster_list temp2 where obj.listtype = temp2.listtype and " +
                      "obj.listnavn = temp2.listnavn and obj.indeks = temp2.indeks and " +
                      "obj.brukerid = temp2.brukerid and obj.brukerprofil = temp2.brukerprofil)";
                    s_return = ExecuteDDL(s_sql, "UpdateUserChangedTexts");
                }
                else
                {
                    s_sql = "update listledetekster obj set " +
                        "(obj.overskrift_no, obj.overskrift_en, obj.overskrift_se, obj.overskrift_de, " +
                        " obj.overskrift_es, obj.overskrift_fr, obj.tooltip_no, obj.tooltip_en, " +
                        " obj.tooltip_se, obj.tooltip_de, obj.tooltip_es, obj.tooltip_fr) =  " +
                        "(select " +
                        "temp.overskrift_no, " +
                        "temp.overskrift_en, " +
                        "temp.overskrift_se, " +
                        "temp.overskrift_de, " +
                        "temp.overskrift_es, " +
                        "temp.overskrift_fr, " +
                        "temp.tooltip_no, " +
                        "temp.tooltip_en, " +
                        "temp.tooltip_se, " +
                        "temp.tooltip_de, " +
                        "temp.tooltip_es, " +
                        "temp.tooltip_fr " +
                        "from temp_brukertekster_list temp where obj.listtype = temp.listtype and " +
                        "obj.listnavn = temp.listnavn and obj.indeks = temp.indeks and " +

                        "obj.brukerid = temp.brukerid and " +
                        "obj.brukerprofil = temp.brukerprofil) where (obj.listtype, obj.listnavn, " +
                        "obj.indeks, obj.brukerid, obj.brukerprofil) in (select temp2.listtype, " +
                        "temp2.listnavn, temp2.indeks, temp2.brukerid, temp2.brukerprofil " +
                        "from temp_brukertekster_list temp2)";
                    s_return = ExecuteDDL(s_sql, "UpdateUserChangedTexts");
                }
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                // Changes user to system user for database updates
                if (cStartData.DBOwner.ToUpper() != "DRAVORIA")
                {
                    s_sql = "update brukersporringer set brukerid = '" + cStartData.DBOwner.ToUpper() +
                        "' where brukerid = 'DRAVORIA' and indeks > 0";
                    s_return = ExecuteDDL(s_sql, "UpdateSystemOwner-brukersporringer");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_sql = "update jtmenyelementer set brukerid = '"
                        + cStartData.DBOwner.ToUpper() +
                        "' where brukerid = 'DRAVORIA'";
                    s_return = ExecuteDDL(s_sql, "UpdateSystemOwner-jtmenyelementer");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_sql = "update listledetekster set brukerid = '" + cStartData.DBOwner.ToUpper() +
                        "' where brukerid = 'DRAVORIA'";
                    s_return = ExecuteDDL(s_sql, "UpdateSystemOwner-listledetekster");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_sql = "update objektledetekster set brukerid = '" + cStartData.DBOwner.ToUpper() +
                        "' where brukerid = 'DRAVORIA'";
                    s_return = ExecuteDDL(s_sql, "UpdateSystemOwner-objektledetekster");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The first non-OK step throws, so the later updates in this block are skipped.
                // The error is logged, and UpdateDortaZaDBFromRes goes on with its next step.
                AddErrorMessage("UpdateltaRen", ex.Message);
            }

        }

		/// <summary>
		/// Adds one row to dt_errors. ScriptName is always "Programexception", ScriptCommand gets
		/// the first argument (a method or table name), and ErrorText gets the message.
		/// </summary>
		private void AddErrorMessage(string s_table, string s_error)
		{
			DataRow dr_new = dt_errors.NewRow();
			dr_new["ScriptName"] = "Programexception";
			dr_new["ScriptCommand"] = s_table;
			dr_new["ErrorText"] = s_error;
			dt_errors.Rows.Add(dr_new);
		}

		/// <summary>
		/// The DML part of translation. For MSAccess and SQLServer the text goes through
		/// updateconn.TranslateSQL; for other providers the input is returned unchanged. An
		/// exception is shown to the user, and the text as it stood is returned.
		/// </summary>
		private string TranslateSQLDML(string s_sql)
		{
            string ret = s_sql;
            try
            {
                if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                {
                    ret = updateconn.TranslateSQL(ret);
                }
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Rewrites DDL into MSAccess or SQLServer syntax by plain text replacement in a fixed
        /// order; for other providers the text is returned unchanged. String.Replace is
        /// case-sensitive while most detection uses ToUpper. So with b_upper false, a lower-case
        /// keyword is detected but not replaced in the steps before the Access-only upper-casing.
        /// An exception in any step is shown with cUserMessage, and the text as rewritten up to
        /// that point is returned.
        /// </summary>
        private string TranslateSQLDDL(string s_sql)
        {
            string s_ret = s_sql;
            try
            {
                if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                {
                    // Upper-casing first lets the later case-sensitive Replace calls, whose
                    // patterns are mostly upper case, find their matches.
                    if (b_upper)
                    {
                        s_ret = s_ret.ToUpper();
                    }
                    // Removes NOT IDENTIFIED from CREATE ROLE statements.
                    if (s_ret.ToUpper().IndexOf("CREATE ROLE") > -1)
                    {
                        if (s_ret.ToUpper().IndexOf("NOT IDENTIFIED") > -1)
                        {
                            s_ret = s_ret.Replace("NOT IDENTIFIED", "");
                        }
                    }
                    // Public synonym statements become empty, and ExecuteDDL skips an empty
                    // statement without running or logging it.
                    if (s_ret.ToUpper().IndexOf("CREATE PUBLIC SYNONYM") > -1)
                    {
                        s_ret = "";
                    }
                    if (s_ret.ToUpper().IndexOf("DROP PUBLIC SYNONYM") > -1)
                    {
                        s_ret = "";
                    }
                    // The leading space limits the match to BLOB written as a separate word, as
                    // after a column name. Access gets LONGBINARY and SQL Server gets
                    // VARBINARY(MAX).
                    if (s_ret.ToUpper().IndexOf(" BLOB") > -1)
                    {
                        if (cStartData.DBProvider == "MSAccess")
                        {
                            s_ret = s_ret.Replace(" BLOB", " LONGBINARY");
                        }
                        else if (cStartData.DBProvider == "SQLServer")
                        {
                            s_ret = s_ret.Replace(" BLOB", " VARBINARY(MAX)");
                        }
                    }
                    // A column named TIMESTAMP followed by a space or a comma becomes
                    // TIMESTAMP_FIELD. The row copiers in this class map TIMESTAMP_FIELD back to
                    // the file's TIMESTAMP column.
                    if (s_ret.ToUpper().IndexOf(" TIMESTAMP ") > -1)
                    {
                        s_ret = s_ret.Replace(" TIMESTAMP ", " TIMESTAMP_FIELD ");
                    }
                    if (s_ret.ToUpper().IndexOf(" TIMESTAMP,") > -1)
                    {
                        s_ret = s_ret.Replace(" TIMESTAMP,", " TIMESTAMP_FIELD,");
                    }
                    // SYSDATE becomes GETDATE() wherever that exact upper-case text occurs.
                    if (s_ret.ToUpper().IndexOf("SYSDATE") > -1)
                    {
                        s_ret = s_ret.Replace("SYSDATE", "GETDATE()");
                    }
                    if (s_ret.ToUpper().IndexOf("MDSYS.SDO_GEOMETRY") > -1)
                    {
                        s_ret = s_ret.Replace("MDSYS.SDO_GEOMETRY", "GEOMETRY");
                    }
                    if (s_ret.ToUpper().IndexOf("NCLOB") > -1)
                    {
                        s_ret = s_ret.Replace("NCLOB", "NVARCHAR(MAX)");
                    }
                    // NVL becomes ISNULL. The replacement is plain text, so it applies to any
                    // occurrence of those three upper-case letters.
                    if (s_ret.ToUpper().IndexOf("NVL") > -1)
                    {
                        s_ret = s_ret.Replace("NVL", "ISNULL");
                    }
                    // Turns "ADD (CONSTRAINT ... )" into "ADD CONSTRAINT ..." by dropping the
                    // opening bracket and then the last ")" in the text. Example: "ALTER TABLE T
                    // ADD (CONSTRAINT PK PRIMARY KEY (A))" becomes "ALTER TABLE T ADD CONSTRAINT
                    // PK PRIMARY KEY (A)". Here pos starts at the final character, which is ")",
                    // so that character is cut off.
                    if (s_ret.ToUpper().IndexOf("ADD (CONSTRAINT") > -1)
                    {
                        s_ret = s_ret.Replace("ADD (CONSTRAINT", "ADD CONSTRAINT");
                        int pos = s_ret.Length - 1;
                        // Scans backwards from the end. Setting pos to -1 ends the loop once the
                        // first ")" is removed, and index 0 is never checked.
                        while (pos > 0)
                        {
                            if (s_ret.Substring(pos, 1) == ")")
                            {
                                if (pos == s_ret.Length - 1)
                                {
                                    s_ret = s_ret.Substring(0, pos);
                                }
                                else
                                {
                                    // When the last ")" is not the final character, the text after
                                    // it, such as a trailing space, is kept.
                                    s_ret = s_ret.Substring(0, pos) +
                                    s_ret.Substring(pos + 1);
                                }
                                pos = -1;
                            }
                            else
                            {
                                pos--;
                            }
                        }
                    }
                    // Everything from USING INDEX onwards is cut off.
                    int ind_pos = s_ret.ToUpper().IndexOf("USING INDEX");
                    if (ind_pos > -1)
                    {
                        s_ret = s_ret.Substring(0, ind_pos);
                    }
                    // In ALTER TABLE statements, MODIFY becomes ALTER COLUMN.
                    if (s_ret.ToUpper().IndexOf("ALTER TABLE") > -1)
                    {
                        s_ret = s_ret.Replace("MODIFY", "ALTER COLUMN");
                    }

                    // Access: VARCHAR2 becomes TEXT, and any TEXT(n) with n above 255 becomes
                    // MEMO. Example: "NAME VARCHAR2(400)" becomes "NAME TEXT(400)" and then "NAME
                    // MEMO", while "CODE VARCHAR2(20)" stays "CODE TEXT(20)". Replace changes
                    // every TEXT(400) in the statement at once.
                    if (cStartData.DBProvider == "MSAccess")
                    {
                        s_ret = s_ret.ToUpper().Replace("VARCHAR2", "TEXT");
                        int pos = s_ret.IndexOf("TEXT(");
                        while (pos > -1)
                        {
                            if (pos > -1)
                            {
                                int ind_length = s_ret.IndexOf(")", pos);
                                // The text between "TEXT(" and the next ")" must be a plain
                                // integer. Anything else, such as "20 CHAR", makes Convert.ToInt32
                                // throw, and the translation ends early through the catch.
                                int max_length = Convert.ToInt32(s_ret.Substring(pos + 5, ind_length - (pos + 5)));
                                if (max_length > 255)
                                {
                                    s_ret = s_ret.ToUpper().Replace("TEXT(" + max_length.ToString() + ")", "MEMO");
                                }
                            }
                            // The search resumes after the current "TEXT(", so a short TEXT(n)
                            // that stays is not found again.
                            if (pos + 5 < s_ret.Length)
                            {
                                pos = s_ret.IndexOf("TEXT(", pos + 5);
                            }
                            else
                            {
                                pos = -1;
                            }
                        }
                    }
                    else if (cStartData.DBProvider == "SQLServer")
                    {
                        // SQL Server: VARCHAR2 in either case becomes VARCHAR, keeping the length.
                        s_ret = s_ret.Replace("varchar2", "VARCHAR");
                        s_ret = s_ret.Replace("VARCHAR2", "VARCHAR");
                    }

                    // Access: NUMBER becomes LONG; then LONG(p,s) with a comma becomes DOUBLE and
                    // LONG(p) becomes plain LONG. Example: "AMOUNT NUMBER(10,2)" gives "AMOUNT
                    // DOUBLE", and "ID NUMBER(10)" gives "ID LONG".
                    if (cStartData.DBProvider == "MSAccess")
                    {
                        s_ret = s_ret.ToUpper().Replace("NUMBER", "LONG");
                        int pos = s_ret.ToUpper().IndexOf("LONG(");
                        while (pos > -1)
                        {
                            if (pos > -1)
                            {
                                int ind_length = s_ret.IndexOf(")", pos);
                                string max_length = s_ret.Substring(pos + 5, ind_length - (pos + 5));
                                if (max_length.IndexOf(",") > -1)
                                {
                                    s_ret = s_ret.ToUpper().Replace("LONG(" + max_length + ")", "DOUBLE");
                                }
                                else
                                {
                                    s_ret = s_ret.ToUpper().Replace("LONG(" + max_length + ")", "LONG");
                                }
                            }
                            if (pos + 5 < s_ret.Length)
                            {
                                pos = s_ret.ToUpper().IndexOf("LONG(", pos + 5);
                            }
                            else
                            {
                                pos = -1;
                            }
                        }
                    }
                    else if (cStartData.DBProvider == "SQLServer")
                    {
                        // SQL Server: " NUMBER" becomes " INT"; then INT(p,s) becomes FLOAT and
                        // INT(p) becomes plain INT. Example: " NUMBER(12,2)" gives " INT(12,2)"
                        // and then " FLOAT". The search runs on the upper-cased text, and both the
                        // "INT(" and "int(" forms are replaced.
                        s_ret = s_ret.Replace(" NUMBER", " INT");
                        s_ret = s_ret.Replace(" number", " INT");
                        int pos = s_ret.ToUpper().IndexOf("INT(");
                        while (pos > -1)
                        {
                            if (pos > -1)
                            {
                                int ind_length = s_ret.IndexOf(")", pos);
                                string max_length = s_ret.Substring(pos + 4, ind_length - (pos + 4));
                                if (max_length.IndexOf(",") > -1)
                                {
                                    s_ret = s_ret.Replace("INT(" + max_length + ")", "FLOAT");
                                    s_ret = s_ret.Replace("int(" + max_length + ")", "FLOAT");
                                }
                                else
                                {
                                    s_ret = s_ret.Replace("INT(" + max_length + ")", "INT");
                                    s_ret = s_ret.Replace("int(" + max_length + ")", "INT");
                                }
                            }
                            if (pos + 4 < s_ret.Length)
                            {
                                pos = s_ret.ToUpper().IndexOf("INT(", pos + 4);
                            }
                            else
                            {
                                pos = -1;
                            }
                        }
                    }

                    // SQL Server: DATE as a separate word followed by a space becomes DATETIME,
                    // and the next block covers DATE followed by a comma. A DATE directly before
                    // ")" is not matched.
                    if (cStartData.DBProvider == "SQLServer")
                    {
                        s_ret = s_ret.Replace(" DATE ", " DATETIME ");
                        s_ret = s_ret.Replace(" date ", " DATETIME ");
                    }

                    if (cStartData.DBProvider == "SQLServer")
                    {
                        s_ret = s_ret.Replace(" DATE,", " DATETIME,");
                        s_ret = s_ret.Replace(" date,", " DATETIME,");
                    }

                    // Access: in the CREATE TABLE UTSTYR statement, the OBJID column becomes
                    // COUNTER(-1,-1), an auto-number that starts at -1 and steps by -1.
                    if (cStartData.DBProvider == "MSAccess")
                    {
                        if (s_ret.IndexOf("CREATE TABLE UTSTYR") > -1)
                        {
                            s_ret = s_ret.ToUpper().Replace("OBJID LONG NOT NULL", "OBJID COUNTER(-1,-1)");
                        }
                    }

                    // TABLESPACE and everything after it are dropped. This search is
                    // case-sensitive, so on SQLServer with b_upper off a lower-case tablespace
                    // clause stays.
                    ind_pos = s_ret.IndexOf("TABLESPACE");
                    if (ind_pos > -1)
                    {
                        s_ret = s_ret.Substring(0, ind_pos);
                    }
                }
            }
            catch (System.Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
            return s_ret;
        }

        /// <summary>
        /// DDL rewrites run first, and the DML translation of cDBConn is applied to their result.
        /// Every statement this class sends through ExecuteDDL, GetOneTable, UpdateJtKunde and
        /// CompareDatabases passes through here.
        /// </summary>
        private string TranslateSQL(string s_sql)
        {
            return TranslateSQLDML(TranslateSQLDDL(s_sql));
        }

        /// <summary>
        /// Adds one table named s_tablename to setupdata from the given select, translated with
        /// upper-casing switched on. A non-OK status is logged and the method returns normally, so
        /// GetSetupData carries on and the DataSet simply lacks that table. After a normal return
        /// b_upper is false, whatever it was before; if GetDataSet throws, it stays true.
        /// </summary>
        private void GetOneTable(ref DataSet setupdata, string s_tablename, string s_sql)
        {
            string s_return = "OK";

            try
            {
                // Upper-casing is forced for this query so the case-sensitive replacements in
                // TranslateSQLDDL find their upper-case patterns.
                b_upper = true;
                s_return = updateconn.GetDataSet(ref setupdata, s_tablename, TranslateSQL(s_sql));
                b_upper = false;
                if (s_return != "OK")
                {
                    // Logged with the table name, which dt_errors shows as ScriptCommand.
                    AddErrorMessage(s_tablename, s_return);
                }
            }
            catch (cDBException ex)
            {
                AddErrorMessage("GetSetupData", s_return);
            }
            catch (System.Exception ex)
            {
                AddErrorMessage("GetSetupData", s_return);
            }
        }

        /// <summary>
        /// Runs a routine named by a script line. Only "Oppdaterindeksforbudsjett" is handled:
        /// every t85budsjett row with indeks 0 gets the next free indeks within its objid, counting
        /// on from that objid's current maximum. Example: objid 7 with a maximum indeks of 3 and
        /// two rows at 0 gets 4 and 5. Any other name does nothing. Failures are shown to the user
        /// with cUserMessage instead of being logged.
        /// </summary>
        public void RunDravoRiaUpdateCode(string s_ddl)
        {
            string s_return = "OK";
            try
            {
                if (s_ddl == "Oppdaterindeksforbudsjett")
                {
                    int ind_current = -1;
                    DataSet dsub = new DataSet();
                    // Rows come ordered by objid, so all rows of one objid are consecutive and the
                    // maximum is fetched once per objid.
                    s_return = updateconn.GetDataSet(ref dsub, "t85budsjett",
                        "select objid, aar, periode, rev, indeks, konto, kostnadssted, firma_k, person_k, bsum, valuta, forbrukt, merknad, prosj_ref from t85budsjett where indeks = 0 order by objid");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    string s_lobjid = "0";
                    foreach (DataRow dr in dsub.Tables["t85budsjett"].Rows)
                    {
                        string s_objid = dr["objid"].ToString();
                        // The maximum is read when the objid changes. The ind_current == -1 test
                        // also covers the first row when its objid is "0", the starting value of
                        // s_lobjid.
                        if (s_lobjid != s_objid || ind_current == -1)
                        {
                            s_return = updateconn.GetInteger("select nvl(max(indeks),0) from t85budsjett where objid = " + s_objid, ref ind_current);
                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                        }
                        s_lobjid = s_objid;
                        // Trace: for the first row of objid 7 the query gives 3 and the increment
                        // gives 4; the next row of objid 7 skips the query and gets 5.
                        ind_current++;
                        // The row is located by objid, aar, periode, rev and konto. konto is
                        // quoted with embedded quotes doubled; the others are written as plain
                        // numbers.
                        string s_sql = "update t85budsjett set indeks = " + ind_current.ToString() + " where objid = " + s_objid +
                            " and aar = " + dr["aar"].ToString() + " and periode = " + dr["periode"].ToString() + " and rev = " +
                            dr["rev"].ToString() + " and konto = '" + dr["konto"].ToString().Replace("'", "''") + "'";
                        int rowsaffected = 0;
                        // Each update runs as its own non-query. A non-OK status ends the
                        // numbering at that row, and earlier rows stay changed.
                        updateconn.NewNonQueryCommand(s_sql);
                        s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                    }
                }
            }
            catch (cDBException ex)
            {
                cUserMessage.ShowMessage(ex.JTMessage);
            }
            catch (System.Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Inserts 23 module codes into t131moduler, one statement each, in the order listed. The
        /// first insert that reports a non-OK status throws, so the remaining codes are not
        /// inserted. The message is shown to the user with cUserMessage, and nothing is written to
        /// dt_errors.
        /// </summary>
        public void InsertStartModules()
        {
            string s_return = "OK";
            try
            {
                // Every ExecuteNonQuerySQL call fills rowsaffected, but nothing reads it.
                int rowsaffected = 0;

                string s_sql = "insert into t131moduler (modul) values ('UTSTYR')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('JOBBORDRE')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('JOBBSPES')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('SJEKKLISTER')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('TILSTANDSDATA')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('TIMEREG')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('JOBBRESSURS')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('FEIL')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('AVVIK')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('DOKUMENT')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('REVISJON')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('MEDIA')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('BUDSJETT')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('INDIVID')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('LAGER')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('RESERVEDEL')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('SPESIALVERKTOY')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('LEVERANDOR')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('RESSURS')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('RCM')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('SJA')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('AVTALER')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                s_sql = "insert into t131moduler (modul) values ('PROSJEKT')";
                updateconn.NewNonQueryCommand(s_sql);
                s_return = updateconn.ExecuteNonQuerySQL(ref rowsaffected);
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }
            }
            catch (cDBException ex)
            {
                cUserMessage.ShowMessage(ex.JTMessage);
            }
            catch (System.Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Hands the current connection to cDBJobs and starts its automatic jobs.
        /// </summary>
        public void StartDBJobs()
        {
            new cDBJobs(updateconn).StartAutoJobs();
        }

        /// <summary>
        /// Loads the setup tables into one DataSet in a fixed order, one GetOneTable call per
        /// table. With "GetSTD" each select gets a filter for standard = 'J'. Most also exclude
        /// rows whose isytype is ISYEKONV; a null isytype counts as ISYJT and is kept. Any other
        /// argument loads every row. The sel_* statements must therefore end without a WHERE.
        /// Failing tables are logged and left out, and the DataSet is always returned.
        /// </summary>
        private DataSet GetSetupData(string s_getwhat)
        {
            string s_return = "OK";

            DataSet ds_data = new DataSet();

            try
            {
                string s_get = "";
                string s_extget = "";
                string s_extgetnoeky = "";
                bool b_std = false;
                bool b_updatetable = false;

                if (s_getwhat == "GetSTD")
                {
                    b_std = true;
                    s_get = " where standard = 'J'";
                    // Example: sel_listledetekster gets " where standard = 'J' and
                    // nvl(isytype,'ISYJT') <> 'ISYEKONV'" appended. On MSAccess and SQLServer,
                    // TranslateSQLDDL turns nvl into ISNULL because GetOneTable upper-cases first.
                    s_extget = s_get + " and nvl(isytype,'ISYJT') <> 'ISYEKONV'";
                    s_extgetnoeky = " where nvl(isytype,'ISYJT') <> 'ISYEKONV'";
                }

                GetOneTable(ref ds_data, "jt_codevalidation", objconfig.sel_jt_codevalidation + s_get);
                GetOneTable(ref ds_data, "listledetekster", objconfig.sel_listledetekster + s_extget);
                GetOneTable(ref ds_data, "objektklassedefinisjon", objconfig.sel_objektklassedefinisjon + s_extgetnoeky);
                GetOneTable(ref ds_data, "objektkonfig", objconfig.sel_objektkonfig + s_extget);
                GetOneTable(ref ds_data, "objektledetekster", objconfig.sel_objektledetekster + s_extget);
                GetOneTable(ref ds_data, "jt_objsamlemapper", objconfig.sel_jt_objsamlemapper + s_extget);
                GetOneTable(ref ds_data, "jtmoduler", objconfig.sel_jtmoduler + s_extget);
                GetOneTable(ref ds_data, "jtmodulgrupper", objconfig.sel_jtmodulgrupper + s_extget);
                GetOneTable(ref ds_data, "isylov", objconfig.sel_isylov + s_get);
                GetOneTable(ref ds_data, "gardeto_roller", objconfig.sel_gardeto_roller + s_get);
                GetOneTable(ref ds_data, "gardeto_roller_tabeller", objconfig.sel_gardeto_roller_tabeller + s_get);
                // reslabels and resstatuses get no filter in either mode.
                GetOneTable(ref ds_data, "reslabels", objconfig.sel_reslabels);
                GetOneTable(ref ds_data, "resstatuses", objconfig.sel_resstatuses);
                GetOneTable(ref ds_data, "jtrotnoder", objconfig.sel_jtrotnoder + s_extget);
                GetOneTable(ref ds_data, "jtsokemoduler", objconfig.sel_jtsokemoduler + s_extget);
                // objekter and brukersporringer always carry an id range, which starts with " and"
                // after the standard filter and with " where" otherwise. Example for objekter in
                // standard mode: "... where standard = 'J' and objectid > 0 and objectid <
                // 2000000000".
                if (b_std)
                {
                    GetOneTable(ref ds_data, "objekter", objconfig.sel_objekter + s_get +
                        " and objectid > 0 and objectid < 2000000000");
                }
                else
                {
                    GetOneTable(ref ds_data, "objekter", objconfig.sel_objekter + " where objectid > 0 and objectid < 2000000000");
                }
                if (b_std)
                {
                    GetOneTable(ref ds_data, "brukersporringer", objconfig.sel_brukersporringer + s_get +
                      " and indeks > 0 and indeks < 1000000000");
                }
                else
                {
                    GetOneTable(ref ds_data, "brukersporringer", objconfig.sel_brukersporringer + " where indeks > 0 and indeks < 1000000000");
                }
                GetOneTable(ref ds_data, "jtmenyelementer", objconfig.sel_jtmenyelementer + s_extget);
                GetOneTable(ref ds_data, "programtekster", objconfig.sel_programtekster + s_extgetnoeky);
                // jtparameters is loaded unfiltered in both modes, so UpdateltaRen merges against
                // every parameter row.
                GetOneTable(ref ds_data, "jtparameters", objconfig.sel_jtparameters);
            }
            catch (cDBException ex)
            {
                AddErrorMessage("GetSetupData", s_return);
            }
            catch (System.Exception ex)
            {
                AddErrorMessage("GetSetupData", s_return);
            }
            return ds_data;
        }

        private string LogInToDB(string s_username, string s_password, string s_database)
        {
            // Opens a new cDBConn with the given credentials and the provider settings from
            // cStartData. The return value is its DBStatus text.
            updateconn = new cDBConn(s_username,
                s_database,
                s_password,
                cStartData.DBProviderType, cStartData.DBProvider);
            // Before any logon (the installer) the helpers the update calls read this connection.
            if (cActiveConn.ActiveConn == null)
            {
                cActiveConn.ActiveConn = updateconn;
            }
            return updateconn.DBStatus();
        }

        /// <summary>
        /// Owner name that ExecuteTextFile writes into scripts in place of the default owner, and
        /// that CheckValidDBOwner compares with. It starts as the default owner in lower case. The
        /// three-argument constructor replaces it with cStartData.DBOwner in upper case when that
        /// is set.
        /// </summary>
        private string s_dbowner = "dravoria";
        /// <summary>
        /// Cached result of CheckNewDB; empty means not checked yet. Once filled, it is returned
        /// without another query for the life of this object.
        /// </summary>
        private string s_newdbcheck = "";

        /// <summary>
        /// Runs a full update and returns "OK" or the message that stopped it. b_upddb selects the
        /// schema scripts, default data and grants; b_updc the customer row, setup and config
        /// tables and customer script; b_updseq the sequence rebuild. Steps that always run follow:
        /// isye_seq, the GENJOBPLANFROM parameter on MSAccess/SQLServer, the dbupdatelog row, the
        /// task type and "Andre krav" updates and equipment synchronisation. Most script failures
        /// are only logged, so "OK" can come back with rows in jt_errors.xml, written with
        /// jt_status.xml in finally.
        /// </summary>
        public string UpdateDortaZaDBFromRes(bool b_new,
            string s_kundenr, string s_lisens, string s_antlis,
            string s_kundenavn, string s_setuptype, bool b_updc, bool b_upddb, bool b_updseq)
        {
            b_updconfig = b_updc;
            b_updatedatase = b_upddb;
            b_updatesequences = b_updseq;

            // New log tables are created on each call, so the XML files describe this run only.
            dt_errors = new DataTable();
            dt_errors.Columns.Add("ScriptName", Type.GetType("System.String"));
            dt_errors.Columns.Add("ScriptCommand", Type.GetType("System.String"));
            dt_errors.Columns.Add("ErrorText", Type.GetType("System.String"));
            dt_status = new DataTable();
            dt_status.Columns.Add("ScriptName", Type.GetType("System.String"));
            dt_status.Columns.Add("ScriptCommand", Type.GetType("System.String"));
            dt_status.Columns.Add("ErrorText", Type.GetType("System.String"));

            string ret = "OK";

            try
            {
                // If the connection status is not "OK", the call ends with the NOTVALIDSYSPWD text
                // and no changes.
                if (updateconn.DBStatus() == "OK")
                {
                    // A database that cStartData.IsNotDevelopmentDB rejects is not touched, and
                    // the CANNOTUPDATEDEVELOPMENTDB text is returned.
                    if (cStartData.IsNotDevelopmentDB(updateconn))
                    {
                        // Only a new installation checks the licence. A failed check throws and
                        // stops the run before any DDL.
                        if (b_new)
                        {
                            // Check License...
                            if (!cStartData.CheckLicense(updateconn, s_kundenr, s_lisens, s_antlis, true))
                            {
                                throw new cDBException(cJTApplicationText.GetJTText("NOTVALIDLICENSE"));
                            }
                        }
                        // A one-row table named dual is created on SQLServer and MSAccess so
                        // scripts that select from dual can run there. On SQLServer the insert
                        // adds its row only when that row is absent. ExecuteDDL logs the results
                        // like those of any other statement.
                        if (cStartData.DBProvider == "SQLServer")
                        {
                            this.ExecuteDDL("create table dual (dummy nvarchar(1))", "DualDefinition");
                            this.ExecuteDDL("INSERT INTO DUAL (DUMMY) SELECT ('1') WHERE NOT EXISTS (SELECT DUMMY FROM DUAL WHERE DUMMY = '1')", "DualDefinition");
                            this.ExecuteDDL("grant select on dual to public", "DualDefinition");
                        }
                        else if (cStartData.DBProvider == "MSAccess")
                        {
                            this.ExecuteDDL("create table dual (dummy text(1))", "DualDefinition");
                            this.ExecuteDDL("insert into dual (dummy) values ('1')", "DualDefinition");
                        }

                        // One new DBScripts instance serves every script read in this run.
                        dbs = new DBScripts();

                        // Schema order: the drop script, then the provider-specific role and
                        // sequence scripts, then each group's tables followed by its synonyms.
                        // Data-table indexes, further scripts and the upgrade script come next,
                        // and constraints come last, once all tables exist. b_upper is true for
                        // this group, so MSAccess and SQLServer statements are upper-cased before
                        // translation. It is switched off before the key, package, function and
                        // view scripts.
                        if (b_updatedatase)
                        {
                            b_upper = true;
                            this.ExecuteTextFile("jt_ddl_drop");
                            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                            {
                                this.ExecuteTextFile("jt_rle_sql");
                                this.ExecuteTextFile("jt_seq_sql");
                            }
                            else
                            {
                                this.ExecuteTextFile("jt_rle");
                                this.ExecuteTextFile("jt_seq");
                            }
                            this.ExecuteTextFile("jt_setuptabs_tab");
                            this.ExecuteTextFile("jt_setuptabs_syn");
                            this.ExecuteTextFile("jt_kodetabs_tab");
                            this.ExecuteTextFile("jt_kodetabs_syn");
                            this.ExecuteTextFile("jt_lobtabs_tab");
                            this.ExecuteTextFile("jt_lobtabs_syn");
                            this.ExecuteTextFile("jt_datatabs_tab");
                            this.ExecuteTextFile("jt_datatabs_syn");
                            this.ExecuteTextFile("jt_datatabs_ind");
                            this.ExecuteTextFile("isye_tabeller");
                            this.ExecuteTextFile("jt_analysemodul");
                            this.ExecuteTextFile("Betadata");
                            ExecuteTextFile("jt_ddl_upgrade");
                            this.ExecuteTextFile("jt_setuptabs_con");
                            this.ExecuteTextFile("jt_kodetabs_con");
                            this.ExecuteTextFile("jt_lobtabs_con");
                            this.ExecuteTextFile("jt_datatabs_con");
                            b_upper = false;

                            // Provider-specific scripts; jt_pkhd and jt_pkbd below run for every
                            // provider.
                            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                            {
                                this.ExecuteTextFile("jt_pk_sql");
                                this.ExecuteTextFile("OppdaterNumericSQLServer");
                            }

                            this.ExecuteTextFile("jt_pkhd");
                            this.ExecuteTextFile("jt_pkbd");

                            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                            {
                                this.ExecuteTextFile("GARDETOHelpFunctions_sql");
                                this.ExecuteTextFile("GARDETOFakt_sql");
                            }
                            else
                            {
                                this.ExecuteTextFile("GARDETOHelpFunctions_spec");
                                this.ExecuteTextFile("GARDETOHelpFunctions_body");
                                this.ExecuteTextFile("GARDETOFakt_spec");
                                this.ExecuteTextFile("GARDETOFakt_body");
                            }

                            this.ExecuteTextFile("cad_util_gardeto_spec");
                            this.ExecuteTextFile("cad_util_gardeto_body");
                            this.ExecuteTextFile("SDOgeometryIndexer");
                            this.ExecuteTextFile("db_jobber");
                            this.ExecuteTextFile("Maltallsgenerering");
                            this.ExecuteTextFile("VEASgenerering");

                            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                            {
                                this.ExecuteTextFile("isyfdvtabcolumns_sql");
                                this.ExecuteTextFile("jt_views_sql");
                            }
                            else
                            {
                                this.ExecuteTextFile("isyfdvtabcolumns");
                                this.ExecuteTextFile("jt_views");
                            }

                            // Sets the job specification task procedure code through cJobSpes,
                            // after all schema scripts have run.
                            cJobSpes.SetJobSpescificationTaskProcCode(updateconn);
                        }

                        // jt_kunde is written first, and a failure there stops the whole run.
                        // UpdateltaRen logs its own failures instead, so the config table update
                        // still runs after it.
                        if (b_updconfig)
                        {
                            ret = this.UpdateJtKunde(s_kundenr, s_lisens, s_antlis,
                                s_kundenavn, s_setuptype);
                            if (ret != "OK")
                            {
                                throw new cDBException(ret);
                            }
                            UpdateltaRen();
                            // upgrade config
                            WELDEBEX.Installasjon.gardetoConfigSQL isyconfig = new WELDEBEX.Installasjon.gardetoConfigSQL(true, cStartData.DBProvider);
                            isyconfig.UpdateConfigTables();
                        }
                        // Runs after the setup reload, with upper-casing off.
                        if (b_updatedatase)
                        {
                            b_upper = false;
                            this.ExecuteTextFile("dortazadefaultdata");
                        }
                        if (b_updatesequences)
                        {
                            this.UpdateSequences();
                        }
                        // At most one customer script runs, chosen by an exact match on
                        // cStartData.CustomerID. An ID that is not in the chain runs none.
                        if (b_updconfig)
                        {
                            // Oppdater skreddersøm for kunden...
                            if (cStartData.CustomerID == "1005")
                            {
                                this.ExecuteTextFile("EvviNor");
                            }
                            else if (cStartData.CustomerID == "2001")
                            {
                                this.ExecuteTextFile("MIBEDEXSetup");
                            }
                            else if (cStartData.CustomerID == "2050")
                            {
                                this.ExecuteTextFile("ObdazaSetup");
                            }
                            else if (cStartData.CustomerID == "1201")
                            {
                                this.ExecuteTextFile("TorreVexSetup");
                            }
                            else if (cStartData.CustomerID == "2030")
                            {
                                this.ExecuteTextFile("BranoTroSetup");
                            }
                            else if (cStartData.CustomerID == "1114")
                            {
                                this.ExecuteTextFile("ElvaBexSetup");
                            }
                            else if (cStartData.CustomerID == "1126")
                            {
                                this.ExecuteTextFile("BriteVikSetup");
                            }
                            else if (cStartData.CustomerID == "2010")
                            {
                                this.ExecuteTextFile("QUAVAVELSetup");
                            }
                            else if (cStartData.CustomerID == "1040")
                            {
                                this.ExecuteTextFile("WelviVanSetup");
                            }
                            else if (cStartData.CustomerID == "2100")
                            {
                                this.ExecuteTextFile("PelraNo");
                            }
                            else if (cStartData.CustomerID == "20726")
                            {
                                this.ExecuteTextFile("DorraLixSetup");
                            }
                            else if (cStartData.CustomerID == "1083")
                            {
                                this.ExecuteTextFile("FensaTecSetup");
                            }
                            else if (cStartData.CustomerID == "5337")
                            {
                                this.ExecuteTextFile("RenvoVan");
                            }
                            else if (cStartData.CustomerID == "1006")
                            {
                                this.ExecuteTextFile("ValraTiaSetup");
                            }
                            else if (cStartData.CustomerID == "20588")
                            {
                                this.ExecuteTextFile("TorveVexProdSetup");
                            }
                            else if (cStartData.CustomerID == "5764")
                            {
                                this.ExecuteTextFile("BelneTiaSetup");
                            }
                            else if (cStartData.CustomerID == "2110")
                            {
                                this.ExecuteTextFile("FenbeVikSetup");
                            }
                            else if (cStartData.CustomerID == "21550")
                            {
                                this.ExecuteTextFile("ObreTixSetup");
                            }
                            else if (cStartData.CustomerID == "20674")
                            {
                                this.ExecuteTextFile("DorbeNixSetup");
                            }
                            else if (cStartData.CustomerID == "1085")
                            {
                                this.ExecuteTextFile("DallenoEnergiSetup");
                            }
                            else if (cStartData.CustomerID == "20086")
                            {
                                this.ExecuteTextFile("IxbeVanSetup");
                            }
                            else if (cStartData.CustomerID == "20758")
                            {
                                this.ExecuteTextFile("GalroFenSetup");
                            }
                            else if (cStartData.CustomerID == "3416")
                            {
                                this.ExecuteTextFile("ElviTro");
                            }
                            else if (cStartData.CustomerID == "20613")
                            {
                                this.ExecuteTextFile("PeltadorSetup");
                            }
                            else if (cStartData.CustomerID == "20162")
                            {
                                this.ExecuteTextFile("ZaltaRoSetup");
                            }
                            else if (cStartData.CustomerID == "20489")
                            {
                                this.ExecuteTextFile("BraterenSetup");
                            }
                            else if (cStartData.CustomerID == "2090")
                            {
                                this.ExecuteTextFile("TeltaRen");
                            }
                            else if (cStartData.CustomerID == "21758")
                            {
                                this.ExecuteTextFile("IxdaDex");
                            }
                        }
                        // Rebuilds the sequences listed in isye_seq on every run, whatever the
                        // flags.
                        ExecuteSequenceFile("isye_seq");

                        if (b_updatedatase)
                        {
                            ExecuteGrants();
                        }
                        // On MSAccess and SQLServer the GENJOBPLANFROM parameter is set to 'Code',
                        // and the row is inserted if it does not exist.
                        if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                        {
                            if (HelpClasses.GetDBInt("select count(*) from jtparameters where parametername = 'GENJOBPLANFROM'") == 0)
                            {
                                HelpClasses.RunInsertCommand("insert into jtparameters (parametername, parametervalue) values ('GENJOBPLANFROM', 'Code')");
                            }
                            else
                            {
                                HelpClasses.RunUpdateCommand("update jtparameters set parametervalue = 'Code' where parametername = 'GENJOBPLANFROM'");
                            }
                        }
                        try
                        {
                            // Records the run in dbupdatelog with the old and new version numbers
                            // and the parts that ran. updatetype joins the codes; for example, a
                            // database and configuration run without sequences gives "DBKONF". A
                            // failure here only adds a generic error row, and the run continues.
                            string s_insert = "insert into dbupdatelog (dato_oppdatert, gml_dbversjon, ny_dbversjon, appversjon, updatetype) values (?, ?, ?, ?, ?)";
                            updateconn.NewInsertCommand(s_insert);
                            updateconn.NewParameterValue("Insert", "dato_oppdatert", "date", 0, DateTime.Now);
                            updateconn.NewParameterValue("Insert", "gml_dbversjon", "varchar2", 255, cStartData.JTDBVersion);
                            updateconn.NewParameterValue("Insert", "ny_dbversjon", "varchar2", 255, cStartData.JTAppVersion);
                            updateconn.NewParameterValue("Insert", "appversjon", "varchar2", 255, cStartData.JTAppVersion + ", " +
                                cStartData.JTAppBuildNumber + ", " + cStartData.JTAppBuildTime);
                            updateconn.NewParameterValue("Insert", "updatetype", "varchar2", 255, (b_updatedatase ? "DB" : "") +
                                (b_updconfig ? "KONF" : "") + (b_updatesequences ? "SEQ" : ""));
                            int y_isrc = -1;
                            ret = updateconn.ExecuteInsertSQL(ref y_isrc);
                            if (ret != "OK")
                            {
                                throw new cDBException(ret);
                            }
                        }
                        catch
                        {
                            AddErrorMessage("DBUPDATELOG", "Update failed");
                        }

                        // Each of the three follow-up updates returns a text. A non-OK one throws,
                        // skips the remaining steps and becomes the return value.
                        ret = CheckGeneralTaskType(updateconn);
                        if (ret != "OK")
                        {
                            throw new cDBException(ret);
                        }

                        ret = UpgradeOtherRequirements(updateconn, "Type");
                        if (ret != "OK")
                        {
                            throw new cDBException(ret);
                        }

                        ret = UpgradeOtherRequirements(updateconn, "Task");
                        if (ret != "OK")
                        {
                            throw new cDBException(ret);
                        }

						// synchronize some system data
						ModuleSynchronization.Controller.EquipmentSyncController ctr = new ModuleSynchronization.Controller.EquipmentSyncController();
						// Refreshes objects from the updated database through
						// EquipmentSyncController; this is the last step of a successful run.
						ctr.UpdateAllObjectsFromDBUpdate();
                    }
                    else
                    {
                        ret = cJTApplicationText.GetJTText("CANNOTUPDATEDEVELOPMENTDB");
                    }
                }
                else
                {
                    ret = cJTApplicationText.GetJTText("NOTVALIDSYSPWD");
                }
            }
            catch (cDBException ex)
            {
                ret = ex.JTMessage;
            }
            catch (System.Exception ex)
            {
                ret = ex.Message;
            }
            finally
            {
                // Runs on every exit path, so the logs are written even after an exception. The
                // log tables are placed in new DataSets only for writing.
                DataSet ds_errors = new DataSet();
                ds_errors.Tables.Add(dt_errors);
                ds_errors.WriteXml(cStartData.JTTempPath + "\\jt_errors.xml");
                ds_errors.Dispose();

                DataSet ds_status = new DataSet();
                ds_status.Tables.Add(dt_status);
                ds_status.WriteXml(cStartData.JTTempPath + "\\jt_status.xml");
                ds_status.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Fills empty tasktype values on std_taskproc rows whose code starts with ZB, ZJ or ZK and
        /// whose created_from_ns is not 'J' (null counts as 'N'). The value is copied from a 'J'
        /// row whose code shares the same leading part. Three passes use different leading parts:
        /// the text before the first "-", the text before the first "x", then a whole 'J' code
        /// containing neither. A fourth statement copies the types into an empty
        /// t29jobb_spesifikasjon.aktivitetstype. The SQL is not translated, and the first failure
        /// text is returned.
        /// </summary>
        public static string CheckGeneralTaskType(cDBConn dbconnection)
        {
            string ret = "OK";
            string sql = "";
            try
            {
                // Example: a 'J' row "ZB12-3" with tasktype T fills an empty non-'J' row "ZB12-7",
                // because both start with "ZB12", the text before the "-". The count subquery
                // requires exactly one 'J' row with a type under that prefix, so an ambiguous
                // prefix is left empty.
                sql = @"update std_taskproc stp set stp.tasktype = 
(select stpv.tasktype from std_taskproc stpv 
 where stpv.created_from_ns = 'J' 
 and instr(stpv.taskproc_code, '-', 1, 1) > 1 
 and substr(stp.taskproc_code, 1, instr(stpv.taskproc_code, '-', 1, 1) - 1) =
 substr(stpv.taskproc_code, 1, instr(stpv.taskproc_code, '-', 1, 1) - 1)
) where substr(stp.taskproc_code, 1, 2) in ('ZB','ZJ','ZK') 
and nvl(stp.created_from_ns, 'N') <> 'J' 
and stp.tasktype is null
and (select count(stp2.tasktype) from std_taskproc stp2 
 where stp2.created_from_ns = 'J' 
 and instr(stp2.taskproc_code, '-', 1, 1) > 1 
 and substr(stp.taskproc_code, 1, instr(stp2.taskproc_code, '-', 1, 1) - 1) =
 substr(stp2.taskproc_code, 1, instr(stp2.taskproc_code, '-', 1, 1) - 1)
) = 1";
                ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }

                // Same as the first pass, with the text before the first "x" as the prefix. Rows
                // filled by the first pass are no longer null and are left alone.
                sql = @"update std_taskproc stp set stp.tasktype = 
(select stpv.tasktype from std_taskproc stpv 
 where stpv.created_from_ns = 'J' 
 and instr(stpv.taskproc_code, 'x', 1, 1) > 1 
 and substr(stp.taskproc_code, 1, instr(stpv.taskproc_code, 'x', 1, 1) - 1) =
 substr(stpv.taskproc_code, 1, instr(stpv.taskproc_code, 'x', 1, 1) - 1)
) where substr(stp.taskproc_code, 1, 2) in ('ZB','ZJ','ZK') 
and nvl(stp.created_from_ns, 'N') <> 'J' 
and stp.tasktype is null
and (select count(stp2.tasktype) from std_taskproc stp2 
 where stp2.created_from_ns = 'J' 
 and instr(stp2.taskproc_code, 'x', 1, 1) > 1 
 and substr(stp.taskproc_code, 1, instr(stp2.taskproc_code, 'x', 1, 1) - 1) =
 substr(stp2.taskproc_code, 1, instr(stp2.taskproc_code, 'x', 1, 1) - 1) 
) = 1";
                ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }

                // The third pass is for 'J' codes with neither "-" nor "x": a row matches when its
                // code begins with the whole 'J' code, for example "ZB1205" under "ZB12".
                sql = @"update std_taskproc stp set stp.tasktype = 
(select stpv.tasktype from std_taskproc stpv 
 where stpv.created_from_ns = 'J' 
 and instr(stpv.taskproc_code, '-', 1, 1) = 0 
 and instr(stpv.taskproc_code, 'x', 1, 1) = 0 
 and substr(stp.taskproc_code, 1, length(stpv.taskproc_code)) =
 substr(stpv.taskproc_code, 1, length(stpv.taskproc_code))
) where substr(stp.taskproc_code, 1, 2) in ('ZB','ZJ','ZK') 
and nvl(stp.created_from_ns, 'N') <> 'J' 
and stp.tasktype is null
and (select count(stp2.tasktype) from std_taskproc stp2 
 where stp2.created_from_ns = 'J' 
 and instr(stp2.taskproc_code, '-', 1, 1) = 0 
 and instr(stp2.taskproc_code, 'x', 1, 1) = 0 
 and substr(stp.taskproc_code, 1, length(stp2.taskproc_code)) =
 substr(stp2.taskproc_code, 1, length(stp2.taskproc_code)) 
) = 1";
                ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }

                // Copies the filled type to job specifications with the same taskproc_code and an
                // empty aktivitetstype. The exists test limits it to codes whose type is now
                // known.
                sql = @"update t29jobb_spesifikasjon js set js.aktivitetstype = 
(select stpv.tasktype from std_taskproc stpv where js.taskproc_code = stpv.taskproc_code 
)
where substr(js.taskproc_code, 1, 2)  in ('ZB','ZJ','ZK') 
and js.aktivitetstype is null and exists 
(select 1 from std_taskproc stp where js.taskproc_code = stp.taskproc_code 
  and stp.tasktype is not null
) ";
                ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
            }
            catch (cDBException ex)
            {
                ret = ex.JTMessage;
            }
            catch (System.Exception ex)
            {
                ret = ex.Message;
            }
            return ret;
        }
                                                 
        /// <summary>
        /// Rewrites the "Andre krav" detail for task codes starting with ZB, ZJ or ZK. Mode "Type"
        /// works on the templates in std_taskproc_det and std_taskproc_det_values. Mode "Task"
        /// applies the same rules to job values in t270jobb_det and job specifications in
        /// t29jobb_spesifikasjon. Any other mode changes nothing and returns "OK". The statements
        /// run in this order because each depends on the values left by the ones before it, and the
        /// first failure text is returned.
        /// </summary>
        public static string UpgradeOtherRequirements(cDBConn dbconnection, string s_Mode)
        {
            string ret = "OK";
            string sql = "";
            try
            {
                if (s_Mode == "Type")
                {
                    // Normalises yes answers: 'ja' or 'ja.' in any case, with spaces trimmed,
                    // becomes exactly 'Ja'. The next statement does the same for 'Nei'.
                    sql = @"update std_taskproc_det std set std.def_value='Ja' where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK')
and std.description_no='Andre krav' and std.def_value <> 'Ja' and trim(lower(std.def_value)) in ('ja','ja.')";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }

                    sql = @"update std_taskproc_det std set std.def_value='Nei' where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK')
and std.description_no='Andre krav' and std.def_value <> 'Nei' and trim(lower(std.def_value)) in ('nei','nei.')";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    // Where a code has any duplicated description, its "Andre krav" row with the
                    // highest isyindex is renamed "Andre krav 2", and the next statement repeats
                    // this with " 3". Example: "Andre krav" rows at isyindex 5, 7 and 9. The first
                    // pass renames 9 to "Andre krav 2". Rows 5 and 7 are still duplicates, so the
                    // second pass renames 7 to "Andre krav 3".
                    sql = @"update std_taskproc_det std set std.description_no=std.description_no || ' 2'
 where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') 
 and std.description_no='Andre krav' and std.taskproc_code in 
(select distinct a.taskproc_code 
 from std_taskproc_det a, std_taskproc_det b 
 where a.taskproc_code=b.taskproc_code 
 and a.description_no=b.description_no 
 and a.rowid <> b.rowid
) and std.isyindex=
(select max(std2.isyindex) 
 from std_taskproc_det std2 
 where std.taskproc_code=std2.taskproc_code 
 and std2.description_no='Andre krav'
)
";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    sql = @"update std_taskproc_det std set std.description_no=std.description_no || ' 3'
where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') 
and std.description_no='Andre krav' and std.taskproc_code in 
(select distinct a.taskproc_code 
 from std_taskproc_det a, std_taskproc_det b 
 where a.taskproc_code=b.taskproc_code 
 and a.description_no=b.description_no 
 and a.rowid <> b.rowid
) and std.isyindex=
(select max(std2.isyindex) 
 from std_taskproc_det std2 
 where std.taskproc_code=std2.taskproc_code 
 and std2.description_no='Andre krav'
)
";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    // Marks "Andre krav" rows that have no field mapping as a COMBOBOX mapped to
                    // 'andrekrav'.
                    sql = @"update std_taskproc_det std set std.fieldtype='COMBOBOX',std.isyfieldmapping='andrekrav'
 where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') 
 and std.description_no='Andre krav' and std.isyfieldmapping is null
";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    // Adds the two choices Ja/Yes and Nei/No for every "Andre krav" row that has
                    // no values yet. A row that already has any value list is left alone.
                    sql = @"insert into std_taskproc_det_values (taskproc_code,isyindex,value_code,value_text,description_no,description_en,fieldtype,created_from_ns,ns_version) select  std.taskproc_code,std.isyindex,'Ja' vakue_code,'Ja' value_text,'Ja' desc_no,'Yes' desc_en,'TEKST' fieldtype,std.created_from_ns,std.ns_version from std_taskproc_det std where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') 
and std.description_no='Andre krav' and not exists (select 1 from std_taskproc_det_values stv where stv.taskproc_code=std.taskproc_code and stv.isyindex=std.isyindex)
union 
select std.taskproc_code,std.isyindex,'Nei' value_code,'Nei' value_text,'Nei' desc_no,'No' desc_en,'TEKST' fieldtype,std.created_from_ns,std.ns_version from std_taskproc_det std where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') 
and std.description_no='Andre krav' and not exists (select 1 from std_taskproc_det_values stv where stv.taskproc_code=std.taskproc_code and stv.isyindex=std.isyindex)";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    // Adds six text sub-details at isyindex 201 to 206, labelled a) to e) and x),
                    // under each code that has an "Andre krav" row. Each is added only if that
                    // index is not used yet, so a rerun inserts nothing.
                    sql = @"insert into std_taskproc_det (taskproc_code,isyindex,description_no,description_en,fieldtype,isyfieldmapping,created_from_ns,ns_version) select std.taskproc_code,201,'a) Omfang og prisgrunnlag' desc_no,'en:a) Omfang og prisgrunnlag' desc_en,'TEKST' fieldtype,'andredet' isyfieldmapping,std.created_from_ns,std.ns_version from std_taskproc_det std where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') and std.description_no='Andre krav' and not exists (select 1 from std_taskproc_det std2 where std2.taskproc_code=std.taskproc_code and std2.isyindex=201) union select std.taskproc_code,202,'b) Materialer' desc_no,'en:b) Materialer' desc_en,'TEKST' fieldtype,'andredet' isyfieldmapping,std.created_from_ns,std.ns_version from std_taskproc_det std where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') and std.description_no='Andre krav' and not exists (select 1 from std_taskproc_det std2 where std2.taskproc_code=std.taskproc_code and std2.isyindex=202) union select std.taskproc_code,203,'c) Utførelse' desc_no,'en:c) Utførelse' desc_en,'TEKST' fieldtype,'andredet' isyfieldmapping,std.created_from_ns,std.ns_version from std_taskproc_det std where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') and std.description_no='Andre krav' and not exists (select 1 from std_taskproc_det std2 where std2.taskproc_code=std.taskproc_code and std2.isyindex=203) union select std.taskproc_code,204,'d) Toleranser' desc_no,'en:d) Toleranser' desc_en,'TEKST' fieldtype,'andredet' isyfieldmapping,std.created_from_ns,std.ns_version from std_taskproc_det std where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') and std.description_no='Andre krav' and not exists (select 1 from std_taskproc_det std2 where std2.taskproc_code=std.taskproc_code and std2.isyindex=204) union select std.taskproc_code,205,'e) Prøving og kontroll' desc_no,'en:e) Prøving og kontroll' desc_en,'TEKST' fieldtype,'andredet' isyfieldmapping,std.created_from_ns,std.ns_version from std_taskproc_det std where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') and std.description_no='Andre krav' and not exists (select 1 from std_taskproc_det std2 where std2.taskproc_code=std.taskproc_code and std2.isyindex=205) union select std.taskproc_code,206,'x) Mengderegler' desc_no,'en:x) Mengderegler' desc_en,'TEKST' fieldtype,'andredet' isyfieldmapping,std.created_from_ns,std.ns_version from std_taskproc_det std where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') and std.description_no='Andre krav' and not exists (select 1 from std_taskproc_det std2 where std2.taskproc_code=std.taskproc_code and std2.isyindex=206)";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    // Before answers are forced to Ja or Nei, any other text in "Andre krav" is
                    // copied into the empty isyindex 203 detail of the same code so it is kept.
                    // This must run before the next statement overwrites that text with 'Ja'.
                    sql = @"update std_taskproc_det std set std.def_value= (select stdv.def_value from std_taskproc_det stdv where std.taskproc_code=stdv.taskproc_code and 
   stdv.description_no='Andre krav') where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') and std.isyindex=203 and std.def_value is null and exists (select 1 from std_taskproc_det std2 where std2.taskproc_code=std.taskproc_code and std2.description_no='Andre krav'
  and lower(std2.def_value) not in ('ja','nei') )";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    // Any remaining "Andre krav" value that is not ja or nei becomes 'Ja'. A null
                    // value does not satisfy NOT IN, so it stays null.
                    sql = @"update std_taskproc_det std set std.def_value='Ja' where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') and std.description_no='Andre krav' and lower(std.def_value) not in ('ja','nei') ";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    // A 'Ja' becomes 'Nei' when none of the details 201 to 206 of that code has a
                    // value.
                    sql = @"update std_taskproc_det std set std.def_value='Nei' where substr(std.taskproc_code,1,2) in ('ZB','ZJ','ZK') and std.def_value='Ja' and std.description_no='Andre krav' and not exists (select 1 from std_taskproc_det std2 
where std.taskproc_code=std2.taskproc_code 
and std2.isyindex between 201 and 206 
and std2.def_value is not null )";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                }
                else if (s_Mode == "Task")
                {
                    // Task mode starts with the same ja/nei normalisation, on job values whose
                    // tek_nr is the "Andre krav" isyindex of the job's task code.
                    sql = @"update t270jobb_det jd set jd.tekn_verdi='Ja' 
 where exists (select 1 from t29jobb_spesifikasjon js2 join std_taskproc_det std2
   on js2.taskproc_code=std2.taskproc_code and std2.description_no='Andre krav' 
  where substr(js2.taskproc_code,1,2) in ('ZB','ZJ','ZK') 
  and jd.objid=js2.objectid and jd.tek_nr=std2.isyindex and jd.tekn_verdi <> 'Ja'
and trim(lower(jd.tekn_verdi)) in ('ja','ja.'))";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    sql = @"update t270jobb_det jd set jd.tekn_verdi='Nei' 
 where exists (select 1 from t29jobb_spesifikasjon js2 join std_taskproc_det std2
   on js2.taskproc_code=std2.taskproc_code and std2.description_no='Andre krav' 
  where substr(js2.taskproc_code,1,2) in ('ZB','ZJ','ZK') 
  and jd.objid=js2.objectid and jd.tek_nr=std2.isyindex and jd.tekn_verdi <> 'Nei'
and trim(lower(jd.tekn_verdi)) in ('nei','nei.'))";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    // Creates an empty t270jobb_det row for each detail defined for a ZB/ZJ/ZK
                    // job's task code that the job lacks, including the 201 to 206 details added
                    // in Type mode.
                    sql = @"insert into t270jobb_det (objid,tek_nr,tekn_verdi)
 select js.objectid,std.isyindex,null 
  from t29jobb_spesifikasjon js join std_taskproc_det std
    on js.taskproc_code=std.taskproc_code 
   where substr(js.taskproc_code,1,2) in ('ZB','ZJ','ZK') and not exists (select 1 from t270jobb_det jd 
   where js.objectid=jd.objid and std.isyindex=jd.tek_nr
  )";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    // Copies a free-text "Andre krav" answer into the job's empty detail 203,
                    // before the next statement replaces that answer with 'Ja'.
                    sql = @"update t270jobb_det jd set jd.tekn_verdi=(select jdv.tekn_verdi 
 from t270jobb_det jdv join t29jobb_spesifikasjon jsv on jdv.objid=jsv.objectid
  join std_taskproc_det stdv on jsv.taskproc_code=stdv.taskproc_code and jdv.tek_nr=stdv.isyindex 
and stdv.description_no='Andre krav'
 where substr(jsv.taskproc_code,1,2) in ('ZB','ZJ','ZK') 
 and jd.objid=jdv.objid) where jd.tek_nr=203 and jd.tekn_verdi is null
and exists (select 1 from t270jobb_det jd2 
 join t29jobb_spesifikasjon js2 on jd2.objid=js2.objectid 
 join std_taskproc_det std2 on js2.taskproc_code=std2.taskproc_code and jd2.tek_nr=std2.isyindex and 
   std2.description_no='Andre krav' 
 where substr(js2.taskproc_code,1,2) in ('ZB','ZJ','ZK') 
 and jd.objid=jd2.objid 
 and lower(jd2.tekn_verdi) not in ('ja','nei') )";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    sql = @"update t270jobb_det jd set jd.tekn_verdi='Ja' where exists (select 1 from t29jobb_spesifikasjon js2 
 join std_taskproc_det std2 on js2.taskproc_code=std2.taskproc_code and std2.description_no='Andre krav' 
 where substr(js2.taskproc_code,1,2) in ('ZB','ZJ','ZK') 
 and jd.objid=js2.objectid 
 and jd.tek_nr=std2.isyindex 
 and lower(jd.tekn_verdi) not in ('ja','nei'))";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    // Turns 'Ja' into 'Nei' for jobs whose details 201 to 206 are all empty.
                    sql = @"update t270jobb_det jd set jd.tekn_verdi='Nei' where jd.tekn_verdi='Ja' and exists (select 1 from t29jobb_spesifikasjon js2 
 join std_taskproc_det std2 on js2.taskproc_code=std2.taskproc_code and std2.description_no='Andre krav' 
 where substr(js2.taskproc_code,1,2) in ('ZB','ZJ','ZK') 
 and jd.objid=js2.objectid 
 and jd.tek_nr=std2.isyindex 
 ) and not exists (select 1 from t270jobb_det jd2 
 where jd.objid=jd2.objid 
 and jd2.tek_nr between 201 and 206 
 and jd2.tekn_verdi is not null )";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                    // Marks jobs answered 'Ja' by appending "A" to js_taskproc_code, so "ZB100"
                    // becomes "ZB100A". The not-like test stops a second run from adding another
                    // "A".
                    sql = @"update t29jobb_spesifikasjon js set js.js_taskproc_code=js.js_taskproc_code || 'A' 
 where substr(js.taskproc_code,1,2) in ('ZB','ZJ','ZK') and exists 
(select 1 from t270jobb_det jd 
  join std_taskproc_det std on 
 std.description_no='Andre krav' 
 where js.taskproc_code=std.taskproc_code 
 and js.objectid=jd.objid 
 and jd.tek_nr=std.isyindex 
 and jd.tekn_verdi='Ja'
) and js.js_taskproc_code not like '%A'";
                    ret = HelpClasses.RunUpdateCommand(dbconnection, sql);
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }


                }
            }
            catch (cDBException ex)
            {
                ret = ex.JTMessage;
            }
            catch (System.Exception ex)
            {
                ret = ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds the id generator for one table column so the next id is one above the highest
        /// value stored. For a table starting with LEAOUT, the matching LEALOG table is read too,
        /// and the higher maximum wins. SQLServer and MSAccess get a SEQTB_ table with an IDENTITY
        /// column and a SEQSP_ procedure that inserts a row and returns scope_identity(). Other
        /// providers get a real sequence with a grant and a public synonym. Empty table or column
        /// names do nothing.
        /// </summary>
        private void CreateIDSequences(string s_table, string s_column)
        {
            try
            {
                // ExecuteSequenceFile always fills in a column name (TABLE_ID when none is given),
                // so only an empty table name reaches the skip.
                if (s_table.Length > 0 && s_column.Length > 0)
                {
                    string s_ddl = "";
                    // Table and column are joined with two underscores; for example, table ORDERS
                    // and column ORDERS_ID give ORDERS__ORDERS_ID.
                    string s_seq = s_table + "__" + s_column;
                    int curr_seqval = 0;
                    int new_seqval = 0;
                    try
                    {
                        // The sequence is read once before it is dropped, and a throw there only
                        // sets curr_seqval to 0.
                        updateconn.NextSequenceId(ref curr_seqval, s_seq);
                    }
                    catch
                    {
                        curr_seqval = 0;
                    }
                    int new_seqval2 = 0;
                    try
                    {
                        // Example: LEAOUT_X has a maximum of 10 and LEALOG_X a maximum of 50.
                        // new_seqval2 becomes 50 and replaces 10 below, so the sequence starts at
                        // 51.
                        if (s_table.StartsWith("LEAOUT"))
                        {
                            try
                            {
                                updateconn.GetInteger("select max(" + s_column + ") from " + s_table.Replace("LEAOUT",
                                    "LEALOG"), ref new_seqval2);
                            }
                            catch
                            {
                                new_seqval2 = 0;
                            }
                        }
                        // If the query throws, the maximum counts as 0 and the sequence starts at
                        // 1.
                        updateconn.GetInteger("select max(" + s_column + ") from " + s_table, ref new_seqval);
                    }
                    catch
                    {
                        new_seqval = 0;
                    }
                    if (new_seqval2 > new_seqval)
                    {
                        new_seqval = new_seqval2;
                    }
                    // One above the maximum, so the first id handed out is not already in use.
                    new_seqval++;
                    if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                    {
                        // SQL Server objects are dropped only when sys.objects lists them, so a
                        // first run has nothing to drop and nothing fails.
                        s_ddl = "IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'SEQSP_" +
                            s_seq + "') AND type in (N'P', N'PC')) DROP PROCEDURE SEQSP_" + s_seq;
                        ExecuteDDL(s_ddl, "CreateIDSequences");
                        s_ddl = "IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'SEQTB_" +
                            s_seq + "') AND type in (N'U')) DROP TABLE SEQTB_" + s_seq;
                        ExecuteDDL(s_ddl, "CreateIDSequences");
                        // The IDENTITY seed is the computed start value, with a step of 1.
                        s_ddl = "CREATE TABLE SEQTB_" + s_seq + "(id numeric(38, 0) IDENTITY(" +
                            new_seqval.ToString() + ",1) NOT NULL)";
                        ExecuteDDL(s_ddl, "CreateIDSequences");
                        s_ddl = "CREATE PROCEDURE SEQSP_" + s_seq + " @curval numeric(38,0) out as insert SEQTB_" + s_seq +
                            " default values set @curval = scope_identity()";
                        ExecuteDDL(s_ddl, "CreateIDSequences");
                        s_ddl = "GRANT EXECUTE ON SEQSP_" + s_seq + " TO JT_HJELP";
                        ExecuteDDL(s_ddl, "CreateIDSequences");
                    }
                    else
                    {
                        // The drop is sent without checking whether the sequence exists.
                        // ExecuteDDL's ignore rules decide whether a failing drop, for example on
                        // a first run, is logged to dt_errors.
                        s_ddl = "DROP SEQUENCE " + s_seq;
                        ExecuteDDL(s_ddl, "CreateIDSequences");
                        // Example: a maximum of 41 gives "START WITH 42", and the sequence then
                        // counts up by 1 to 99999999 without cycling.
                        s_ddl = "CREATE SEQUENCE " + s_seq +
                        " INCREMENT BY 1 START WITH " + new_seqval.ToString() + " MAXVALUE 99999999 MINVALUE 1" +
                        " NOCYCLE CACHE 20";
                        ExecuteDDL(s_ddl, "CreateIDSequences");
                        s_ddl = "GRANT SELECT ON " + s_seq + " TO JT_HJELP";
                        ExecuteDDL(s_ddl, "CreateIDSequences");
                        s_ddl = "DROP PUBLIC SYNONYM " + s_seq;
                        ExecuteDDL(s_ddl, "CreateIDSequences");
                        s_ddl = "CREATE PUBLIC SYNONYM " + s_seq +
                            " FOR " + cStartData.DBOwner.ToUpper() + "." + s_seq;
                        ExecuteDDL(s_ddl, "CreateIDSequences");
                    }
                }
            }
            catch (cDBException ex)
            {
                AddErrorMessage("CreateIDSequences", ex.JTMessage);
            }
            catch (System.Exception ex)
            {
                AddErrorMessage("CreateIDSequences", ex.Message);
            }
        }

        /// <summary>
        /// Reads a list script in which each line names a table and, after a space, optionally a
        /// column, and calls CreateIDSequences for each line. Example: "ORDERS" gives column
        /// ORDERS_ID, and "ORDERS ORDER_NO" gives column ORDER_NO. A blank line gives an empty
        /// table name, which CreateIDSequences ignores.
        /// </summary>
        public void ExecuteSequenceFile(string s_filename)
        {
            try
            {
                if (dbs == null)
                {
                    dbs = new DBScripts();
                }
                // The extra "\n" makes the last line end in a newline, so the loop processes it
                // too.
                string strread = dbs.GetTextFile(s_filename) + "\n";
                int i = strread.IndexOf('\n');
                while (i > -1 && strread.Length > 0)
                {
                    i = strread.IndexOf('\n');

                    if (i > -1)
                    {
                        // Splits off the first line and keeps the rest in strread; the loop ends
                        // when no newline is left.
                        string s_seq = strread.Substring(0, i);
                        try
                        {
                            strread = strread.Substring(i + 1);
                        }
                        catch
                        {
                            strread = "";
                        }
                        // Trim also removes a "\r" left by Windows line endings.
                        s_seq = s_seq.Trim();

                        string s_table = s_seq;
                        string s_column = "";
                        if (s_seq.Contains(" "))
                        {
                            s_table = s_seq.Substring(0, s_seq.IndexOf(" "));
                            s_column = s_seq.Substring(s_seq.IndexOf(" ") + 1);
                        }
                        if (s_column.Length == 0)
                        {
                            s_column = s_table + "_ID";
                        }
                        CreateIDSequences(s_table, s_column);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AddErrorMessage("ExecuteSequenceFile", ex.Message);
            }
        }

        /// <summary>
        /// Grants the rights listed in gardeto_roller_tabeller, ordered by table. Failures are hidden,
        /// so missing tables or roles do not show as errors.
        /// </summary>
        public void ExecuteGrants()
        {
            try
            {
                DataTable dt_roller_tabeller = HelpClasses.CreateDataTable("gardeto_roller_tabeller");
                updateconn.GetDataTable(ref dt_roller_tabeller, "select * from gardeto_roller_tabeller order by tabell_navn");
                this.ExecuteGrants(dt_roller_tabeller);
            }
            catch (System.Exception ex)
            {
                AddErrorMessage("ExecuteSequenceFile", ex.Message);
            }
        }

        /// <summary>
        /// Sends one GRANT per row with errors hidden, so failures appear only in dt_status. A
        /// felt_navn holding the text "NULL" grants on the whole table; any other value grants on
        /// that column. Example: rettighet SELECT, tabell_navn T, rolle_navn R and felt_navn A give
        /// "GRANT SELECT (A) ON T TO R".
        /// </summary>
        public void ExecuteGrants(DataTable dt)
        {
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["felt_navn"].ToString() == "NULL")
                    {
                        // Grant on entire table
                        string s_ddl = "GRANT " + dr["rettighet"].ToString() + " ON " + dr["tabell_navn"].ToString() +
                                                    " TO " + dr["rolle_navn"].ToString();
                        this.ExecuteDDL(s_ddl, "ExecuteGrants", true);
                    }
                    else
                    {
                        // Grant on one single column
                        string s_ddl = "GRANT " + dr["rettighet"].ToString() + " (" + dr["felt_navn"].ToString() +
                                        ") ON " + dr["tabell_navn"].ToString() +
                                                    " TO " + dr["rolle_navn"].ToString();
                        this.ExecuteDDL(s_ddl, "ExecuteGrants", true);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AddErrorMessage("ExecuteSequenceFile", ex.Message);
            }
        }

        /// <summary>
        /// Moves the IMAGE, DOCUMENT and OBJID generators past the ids already stored. IMAGE and
        /// DOCUMENT restart one above their table maximum when that maximum is at least the value
        /// NextSequenceId gives. OBJID counts downward and restarts one below the lowest id in
        /// eight tables when that is not above its current value. A failing read throws and skips
        /// the rest; DDL failures are only logged by ExecuteDDL.
        /// </summary>
        private void UpdateSequences()
        {
            string ret = "OK";

            try
            {
                string s_ddl = "";
                int curr_seqval = 0;
                int new_seqval = 0;

                ret = updateconn.NextSequenceId(ref curr_seqval, "IMAGE");
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                // The image id column name comes from cStartData.ImageFieldName.
                ret = updateconn.GetInteger("select max(" + cStartData.ImageFieldName +
                    ") from image_org", ref new_seqval);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                // Example: NextSequenceId gives 1200 and the highest image id is 1500, so the
                // sequence restarts at 1501. With a highest id of 900, nothing changes.
                if (new_seqval >= curr_seqval)
                {
                    new_seqval++;
                    if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                    {
                        // Same SEQTB_/SEQSP_ emulation as in CreateIDSequences, with the fixed
                        // names SEQTB_IMAGE_SEQ and SEQSP_IMAGE_SEQ.
                        s_ddl = "IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'SEQSP_IMAGE_SEQ') " +
                            "AND type in (N'P', N'PC')) DROP PROCEDURE SEQSP_IMAGE_SEQ";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'SEQTB_IMAGE_SEQ') " +
                            "AND type in (N'U')) DROP TABLE SEQTB_IMAGE_SEQ";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "CREATE TABLE SEQTB_IMAGE_SEQ(id numeric(38, 0) IDENTITY(" +
                            new_seqval.ToString() + ",1) NOT NULL)";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "CREATE PROCEDURE SEQSP_IMAGE_SEQ @curval numeric(38,0) out as insert SEQTB_IMAGE_SEQ" +
                            " default values set @curval = scope_identity()";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "GRANT EXECUTE ON SEQSP_IMAGE_SEQ TO JT_HJELP";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                    }
                    else
                    {
                        // Other providers: IMAGE_SEQ is dropped and recreated counting up from the
                        // new start, then granted and given a public synonym as in
                        // CreateIDSequences.
                        s_ddl = "DROP SEQUENCE IMAGE_SEQ";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "CREATE SEQUENCE IMAGE_SEQ" +
                        " INCREMENT BY 1 START WITH " + new_seqval.ToString() + " MAXVALUE 99999999 MINVALUE 1" +
                        " NOCYCLE CACHE 20";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "GRANT SELECT ON IMAGE_SEQ TO JT_HJELP";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "DROP PUBLIC SYNONYM IMAGE_SEQ";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "CREATE PUBLIC SYNONYM IMAGE_SEQ" +
                            " FOR " + cStartData.DBOwner.ToUpper() + ".IMAGE_SEQ";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                    }
                }

                ret = updateconn.NextSequenceId(ref curr_seqval, "DOCUMENT");
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                ret = updateconn.GetInteger("select max(document) from documents", ref new_seqval);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                // DOCUMENT follows the same rule as IMAGE, using the highest document number in
                // documents.
                if (new_seqval >= curr_seqval)
                {
                    new_seqval++;
                    if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                    {
                        s_ddl = "IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'SEQSP_DOCUMENT_SEQ') " +
                            "AND type in (N'P', N'PC')) DROP PROCEDURE SEQSP_DOCUMENT_SEQ";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'SEQTB_DOCUMENT_SEQ') " +
                            "AND type in (N'U')) DROP TABLE SEQTB_DOCUMENT_SEQ";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "CREATE TABLE SEQTB_DOCUMENT_SEQ(id numeric(38, 0) IDENTITY(" +
                            new_seqval.ToString() + ",1) NOT NULL)";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "CREATE PROCEDURE SEQSP_DOCUMENT_SEQ @curval numeric(38,0) out as insert SEQTB_DOCUMENT_SEQ" +
                            " default values set @curval = scope_identity()";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "GRANT EXECUTE ON SEQSP_DOCUMENT_SEQ TO JT_HJELP";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                    }
                    else
                    {
                        s_ddl = "DROP SEQUENCE DOCUMENT_SEQ";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "CREATE SEQUENCE DOCUMENT_SEQ" +
                        " INCREMENT BY 1 START WITH " + new_seqval.ToString() + " MAXVALUE 99999999 MINVALUE 1" +
                        " NOCYCLE CACHE 20";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "GRANT SELECT ON DOCUMENT_SEQ TO JT_HJELP";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "DROP PUBLIC SYNONYM DOCUMENT_SEQ";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                        s_ddl = "CREATE PUBLIC SYNONYM DOCUMENT_SEQ" +
                            " FOR " + cStartData.DBOwner.ToUpper() + ".DOCUMENT_SEQ";
                        ret = ExecuteDDL(s_ddl, "UpdateSequences");
                    }
                }

                ret = updateconn.NextSequenceId(ref curr_seqval, "OBJECT");
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                // Starts at 0, so only negative ids can lower it. The minimum over utstyr and the
                // seven tables after it becomes the new starting point.
                new_seqval = 0;
                int new_seqvalcol = 0;
                ret = updateconn.GetInteger("select min(objid) from utstyr", ref new_seqvalcol);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                if (new_seqvalcol < new_seqval)
                {
                    new_seqval = new_seqvalcol;
                }
                ret = updateconn.GetInteger("select min(objectid) from t24jobb_historikk", ref new_seqvalcol);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                if (new_seqvalcol < new_seqval)
                {
                    new_seqval = new_seqvalcol;
                }
                ret = updateconn.GetInteger("select min(objectid) from t29jobb_spesifikasjon", ref new_seqvalcol);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                if (new_seqvalcol < new_seqval)
                {
                    new_seqval = new_seqvalcol;
                } 
                ret = updateconn.GetInteger("select min(objectid) from t243individ", ref new_seqvalcol);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                if (new_seqvalcol < new_seqval)
                {
                    new_seqval = new_seqvalcol;
                }
                ret = updateconn.GetInteger("select min(objectid) from t160tilstander", ref new_seqvalcol);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                if (new_seqvalcol < new_seqval)
                {
                    new_seqval = new_seqvalcol;
                }
                ret = updateconn.GetInteger("select min(objectid) from t119feil", ref new_seqvalcol);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                if (new_seqvalcol < new_seqval)
                {
                    new_seqval = new_seqvalcol;
                }
                ret = updateconn.GetInteger("select min(objectid) from t110dok_dokument", ref new_seqvalcol);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                if (new_seqvalcol < new_seqval)
                {
                    new_seqval = new_seqvalcol;
                }
                ret = updateconn.GetInteger("select min(objectid) from objekter", ref new_seqvalcol);
                if (ret != "OK")
                {
                    throw new cDBException(ret);
                }
                if (new_seqvalcol < new_seqval)
                {
                    new_seqval = new_seqvalcol;
                }
                // Example: NextSequenceId gives -500 and the lowest id is -812, so OBJID_SEQ
                // restarts at -813 and counts down by 1. This part has no provider branch; on
                // MSAccess and SQLServer the statements pass through TranslateSQLDDL, which
                // empties the synonym statements.
                if (new_seqval <= curr_seqval)
                {
                    new_seqval--;
                    s_ddl = "DROP SEQUENCE OBJID_SEQ";
                    ret = ExecuteDDL(s_ddl, "UpdateSequences");
                    s_ddl = "CREATE SEQUENCE OBJID_SEQ" +
                    " INCREMENT BY -1 START WITH " + new_seqval.ToString() + " NOMAXVALUE" +
                    " MINVALUE -9999999999999999 NOCYCLE NOCACHE";
                    ret = ExecuteDDL(s_ddl, "UpdateSequences");
                    s_ddl = "GRANT SELECT ON OBJID_SEQ TO JT_HJELP";
                    ret = ExecuteDDL(s_ddl, "UpdateSequences");
                    s_ddl = "DROP PUBLIC SYNONYM OBJID_SEQ";
                    ret = ExecuteDDL(s_ddl, "UpdateSequences");
                    s_ddl = "CREATE PUBLIC SYNONYM OBJID_SEQ" +
                        " FOR " + cStartData.DBOwner.ToUpper() + ".OBJID_SEQ";
                    ret = ExecuteDDL(s_ddl, "UpdateSequences");
                }
            }
            catch (cDBException ex)
            {
                ret = ex.JTMessage;
            }
            catch (System.Exception ex)
            {
                ret = ex.Message;
            }
        }

        /// <summary>
        /// Writes two files into the folder s_filename: isydravoriadb.xml with the schema read by
        /// GetDBDef, and isydravoriasetup.xml with the standard setup rows. Both carry an inline
        /// schema, so ReadXml with ReadSchema can load them. Exceptions are ignored, and "OK" is
        /// always returned.
        /// </summary>
        public string WriteDBDefToXML(string s_filename)
        {
            try
            {
                DataSet ds_dbdef = GetDBDef();
                ds_dbdef.WriteXml(s_filename + "\\isydravoriadb.xml", XmlWriteMode.WriteSchema);
                DataSet ds_data = GetSetupData("GetSTD");
                ds_data.WriteXml(s_filename + "\\isydravoriasetup.xml", XmlWriteMode.WriteSchema);
            }
            catch (System.Exception ex)
            {
            }
            return "OK";
        }

        /// <summary>
        /// Writes the current schema definition to the given file path without an inline schema and
        /// returns "OK"; exceptions reach the caller.
        /// </summary>
        public string CheckDBDef(string s_filename)
        {
            DataSet ds_dbdef = GetDBDef();
            ds_dbdef.WriteXml(s_filename);
            return "OK";
        }

        /// <summary>
        /// Returns "OK" when jt_kunde holds exactly one row; otherwise it returns the
        /// MISSINGCUSTINFO text or the failure message. The result is cached in s_newdbcheck and
        /// returned on later calls without a query.
        /// </summary>
        public string CheckNewDB()
        {
            if (s_newdbcheck == null || s_newdbcheck.Length == 0)
            {
                string s_return = "OK";

                DataSet ds_data = new DataSet();

                try
                {
                    if (updateconn.DBStatus() == "OK")
                    {
                        // Only kundenr and navn are read; the row count alone decides the result.
                        s_return = updateconn.GetDataSet(ref ds_data, "jt_kunde", "select kundenr, navn from jt_kunde");
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                        if (ds_data.Tables["jt_kunde"] != null)
                        {
                            // Zero rows and several rows both give MISSINGCUSTINFO.
                            if (ds_data.Tables["jt_kunde"].Rows.Count == 1)
                            {
                                s_return = "OK";
                            }
                            else
                            {
                                s_return = cJTApplicationText.GetJTText("MISSINGCUSTINFO");
                            }
                        }
                        else
                        {
                            s_return = cJTApplicationText.GetJTText("MISSINGCUSTINFO");
                        }
                    }
                }
                catch (cDBException ex)
                {
                    s_return = ex.JTMessage;
                }
                catch (System.Exception ex)
                {
                    s_return = ex.Message;
                }
                s_newdbcheck = s_return;
                return s_newdbcheck;
            }
            else
            {
                return s_newdbcheck;
            }
        }

        /// <summary>
        /// Returns true when s_user equals the owner name, ignoring case. s_dbowner is looked up
        /// only when empty: it is read from the DBOwner parameter in jtparameters when CheckNewDB
        /// succeeds, and otherwise set to s_user. Any exception, such as one caused by a null
        /// s_user, gives false.
        /// </summary>
        public bool CheckValidDBOwner(string s_user)
        {
            bool b_return = false;
            try
            {
                if (s_dbowner == null || s_dbowner.Length == 0)
                {
                    if (this.CheckNewDB() == "OK")
                    {
                        s_dbowner = HelpClasses.GetDBText("select parametervalue from jtparameters where parametername = 'DBOwner'").ToString();
                        if (s_dbowner == null || s_dbowner.Length == 0)
                        {
                            s_dbowner = "dravoria";
                        }
                    }
                    else
                    {
                        s_dbowner = s_user;
                    }
                }
                if (s_dbowner.ToLower() == s_user.ToLower())
                {
                    b_return = true;
                }
            }
            catch (cDBException ex)
            {
            }
            catch (System.Exception ex)
            {
            }
            return b_return;
        }

        /// <summary>
        /// Reads the owner's schema from the dba_* dictionary views into one DataSet, one table per
        /// view. Each table gets a nokkel column built by joining its identifying columns, which
        /// CheckTables uses as the comparison key. The first failing query stops the reads and is
        /// logged, leaving only the tables read so far. If the connection status is not "OK", the
        /// DataSet comes back empty.
        /// </summary>
        private DataSet GetDBDef()
        {
            DataSet ds = new DataSet();

            string s_return = "OK";

            try
            {
                if (updateconn.DBStatus() == "OK")
                {
                    s_return = updateconn.GetDataSet(ref ds, "dba_tables", "select table_name as nokkel, table_name from dba_tables " +
                        "where owner = '" + cStartData.DBOwner.ToUpper() + "' order by 1");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    // Example: column ID of table ORDERS with type NUMBER, length 22, precision 10
                    // and scale 0 gives nokkel "ORDERSIDNUMBER22100". A null precision or scale
                    // counts as 0.
                    s_return = updateconn.GetDataSet(ref ds, "dba_tab_columns", "select table_name || column_name || data_type || " +
                        "to_char(data_length) || to_char(nvl(data_precision,0)) || to_char(nvl(data_scale,0)) as nokkel, " +
                        "table_name, column_name, data_type, data_length, data_precision, data_scale from dba_tab_columns where owner = '"
                        + cStartData.DBOwner.ToUpper() + "' order by 1, 2");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    // Constraint names starting with SYS are left out, here and in the
                    // constraint-column, index and index-column reads.
                    s_return = updateconn.GetDataSet(ref ds, "dba_constraints", "select table_name || constraint_name as nokkel, table_name, " +
                        "constraint_name, constraint_type from dba_constraints where owner = '"
                        + cStartData.DBOwner.ToUpper() + "' and constraint_name not like 'SYS%' order by 1, 2");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = updateconn.GetDataSet(ref ds, "dba_cons_columns", "select table_name || constraint_name || column_name as nokkel, " +
                        "table_name, constraint_name, column_name from dba_cons_columns where owner = '" + cStartData.DBOwner.ToUpper() +
                        "' and constraint_name not like 'SYS%' order by 1, 2, 3");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = updateconn.GetDataSet(ref ds, "dba_indexes", "select table_name || index_name as nokkel, table_name, index_name, " +
                        "index_type from dba_indexes where owner = '" + cStartData.DBOwner.ToUpper() + "' and index_name not like 'SYS%' order by 1, 2");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = updateconn.GetDataSet(ref ds, "dba_ind_columns", "select table_name || index_name || column_name as nokkel, " +
                        "table_name, index_name, column_name from dba_ind_columns where index_owner = '" + cStartData.DBOwner.ToUpper() +
                        "' and index_name not like 'SYS%' order by 1, 2, 3");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    // Roles and privileges are filtered by the JT_ or ISYE_ name prefixes rather
                    // than by owner.
                    s_return = updateconn.GetDataSet(ref ds, "dba_roles", "select role as nokkel, role from dba_roles where " +
                        "role like 'JT_%' or role like 'ISYE_%' order by 1");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = updateconn.GetDataSet(ref ds, "dba_role_privs", "select grantee || granted_role as nokkel, grantee, granted_role, " +
                        "admin_option, default_role from dba_role_privs where grantee like 'JT_%' and granted_role like 'JT_%' order by 1, 2");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = updateconn.GetDataSet(ref ds, "dba_col_privs", "select grantee || table_name || column_name || grantor || privilege as nokkel, " +
                        "grantee, table_name, column_name, grantor, privilege, grantable from dba_col_privs where grantee like 'JT_%' order by 1, 2, 3, 4, 5");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = updateconn.GetDataSet(ref ds, "dba_tab_privs", "select grantee || table_name || grantor || privilege as nokkel, " +
                        "grantee, table_name, grantor, privilege, grantable from dba_tab_privs where grantee like 'JT_%' order by 1, 2, 3, 4");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = updateconn.GetDataSet(ref ds, "dba_views", "select view_name as nokkel, view_name from dba_views where owner = '"
                        + cStartData.DBOwner.ToUpper() + "' order by 1");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = updateconn.GetDataSet(ref ds, "dba_sequences", "select sequence_name as nokkel, sequence_name from dba_sequences where sequence_owner = '"
                        + cStartData.DBOwner.ToUpper() + "' order by 1");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = updateconn.GetDataSet(ref ds, "dba_synonyms", "select synonym_name as nokkel, synonym_name from dba_synonyms where owner = '"
                        + cStartData.DBOwner.ToUpper() + "' order by 1");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = updateconn.GetDataSet(ref ds, "dba_triggers", "select table_name || trigger_name as nokkel, table_name, " +
                        "trigger_name, trigger_type from dba_triggers where owner = '" + cStartData.DBOwner.ToUpper() + "' order by 1");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    s_return = updateconn.GetDataSet(ref ds, "dba_objects", "select object_name || object_type as nokkel, object_name, " +
                        "object_type from dba_objects where owner = '" + cStartData.DBOwner.ToUpper() + "' and (object_type = 'FUNCTION' or " +
                        "object_type = 'PROCEDURE' or object_type = 'PACKAGE' or object_type = 'PACKEAGE_BODY') order by 1");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                }
                else
                {
                    s_return = cJTApplicationText.GetJTText("WRONGPWD");
                }
            }
            catch (cDBException ex)
            {
                AddErrorMessage("GetDBDef", s_return);
            }
            catch (System.Exception ex)
            {
                AddErrorMessage("GetDBDef", s_return);
            }
            return ds;
        }

        /// <summary>
        /// Adds one difference row to dt_result. dba_tables rows are named by table_name, others by
        /// nokkel. b_master true means the row exists only in the reference set and gives "... does
        /// not exist in database"; false means it exists only in the current database and gives
        /// "... does not exist in default database". Example: reference table ORDERS absent here
        /// gives ViewName dba_tables, ObjectName ORDERS and "Table does not exist in database".
        /// </summary>
        public void GetErrorMessage(string s_tab, DataRow dr, bool b_master, ref DataTable dt_result)
        {
            DataRow drn = dt_result.NewRow();
            drn["ViewName"] = s_tab;
            if (s_tab.ToLower() == "dba_tables")
            {
                drn["ObjectName"] = dr["table_name"].ToString();
                drn["ErrorText"] = "Table does not exist ";
            }
            else
            {
                drn["ObjectName"] = dr["nokkel"].ToString();
                drn["ErrorText"] = "Object does not exist ";
            }
            if (b_master)
            {
                drn["ErrorText"] = (string)drn["ErrorText"] + "in database";
            }
            else
            {
                drn["ErrorText"] = (string)drn["ErrorText"] + "in default database";
            }
            dt_result.Rows.Add(drn);
        }

        /// <summary>
        /// Compares one named table of two DataSets by nokkel and reports, through GetErrorMessage,
        /// the keys found on only one side. ht_compare holds the keys from ds_master, and ht_master
        /// holds those from ds_this. Keys must be unique within each side, since Hashtable.Add
        /// throws on a repeat. A table absent on one side makes every row on the other side a
        /// difference.
        /// </summary>
        public void CheckTables(string s_tab, DataSet ds_this, DataSet ds_master, ref DataTable dt_result)
        {
            Hashtable ht_compare = new Hashtable();
            Hashtable ht_master = new Hashtable();
            if (ds_master.Tables[s_tab] != null)
            {
                foreach (DataRow dr in ds_master.Tables[s_tab].Rows)
                {
                    ht_compare.Add(dr["nokkel"].ToString(), dr);
                }
            }
            if (ds_this.Tables[s_tab] != null)
            {
                foreach (DataRow dr in ds_this.Tables[s_tab].Rows)
                {
                    ht_master.Add(dr["nokkel"].ToString(), dr);
                    if (!ht_compare.ContainsKey(dr["nokkel"].ToString()))
                    {
                        GetErrorMessage(s_tab, dr, false, ref dt_result);
                    }
                }
            }
            foreach (object o_dr in ht_compare.Keys)
            {
                if (!ht_master.ContainsKey(o_dr))
                {
                    GetErrorMessage(s_tab, (DataRow)ht_compare[o_dr], true, ref dt_result);
                }
            }
        }

        /// <summary>
        /// Checks the current database against reference copies from DBScripts, table by table.
        /// First GetDBDef is compared with the "dortazadb" script, then all setup rows
        /// (GetSetupData with "Get") with "dortazasetup". Differences are written to
        /// isydravoriadbresult.xml in JTTempPath and passed to Process.Start; when there are none,
        /// the DBUPDATED text is shown. Log tables that have rows are written as in an update. The
        /// method always returns "OK" and logs exceptions to dt_errors.
        /// </summary>
        public string CompareDatabases()
        {
            dt_errors = null;
            dt_errors = new DataTable();
            dt_errors.Columns.Add("ScriptName", Type.GetType("System.String"));
            dt_errors.Columns.Add("ScriptCommand", Type.GetType("System.String"));
            dt_errors.Columns.Add("ErrorText", Type.GetType("System.String"));
            dt_status = new DataTable();
            dt_status.Columns.Add("ScriptName", Type.GetType("System.String"));
            dt_status.Columns.Add("ScriptCommand", Type.GetType("System.String"));
            dt_status.Columns.Add("ErrorText", Type.GetType("System.String"));
            string s_return = "OK";

            try
            {
                DataSet ds_data = new DataSet();
                s_return = updateconn.GetDataSet(ref ds_data, "jt_kunde", TranslateSQL(objconfig.sel_jt_kunde));
                if (s_return != "OK")
                {
                    throw new cDBException(s_return);
                }

                DataSet ds_result = new DataSet();
                DataTable dt_return = new DataTable();
                dt_return.Columns.Add("ViewName", Type.GetType("System.String"));
                dt_return.Columns.Add("ObjectName", Type.GetType("System.String"));
                dt_return.Columns.Add("ErrorText", Type.GetType("System.String"));
                ds_result.Tables.Add(dt_return);

                DataSet ds_thisdb = GetDBDef();

                DataSet ds_masterdb = new DataSet();
                if (dbs == null)
                {
                    dbs = new DBScripts();
                }
                // The reference schema is read from the "dortazadb" script and loaded through
                // UTF-32 bytes, like the setup file.
                MemoryStream stream = new MemoryStream(System.Text.Encoding.GetEncoding("utf-32").GetBytes(dbs.GetTextFile("dortazadb")));
                ds_masterdb.ReadXml(stream, System.Data.XmlReadMode.ReadSchema);

                foreach (DataTable tab in ds_masterdb.Tables)
                {
                    CheckTables(tab.TableName, ds_thisdb, ds_masterdb, ref dt_return);
                }

                // The schema DataSets are released before the setup comparison reuses the
                // variables.
                ds_thisdb.Dispose();
                ds_thisdb = null;
                ds_masterdb.Dispose();
                ds_masterdb = null;

                // "Get" loads every setup row, not only standard ones, so rows that are not in the
                // reference are reported as absent from the default database.
                ds_thisdb = GetSetupData("Get");
                ds_masterdb = new DataSet();

                stream = new MemoryStream(System.Text.Encoding.GetEncoding("utf-32").GetBytes(dbs.GetTextFile("dortazasetup")));
                ds_masterdb.ReadXml(stream, System.Data.XmlReadMode.ReadSchema);

                foreach (DataTable tab in ds_masterdb.Tables)
                {
                    CheckTables(tab.TableName, ds_thisdb, ds_masterdb, ref dt_return);
                }

                // ds_result holds only dt_return, so this tests whether any difference was found.
                if (ds_result.Tables.Count > 0 && ds_result.Tables[0].Rows.Count > 0)
                {
                    ds_result.WriteXml(cStartData.JTTempPath + "\\isydravoriadbresult.xml");
                    System.Diagnostics.Process.Start(cStartData.JTTempPath + "\\isydravoriadbresult.xml");
                }
                else
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetJTText("DBUPDATED"));
                }

                if (dt_errors != null && dt_errors.Rows.Count > 0)
                {
                    DataSet ds_errors = new DataSet();
                    ds_errors.Tables.Add(dt_errors);
                    ds_errors.WriteXml(cStartData.JTTempPath + "\\jt_errors.xml");
                    ds_errors.Dispose();
                }

                if (dt_status != null && dt_status.Rows.Count > 0)
                {
                    DataSet ds_status = new DataSet();
                    ds_status.Tables.Add(dt_status);
                    ds_status.WriteXml(cStartData.JTTempPath + "\\jt_status.xml");
                }
            }
            catch (System.Exception ex)
            {
                AddErrorMessage("UpdateltaRen", s_return);
            }
            return "OK";
        }

        /// <summary>
        /// Runs a statement with errors reported.
        /// </summary>
        private string ExecuteDDL(string s_ddl_in, string s_filename)
        {
            return ExecuteDDL(s_ddl_in, s_filename, false);
        }
        /// <summary>
        /// Translates s_ddl_in with TranslateSQL, runs it and returns "OK" or the failure text. An
        /// empty translation does nothing and returns "OK". Otherwise each run adds a dt_status
        /// row, and a failure also adds a dt_errors row unless b_hideerror is set or the message
        /// matches an ignored case for the provider. The returned text reflects the real outcome
        /// even when the error is hidden from dt_errors.
        /// </summary>
        private string ExecuteDDL(string s_ddl_in, string s_filename, bool b_hideerror)
        {
            string ret = "OK";
            string s_ddl = TranslateSQL(s_ddl_in);
            try
            {
                // An empty result is what TranslateSQLDDL produces for public synonym statements
                // on MSAccess and SQLServer.
                if (s_ddl.Length > 0)
                {
                    // A statement containing "runjtcode" is not sent to the database. The text
                    // after its first 9 characters ("runjtcode" is 9 long) names a built-in
                    // routine for RunDravoRiaUpdateCode.
                    if (s_ddl.ToLower().IndexOf("runjtcode") > -1)
                    {
                        // This branch adds nothing to dt_status and returns "OK", whatever the
                        // routine does.
                        RunDravoRiaUpdateCode(s_ddl.Substring(9));
                    }
                    else
                    {
                        try
                        {
                            int res = 0;
                            updateconn.NewNonQueryCommand(s_ddl);
                            ret = updateconn.ExecuteNonQuerySQL(ref res);
                            if (ret != "OK")
                            {
                                throw new cDBException(ret);
                            }
                        }
                        catch (cDBException ex)
                        {
                            ret = ex.JTMessage;
                        }
                        catch (System.Exception ex)
                        {
                            ret = ex.Message;
                        }
                        finally
                        {
                            // The statement is logged after translation, so jt_status.xml shows
                            // the text actually sent.
                            DataRow dr_new = dt_status.NewRow();
                            dr_new["ScriptName"] = s_filename;
                            dr_new["ScriptCommand"] = s_ddl;
                            dr_new["ErrorText"] = ret;
                            dt_status.Rows.Add(dr_new);
                            if (ret != "OK")
                            {
                                if (!b_hideerror)
                                {
                                    // MSAccess and SQLServer failures are ignored when the message
                                    // contains one of the listed fragments about objects, keys or
                                    // columns that already exist or are not found.
                                    if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
                                    {
                                        string s_error = ret;
                                        if (s_error.IndexOf("already exists") == -1
                                            &&
                                            s_error.IndexOf("There is no field named ") == -1
                                            &&
                                            s_error.IndexOf("No value given for one or more required parameters") == -1
                                            &&
                                            s_error.IndexOf("There is no field named") == -1
                                            &&
                                            s_error.IndexOf("Column names in each table must be unique") == -1
                                            &&
                                            s_error.IndexOf("There is already an object named") == -1
                                            &&
                                            s_error.IndexOf("ALTER TABLE DROP COLUMN failed because column") == -1
                                            &&
                                            s_error.IndexOf("already has a primary key defined on it") == -1
                                            &&
                                            s_error.IndexOf("Invalid column name") == -1
                                            &&
                                            s_error.IndexOf("Violation of PRIMARY KEY constraint") == -1)
                                        {
                                            DataRow dr_errnew = dt_errors.NewRow();
                                            dr_errnew["ScriptName"] = s_filename;
                                            dr_errnew["ScriptCommand"] = s_ddl;
                                            dr_errnew["ErrorText"] = ret;
                                            dt_errors.Rows.Add(dr_errnew);
                                        }

                                    }
                                    else
                                    {
                                        string s_error = ret;
                                        // For other providers the message is cut to its first nine
                                        // characters, the ORA code; for example, "ORA-00955: ..."
                                        // becomes "ORA-00955", which is in the ignore list. A
                                        // message that does not start with "ora-" is compared
                                        // whole, so it is logged unless it equals a listed code.
                                        if (s_error.Length > 4 && s_error.Substring(0, 4).ToLower() == "ora-")
                                        {
                                            if (s_error.Length > 4)
                                            {
                                                s_error = s_error.Substring(0, 9);
                                            }

                                        }
                                        if (s_error.ToUpper() != "ORA-01921" &&
                                            s_error.ToUpper() != "ORA-01430" &&
                                            s_error.ToUpper() != "ORA-01418" &&
                                            s_error.ToUpper() != "ORA-01442" &&
                                            s_error.ToUpper() != "ORA-01432" &&
                                            s_error.ToUpper() != "ORA-01451" &&
                               s_error.ToUpper() != "ORA-00955" &&
                               s_error.ToUpper() != "ORA-02260" &&
                               s_error.ToUpper() != "ORA-02275" &&
                               s_error.ToUpper() != "ORA-02261" &&
                               s_error.ToUpper() != "ORA-02289")
                                        {
                                            // Some codes are ignored only with a matching
                                            // statement: ORA-04043 for a statement starting with
                                            // "drop", ORA-00904 when the statement contains "_no =
                                            // " or "drop column", and ORA-02443 for "drop
                                            // constraint". ORA-00001 is ignored for every
                                            // statement.
                                            if (!(((s_error.ToUpper() == "ORA-04043") && (s_ddl.Length > 4)) && s_ddl.Substring(0, 4).ToLower() == "drop"))
                                            {
                                                if (!(((s_error.ToUpper() == "ORA-00904") && (s_ddl.ToLower().IndexOf("_no = ") > -1))))
                                                {
                                                    if (!(((s_error.ToUpper() == "ORA-00904") && (s_ddl.ToLower().IndexOf("drop column") > -1))))
                                                    {
                                                        if (!(((s_error.ToUpper() == "ORA-02443") && (s_ddl.ToLower().IndexOf("drop constraint") > -1))))
                                                        {
                                                            if (s_error.ToUpper() != "ORA-00001")
                                                            {
                                                                DataRow dr_errnew = dt_errors.NewRow();
                                                                dr_errnew["ScriptName"] = s_filename;
                                                                dr_errnew["ScriptCommand"] = s_ddl;
                                                                dr_errnew["ErrorText"] = ret;
                                                                dt_errors.Rows.Add(dr_errnew);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ret = ex.Message;
            }
            return ret;
        }

        /// <summary>
        /// Cuts a script from DBScripts into statements line by line and passes each to ExecuteDDL,
        /// with the script name as ScriptName. The first word of a trimmed line decides its kind.
        /// Package and declare blocks gather lines until their end line, and functions until a "go"
        /// line. drop, create, alter, grant, update, insert, delete, runjtcode, exec and "if
        /// exists" statements gather lines until one contains ";" or "/". Any exception ends the
        /// file and is logged, and statements already run stay done.
        /// </summary>
        public void ExecuteTextFile(string s_filename)
        {
            try
            {
                if (dbs == null)
                {
                    dbs = new DBScripts();
                }
                // The added "\n" lets the last line be processed like the others.
                string strread = dbs.GetTextFile(s_filename) + "\n";
                string ddl = "";
                bool ispackage = false;
                bool isfunction = false;
                bool isteststate = false;
                bool isnewstate = false;
                string packagebodyname = "";

                int i = strread.IndexOf('\n');
                while (i > -1 && strread.Length > 0)
                {
                    i = strread.IndexOf('\n');

                    if (i > -1)
                    {
                        string s_ddl = strread.Substring(0, i);
                        try
                        {
                            strread = strread.Substring(i + 1);
                        }
                        catch
                        {
                            strread = "";
                        }
                        s_ddl = s_ddl.Trim();

                        // Scripts are written for the owner DRAVORIA. For another owner, quoted
                        // owner names and "FOR/ON dravoria." qualifiers are rewritten to the real
                        // owner in upper case. Only the listed spellings are covered.
                        if (s_dbowner.ToUpper() != "DRAVORIA")
                        {
                            s_ddl = s_ddl.Replace("'DRAVORIA'", "'" + s_dbowner.ToUpper() + "'");
                            s_ddl = s_ddl.Replace("FOR DRAVORIA.", "FOR " + s_dbowner.ToUpper() + ".");
                            s_ddl = s_ddl.Replace("FOR dravoria.", "FOR " + s_dbowner.ToUpper() + ".");
                            s_ddl = s_ddl.Replace("for dravoria.", "FOR " + s_dbowner.ToUpper() + ".");
                            s_ddl = s_ddl.Replace("on dravoria.", "ON " + s_dbowner.ToUpper() + ".");
                            s_ddl = s_ddl.Replace("ON dravoria.", "ON " + s_dbowner.ToUpper() + ".");
                            s_ddl = s_ddl.Replace("ON DRAVORIA.", "ON " + s_dbowner.ToUpper() + ".");
                            // The lowercase 'dravoria' literal is replaced only in the statement
                            // that writes the DBOwner parameter, so other lowercase 'dravoria' text
                            // is left alone.
                            if (s_ddl.Contains("upper(parametername) = upper('DBOwner')"))
                            {
                                s_ddl = s_ddl.Replace("'dravoria'", "'" + s_dbowner.ToUpper() + "'");
                            }
                        }

                        // The package tests come before the plain "create " test, and "create or
                        // replace package body" comes before "create or replace package", whose
                        // prefix it shares, so the longer form is found first. The name is the
                        // text between the prefix and the first "as". Example: "create package foo
                        // as" has a 15-character prefix and "as" at 19, so Substring(15, 3) is
                        // "foo".
                        if (s_ddl.Length > 13 && s_ddl.Substring(0, 14).ToLower() == "create package")
                        {
                            ddl = s_ddl;
                            ispackage = true;
                            packagebodyname = s_ddl.ToLower().Substring(15, s_ddl.ToLower().IndexOf("as") - 16);
                        }
                        else if (s_ddl.Length > 29 && s_ddl.Substring(0, 30).ToLower() == "create or replace package body")
                        {
                            ddl = s_ddl;
                            ispackage = true;
                            // Example: "create or replace package body foo as" has a 31-character
                            // prefix and "as" at 35, giving Substring(31, 3) = "foo".
                            packagebodyname = s_ddl.ToLower().Substring(31, s_ddl.ToLower().IndexOf("as") - 32);
                        }
                        else if (s_ddl.Length > 24 && s_ddl.Substring(0, 25).ToLower() == "create or replace package")
                        {
                            ddl = s_ddl;
                            ispackage = true;
                            packagebodyname = s_ddl.ToLower().Substring(26, s_ddl.ToLower().IndexOf("as") - 27);
                        }
                        else if ((s_ddl == "declare" || (s_ddl.Length > 7 && s_ddl.Substring(0, 8).ToLower() == "declare ")) && !ispackage && !isfunction)
                        {
                            ddl = s_ddl;
                            ispackage = true;
                            packagebodyname = "";
                        }
                        else if (s_ddl.Length > 14 && s_ddl.Substring(0, 15).ToLower() == "create function")
                        {
                            ddl = s_ddl;
                            isfunction = true;
                        }
                        else if (s_ddl.Length > 4 && s_ddl.Substring(0, 5).ToLower() == "drop " && !ispackage && !isfunction)
                        {
                            ddl = s_ddl;
                            isteststate = true;
                        }
                        else if (s_ddl.Length > 6 && s_ddl.Substring(0, 7).ToLower() == "create " && !ispackage && !isfunction)
                        {
                            ddl = s_ddl;
                            isteststate = true;
                        }
                        else if (s_ddl.Length > 5 && s_ddl.Substring(0, 6).ToLower() == "alter " && !ispackage && !isfunction)
                        {
                            ddl = s_ddl;
                            isteststate = true;
                        }
                        else if (s_ddl.Length > 5 && s_ddl.Substring(0, 6).ToLower() == "grant " && !ispackage && !isfunction)
                        {
                            ddl = s_ddl;
                            isteststate = true;
                        }
                        else if (s_ddl.Length > 6 && s_ddl.Substring(0, 7).ToLower() == "update " && !ispackage && !isfunction)
                        {
                            ddl = s_ddl;
                            isteststate = true;
                        }
                        else if (s_ddl.Length > 6 && s_ddl.Substring(0, 7).ToLower() == "insert " && !ispackage && !isfunction)
                        {
                            ddl = s_ddl;
                            isteststate = true;
                        }
                        else if (s_ddl.Length > 6 && s_ddl.Substring(0, 7).ToLower() == "delete " && !ispackage && !isfunction)
                        {
                            ddl = s_ddl;
                            isteststate = true;
                        }
                        else if (s_ddl.Length > 8 && s_ddl.Substring(0, 9).ToLower() == "runjtcode" && !ispackage && !isfunction)
                        {
                            ddl = s_ddl;
                            isteststate = true;
                        }
                        else if (s_ddl.Length > 4 && s_ddl.Substring(0, 5).ToLower() == "exec " && !ispackage && !isfunction)
                        {
                            ddl = s_ddl;
                            isteststate = true;
                        }
                        else if (s_ddl.Length > 9 && s_ddl.Substring(0, 10).ToLower() == "if exists " && !ispackage && !isfunction)
                        {
                            ddl = s_ddl;
                            isteststate = true;
                        }
                        else
                        {
                            // Continuation lines, and lines of any other kind, are appended with a
                            // space. For example, "create table T (", "A number(10)" and ");"
                            // become "create table T ( A number(10) );".
                            ddl = ddl + " " + s_ddl;
                        }

                        // The terminator check looks for ";" or "/" anywhere in the line, and
                        // exactly one trailing character is then removed. With the example above
                        // this gives "create table T ( A number(10) )". A statement therefore
                        // needs its terminator as the last character of its last line.
                        if (isteststate)
                        {
                            if (s_ddl.IndexOf(";") > -1 || s_ddl.IndexOf("/") > -1)
                            {
                                ddl = ddl.Substring(0, ddl.Length - 1);
                                // isnewstate carries the hide-errors request from a preceding
                                // "PROMPT SKJULFEIL" line.
                                this.ExecuteDDL(ddl, s_filename, isnewstate);
                                isnewstate = false;
                                isteststate = false;
                                ispackage = false;
                            }
                        }

                        // For a function, the trailing two characters ("go") are cut off before
                        // running. A line that is "go", or ends with the separate word "go", ends
                        // the function.
                        if (isfunction && (s_ddl.ToLower() == "go" || s_ddl.ToLower().EndsWith(" go")))
                        {
                            ddl = ddl.Substring(0, ddl.Length - 2);
                            // Functions always run through the two-argument ExecuteDDL, so their
                            // errors are never hidden by PROMPT SKJULFEIL.
                            this.ExecuteDDL(ddl, s_filename);
                            isteststate = false;
                            ispackage = false;
                            isfunction = false;
                        }

                        if (ispackage)
                        {
                            // The package ends on the line that contains "end <name>;" in lower
                            // case, so "END foo;" ends package foo. The gathered text, including
                            // that last line, is sent without any characters being cut.
                            if (s_ddl.ToLower().IndexOf("end " + packagebodyname.ToLower() + ";") > -1 ||
                                (packagebodyname.Length == 0 && s_ddl.ToLower().IndexOf("end;") > -1))
                            {
                                this.ExecuteDDL(ddl, s_filename);
                                isteststate = false;
                                ispackage = false;
                            }
                        }

                        if (!ispackage)
                        {
                            // The flag reflects only the line just read. "PROMPT SKJULFEIL"
                            // therefore hides errors only for a statement that starts and ends on
                            // the next line; in a longer statement the first line resets the flag
                            // before the terminator is reached.
                            isnewstate = s_ddl == "PROMPT SKJULFEIL";
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                AddErrorMessage("ExecuteTextFile", ex.Message);
            }
        }

        /// <summary>
        /// Uses an existing connection after the parameterless constructor has created the log
        /// tables. s_dbstatus stays null and s_dbowner keeps its default. Dispose closes this
        /// connection, so the caller should not reuse it afterwards.
        /// </summary>
        public cJTDBUpdate(cDBConn conn)
            : this()
        {
            objconfig = new cObjectConfig();
            updateconn = conn;
        }

        /// <summary>
        /// Logs in and keeps the status for DBStatus. A configured owner replaces the default
        /// "dravoria" and is stored in upper case.
        /// </summary>
        public cJTDBUpdate(string s_user, string s_pass, string s_db)
            : this()
        {
            objconfig = new cObjectConfig();
            s_dbstatus = LogInToDB(s_user, s_pass, s_db);
            if (cStartData.DBOwner != null && cStartData.DBOwner.Length > 0)
            {
                s_dbowner = cStartData.DBOwner.ToUpper();
            }
        }

        /// <summary>
        /// Creates empty dt_errors and dt_status with the three string columns so logging works
        /// from the start. updateconn and objconfig stay null here, so the update and compare
        /// methods need one of the other constructors.
        /// </summary>
        public cJTDBUpdate()
        {
            dt_errors = new DataTable();
            dt_errors.Columns.Add("ScriptName", Type.GetType("System.String"));
            dt_errors.Columns.Add("ScriptCommand", Type.GetType("System.String"));
            dt_errors.Columns.Add("ErrorText", Type.GetType("System.String"));
            dt_status = new DataTable();
            dt_status.Columns.Add("ScriptName", Type.GetType("System.String"));
            dt_status.Columns.Add("ScriptCommand", Type.GetType("System.String"));
            dt_status.Columns.Add("ErrorText", Type.GetType("System.String"));
        }

        /// <summary>
        /// Closes and disposes the connection and sets it to null, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (updateconn != null)
            {
                updateconn.CloseDB();
                updateconn.Dispose();
                updateconn = null;
            }
        }

        private void UpdateConfigSQL()
        {
            string s_sql = "update brukersporringer set sql_tekst = '" +
                "select restype, " +
                gardetoDBC.gardetoNvl("sum(pris)", "0") + " sumpris " +
                "from t135ressurser resars group by restype'" + 
                "where indeks = 10001";
        }
    }
}
