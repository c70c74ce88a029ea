/*
 * Syncs rows from the register tables read through isyeconn into utstyr rows on isyfdvconn. Each
 * utstyr row keeps a parent_objid, a nivaa level and the codes and names of its ancestors in its k
 * and k_n columns. UpdateAllObjects and UpdateChangedObjects (which replays lists from
 * AddChangedDVObjects) both end in UpdateOneObject. That method refreshes ancestors through
 * SetParents and FindParents, then calls the Set...Level method for the category, which resolves
 * the parent, creates it through CheckParent or falls back to InsertDefault placeholder rows. The
 * level fields, the grid flag and the parked list are shared across calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using JTDBConn;
using NordeNia;

namespace ModuleSynchronization.Model
{
    /// <summary>
    /// Holds two connections and a level layout. The Set...Level and InsertDefault methods read the
    /// level fields on every call, so the fields must hold their final values before any sync
    /// method runs. One instance keeps the grid flag and the parked list across calls, so reusing
    /// it carries that state forward.
    /// </summary>
    public class EquipmentSyncFDV
    {
        /// <summary>
        /// Set to true by UpdateProLandGroupAsLevel2 or UpdateProTownAsLevel2 after they build the
        /// level-1 and level-2 grid. Nothing in the class sets it back, so the grid is built at
        /// most once per instance, and a new instance is needed to build it again.
        /// </summary>
        private bool Level1And2IsUpdated;
        /// <summary>
        /// Static readonly, so the parameter is read once, when the type is first initialised. A
        /// later change to the parameter is not seen by this field within the same process.
        /// </summary>
        private static readonly bool useProTownAsFirstLevel = cStartData.GetJTParameterBool("UseProTownAsFirstLevel");
        /// <summary>
        /// In UpdateOneObject this picks SetProlandLevelPark over SetProLandLevelFDV for PROLAND
        /// objects.
        /// </summary>
        private static readonly bool IsParkApp = true;
        /// <summary>
        /// The constructor overrides prolandLevel, proTownLevel and proLandGroupLevel from start
        /// data but leaves proGroupLevel and proLevel at the values declared here.
        /// </summary>
        private int proGroupLevel = 1; // Grunneiendom default er 1
        private int proLandGroupLevel = 2; // Uteanleggsgruppe default er 2
        private int proTownLevel = 1; // Bydel default er 1
        /// <summary>
        /// The PROBLD categories are placed relative to this level: PROBLD at proLevel + 1,
        /// PROBLDFLOOR, PROBLDFLAT and PROBLDZONE at proLevel + 2, and a PROBLDROM under a floor at
        /// proLevel + 3. With the default 2 that gives 3, 4 and 5, so a floor's code goes into k4
        /// and k4_n.
        /// </summary>
        private int proLevel = 2; // Eiendom/park default er 2
        /// <summary>
        /// UpdateOneObject places rows of kategori UTEOBJ one level below this. With 3 they sit at
        /// nivaa 4 and fill k4 and k4_n.
        /// </summary>
        private int prolandLevel = 3; // Uteanlegg default er 3
        /// <summary>
        /// isyfdvconn is read and written for utstyr rows. isyeconn is read for the register
        /// tables, and UpdateAllObjects writes to it when a register row has no objid yet. Several
        /// queries use HelpClasses overloads that take no connection, so they use neither field.
        /// </summary>
        private cDBConn isyfdvconn, isyeconn;

        /// <summary>
        /// Both connections are stored before the levels are read, so a failing read still leaves a
        /// usable instance.
        /// </summary>
        public EquipmentSyncFDV(cDBConn fdvconn, cDBConn econn)
        {
            isyfdvconn = fdvconn;
            isyeconn = econn;
            // The three reads run in order and any exception is swallowed. If one throws, the
            // levels read before it keep their new values and the rest keep the defaults. For
            // example, a failure on ProTownLevel keeps the new prolandLevel but leaves
            // proTownLevel 1 and proLandGroupLevel 2.
            try
            {
                prolandLevel = cStartData.ProLandLevel;
                proTownLevel = cStartData.ProTownLevel;
                proLandGroupLevel = cStartData.ProLandGroupLevel;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the active connection for both roles, so utstyr and the register tables are read
        /// through the same connection.
        /// </summary>
        public EquipmentSyncFDV() : this(cActiveConn.ActiveConn, cActiveConn.ActiveConn) {}

        /// <summary>
        /// One ancestor found by FindParents. The Hashtable key it is stored under is the level
        /// slot in the child row, which can differ from the ancestor's own nivaa.
        /// </summary>
        private class OneLevel
        {
            public int Level { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public string Objid { get; set; }
            public string ParentObjid { get; set; }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example, A'B
        /// becomes A''B. A null argument throws; callers pass ToString results.
        /// </summary>
        private static string EscapeApostrophs(string stringValueForDatabase)
        {
            return stringValueForDatabase.Replace("'", "''");
        }

        /// <summary>
        /// Runs a select whose one placeholder (?) is the given k2 code. A failing select gives an
        /// empty table, as GetDataTable does.
        /// </summary>
        internal static DataTable GetDataTableForK2(string sql, string k2)
        {
            // The table is added and named before the select so that GetDataSetForSelectCommand
            // can fill it by that name.
            DataSet ds = new DataSet();
            ds.Tables.Add("utstyr");
            // The select and its parameter go through cActiveConn.ActiveConn, not isyfdvconn. An
            // instance built with other connections still queries the active one here.
            cActiveConn.ActiveConn.NewSelectCommand(sql);
            // The code is bound as a varchar2 of size 50 rather than pasted into the SQL, so
            // quotes inside a code need no escaping.
            cActiveConn.ActiveConn.NewParameterValue("Select", "k2", "varchar2", 50, k2);
            cActiveConn.ActiveConn.GetDataSetForSelectCommand(ref ds, "utstyr");
            return ds.Tables["utstyr"];
        }

        #region Update Methods

        /// <summary>
        /// Walks up from objid, storing each ancestor under key currentlevel - 1 and recursing with
        /// that lower level. Example: called with parent P and currentlevel 3, P is stored at key 2
        /// and P's parent at key 1; the next call, with currentlevel 1, fails the guard and stops.
        /// The walk also stops on no matching row, on more than one, or on a parent_objid that is
        /// empty, 50 or 0.
        /// </summary>
        private void FindParents(string objid, Hashtable parents, int currentlevel)
        {
            // currentlevel must be 2 to 10, so that key currentlevel - 1 is a valid k column index
            // from 1 to 9. The count test caps the table at ten entries.
            if (currentlevel > 0 && currentlevel < 11 && parents.Count < 10 && currentlevel > 1)
            {
                DataTable dt = HelpClasses.GetDataTable(isyfdvconn, "select * from utstyr where objid = " + objid);
                if (dt.Rows.Count == 1)
                {
                    DataRow dr = dt.Rows[0];
                    OneLevel l = new OneLevel();
                    l.Level = currentlevel - 1;
                    l.Objid = dr["objid"].ToString();
                    // The ancestor's code comes from its own level column: nivaa 2 to 10 picks k2
                    // to k10, and any other value falls back to k1.
                    int nivaa = cFunctions.ObjectIdToInt(dr["nivaa"]);
                    if (nivaa > 1 && nivaa < 11)
                    {
                        l.Code = dr["k" + nivaa.ToString()].ToString();
                    }
                    else
                    {
                        l.Code = dr["k1"].ToString();
                    }
                    l.Name = dr["navn"].ToString();
                    l.ParentObjid = dr["parent_objid"].ToString();
                    // Keys fall by one on each recursion, so Add never meets a key that is already
                    // present.
                    parents.Add(currentlevel - 1, l);
                    string newobjid = dr["parent_objid"].ToString();
                    // 50 and 0 end the walk, so a row whose parent is 50 is the last ancestor
                    // stored.
                    if (newobjid.Length > 0 && newobjid != "50" && newobjid != "0")
                    {
                        FindParents(newobjid, parents, currentlevel - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the ancestor columns of dr from the chain above parentObjId, clears the columns
        /// below the row's own level, and copies navn into its own name column. The ancestor and
        /// clearing steps assign a column only when its text differs, so they change a row only
        /// where the values really differ.
        /// </summary>
        private void SetParents(DataRow dr, string parentObjId, int currentlevel)
        {
            if (currentlevel > 0 && currentlevel < 11)
            {
                Hashtable parents = new Hashtable();
                // Parents 50, 51 and 52 and an empty id skip the walk and leave parents empty. The
                // loop below then finds no keys and keeps the existing k1 onward.
                if (parentObjId.Length > 0 && parentObjId != "50" && parentObjId != "52" && parentObjId != "51")
                {
                    FindParents(parentObjId, parents, currentlevel);
                }
                // Only levels above currentlevel are written. A level absent from parents, because
                // the walk stopped early, keeps whatever the row held.
                for (int i = 1; i < currentlevel; i++)
                {
                    if (parents.ContainsKey(i))
                    {
                        // Code and name are compared as text, so DBNull and an empty string count
                        // as equal and cause no assignment.
                        if (dr["k" + i.ToString()].ToString() != ((OneLevel)parents[i]).Code)
                        {
                            dr["k" + i.ToString()] = ((OneLevel) parents[i]).Code;
                        }

                        if (dr["k" + i + "_n"].ToString() != ((OneLevel) parents[i]).Name)
                        {
                            dr["k" + i + "_n"] = ((OneLevel) parents[i]).Name;
                        }
                    }
                }

                // For levels 2 to 9 this clears k(currentlevel+1) to k10 and their names; for
                // example, a level-3 row loses k4 to k10. A level-1 row is not cleared by this
                // step.
                if (currentlevel > 1 && currentlevel < 10)
                {
                    // Nullstille udefinerte nivåer hvis dette nivå er lavere enn et udefinert nivå i hierarkiet
                    for (int i = currentlevel + 1; i <= 10; i++)
                    {
                        if (dr["k" + i].ToString().Length > 0)
                        {
                            dr["k" + i] = DBNull.Value;
                        }
                        if (dr["k" + i + "_n"].ToString().Length > 0)
                        {
                            dr["k" + i + "_n"] = DBNull.Value;
                        }
                    }
                }
                // Vegobjekter og sportsplasser i FDV får navn fra navnefeltet
                if (dr["navn"].ToString().Length > 0 && dr["k" + currentlevel].ToString().Length > 0)
                {
                    dr["k" + currentlevel + "_n"] = dr["navn"];
                }
            }
        }

        /// <summary>
        /// Builds a set clause from status (P gives status = 'P') and pushes it to every descendant
        /// of objectId through parent_objid.
        /// </summary>
        public void UpdateStatusForChildObjectsInEquipmentTable(string status, string objectId)
        {
            UpdateChildObjectsInEquipmentTable(String.Format("status = '{0}'", EscapeApostrophs(status)), objectId);
        }

        /// <summary>
        /// upd is a raw set clause pasted into both statements, so callers escape the values inside
        /// it. Each call updates the direct children in utstyr, updates the t100jobbplan row of
        /// parentobjid, then recurses into each child. The starting object and all descendants
        /// therefore get the t100jobbplan update, but only the descendants get the utstyr update.
        /// </summary>
        private void UpdateChildObjectsInEquipmentTable(string upd, string parentobjid)
        {
            HelpClasses.RunUpdateCommand(isyfdvconn, "update utstyr set " + upd + " where parent_objid = " + parentobjid);
            HelpClasses.RunUpdateCommand(isyfdvconn, "update t100jobbplan set " + upd + " where objid = " + parentobjid);
            // The children are read after the update, and the recursion over them reaches the
            // grandchildren that the single update above does not touch.
            DataTable dt = HelpClasses.GetDataTable(isyfdvconn, "select objid from utstyr where parent_objid = " + parentobjid);
            foreach (DataRow dr in dt.Rows)
            {
                UpdateChildObjectsInEquipmentTable(upd, dr["objid"].ToString());
            }
        }

        /// <summary>
        /// Starts the cascade from the id in dr's objid column, which by then holds the id the
        /// Set...Level method wrote.
        /// </summary>
        private void UpdateChildObjectsInEquipmentTable(DataRow dr, string objid, string updateStatement)
        {
            UpdateChildObjectsInEquipmentTable(updateStatement, dr["objid"].ToString());
        }

        /// <summary>
        /// Fills a PROGROUP row from progroup by objid. The code and group_name go into
        /// k{proGroupLevel}, k{proGroupLevel}_n and navn, and cnchanged reports whether any of the
        /// three differed. With no matching row, or more than one, dr is left as it was and
        /// cnchanged stays false.
        /// </summary>
        private bool SetProGroupLevel(DataTable dt, DataRow dr, string objid, out bool cnchanged)
        {
            cnchanged = false;
            // The objid is pasted unquoted into the SQL, and only a result of exactly one row is
            // used.
            DataTable dt1 = HelpClasses.GetDataTable(isyeconn, "select progroup_code, group_name from progroup where objid = " + objid);
            if (dt1.Rows.Count == 1)
            {
                // With the default proGroupLevel 1, this compares and writes k1 and k1_n.
                if (dr["k" + proGroupLevel.ToString()].ToString() != dt1.Rows[0]["progroup_code"].ToString())
                {
                    dr["k" + proGroupLevel.ToString()] = dt1.Rows[0]["progroup_code"].ToString();
                    cnchanged = true;
                }
                if (dr["k" + proGroupLevel.ToString() + "_n"].ToString() != dt1.Rows[0]["group_name"].ToString())
                {
                    dr["k" + proGroupLevel.ToString() + "_n"] = dt1.Rows[0]["group_name"].ToString();
                    cnchanged = true;
                }
                if (dr["navn"].ToString() != dt1.Rows[0]["group_name"].ToString())
                {
                    dr["navn"] = dt1.Rows[0]["group_name"].ToString();
                    cnchanged = true;
                }
                // The identity columns are written whether or not anything differed. For a new row
                // they make it insertable, since UpdateOneObject adds a new row only once objid is
                // set.
                dr["parent_objid"] = 50;
                dr["objid"] = objid;
                dr["nivaa"] = proGroupLevel;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                dr["utstyr_k"] = "PROGROUP";
            }
            return false;
        }

        /// <summary>
        /// objid is the utstyr row being filled and proobjid is the prolandgroup row it copies;
        /// they differ when one group is placed as several level-2 nodes. The name column is
        /// group_name_ plus cStartData.LangSuffix, so start data picks which name is copied.
        /// </summary>
        private bool SetProlandGroupLevel(DataTable dt, DataRow dr, string objid, string proobjid, out bool cnchanged)
        {
            cnchanged = false;
            // No row for proobjid leaves dr untouched and cnchanged false.
            DataTable dt1 = HelpClasses.GetDataTable(isyeconn, "select prolandgroup_code, group_name_" + cStartData.LangSuffix + " from prolandgroup where objid = " + proobjid);
            if (dt1.Rows.Count == 1)
            {
                if (dr["k" + proLandGroupLevel.ToString()].ToString() != dt1.Rows[0]["prolandgroup_code"].ToString())
                {
                    dr["k" + proLandGroupLevel.ToString()] = dt1.Rows[0]["prolandgroup_code"].ToString();
                    cnchanged = true;
                }
                if (dr["k" + proLandGroupLevel.ToString() + "_n"].ToString() != dt1.Rows[0]["group_name_" + cStartData.LangSuffix].ToString())
                {
                    dr["k" + proLandGroupLevel.ToString() + "_n"] = dt1.Rows[0]["group_name_" + cStartData.LangSuffix].ToString();
                    cnchanged = true;
                }
                if (dr["navn"].ToString() != dt1.Rows[0]["group_name_" + cStartData.LangSuffix].ToString())
                {
                    dr["navn"] = dt1.Rows[0]["group_name_" + cStartData.LangSuffix].ToString();
                    cnchanged = true;
                }
                // A level-2 node keeps the level-1 parent it was made under.
                if (proLandGroupLevel == 1)
                {
                    dr["parent_objid"] = 50;
                }
                dr["objid"] = objid;
                dr["nivaa"] = proLandGroupLevel;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                dr["utstyr_k"] = "PROLANDGROUP";
            }
            return false;
        }

        /// <summary>
        /// Same pattern as SetProlandGroupLevel, for a PROTOWN row. objid names the utstyr row and
        /// proobjid the protown row, and the code and name fill k{proTownLevel}, its _n column and
        /// navn. With the default proTownLevel 1, the row gets parent 50 like the other level-1
        /// rows here.
        /// </summary>
        private bool SetProTownLevel(DataTable dt, DataRow dr, string objid, string proobjid, out bool cnchanged)
        {
            cnchanged = false;
            // The name comes from a single name column, with no language suffix as the
            // prolandgroup read uses.
            DataTable dt1 = HelpClasses.GetDataTable(isyeconn, "select protown_code, name from protown where objid = " + proobjid);
            if (dt1.Rows.Count == 1)
            {
                if (dr["k" + proTownLevel.ToString()].ToString() != dt1.Rows[0]["protown_code"].ToString())
                {
                    dr["k" + proTownLevel.ToString()] = dt1.Rows[0]["protown_code"].ToString();
                    cnchanged = true;
                }
                if (dr["k" + proTownLevel.ToString() + "_n"].ToString() != dt1.Rows[0]["name"].ToString())
                {
                    dr["k" + proTownLevel.ToString() + "_n"] = dt1.Rows[0]["name"].ToString();
                    cnchanged = true;
                }
                if (dr["navn"].ToString() != dt1.Rows[0]["name"].ToString())
                {
                    dr["navn"] = dt1.Rows[0]["name"].ToString();
                    cnchanged = true;
                }
                // A level-2 node keeps the level-1 parent it was made under.
                if (proTownLevel == 1)
                {
                    dr["parent_objid"] = 50;
                }
                dr["objid"] = objid;
                dr["nivaa"] = proTownLevel;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                dr["utstyr_k"] = "PROTOWN";
            }
            return false;
        }

        /// <summary>
        /// Adds placeholder row 47 to dt in memory only. It reaches the database when the caller's
        /// method returns true and UpdateOneObject calls InsertIntoTable on the same table.
        /// </summary>
        private void InsertDefaultProGroup(DataTable dt)
        {
            DataRow dr = dt.NewRow();
            dr["objid"] = 47;
            // The parent follows the group level: 50 when proGroupLevel is 1, otherwise
            // placeholder 43, which this method does not create.
            if (proGroupLevel == 1)
            {
                dr["parent_objid"] = 50;
            }
            else
            {
                dr["parent_objid"] = 43;
            }
            dr["kategori"] = "U";
            dr["nivaa"] = proGroupLevel;
            dr["kopi"] = "J";
            dr["k" + proGroupLevel.ToString()] = "ANDREEIENDOMMER";
            dr["k" + proGroupLevel.ToString() + "_n"] =  "Andre eiendommer";
            dr["navn"] = "Andre eiendommer";
            dr["utstyr_k"] = "PROGROUP";
            // The timestamp column named in start data starts at 0, as new rows do in
            // UpdateOneObject.
            dr[cStartData.timestampfieldname] = "0";
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Adds placeholder row 42 to dt. At level 1 it hangs under 50; at any other level it hangs
        /// under 43.
        /// </summary>
        private void InsertDefaultProLandGroup(DataTable dt)
        {
            DataRow dr = dt.NewRow();
            dr["objid"] = 42;
            if (proLandGroupLevel == 1)
            {
                dr["parent_objid"] = 50;
            }
            else
            {
                // The check reads utstyr in the database, so placeholder 43 is added to the same
                // dt before 42 only when the database lacks it.
                if (HelpClasses.GetDBInt(isyfdvconn, "select count(*) from utstyr where objid = 43") == 0)
                {
                    InsertDefaultProTown(dt);
                }
                dr["parent_objid"] = 43;
            }
            dr["kategori"] = "U";
            dr["nivaa"] = proLandGroupLevel;
            dr["kopi"] = "J";
            dr["k" + proLandGroupLevel.ToString()] = "ANDREANLEGG";
            dr["k" + proLandGroupLevel.ToString() + "_n"] = "Andre anlegg";
            dr["navn"] = "Andre anlegg";
            dr["utstyr_k"] = "PROLANDGROUP";
            dr[cStartData.timestampfieldname] = "0";
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Adds placeholder row 43: under 50 when proTownLevel is 1, otherwise under 47. In the
        /// second case 47 is added to dt first when utstyr lacks it. Together with
        /// InsertDefaultProLandGroup this can put two or three rows into dt in one call, and the
        /// caller's single InsertIntoTable writes them all.
        /// </summary>
        private void InsertDefaultProTown(DataTable dt)
        {
            DataRow dr = dt.NewRow();
            dr["objid"] = 43;
            if (proTownLevel == 1)
            {
                dr["parent_objid"] = 50;
            }
            else
            {
                if (HelpClasses.GetDBInt(isyfdvconn, "select count(*) from utstyr where objid = 47") == 0)
                {
                    InsertDefaultProGroup(dt);
                }
                dr["parent_objid"] = 47;
            }
            dr["kategori"] = "U";
            dr["nivaa"] = proTownLevel;
            dr["kopi"] = "J";
            dr["k" + proTownLevel.ToString()] = "ANDREBYDELER";
            dr["k" + proTownLevel.ToString() + "_n"] = "Andre bydeler";
            dr["navn"] = "Andre bydeler";
            dr["utstyr_k"] = "PROGROUP";
            dr[cStartData.timestampfieldname] = "0";
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Adds placeholder row 49 at nivaa proLevel, with 47 added first when utstyr lacks it.
        /// With the defaults proGroupLevel 1 and proTownLevel 1, the first branch gives parent 47
        /// and k1 ANDREEIENDOMMER, and the proLevel assignment below then sets k2 to
        /// ANDREBYGNINGER.
        /// </summary>
        private void InsertDefaultPro(DataTable dt)
        {
            if (HelpClasses.GetDBInt(isyfdvconn, "select count(*) from utstyr where objid = 47") == 0)
            {
                InsertDefaultProGroup(dt);
            }
            DataRow dr = dt.NewRow();
            dr["objid"] = 49;
            // proGroupLevel 1 hangs the row under 47. Otherwise, when proTownLevel is 1, it hangs
            // under placeholder 43 and the two literal codes swap places.
            if (proGroupLevel == 1)
            {
                dr["parent_objid"] = 47;
                dr["k1"] = "ANDREEIENDOMMER";
                dr["k1_n"] = "Andre eiendommer";
                if (proTownLevel == 2)
                {
                    dr["k2"] = "ANDREBYDELER";
                    dr["k2_n"] = "Andre bydeler";
                }
            }
            else if (proTownLevel == 1)
            {
                dr["parent_objid"] = 43;
                dr["k1"] = "ANDREBYDELER";
                dr["k1_n"] = "Andre bydeler";
                if (proGroupLevel == 2)
                {
                    dr["k2"] = "ANDREEIENDOMMER";
                    dr["k2_n"] = "Andre eiendommer";
                }
            }
            dr["kategori"] = "U";
            dr["nivaa"] = proLevel;
            dr["kopi"] = "J";
            dr["k" + proLevel.ToString()] = "ANDREBYGNINGER";
            dr["k" + proLevel.ToString() + "_n"] = "Bygninger uten eiendomstilknytning";
            dr["navn"] = "Bygninger uten eiendomstilknytning";
            dr["utstyr_k"] = "PRO";
            dr[cStartData.timestampfieldname] = "0";
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Adds placeholder row 44 under 49, adding 49 and its own prerequisites to dt first when
        /// utstyr lacks 49. With the defaults the row gets k1 ANDREEIENDOMMER, k2 ANDREBYGNINGER
        /// and, at nivaa proLevel + 1 = 3, k3 GENBYGNING. The true result tells the caller that dt
        /// holds rows to insert.
        /// </summary>
        private bool InsertGenProBld(DataTable dt)
        {
            // 49 is the parent of 44, so it has to be in dt or the database before 44 is written.
            if (HelpClasses.GetDBInt(isyfdvconn, "select count(*) from utstyr where objid = 49") == 0)
            {
                InsertDefaultPro(dt);
            }
            DataRow dr = dt.NewRow();
            dr["objid"] = 44;
            dr["parent_objid"] = 49;
            if (proGroupLevel == 1)
            {
                dr["k1"] = "ANDREEIENDOMMER";
                dr["k1_n"] = "Andre eiendommer";
                if (proTownLevel == 2)
                {
                    dr["k2"] = "ANDREBYDELER";
                    dr["k2_n"] = "Andre bydeler";
                    dr["k3"] = "ANDREBYGNINGER";
                    dr["k3_n"] = "Bygninger uten eiendomstilknytning";
                }
                else
                {
                    dr["k2"] = "ANDREBYGNINGER";
                    dr["k2_n"] = "Bygninger uten eiendomstilknytning";
                }
            }
            else if (proTownLevel == 1)
            {
                dr["k1"] = "ANDREBYDELER";
                dr["k1_n"] = "Andre bydeler";
                if (proGroupLevel == 2)
                {
                    dr["k2"] = "ANDREEIENDOMMER";
                    dr["k2_n"] = "Andre eiendommer";
                    dr["k3"] = "ANDREBYGNINGER";
                    dr["k3_n"] = "Bygninger uten eiendomstilknytning";
                }
                else
                {
                    dr["k2"] = "ANDREBYGNINGER";
                    dr["k2_n"] = "Bygninger uten eiendomstilknytning";
                }
            }
            dr["kategori"] = "U";
            // 44 sits one level below proLevel, the same level as PROBLD rows; for example nivaa 3
            // with proLevel 2.
            dr["nivaa"] = proLevel + 1;
            dr["kopi"] = "J";
            dr["k" + (proLevel + 1).ToString()] = "GENBYGNING";
            dr["k" + (proLevel + 1).ToString() + "_n"] = "Samlebygning - underordnede objekter mangler bygningstilknytning";
            dr["navn"] = "Samlebygning - underordnede objekter mangler bygningstilknytning";
            dr["utstyr_k"] = "PROBLD";
            dr[cStartData.timestampfieldname] = "0";
            dt.Rows.Add(dr);
            return true;
        }
        
        /// <summary>
        /// Places a PRO row. It reads pro by objid, finds the group objid by progroup_code, and
        /// falls back to placeholder 47 (proGroupLevel 1) or 43 when no group is found. A real
        /// parent is created if needed through CheckParent and copied into the ancestor columns by
        /// SetParents; a placeholder parent gets fixed k1 and k2 values instead. A true result
        /// means a placeholder was added to dt, which makes UpdateOneObject run InsertIntoTable
        /// even for an existing row.
        /// </summary>
        private bool SetProLevel(DataTable dt, DataRow dr, string objid, out bool cnChanged)
        {
            cnChanged = false;
            bool insertedDefaultProGroup = false;
            string sql = string.Format("select progroup_code, pro_code, name, delete_flag from pro where objid = {0}", objid);
            DataTable dt1 = HelpClasses.GetDataTable(isyeconn, sql);
            if (dt1.Rows.Count == 1)
            {
                DataRow dr1 = dt1.Rows[0];
                string progroupcode = dr1["progroup_code"].ToString();
                // The group code is quoted into the SQL, hence the escaping. The result is turned
                // into text so that an empty result can be tested below.
                sql = string.Format("select objid from progroup where progroup_code = '{0}'", EscapeApostrophs(progroupcode));
                string parentobjid = HelpClasses.GetDBText(isyeconn, sql).ToString();
                // An empty lookup means progroup has no such code; the placeholder chosen follows
                // the group level.
                if (parentobjid.Length == 0)
                {
                    if (proGroupLevel == 1)
                    {
                        parentobjid = "47";
                    }
                    else
                    {
                        parentobjid = "43";
                    }
                }
                // 47 and 43 take the placeholder branch; any other id is treated as a real
                // progroup row.
                if (parentobjid != "47" && parentobjid != "43")
                {
                    CheckParent(parentobjid, "PROGROUP");
                    // CheckParent runs first so the parent row exists in utstyr before SetParents
                    // walks up from it. With the order swapped, a new parent would not be found by
                    // FindParents and the ancestor columns would not be filled.
                    SetParents(dr, parentobjid, proLevel);
                }
                else
                {
                    // The placeholder goes into dt only when utstyr lacks it, and the flag then
                    // tells UpdateOneObject to insert dt's new rows.
                    sql = string.Format("select count(*) from utstyr where objid = {0}", parentobjid);
                    if (HelpClasses.GetDBInt(isyfdvconn, sql) == 0)
                    {
                        if (proGroupLevel == 1)
                        {
                            InsertDefaultProGroup(dt);
                        }
                        else if (proTownLevel == 1)
                        {
                            InsertDefaultProTown(dt);
                        }
                        insertedDefaultProGroup = true;
                    }
                    // These literals are the codes and names the placeholder rows carry, so the
                    // PRO row matches its placeholder ancestors without a parent walk.
                    if (proGroupLevel == 1)
                    {
                        dr["k1"] = "ANDREEIENDOMMER";
                        dr["k1_n"] = "Andre eiendommer";
                        if (proTownLevel == 2)
                        {
                            dr["k2"] = "ANDREBYDELER";
                            dr["k2_n"] = "Andre bydeler";
                        }
                    }
                    else if (proTownLevel == 1)
                    {
                        dr["k1"] = "ANDREBYDELER";
                        dr["k1_n"] = "Andre bydeler";
                        if (proGroupLevel == 2)
                        {
                            dr["k2"] = "ANDREEIENDOMMER";
                            dr["k2_n"] = "Andre eiendommer";
                        }
                    }
                }
                // objid and parent are written after the parent logic; parent_objid takes the
                // resolved id, real or placeholder.
                dr["objid"] = objid;
                dr["parent_objid"] = parentobjid;
                dr["nivaa"] = proLevel;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                dr["utstyr_k"] = "PRO";
                // Needs objid set above, because a parked row records dr's objid in
                // _parkedObjects.
                SetParkedStatus(dr, dr1);
                // The code and name at the row's own level are compared as text and written only
                // when they differ. Each difference sets cnChanged, which makes UpdateOneObject
                // push the name down to descendants.
                if (dr["k" + proLevel.ToString()].ToString() != dr1["pro_code"].ToString())
                {
                    dr["k" + proLevel.ToString()] = dr1["pro_code"];
                    cnChanged = true;
                }
                if (dr["k" + proLevel.ToString() + "_n"].ToString() != dr1["name"].ToString())
                {
                    dr["k" + proLevel.ToString() + "_n"] = dr1["name"];
                    cnChanged = true;
                }
                if (dr["navn"].ToString() != dr1["name"].ToString())
                {
                    dr["navn"] = dr1["name"];
                    cnChanged = true;
                }
            }
            return insertedDefaultProGroup;
        }

        /// <summary>
        /// Places a PROLAND row under a protown row, a prolandgroup row or a level-2 utstyr node,
        /// depending on prolandLevel and which of the two kinds holds level 1. The parent id starts
        /// as "0". A lookup that finds nothing turns it into an empty string, which the fallback
        /// below replaces with 42 or 43.
        /// </summary>
        private bool SetProlandLevelPark(DataTable dt, DataRow dr, string objid, out bool cnChanged)
        {
            cnChanged = false;
            bool insertedDefaultProGroup = false;
            string sql =
                string.Format(
                    "select prolandgroup_code, protown_code, proland_code, description, delete_flag from proland where objectid = {0}",
                    objid);
            DataTable dt1 = HelpClasses.GetDataTable(isyeconn, sql);
            if (dt1.Rows.Count == 1)
            {
                DataRow dr1 = dt1.Rows[0];
                const string defaultAnleggsgruppeParent = "42";
                const string defaultBydelParent = "43";
                var parentobjid = "0";
                // At level 2 the parent is the level-1 register object: the protown row when
                // proTownLevel is 1, otherwise the prolandgroup row when proLandGroupLevel is 1.
                if (prolandLevel == 2)
                {
                    if (proTownLevel == 1)
                    {
                        string protowncode = dr1["protown_code"].ToString();
                        sql = string.Format("select objid from protown where protown_code = '{0}'", EscapeApostrophs(protowncode));
                        parentobjid = HelpClasses.GetDBText(isyeconn, sql).ToString();
                    }
                    else if (proLandGroupLevel == 1)
                    {
                        string prolandgroupcode = dr1["prolandgroup_code"].ToString();
                        sql = string.Format("select objid from prolandgroup where prolandgroup_code = '{0}'", EscapeApostrophs(prolandgroupcode));
                        parentobjid = HelpClasses.GetDBText(isyeconn, sql).ToString();
                    }
                }
                else if (prolandLevel == 3)
                {
                    string protowncode = dr1["protown_code"].ToString();
                    string prolandgroupcode = dr1["prolandgroup_code"].ToString();
                    // At level 3 the parent is the level-2 utstyr node matched on k1 and k2, whose
                    // order follows the layout. Example: with proTownLevel 1, district T1 and
                    // group G1 give k1 = 'T1' and k2 = 'G1'; otherwise k1 holds the group code and
                    // k2 the district code.
                    sql =
                        string.Format(
                            "select objid from utstyr where k1 = '{0}' and k2 = '{1}' and nivaa = 2",
                            EscapeApostrophs(proTownLevel == 1 ? protowncode : prolandgroupcode),
                            EscapeApostrophs(proTownLevel == 1 ? prolandgroupcode : protowncode));
                    parentobjid = HelpClasses.GetDBText(isyfdvconn, sql).ToString();
                }
                // The two fallback tests are independent but cannot both match, because the first
                // needs prolandLevel 2 and the second prolandLevel 3. Example: prolandLevel 3 with
                // proLandGroupLevel 2 gives 42.
                if (parentobjid.Length == 0)
                {
                    if (proLandGroupLevel == 1 && prolandLevel == 2)
                    {
                        parentobjid = defaultAnleggsgruppeParent;
                    }
                    else if (proTownLevel == 1 && prolandLevel == 2)
                    {
                        parentobjid = defaultBydelParent;
                    }
                    if (proLandGroupLevel == 2 && prolandLevel == 3)
                    {
                        parentobjid = defaultAnleggsgruppeParent;
                    }
                    else if (proTownLevel == 2 && prolandLevel == 3)
                    {
                        parentobjid = defaultBydelParent;
                    }
                }
                // Only 47, 43 and 42 take the placeholder branch here. Any other parent gets a
                // normal parent check and a parent walk.
                if (parentobjid != "47" && parentobjid != "43" && parentobjid != "42")
                {
                    // The category passed to CheckParent names the register table behind the
                    // parent, so a parent absent from utstyr is synced by the matching Set...Level
                    // method. For example, level 3 under a level-2 district node uses PROTOWN.
                    if (proLandGroupLevel == 1 && proTownLevel == 2 && prolandLevel == 3)
                    {
                        CheckParent(parentobjid, "PROTOWN");
                    }
                    else if (proLandGroupLevel == 2 && proTownLevel == 1 && prolandLevel == 3)
                    {
                        CheckParent(parentobjid, "PROLANDGROUP");
                    }
                    else if (proLandGroupLevel == 1 && prolandLevel == 2)
                    {
                        CheckParent(parentobjid, "PROLANDGROUP");
                    }
                    else if (proTownLevel == 1 && prolandLevel == 2)
                    {
                        CheckParent(parentobjid, "PROTOWN");
                    }
                    else
                    {
                        CheckParent(parentobjid, "PROLANDGROUP");
                    }
                    // SetParents works from the row's own level, so k1 to k(prolandLevel - 1) come
                    // from the chain above the parent.
                    SetParents(dr, parentobjid, prolandLevel);
                }
                else
                {
                    // A placeholder absent from utstyr is added to dt by the method that matches
                    // the layout, and the flag makes UpdateOneObject insert it.
                    sql = string.Format("select count(*) from utstyr where objid = {0}", parentobjid);
                    if (HelpClasses.GetDBInt(isyfdvconn, sql) == 0)
                    {
                        if (proLandGroupLevel == 1 && prolandLevel == 2)
                        {
                            InsertDefaultProLandGroup(dt);
                        }
                        else if (proTownLevel == 1 && prolandLevel == 2)
                        {
                            InsertDefaultProTown(dt);
                        }
                        else if (proLandGroupLevel == 2 && prolandLevel == 3)
                        {
                            InsertDefaultProLandGroup(dt);
                        }
                        else if (proTownLevel == 2 && prolandLevel == 3)
                        {
                            InsertDefaultProTown(dt);
                        }
                        insertedDefaultProGroup = true;
                    }
                    // Writes the same fixed placeholder codes into k1 and k2 as SetProLevel does,
                    // chosen by which kind holds level 1.
                    if (proLandGroupLevel == 1)
                    {
                        dr["k1"] = "ANDREEIENDOMMER";
                        dr["k1_n"] = "Andre eiendommer";
                        if (proTownLevel == 2)
                        {
                            dr["k2"] = "ANDREBYDELER";
                            dr["k2_n"] = "Andre bydeler";
                        }
                    }
                    else if (proTownLevel == 1)
                    {
                        dr["k1"] = "ANDREBYDELER";
                        dr["k1_n"] = "Andre bydeler";
                        if (proLandGroupLevel == 2)
                        {
                            dr["k2"] = "ANDREEIENDOMMER";
                            dr["k2_n"] = "Andre eiendommer";
                        }
                    }
                }
                // Identity, level and status are set before the own-level compare, so the code and
                // name land in k{prolandLevel}; with prolandLevel 3 that is k3 and k3_n.
                dr["objid"] = objid;
                dr["parent_objid"] = parentobjid;
                dr["nivaa"] = prolandLevel;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                dr["utstyr_k"] = "PROLAND";
                SetParkedStatus(dr, dr1);
                // proland_code and description supply the code, the level name and navn, and any
                // difference sets cnChanged.
                if (dr["k" + prolandLevel.ToString()].ToString() != dr1["proland_code"].ToString())
                {
                    dr["k" + prolandLevel.ToString()] = dr1["proland_code"];
                    cnChanged = true;
                }
                if (dr["k" + prolandLevel.ToString() + "_n"].ToString() != dr1["description"].ToString())
                {
                    dr["k" + prolandLevel.ToString() + "_n"] = dr1["description"];
                    cnChanged = true;
                }
                if (dr["navn"].ToString() != dr1["description"].ToString())
                {
                    dr["navn"] = dr1["description"];
                    cnChanged = true;
                }
            }
            return insertedDefaultProGroup;
        }

        /// <summary>
        /// Places a PROBLD row under the pro row found by pro_code, with placeholder 49 as the
        /// fallback. A real parent is synced first if utstyr lacks it, then copied into the
        /// ancestor columns by SetParents. With 49 as parent the fixed placeholder codes are
        /// written, and InsertDefaultPro adds 49 to dt when utstyr lacks it.
        /// </summary>
        private bool SetProBldLevel(DataTable dt, DataRow dr, string objid, out bool cnChanged)
        {
            cnChanged = false;
            bool insertedDefaultProGroup = false;
            string sql = string.Format("select pro_code, probld_code, name, delete_flag from probld where objid = {0}", objid);
            DataTable dt1 = HelpClasses.GetDataTable(isyeconn, sql);
            if (dt1.Rows.Count == 1)
            {
                DataRow dr1 = dt1.Rows[0];
                string procode = dr1["pro_code"].ToString();
                sql = string.Format("select objid from pro where pro_code = '{0}'", EscapeApostrophs(procode));
                // An empty or unknown pro_code gives an empty result and so the placeholder
                // parent.
                string parentobjid = HelpClasses.GetDBText(isyeconn, sql).ToString();
                if (parentobjid.Length == 0)
                {
                    parentobjid = "49";
                }
                if (parentobjid != "49")
                {
                    CheckParent(parentobjid, "PRO");
                    SetParents(dr, parentobjid, proLevel + 1);
                }
                else
                {
                    sql = string.Format("select count(*) from utstyr where objid = {0}", parentobjid);
                    // 49 is added to dt only when utstyr lacks it, together with its own
                    // prerequisites, and the flag is set.
                    if (HelpClasses.GetDBInt(isyfdvconn, sql) == 0)
                    {
                        InsertDefaultPro(dt);
                        insertedDefaultProGroup = true;
                    }
                    // With the defaults proGroupLevel 1 and proTownLevel 1, this writes k1
                    // ANDREEIENDOMMER and k2 ANDREBYGNINGER, the same codes placeholder 49
                    // carries.
                    if (proGroupLevel == 1)
                    {
                        dr["k1"] = "ANDREEIENDOMMER";
                        dr["k1_n"] = "Andre eiendommer";
                        if (proTownLevel == 2)
                        {
                            dr["k2"] = "ANDREBYDELER";
                            dr["k2_n"] = "Andre bydeler";
                            dr["k3"] = "ANDREBYGNINGER";
                            dr["k3_n"] = "Bygninger uten eiendomstilknytning";
                        }
                        else
                        {
                            dr["k2"] = "ANDREBYGNINGER";
                            dr["k2_n"] = "Bygninger uten eiendomstilknytning";
                        }
                    }
                    else if (proTownLevel == 1)
                    {
                        dr["k1"] = "ANDREBYDELER";
                        dr["k1_n"] = "Andre bydeler";
                        if (proGroupLevel == 2)
                        {
                            dr["k2"] = "ANDREEIENDOMMER";
                            dr["k2_n"] = "Andre eiendommer";
                            dr["k3"] = "ANDREBYGNINGER";
                            dr["k3_n"] = "Bygninger uten eiendomstilknytning";
                        }
                        else
                        {
                            dr["k2"] = "ANDREBYGNINGER";
                            dr["k2_n"] = "Bygninger uten eiendomstilknytning";
                        }
                    }
                }
                dr["objid"] = objid;
                dr["parent_objid"] = parentobjid;
                // With proLevel 2 the row sits at nivaa 3, and its code and name fill k3, k3_n and
                // navn.
                dr["nivaa"] = proLevel + 1;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                dr["utstyr_k"] = "PROBLD";
                SetParkedStatus(dr, dr1);
                if (dr["k" + (proLevel + 1).ToString()].ToString() != dr1["probld_code"].ToString())
                {
                    dr["k" + (proLevel + 1)] = dr1["probld_code"];
                    cnChanged = true;
                }
                if (dr["k" + (proLevel + 1).ToString() + "_n"].ToString() != dr1["name"].ToString())
                {
                    dr["k" + (proLevel + 1) + "_n"] = dr1["name"];
                    cnChanged = true;
                }
                if (dr["navn"].ToString() != dr1["name"].ToString())
                {
                    dr["navn"] = dr1["name"];
                    cnChanged = true;
                }
            }
            return insertedDefaultProGroup;
        }

        /// <summary>
        /// Mirrors SetProBldLevel for a PROLAND row hung under a pro row: the parent is found by
        /// pro_code with placeholder 49 as fallback, nivaa is proLevel + 1, and proland_code and
        /// description supply the code and name.
        /// </summary>
        private bool SetProLandLevelFDV(DataTable dt, DataRow dr, string objid, out bool cnChanged)
        {
            cnChanged = false;
            bool insertedDefaultProGroup = false;
            string sql = string.Format("select pro_code, proland_code, description, delete_flag from proland where objectid = {0}", objid);
            DataTable dt1 = HelpClasses.GetDataTable(isyeconn, sql);
            if (dt1.Rows.Count == 1)
            {
                DataRow dr1 = dt1.Rows[0];
                string procode = dr1["pro_code"].ToString();
                sql = string.Format("select objid from pro where pro_code = '{0}'", EscapeApostrophs(procode));
                string parentobjid = HelpClasses.GetDBText(isyeconn, sql).ToString();
                // An empty or unknown pro_code falls back to placeholder 49.
                if (parentobjid.Length == 0)
                {
                    parentobjid = "49";
                }
                if (parentobjid != "49")
                {
                    CheckParent(parentobjid, "PRO");
                    SetParents(dr, parentobjid, proLevel + 1);
                }
                else
                {
                    sql = string.Format("select count(*) from utstyr where objid = {0}", parentobjid);
                    if (HelpClasses.GetDBInt(isyfdvconn, sql) == 0)
                    {
                        InsertDefaultPro(dt);
                        insertedDefaultProGroup = true;
                    }
                    if (proGroupLevel == 1)
                    {
                        dr["k1"] = "ANDREEIENDOMMER";
                        dr["k1_n"] = "Andre eiendommer";
                        if (proTownLevel == 2)
                        {
                            dr["k2"] = "ANDREBYDELER";
                            dr["k2_n"] = "Andre bydeler";
                            dr["k3"] = "ANDREBYGNINGER";
                            dr["k3_n"] = "Bygninger uten eiendomstilknytning";
                        }
                        else
                        {
                            dr["k2"] = "ANDREBYGNINGER";
                            dr["k2_n"] = "Bygninger uten eiendomstilknytning";
                        }
                    }
                    else if (proTownLevel == 1)
                    {
                        dr["k1"] = "ANDREBYDELER";
                        dr["k1_n"] = "Andre bydeler";
                        if (proGroupLevel == 2)
                        {
                            dr["k2"] = "ANDREEIENDOMMER";
                            dr["k2_n"] = "Andre eiendommer";
                            dr["k3"] = "ANDREBYGNINGER";
                            dr["k3_n"] = "Bygninger uten eiendomstilknytning";
                        }
                        else
                        {
                            dr["k2"] = "ANDREBYGNINGER";
                            dr["k2_n"] = "Bygninger uten eiendomstilknytning";
                        }
                    }
                }
                dr["objid"] = objid;
                dr["parent_objid"] = parentobjid;
                dr["nivaa"] = proLevel + 1;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                dr["utstyr_k"] = "PROLAND";
                SetParkedStatus(dr, dr1);
                // The code and name go to level proLevel + 1, for example k3 with proLevel 2.
                if (dr["k" + (proLevel + 1).ToString()].ToString() != dr1["proland_code"].ToString())
                {
                    dr["k" + (proLevel + 1)] = dr1["proland_code"];
                    cnChanged = true;
                }
                if (dr["k" + (proLevel + 1).ToString() + "_n"].ToString() != dr1["description"].ToString())
                {
                    dr["k" + (proLevel + 1) + "_n"] = dr1["description"];
                    cnChanged = true;
                }
                if (dr["navn"].ToString() != dr1["description"].ToString())
                {
                    dr["navn"] = dr1["description"];
                    cnChanged = true;
                }
            }
            return insertedDefaultProGroup;
        }

        /// <summary>
        /// Places a PROBLDFLOOR row under the probld row found by probld_code, with 44 as the
        /// parent when the code is empty or unknown. Under a real parent the row gets nivaa
        /// proLevel + 2 and its ancestors from SetParents. Under 44 the fixed k1 to k3 are written
        /// only when 44 itself has to be added; otherwise this method does not write the ancestor
        /// columns.
        /// </summary>
        private bool SetProBldFloorLevel(DataTable dt, DataRow dr, string objid, out bool cnchanged)
        {
            cnchanged = false;
            bool insertedDefaultProGroup = false;
            DataTable dt1 = HelpClasses.GetDataTable(isyeconn, "select probld_code, probldfloor_code, description, delete_flag from probldfloor where objid = " + objid);
            if (dt1.Rows.Count == 1)
            {
                DataRow dr1 = dt1.Rows[0];
                // 44 is the starting parent, kept when the row names no probld_code.
                string parentobjid = "44"; // Samlebygning
                if (dr1["probld_code"].ToString().Length > 0)
                {
                    parentobjid = HelpClasses.GetDBText(isyeconn, "select objid from probld where probld_code = '" + EscapeApostrophs(dr1["probld_code"].ToString()) + "'").ToString();
                    if (parentobjid.Length == 0)
                    {
                        parentobjid = "44"; // Samlebygning
                    }
                }
                // A real parent is synced if utstyr lacks it and then walked from level proLevel +
                // 2.
                if (parentobjid != "44")
                {
                    CheckParent(parentobjid, "PROBLD");
                    SetParents(dr, parentobjid, proLevel + 2);
                }
                else
                {
                    // The fixed k1 to k3 values are literals and do not depend on the level
                    // fields.
                    if (HelpClasses.GetDBInt(isyfdvconn, "select count(*) from utstyr where objid = 44") == 0)
                    {
                        InsertGenProBld(dt);
                        insertedDefaultProGroup = true;
                        dr["k1"] = "ANDREEIENDOMMER";
                        dr["k1_n"] = "Andre eiendommer";
                        dr["k2"] = "ANDREBYGNINGER";
                        dr["k2_n"] = "Bygninger uten eiendomstilknytning";
                        dr["k3"] = "GENBYGNING";
                        dr["k3_n"] = "Samlebygning - underordnede objekter mangler bygningstilknytning";
                    }
                }
                dr["objid"] = objid;
                dr["parent_objid"] = parentobjid;
                // With proLevel 2 the row sits at nivaa 4 and fills k4 and k4_n.
                dr["nivaa"] = proLevel + 2;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                SetParkedStatus(dr, dr1);
                dr["utstyr_k"] = "PROBLDFLOOR";
                if (dr["k" + (proLevel + 2).ToString()].ToString() != dr1["probldfloor_code"].ToString())
                {
                    dr["k" + (proLevel + 2)] = dr1["probldfloor_code"];
                    cnchanged = true;
                }
                if (dr["k" + (proLevel + 2).ToString() + "_n"].ToString() != dr1["description"].ToString())
                {
                    dr["k" + (proLevel + 2) + "_n"] = dr1["description"];
                    cnchanged = true;
                }
                if (dr["navn"].ToString() != dr1["description"].ToString())
                {
                    dr["navn"] = dr1["description"];
                    cnchanged = true;
                }
            }
            return insertedDefaultProGroup;
        }

        /// <summary>
        /// Same placement as SetProBldFloorLevel, for a PROBLDFLAT row. Its own code is
        /// probldflat_code, and its level name and navn come from flat_ident rather than a
        /// description.
        /// </summary>
        private bool SetProBldFlatLevel(DataTable dt, DataRow dr, string objid, out bool cnchanged)
        {
            cnchanged = false;
            bool insertedDefaultProGroup = false;
            DataTable dt1 = HelpClasses.GetDataTable(isyeconn, "select probld_code, probldflat_code, flat_ident, name, delete_flag from probldflat where objid = " + objid);
            if (dt1.Rows.Count == 1)
            {
                DataRow dr1 = dt1.Rows[0];
                string parentobjid = "0";
                // A probld_code that matches no probld row falls back to placeholder 44.
                if (dr1["probld_code"].ToString().Length > 0)
                {
                    parentobjid = HelpClasses.GetDBText(isyeconn, "select objid from probld where probld_code = '" + EscapeApostrophs(dr1["probld_code"].ToString()) + "'").ToString();
                    if (parentobjid.Length == 0)
                    {
                        parentobjid = "44"; // Samlebygning
                    }
                }
                // A real parent is synced and walked; 44 takes the placeholder branch.
                if (parentobjid != "44")
                {
                    CheckParent(parentobjid, "PROBLD");
                    SetParents(dr, parentobjid, proLevel + 2);
                }
                else
                {
                    if (HelpClasses.GetDBInt(isyfdvconn, "select count(*) from utstyr where objid = 44") == 0)
                    {
                        InsertGenProBld(dt);
                        insertedDefaultProGroup = true;
                        dr["k1"] = "ANDREEIENDOMMER";
                        dr["k1_n"] = "Andre eiendommer";
                        dr["k2"] = "ANDREBYGNINGER";
                        dr["k2_n"] = "Bygninger uten eiendomstilknytning";
                        dr["k3"] = "GENBYGNING";
                        dr["k3_n"] = "Samlebygning - underordnede objekter mangler bygningstilknytning";
                    }
                }
                dr["objid"] = objid;
                dr["parent_objid"] = parentobjid;
                dr["nivaa"] = proLevel + 2;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                SetParkedStatus(dr, dr1);
                dr["utstyr_k"] = "PROBLDFLAT";
                if (dr["k" + (proLevel + 2).ToString()].ToString() != dr1["probldflat_code"].ToString())
                {
                    dr["k" + (proLevel + 2)] = dr1["probldflat_code"];
                    cnchanged = true;
                }
                if (dr["k" + (proLevel + 2).ToString() + "_n"].ToString() != dr1["flat_ident"].ToString())
                {
                    dr["k" + (proLevel + 2) + "_n"] = dr1["flat_ident"];
                    cnchanged = true;
                }
                if (dr["navn"].ToString() != dr1["flat_ident"].ToString())
                {
                    dr["navn"] = dr1["flat_ident"];
                    cnchanged = true;
                }
            }
            return insertedDefaultProGroup;
        }

        /// <summary>
        /// Same placement as for PROBLDFLOOR, for a PROBLDZONE row: the parent is found by
        /// probld_code, the default parent is 44, nivaa is proLevel + 2, the code is
        /// probldzone_code and the name comes from description.
        /// </summary>
        private bool SetProBldZoneLevel(DataTable dt, DataRow dr, string objid, out bool cnchanged)
        {
            cnchanged = false;
            bool insertedDefaultProGroup = false;
            DataTable dt1 = HelpClasses.GetDataTable(isyeconn, "select probld_code, probldzone_code, description, delete_flag from probldzone where objid = " + objid);
            if (dt1.Rows.Count == 1)
            {
                DataRow dr1 = dt1.Rows[0];
                string parentobjid = "0";
                if (dr1["probld_code"].ToString().Length > 0)
                {
                    parentobjid = HelpClasses.GetDBText(isyeconn, "select objid from probld where probld_code = '" + EscapeApostrophs(dr1["probld_code"].ToString()) + "'").ToString();
                    if (parentobjid.Length == 0)
                    {
                        parentobjid = "44"; // Samlebygning
                    }
                }
                if (parentobjid != "44")
                {
                    CheckParent(parentobjid, "PROBLD");
                    SetParents(dr, parentobjid, proLevel + 2);
                }
                else
                {
                    if (HelpClasses.GetDBInt(isyfdvconn, "select count(*) from utstyr where objid = 44") == 0)
                    {
                        InsertGenProBld(dt);
                        insertedDefaultProGroup = true;
                        dr["k1"] = "ANDREEIENDOMMER";
                        dr["k1_n"] = "Andre eiendommer";
                        dr["k2"] = "ANDREBYGNINGER";
                        dr["k2_n"] = "Bygninger uten eiendomstilknytning";
                        dr["k3"] = "GENBYGNING";
                        dr["k3_n"] = "Samlebygning - underordnede objekter mangler bygningstilknytning";
                    }
                }
                dr["objid"] = objid;
                dr["parent_objid"] = parentobjid;
                dr["nivaa"] = proLevel + 2;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                SetParkedStatus(dr, dr1);
                dr["utstyr_k"] = "PROBLDZONE";
                if (dr["k" + (proLevel + 2).ToString()].ToString() != dr1["probldzone_code"].ToString())
                {
                    dr["k" + (proLevel + 2)] = dr1["probldzone_code"];
                    cnchanged = true;
                }
                if (dr["k" + (proLevel + 2).ToString() + "_n"].ToString() != dr1["description"].ToString())
                {
                    dr["k" + (proLevel + 2) + "_n"] = dr1["description"];
                    cnchanged = true;
                }
                if (dr["navn"].ToString() != dr1["description"].ToString())
                {
                    dr["navn"] = dr1["description"];
                    cnchanged = true;
                }
            }
            return insertedDefaultProGroup;
        }

        // Rader ved blokker med underrom
        private bool SetProBldRomLevel(DataTable dt, DataRow dr, string objid, out bool cnchanged)
        {
            // Places a PROBLDROM row either under a probldfloor row, at nivaa proLevel + 3, or
            // directly under a probld row, at proLevel + 2. The floor is tried first; if there is
            // no floor code, or no floor is found, and a building code exists, the probld row is
            // used, and failing that, placeholder 44. Example with proLevel 2: a row on a found
            // floor sits at nivaa 5 and fills k5, while one placed on the probld row sits at nivaa
            // 4 and fills k4.
            cnchanged = false;
            bool insertedDefaultProGroup = false;
            DataTable dt1 = HelpClasses.GetDataTable(isyeconn, "select probld_code, probldfloor_code, probldflat_code, probldrom_code, description, delete_flag from probldrom where objid = " + objid);
            if (dt1.Rows.Count == 1)
            {
                DataRow dr1 = dt1.Rows[0];
                string parentobjid = "44"; // Samlebygning
                // The floor is matched on probld_code and probldfloor_code together, the same pair
                // UpdateAllObjects uses to key probldfloor rows.
                if (dr1["probldfloor_code"].ToString().Length > 0)
                {
                    parentobjid = HelpClasses.GetDBText(isyeconn,
                                                        "select objid from probldfloor where probld_code = '" +
                                                        EscapeApostrophs(dr1["probld_code"].ToString()) +
                                                        "' and probldfloor_code = '" +
                                                        EscapeApostrophs(dr1["probldfloor_code"].ToString()) + "'").ToString();
                    // A found floor is synced if utstyr lacks it and then walked from level
                    // proLevel + 3. An empty result leaves parentobjid empty for the test below.
                    if (parentobjid.Length > 0)
                    {
                        // Rad til etasje, treffer eierformen
                        CheckParent(parentobjid, "PROBLDFLOOR");
                        SetParents(dr, parentobjid, proLevel + 3);
                    }
                }
                // Taken when there is no floor code or no floor matched, provided a probld_code is
                // set. With neither a floor code nor a probld_code, the else branch places the row
                // at proLevel + 3 under the initial 44.
                if ((parentobjid.Length == 0 || dr1["probldfloor_code"].ToString().Length == 0) && dr1["probld_code"].ToString().Length > 0)
                {
                    parentobjid =
                        HelpClasses.GetDBText(isyeconn,
                                              "select objid from probld where probld_code = '" +
                                              EscapeApostrophs(dr1["probld_code"].ToString()) + "'").ToString();
                    // A found probld row is synced if utstyr lacks it and walked from level
                    // proLevel + 2.
                    if (parentobjid.Length > 0)
                    {
                        // Ett eller flere rom til bygning, treffer eierformen
                        CheckParent(parentobjid, "PROBLD");
                        SetParents(dr, parentobjid, proLevel + 2);
                    }
                    else
                    {
                        // Finner ikke noen bygning, treffer samlebygningen
                        parentobjid = "44"; // Samlebygning
                        // 44 is added with its placeholder chain only when utstyr lacks it, and
                        // the fixed k1 to k3 are the ones the 44 branches elsewhere write.
                        if (HelpClasses.GetDBInt(isyfdvconn, "select count(*) from utstyr where objid = 44") == 0)
                        {
                            InsertGenProBld(dt);
                            insertedDefaultProGroup = true;
                            dr["k1"] = "ANDREEIENDOMMER";
                            dr["k1_n"] = "Andre eiendommer";
                            dr["k2"] = "ANDREBYGNINGER";
                            dr["k2_n"] = "Bygninger uten eiendomstilknytning";
                            dr["k3"] = "GENBYGNING";
                            dr["k3_n"] = "Samlebygning - underordnede objekter mangler bygningstilknytning";
                        }
                    }
                    // The row's own code and name go one level below the probld row, and cnchanged
                    // records any difference.
                    dr["nivaa"] = proLevel + 2;
                    if (dr["k" + (proLevel + 2).ToString()].ToString() != dr1["probldrom_code"].ToString())
                    {
                        dr["k" + (proLevel + 2)] = dr1["probldrom_code"];
                        cnchanged = true;
                    }
                    if (dr["k" + (proLevel + 2).ToString() + "_n"].ToString() != dr1["description"].ToString())
                    {
                        dr["k" + (proLevel + 2) + "_n"] = dr1["description"];
                        cnchanged = true;
                    }
                }
                else
                {
                    // Rommet er under etasje
                    dr["nivaa"] = proLevel + 3;
                    if (dr["k" + (proLevel + 3).ToString()].ToString() != dr1["probldrom_code"].ToString())
                    {
                        dr["k" + (proLevel + 3)] = dr1["probldrom_code"];
                        cnchanged = true;
                    }
                    if (dr["k" + (proLevel + 3).ToString() + "_n"].ToString() != dr1["description"].ToString())
                    {
                        dr["k" + (proLevel + 3) + "_n"] = dr1["description"];
                        cnchanged = true;
                    }
                }
                dr["objid"] = objid;
                // parent_objid keeps its earlier value when a floor code matched nothing and no
                // probld_code was set, because parentobjid is then empty.
                if (parentobjid.Length > 0)
                {
                    dr["parent_objid"] = parentobjid;
                }
                dr["kategori"] = "U";
                dr["kopi"] = "J";
                SetParkedStatus(dr, dr1);
                dr["utstyr_k"] = "PROBLDROM";
                if (dr["navn"].ToString() != dr1["description"].ToString())
                {
                    dr["navn"] = dr1["description"];
                    cnchanged = true;
                }
            }
            return insertedDefaultProGroup;
        }

        /// <summary>
        /// Syncs a parent that utstyr lacks by calling UpdateOneObject with dmltype I. The
        /// Set...Level method called there checks its own parent in turn, so a chain of absent
        /// ancestors is written from the top down before the child. A null or empty id does
        /// nothing.
        /// </summary>
        private void CheckParent(string objid, string objectCategory)
        {
            if (objid != null && objid.Length > 0 &&
                HelpClasses.GetDBInt(isyfdvconn, "select count(*) from utstyr where objid = " + objid) == 0)
            {
                UpdateOneObject(objid, objectCategory, "I");
            }
        }

        /// <summary>
        /// Visits descendants depth-first through parent_objid, using the HelpClasses.GetDataTable
        /// overload that takes no connection.
        /// </summary>
        private void CheckDeleteChildObjects(string objid)
        {
            foreach (DataRow dr in HelpClasses.GetDataTable("select * from utstyr where parent_objid = " + objid).Rows)
            {
                CheckDeleteChildObjects(dr["objid"].ToString());
            }
        }

        /// <summary>
        /// Passes objid as both the utstyr id and the register id. UpdateChangedObjects and
        /// UpdateAllObjects call the four-argument form when a level-2 node's utstyr id differs
        /// from its register id.
        /// </summary>
        public string UpdateOneObject(string objid, string objectCategory, string dmltype)
        {
            return UpdateOneObject(objid, objid, objectCategory, dmltype);
        }

        /// <summary>
        /// Syncs one utstyr row. objid names the row, proobjid the register row, objectCategory the
        /// register table, and dmltype is I, U, D, UpdateEquipmentName or null. The row is loaded
        /// and then deleted, refreshed through SetParents, or started fresh. The category's
        /// Set...Level method fills it; the row is updated if Modified or inserted if new, and
        /// changed codes, status or names are pushed to descendants. Returns an empty string, or a
        /// message when objid is null or empty.
        /// </summary>
        public string UpdateOneObject(string objid, string proobjid, string objectCategory, string dmltype)
        {
            if (objid != null && objid.Length > 0)
            {
                // The select names the k columns, the identity and flag columns and the timestamp
                // column named in start data, so the table carries only these columns.
                string sql =
                    string.Format(
                        "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, k1_n, k2_n, k3_n, k4_n, k5_n, k6_n, k7_n, k8_n, k9_n, k10_n, objid, parent_objid, navn, nivaa, kategori, {0}, utstyr_k, kopi, status, objgrp_code, objgrp_type from utstyr where objid = {1}",
                        cStartData.timestampfieldname, objid);
                DataTable dt = HelpClasses.GetDataTable(isyfdvconn, sql);
                // The table is named utstyr and placed in a DataSet because UpdateTable and
                // InsertIntoTable are given the dataset and that table name.
                dt.TableName = "utstyr";
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                DataRow dr = null;
                bool newRow = false;
                // Exactly one match counts as an existing row; zero matches, or more than one,
                // start a new row below.
                if (dt.Rows.Count == 1)
                {
                    // On the delete path dr stays null, so the fill and write steps below are
                    // skipped.
                    if (dmltype == "D")
                    {
                        CheckDeleteChildObjects(objid);
                        HelpClasses.RunDeleteCommand("delete from utstyr where objid = " + objid);
                    }
                    else
                    {
                        dr = dt.Rows[0];
                        // UTEOBJ rows are placed one level below prolandLevel (nivaa 4 with
                        // prolandLevel 3) and coded from objgrp_code and objgrp_type, so A and B
                        // give k4 A.B. When navn is empty the level name comes from objgrptype's
                        // description column in the start-data language; otherwise it comes from
                        // navn.
                        if (dr["kategori"].ToString() == "UTEOBJ")
                        {
                            dr["nivaa"] = prolandLevel + 1;
                            if (dr["objgrp_code"].ToString().Length > 0 && dr["objgrp_type"].ToString().Length > 0)
                            {
                                dr["k" + (prolandLevel + 1).ToString()] = dr["objgrp_code"].ToString() + "." +
                                                                          dr["objgrp_type"].ToString();
                                // An empty navn takes the looked-up description, which is then
                                // copied into navn too, so both columns agree.
                                if (dr["navn"].ToString().Length == 0)
                                {
                                    dr["k" + (prolandLevel + 1).ToString() + "_n"] = HelpClasses.GetDBText(
                                        "select description_" + cStartData.LangSuffix + " from objgrptype where objgrp_code = '" + EscapeApostrophs(dr["objgrp_code"].ToString()) +
                                        "' and objgrp_type = '" + EscapeApostrophs(dr["objgrp_type"].ToString()) + "'").ToString();
                                    dr["navn"] = dr["k" + (prolandLevel + 1).ToString() + "_n"];
                                }
                                else
                                {
                                    dr["k" + (prolandLevel + 1).ToString() + "_n"] = dr["navn"];
                                }
                            }
                            else
                            {
                                // A row lacking either objgrp field gets code IKKEANGITT and keeps
                                // navn as its level name.
                                dr["k" + (prolandLevel + 1).ToString()] = "IKKEANGITT";
                                dr["k" + (prolandLevel + 1).ToString() + "_n"] = dr["navn"];
                            }
                        }
                        // Each existing row not being deleted has its ancestor columns rebuilt
                        // from its stored parent and level before the category step can overwrite
                        // them.
                        string parentobjid = dr["parent_objid"].ToString();
                        int nivaa = cFunctions.ObjectIdToInt(dr["nivaa"]);
                        SetParents(dr, parentobjid, nivaa);
                    }
                }
                else
                {
                    // A new row stays detached until it is added below, so its RowState never
                    // counts as Modified, and it takes the insert path.
                    dr = dt.NewRow();
                    // The timestamp column starts at 0 for rows that will be inserted.
                    dr[cStartData.timestampfieldname] = "0";
                    newRow = true;
                }
                if (dmltype != "D" && dr != null)
                {
                    bool insertedDefaultProGroup = false;
                    bool nameUpdated = false;
                    // Category U, which the utstyr pass of UpdateAllObjects uses, and any category
                    // not listed below skip the register lookup. Such a row is only refreshed by
                    // SetParents and written if that changed it.
                    if (objectCategory != "U")
                    {
                        if (objectCategory == "PROGROUP")
                        {
                            insertedDefaultProGroup = SetProGroupLevel(dt, dr, objid, out nameUpdated);
                        }
                        else if (objectCategory == "PROLANDGROUP")
                        {
                            insertedDefaultProGroup = SetProlandGroupLevel(dt, dr, objid, proobjid, out nameUpdated);
                        }
                        else if (objectCategory == "PROTOWN")
                        {
                            insertedDefaultProGroup = SetProTownLevel(dt, dr, objid, proobjid, out nameUpdated);
                        }
                        else if (objectCategory == "PRO")
                        {
                            insertedDefaultProGroup = SetProLevel(dt, dr, objid, out nameUpdated);
                            // nivaa - 1 is the parent's level. If SetProLevel changed that code
                            // compared with the loaded value, the new code and name are pushed to
                            // descendants. Example: with proLevel 2 this compares k1 and builds
                            // the clause k1 = 'X', k1_n = 'Y'.
                            int nivaa = Convert.ToInt32(dr["nivaa"]) - 1;
                            if (CheckIfChildObjectsNeedToBeUpdated(dr, nivaa))
                            {
                                var updateStatement = "k" + nivaa + " = '" + EscapeApostrophs(dr["k" + nivaa].ToString()) + "', k" + nivaa + "_n = '" + EscapeApostrophs(dr["k" + nivaa + "_n"].ToString()) + "'";
                                UpdateChildObjectsInEquipmentTable(dr, objid, updateStatement);
                            }
                        }
                        else if (objectCategory == "PROLAND" && IsParkApp)
                        {
                            insertedDefaultProGroup = SetProlandLevelPark(dt, dr, objid, out nameUpdated);
                            int nivaa = Convert.ToInt32(dr["nivaa"]) - 1;
                            if (CheckIfChildObjectsNeedToBeUpdated(dr, nivaa))
                            {
                                var updateStatement = "k" + nivaa + " = '" + EscapeApostrophs(dr["k" + nivaa].ToString()) + "', k" + nivaa + "_n = '" + EscapeApostrophs(dr["k" + nivaa + "_n"].ToString()) + "'";
                                UpdateChildObjectsInEquipmentTable(dr, objid, updateStatement);
                            }
                        }
                        else if (objectCategory == "PROLAND" && !IsParkApp)
                        {
                            insertedDefaultProGroup = SetProLandLevelFDV(dt, dr, objid, out nameUpdated);
                            // Like the park branch, but two parent levels are checked in turn:
                            // nivaa - 1, then nivaa - 2.
                            int nivaa = Convert.ToInt32(dr["nivaa"]) - 1;
                            string updateStatement = "k" + nivaa + " = '" + EscapeApostrophs(dr["k" + nivaa].ToString()) + "', k" + nivaa + "_n = '" + EscapeApostrophs(dr["k" + nivaa + "_n"].ToString()) + "'";
                            if (CheckIfChildObjectsNeedToBeUpdated(dr, nivaa))
                            {
                                UpdateChildObjectsInEquipmentTable(dr, objid, updateStatement);
                            }
                            nivaa--;
                            updateStatement = "k" + nivaa + " = '" + EscapeApostrophs(dr["k" + nivaa].ToString()) + "', k" + nivaa + "_n = '" + EscapeApostrophs(dr["k" + nivaa + "_n"].ToString()) + "'";
                            if (CheckIfChildObjectsNeedToBeUpdated(dr, nivaa))
                            {
                                UpdateChildObjectsInEquipmentTable(dr, objid, updateStatement);
                            }
                        }
                        else if (objectCategory == "PROBLD")
                        {
                            insertedDefaultProGroup = SetProBldLevel(dt, dr, objid, out nameUpdated);
                            // A PROBLD row checks its two parent levels: with nivaa 3, first k2
                            // and then k1. Each is pushed to descendants only if its code differs
                            // from the loaded value.
                            int nivaa = Convert.ToInt32(dr["nivaa"]) - 1;
                            string updateStatement = "k" + nivaa + " = '" + EscapeApostrophs(dr["k" + nivaa].ToString()) + "', k" + nivaa + "_n = '" + EscapeApostrophs(dr["k" + nivaa + "_n"].ToString()) + "'";
                            if (CheckIfChildObjectsNeedToBeUpdated(dr, nivaa))
                            {
                                UpdateChildObjectsInEquipmentTable(dr, objid, updateStatement);
                            }
                            nivaa--;
                            updateStatement = "k" + nivaa + " = '" + EscapeApostrophs(dr["k" + nivaa].ToString()) + "', k" + nivaa + "_n = '" + EscapeApostrophs(dr["k" + nivaa + "_n"].ToString()) + "'";
                            if (CheckIfChildObjectsNeedToBeUpdated(dr, nivaa))
                            {
                                UpdateChildObjectsInEquipmentTable(dr, objid, updateStatement);
                            }
                        }
                        else if (objectCategory == "PROBLDFLOOR")
                        {
                            insertedDefaultProGroup = SetProBldFloorLevel(dt, dr, objid, out nameUpdated);
                        }
                        else if (objectCategory == "PROBLDFLAT")
                        {
                            insertedDefaultProGroup = SetProBldFlatLevel(dt, dr, objid, out nameUpdated);
                        }
                        else if (objectCategory == "PROBLDZONE")
                        {
                            insertedDefaultProGroup = SetProBldZoneLevel(dt, dr, objid, out nameUpdated);
                        }
                        else if (objectCategory == "PROBLDROM")
                        {
                            insertedDefaultProGroup = SetProBldRomLevel(dt, dr, objid, out nameUpdated);
                        }
                    }
                    // Only an existing row can be Modified here. A status change against the
                    // loaded value is cascaded before the row itself is written by UpdateTable.
                    if (dr.RowState == DataRowState.Modified)
                    {
                        // Status comes from SetParkedStatus, so a register object changing between
                        // A and P passes the new status to its whole subtree and its t100jobbplan
                        // rows.
                        if (ObjectStatusHasChanged(dr))
                        {
                            UpdateStatusForChildObjectsInEquipmentTable(dr["status"].ToString(), dr["objid"].ToString());
                        }
                        HelpClasses.UpdateTable(isyfdvconn, ds, "utstyr", "utstyr", null, null);
                    }
                    // A new row is added only once a Set...Level method has given it an objid;
                    // when the register row was not found, the new row is dropped.
                    if (newRow && dr["objid"].ToString().Length > 0)
                    {
                        dt.Rows.Add(dr);
                    }
                    // InsertIntoTable also runs for an existing row when placeholder rows were
                    // added to dt.
                    if (newRow || insertedDefaultProGroup)
                    {
                        HelpClasses.InsertIntoTable(isyfdvconn, ds, "utstyr", "utstyr", null, null);
                    }
                    // Endret navn på parent til objektet som skal oppdateres
                    if ((nameUpdated || dmltype == "UpdateEquipmentName"))
                    {
                        // Pushes this row's own code and navn down to descendants. Example: a row
                        // at nivaa 3 with code B7 produces the clause k3 = 'B7' with k3_n set to
                        // its navn.
                        int nivaa = Convert.ToInt32(dr["nivaa"]);
                        var updateStatement = "k" + nivaa + " = '" + EscapeApostrophs(dr["k" + nivaa].ToString()) + "', k" + nivaa + "_n = '" + EscapeApostrophs(dr["navn"].ToString()) + "'";
                        UpdateChildObjectsInEquipmentTable(dr, objid, updateStatement);
                    }
                }
                // An empty string means success here, while UpdateAllObjects returns OK.
                return "";
            }
            return "Objektet fra " + objectCategory + " har ingen objid";
        }

        /// <summary>
        /// Reports whether the code at the given level changed against the value loaded from the
        /// database. A level of 0 or less, a row that is not Modified, an empty original or an
        /// equal code all give false, so a code filled for the first time starts no cascade.
        /// </summary>
        private bool CheckIfChildObjectsNeedToBeUpdated(DataRow dr, int level)
        {
            if (level > 0 && dr.RowState == DataRowState.Modified)
            {
                string originalValue = GetOriginalValue(dr, "k" + level);
                if (!string.IsNullOrEmpty(originalValue) && !string.Equals(originalValue, dr["k" + level].ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the Original version, and ToString turns DBNull into an empty string. Rows without
        /// an original version throw here, so both callers reach it only for Modified rows.
        /// </summary>
        private string GetOriginalValue(DataRow dr, string columnName)
        {
            if (dr[columnName, DataRowVersion.Original] != null)
            {
                return dr[columnName, DataRowVersion.Original].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// True only when the loaded status was non-empty and differs. For example, A to P is a
        /// change, while setting a first status over an empty original is not.
        /// </summary>
        private bool ObjectStatusHasChanged(DataRow dr)
        {
            string originalValue = GetOriginalValue(dr, "status");
            if (!string.IsNullOrEmpty(originalValue) && !originalValue.Equals(dr["status"].ToString()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Holds parked object ids. UpdateAllObjects stores the caller's list here, so ids added
        /// during a run land in that list. When it is null, SetParkedStatus creates a list on first
        /// use.
        /// </summary>
        private List<string> _parkedObjects;
        /// <summary>
        /// Sets status from the register row's delete_flag: empty, whitespace or 0 gives A, and any
        /// other value gives P and records rowToSetStatus's objid, which every caller sets
        /// beforehand.
        /// </summary>
        private void SetParkedStatus(DataRow rowToSetStatus, DataRow drFrom)
        {
            if (_parkedObjects == null)
            {
                _parkedObjects = new List<string>();
            }
            // delete_flag is compared as text, so a numeric 0 and the string 0 both count as
            // active.
            if (string.IsNullOrWhiteSpace(drFrom["delete_flag"].ToString()) || drFrom["delete_flag"].ToString() == "0")
            {
                rowToSetStatus["status"] = "A";
            }
            else
            {
                rowToSetStatus["status"] = "P";
                _parkedObjects.Add(rowToSetStatus["objid"].ToString());
            }
        }

        /// <summary>
        /// One pending change gathered by AddChangedDVObjects and replayed by UpdateChangedObjects.
        /// ObjType is an upper-case table name and DmlType is I, U, D or UpdateEquipmentName. Code
        /// is filled only for PROLANDGROUP and PROTOWN updates and deletes.
        /// </summary>
        private class changed_dv_object
        {
            public string Objid { get; set; }
            public string ObjType { get; set; }
            public string DmlType { get; set; }
            public string Code { get; set; }
        } 
        
        /// <summary>
        /// For each row of ds.Tables[in_tablename] whose RowState matches dml (Added for I,
        /// Modified for U, Deleted for D), adds a record to the list held in
        /// obj_changed_dv_objects, creating the list when it is null. Three alternative table names
        /// are mapped to pro names first. For UTEOBJ only inserts, and updates that change navn,
        /// objgrp_code or objgrp_type, are recorded. Tables outside these names, or absent from ds,
        /// add nothing.
        /// </summary>
        public static void AddChangedDVObjects(ref object obj_changed_dv_objects, string in_tablename, DataSet ds, string dml)
        {
            string syncObjectType = in_tablename;
            // The mapping is case-insensitive (UTEANL becomes proland), but the table is still
            // looked up in ds by in_tablename as given.
            if (syncObjectType.ToLower() == "uteanl")
            {
                syncObjectType = "proland";
            }
            else if (syncObjectType.ToLower() == "uteanlgrpkode")
            {
                syncObjectType = "prolandgroup";
            }
            else if (syncObjectType.ToLower() == "bydelerkode")
            {
                syncObjectType = "protown";
            }
            // The pro prefix gates the list of names below, so a name that starts with pro but is
            // not listed adds nothing.
            if (ds.Tables.Contains(in_tablename) && syncObjectType.ToLower().StartsWith("pro"))
            {
                if (syncObjectType.ToLower() == "progroup" ||
                    syncObjectType.ToLower() == "pro" ||
                    syncObjectType.ToLower() == "probld" ||
                    syncObjectType.ToLower() == "probldfloor" ||
                    syncObjectType.ToLower() == "probldflat" ||
                    syncObjectType.ToLower() == "probldzone" ||
                    syncObjectType.ToLower() == "probldrom" ||
                    syncObjectType.ToLower() == "proground" ||
                    syncObjectType.ToLower() == "proland" ||
                    syncObjectType.ToLower() == "prolandgroup" ||
                    syncObjectType.ToLower() == "protown")
                {
                    List<changed_dv_object> co;

                    // The list travels as object, so callers hold it without seeing the private
                    // record type. When it is created here, it is handed back through the ref
                    // argument.
                    if (obj_changed_dv_objects != null)
                    {
                        co = (List<changed_dv_object>)obj_changed_dv_objects;
                    }
                    else
                    {
                        co = new List<changed_dv_object>();
                        obj_changed_dv_objects = co;
                    }
                    // Rows in other states are skipped in this call.
                    foreach (DataRow dr in ds.Tables[in_tablename].Rows)
                    {
                        if ((dr.RowState == DataRowState.Added && dml == "I"))
                        {
                            changed_dv_object cot = new changed_dv_object();
                            cot.DmlType = "I";
                            cot.ObjType = syncObjectType.ToUpper();
                            // PROLAND rows are keyed by objectid and the others by objid, the same
                            // columns UpdateAllObjects reads.
                            cot.Objid = dr[syncObjectType.ToUpper() == "PROLAND" ? "objectid" : "objid"].ToString();
                            co.Add(cot);
                        }
                        else if ((dr.RowState == DataRowState.Modified && dml == "U"))
                        {
                            changed_dv_object cot = new changed_dv_object();
                            cot.DmlType = "U";
                            cot.ObjType = syncObjectType.ToUpper();
                            cot.Objid = dr[syncObjectType.ToUpper() == "PROLAND" ? "objectid" : "objid"].ToString();
                            // Level-2 groups and districts are found by the code they had.
                            if (cot.ObjType == "PROLANDGROUP" || cot.ObjType == "PROTOWN")
                            {
                                // The Original version is needed because a changed code would no
                                // longer match the k2 of the nodes built earlier.
                                cot.Code = dr[syncObjectType.ToLower() + "_code", DataRowVersion.Original].ToString();
                            }
                            co.Add(cot);
                        }
                        else if ((dr.RowState == DataRowState.Deleted && dml == "D"))
                        {
                            changed_dv_object cot = new changed_dv_object();
                            cot.DmlType = "D";
                            cot.ObjType = syncObjectType.ToUpper();
                            // A Deleted row has no Current version, so the id and code are read
                            // from Original.
                            cot.Objid = dr[syncObjectType.ToUpper() == "PROLAND" ? "objectid" : "objid", DataRowVersion.Original].ToString();
                            if (cot.ObjType == "PROLANDGROUP" || cot.ObjType == "PROTOWN")
                            {
                                cot.Code = dr[syncObjectType.ToLower() + "_code", DataRowVersion.Original].ToString();
                            }
                            co.Add(cot);
                        }
                    }
                }
            }
            else if (ds.Tables.Contains(in_tablename) && syncObjectType.ToLower() == "uteobj")
            {
                List<changed_dv_object> co;

                if (obj_changed_dv_objects != null)
                {
                    co = (List<changed_dv_object>)obj_changed_dv_objects;
                }
                else
                {
                    co = new List<changed_dv_object>();
                    obj_changed_dv_objects = co;
                }
                foreach (DataRow dr in ds.Tables[in_tablename].Rows)
                {
                    // Deleted UTEOBJ rows are not recorded.
                    if ((dr.RowState == DataRowState.Modified && dml == "U"))
                    {
                        // Only changes to the three columns that feed the level code and name
                        // produce a record; other edits are ignored.
                        if (dr["navn", DataRowVersion.Original].ToString() != dr["navn"].ToString() || 
                            dr["objgrp_code", DataRowVersion.Original].ToString() != dr["objgrp_code"].ToString() || 
                            dr["objgrp_type", DataRowVersion.Original].ToString() != dr["objgrp_type"].ToString())
                        {
                            changed_dv_object cot = new changed_dv_object();
                            cot.DmlType = "UpdateEquipmentName";
                            cot.ObjType = syncObjectType.ToUpper();
                            cot.Objid = dr["objid"].ToString();
                            co.Add(cot);
                        }
                    }
                    else if ((dr.RowState == DataRowState.Added && dml == "I"))
                    {
                        changed_dv_object cot = new changed_dv_object();
                        cot.DmlType = "I";
                        cot.ObjType = syncObjectType.ToUpper();
                        cot.Objid = dr["objid"].ToString();
                        co.Add(cot);
                    }
                }
            }
        }

        /// <summary>
        /// Replays a change list from AddChangedDVObjects, calling UpdateOneObject once for each
        /// affected utstyr row.
        /// </summary>
        public void UpdateChangedObjects(object in_changed_dv_objects)
        {
            // The argument must be the list AddChangedDVObjects built; any other type fails the
            // cast.
            var l = (List<changed_dv_object>) in_changed_dv_objects;
            foreach (changed_dv_object cot in l)
            {
                // At level 2, one facility group is copied under every district, so a change fans
                // out to the level-2 nodes that carry the group's code. A new group instead rebuilds
                // the whole level-1 and level-2 grid.
                if (cot.ObjType == "PROLANDGROUP" && proLandGroupLevel == 2)
                {
                    if (cot.DmlType == "I")
                    {
                        UpdateProLandGroupAsLevel2();
                    }
                    else
                    {
                        // Nodes are matched on nivaa 2 and the pre-change code in cot.Code. Each
                        // match is synced from register row cot.Objid, and with D every matching
                        // node is deleted.
                        foreach (DataRow dr in GetDataTableForK2("select objid from utstyr where utstyr_k = 'PROLANDGROUP' and nivaa = 2 and k2 = ?", cot.Code).Rows)
                        {
                            UpdateOneObject(dr[0].ToString(), cot.Objid, cot.ObjType, cot.DmlType);
                        }
                    }
                }
                else if (cot.ObjType == "PROTOWN" && proTownLevel == 2)
                {
                    if (cot.DmlType == "I")
                    {
                        UpdateProTownAsLevel2();
                    }
                    else
                    {
                        foreach (DataRow dr in GetDataTableForK2("select objid from utstyr where utstyr_k = 'PROTOWN' and nivaa = 2 and k2 = ?", cot.Code).Rows)
                        {
                            UpdateOneObject(dr[0].ToString(), cot.Objid, cot.ObjType, cot.DmlType);
                        }
                    }
                }
                else
                {
                    // All other changes, including groups or districts at level 1, go to the
                    // three-argument form, where the utstyr id and the register id are the same.
                    UpdateOneObject(cot.Objid, cot.ObjType, cot.DmlType);
                }
            }
        }

        /// <summary>
        /// Runs a bulk sync without handing parked object ids back to the caller.
        /// </summary>
        public string UpdateAllObjects(BackgroundWorker bgw, bool progroup, bool pro, bool probld, bool probldfloor, bool probldflat, bool probldzone, bool probldrom, bool proground, bool prolandgroup, bool protown, bool proland, bool equip)
        {
            List<string> parkedObjects = null;
            return UpdateAllObjects(bgw, progroup, pro, probld, probldfloor, probldflat, probldzone, probldrom, proground, prolandgroup, protown, proland, equip, ref parkedObjects);
        }

        /// <summary>
        /// Runs the selected passes in a fixed order (progroup, pro, the probld tables, proground,
        /// prolandgroup, protown, proland, then utstyr), so parents usually come before children,
        /// and CheckParent covers the rest. Each pass gives a register row without an objid a new
        /// OBJID_SEQ value and calls UpdateOneObject. Progress is reported as 5000 + n before
        /// loading, 6000 + n after loading, then percent plus 100 * n; prolandgroup and protown
        /// reuse the progroup codes. Returns OK, and a failed write-back throws cDBException.
        /// </summary>
        public string UpdateAllObjects(BackgroundWorker bgw, bool progroup, bool pro, bool probld, bool probldfloor, bool probldflat, bool probldzone, bool probldrom, bool proground, bool prolandgroup, bool protown, bool proland, bool equip, ref List<string> parkedObjects)
        {
            // The caller's list, possibly null, becomes the shared parked list that
            // SetParkedStatus appends to.
            _parkedObjects = parkedObjects;
            string errmsg = "OK";
            int cnt = 0;
            int thiscnt = 0;
            int prevpercent = 1;
            // Each flag enables one pass, and the counters are reset at the start of each pass.
            if (progroup)
            {
                bgw.ReportProgress(5000);
                DataTable dt = HelpClasses.GetDataTable(isyeconn, "select objid, progroup_code from progroup");
                bgw.ReportProgress(6000);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string objid = string.Empty;
                    // An empty objid or one of 0 counts as having no id yet.
                    if (dr["objid"].ToString().Length == 0 || dr["objid"].ToString() == "0")
                    {
                        // The id is drawn from OBJID_SEQ through isyfdvconn and written to the
                        // register row through isyeconn, so both databases use the same id for the
                        // object.
                        int i = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ");
                        objid = i.ToString();
                        errmsg =
                            HelpClasses.RunUpdateCommand(isyeconn,
                                                         "update progroup set objid = " + objid +
                                                         " where progroup_code = '" +
                                                         EscapeApostrophs(dr["progroup_code"].ToString()) + "'");
                        // RunUpdateCommand reports success as the text OK; any other text aborts
                        // the run by throwing.
                        if (errmsg != "OK")
                        {
                            throw new cDBException(errmsg);
                        }
                    }
                    else
                    {
                        objid = dr["objid"].ToString();
                    }
                    // A null dmltype is neither D nor UpdateEquipmentName, so the row is filled
                    // and written with no delete and no forced name cascade.
                    UpdateOneObject(objid, "PROGROUP", null);
                    // p is the share of rows done before this one. Example: cnt 200 and thiscnt 3
                    // give p 1.5, which beats prevpercent 1, so prevpercent becomes 2 and is
                    // reported. With cnt 0 the loop body does not run.
                    float p = ((float) thiscnt/(float) cnt)*100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int) p) + 1;
                        bgw.ReportProgress(prevpercent);
                    }
                    thiscnt++;
                }
            }

            if (pro)
            {
                bgw.ReportProgress(5001);
                DataTable dt = HelpClasses.GetDataTable(isyeconn, "select objid, pro_code from pro");
                bgw.ReportProgress(6001);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string objid = string.Empty;
                    if (dr["objid"].ToString().Length == 0 || dr["objid"].ToString() == "0")
                    {
                        int i = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ");
                        objid = i.ToString();
                        errmsg =
                            HelpClasses.RunUpdateCommand(isyeconn,
                                                         "update pro set objid = " + objid + " where pro_code = '" +
                                                         EscapeApostrophs(dr["pro_code"].ToString()) + "'");
                        if (errmsg != "OK")
                        {
                            throw new cDBException(errmsg);
                        }
                    }
                    else
                    {
                        objid = dr["objid"].ToString();
                    }
                    UpdateOneObject(objid, "PRO", null);
                    float p = ((float) thiscnt/(float) cnt)*100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int) p) + 1;
                        // The pro pass adds 100, so 2 percent here is reported as 102.
                        bgw.ReportProgress(prevpercent + 100);
                    }
                    thiscnt++;
                }
            }

            if (probld)
            {
                bgw.ReportProgress(5002);
                DataTable dt = HelpClasses.GetDataTable(isyeconn, "select objid, probld_code from probld");
                bgw.ReportProgress(6002);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string objid = string.Empty;
                    if (dr["objid"].ToString().Length == 0 || dr["objid"].ToString() == "0")
                    {
                        int i = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ");
                        objid = i.ToString();
                        errmsg =
                            HelpClasses.RunUpdateCommand(isyeconn,
                                                         "update probld set objid = " + objid + " where probld_code = '" +
                                                         EscapeApostrophs(dr["probld_code"].ToString()) + "'");
                        if (errmsg != "OK")
                        {
                            throw new cDBException(errmsg);
                        }
                    }
                    else
                    {
                        objid = dr["objid"].ToString();
                    }
                    UpdateOneObject(objid, "PROBLD", null);
                    float p = ((float) thiscnt/(float) cnt)*100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int) p) + 1;
                        bgw.ReportProgress(prevpercent + 200);
                    }
                    thiscnt++;
                }
            }

            if (probldfloor)
            {
                bgw.ReportProgress(5003);
                DataTable dt = HelpClasses.GetDataTable(isyeconn, "select objid, probld_code, probldfloor_code from probldfloor");
                bgw.ReportProgress(6003);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string objid = string.Empty;
                    if (dr["objid"].ToString().Length == 0 || dr["objid"].ToString() == "0")
                    {
                        int i = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ");
                        objid = i.ToString();
                        errmsg =
                            HelpClasses.RunUpdateCommand(isyeconn,
                                                         "update probldfloor set objid = " + objid + " where probld_code = '" +
                                                         EscapeApostrophs(dr["probld_code"].ToString()) + "' and probldfloor_code = '" + EscapeApostrophs(dr["probldfloor_code"].ToString()) + "'");
                        if (errmsg != "OK")
                        {
                            throw new cDBException(errmsg);
                        }
                    }
                    else
                    {
                        objid = dr["objid"].ToString();
                    }
                    UpdateOneObject(objid, "PROBLDFLOOR", null);
                    float p = ((float)thiscnt / (float)cnt) * 100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int)p) + 1;
                        bgw.ReportProgress(prevpercent + 300);
                    }
                    thiscnt++;
                }
            }

            if (probldflat)
            {
                bgw.ReportProgress(5004);
                DataTable dt = HelpClasses.GetDataTable(isyeconn, "select objid, probld_code, probldflat_code from probldflat");
                bgw.ReportProgress(6004);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string objid = string.Empty;
                    if (dr["objid"].ToString().Length == 0 || dr["objid"].ToString() == "0")
                    {
                        int i = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ");
                        objid = i.ToString();
                        errmsg =
                            HelpClasses.RunUpdateCommand(isyeconn,
                                                         "update probldflat set objid = " + objid + " where probld_code = '" +
                                                         EscapeApostrophs(dr["probld_code"].ToString()) + "' and probldflat_code = '" + EscapeApostrophs(dr["probldflat_code"].ToString()) + "'");
                        if (errmsg != "OK")
                        {
                            throw new cDBException(errmsg);
                        }
                    }
                    else
                    {
                        objid = dr["objid"].ToString();
                    }
                    UpdateOneObject(objid, "PROBLDFLAT", null);
                    float p = ((float)thiscnt / (float)cnt) * 100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int)p) + 1;
                        bgw.ReportProgress(prevpercent + 400);
                    }
                    thiscnt++;
                }
            }

            if (probldzone)
            {
                bgw.ReportProgress(5005);
                DataTable dt = HelpClasses.GetDataTable(isyeconn, "select objid, probld_code, probldzone_code from probldzone");
                bgw.ReportProgress(6005);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string objid = string.Empty;
                    if (dr["objid"].ToString().Length == 0 || dr["objid"].ToString() == "0")
                    {
                        int i = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ");
                        objid = i.ToString();
                        errmsg =
                            HelpClasses.RunUpdateCommand(isyeconn,
                                                         "update probldzone set objid = " + objid + " where probld_code = '" +
                                                         EscapeApostrophs(dr["probld_code"].ToString()) + "' and probldzone_code = '" + EscapeApostrophs(dr["probldzone_code"].ToString()) + "'");
                        if (errmsg != "OK")
                        {
                            throw new cDBException(errmsg);
                        }
                    }
                    else
                    {
                        objid = dr["objid"].ToString();
                    }
                    UpdateOneObject(objid, "PROBLDZONE", null);
                    float p = ((float)thiscnt / (float)cnt) * 100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int)p) + 1;
                        bgw.ReportProgress(prevpercent + 500);
                    }
                    thiscnt++;
                }
            }

            if (probldrom)
            {
                bgw.ReportProgress(5006);
                DataTable dt = HelpClasses.GetDataTable(isyeconn, "select objid, probld_code, probldrom_code from probldrom");
                bgw.ReportProgress(6006);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string objid = string.Empty;
                    if (dr["objid"].ToString().Length == 0 || dr["objid"].ToString() == "0")
                    {
                        int i = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ");
                        objid = i.ToString();
                        errmsg =
                            HelpClasses.RunUpdateCommand(isyeconn,
                                                         "update probldrom set objid = " + objid + " where probld_code = '" +
                                                         EscapeApostrophs(dr["probld_code"].ToString()) + "' and probldrom_code = '" + EscapeApostrophs(dr["probldrom_code"].ToString()) + "'");
                        if (errmsg != "OK")
                        {
                            throw new cDBException(errmsg);
                        }
                    }
                    else
                    {
                        objid = dr["objid"].ToString();
                    }
                    UpdateOneObject(objid, "PROBLDROM", null);
                    float p = ((float)thiscnt / (float)cnt) * 100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int)p) + 1;
                        bgw.ReportProgress(prevpercent + 600);
                    }
                    thiscnt++;
                }
            }

            if (proground)
            {
                bgw.ReportProgress(5007);
                DataTable dt = HelpClasses.GetDataTable(isyeconn, "select objid, proground_code from proground");
                bgw.ReportProgress(6007);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string objid = string.Empty;
                    if (dr["objid"].ToString().Length == 0 || dr["objid"].ToString() == "0")
                    {
                        int i = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ");
                        objid = i.ToString();
                        errmsg =
                            HelpClasses.RunUpdateCommand(isyeconn,
                                                         "update proground set objid = " + objid + " where proground_code = '" +
                                                         EscapeApostrophs(dr["proground_code"].ToString()) + "'");
                        if (errmsg != "OK")
                        {
                            throw new cDBException(errmsg);
                        }
                    }
                    else
                    {
                        objid = dr["objid"].ToString();
                    }
                    UpdateOneObject(objid, "PROGROUND", null);
                    float p = ((float)thiscnt / (float)cnt) * 100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int)p) + 1;
                        bgw.ReportProgress(prevpercent + 700);
                    }
                    thiscnt++;
                }
            }

            if (prolandgroup)
            {
                // The prolandgroup pass reuses the progress codes and zero offset of the progroup
                // pass.
                bgw.ReportProgress(5000);
                DataTable dt = HelpClasses.GetDataTable(isyeconn, "select objid, prolandgroup_code from prolandgroup");
                bgw.ReportProgress(6000);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string objid = string.Empty;
                    if (dr["objid"].ToString().Length == 0 || dr["objid"].ToString() == "0")
                    {
                        int i = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ");
                        objid = i.ToString();
                        errmsg =
                            HelpClasses.RunUpdateCommand(isyeconn,
                                                         "update prolandgroup set objid = " + objid + " where prolandgroup_code = '" +
                                                         EscapeApostrophs(dr["prolandgroup_code"].ToString()) + "'");
                        if (errmsg != "OK")
                        {
                            throw new cDBException(errmsg);
                        }
                    }
                    else
                    {
                        objid = dr["objid"].ToString();
                    }
                    // At level 2 the group node with this group's code under every district is
                    // refreshed from this register record.
                    if (proLandGroupLevel == 2)
                    {
                        // At level 2 the register row is not an utstyr row of its own; each node
                        // carrying its code as k2 is synced from it.
                        foreach (DataRow dr1 in GetDataTableForK2("select objid from utstyr where utstyr_k = 'PROLANDGROUP' and nivaa = 2 and k2 = ?", dr["prolandgroup_code"].ToString()).Rows)
                        {
                            UpdateOneObject(dr1[0].ToString(), objid, "PROLANDGROUP", null);
                        }
                    }
                    else
                    {
                        // At level 1 the group is its own utstyr row. When protown rows sit at
                        // level 2, the grid of district nodes under groups is built afterwards,
                        // once per instance.
                        UpdateOneObject(objid, "PROLANDGROUP", null);
                        if (proTownLevel == 2)
                        {
                            UpdateProTownAsLevel2();
                        }
                    }
                    float p = ((float)thiscnt / (float)cnt) * 100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int)p) + 1;
                        bgw.ReportProgress(prevpercent);
                    }
                    thiscnt++;
                }
            }

            if (protown)
            {
                bgw.ReportProgress(5000);
                DataTable dt = HelpClasses.GetDataTable(isyeconn, "select objid, protown_code from protown");
                bgw.ReportProgress(6000);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string objid = string.Empty;
                    if (dr["objid"].ToString().Length == 0 || dr["objid"].ToString() == "0")
                    {
                        int i = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ");
                        objid = i.ToString();
                        errmsg =
                            HelpClasses.RunUpdateCommand(isyeconn,
                                                         "update protown set objid = " + objid + " where protown_code = '" +
                                                         EscapeApostrophs(dr["protown_code"].ToString()) + "'");
                        if (errmsg != "OK")
                        {
                            throw new cDBException(errmsg);
                        }
                    }
                    else
                    {
                        objid = dr["objid"].ToString();
                    }
                    // Mirrors the prolandgroup pass with the roles of the two kinds swapped.
                    if (proTownLevel == 2)
                    {
                        foreach (DataRow dr1 in GetDataTableForK2("select objid from utstyr where utstyr_k = 'PROTOWN' and nivaa = 2 and k2 = ?", dr["protown_code"].ToString()).Rows)
                        {
                            UpdateOneObject(dr1[0].ToString(), objid, "PROTOWN", null);
                        }
                    }
                    else
                    {
                        UpdateOneObject(objid, "PROTOWN", null);
                        if (proLandGroupLevel == 2)
                        {
                            UpdateProLandGroupAsLevel2();
                        }
                    }
                    float p = ((float)thiscnt / (float)cnt) * 100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int)p) + 1;
                        bgw.ReportProgress(prevpercent);
                    }
                    thiscnt++;
                }
            }

            if (proland)
            {
                bgw.ReportProgress(5008);
                // proland keeps its id in objectid, not objid, for both the read and the
                // write-back.
                DataTable dt = HelpClasses.GetDataTable(isyeconn, "select objectid, proland_code from proland");
                bgw.ReportProgress(6008);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    string objid = string.Empty;
                    if (dr["objectid"].ToString().Length == 0 || dr["objectid"].ToString() == "0")
                    {
                        int i = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ");
                        objid = i.ToString();
                        errmsg =
                            HelpClasses.RunUpdateCommand(isyeconn,
                                                         "update proland set objectid = " + objid + " where proland_code = '" +
                                                         EscapeApostrophs(dr["proland_code"].ToString()) + "'");
                        if (errmsg != "OK")
                        {
                            throw new cDBException(errmsg);
                        }
                    }
                    else
                    {
                        objid = dr["objectid"].ToString();
                    }
                    // With IsParkApp set, UpdateOneObject sends these rows to SetProlandLevelPark.
                    UpdateOneObject(objid, "PROLAND", null);
                    float p = ((float)thiscnt / (float)cnt) * 100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int)p) + 1;
                        bgw.ReportProgress(prevpercent + 800);
                    }
                    thiscnt++;
                }
            }

            if (equip)
            {
                bgw.ReportProgress(5009);
                // Rows are ordered by nivaa, so upper rows are refreshed first. SetParents for a
                // child reads its ancestors from utstyr and so sees codes already updated in this
                // pass.
                DataTable dt = HelpClasses.GetDataTable(isyfdvconn, "select objid from utstyr order by nivaa");
                bgw.ReportProgress(6009);
                cnt = dt.Rows.Count;
                thiscnt = 0;
                prevpercent = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    // Category U refreshes the ancestor columns only, without a register lookup.
                    UpdateOneObject(dr["objid"].ToString(), "U", null);
                    float p = ((float)thiscnt / (float)cnt) * 100;
                    if (p > prevpercent)
                    {
                        prevpercent = ((int)p) + 1;
                        bgw.ReportProgress(prevpercent + 900);
                    }
                    thiscnt++;
                }
            }

            return "OK";
        }

        // Hvis hierarkiet er flatere enn i FDV må anleggsgruppe og evt. bydel legges til under.
        private void UpdateProLandGroupAsLevel2()
        {
            // Må kun utføres en gang for masseoppdatering
            if (!Level1And2IsUpdated)
            {
                // Loads every prolandgroup row once, ordered by code, for reuse under each protown
                // row.
                DataTable dt = HelpClasses.GetDataTable("select * from prolandgroup order by prolandgroup_code");

                // For each protown row, inserts a level-1 utstyr row with the district's own objid
                // and parent 50 if utstyr lacks it, then one level-2 group node per group under
                // it. Example: 3 districts and 4 groups give up to 3 level-1 rows and 12 level-2
                // nodes.
                foreach (DataRow dr in HelpClasses.GetDataTable("select * from protown order by protown_code").Rows)
                {
                    if (HelpClasses.GetDBInt("select count(*) from utstyr where objid = " + dr["objid"]) == 0)
                    {
                        HelpClasses.RunInsertCommand(
                            "insert into utstyr (objid, parent_objid, kopi, k1, k1_n, navn, nivaa, utstyr_k, kategori) values (" +
                            dr["objid"] + ", 50, 'J', '" + EscapeApostrophs(dr["protown_code"].ToString()) + "', '" + EscapeApostrophs(dr["name"].ToString()) + "', '" + EscapeApostrophs(dr["name"].ToString()) +
                            "', 1, 'PROTOWN', 'U')");
                    }
                    foreach (DataRow dr1 in dt.Rows)
                    {
                        // A node counts as present when a level-2 PROLANDGROUP row has the
                        // district code in k1 and the group code in k2, so a rerun adds only pairs
                        // not yet present.
                        if (HelpClasses.GetDBInt("select count(*) from utstyr where k1 = '" + EscapeApostrophs(dr["protown_code"].ToString()) +
                                                    "' and k2 = '" + EscapeApostrophs(dr1["prolandgroup_code"].ToString()) +
                                                    "' and utstyr_k = 'PROLANDGROUP' and nivaa = 2") == 0)
                        {
                            // Level-2 nodes get new OBJID_SEQ ids because one group appears under
                            // several districts; later syncs find them by their k2 code.
                            int id = HelpClasses.NextSequenceId("OBJID_SEQ");
                            HelpClasses.RunInsertCommand(
                                "insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, navn, nivaa, utstyr_k, kategori) values (" +
                                id + ", " + dr["objid"] + ", 'J', '" + EscapeApostrophs(dr["protown_code"].ToString()) + "', '" + EscapeApostrophs(dr["name"].ToString()) + "', '" +
                                EscapeApostrophs(dr1["prolandgroup_code"].ToString()) + "', '" + EscapeApostrophs(dr1["group_name_" + cStartData.LangSuffix].ToString()) + "', '" + EscapeApostrophs(dr1["group_name_" + cStartData.LangSuffix].ToString()) + "', 2, 'PROLANDGROUP', 'U')");
                        }
                    }
                }
                // Set after the loops, so an exception part way through leaves the flag false and
                // a later call runs again, with the existence checks skipping rows already
                // inserted.
                Level1And2IsUpdated = true;
            }
        }

        // Hvis hierarkiet er flatere enn i FDV må evt. anleggsgruppe og bydel legges til under.
        private void UpdateProTownAsLevel2()
        {
            // Må kun utføres en gang for masseoppdatering
            if (!Level1And2IsUpdated)
            {
                // Mirror of UpdateProLandGroupAsLevel2: prolandgroup rows form level 1, and each
                // gets one level-2 PROTOWN node per protown row.
                DataTable dt = HelpClasses.GetDataTable("select * from prolandgroup order by prolandgroup_code");
                DataTable dt1 = HelpClasses.GetDataTable("select * from protown order by protown_code");
                foreach (DataRow dr in dt.Rows)
                {
                    // The level-1 row reuses the group's register objid as its utstyr objid.
                    if (HelpClasses.GetDBInt("select count(*) from utstyr where objid = " + dr["objid"]) == 0)
                    {
                        HelpClasses.RunInsertCommand(
                            "insert into utstyr (objid, parent_objid, kopi, k1, k1_n, navn, nivaa, utstyr_k, kategori) values (" +
                            dr["objid"] + ", 50, 'J', '" + EscapeApostrophs(dr["prolandgroup_code"].ToString()) + "', '" + EscapeApostrophs(dr["group_name_" + cStartData.LangSuffix].ToString()) + "', '" +
                            EscapeApostrophs(dr["group_name_" + cStartData.LangSuffix].ToString()) + "', 1, 'PROLANDGROUP', 'U')");
                    }
                    // Pairs are matched by group code in k1 and district code in k2 on level-2
                    // PROTOWN rows.
                    foreach (DataRow dr1 in dt1.Rows)
                    {
                        if (HelpClasses.GetDBInt("select count(*) from utstyr where k1 = '" + EscapeApostrophs(dr["prolandgroup_code"].ToString()) +
                                                "' and k2 = '" + EscapeApostrophs(dr1["protown_code"].ToString()) +
                                                "' and utstyr_k = 'PROTOWN' and nivaa = 2") == 0)
                        {
                            int id = HelpClasses.NextSequenceId("OBJID_SEQ");
                            HelpClasses.RunInsertCommand(
                                "insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, navn, nivaa, utstyr_k, kategori) values (" +
                                id + ", " + dr["objid"] + ", 'J', '" + EscapeApostrophs(dr["prolandgroup_code"].ToString()) + "', '" + EscapeApostrophs(dr["group_name_" + cStartData.LangSuffix].ToString()) + "', '" +
                                EscapeApostrophs(dr1["protown_code"].ToString()) + "', '" + EscapeApostrophs(dr1["name"].ToString()) + "', '" + EscapeApostrophs(dr1["name"].ToString()) + "', 2, 'PROTOWN', 'U')");
                        }
                    }
                }
                // Shares the flag with UpdateProLandGroupAsLevel2, so once either has run in this
                // instance, the other does nothing.
                Level1And2IsUpdated = true;
            }
        }
        #endregion

        #region Copy methods
        /// <summary>
        /// When their flags are set, copies the progroup table and then the pro table from isyeconn
        /// to the tables of the same name on isyfdvconn, matching rows by code. Returns OK.
        /// </summary>
        public string CopyEBAObjects(BackgroundWorker bgw, bool progroup, bool pro, bool probld, bool probldfloor, bool probldflat, bool probldzone, bool probldrom, bool proground,  bool proland, bool equip)
        {
            if (progroup)
            {
                // The id column name and key field names are lower case because CopyTable compares
                // them with lower-cased column names.
                CopyTable(bgw, "progroup", "objid", new List<string>() { "progroup_code" });
            }
            if (pro)
            {
                CopyTable(bgw, "pro", "objid", new List<string>() { "pro_code" });
            }
            return "OK";
        }
        
        /// <summary>
        /// Copies each source row into the same-named table on isyfdvconn. The target row is found
        /// by the key fields, or created with a new OBJID_SEQ id, and receives each source column
        /// the target also has, except the id and key columns. Each row is written and the work
        /// table cleared before the next row, so dt1 holds only the rows for one key at a time.
        /// </summary>
        private void CopyTable(BackgroundWorker bgw, string tablename, string objidname, List<string> pkfields)
        {
            int cnt = 0;
            int thiscnt = 0;
            int prevpercent = 1;
            // Reports 5000 and 6000 around the load and then plain percentages, the same codes the
            // progroup pass of UpdateAllObjects uses.
            bgw.ReportProgress(5000);
            DataTable dt = HelpClasses.GetDataTable(isyeconn, "select * from " + tablename);
            bgw.ReportProgress(6000);
            cnt = dt.Rows.Count;
            thiscnt = 0;
            prevpercent = 1;
            // dt1 comes from HelpClasses.CreateDataTable and sits in a DataSet, so UpdateTable and
            // InsertIntoTable can address it by name.
            DataTable dt1 = HelpClasses.CreateDataTable(isyfdvconn, tablename, tablename);
            DataSet ds = new DataSet();
            ds.Tables.Add(dt1);
            DataRow dr1;
            foreach (DataRow dr in dt.Rows)
            {
                // Builds the key filter by prefixing each field with " and", then dropping the
                // first four characters. Example: pro_code P1 gives " and pro_code = 'P1'" and
                // then " pro_code = 'P1'". An empty key list leaves an empty string, on which
                // Substring(4) throws.
                string where = "";
                foreach (string s in pkfields)
                {
                    where += " and " + s + " = '" + EscapeApostrophs(dr[s].ToString()) + "'";
                }
                where = where.Substring(4);
                HelpClasses.GetDataForTable(isyfdvconn, ref dt1, "select * from " + tablename + " where " + where);
                // With no target row, a new one is made. Its id comes from OBJID_SEQ on isyfdvconn
                // rather than from the source row, whose id column is not copied.
                if (dt1.Rows.Count == 0)
                {
                    dr1 = dt1.NewRow();
                    dr1[objidname] = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ").ToString();
                    dt1.Rows.Add(dr1);
                }
                else
                {
                    // With a match, the target keeps its own id and key values and takes the
                    // remaining shared columns from the source.
                    dr1 = dt1.Rows[0];
                }
                foreach (DataColumn dc in dt.Columns)
                {
                    // The source column name is lower-cased before the test, so objidname and
                    // pkfields must be lower case to be excluded. Source columns that the target
                    // lacks are skipped.
                    if (dc.ColumnName.ToLower() != objidname && !pkfields.Contains(dc.ColumnName.ToLower()) && 
                        dt1.Columns.Contains(dc.ColumnName))
                    {
                        dr1[dc.ColumnName] = dr[dc.ColumnName];
                    }
                }
                float p = ((float)thiscnt / (float)cnt) * 100;
                if (p > prevpercent)
                {
                    prevpercent = ((int)p) + 1;
                    bgw.ReportProgress(prevpercent);
                }
                thiscnt++;
                // The row is written before dt1.Clear empties the table for the next key.
                HelpClasses.UpdateTable(isyfdvconn, ds, tablename, tablename, pkfields, null);
                HelpClasses.InsertIntoTable(isyfdvconn, ds, tablename, tablename, pkfields, null);
                // Clearing drops the row before the next key is fetched, so each iteration starts
                // with an empty dt1.
                dt1.Clear();
            }
        }
        #endregion Copy methods
    }
}
