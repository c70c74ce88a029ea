/*
 * Keeps one development case and its related rows in a single in-memory DataSet (ds_object) and
 * moves them between the database and that DataSet. The constructor either builds a blank case,
 * optionally pre-filled from a case-type node or a property node, or loads a stored case through
 * GetData, which fills the case, property link, advisor, cost, log and image/document relation
 * tables. The Add methods create rows locally, taking the case id from the case row and giving log
 * rows negative temporary ids. Save then writes the DataSet back in a fixed order of deletes,
 * updates and inserts, fetching sequence ids for new rows and copying the case id into child rows
 * just before each insert. DeleteObject removes a stored case and its property, log and relation
 * rows in one transaction, and RootNodes builds one tree node per case type.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using JTImageRes;
using NordeNia;
using JTUserMessage;
using DataTableExtensions = System.Data.DataTableExtensions;
using EnumerableRowCollectionExtensions = System.Data.EnumerableRowCollectionExtensions;

#endregion

namespace WELDEBEX.Objektklasser
{
    public class DevelopmentCase : cObject
    {
        #region Database field identifiers for list and save data

        /// <summary>
        /// Upper-case on purpose: SetDateAndUser matches these constants against the upper-cased
        /// DataTable name in its switch, so the case and log table names must stay in upper case.
        /// </summary>
        private const string kDevelopmentCaseTableName = "T277UTVIKLINGSSAK";
        private const string kDevelopmentCaseID = "T277UTVIKLINGSSAK_ID";

        /// <summary>
        /// Lower-case table name. SetDateAndUser upper-cases the table name before its switch and
        /// has no case for this table, so property link rows get no date or user stamp.
        /// </summary>
        private const string kDevelopmentPropertyRelTableName = "t278utvikling_eiendom";
        private const string kDevelopmentPropertyRelID = "T278UTVIKLING_EIENDOM_ID";
        private const string kPropertyIDColumn = "proground_code";

        private const string kDevelopmentLogTableName = "T279UTVIKLING_LOGG";
        private const string kLogIDColumn = "T279UTVIKLING_LOGG_ID";

        private const string kImageRelationType = "DEVCASE_IMAGE";
        private const string kDocumentRelationType = "DEVCASE_DOC";

        /// <summary>
        /// Sequence names passed to cDBConn.NextSequenceId when Save gives new case, property link
        /// and log rows their real ids.
        /// </summary>
        private const string kDevelopmentCaseSequence = "T277UTVIKLINGSSAK__ID";
        private const string kDevelopmentPropertyRelSequence = "T278UTVIKLING_EIENDOM__ID";
        private const string kDevelopmentLogSequence = "T279UTVIKLING_LOGG__ID";

        /// <summary>
        /// Display-only columns of the property relation table that are not stored in it
        /// </summary>
        private static List<string> progrounddspfields = new List<string>()
        {
            "nyimatr",
            "ssid",
            "komm",
            "gnr",
            "bnr",
            "snr",
            "fnr",
            "name",
            "area",
            "purchase_cost",
            "date_acquired",
            "repurchase_cost",
            "market_value",
            "market_val_date",
            "market_val_by",
            "book_value",
            "book_date",
            "address"
        };

        /// <summary>
        /// The four ecorep columns joined into t285utviklingrep by repselect and added to that
        /// table in CreateDataSet. Save passes the same four names inline for that table.
        /// </summary>
        private static List<string> repdspfields = new List<string>()
        {
            "phone",
            "mobile",
            "ecorep_type",
            "contact"
        };


        #endregion

        #region Properties and variables

        /// <summary>
        /// Exposes the internal table names so callers can reach the matching DataTables in the
        /// shared DataSet.
        /// </summary>
        public string MainTable { get { return kDevelopmentCaseTableName; } }

        public string PropertyRelationTable { get { return kDevelopmentPropertyRelTableName; } }

        /// <summary>
        /// Reads the id of the first case row as text. For a new case that is still unsaved this is
        /// "-1", the column default set in CreateDataSet. It throws IndexOutOfRangeException when
        /// the case table has no row, so it must not be read before the constructor has added or
        /// loaded one.
        /// </summary>
        public string DevelopmentCaseID
        {
            get { return ds_object.Tables[kDevelopmentCaseTableName].Rows[0][kDevelopmentCaseID].ToString(); }
        }

        /// <summary>
        /// Loads the property links of one case, with display columns taken from proground through
        /// a left join. Link rows without a matching property still come back, with those columns
        /// null. nyimatr is 'Ja' when matrikkel_grunn has a row with the property's kommune number
        /// and the link's new gnr/bnr, otherwise 'Nei'. ssid joins the non-null parts in the order
        /// komm, gnr, bnr, fnr, snr. For example komm 0301, gnr 12, bnr 5, fnr null and snr 2 give
        /// "0301/12/5/2". GetData replaces {t277utviklingssak_id} with the normalised case id.
        /// </summary>
        private string s_progroundsql = "" +
            "select t278utvikling_eiendom.t277utviklingssak_id, " +
            "t278utvikling_eiendom.t278utvikling_eiendom_id, " +
            "t278utvikling_eiendom.proground_code, " +
            "t278utvikling_eiendom.area_portion, " +
            "t278utvikling_eiendom.regulation, " +
            "t278utvikling_eiendom.area_affected, " +
            "t278utvikling_eiendom.oppgdet, " +
            "t278utvikling_eiendom.ny_gnr, " +
            "t278utvikling_eiendom.ny_bnr, " +
            "t278utvikling_eiendom.ny_areal, " +
            "t278utvikling_eiendom.area_in_case, " +
            "case when (select count(*) from matrikkel_grunn where matrikkel_grunn.kommunenr = proground.komm and matrikkel_grunn.gardsnr = t278utvikling_eiendom.ny_gnr and matrikkel_grunn.bruksnr = t278utvikling_eiendom.ny_bnr) > 0 then 'Ja' else 'Nei' end nyimatr, " +
            "case when komm is null then  '' else komm end || " +
            "case when gnr is null then '' else  '/' || gnr end || " +
            "case when bnr is null then '' else '/' || bnr end || " +
            "case when fnr is null then '' else '/' || fnr end || " +
            "case when snr is null then '' else '/' || snr end as ssid, " +
            "proground.komm, " +
            "proground.gnr, " +
            "proground.bnr, " +
            "proground.snr, " +
            "proground.fnr, " +
            "proground.name, " +
            "proground.area, " +
            "proground.purchase_cost, " +
            "proground.date_acquired, " +
            "proground.repurchase_cost, " +
            "proground.market_value, " +
            "proground.market_val_date, " +
            "proground.market_val_by, " +
            "proground.book_value, " +
            "proground.address, " +
            "proground.book_date " +
            "from t278utvikling_eiendom " +
            "left join proground on t278utvikling_eiendom.proground_code = proground.proground_code " +
            "where t278utvikling_eiendom.t277utviklingssak_id = {t277utviklingssak_id}";
        /// <summary>
        /// Query of the advisors attached to the case on t277utviklingssak_id
        /// </summary>
        private string repselect =
          "select t285utviklingrep.*, ecorep.phone, ecorep.mobile, ecorep.ecorep_type, ecorep.contact from t285utviklingrep inner join ecorep on t285utviklingrep.ecorep_id = ecorep.ecorep_id where t285utviklingrep.t277utviklingssak_id = {t277utviklingssak_id}";

        #endregion

        #region Constructors / Data

        /// <summary>
        /// An actionEvent starting with "New" builds an unsaved case. The case row keeps id -1 so
        /// Save later knows to fetch a sequence id for it. A case-type node sets casetype, and a
        /// property node pre-fills a property link row. Any other actionEvent loads the case whose
        /// id is the node code. With a null node and a non-"New" event, the DataSet stays empty. A
        /// null actionEvent throws NullReferenceException at StartsWith.
        /// </summary>
        public DevelopmentCase(cNodeType jtNode, string actionEvent)
        {
            CreateDataSet();

            if (actionEvent.StartsWith("New"))
            {
                DataRow newRow = ds_object.Tables[kDevelopmentCaseTableName].NewRow();

                // Only a case-type node (the kind RootNodes builds) supplies a case type. Its node
                // code is the saksart value.
                if (jtNode != null && jtNode.ObjectCategory == "SAKARTNODE")
                {
                    newRow["casetype"] = jtNode.NodeCode;
                }

                ds_object.Tables[kDevelopmentCaseTableName].Rows.Add(newRow);

                // Og så hvis noden var en eiendommsnode kan vi benytte denne til å fylle inn noen verdier i eiendomstabellen
                if (jtNode != null && jtNode.ObjectCategory == "PROGROUND")
                {
                    // Looks up the one property named by the node. The node code is quoted through
                    // QuoteSqlValue. zip_township and protown are selected as null, and
                    // municipality comes from promunic through a subquery.
                    var progroundSql = 
                        "select proground.proground_code, null as zip_township, (select municipality from promunic where promunic_code = proground.promunic_code) as municipality, null as protown, proground.komm, proground.gnr, proground.bnr, proground.snr, proground.fnr, proground.name from proground where proground_code = '" + QuoteSqlValue(jtNode.NodeCode) + "'";
                    
                    if (progroundSql.Length > 0)
                    {
                        DataTable associatedProperties = ds_object.Tables[kDevelopmentPropertyRelTableName];
                        DataTable progroundData = HelpClasses.GetDataTable(progroundSql);

                        if (progroundData.Rows.Count > 0)
                        {
                            foreach (DataRow progroundDataRow in progroundData.Rows)
                            {
                                // These link rows get no case id and no link id here. Save fills
                                // both just before inserting them: the link id from its sequence
                                // when it is DBNull, and the case id from the saved case row.
                                DataRow associatedPropertyRow = associatedProperties.NewRow();

                                foreach (DataColumn pColumn in progroundData.Columns)
                                {
                                    // Only the query columns that also exist in the link table are
                                    // copied. For example proground_code, komm, gnr and name are
                                    // copied, while any query column that the table lacks is
                                    // skipped instead of throwing.
                                    if (associatedPropertyRow.Table.Columns.Contains(pColumn.ColumnName))
                                    {
                                        associatedPropertyRow[pColumn.ColumnName] = progroundDataRow[pColumn.ColumnName];
                                    }
                                }
                                associatedProperties.Rows.Add(associatedPropertyRow);
                            }
                        }
                    }
                }
            }
            else if (jtNode != null)
            {
                // The node code is the case id. GetData validates it as an integer and reports
                // load errors to the user itself, so the constructor does not throw for them.
                GetData(jtNode.NodeCode);
            }
        }


        #endregion

        #region Save and get database data

        /// <summary>
        /// Writes every pending change in ds_object back in three passes: deleted rows first, then
        /// modified rows, then added rows. Inserts come last so that a new case gets its sequence
        /// id before any child row copies it. Returns "OK" when all steps finish. Any exception
        /// goes to the caller unchanged, and rows already written by earlier steps are not undone
        /// here.
        /// </summary>
        public override String Save()
        {
            string ret = "OK";


            try
            {
                // First take care of deleted rows.

                if (ds_object.HasChanges(DataRowState.Deleted))
                {
                    // Deleted rows of the case table and of every child table are handed to
                    // HelpClasses. The display-only columns of the property link, advisor and
                    // relation tables are passed along with their tables.
                    HelpClasses.DeleteFromTable(ds_object, kDevelopmentCaseTableName);

                    #region Deletion of child record 0..* t278utvikling_eiendom

                    HelpClasses.DeleteFromTable(ds_object, kDevelopmentPropertyRelTableName, kDevelopmentPropertyRelTableName, new List<String> { kDevelopmentPropertyRelID.ToLower() }, progrounddspfields);
                    #endregion

                    #region Deletion of child record 0..*  t279utvikling_logg
                    HelpClasses.DeleteFromTable(ds_object, kDevelopmentLogTableName);
                    #endregion

                    #region Deletion of child record 0..* t285utviklingrep
                    HelpClasses.DeleteFromTable(ds_object, "t286utviklingkost", "t286utviklingkost", null, null);
                    HelpClasses.DeleteFromTable(ds_object, "t285utviklingrep", "t285utviklingrep", null, new List<String> { "phone", "mobile", "ecorep_type", "contact" });
                    #endregion

                    #region Deletion of child record 0..* t110dok_dokument, objekt_rel

                    // The two local tables objekt_rel_i and objekt_rel_d both map to the single
                    // database table objekt_rel, so the source and target names differ here.
                    HelpClasses.DeleteFromTable(ds_object, "objekt_rel_i", "objekt_rel", null, new List<String> { "dok_tittel", "image_id", "image" });

                    HelpClasses.DeleteFromTable(ds_object, "objekt_rel_d", "objekt_rel", null, new List<String> { "dok_ref", "rev", "dok_tittel", "dok_type", "dok_filnavn", "doc_id", "icon" });

                    #endregion
                }

                // Then the updates.

                if (ds_object.HasChanges(DataRowState.Modified))
                {
                    // Filled only when a case row's status changed. It ends up holding the text
                    // for the last such row in the loop, and a non-empty value later creates one
                    // log entry.
                    string statusChange = "";

                    var modifiedDevCaseRows = GetDataRows(kDevelopmentCaseTableName, DataRowState.Modified);
                    foreach (DataRow changeRow in modifiedDevCaseRows)
                    {
                        // Stamps today's date and the current user into DATE_MODIFIED and
                        // USER_MODIFIED before the case table is updated.
                        SetDateAndUser(false, changeRow);

                        // Compares the current status with the loaded (Original) version. ToString
                        // turns null and DBNull into "", so a status going from empty to a value
                        // also counts as a change.
                        if (changeRow["casestatus"].ToString() != changeRow["casestatus", DataRowVersion.Original].ToString())
                        {
                            // Looks up the description of each status in the column for the
                            // current language suffix. The old text is found by the original
                            // casetype and status, the new one by the current values. For example,
                            // a change from status A to B gives "Status endret fra <A text> til <B
                            // text>".
                            statusChange = "Status endret fra " +
                                HelpClasses.GetDBText("select beskrivelse_" + cStartData.LangSuffix + " from t281utviklingsstatus where saksart = '" + QuoteSqlValue(changeRow["casetype", DataRowVersion.Original].ToString()) + "' and kode = '" + QuoteSqlValue(changeRow["casestatus", DataRowVersion.Original].ToString()) + "'").ToString() +
                                " til " + HelpClasses.GetDBText("select beskrivelse_" + cStartData.LangSuffix + " from t281utviklingsstatus where saksart = '" + QuoteSqlValue(changeRow["casetype"].ToString()) + "' and kode = '" + QuoteSqlValue(changeRow["casestatus"].ToString()) + "'").ToString();
                        }
                    }

                    HelpClasses.UpdateTable(ds_object, kDevelopmentCaseTableName);
                    HelpClasses.UpdateTable(ds_object, kDevelopmentPropertyRelTableName, kDevelopmentPropertyRelTableName, new List<String> { kDevelopmentPropertyRelID.ToLower() }, progrounddspfields);

                    HelpClasses.UpdateTable(ds_object, "t285utviklingrep", "t285utviklingrep", null, new List<String> { "phone", "mobile", "ecorep_type", "contact" });
                    HelpClasses.UpdateTable(ds_object, "t286utviklingkost", "t286utviklingkost", null, null);

                    // Log rows are stamped before their update: REG_BY is set to the current user,
                    // and REG_DATE only when it is empty.
                    var modifiedDevLogRows = GetDataRows(kDevelopmentLogTableName, DataRowState.Modified);
                    foreach (var changeRow in modifiedDevLogRows)
                    {
                        SetDateAndUser(false, changeRow);
                    }

                    HelpClasses.UpdateTable(ds_object, kDevelopmentLogTableName);

                    // Legg til en ny endringsrad til t279utvikling_logg hvis det har skjedd en statusendring
                    if (statusChange.Length > 0)
                    {
                        // The status-change log row is added after the log table has been updated,
                        // so it is in the Added state and is written by the insert step further
                        // down in this same call, where it also gets its sequence id and case id.
                        // It gets a temporary negative id from GetTempLogID, which the insert step
                        // treats as temporary.
                        DataRow newLogRow = ds_object.Tables[kDevelopmentLogTableName].NewRow();
                        newLogRow[kLogIDColumn] = GetTempLogID();

                        newLogRow["reg_date"] = DateTime.Now;
                        newLogRow["reg_by"] = cStartData.JTUser;
                        newLogRow["note"] = statusChange;

                        ds_object.Tables[kDevelopmentLogTableName].Rows.Add(newLogRow);
                    }

                }


                // Finally the inserts.

                if (ds_object.HasChanges(DataRowState.Added))
                {
                    // "-1" is the id default from CreateDataSet, so this branch runs only for a
                    // case created in this session. A loaded case keeps its stored id and gets
                    // only a modified stamp. Changing the parent id also changes objectid1 on the
                    // image and document relation rows, through the DataSet relations built in
                    // CreateDataSet.
                    if (ds_object.Tables[kDevelopmentCaseTableName].Rows[0][kDevelopmentCaseID].ToString() == "-1")
                    {
                        int newDevCase = -1;
                        cDBConn cConn = cActiveConn.ActiveConn;
                        // NextSequenceId writes the next value of the case sequence into
                        // newDevCase through the ref parameter.
                        cConn.NextSequenceId(ref newDevCase, kDevelopmentCaseSequence);
                        ds_object.Tables[kDevelopmentCaseTableName].Rows[0][kDevelopmentCaseID] = newDevCase;

                        SetDateAndUser(true, ds_object.Tables[kDevelopmentCaseTableName].Rows[0]);
                    }
                    else
                    {
                        SetDateAndUser(false, ds_object.Tables[kDevelopmentCaseTableName].Rows[0]);
                    }

                    HelpClasses.InsertIntoTable(ds_object, kDevelopmentCaseTableName);

                    // GetDataRows is lazy, so this filter runs when the foreach starts. Assigning
                    // values does not change the state of an Added row, so the loop still sees
                    // every new row.
                    var addedRows = GetDataRows(kDevelopmentPropertyRelTableName, DataRowState.Added);
                    foreach (var addedRow in addedRows)
                    {
                        // Only link rows without an id fetch one from the sequence, for example
                        // rows made by the constructor from a property node. Rows that already
                        // hold an id keep it.
                        if (addedRow[kDevelopmentPropertyRelID] == System.DBNull.Value)
                        {
                            int newDevCaseEiendom = -1;
                            cDBConn cConn = cActiveConn.ActiveConn;
                            cConn.NextSequenceId(ref newDevCaseEiendom, kDevelopmentPropertyRelSequence);
                            addedRow[kDevelopmentPropertyRelID] = newDevCaseEiendom;
                        }

                        // Every new link row gets the id of the current case row, which now holds
                        // its sequence id. This replaces the "-1" that rows from
                        // AddNewPropertyRelationRow carried for an unsaved case.
                        addedRow[kDevelopmentCaseID] = ds_object.Tables[kDevelopmentCaseTableName].Rows[0][kDevelopmentCaseID];
                        addedRow.EndEdit();
                    }

                    HelpClasses.InsertIntoTable(ds_object, kDevelopmentPropertyRelTableName, kDevelopmentPropertyRelTableName, new List<String> { kDevelopmentPropertyRelID.ToLower() }, progrounddspfields);


                    // lager ny sekvensverdi til hver log som er markert med negativ midlertidig id.

                    addedRows = GetDataRows(kDevelopmentLogTableName, DataRowState.Added);
                    foreach (var addedRow in addedRows)
                    {
                        SetDateAndUser(false, addedRow);

                        // Only negative ids are temporary and get replaced. DBNull gives an empty
                        // string and is skipped before Convert. For example, rows with -1 and -2
                        // each get their own sequence value, and a positive id stays as it is.
                        if (addedRow[kLogIDColumn].ToString().Length > 0 && Convert.ToInt32(addedRow[kLogIDColumn]) < 0)
                        {
                            int newLogID = -1;
                            cDBConn cConn = cActiveConn.ActiveConn;

                            cConn.NextSequenceId(ref newLogID, kDevelopmentLogSequence);

                            addedRow[kLogIDColumn] = newLogID;
                        }

                        // The case id is overwritten on every new log row, including the
                        // status-change row added during the update pass.
                        addedRow[kDevelopmentCaseID] = ds_object.Tables[kDevelopmentCaseTableName].Rows[0][kDevelopmentCaseID];
                        addedRow.EndEdit();
                    }

                    HelpClasses.InsertIntoTable(ds_object, kDevelopmentLogTableName);

                    // Advisor rows fetch no id here; they only receive the case id before being
                    // inserted.
                    addedRows = GetDataRows("t285utviklingrep", DataRowState.Added);
                    foreach (var addedRow in addedRows)
                    {
                        addedRow[kDevelopmentCaseID] = ds_object.Tables[kDevelopmentCaseTableName].Rows[0][kDevelopmentCaseID];
                        addedRow.EndEdit();
                    }

                    HelpClasses.InsertIntoTable(ds_object, "t285utviklingrep", "t285utviklingrep", null, new List<String> { "phone", "mobile", "ecorep_type", "contact" });

                    addedRows = GetDataRows("t286utviklingkost", DataRowState.Added);
                    foreach (var addedRow in addedRows)
                    {
                        // Cost rows have no column default, so a new row's id is empty until a
                        // sequence value is fetched.
                        if (addedRow["t286utviklingkost_id"].ToString().Length == 0)
                        {
                            int newCostID = -1;
                            cDBConn cConn = cActiveConn.ActiveConn;

                            cConn.NextSequenceId(ref newCostID, "t286utviklingkost__id");

                            addedRow["t286utviklingkost_id"] = newCostID;
                        }

                        addedRow[kDevelopmentCaseID] = ds_object.Tables[kDevelopmentCaseTableName].Rows[0][kDevelopmentCaseID];
                        addedRow.EndEdit();                        
                    }

                    HelpClasses.InsertIntoTable(ds_object, "t286utviklingkost");

                    // Image and document relations get no id or stamp in this loop. Their
                    // objectid1 was set when the row was added, and for a new case it was carried
                    // to the sequence id when the case row's id changed.
                    HelpClasses.InsertIntoTable(ds_object, "objekt_rel_i", "objekt_rel", null, new List<String> { "dok_tittel", "image_id", "image" });
                    HelpClasses.InsertIntoTable(ds_object, "objekt_rel_d", "objekt_rel", null, new List<String> { "dok_ref", "rev", "dok_tittel", "dok_type", "dok_filnavn", "doc_id", "icon" });
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Returns a lazily filtered view of one table's rows that have exactly the given state.
        /// The filter runs only when the caller enumerates it.
        /// </summary>
        private EnumerableRowCollection<DataRow> GetDataRows(string tableName, DataRowState rowState)
        {
            return ds_object.Tables[tableName].AsEnumerable().Where(row => row.RowState == rowState);
        }


        /// <summary>
        /// Stamps traceability columns and chooses what to stamp by the upper-cased table name. The
        /// time part is cut off by DateTime.Now.Date, so a stamp from 14:30 is stored as midnight
        /// of that day. Rows from any other table pass through unchanged.
        /// </summary>
        private void SetDateAndUser(bool newEntry, DataRow rowToUpdate)
        {
            // Setter hvem som har endret dataene og når dataene er endret. Skal tjene til sporbarhet.
            DateTime dtmChange = DateTime.Now.Date;
            string regByUser = cStartData.JTUser;

            switch (rowToUpdate.Table.TableName.ToUpper())
            {
                case kDevelopmentCaseTableName:
                    // Creation columns are set only for a brand-new case. The modification columns
                    // are set on every call, so a new case gets identical created and modified
                    // stamps.
                    if (newEntry)
                    {
                        rowToUpdate["DATE_CREATED"] = dtmChange;
                        rowToUpdate["USER_CREATED"] = regByUser;
                    }

                    rowToUpdate["DATE_MODIFIED"] = dtmChange;
                    rowToUpdate["USER_MODIFIED"] = regByUser;
                    break;

                case kDevelopmentLogTableName:
                    // An existing REG_DATE is kept, so the full timestamp of the status-change
                    // entry survives. REG_BY, however, is always overwritten with the user saving.
                    if (rowToUpdate["REG_DATE"] == DBNull.Value)
                        rowToUpdate["REG_DATE"] = dtmChange;

                    rowToUpdate["REG_BY"] = regByUser;
                    break;

                default:

                    break;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can go between quotes in SQL text. For example,
        /// O'Brien becomes O''Brien. Null stays null, and null concatenated into a C# string adds
        /// nothing.
        /// </summary>
        private static string QuoteSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only a whole number within long range and writes it back in invariant form. " 42
        /// " gives "42", "+7" gives "7", and "-1" stays "-1". Text such as "42;x" throws
        /// FormatException and too large a number throws OverflowException, so the result is always
        /// plain digits with an optional minus sign.
        /// </summary>
        private static string SqlIdValue(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sletter posten i databasen fra de aktuelle tabellene
        /// </summary>
        /// <returns>NodeDeleted eller melding ved feil</returns>
        public static String DeleteObject(cDBConn connection, string caseID)
        {
            // Deletes the case row and then its child rows, all in one transaction on the given
            // connection. A failing step or an invalid id throws inside the try, which rolls back
            // every step and returns the error text in place of "NodeDeleted". Deleting a case id
            // that does not exist still commits and returns "NodeDeleted", since each statement
            // only reports its status.
            string ret = "NodeDeleted";

            // Nedenfor slettes også bilde- og dokumentrelasjonene samtidig med saken.

            try
            {
                connection.BeginTransaction();

                // Normalised inside the try, so a non-numeric id is rolled back and returned as a
                // message rather than thrown.
                caseID = SqlIdValue(caseID);

                int rowsAffected = -1;
                string deleteSQL = @"delete from T277UTVIKLINGSSAK where T277UTVIKLINGSSAK_ID= " + caseID;
                string ret2 = "OK";

                connection.NewDeleteCommand(deleteSQL);
                ret2 = connection.ExecuteDeleteSQL(ref rowsAffected);
                // ExecuteDeleteSQL reports failure by returning a status other than "OK". Turning
                // that status into a cDBException sends control to the rollback below.
                if (ret2 != "OK") throw new cDBException(ret2);

                #region Deletion of child record 0..* t278utvikling_eiendom

                deleteSQL = @"delete from t278utvikling_eiendom where T277UTVIKLINGSSAK_ID= " + caseID;

                connection.NewDeleteCommand(deleteSQL);
                ret2 = connection.ExecuteDeleteSQL(ref rowsAffected);
                if (ret2 != "OK") throw new cDBException(ret2);
                #endregion

                #region Deletion of child record 0..*  t279utvikling_logg
                deleteSQL = @"delete from T279UTVIKLING_LOGG where T277UTVIKLINGSSAK_ID= " + caseID;

                connection.NewDeleteCommand(deleteSQL);
                ret2 = connection.ExecuteDeleteSQL(ref rowsAffected);
                if (ret2 != "OK") throw new cDBException(ret2);
                #endregion

                #region Deletion of child record 0..* t110dok_dokument, objekt_rel

                // Document and image links are both stored in objekt_rel with the case as
                // objectid1. They differ only by reltype, which is why two deletes are needed.
                deleteSQL = "delete from objekt_rel where reltype ='" + kDocumentRelationType + "' and objectid1 = " + caseID;

                connection.NewDeleteCommand(deleteSQL);
                ret2 = connection.ExecuteDeleteSQL(ref rowsAffected);
                if (ret2 != "OK") throw new cDBException(ret2);

                deleteSQL = "delete from objekt_rel where reltype ='" + kImageRelationType + "' and objectid1 = " + caseID;

                connection.NewDeleteCommand(deleteSQL);
                ret2 = connection.ExecuteDeleteSQL(ref rowsAffected);
                if (ret2 != "OK") throw new cDBException(ret2);

                #endregion

                connection.Commit();
            }
            catch (cDBException e)
            {
                ret = e.JTMessage;
                connection.Rollback();
            }
            catch (Exception x)
            {
                ret = x.Message;
                connection.Rollback();
            }

            return ret;
        }

        /// <summary>
        /// Legger til ny rad med t277utviklingssak_id i ny rad i dataset lokalt
        /// </summary>
        public void AddNewPropertyRelationRow()
        {
            // The new link row gets the current case id, which is "-1" while the case is unsaved.
            // Its own id stays empty until Save fetches one from the sequence.
            DataRow newRow = ds_object.Tables[kDevelopmentPropertyRelTableName].NewRow();
            newRow[kDevelopmentCaseID] = DevelopmentCaseID;
            ds_object.Tables[kDevelopmentPropertyRelTableName].Rows.Add(newRow);
        }

        public void AddNewLogRow()
        {
            // The new log row gets a negative temporary id one below the lowest one already in the
            // table. This keeps the log table's primary key unique until Save replaces the id with
            // a sequence value.
            DataRow newRow = ds_object.Tables[kDevelopmentLogTableName].NewRow();
            newRow[kDevelopmentCaseID] = DevelopmentCaseID;
            newRow[kLogIDColumn] = GetTempLogID();
            ds_object.Tables[kDevelopmentLogTableName].Rows.Add(newRow);
        }

        /// <summary>
        /// Adds one document relation row for each non-null node in the list, with document details
        /// copied from t110dok_dokument. A failed lookup throws cDBException to the caller, leaving
        /// rows added for earlier nodes in place. Linking the same document to the same case twice
        /// breaks the (objectid1, objectid2) primary key, so Rows.Add throws ConstraintException.
        /// </summary>
        public void AddDocumentRelation(ArrayList al_nodes)
        {
            if (al_nodes != null && al_nodes.Count > 0)
            {
                for (int y = 0; y < al_nodes.Count; y++)
                {
                    cNodeType child = (cNodeType)al_nodes[y];
                    if (child != null)
                    {
                        DataRow newRelationRow = ds_object.Tables["objekt_rel_d"].NewRow();

                        DataTable dt = new DataTable();
                        // The node code must be an integer: SqlIdValue throws FormatException
                        // otherwise, before any query runs.
                        String ret = cActiveConn.ActiveConn.GetDataTable(ref dt, "select doc_id, dok_ref, rev, dok_tittel, dok_type, dok_filnavn from t110dok_dokument where objectid = " + SqlIdValue(child.NodeCode));

                        if (ret != "OK")
                        {
                            throw new cDBException(ret);
                        }

                        newRelationRow["objectid2"] = child.NodeCode;
                        newRelationRow["objectid1"] = DevelopmentCaseID;
                        newRelationRow["reltype"] = kDocumentRelationType;

                        // With no matching document row, the relation holds only the two ids and
                        // the reltype, and the display columns stay empty.
                        if (dt.Rows.Count > 0)
                        {
                            newRelationRow["doc_id"] = dt.Rows[0]["doc_id"];
                            newRelationRow["dok_ref"] = dt.Rows[0]["dok_ref"];
                            newRelationRow["rev"] = dt.Rows[0]["rev"];
                            newRelationRow["dok_tittel"] = dt.Rows[0]["dok_tittel"];
                            newRelationRow["dok_type"] = dt.Rows[0]["dok_type"];
                            newRelationRow["dok_filnavn"] = dt.Rows[0]["dok_filnavn"];
                            // The file-type icon is picked from the file name, drawn from the
                            // image resources and stored as PNG bytes in the icon column. A
                            // document without a file name gets no icon.
                            if (dt.Rows[0]["dok_filnavn"].ToString().Length > 0)
                            {
                                var extensionIcon = cFunctions.GetDocumentFileIcon(dt.Rows[0]["dok_filnavn"].ToString());
                                var img = cJTImageRes.GetJTImage(extensionIcon);
                                var ms = new MemoryStream();
                                img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                                newRelationRow["icon"] = ms.ToArray();
                            }
                        }
                        ds_object.Tables["objekt_rel_d"].Rows.Add(newRelationRow);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as AddDocumentRelation, but the document's image_id is fetched and a thumbnail
        /// is stored as bytes. The thumbnail's status in res is not checked. A failed image_id
        /// query throws cDBException to the caller.
        /// </summary>
        public void AddImageRelation(ArrayList al_nodes)
        {
            if (al_nodes != null && al_nodes.Count > 0)
            {
                for (int y = 0; y < al_nodes.Count; y++)
                {
                    cNodeType child = (cNodeType)al_nodes[y];
                    if (child != null)
                    {
                        DataRow newRelationRow = ds_object.Tables["objekt_rel_i"].NewRow();
                        int imageID = 0;
                        String res = cActiveConn.ActiveConn.GetInteger("select image_id from t110dok_dokument where objectid = " + SqlIdValue(child.NodeCode), ref imageID);

                        if (res != "OK")
                        {
                            throw new cDBException(res);
                        }


                        newRelationRow["objectid2"] = child.NodeCode;
                        newRelationRow["objectid1"] = DevelopmentCaseID;
                        newRelationRow["reltype"] = kImageRelationType;
                        newRelationRow["image_id"] = imageID;
                        newRelationRow["image"] = cImages.GetThumbnailToByte(cActiveConn.ActiveConn, imageID.ToString(), out res);

                        ds_object.Tables["objekt_rel_i"].Rows.Add(newRelationRow);
                    }
                }
            }
        }

        /// <summary>
        /// Loads a stored case into the DataSet built by the constructor. The order is case,
        /// property links, advisors, costs, log and then relations. Each GetDataSet returns "OK" on
        /// success. Any other status is thrown as cDBException, stops the remaining loads, and is
        /// shown to the user rather than passed up, so callers get no sign of failure except
        /// missing rows.
        /// </summary>
        public override void GetData(string caseID)
        {
            string strRet = "OK";

            try
            {
                // Normalising first means a non-numeric case id fails here with FormatException,
                // which the general catch shows to the user before any SQL runs.
                caseID = SqlIdValue(caseID);

                // Informasjon om saken.
                var select = "select * from " + kDevelopmentCaseTableName + " where " + kDevelopmentCaseID + " = " + caseID;
                strRet = cActiveConn.ActiveConn.GetDataSet(ref ds_object, kDevelopmentCaseTableName, select);
                if (strRet != "OK") throw new cDBException(strRet);

                // Informasjon om saken relatert til eiendommer.
                strRet = cActiveConn.ActiveConn.GetDataSet(ref ds_object, kDevelopmentPropertyRelTableName, s_progroundsql.Replace("{t277utviklingssak_id}", caseID));
                if (strRet != "OK") throw new cDBException(strRet);

                // Informasjon om saken relatert til rådgivere.
                strRet = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "t285utviklingrep", repselect.Replace("{t277utviklingssak_id}", caseID));
                if (strRet != "OK") throw new cDBException(strRet);

                strRet = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "t286utviklingkost", "select * from t286utviklingkost where t277utviklingssak_id = " + caseID);
                if (strRet != "OK") throw new cDBException(strRet);

                // Sorted by reg_date, so the log table lists entries in date order.
                strRet = cActiveConn.ActiveConn.GetDataSet(ref ds_object, kDevelopmentLogTableName, "select * from " + kDevelopmentLogTableName + " where " + kDevelopmentCaseID + " = " + caseID + " order by reg_date");
                if (strRet != "OK") throw new cDBException(strRet);

                // Dokumenter og bilder
                GetDocumentsAndImages(caseID);
            }
            catch (cDBException ex)
            {
                JTUserMessage.cUserMessage.ShowMessage(ex.JTMessage);
            }
            catch (Exception ex)
            {
                JTUserMessage.cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Loads image and document relations of one case into objekt_rel_i and objekt_rel_d,
        /// joining t110dok_dokument for titles and ids. It reports errors to the user itself, like
        /// GetData, and a failure of the image step also skips the document step.
        /// </summary>
        public void GetDocumentsAndImages(string caseID)
        {
            string strRet = "OK";

            try
            {
                caseID = SqlIdValue(caseID);

                // Henter i tillegg inn bilder/dokumenter fra Doklib
                strRet = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "objekt_rel_i", "select objekt_rel.objectid1, objekt_rel.objectid2, objekt_rel.reltype, t110dok_dokument.dok_tittel, t110dok_dokument.image_id from objekt_rel, t110dok_dokument where objekt_rel.objectid2 = t110dok_dokument.objectid and objekt_rel.objectid1 = " + caseID + " and objekt_rel.reltype = '" + kImageRelationType + "'");
                if (strRet != "OK") throw new cDBException(strRet);

                // The query does not select the image bytes, so the image column stays empty until
                // HelpClasses.GetImages is handed the table.
                HelpClasses.GetImages(ref ds_object, "objekt_rel_i");

                strRet = cActiveConn.ActiveConn.GetDataSet(ref ds_object, "objekt_rel_d", "select objekt_rel.objectid1, objekt_rel.objectid2, objekt_rel.reltype, t110dok_dokument.dok_ref, t110dok_dokument.rev, t110dok_dokument.dok_tittel, t110dok_dokument.dok_type, t110dok_dokument.dok_filnavn, t110dok_dokument.doc_id from objekt_rel, t110dok_dokument where objekt_rel.objectid2 = t110dok_dokument.objectid and objekt_rel.objectid1 = " + caseID + " and objekt_rel.reltype = '" + kDocumentRelationType + "'");
                if (strRet != "OK") throw new cDBException(strRet);

                HelpClasses.GetDocIcons(ref ds_object, "objekt_rel_d");
            }
            catch (cDBException ex)
            {
                JTUserMessage.cUserMessage.ShowMessage(ex.JTMessage);
            }
            catch (Exception ex)
            {
                JTUserMessage.cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Builds the empty DataSet that every other method relies on. Each table is created by
        /// HelpClasses, and display columns for joined data are added on top. The case id and log
        /// id default to -1, which Save and GetTempLogID treat as "not yet stored". The two
        /// relations make the case id the parent of objectid1 in the image and document tables.
        /// With default ADO.NET rules, a changed case id is carried down to those rows, and a
        /// relation row needs a matching case row.
        /// </summary>
        protected override void CreateDataSet()
        {
            ds_object = new DataSet();

            // T277UTVIKLINGSSAK
            ds_object.Tables.Add(HelpClasses.CreateDataTable(kDevelopmentCaseTableName));
            ds_object.Tables[kDevelopmentCaseTableName].PrimaryKey = new DataColumn[] { ds_object.Tables[kDevelopmentCaseTableName].Columns[kDevelopmentCaseID] };
            // Rows made with NewRow start with id -1. Save compares against "-1" to decide whether
            // a case still needs a sequence id.
            ds_object.Tables[kDevelopmentCaseTableName].Columns[kDevelopmentCaseID].DefaultValue = -1;

            // T278UTVIKLING_EIENDOM
            ds_object.Tables.Add(HelpClasses.CreateDataTable(kDevelopmentPropertyRelTableName));
            // These display columns are filled by s_progroundsql or copied in the constructor. The
            // same names appear in progrounddspfields, which Save passes with this table's
            // deletes, updates and inserts.
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("nyimatr", typeof(string)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("ssid", typeof(string)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("komm", typeof(string)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("gnr", typeof(string)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("bnr", typeof(string)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("snr", typeof(string)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("fnr", typeof(string)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("name", typeof(string)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("area", typeof(double)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("purchase_cost", typeof(double)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("date_acquired", typeof(DateTime)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("repurchase_cost", typeof(double)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("market_value", typeof(double)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("market_val_date", typeof(DateTime)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("market_val_by", typeof(string)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("book_value", typeof(double)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("book_date", typeof(DateTime)));
            ds_object.Tables[kDevelopmentPropertyRelTableName].Columns.Add(new DataColumn("address", typeof(string)));

            // T279UTVIKLING_LOGG
            ds_object.Tables.Add(HelpClasses.CreateDataTable(kDevelopmentLogTableName));
            ds_object.Tables[kDevelopmentLogTableName].PrimaryKey = new DataColumn[] { ds_object.Tables[kDevelopmentLogTableName].Columns[kLogIDColumn] };
            // A log row made with NewRow alone gets -1 as its id. AddNewLogRow and the
            // status-change entry set an id from GetTempLogID instead.
            ds_object.Tables[kDevelopmentLogTableName].Columns[kLogIDColumn].DefaultValue = -1;

            // Bilder knyttet til saken
            ds_object.Tables.Add(HelpClasses.CreateDataTable("objekt_rel_i", "objekt_rel"));
            ds_object.Tables["objekt_rel_i"].Columns.Add(new DataColumn("dok_tittel", typeof(string)));
            ds_object.Tables["objekt_rel_i"].Columns.Add(new DataColumn("image_id", typeof(string)));
            ds_object.Tables["objekt_rel_i"].Columns.Add(new DataColumn("image", typeof(byte[])));
            ds_object.Relations.Add("devcase_objekt_rel_i", ds_object.Tables[kDevelopmentCaseTableName].Columns[kDevelopmentCaseID], ds_object.Tables["objekt_rel_i"].Columns["objectid1"]);
            // The primary key (objectid1, objectid2) allows an image to be linked only once per
            // case. A second Rows.Add with the same pair throws ConstraintException.
            ds_object.Tables["objekt_rel_i"].PrimaryKey = new DataColumn[] { ds_object.Tables["objekt_rel_i"].Columns["objectid1"], ds_object.Tables["objekt_rel_i"].Columns["objectid2"] };

            // Dokumenter knyttet til saken
            ds_object.Tables.Add(HelpClasses.CreateDataTable("objekt_rel_d", "objekt_rel"));
            ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("dok_ref", typeof(string)));
            ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("dok_tittel", typeof(string)));
            ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("dok_type", typeof(string)));
            ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("dok_filnavn", typeof(string)));
            ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("doc_id", typeof(string)));
            ds_object.Tables["objekt_rel_d"].Columns.Add(new DataColumn("icon", typeof(byte[])));
            ds_object.Relations.Add("devcase_objekt_rel_d", ds_object.Tables[kDevelopmentCaseTableName].Columns[kDevelopmentCaseID], ds_object.Tables["objekt_rel_d"].Columns["objectid1"]);
            ds_object.Tables["objekt_rel_d"].PrimaryKey = new DataColumn[] { ds_object.Tables["objekt_rel_d"].Columns["objectid1"], ds_object.Tables["objekt_rel_d"].Columns["objectid2"] };

            // Rådgivere som får oppdraget
            ds_object.Tables.Add(HelpClasses.CreateDataTable("t285utviklingrep"));
            ds_object.Tables["t285utviklingrep"].Columns.Add(new DataColumn("phone", typeof(string)));
            ds_object.Tables["t285utviklingrep"].Columns.Add(new DataColumn("mobile", typeof(string)));
            ds_object.Tables["t285utviklingrep"].Columns.Add(new DataColumn("ecorep_type", typeof(string)));
            ds_object.Tables["t285utviklingrep"].Columns.Add(new DataColumn("contact", typeof(string)));

            ds_object.Tables.Add(HelpClasses.CreateDataTable("t286utviklingkost"));

        }


        /// <summary>
        /// Copies proground_code from updateFromRow into the link row found by its position in
        /// Rows. That position must match the index the caller has for the row. An index out of
        /// range throws IndexOutOfRangeException. A row that was unchanged becomes Modified, so
        /// Save updates it.
        /// </summary>
        public void SetProCodeForAssociatedProperty(int dataSourceIndex, DataRow updateFromRow)
        {
            DataRow row = ds_object.Tables[kDevelopmentPropertyRelTableName].Rows[dataSourceIndex];
            row[kPropertyIDColumn] = updateFromRow[kPropertyIDColumn];
        }

        /// <summary>
        /// Returns an id one below the lowest negative log id in the table, or -1 when none is
        /// negative. For example, ids 5, -1 and -3 give min -3 and return -4, while only positive
        /// ids, or an empty table where Min gives null, return -1. Ids therefore stay unique only
        /// while every temporary row is in the table, so deleted rows still count.
        /// </summary>
        private int GetTempLogID()
        {
            var lowestId = ds_object.Tables[kDevelopmentLogTableName].AsEnumerable().Min(row => (double?)row[kLogIDColumn]);

            if (lowestId != null && (double)lowestId < 0)
            {
                lowestId = lowestId - 1;
                return (int)(double)lowestId;
            }

            return -1;
        }

        // Disse skal returnere det i tilhørende standard-klasse
        public static System.Collections.ArrayList RootNodes()
        {
            // Builds one root node per case type, in saksart order. An empty result gives an empty
            // list.
            System.Collections.ArrayList al = new System.Collections.ArrayList();

            DataTable dt = new DataTable();
            // Henter data ....
            cActiveConn.ActiveConn.GetDataTable(ref dt, "select * from  t280utviklingssakart order by saksart");

            if (dt.Rows.Count > 0)
            {
                cNodeType nt;

                foreach (DataRow row in dt.Rows)
                {
                    nt = new cNodeType();

                    // Name and display name come from the description column for the current
                    // language suffix, so that column must exist in t280utviklingssakart.
                    nt.NodeName = row["beskrivelse_" + cStartData.LangSuffix].ToString();
                    nt.ObjectCategory = "SAKARTNODE";
                    nt.ObjectCatType = "Node";
                    nt.NodeType = "SAKARTNODE";
                    nt.NodeLevel = 1;
                    // The saksart value becomes the node code. The constructor copies it into
                    // casetype when a new case is created from this node.
                    nt.NodeCode = row["saksart"].ToString();
                    nt.ShowList = true;
                    nt.DspName = row["beskrivelse_" + cStartData.LangSuffix].ToString();
                    nt.NodeIconName = "CoinSmall";
                    nt.UseSQLInTree = true;
                    // The tree lists the cases of this type by name, with the saksart value quoted
                    // for the SQL string. CanExpand is false, so the cases are listed rather than
                    // expanded as child nodes.
                    nt.SQLText = "select * from t277utviklingssak where casetype = '" + QuoteSqlValue(row["saksart"].ToString()) + "' order by name";
                    nt.ObjTable = "t277utviklingssak";
                    nt.IsRoot = true;
                    nt.CanExpand = false;

                    al.Add(nt);
                }
            }
            return al;
        }

        #endregion
    }
}
