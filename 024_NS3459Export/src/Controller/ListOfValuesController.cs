/*
 * Supplies the UI with lookup tables of filter values by forwarding each call unchanged to a
 * ListOfValuesHandler created in the constructor, and reports whether that handler is connected.
 */
using NS3459Export.Database;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace NS3459Export.Controller
{
    public class ListOfValuesController
    {
        ListOfValuesHandler dbh = null;

        public bool IsConnectedToDatabase
        {
            get
            {
                if (dbh != null && dbh.ConnectionExists)
                    return true;
                return false;
            }
        }

        public DataTable ProTownValues()
        {
            return dbh.ProTownValues();
        }
        public DataTable ProLandGroupValues()
        {
            return dbh.ProLandGroupValues();
        }
        /// <summary>
        /// The chosen groups and towns are passed through as given; how they narrow the land values
        /// is decided by the handler.
        /// </summary>
        public DataTable ProLandValues(List<string> prolandGroups, List<string> proTowns)
        {
            return dbh.ProLandValues(prolandGroups, proTowns);
        }
        public DataTable ObjectGroupValues()
        {
            return dbh.ObjectGroupValues();
        }
        /// <summary>
        /// Object types depend on the object groups passed in, so groups are chosen first.
        /// </summary>
        public DataTable ObjectGroupTypes(List<string> objectGroups)
        {
            return dbh.ObjectGroupTypes(objectGroups);
        }
        public ListOfValuesController()
        {
            dbh = new ListOfValuesHandler();
        }
    }
}
