/*
 * Keeps a fixed, ordered list of grouping levels, each a column code with a display name, built in
 * the constructor. It loads and saves an ExportSetup through a SetupDatabaseHandler. The level
 * codes are the same column names the export queries return, and tasktype_code is also
 * ExportController's default level.
 */
using NS3459Export.Database;
using NS3459Export.Model;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NS3459Export.Controller
{
    public class SetupController
    {
        SetupDatabaseHandler dbh = null;

        List<GroupLevels> _SetupLevels;
        public List<GroupLevels> SetupLevels
        {
            get { return _SetupLevels; }
            set { _SetupLevels = value; }
        }

        public bool IsConnectedToDatabase
        {
            get
            {
                if (dbh != null && dbh.ConnectionExists)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Falls back to a fresh empty ExportSetup when there is no handler, so callers always
        /// receive an object.
        /// </summary>
        public ExportSetup GetSetupData()
        {
            if (dbh != null)
            {
                return dbh.GetSetup();
            }
            return new ExportSetup();
        }

        /// <summary>
        /// Without a handler the setup is silently not saved.
        /// </summary>
        public void SaveSetupData(ExportSetup setup)
        {
            if (dbh != null)
            {
                dbh.SaveSetup(setup);
            }
        }

        /// <summary>
        /// A struct, so items read from SetupLevels are copies; changing one means replacing it in
        /// the list.
        /// </summary>
        public struct GroupLevels
        {
            public string Code { get; set; }
            public string Name { get; set; }
        }

        public SetupController()
        {
            dbh = new SetupDatabaseHandler();

            SetupLevels = new List<GroupLevels>();

            // The order of these Add calls is the order callers see the levels in.
            SetupLevels.Add(new GroupLevels { Code = "prolandgroup_code", Name = "Anleggstype" });
            SetupLevels.Add(new GroupLevels { Code = "protown_code", Name = "By/Kommunedel" });
            SetupLevels.Add(new GroupLevels { Code = "proland_code", Name = "Anlegg" });
            SetupLevels.Add(new GroupLevels { Code = "objgrp_code", Name = "Elementgruppe" });
            SetupLevels.Add(new GroupLevels { Code = "objgrp_type", Name = "Elementtype" });
            SetupLevels.Add(new GroupLevels { Code = "tasktype_code", Name = "Skjøtselsgruppe" });
        }
    }
}
