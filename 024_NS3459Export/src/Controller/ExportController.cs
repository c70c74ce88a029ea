/*
 * Collects the export options: filter code lists, level code and name tables, sender names, info
 * text, target file name and a summary flag. ExportToNS3459 passes the filters to an
 * ExportDatabaseHandler to fetch data. It then builds a Prisforesporsel from the options and
 * writes it as XML through BuildNS3459Objects. Every option is read at export time, so all must be
 * set before that call. The handler is created once in the constructor and is shared by the
 * connection check and the export.
 */
using JTImageRes;
using NS3459Export.Database;
using NS3459Export.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NS3459Export.Controller
{
    public class ExportController
    {
        ExportDatabaseHandler dbh = null;

        /// <summary>
        /// Level tables keyed by int level number; ExportToNS3459 seeds key 1 when the names table
        /// is empty and hands both tables to the handler and to the request.
        /// </summary>
        Hashtable _PostnrPlanLevelCodes;
        public Hashtable PostnrPlanLevelCodes
        {
            get { return _PostnrPlanLevelCodes; }
            set { _PostnrPlanLevelCodes = value; }
        }

        Hashtable _PostnrPlanLevelNames;
        public Hashtable PostnrPlanLevelNames
        {
            get { return _PostnrPlanLevelNames; }
            set { _PostnrPlanLevelNames = value; }
        }

        string _ExportFileName;
        public string ExportFileName
        {
            get { return _ExportFileName; }
            set { _ExportFileName = value; }
        }

        string _ExportInformation;
        public string ExportInformation
        {
            get { return _ExportInformation; }
            set { _ExportInformation = value; }
        }

        string _FirmaName;
        public string FirmaName
        {
            get { return _FirmaName; }
            set { _FirmaName = value; }
        }

        string _PersonName;
        public string PersonName
        {
            get { return _PersonName; }
            set { _PersonName = value; }
        }

        List<string> _ProTownCode;
        public List<string> ProTownCode
        {
            get { return _ProTownCode; }
            set { _ProTownCode = value; }
        }

        List<string> _ProlandGroupCode;
        public List<string> ProlandGroupCode
        {
            get { return _ProlandGroupCode; }
            set { _ProlandGroupCode = value; }
        }

        List<string> _ProlandCode;
        public List<string> ProlandCode
        {
            get { return _ProlandCode; }
            set { _ProlandCode = value; }
        }

        List<string> _ObjectGroupCode;
        public List<string> ObjectGroupCode
        {
            get { return _ObjectGroupCode; }
            set { _ObjectGroupCode = value; }
        }

        List<string> _ObjectGroupType;
        public List<string> ObjectGroupType
        {
            get { return _ObjectGroupType; }
            set { _ObjectGroupType = value; }
        }

        public bool IsConnectedToDatabase
        {
            get {
                if (dbh != null && dbh.ConnectionExists)
                    return true;
                return false;
            }
        }

        bool _CreateOnlySummeries = false;
        public bool CreateOnlySummeries
        {
            get { return _CreateOnlySummeries; }
            set { _CreateOnlySummeries = value; }
        }

        /// <summary>
        /// When non-empty, this where text replaces the five filter lists as the source of the
        /// database query.
        /// </summary>
        string _LastSearchWHere;
        public string LastSearchWHere
        {
            get { return _LastSearchWHere; }
            set { _LastSearchWHere = value; }
        }

        public ExportController()
        {
            dbh = new ExportDatabaseHandler();
        }

        /// <summary>
        /// Does nothing without a database connection and reports nothing back, so callers learn of
        /// that case only through IsConnectedToDatabase.
        /// </summary>
        public void ExportToNS3459()
        {
            // Both level tables must be assigned before this call, since Count and Add run on
            // them; an empty names table gets one default level 1, paired with the tasktype_code
            // column.
            if (PostnrPlanLevelNames.Count == 0)
            {
                PostnrPlanLevelNames.Add(1, "Fagkapittel");
                // Only the names table is tested, so a codes table that already holds key 1 makes
                // Hashtable.Add throw ArgumentException.
                PostnrPlanLevelCodes.Add(1, "tasktype_code");
            }

            if (dbh.ConnectionExists)
            {
                // The handler receives the level codes before fetching, on both branches below.
                dbh.PostNrLevelCodes = PostnrPlanLevelCodes;

                if (String.IsNullOrEmpty(LastSearchWHere))
                {
                    dbh.ProTownCode = ProTownCode;
                    dbh.ProlandGroupCode = ProlandGroupCode;
                    dbh.ProlandCode = ProlandCode;
                    dbh.ObjectGroupCode = ObjectGroupCode;
                    dbh.ObjectGroupType = ObjectGroupType;
                    dbh.FetchDataFromDatabase();
                }
                else
                {
                    // The filter lists are not passed on this path, so any values in them are
                    // ignored.
                    dbh.FetchDataFromDatabase(LastSearchWHere);
                }

                // The nested initializers without new assign into the Oversikt and sender objects
                // the request already holds, so Prisforesporsel must create them; the same level
                // tables go to both handler and request.
                BuildNS3459Objects bn3 = new BuildNS3459Objects(new Prisforesporsel
                {
                    InfoText = ExportInformation,
                    Oversikt = {
                            ForesporselsAvsender = {
                                AvsenderFirma = { Navn = FirmaName },
                                AvsenderPerson = { Navn = PersonName }
                            }
                        }
                    ,
                    PostnrPlanLevelCodes=PostnrPlanLevelCodes,
                    PostnrPlanLevelNames=PostnrPlanLevelNames,
                    CreateOnlySummeries = CreateOnlySummeries
                });

                // Writes to ExportFileName; nothing here checks that a name was set.
                bn3.ExportToXML(ExportFileName);
            }
        }
    }
}
