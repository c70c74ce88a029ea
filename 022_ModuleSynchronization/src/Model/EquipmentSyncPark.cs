/*
 * Keeps the equipment tree in the utstyr table, reached through the first connection, in step with
 * the park register tables prolandgroup, protown and proland, reached through the second.
 * UpdateOneObject is the hub. It loads one tree row and rebuilds its k1..k10 code and name columns
 * from the register and from the row's ancestors. On the way it creates missing parents or default
 * nodes, then writes the row back and pushes changed codes, names or status down to descendants.
 * UpdateAllParkObjects runs it over every register row and then every tree row, while
 * AddChangedDVObjects collects changed rows from a saved DataSet into a list that
 * UpdateChangedObjects later replays. The three level fields decide which register sits at which
 * tree depth and steer most branches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using JTDBConn;
using NordeNia;
using System.ComponentModel;
using System.Globalization;

namespace ModuleSynchronization.Model
{
    /// <summary>
    /// One instance carries per-run state: the Level1And2IsUpdated guard and the parked list.
    /// Building level-1/level-2 combinations again therefore needs a fresh instance.
    /// </summary>
    public class EquipmentSyncPark
    {
        /// <summary>
        /// Static and set to true, so every instance takes the PROLAND branch in UpdateOneObject;
        /// nothing in this class changes it.
        /// </summary>
        private static bool IsParkApp = true;
        /// <summary>
        /// Shared guard for UpdateProLandGroupAsLevel2 and UpdateProTownAsLevel2. Whichever runs
        /// first sets it, and after that neither runs again on this instance.
        /// </summary>
        private bool Level1And2IsUpdated = false;

        #region ProLandLevels
        /// <summary>
        /// Tree depth of land groups. With these defaults towns are level 1, groups level 2 and
        /// lands level 3; the constructor may replace all three from cStartData.
        /// </summary>
        private int proLandGroupLevel = 2;
        private int proTownLevel = 1;
        private int prolandLevel = 3;
        #endregion

        /// <summary>
        /// Tree-side connection, used for utstyr, t100jobbplan and the OBJID_SEQ sequence wherever
        /// a connection is named.
        /// </summary>
        private cDBConn isyfdvconn = null;
        /// <summary>
        /// Register-side connection, used for prolandgroup, protown and proland.
        /// </summary>
        private cDBConn isyeconn = null;
        /// <summary>
        /// Created on first use by SetParkedStatus. It collects the objid of each land row marked
        /// parked, across all calls on this instance.
        /// </summary>
        private List<string> _parkedObjects;
        /// <summary>
        /// The register and the tree may live on different connections, so both are kept.
        /// </summary>
        public EquipmentSyncPark(cDBConn fdvconn, cDBConn econn)
        {
            isyfdvconn = fdvconn;
            isyeconn = econn;
            // If cStartData cannot supply a level, the exception is swallowed and the defaults
            // stay. Because each assignment stands alone, a failure part way keeps the values
            // already read.
            try
            {
                prolandLevel = cStartData.ProLandLevel;
                proTownLevel = cStartData.ProTownLevel;
                proLandGroupLevel = cStartData.ProLandGroupLevel;
            }
            catch
            {
                // No need for any code
            }
        }
        /// <summary>
        /// Uses the single active connection for both the tree side and the register side.
        /// </summary>
        public EquipmentSyncPark():this(cActiveConn.ActiveConn, cActiveConn.ActiveConn)
        {

        }

        /// <summary>
        /// One ancestor found by FindParents. Level is the depth it fills in the child row, and
        /// Code and Name go into k{Level} and k{Level}_n.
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
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example,
        /// Park's becomes Park''s. A null argument throws, so callers pass ToString results or
        /// coalesce first.
        /// </summary>
        private static string EscapeApostrophs(string stringValueForDatabase)
        {
            return stringValueForDatabase.Replace("'", "''");
        }

        /// <summary>
        /// Accepts any text that parses as a 64-bit integer under NumberStyles.Integer, which
        /// allows a sign and surrounding white space, such as "42" or " -7 ". Null, empty or text
        /// like "4a" fails. Callers check ids with it before pasting them into a query.
        /// </summary>
        private static bool IsObjectId(string objid)
        {
            long value;
            return objid != null && long.TryParse(objid, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }
        /// <summary>
        /// Walks up the tree from objid and fills parents with one OneLevel per ancestor, keyed by
        /// the depth that ancestor occupies. Each call reads the row, takes its code from k{nivaa}
        /// (k1 when nivaa is outside 2..10), stores it under currentlevel-1 and recurses into its
        /// parent with one level less. Example: for a level-3 row, FindParents(P, ht, 3) stores P
        /// under key 2 and P's parent under key 1. It then stops, because currentlevel 1 fails the
        /// guard.
        /// </summary>
        private void FindParents(string objid, Hashtable parents, int currentlevel)
        {
            // Runs only for levels 2..10; currentlevel > 0 is implied by currentlevel > 1. The key
            // drops by one on each call, so Hashtable.Add never meets a duplicate key, and the
            // count check caps the walk at ten entries.
            if (currentlevel > 0 && currentlevel < 11 && parents.Count < 10 && currentlevel > 1)
            {
                DataTable dtut = HelpClasses.GetDataTable(isyfdvconn, "select * from utstyr where objid = " + objid);
                // A missing or ambiguous row ends the walk, and the higher levels stay out of the
                // table.
                if (dtut.Rows.Count == 1)
                {
                    DataRow drut = dtut.Rows[0];
                    OneLevel ol = new OneLevel();
                    ol.Level = currentlevel - 1;
                    ol.Objid = drut["objid"].ToString();
                    int ind = cFunctions.ObjectIdToInt(drut["nivaa"]);
                    if (ind > 1 && ind < 11)
                    {
                        ol.Code = drut["k" + ind.ToString()].ToString();
                    }
                    else
                    {
                        ol.Code = drut["k1"].ToString();
                    }
                    ol.Name = drut["navn"].ToString();
                    ol.ParentObjid = drut["parent_objid"].ToString();
                    parents.Add(currentlevel - 1, ol);
                    string parentobjid = drut["parent_objid"].ToString();
                    // An empty parent, "50" or "0" ends the walk; the default nodes 42 and 43 are
                    // followed like any other row.
                    if (parentobjid.Length > 0 && parentobjid != "50" && parentobjid != "0")
                    {
                        FindParents(parentobjid, parents, currentlevel - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the ancestor columns of dr for its depth currentlevel. k1..k{currentlevel-1}
        /// come from the rows found by FindParents, columns below the row's depth are cleared, and
        /// k{currentlevel}_n takes the row's own name. Nothing is written to the database here; the
        /// caller saves dr. For levels outside 1..10 the row is left untouched.
        /// </summary>
        private void SetParents(DataRow dr, string parentObjId, int currentlevel)
        {
            if (currentlevel > 0 && currentlevel < 11)
            {
                Hashtable htParents = new Hashtable();
                // No ancestor walk runs for an empty parent or the ids 50, 51 and 52. The loop
                // below then finds no keys and leaves k1..k{currentlevel-1} as they are.
                if (parentObjId.Length > 0 && parentObjId != "50" && parentObjId != "52" && parentObjId != "51")
                {
                    FindParents(parentObjId, htParents, currentlevel);
                }
                // Assigns only where the stored value differs, so unchanged ancestors do not mark
                // the row as changed for the RowState == Modified check in UpdateOneObject.
                for (int i = 1; i < currentlevel; i++)
                {
                    if (htParents.ContainsKey(i))
                    {
                        if (dr["k" + i.ToString()].ToString() != ((OneLevel)htParents[i]).Code)
                        {
                            dr["k" + i.ToString()] = ((OneLevel)htParents[i]).Code;
                        }
                        if (dr["k" + i.ToString() + "_n"].ToString() != ((OneLevel)htParents[i]).Name)
                        {
                            dr["k" + i.ToString() + "_n"] = ((OneLevel)htParents[i]).Name;
                        }
                    }
                }

                // MUST CLEAN UP ON HIGHER LEVELS. NO MORE DUPLICATE USE!
                if (currentlevel > 1 && currentlevel < 10)
                {
                    // Clears k{i} and k{i}_n for every deeper level; for example, a level-3 row
                    // loses k4..k10. Rows at level 1 or level 10 skip this step. Only non-empty
                    // columns are set to DBNull, again so unchanged rows stay untouched.
                    for (int i = currentlevel + 1; i <= 10; i++)
                    {
                        if (dr["k" + i.ToString()].ToString().Length > 0)
                        {
                            dr["k" + i.ToString()] = System.DBNull.Value;
                        }
                        if (dr["k" + i.ToString() + "_n"].ToString().Length > 0)
                        {
                            dr["k" + i.ToString() + "_n"] = System.DBNull.Value;
                        }
                    }
                }

                // MAKE SURE THAT NAME IS UPDATED ON OWN OBJECT
                if (dr["navn"].ToString().Length > 0 && dr["k" + currentlevel].ToString().Length > 0)
                {
                    // Runs only when both the name and the row's own code are filled. For example,
                    // a level-2 row named Nord with k2 set gets k2_n = Nord.
                    dr["k" + currentlevel + "_n"] = dr["navn"];
                }
            }
        }
        /// <summary>
        /// Sets status on every descendant of objectId in utstyr and on the t100jobbplan row of
        /// each visited id. A null status is written as an empty string.
        /// </summary>
        public void UpdateStatusForChildObjectsInEquipmentTable(string status, string objectId) {
            UpdateChildObjectsInEquipmentTable(string.Format("status = '{0}'", EscapeApostrophs(status ?? string.Empty)), objectId);
        }

        /// <summary>
        /// Applies the SET fragment upd depth first. For parentobjid it updates the direct children
        /// in utstyr, then the t100jobbplan row with that id (including the starting id itself),
        /// then repeats for each child it reads back. The recursion ends at rows without children.
        /// A non-numeric id returns before any statement runs.
        /// </summary>
        private void UpdateChildObjectsInEquipmentTable(string upd, string parentobjid)
        {
            if (!IsObjectId(parentobjid))
            {
                return;
            }
            HelpClasses.RunUpdateCommand(isyfdvconn, "update utstyr set " + upd + " where parent_objid = " + parentobjid);
            HelpClasses.RunUpdateCommand(isyfdvconn, "update t100jobbplan set " + upd + " where objid = " + parentobjid);
            DataTable dtChildren = HelpClasses.GetDataTable(isyfdvconn, "select objid from utstyr where parent_objid = " + parentobjid);
            foreach (DataRow dr in dtChildren.Rows)
            {
                UpdateChildObjectsInEquipmentTable(upd, dr["objid"].ToString());
            }
        }

        /// <summary>
        /// Uses dr's objid as the root of the update; the objid argument is not read.
        /// </summary>
        private void UpdateChildObjectsInEquipmentTable(DataRow dr, string objid, string updateStatement)
        {
            UpdateChildObjectsInEquipmentTable(updateStatement, dr["objid"].ToString());
        }

        /// <summary>
        /// Fills dr as a land-group node from the prolandgroup register row proobjid, using the
        /// language-specific group name column. Returns true when the default town node 43 was
        /// added to dt and still has to be inserted. cnchanged reports whether the group's code,
        /// name or navn differed from dr. If the register has no single matching row, dr is left as
        /// it was and false is returned.
        /// </summary>
        private bool SetProlandGroupLevel(DataTable dt, DataRow dr, string objid, string proobjid, out bool cnchanged)
        {
            bool inserted = false;
            cnchanged = false;
            DataTable dtprolandgroup = HelpClasses.GetDataTable(isyeconn, "select prolandgroup_code, group_name_" + cStartData.LangSuffix + " from prolandgroup where objid = " + proobjid);
            if (dtprolandgroup.Rows.Count == 1)
            {
                DataRow drprolandgroup = dtprolandgroup.Rows[0];

                string parentobjid = "0";
                if (proLandGroupLevel == 2)
                {
                    parentobjid = dr["parent_objid"].ToString();
                }
                else
                {
                    parentobjid = "50";
                }
                // With groups at level 2, an empty parent falls back to the default town node 43.
                // At other levels the parent is the root 50, which gets no ancestor step.
                if (parentobjid.Length == 0)
                {
                    parentobjid = "43";
                }

                // For a real parent, CheckParent first creates it in utstyr if it is absent, so
                // the ancestor walk in SetParents can read it.
                if (parentobjid != "43" && parentobjid != "50")
                {
                    CheckParent(parentobjid, "PROLANDGROUP");
                    SetParents(dr, parentobjid, this.proLandGroupLevel);
                }
                else if (parentobjid == "43")
                {
                    // Counts in the database only. A missing default node goes into dt, and the
                    // caller writes it through InsertIntoTable because this method returns true.
                    string query = String.Format("select count(*) from utstyr where objid = {0}", parentobjid);
                    if (HelpClasses.GetDBInt(isyfdvconn, query) == 0)
                    {
                        InsertDefaultProTown(dt);
                        inserted = true;
                    }
                    // With towns at level 1 the default town node is the row's level-1 ancestor,
                    // so its code and name are set directly.
                    if (this.proTownLevel == 1)
                    {
                        dr["k1"] = "ANDREBYDELER";
                        dr["k1_n"] = "Andre bydeler";
                    }
                }

                // Each column is written only when it differs. Any difference sets cnchanged, and
                // UpdateOneObject then pushes the new code and name down to descendants.
                if (dr["k" + proLandGroupLevel.ToString()].ToString() != drprolandgroup["prolandgroup_code"].ToString())
                {
                    dr["k" + proLandGroupLevel.ToString()] = drprolandgroup["prolandgroup_code"].ToString();
                    cnchanged = true;
                }
                if (dr["k" + proLandGroupLevel.ToString() + "_n"].ToString() != drprolandgroup["group_name_" + cStartData.LangSuffix].ToString())
                {
                    dr["k" + proLandGroupLevel.ToString() + "_n"] = drprolandgroup["group_name_" + cStartData.LangSuffix].ToString();
                    cnchanged = true;
                }
                if (dr["navn"].ToString() != drprolandgroup["group_name_" + cStartData.LangSuffix].ToString())
                {
                    dr["navn"] = drprolandgroup["group_name_" + cStartData.LangSuffix].ToString();
                    cnchanged = true;
                }

                // On a new row these columns supply the objid that lets UpdateOneObject add the
                // row to dt.
                dr["objid"] = objid;
                dr["nivaa"] = proLandGroupLevel;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                dr["utstyr_k"] = "PROLANDGROUP";
            }
            return inserted;
        }
        /// <summary>
        /// Mirrors SetProlandGroupLevel for towns. It reads code and name from protown and uses
        /// parent_objid when towns are level 2, or the root 50 otherwise. Returns true when the
        /// default land-group node 42 was queued in dt.
        /// </summary>
        private bool SetProTownLevel(DataTable dt, DataRow dr, string objid, string proobjid, out bool cnchanged)
        {
            bool inserted = false;
            cnchanged = false;
            DataTable dtprotown = HelpClasses.GetDataTable(isyeconn, "select protown_code, name from protown where objid = " + proobjid);
            if (dtprotown.Rows.Count == 1)
            {
                DataRow drprotown = dtprotown.Rows[0];

                string parentobjid = "0";
                if (this.proTownLevel == 2)
                {
                    parentobjid = dr["parent_objid"].ToString();
                }
                else
                {
                    parentobjid = "50";
                }
                if (parentobjid.Length == 0)
                {
                    // An empty parent falls back to the default land-group node 42, the
                    // counterpart of 43 in the group method.
                    parentobjid = "42";
                }

                if (parentobjid != "42" && parentobjid != "50")
                {
                    CheckParent(parentobjid, "PROTOWN");
                    // Parents are filled using the town's own level.
                    SetParents(dr, parentobjid, this.proTownLevel);
                }
                else if (parentobjid == "42")
                {
                    string query = String.Format("select count(*) from utstyr where objid = {0}", parentobjid);
                    if (HelpClasses.GetDBInt(isyfdvconn, query) == 0)
                    {
                        InsertDefaultProLandGroup(dt);
                        inserted = true;
                    }
                    // When land groups are level 1, the default group node is the level-1 ancestor
                    // of this town.
                    if (this.proLandGroupLevel == 1)
                    {
                        dr["k1"] = "ANDREANLEGG";
                        dr["k1_n"] = "Andre anlegg";
                    }
                }

                if (dr["k" + proTownLevel.ToString()].ToString() != drprotown["protown_code"].ToString())
                {
                    dr["k" + proTownLevel.ToString()] = drprotown["protown_code"].ToString();
                    cnchanged = true;
                }
                if (dr["k" + proTownLevel.ToString() + "_n"].ToString() != drprotown["name"].ToString())
                {
                    dr["k" + proTownLevel.ToString() + "_n"] = drprotown["name"].ToString();
                    cnchanged = true;
                }
                if (dr["navn"].ToString() != drprotown["name"].ToString())
                {
                    dr["navn"] = drprotown["name"].ToString();
                    cnchanged = true;
                }

                // parent_objid is set to the parent resolved above.
                dr["parent_objid"] = parentobjid;
                dr["objid"] = objid;
                dr["nivaa"] = proTownLevel;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                dr["utstyr_k"] = "PROTOWN";
            }
            return inserted;
        }

        /// <summary>
        /// Adds the default land-group node 42 to dt, coded ANDREANLEGG at the land-group level. At
        /// level 1 it hangs under the root 50. Otherwise it hangs under the default town 43, whose
        /// row is added to dt first when the database lacks it, so the parent comes before the
        /// child in the insert.
        /// </summary>
        private void InsertDefaultProLandGroup(DataTable dt)
        {
            DataRow dr = dt.NewRow();
            dr["objid"] = 42;
            if (this.proLandGroupLevel == 1)
            {
                dr["parent_objid"] = 50;
            }
            else
            {
                // This checks the database, not dt, so a row queued earlier in the same call is
                // not seen here.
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
        /// This creates the default town node 43 with code ANDREBYDELER. When towns are not level
        /// 1, it hangs under 42 and may first insert node 42.
        /// </summary>
        private void InsertDefaultProTown(DataTable dt)
        {
            DataRow dr = dt.NewRow();
            dr["objid"] = 43;
            if (this.proTownLevel == 1)
            {
                dr["parent_objid"] = 50;
            }
            else
            {
                // It checks for 42 and inserts 42 as the parent default.
                if (HelpClasses.GetDBInt(isyfdvconn, "select count(*) from utstyr where objid = 42") == 0)
                {
                    InsertDefaultProLandGroup(dt);
                }
                dr["parent_objid"] = 42;
            }
            dr["kategori"] = "U";
            dr["nivaa"] = proTownLevel;
            dr["kopi"] = "J";
            dr["k" + proTownLevel.ToString()] = "ANDREBYDELER";
            dr["k" + proTownLevel.ToString() + "_n"] = "Andre bydeler";
            dr["navn"] = "Andre bydeler";
            dr["utstyr_k"] = "PROGROUP";
            // A new row starts with the same timestamp as new rows in UpdateOneObject.
            dr[cStartData.timestampfieldname] = "0";
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// Fills dr as a land node from the proland register row whose objectid equals objid, so
        /// the tree and the register share the id. It finds the parent node and creates a missing
        /// parent or default node. It then sets ancestor and own columns and takes the status from
        /// delete_flag. Returns true when the database lacked the default node; cnChanged reports a
        /// change in the land's code or description.
        /// </summary>
        private bool SetProlandLevelPark(DataTable dt, DataRow dr, string objid, out bool cnChanged)
        {
            cnChanged = false;
            bool inserted = false;
            string query = String.Format("select prolandgroup_code, protown_code, proland_code," +
                " description, delete_flag from proland where objectid = {0}", objid);
            DataTable dtproland = HelpClasses.GetDataTable(isyeconn, query);
            if (dtproland.Rows.Count == 1)
            {
                DataRow drproland = dtproland.Rows[0];

                string parentobjid = "0";

                // With lands at level 2 the parent is the register id of the level-1 town or
                // group, found by its code in the register.
                if (prolandLevel == 2) // normal structure
                {
                    if (proTownLevel == 1) // PROTOWN -> PROLAND
                    {
                        string protown_code = drproland["protown_code"].ToString();
                        query = String.Format("select objid from protown where protown_code = '{0}'", EscapeApostrophs(protown_code));
                        parentobjid = HelpClasses.GetDBText(isyeconn, query).ToString();
                    }
                    else if (proLandGroupLevel == 1) // PROLANDGROUP -> PROLAND
                    {
                        string prolandgroup_code = drproland["prolandgroup_code"].ToString();
                        query = String.Format("select objid from prolandgroup where prolandgroup_code = '{0}'", EscapeApostrophs(prolandgroup_code));
                        parentobjid = HelpClasses.GetDBText(isyeconn, query).ToString();
                    }
                }
                else if (prolandLevel == 3) // proland -> protown -> prolandgroup --- 3 level
                {
                    string protown_code = drproland["protown_code"].ToString();
                    string prolandgroup_code = drproland["prolandgroup_code"].ToString();
                    // With lands at level 3 the parent is the level-2 tree node that carries both
                    // codes. Example: with towns at level 1, town T1 and group G1 give where
                    // k1='T1' and k2='G1' and nivaa=2. With towns at level 2 the two columns swap.
                    query = String.Format("select objid from utstyr where k" + (proTownLevel == 1 ? "1" : "2") +
                        "='{0}' and k" + (proTownLevel == 1 ? "2" : "1") + "='{1}' and nivaa=2", EscapeApostrophs(protown_code), EscapeApostrophs(prolandgroup_code));
                    // This lookup runs on isyfdvconn, because it reads utstyr.
                    parentobjid = HelpClasses.GetDBText(isyfdvconn, query).ToString();
                }
                // If no parent was found, this falls back to the default node directly above the
                // land. At level 2 that is 42 when groups are level 1 and 43 when towns are level
                // 1. At level 3 it is 42 when groups are level 2 and 43 when towns are level 2.
                if (parentobjid.Length == 0)
                {
                    if (proLandGroupLevel == 1 && prolandLevel == 2)
                    {
                        parentobjid = "42";
                    }
                    else if (proTownLevel == 1 && prolandLevel == 2)
                    {
                        parentobjid = "43";
                    }
                    if (proLandGroupLevel == 2 && prolandLevel == 3)
                    {
                        parentobjid = "42";
                    }
                    else if (proTownLevel == 2 && prolandLevel == 3)
                    {
                        parentobjid = "43";
                    }
                }

                if (parentobjid != "42" && parentobjid != "43")
                {
                    // The category passed to CheckParent follows the register that sits directly
                    // above the land, so a missing parent is rebuilt from the matching table. The
                    // final else covers any other combination.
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
                    // Runs after CheckParent, so the parent row already exists when FindParents
                    // reads it.
                    SetParents(dr, parentobjid, this.prolandLevel);
                }
                else
                {
                    // Default parent: if the database lacks the matching default node, it is
                    // queued in dt. The default codes for levels 1 and 2 are then written
                    // directly, since there are no real ancestors to copy.
                    query = String.Format("select count(*) from utstyr where objid = {0}", parentobjid);
                    if (HelpClasses.GetDBInt(isyfdvconn, query) == 0)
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
                        // Set whenever the database lacked the default node, which tells the
                        // caller to write dt.
                        inserted = true;
                    }
                    if (proLandGroupLevel == 1)
                    {
                        dr["k1"] = "ANDREANLEGG";
                        dr["k1_n"] = "Andre anlegg";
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
                            dr["k2"] = "ANDREANLEGG";
                            dr["k2_n"] = "Andre anlegg";
                        }
                    }
                }

                // objid is set before SetParkedStatus so that the parked list records the right
                // id.
                dr["objid"] = objid;
                dr["parent_objid"] = parentobjid;
                dr["nivaa"] = prolandLevel;
                dr["kopi"] = "J";
                dr["kategori"] = "U";
                dr["utstyr_k"] = "PROLAND";
                
                SetParkedStatus(dr, drproland);

                // As in the other level setters, only differing values are written, and each one
                // sets cnChanged.
                if (dr["k" + prolandLevel.ToString()].ToString() != drproland["proland_code"].ToString())
                {
                    dr["k" + prolandLevel.ToString()] = drproland["proland_code"];
                    cnChanged = true;
                }
                if (dr["k" + prolandLevel.ToString() + "_n"].ToString() != drproland["description"].ToString())
                {
                    dr["k" + prolandLevel.ToString() + "_n"] = drproland["description"];
                    cnChanged = true;
                }
                if (dr["navn"].ToString() != drproland["description"].ToString())
                {
                    dr["navn"] = drproland["description"];
                    cnChanged = true;
                }
            }
            return inserted;
        }

        private void CheckParent(string objid, string objectCategory)
        {
            if (IsObjectId(objid))
            {
                if (HelpClasses.GetDBInt(isyfdvconn, "select count(*) from utstyr where objid = " + objid) == 0)
                {
                    UpdateOneObject(objid, objectCategory, "I");
                }
            }
        }
        private void CheckDeleteChildObjects(string objid)
        {
            DataTable dtChildren = HelpClasses.GetDataTable("select * from utstyr where parent_objid = " + objid);
            foreach (DataRow dr in dtChildren.Rows)
            {
                CheckDeleteChildObjects(dr["objid"].ToString());
            }
        }
        /// <summary>
        /// For a node whose register id equals its tree id.
        /// </summary>
        public string UpdateOneObject(string objid, string objectCategory, string dmltype) {
            return UpdateOneObject(objid, objid, objectCategory, dmltype);
        }



        /// <summary>
        /// Synchronises one tree row. objid is the utstyr id and proobjid the register id to read
        /// from. objectCategory is PROLANDGROUP, PROTOWN, PROLAND or U (tree only), and dmltype is
        /// D, I, UpdateEquipmentName or null. Returns an empty string on success and an error text
        /// naming the category when objid is not numeric.
        /// </summary>
        public string UpdateOneObject(string objid, string proobjid, string objectCategory, string dmltype)
        {
            if (IsObjectId(objid))
            {
                string query = string.Format("select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, k1_n, k2_n, k3_n, " +
                "k4_n, k5_n, k6_n, k7_n, k8_n, k9_n, k10_n, objid, parent_objid, navn, nivaa, kategori, {0}, " +
                "utstyr_k, kopi, status, objgrp_code, objgrp_type from utstyr " +
                "where objid = {1}", cStartData.timestampfieldname, objid);

                // The table is named utstyr and placed in a DataSet because the write helpers
                // below take a DataSet and a table name.
                DataTable dt = HelpClasses.GetDataTable(isyfdvconn, query);
                dt.TableName = "utstyr";
                // sette opp en dataset for å sende med til Oracle objektene 
                DataSet dsisy = new DataSet();
                dsisy.Tables.Add(dt);

                DataRow dr = null;
                bool insert = false;
                if (dt.Rows.Count == 1)
                {
                    // Only an existing row is deleted; a D for an absent row does nothing.
                    if (dmltype == "D")
                    {
                        CheckDeleteChildObjects(objid);
                        HelpClasses.RunDeleteCommand("delete from utstyr where objid = " + objid);
                    }
                    else
                    {
                        dr = dt.Rows[0];
                        // UTEOBJ rows sit one level below the land level and are coded
                        // objgrp_code.objgrp_type. Example: with lands at level 3, code B and type
                        // 2 give nivaa 4 and k4 = B.2. Without a name, the name comes from the
                        // objgrptype description; without a code or type, the code is IKKEANGITT.
                        if (dr["kategori"].ToString() == "UTEOBJ")
                        {
                            dr["nivaa"] = prolandLevel + 1;
                            if (dr["objgrp_code"].ToString().Length > 0 && dr["objgrp_type"].ToString().Length > 0)
                            {
                                dr["k" + (prolandLevel + 1).ToString()] = dr["objgrp_code"].ToString() + "." + dr["objgrp_type"].ToString();
                                if (dr["navn"].ToString().Length == 0)
                                {
                                    dr["k" + (prolandLevel + 1).ToString() + "_n"] = HelpClasses.GetDBText("select description_" + cStartData.LangSuffix + " from objgrptype where objgrp_code = '" + EscapeApostrophs(dr["objgrp_code"].ToString()) + "' and objgrp_type = '" + EscapeApostrophs(dr["objgrp_type"].ToString()) + "'").ToString();
                                    dr["navn"] = dr["k" + (prolandLevel + 1).ToString() + "_n"];
                                }
                                else
                                {
                                    dr["k" + (prolandLevel + 1).ToString() + "_n"] = dr["navn"];
                                }
                            }
                            else
                            {
                                dr["k" + (prolandLevel + 1).ToString()] = "IKKEANGITT";
                                dr["k" + (prolandLevel + 1).ToString() + "_n"] = dr["navn"];
                            }
                        }
                        string parentobjid = dr["parent_objid"].ToString();
                        int lev = cFunctions.ObjectIdToInt(dr["nivaa"]);
                        // Every existing row gets its ancestor columns refreshed from its parent
                        // chain before any category-specific step runs.
                        SetParents(dr, parentobjid, lev);
                    }
                }
                else
                {
                    // An absent row becomes a detached new row. It is added to dt only after a
                    // level setter has given it an objid, so category U with no stored row adds
                    // nothing.
                    dr = dt.NewRow();
                    dr[cStartData.timestampfieldname] = "0";
                    insert = true;
                }

                if (dmltype != "D" && dr != null)
                {
                    bool inserted = false;
                    bool cnchanged = false;

                    if (objectCategory != "U")
                    {
                        if (objectCategory == "PROLANDGROUP")
                        {
                            inserted = SetProlandGroupLevel(dt, dr, objid, proobjid, out cnchanged);
                        }
                        else if (objectCategory == "PROTOWN")
                        {
                            inserted = SetProTownLevel(dt, dr, objid, proobjid, out cnchanged);
                        }
                        else if (objectCategory == "PROLAND" && IsParkApp)
                        {
                            // When the code one level above the land changed from its stored
                            // value, that code and name are pushed to all descendants.
                            inserted = SetProlandLevelPark(dt, dr, objid, out cnchanged);

                            // Example: with lands at level 3 the level is 2, so k2 is compared and
                            // k2 and k2_n are propagated.
                            int level = Convert.ToInt32(dr["nivaa"]);
                            level--;
                            if (CheckIfChildObjectsNeedToBeUpdated(dr, level))
                            {
                                string updateStatement = "k" + level + " = '" + EscapeApostrophs(dr["k" + level].ToString()) + "', k" + level + "_n = '" + EscapeApostrophs(dr["k" + level + "_n"].ToString()) + "'";
                                UpdateChildObjectsInEquipmentTable(dr, objid, updateStatement);
                            }
                        }
                    }

                    // Only a changed existing row is written back, and a status change is pushed
                    // to descendants before the write. New rows are still Detached here, never
                    // Modified, so they skip this step.
                    if (dr.RowState == DataRowState.Modified)
                    {
                        if (ObjectStatusHasChanged(dr))
                        {
                            UpdateStatusForChildObjectsInEquipmentTable(dr["status"].ToString(), dr["objid"].ToString());
                        }
                        HelpClasses.UpdateTable(isyfdvconn, dsisy, "utstyr", "utstyr", null, null);
                    }
                    if (insert && dr["objid"].ToString().Length > 0)
                    {
                        dt.Rows.Add(dr);
                    }
                    // inserted also covers default nodes queued in dt, even when dr itself already
                    // existed.
                    if (insert || inserted)
                    {
                        HelpClasses.InsertIntoTable(isyfdvconn, dsisy, "utstyr", "utstyr", null, null);
                    }
                    if (cnchanged || dmltype == "UpdateEquipmentName")
                    {
                        // Pushes the row's own code and name to every descendant. Example: a
                        // level-3 row with code P1 and name Park gives k3 = 'P1', k3_n = 'Park'.
                        int level = Convert.ToInt32(dr["nivaa"]);
                        string updateStatement = "k" + level + " = '" + EscapeApostrophs(dr["k" + level].ToString()) + "', k" + level + "_n = '" + EscapeApostrophs(dr["navn"].ToString()) + "'";
                        UpdateChildObjectsInEquipmentTable(dr, objid, updateStatement);
                    }
                }
                return "";
            }
            else
            {
                return "Objektet fra " + objectCategory + " har ingen objid";
            }
        }

        /// <summary>
        /// True only for a modified row whose k{level} had a non-empty stored value that now
        /// differs. Filling a column that was empty does not count, and a level of 0 or less
        /// returns false.
        /// </summary>
        private bool CheckIfChildObjectsNeedToBeUpdated(DataRow dr, int level)
        {
            if (level > 0)
            {
                if (dr.RowState == DataRowState.Modified)
                {
                    string strOriginalLevel = GetOriginalValue(dr, "k" + level);
                    if (!string.IsNullOrEmpty(strOriginalLevel))
                    {
                        // If the comparison is true -> need to update childObjects
                        if (!string.Equals(strOriginalLevel, dr["k" + level].ToString()))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the stored (original) version, turning DBNull into an empty string. Callers reach
        /// it only for Modified rows, which carry an original version.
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
        /// An empty stored status counts as no change, so a first status assignment is not pushed
        /// down.
        /// </summary>
        private bool ObjectStatusHasChanged(DataRow dr)
        {
            string strOriginalStatus = GetOriginalValue(dr, "status");

            if (!string.IsNullOrEmpty(strOriginalStatus))
            {
                if (!strOriginalStatus.Equals(dr["status"].ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps delete_flag to status: empty, whitespace or "0" gives A, and any other value gives
        /// P and records the objid in _parkedObjects.
        /// </summary>
        private void SetParkedStatus(DataRow rowToSetStatus, DataRow drFrom)
        {
            if (_parkedObjects == null) _parkedObjects = new List<string>();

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
        /// Full rebuild in four passes: land groups, towns, lands, then every utstyr row by
        /// ascending nivaa as category U. Groups and towns go first so that land parents can be
        /// found or created. The last pass orders by level so each parent is refreshed before the
        /// children that copy its columns. A register row without an id gets one from OBJID_SEQ,
        /// written back to the register; a failed write throws cDBException.
        /// </summary>
        public string UpdateAllParkObjects(BackgroundWorker bgw)
        {
            string ret = "OK";
            int totrows = 0;
            int currow = 0;
            int cprogress = 1;

            // These fixed values bracket each load query, apart from the per-row percentages
            // reported inside the loops.
            bgw.ReportProgress(5000);
            DataTable dtprolandgroup = HelpClasses.GetDataTable(isyeconn, "select objid, prolandgroup_code from prolandgroup");
            bgw.ReportProgress(6000);

            totrows = dtprolandgroup.Rows.Count;
            currow = 0;
            cprogress = 1;
            foreach (DataRow drpr in dtprolandgroup.Rows)
            {
                string objid = String.Empty;
                // A register id that is empty or 0 counts as missing.
                if (drpr["objid"].ToString().Length == 0 || drpr["objid"].ToString() == "0")
                {
                    objid = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ").ToString();
                    ret = HelpClasses.RunUpdateCommand(isyeconn, "update prolandgroup set objid = " + objid + " where prolandgroup_code = '" + EscapeApostrophs(drpr["prolandgroup_code"].ToString()) + "'");
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                }
                else
                {
                    objid = drpr["objid"].ToString();
                }

                if (proLandGroupLevel == 2)
                {
                    // At level 2, every level-2 land group row in the tree that holds this group's
                    // code is rebuilt from this register group.
                    DataTable dt = EquipmentSyncFDV.GetDataTableForK2("select objid from utstyr where utstyr_k = 'PROLANDGROUP' and nivaa = 2 and k2 = ?", drpr["prolandgroup_code"].ToString());
                    foreach (DataRow drp in dt.Rows)
                    {
                        UpdateOneObject(drp[0].ToString(), objid, "PROLANDGROUP", null);
                    }
                }
                else
                {
                    // Groups not at level 2 are synced by their own id. With towns at level 2, the
                    // group/town combinations are built once per instance.
                    UpdateOneObject(objid, "PROLANDGROUP", null);
                    if (proTownLevel == 2)
                    {
                        UpdateProTownAsLevel2();
                    }
                }

                // Progress is reported only when it passes the last value, as the next whole
                // percent. Example: with 200 rows, row 3 gives 1.5 > 1, so 2 is reported, and the
                // next report waits for a value above 2. The loop body never runs when totrows is
                // 0, so there is no division by zero.
                float progress = ((float)currow / (float)totrows) * 100;
                if (progress > cprogress)
                {
                    cprogress = (int)progress + 1;
                    bgw.ReportProgress(cprogress);
                }
                ++currow;
            }
            bgw.ReportProgress(5000);
            DataTable dtprotown = HelpClasses.GetDataTable(isyeconn, "select objid, protown_code from protown");
            bgw.ReportProgress(6000);
            totrows = dtprotown.Rows.Count;
            currow = 0;
            cprogress = 1;
            foreach (DataRow drpr in dtprotown.Rows)
            {
                string objid = String.Empty;
                if (drpr["objid"].ToString().Length == 0 || drpr["objid"].ToString() == "0")
                {
                    objid = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ").ToString();
                    ret = HelpClasses.RunUpdateCommand(isyeconn, "update protown set objid = " + objid + " where protown_code = '" + EscapeApostrophs(drpr["protown_code"].ToString()) + "'");
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                }
                else
                {
                    objid = drpr["objid"].ToString();
                }

                // Mirrors the group pass: with towns at level 2, each matching level-2 town node
                // is rebuilt from this register row.
                if (proTownLevel == 2)
                {
                    DataTable dt = EquipmentSyncFDV.GetDataTableForK2("select objid from utstyr where utstyr_k = 'PROTOWN' and nivaa = 2 and k2 = ?", drpr["protown_code"].ToString());
                    foreach (DataRow drt in dt.Rows)
                    {
                        UpdateOneObject(drt[0].ToString(), objid, "PROTOWN", null);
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
                float progress = ((float)currow / (float)totrows) * 100;
                if (progress > cprogress)
                {
                    cprogress = (int)progress + 1;
                    bgw.ReportProgress(cprogress);
                }
                ++currow;
            }

            bgw.ReportProgress(5008);
            DataTable dtproland = HelpClasses.GetDataTable(isyeconn, "select objectid, proland_code from proland");
            bgw.ReportProgress(6008);
            totrows = dtproland.Rows.Count;
            currow = 0;
            cprogress = 1;
            foreach (DataRow drpr in dtproland.Rows)
            {
                string objid = String.Empty;
                if (drpr["objectid"].ToString().Length == 0 || drpr["objectid"].ToString() == "0")
                {
                    objid = HelpClasses.NextSequenceId(isyfdvconn, "OBJID_SEQ").ToString();
                    ret = HelpClasses.RunUpdateCommand(isyeconn, "update proland set objectid = " + objid + " where proland_code = '" + EscapeApostrophs(drpr["proland_code"].ToString()) + "'");
                    if (ret != "OK")
                    {
                        throw new cDBException(ret);
                    }
                }
                else
                {
                    objid = drpr["objectid"].ToString();
                }
                UpdateOneObject(objid, "PROLAND", null);
                float progress = ((float)currow / (float)totrows) * 100;
                if (progress > cprogress)
                {
                    cprogress = (int)progress + 1;
                    // The land pass offsets its percentages by 800 and the final pass by 900, so
                    // each pass reports in its own range.
                    bgw.ReportProgress(cprogress + 800);
                }
                ++currow;
            }
            bgw.ReportProgress(5009);
            DataTable dt2 = HelpClasses.GetDataTable(isyfdvconn, "select objid from utstyr order by nivaa");
            bgw.ReportProgress(6009);
            totrows = dt2.Rows.Count;
            currow = 0;
            cprogress = 1;
            foreach (DataRow drpr in dt2.Rows)
            {
                // Category U refreshes only ancestor and UTEOBJ columns; no register is read.
                UpdateOneObject(drpr["objid"].ToString(), "U", null);
                float progress = ((float)currow / (float)totrows) * 100;
                if (progress > cprogress)
                {
                    cprogress = (int)progress + 1;
                    bgw.ReportProgress(cprogress + 900);
                }
                ++currow;
            }
            return "OK";
        }

        /// <summary>
        /// Builds the layout with towns at level 1 and groups at level 2. Each town becomes a
        /// level-1 node under root 50 with its register objid. Each town/group pair without a
        /// level-2 node gets one with a new OBJID_SEQ id. Example: 3 towns and 4 groups give at
        /// most 3 + 12 = 15 inserts.
        /// </summary>
        private void UpdateProLandGroupAsLevel2()
        {
            if (!Level1And2IsUpdated)
            {
                DataTable dtprolandgroup = HelpClasses.GetDataTable("select * from prolandgroup order by prolandgroup_code");
                DataTable dtprotown = HelpClasses.GetDataTable("select * from protown order by protown_code");
                foreach (DataRow drtn in dtprotown.Rows)
                {
                    // Sjekke om det allerede finnes en rad
                    if (HelpClasses.GetDBInt("select count(*) from utstyr where objid = " + drtn["objid"].ToString()) == 0)
                    {
                        HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, navn, nivaa, utstyr_k, kategori) " +
                            "values (" + drtn["objid"].ToString() + ", 50, 'J', '" + EscapeApostrophs(drtn["protown_code"].ToString()) + "', '" + EscapeApostrophs(drtn["name"].ToString()) +
                            "', '" + EscapeApostrophs(drtn["name"].ToString()) + "', 1, 'PROTOWN', 'U')");
                    }
                    foreach (DataRow drgp in dtprolandgroup.Rows)
                    {
                        // A pair exists when a level-2 PROLANDGROUP row carries the town code in
                        // k1 and the group code in k2.
                        if (HelpClasses.GetDBInt("select count(*) from utstyr where k1 = '" + EscapeApostrophs(drtn["protown_code"].ToString()) + "' and k2 = '" + EscapeApostrophs(drgp["prolandgroup_code"].ToString()) + "' and utstyr_k = 'PROLANDGROUP' and nivaa = 2") == 0)
                        {
                            int NewObjId = HelpClasses.NextSequenceId("OBJID_SEQ");
                            HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, navn, nivaa, utstyr_k, kategori) " +
                            "values (" + NewObjId.ToString() + ", " + drtn["objid"].ToString() + ", 'J', '" + EscapeApostrophs(drtn["protown_code"].ToString()) + "', '" + EscapeApostrophs(drtn["name"].ToString()) +
                            "', '" + EscapeApostrophs(drgp["prolandgroup_code"].ToString()) + "', '" + EscapeApostrophs(drgp["group_name_" + cStartData.LangSuffix].ToString()) + "', '" +
                            EscapeApostrophs(drgp["group_name_" + cStartData.LangSuffix].ToString()) + "', 2, 'PROLANDGROUP', 'U')");
                        }
                    }
                }
                Level1And2IsUpdated = true;
            }
        }
        /// <summary>
        /// Builds the reverse layout: groups become level-1 nodes under 50, and each group/town
        /// pair gets a level-2 PROTOWN node with the group code in k1 and the town code in k2.
        /// </summary>
        private void UpdateProTownAsLevel2()
        {
            if (!Level1And2IsUpdated)
            {
                DataTable dtprolandgroup = HelpClasses.GetDataTable("select * from prolandgroup order by prolandgroup_code");
                DataTable dtprotown = HelpClasses.GetDataTable("select * from protown order by protown_code");

                foreach (DataRow drgp in dtprolandgroup.Rows)
                {
                    // Sjekke om det allerede finnes en rad
                    if (HelpClasses.GetDBInt("select count(*) from utstyr where objid = " + drgp["objid"].ToString()) == 0)
                    {
                        HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, navn, nivaa, utstyr_k, kategori) " +
                            "values (" + drgp["objid"].ToString() + ", 50, 'J', '" + EscapeApostrophs(drgp["prolandgroup_code"].ToString()) + "', '" + EscapeApostrophs(drgp["group_name_" + cStartData.LangSuffix].ToString()) +
                            "', '" + EscapeApostrophs(drgp["group_name_" + cStartData.LangSuffix].ToString()) + "', 1, 'PROLANDGROUP', 'U')");
                    }
                    foreach (DataRow drtn in dtprotown.Rows)
                    {
                        if (HelpClasses.GetDBInt("select count(*) from utstyr where k1 = '" + EscapeApostrophs(drgp["prolandgroup_code"].ToString()) + "' and k2 = '" + EscapeApostrophs(drtn["protown_code"].ToString()) + "' and utstyr_k = 'PROTOWN' and nivaa = 2") == 0)
                        {
                            int NewObjId = HelpClasses.NextSequenceId("OBJID_SEQ");
                            HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, navn, nivaa, utstyr_k, kategori) " +
                            "values (" + NewObjId.ToString() + ", " + drgp["objid"].ToString() + ", 'J', '" + EscapeApostrophs(drgp["prolandgroup_code"].ToString()) + "', '" + EscapeApostrophs(drgp["group_name_" + cStartData.LangSuffix].ToString()) +
                            "', '" + EscapeApostrophs(drtn["protown_code"].ToString()) + "', '" +
                            EscapeApostrophs(drtn["name"].ToString()) + "', '" + EscapeApostrophs(drtn["name"].ToString()) + "', 2, 'PROTOWN', 'U')");
                        }
                    }
                }
                Level1And2IsUpdated = true;
            }
        }

        /// <summary>
        /// Replays a list built by AddChangedDVObjects through UpdateOneObject. For level-2 groups
        /// or towns, an insert builds the missing level-1/level-2 combinations, and any other
        /// change rebuilds every level-2 node of that type from the changed register id. All other
        /// entries, UpdateEquipmentName included, are handled as one object each.
        /// </summary>
        public void UpdateChangedObjects_OLD(object in_changed_dv_objects)
        {
            foreach (changed_dv_object cds in (List<changed_dv_object>)in_changed_dv_objects)
            {
                if (cds.ObjType == "PROLANDGROUP" && proLandGroupLevel == 2)
                {
                    if (cds.DmlType == "I")
                    {
                        UpdateProLandGroupAsLevel2();
                    }
                    else
                    {
                        DataTable dt = HelpClasses.GetDataTable("select objid from utstyr where utstyr_k = 'PROLANDGROUP' and nivaa = 2");
                        foreach (DataRow dr in dt.Rows)
                        {
                            UpdateOneObject(dr[0].ToString(), cds.Objid, cds.ObjType, cds.DmlType);
                        }
                    }
                }
                else if (cds.ObjType == "PROTOWN" && proTownLevel == 2)
                {
                    if (cds.DmlType == "I")
                    {
                        UpdateProTownAsLevel2();
                    }
                    else
                    {
                        DataTable dt = HelpClasses.GetDataTable("select objid from utstyr where utstyr_k = 'PROTOWN' and nivaa = 2");
                        foreach (DataRow dr in dt.Rows)
                        {
                            UpdateOneObject(dr[0].ToString(), cds.Objid, cds.ObjType, cds.DmlType);
                        }
                    }
                }
                else
                {
                    UpdateOneObject(cds.Objid, cds.ObjType, cds.DmlType);
                }
            }
        }

        /// <summary>
        /// Replays the list from AddChangedDVObjects through EquipmentSyncForPark. Each register
        /// row is read again by id and passed on with its codes and names; the last argument is
        /// true for anything but an insert. Only PROLANDGROUP, PROTOWN and PROLAND entries are
        /// acted on, and the list must not be null.
        /// </summary>
        public void UpdateChangedObjects(object in_changed_dv_objects)
        {
            EquipmentSyncForPark esfp = new EquipmentSyncForPark();
            foreach (changed_dv_object cds in (List<changed_dv_object>)in_changed_dv_objects)
            {
                if (cds.ObjType == "PROLANDGROUP")
                {
                    DataTable dtprolandgroup = HelpClasses.GetDataTable("select prolandgroup_code, group_name_" + cStartData.LangSuffix +
                        ", objid from prolandgroup where objid = " + cds.Objid);
                    foreach (DataRow drgrp in dtprolandgroup.Rows)
                    {
                        esfp.SyncProLandGroup(drgrp["prolandgroup_code"].ToString(), drgrp["group_name_" + cStartData.LangSuffix].ToString(), drgrp["objid"].ToString(), (cds.DmlType != "I"));
                    }
                }
                else if (cds.ObjType == "PROTOWN")
                {
                    DataTable dtprotown = HelpClasses.GetDataTable("select protown_code, name, objid from protown where objid = " + cds.Objid);
                    foreach (DataRow drgrp in dtprotown.Rows)
                    {
                        esfp.SyncProTown(drgrp["protown_code"].ToString(), drgrp["name"].ToString(), drgrp["objid"].ToString(), (cds.DmlType != "I"));
                    }
                }
                else if (cds.ObjType == "PROLAND")
                {
                    DataTable dtproland = HelpClasses.GetDataTable("select proland_code, prolandgroup_code, protown_code, " +
                        "description, objectid from proland where objectid = " + cds.Objid);
                    foreach (DataRow drpl in dtproland.Rows)
                    {
                        esfp.SyncProLand(drpl["proland_code"].ToString(), drpl["prolandgroup_code"].ToString(),
                            drpl["protown_code"].ToString(), drpl["description"].ToString(), drpl["objectid"].ToString(), (cds.DmlType != "I"));
                    }
                }
            }
        }
        /// <summary>
        /// One pending change: the register or tree id, the upper-case type name, and I, U, D or
        /// UpdateEquipmentName.
        /// </summary>
        private class changed_dv_object
        {
            public string Objid { get; set; }
            public string ObjType { get; set; }
            public string DmlType { get; set; }
        }
        /// <summary>
        /// Records rows of in_tablename in ds whose RowState matches dml (Added for I, Modified for
        /// U, Deleted for D). They go into a list held in obj_changed_dv_objects, which is created
        /// on the first call and handed back by ref so later calls append to it. Alias names map to
        /// register names first; for example, uteanl becomes PROLAND. The DataSet is still looked
        /// up by the caller's own table name.
        /// </summary>
        public static void AddChangedDVObjects(ref object obj_changed_dv_objects,string in_tablename,
            DataSet ds, string dml) 
        {
            string tablename = in_tablename;
            if ((tablename.ToLower() == "uteanl"))
            {
                tablename = "proland";
            }
            else if ((tablename.ToLower() == "uteanlgrpkode"))
            {
                tablename = "prolandgroup";
            }
            else if ((tablename.ToLower() == "bydelerkode"))
            {
                tablename = "protown";
            }
            if (((ds.Tables.Contains(in_tablename)) && (tablename.ToLower().StartsWith("pro"))))
            {
                // Only this fixed set of pro names is recorded; other names starting with pro are
                // ignored.
                if (((tablename.ToLower() == "progroup") || (tablename.ToLower() == "pro") || (tablename.ToLower() == "probld") || (tablename.ToLower() == "probldfloor") || (tablename.ToLower() == "probldflat") || (tablename.ToLower() == "probldzone") || (tablename.ToLower() == "probldrom") || (tablename.ToLower() == "proground") || (tablename.ToLower() == "proland") || (tablename.ToLower() == "prolandgroup") || (tablename.ToLower() == "protown")))
                {
                    List<changed_dv_object> list_changed_dv_objects = null;
                    if (obj_changed_dv_objects != null)
                    {
                        list_changed_dv_objects = ((List<changed_dv_object>)(obj_changed_dv_objects));
                    }
                    else
                    {
                        list_changed_dv_objects = new List<changed_dv_object>();
                        obj_changed_dv_objects = list_changed_dv_objects;
                    }
                    foreach (DataRow dr in ds.Tables[in_tablename].Rows)
                    {
                        if (((dr.RowState == DataRowState.Added) 
                                    && (dml == "I")))
                        {
                            changed_dv_object cdo = new changed_dv_object();
                            cdo.DmlType = "I";
                            cdo.ObjType = tablename.ToUpper();
                            // proland is keyed on objectid, every other table on objid.
                            cdo.Objid = dr[((tablename.ToUpper() == "PROLAND") ? "objectid" : "objid")].ToString();
                            list_changed_dv_objects.Add(cdo);
                        }
                        else if (((dr.RowState == DataRowState.Modified) 
                                    && (dml == "U")))
                        {
                            changed_dv_object cdo = new changed_dv_object();
                            cdo.DmlType = "U";
                            cdo.ObjType = tablename.ToUpper();
                            cdo.Objid = dr[((tablename.ToUpper() == "PROLAND") ? "objectid" : "objid")].ToString();
                            list_changed_dv_objects.Add(cdo);
                        }
                        else if (((dr.RowState == DataRowState.Deleted) 
                                    && (dml == "D")))
                        {
                            changed_dv_object cdo = new changed_dv_object();
                            cdo.DmlType = "D";
                            cdo.ObjType = tablename.ToUpper();
                            // A deleted row has no current version, so its id is read from the
                            // original one.
                            cdo.Objid = dr[((tablename.ToUpper() == "PROLAND") ? "objectid" : "objid"), DataRowVersion.Original].ToString();
                            list_changed_dv_objects.Add(cdo);
                        }
                    }
                }
            }
            else if (ds.Tables.Contains(in_tablename) && (tablename.ToLower() == "uteobj"))
            {
                // Tree objects are recorded on insert, and on update only when the name or the
                // group code or type changed; deletions are not recorded.
                List<changed_dv_object> list_changed_dv_objects = null;
                if (obj_changed_dv_objects != null)
                {
                    list_changed_dv_objects = ((List<changed_dv_object>)(obj_changed_dv_objects));
                }
                else
                {
                    list_changed_dv_objects = new List<changed_dv_object>();
                    obj_changed_dv_objects = list_changed_dv_objects;
                }
                foreach (DataRow dr in ds.Tables[in_tablename].Rows)
                {                    
                    if (dr.RowState == DataRowState.Modified && dml == "U")
                    {
                        if (DVObjectHasUpdatedNameOrCategoryCode(dr))
                        {
                            changed_dv_object cdo = new changed_dv_object();
                            cdo.DmlType = "UpdateEquipmentName";
                            cdo.ObjType = tablename.ToUpper();
                            cdo.Objid = dr["objid"].ToString();
                            list_changed_dv_objects.Add(cdo);
                        }
                    }
                    else if (((dr.RowState == DataRowState.Added)
                            && (dml == "I")))
                    {
                        changed_dv_object cdo = new changed_dv_object();
                        cdo.DmlType = "I";
                        cdo.ObjType = tablename.ToUpper();
                        cdo.Objid = dr["objid"].ToString();
                        list_changed_dv_objects.Add(cdo);
                    }
                }
            }
        }

        /// <summary>
        /// Compares stored and current values of navn, objgrp_code and objgrp_type. It is called
        /// only for Modified rows, which carry both versions.
        /// </summary>
        private static bool DVObjectHasUpdatedNameOrCategoryCode(DataRow dr)
        {
            return dr["navn", DataRowVersion.Original].ToString() != dr["navn"].ToString() ||
                   dr["objgrp_code", DataRowVersion.Original].ToString() != dr["objgrp_code"].ToString() ||
                   dr["objgrp_type", DataRowVersion.Original].ToString() != dr["objgrp_type"].ToString();
        }
    }
}
