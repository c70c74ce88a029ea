/*
 * Loads, edits and saves one ecorep record together with its repaddress rows, kept in a DataSet
 * with one table for each. A constructor first builds the empty DataSet, then either adds a blank
 * ecorep row for a new record or fills both tables by id through GetData. Save writes pending
 * changes as deletes, then updates, then inserts, drawing sequence ids for new rows and copying
 * the parent ecorep_id into each added address row before inserting it. The static RootNodes
 * builds the top tree nodes that split ecoreptype rows by their leie and kontakt flags.
 */
#region Using directives

using System;
using System.Data;
using System.Collections;
using System.Globalization;
using JTDBConn;
using NordeNia;
using JTUserMessage;
using JTImageRes;

#endregion

namespace WELDEBEX.Objektklasser
{
    public class KundeRep : cObject
    {

        #region Internal variables

        /// <summary>
        /// Holds the ecorep and repaddress tables; the rest of the class treats Rows[0] of ecorep
        /// as the one record being edited.
        /// </summary>
        private DataSet _DataModel;
        #endregion

        public DataSet DataModel
        {
            get { return _DataModel; }
        }

        #region Constructors

        /// <summary>
        /// The table names added here are the ones Save, GetData and ClearDataset look up by name,
        /// so each constructor calls this before anything else.
        /// </summary>
        protected override void CreateDataSet()
        {
            _DataModel = new DataSet();
            _DataModel.Tables.Add(HelpClasses.CreateDataTable("ecorep"));
            _DataModel.Tables.Add(HelpClasses.CreateDataTable("repaddress"));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns "OK" on success or the error text, and never throws. Child rows are deleted
        /// before the parent, and the parent is inserted before its children, so addresses are
        /// never left pointing at a missing ecorep row.
        /// </summary>
        public override string Save()
        {
            string sRetVal = "OK";
            try
            {
                if (_DataModel.HasChanges(DataRowState.Deleted))
                {
                    HelpClasses.DeleteFromTable(_DataModel, "repaddress");
                    HelpClasses.DeleteFromTable(_DataModel, "ecorep");
                }

                if (_DataModel.HasChanges(DataRowState.Modified))
                {
                    HelpClasses.UpdateTable(_DataModel, "ecorep");
                    HelpClasses.UpdateTable(_DataModel, "repaddress");
                }

                // The ecorep id check below reads Rows[0] of ecorep, so this branch expects that
                // table to hold a row whenever any row in either table is added.
                if (_DataModel.HasChanges(DataRowState.Added))
                {
                    // Get next sequence_id if not set
                    if (_DataModel.Tables["ecorep"].Rows[0]["ecorep_id"].ToString().Length == 0
                        || _DataModel.Tables["ecorep"].Rows[0]["ecorep_id"].ToString() == "-1")
                    {
                        // NextSequenceId fills this by ref from the ecorep__ecorep_id sequence; -1
                        // is only the starting value.
                        int iNextId = -1;
                        cActiveConn.ActiveConn.NextSequenceId(ref iNextId, "ecorep__ecorep_id");
                        _DataModel.Tables["ecorep"].Rows[0]["ecorep_id"] = iNextId;
                    }
                    HelpClasses.InsertIntoTable(_DataModel, "ecorep");
                    // Get sequence_id for Addresses
                    foreach (DataRow dr in _DataModel.Tables["repaddress"].Rows)
                    {
                        // Only added address rows get an id and a parent key; modified or
                        // unchanged rows keep their values.
                        if (dr.RowState == DataRowState.Added)
                        {
                            // An empty or "-1" id counts as unset: a DBNull id gives "" and draws
                            // a new sequence value, while an id such as 57 is kept.
                            if (dr["repaddress_id"].ToString().Length == 0
                                || dr["repaddress_id"].ToString() == "-1")
                            {
                                int iNextOrgId = -1;
                                cActiveConn.ActiveConn.NextSequenceId(ref iNextOrgId, "repaddress__repaddress_id");
                                dr["repaddress_id"] = iNextOrgId;
                            }
                            // Links the address to the parent, including an ecorep_id drawn just
                            // above in this same call.
                            dr["ecorep_id"] = _DataModel.Tables["ecorep"].Rows[0]["ecorep_id"];
                            dr.EndEdit();
                        }
                    }
                    HelpClasses.InsertIntoTable(_DataModel, "repaddress");
                }
            }
            catch (cDBException e)
            {
                sRetVal = e.JTMessage;
            }
            catch (Exception e)
            {
                sRetVal = e.Message;
            }
            return sRetVal;
        }

        /// <summary>
        /// Clears child rows before parent rows; both tables stay in the DataSet, so the object can
        /// be filled again.
        /// </summary>
        public void ClearDataset()
        {
            _DataModel.Tables["repaddress"].Clear();
            _DataModel.Tables["ecorep"].Clear();
        }

        /// <summary>
        /// Failures are shown to the user rather than returned or thrown, so a caller cannot tell
        /// from this call whether the tables were filled.
        /// </summary>
        public override void GetData(string ecorep_id)
        {
            string sRetVal = "OK";
            try
            {
                long lId;
                if (ecorep_id == null
                    || !long.TryParse(ecorep_id, NumberStyles.Integer, CultureInfo.InvariantCulture, out lId))
                {
                    throw new ArgumentException("Invalid ecorep_id: " + ecorep_id);
                }
                // Rewrites the parsed number in invariant digits, so " 42" becomes "42" and only a
                // plain integer is joined into the SQL text below.
                ecorep_id = lId.ToString(CultureInfo.InvariantCulture);
                // GetDataSet signals success with "OK"; any other text is raised as a cDBException
                // and shown by the handler below.
                sRetVal = cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "ecorep", "select * from ecorep where ecorep_id = " + ecorep_id);
                if (sRetVal != "OK")
                {
                    throw new cDBException(sRetVal);
                }
                // Addresses are loaded only after the ecorep query has succeeded.
                sRetVal = cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "repaddress", "select * from repaddress where ecorep_id = " + ecorep_id);
                if (sRetVal != "OK")
                {
                    throw new cDBException(sRetVal);
                }
            }
            catch (cDBException e)
            {
                cUserMessage.ShowMessage(e.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }

        /// <summary>
        /// The new row's ecorep_id is left empty, so Save will draw one from the sequence.
        /// </summary>
        public void NewCustomer()
        {
            _DataModel.Tables["ecorep"].Rows.Add(_DataModel.Tables["ecorep"].NewRow());
        }

        /// <summary>
        /// An s_event starting with "New" creates a record; any other value loads the record whose
        /// id is jtnode.NodeCode, so jtnode must be non-null on that path.
        /// </summary>
        public KundeRep(cNodeType jtnode, string s_event)
        {
            CreateDataSet();
            if (s_event.StartsWith("New"))
            {
                NewCustomer();
                // The node's code becomes the type only when the node is an ECOREPTYPE node.
                if (jtnode != null && jtnode.ObjectCategory == "ECOREPTYPE")
                {
                    _DataModel.Tables["ecorep"].Rows[0]["ecorep_type"] = jtnode.NodeCode;
                }
                // For "New_ECOREP_KONT" this replaces any type set just above with the lowest
                // ecorep_type that has kontakt = 'J'.
                if (s_event == "New_ECOREP_KONT")
                {
                    // If it is a new contact (but not a new external representative, set ecorep_type to the first of the contact-types
                    _DataModel.Tables["ecorep"].Rows[0]["ecorep_type"] =
                        HelpClasses.GetDBText("select min(ecorep_type) from ecoreptype " +
                                              "where kontakt = 'J'");
                }
           }
            else
            {
                GetData(jtnode.NodeCode);
            }
        }

        /// <summary>
        /// A null, empty or "0" id starts a new record; any other value is loaded through GetData.
        /// </summary>
        public KundeRep(string ecorep_id)
        {
            CreateDataSet();
            if (ecorep_id == null || ecorep_id == "" || ecorep_id == "0")
            {
                NewCustomer();
            }
            else
            {
                GetData(ecorep_id);
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// A static method for retrieving the root groups of customer and representative types, that can be used to 
        /// create a treeview
        /// </summary>
        /// <returns></returns>
        public static ArrayList RootNodes()
        {
            // Collects the root nodes in order: paying types (leie = 'J'), contact types (kontakt
            // = 'J'), then optionally the rest.
            ArrayList theNodes = new ArrayList();
            cNodeType c = new cNodeType();
            c.NodeName = "Betalende kunder, eller representanter for betalende kunder";
            c.ObjectCategory = "ECOREPTYPEROOT";
            c.ObjectCatType = "Node";
            c.NodeType = "ECOREPTYPEROOT";
            c.NodeLevel = 1;
            c.NodeCode = "Betalende kunder, eller representanter for betalende kunder";
            c.ShowList = true;
            c.DspName = "Betalende kunder, eller representanter for betalende kunder";
            c.NodeIconName = "CoinSmall";
            // UseSQLInTree together with SQLText and ObjTable supplies the query that selects the
            // ecoreptype rows in this group.
            c.UseSQLInTree = true;
            c.SQLText = 
                "select * from ecoreptype " +
                "where leie = 'J' " + 
                "order by description";
            c.ObjTable = "ecoreptype";
            c.IsRoot = true;
            c.CanExpand = true;
            theNodes.Add(c);
            // The same variable is reused for each new node; the node already added stays in the
            // list.
            c = null;
            c = new cNodeType();
            c.NodeName = "Kontaktpersoner - ikke betalende";
            c.ObjectCategory = "ECOREPTYPEROOT";
            c.ObjectCatType = "Node";
            c.NodeType = "ECOREPTYPEROOT";
            c.NodeLevel = 1;
            c.NodeCode = "Kontaktpersoner - ikke betalende";
            c.ShowList = true;
            c.DspName = "Kontaktpersoner - ikke betalende";
            c.NodeIconName = "CoinSmall";
            c.UseSQLInTree = true;
            c.SQLText =
                "select * from ecoreptype " +
                "where kontakt = 'J' " +
                "order by description";
            c.ObjTable = "ecoreptype";
            c.IsRoot = true;
            c.CanExpand = true;
            theNodes.Add(c);
            // The third group is added only when some type is neither leie nor kontakt. A null
            // flag counts as 'N' here, through the gardetoNvl wrapper.
            if (HelpClasses.GetDBInt(
                  "select count(*) from ecoreptype " +
                  "where " + gardetoDBC.gardetoNvl("leie", "'N'") + " = 'N' and " + 
                  gardetoDBC.gardetoNvl("kontakt", "'N'") + " = 'N'") > 0)
            {
                // Built only when the count query above finds at least one such type, so an empty
                // group is never shown.
                c = null;
                c = new cNodeType();
                c.NodeName = "Andre kunde- eller representanttyper";
                c.ObjectCategory = "ECOREPTYPEROOT";
                c.ObjectCatType = "Node";
                c.NodeType = "ECOREPTYPEROOT";
                c.NodeLevel = 1;
                c.NodeCode = "Andre kunde- eller representanttyper";
                c.ShowList = true;
                c.DspName = "Andre kunde- eller representanttyper";
                c.NodeIconName = "CoinSmall";
                c.UseSQLInTree = true;
                c.SQLText =
                    "select * from ecoreptype " +
                    "where " + gardetoDBC.gardetoNvl("leie", "'N'") + " = 'N' and " +
                    gardetoDBC.gardetoNvl("kontakt", "'N'") + " = 'N' " + 
                    "order by description";
                c.ObjTable = "ecoreptype";
                c.IsRoot = true;
                c.CanExpand = true;
                theNodes.Add(c);
            }
            // Holds two nodes, or three when the third group applies.
            return theNodes;
        }
        #endregion

    }
}
