/*
 * Mirrors the protown, prolandgroup and proland registers into the utstyr tree table. Each utstyr
 * row carries a level in nivaa, a key and a name per level in k1..k4 and k1_n..k4_n, and a
 * parent_objid link. The constructor loads all three registers into lists. The cStartData level
 * settings decide whether protown or prolandgroup forms level 1, with the other kind copied as
 * level 2 under each level-1 node and proland placed at level 2 or 3. UpdateAllObjects rebuilds
 * everything in order: level-1 parents, their level-2 copies, prolands, then the equipment rows
 * under each proland. AddChangedDVObjects gathers changed DataSet rows into a list that
 * UpdateChangedObjects replays through the same Sync methods, which share level-2 nodes through
 * the parentObject.Childs caches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using NordeNia;
using System.Windows.Forms;


namespace ModuleSynchronization.Model
{
    /// <summary>
    /// One instance holds a snapshot of the registers taken at construction, and the Sync methods
    /// and UpdateChangedObjects look objects up in that snapshot, so create the instance after the
    /// source rows are saved.
    /// </summary>
    public class EquipmentSyncForPark
    {
        /// <summary>
        /// One collected change: Objid and Code of the source row, ObjType as the upper-cased
        /// register name or UTEOBJ, and DmlType I, U, D or UpdateEquipmentName, all set by
        /// AddChangedDVObjects.
        /// </summary>
        class changed_dv_object
        {
            public string Objid { get; set; }
            public string Code { get; set; }
            public string ObjType { get; set; }
            public string DmlType { get; set; }
        }
        /// <summary>
        /// A protown or prolandgroup entry whose Objid is the source row id, which the level-1
        /// utstyr row reuses as its own objid; when held in another entry's Childs, Objid is
        /// instead the objid of that level-2 utstyr row.
        /// </summary>
        class parentObject
        {
            public string Objid { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            private List<parentObject> _Childs;
            /// <summary>
            /// Created on first read, so callers can test and add without a null check; it caches
            /// the level-2 nodes beneath this level-1 node.
            /// </summary>
            public List<parentObject> Childs
            {
                get
                {
                    if (_Childs == null)
                    {
                        _Childs = new List<parentObject>();
                    }
                    return _Childs;
                }
                set { _Childs = value; }
            }
        }
        /// <summary>
        /// A proland entry; its two parent codes fall back to the codes of the extra entries the
        /// constructor appends, so a proland with no protown or prolandgroup still finds a parent.
        /// </summary>
        class prolandObject
        {
            public string Objid { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            private string _ProTownCode;
            /// <summary>
            /// An empty or null value is replaced on read, so this never returns empty; a row with
            /// a blank protown_code resolves to ANDREBYDELER.
            /// </summary>
            public string ProTownCode 
            {
                get 
                {
                    if (string.IsNullOrEmpty(_ProTownCode))
                    {
                        _ProTownCode = "ANDREBYDELER";
                    }
                    return _ProTownCode;
                }
                set { _ProTownCode = value; }
            }
            private string _ProlandGroupCode;
            /// <summary>
            /// Same rule as ProTownCode: a blank prolandgroup_code reads as ANDREANLEGG.
            /// </summary>
            public string ProlandGroupCode 
            {
                get 
                {
                    if (string.IsNullOrEmpty(_ProlandGroupCode))
                    {
                        _ProlandGroupCode = "ANDREANLEGG";
                    }
                    return _ProlandGroupCode; 
                }
                set { _ProlandGroupCode = value; }
            }
        }
        /// <summary>
        /// Snapshot lists filled once by the constructor; the Childs caches of their entries grow
        /// as the Sync methods run.
        /// </summary>
        List<parentObject> ProtownsList;
        List<parentObject> ProlangroupsList;
        List<prolandObject> ProlandsList;
        /// <summary>
        /// Loads each register ordered by code and converts every column to string; DBNull becomes
        /// an empty string through ToString, which the prolandObject getters then turn into the
        /// fallback codes.
        /// </summary>
        public EquipmentSyncForPark()
        {
            ProtownsList = new List<parentObject>();
            ProlangroupsList = new List<parentObject>();
            ProlandsList = new List<prolandObject>();
            DataTable ptowns = HelpClasses.GetDataTable("select protown_code, name, objid from protown order by protown_code");
            // The group name column is chosen by cStartData.LangSuffix, and the same column name
            // is read back below, so both places must build it the same way.
            DataTable plangroups = HelpClasses.GetDataTable("select prolandgroup_code, group_name_" + cStartData.LangSuffix + ", objid from prolandgroup order by prolandgroup_code");
            // proland keeps its id in objectid rather than objid; AddChangedDVObjects reads the
            // same column for PROLAND rows.
            DataTable prolands = HelpClasses.GetDataTable("select prolandgroup_code, protown_code, proland_code, description, objectid from proland order by proland_code");
            foreach (DataRow dr in ptowns.Rows)
            {
                ProtownsList.Add(new parentObject { Code = dr["protown_code"].ToString(), Name = dr["name"].ToString(), Objid = dr["objid"].ToString() });
            }
            foreach (DataRow dr in plangroups.Rows)
            {
                ProlangroupsList.Add(new parentObject { Code = dr["prolandgroup_code"].ToString(), Name = dr["group_name_" + cStartData.LangSuffix].ToString(), Objid = dr["objid"].ToString() });
            }
            foreach (DataRow dr in prolands.Rows)
            {
                ProlandsList.Add(new prolandObject
                {
                    Code = dr["proland_code"].ToString(),
                    Name = dr["description"].ToString(),
                    Objid = dr["objectid"].ToString(),
                    ProlandGroupCode = dr["prolandgroup_code"].ToString(),
                    ProTownCode = dr["protown_code"].ToString()
                });
            }
            // The fallback parents are appended after the loaded rows, so a real row with the same
            // code would be found first by FindElement.
            ProtownsList.Add(new parentObject { Code = "ANDREBYDELER", Name = "Andre bydeler", Objid = "43" });
            ProlangroupsList.Add(new parentObject { Code = "ANDREANLEGG", Name = "Andre anlegg", Objid = "42" });
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, for example O'Neil
        /// becomes O''Neil; null passes through and then concatenates as an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Returns the first entry in list order whose Code matches exactly and case-sensitively,
        /// or null when none does.
        /// </summary>
        private parentObject FindElement(List<parentObject> listofObjects, string code)
        {
            List<parentObject> temp = listofObjects.Where(p => p.Code == code).ToList();
            if (temp.Count > 0) 
            {
                return temp.First();
            }
            return null;
        }
        /// <summary>
        /// Looks up the utstyr row of a given type at a given level. k2 is compared only when nivaa
        /// &gt; 1 and k3 only when nivaa &gt; 2, so callers pass empty strings for unused keys.
        /// Callers treat 0 as not found and any other result as the objid of the existing row.
        /// Example: (G1, T1, "", PROTOWN, 2) matches on k1 = 'G1', k2 = 'T1', utstyr_k and nivaa
        /// only.
        /// </summary>
        private static int AlreadyExists(string k1, string k2, string k3, string utstyr_k, int nivaa)
        {
            return HelpClasses.GetDBInt("select objid from utstyr where k1 = '" + SqlText(k1) + "' " + (nivaa > 1 ? " and k2 = '" + SqlText(k2) + "' " : "") + (nivaa > 2 ? " and k3 = '" + SqlText(k3) + "' " : "") + " and utstyr_k = '" + SqlText(utstyr_k) + "' and nivaa = " + nivaa.ToString());
        }
        /// <summary>
        /// Places one prolandgroup in utstyr by cStartData.ProLandGroupLevel. At level 1 it owns a
        /// row with its own objid and gets one PROTOWN copy per protown. At level 2, one copy is
        /// kept under each level-1 protown and recorded in that protown's Childs.
        /// </summary>
        public void SyncProLandGroup(string code, string name, string objid, bool changed)
        {
            // At level 1 the row with the group's own objid is forced to level 1 and its key and
            // name rewritten; at level 2 every copy, one per parent, gets the new name.
            if (cStartData.ProLandGroupLevel == 1)
            {
                HelpClasses.RunUpdateCommand("update utstyr set nivaa = 1, k1 = '" + SqlText(code) + "',  k1_n = '" + SqlText(name) + "',  navn = '" + SqlText(name) + "' where objid = " + objid);
            }
            else if (cStartData.ProLandGroupLevel == 2)
            {
                HelpClasses.RunUpdateCommand("update utstyr set k2_n = '" + SqlText(name) + "', navn = '" + SqlText(name) + "' where k2 = '" + SqlText(code) + "' and nivaa = 2");
            }
            // Propagates the name to every row keyed by this code at this level, including
            // prolands and equipment below, without touching their own navn. Example: at level 2,
            // renaming G1 sets k2_n on all rows where k2 = 'G1'.
            HelpClasses.RunUpdateCommand("update utstyr set k" + cStartData.ProLandGroupLevel + "_n = '" + SqlText(name) + "' where k" + cStartData.ProLandGroupLevel + " = '" + SqlText(code) + "'");
            // Child copies are added only together with a newly inserted level-1 row; an existing
            // level-1 row gets no children from this branch.
            if (cStartData.ProLandGroupLevel == 1)
            {
                if (AlreadyExists(code, "", "", "PROLANDGROUP", 1) == 0)
                {
                    // The level-1 row reuses the source objid and hangs under parent_objid 50;
                    // kopi 'J' and kategori 'U' are written on every row this class inserts.
                    HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, navn, nivaa, utstyr_k, kategori) values (" + objid + ", 50, 'J', '" + SqlText(code) + "', '" + SqlText(name) + "', '" + SqlText(name) + "', 1, 'PROLANDGROUP', 'U')");
                    foreach (parentObject obj in ProtownsList)
                    {
                        if (AlreadyExists(code, obj.Code, "", "PROTOWN", 2) == 0)
                        {
                            // Level-2 copies get fresh ids from OBJID_SEQ because one source
                            // object appears under many parents.
                            int newObjid = HelpClasses.NextSequenceId("OBJID_SEQ");
                            HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, navn, nivaa, utstyr_k, kategori) values (" + newObjid.ToString() + ", " + objid + ", 'J', '" + SqlText(code) + "', '" + SqlText(name) + "', '" + SqlText(obj.Code) + "', '" + SqlText(obj.Name) + "', '" + SqlText(obj.Name) + "', 2, 'PROTOWN', 'U')");
                        }
                    }
                }
            }
            else if (cStartData.ProLandGroupLevel == 2 && cStartData.ProTownLevel == 1)
            {
                // Visits every level-1 protown, reusing this group's existing level-2 copy or
                // inserting one under the protown's row, and records it in the protown's Childs
                // for SyncProLand.
                foreach (parentObject obj in ProtownsList)
                {
                    // next_objid ends up holding the objid of the copy under this protown, whether
                    // found or just inserted, and that id is what a level-3 proland uses as its
                    // parent.
                    int next_objid = AlreadyExists(obj.Code, code, "", "PROLANDGROUP", 2);
                    if (next_objid == 0)
                    {
                        int newObjid = HelpClasses.NextSequenceId("OBJID_SEQ");
                        HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, navn, nivaa, utstyr_k, kategori) values (" + newObjid.ToString() + ", " + obj.Objid + ", 'J', '" + SqlText(obj.Code) + "', '" + SqlText(obj.Name) + "', '" + SqlText(code) + "', '" + SqlText(name) + "', '" + SqlText(name) + "', 2, 'PROLANDGROUP', 'U')");
                        next_objid = newObjid;
                    }
                    // The cache is checked by code, so a repeated call for the same group adds
                    // nothing, and an entry already cached keeps its earlier name and objid.
                    if (!obj.Childs.Any(c => c.Code == code))
                    {
                        obj.Childs.Add(new parentObject { Code = code, Name = name, Objid = next_objid.ToString() });
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors SyncProLandGroup with the roles swapped: protown is placed at
        /// cStartData.ProTownLevel, and at level 1 each new protown row gets one PROLANDGROUP copy
        /// per prolandgroup.
        /// </summary>
        public void SyncProTown(string code, string name, string objid, bool changed)
        {
            if (cStartData.ProTownLevel == 1)
            {
                HelpClasses.RunUpdateCommand("update utstyr set nivaa = 1, k1 = '" + SqlText(code) + "',  k1_n = '" + SqlText(name) + "',  navn = '" + SqlText(name) + "' where objid = " + objid);
            }
            else if (cStartData.ProTownLevel == 2)
            {
                HelpClasses.RunUpdateCommand("update utstyr set k2_n = '" + SqlText(name) + "', navn = '" + SqlText(name) + "' where k2 = '" + SqlText(code) + "' and nivaa = 2");
            }
            // Pushes the name to every row keyed by this code at the protown level, so prolands
            // and equipment rows below carry the new protown name.
            HelpClasses.RunUpdateCommand("update utstyr set k" + cStartData.ProTownLevel + "_n = '" + SqlText(name) + "' where k" + cStartData.ProTownLevel + " = '" + SqlText(code) + "'");
            if (cStartData.ProTownLevel == 1)
            {
                if (AlreadyExists(code, "", "", "PROTOWN", 1) == 0)
                {
                    // A new level-1 protown takes its own objid and parent 50, and only then gets
                    // a fresh PROLANDGROUP copy for each entry in ProlangroupsList.
                    HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, navn, nivaa, utstyr_k, kategori) values (" + objid + ", 50, 'J', '" + SqlText(code) + "', '" + SqlText(name) + "', '" + SqlText(name) + "', 1, 'PROTOWN', 'U')");
                    foreach (parentObject obj in ProlangroupsList)
                    {
                        if (AlreadyExists(code, obj.Code, "", "PROLANDGROUP", 2) == 0)
                        {
                            int newObjid = HelpClasses.NextSequenceId("OBJID_SEQ");
                            HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, navn, nivaa, utstyr_k, kategori) values (" + newObjid.ToString() + ", " + objid + ", 'J', '" + SqlText(code) + "', '" + SqlText(name) + "', '" + SqlText(obj.Code) + "', '" + SqlText(obj.Name) + "', '" + SqlText(obj.Name) + "', 2, 'PROLANDGROUP', 'U')");
                        }
                    }
                }
            }
            else if (cStartData.ProTownLevel == 2 && cStartData.ProLandGroupLevel == 1)
            {
                // With prolandgroup at level 1, each group gets its own level-2 copy of this
                // protown, which is recorded in the group's Childs.
                foreach (parentObject obj in ProlangroupsList)
                {
                    int next_objid = AlreadyExists(obj.Code, code, "", "PROTOWN", 2);
                    if (next_objid == 0) 
                    {
                        int newObjid = HelpClasses.NextSequenceId("OBJID_SEQ");
                        HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, navn, nivaa, utstyr_k, kategori) values (" + newObjid.ToString() + ", " + obj.Objid + ", 'J', '" + SqlText(obj.Code) + "', '" + SqlText(obj.Name) + "', '" + SqlText(code) + "', '" + SqlText(name) + "', '" + SqlText(name) + "', 2, 'PROTOWN', 'U')");
                        next_objid = newObjid;
                    }
                    if (!obj.Childs.Any(c => c.Code == code))
                    {
                        obj.Childs.Add(new parentObject { Code = code, Name = name, Objid = next_objid.ToString() });
                    }
                }
            }
        }
        /// <summary>
        /// Moves or creates one proland row under its parent, keyed by the proland's own objid. At
        /// ProLandLevel 2 the parent is whichever of protown or prolandgroup sits at level 1. At
        /// level 3 the parent is the level-2 copy of the other kind under that level-1 node, taken
        /// from the Childs caches. Nothing is written when the parent cannot be found.
        /// </summary>
        public void SyncProLand(string code, string name, string in_prolandgroup, string in_protown, string objid, bool changed)
        {
            // Empty codes fall back to the parents appended by the constructor. Arguments must not
            // be null; the callers pass prolandObject properties, which never return empty or
            // null.
            string protown = in_protown.Length > 0 ? in_protown : "ANDREBYDELER";
            string prolandgroup = in_prolandgroup.Length > 0 ? in_prolandgroup : "ANDREANLEGG";
            // Work is done only when changed is true, which every caller in this class passes.
            if (changed)
            {
                parentObject protownobj;
                parentObject prolandgroupobj;
                if (cStartData.ProLandLevel == 2)
                {
                    // ProTownLevel 1 is tested first, so when both settings are 1 the proland goes
                    // under its protown.
                    if (cStartData.ProTownLevel == 1)
                    {
                        protownobj = FindElement(ProtownsList, protown);
                        if (protownobj != null)
                        {
                            // The update moves an existing row with this objid under its parent;
                            // the insert below creates the row only when no level-2 PROLAND row
                            // with these keys exists.
                            HelpClasses.RunUpdateCommand("update utstyr set nivaa = 2, parent_objid = " + protownobj.Objid + ", k1 = '" + SqlText(protown) + "', k1_n = '" + SqlText(protownobj.Name) + "', k2 = '" + SqlText(code) + "', k2_n = '" + SqlText(name) + "', navn = '" + SqlText(name) + "' where objid = " + objid);
                            if (AlreadyExists(protown, code, "", "PROLAND", 2) == 0)
                            {
                                HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, navn, nivaa, utstyr_k, kategori) values (" + objid + ", " + protownobj.Objid + ", 'J', '" + SqlText(protown) + "', '" + SqlText(protownobj.Name) + "', '" + SqlText(code) + "', '" + SqlText(name) + "', '" + SqlText(name) + "', 2, 'PROLAND', 'U')");
                            }
                        }
                    }
                    else if (cStartData.ProLandGroupLevel == 1)
                    {
                        prolandgroupobj = FindElement(ProlangroupsList, prolandgroup);
                        if (prolandgroupobj != null)
                        {
                            HelpClasses.RunUpdateCommand("update utstyr set nivaa = 2, parent_objid = " + prolandgroupobj.Objid + ", k1 = '" + SqlText(prolandgroup) + "', k1_n = '" + SqlText(prolandgroupobj.Name) + "', k2 = '" + SqlText(code) + "', k2_n = '" + SqlText(name) + "', navn = '" + SqlText(name) + "' where objid = " + objid);
                            if (AlreadyExists(prolandgroup, code, "", "PROLAND", 2) == 0)
                            {
                                HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, navn, nivaa, utstyr_k, kategori) values (" + objid + ", " + prolandgroupobj.Objid + ", 'J', '" + SqlText(prolandgroup) + "', '" + SqlText(prolandgroupobj.Name) + "', '" + SqlText(code) + "', '" + SqlText(name) + "', '" + SqlText(name) + "', 2, 'PROLAND', 'U')");
                            }
                        }
                    }
                }
                else if (cStartData.ProLandLevel == 3)
                {
                    // At level 3 the proland needs the level-2 copy of its prolandgroup under its
                    // protown, and that copy's objid becomes the proland's parent_objid.
                    if (cStartData.ProTownLevel == 1)
                    {
                        protownobj = FindElement(ProtownsList, protown);
                        if (protownobj != null)
                        {
                            // The children of a district are kept in memory and loaded again from
                            // the tree whenever the wanted group is not among them.
                            if (!protownobj.Childs.Any(p => p.Code == prolandgroup))
                            {
                                // Clearing before the reload keeps entries from doubling, since
                                // InsertProTownChilds appends every matching row it reads.
                                protownobj.Childs.Clear();
                                InsertProTownChilds(protownobj);
                            }
                            // If the protown has no level-2 groups in utstyr, or the wanted group
                            // is still missing after the reload, the proland is skipped.
                            if (protownobj.Childs.Count > 0)
                            {
                                prolandgroupobj = protownobj.Childs.Where(p => p.Code == prolandgroup).FirstOrDefault();
                                if (prolandgroupobj != null)
                                {
                                    // Example: protown T1, group G2 and proland P7 give k1 'T1',
                                    // k2 'G2', k3 'P7', nivaa 3, and as parent the objid of G2's
                                    // copy under T1.
                                    HelpClasses.RunUpdateCommand("update utstyr set nivaa = 3, parent_objid = " + prolandgroupobj.Objid + ", k1 = '" + SqlText(protown) + "', k1_n = '" + SqlText(protownobj.Name) + "', k2 = '" + SqlText(prolandgroup) + "', k2_n = '" + SqlText(prolandgroupobj.Name) + "', k3 = '" + SqlText(code) + "', k3_n = '" + SqlText(name) + "', navn = '" + SqlText(name) + "' where objid = " + objid);
                                    if (AlreadyExists(protown, prolandgroup, code, "PROLAND", 3) == 0)
                                    {
                                        HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, k3, k3_n, navn, nivaa, utstyr_k, kategori) values (" + objid + ", " + prolandgroupobj.Objid + ", 'J', '" + SqlText(protown) + "', '" + SqlText(protownobj.Name) + "', '" + SqlText(prolandgroup) + "', '" + SqlText(prolandgroupobj.Name) + "', '" + SqlText(code) + "', '" + SqlText(name) + "', '" + SqlText(name) + "', 3, 'PROLAND', 'U')");
                                    }
                                }
                            }
                        }
                    }
                    else if (cStartData.ProLandGroupLevel == 1)
                    {
                        // Same path with the roles swapped: the prolandgroup is the level-1 node
                        // and the protown copy under it is the parent.
                        prolandgroupobj = FindElement(ProlangroupsList, prolandgroup);
                        if (prolandgroupobj != null)
                        {
                            if (!prolandgroupobj.Childs.Any(p => p.Code == protown))
                            {
                                prolandgroupobj.Childs.Clear();
                                InsertProlandGroupChilds(prolandgroupobj);
                            }
                            if (prolandgroupobj.Childs.Count > 0)
                            {
                                protownobj = prolandgroupobj.Childs.Where(p => p.Code == protown).FirstOrDefault();
                                if (protownobj != null)
                                {
                                    HelpClasses.RunUpdateCommand("update utstyr set nivaa = 3, parent_objid = " + protownobj.Objid + ", k1 = '" + SqlText(prolandgroup) + "', k1_n = '" + SqlText(prolandgroupobj.Name) + "', k2 = '" + SqlText(protown) + "', k2_n = '" + SqlText(protownobj.Name) + "', k3 = '" + SqlText(code) + "', k3_n = '" + SqlText(name) + "', navn = '" + SqlText(name) + "' where objid = " + objid);
                                    if (AlreadyExists(prolandgroup, protown, code, "PROLAND", 3) == 0)
                                    {
                                        HelpClasses.RunInsertCommand("insert into utstyr (objid, parent_objid, kopi, k1, k1_n, k2, k2_n, k3, k3_n, navn, nivaa, utstyr_k, kategori) values (" + objid + ", " + protownobj.Objid + ", 'J', '" + SqlText(prolandgroup) + "', '" + SqlText(prolandgroupobj.Name) + "', '" + SqlText(protown) + "', '" + SqlText(protownobj.Name) + "', '" + SqlText(code) + "', '" + SqlText(name) + "', '" + SqlText(name) + "', 3, 'PROLAND', 'U')");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Refills a prolandgroup's cache from utstyr with every level-2 PROTOWN row whose
        /// parent_objid is the group's Objid, taking k2 as code and k2_n as name; it appends
        /// without clearing, so the caller clears first.
        /// </summary>
        private static void InsertProlandGroupChilds(parentObject prolangroupobj) 
        {
            foreach (DataRow dr in HelpClasses.GetDataTable("select k2, k2_n, objid from utstyr where nivaa = 2 and utstyr_k = 'PROTOWN' and parent_objid = " + prolangroupobj.Objid).Rows)
            {
                parentObject child = new parentObject();
                child.Code = dr["k2"].ToString();
                child.Name = dr["k2_n"].ToString();
                child.Objid = dr["objid"].ToString();
                prolangroupobj.Childs.Add(child);
            }
        }
        /// <summary>
        /// Counterpart of InsertProlandGroupChilds that loads a protown's level-2 PROLANDGROUP rows
        /// into its Childs.
        /// </summary>
        private static void InsertProTownChilds(parentObject protownobj)
        {
            foreach (DataRow dr in HelpClasses.GetDataTable("select k2, k2_n, objid from utstyr where nivaa = 2 and utstyr_k = 'PROLANDGROUP' and parent_objid = " + protownobj.Objid).Rows)
            {
                parentObject child = new parentObject();
                child.Code = dr["k2"].ToString();
                child.Name = dr["k2_n"].ToString();
                child.Objid = dr["objid"].ToString();
                protownobj.Childs.Add(child);
            }
        }
        /// <summary>
        /// Pushes the keys of proland rows down to the equipment rows directly under them, moving
        /// those rows one level deeper and deriving their last key. With an empty objid, every
        /// proland at cStartData.ProLandLevel is processed; otherwise only the proland that is the
        /// parent of that equipment row.
        /// </summary>
        public string UpdateEquipmentObject(string objid)
        {
            string objidwhere = "";
            if (objid.Length > 0)
            {
                // Matches the proland u1 that has the given object as a child; all children of
                // that proland are then rewritten, not just the given one.
                objidwhere = " and exists (select 1 from utstyr u2 where u2.parent_objid = u1.objid and u2.objid = " + objid + ")";
            }
            DataTable delobjects = HelpClasses.GetDataTable("select u1.k1, u1.k1_n, u1.k2, u1.k2_n, u1.k3, u1.k3_n, u1.objid from utstyr u1 where u1.nivaa = " + cStartData.ProLandLevel + " and u1.utstyr_k = 'PROLAND' " + objidwhere);
            if (cStartData.ProLandLevel == 2)
            {
                foreach (DataRow dr in delobjects.Rows)
                {
                    // Equipment under a level-2 proland moves to level 3. k1 and k2 copy the
                    // proland's keys and names, k3 becomes objgrp_code || '.' || objgrp_type, each
                    // passed through gardetoNvl with '', and k3_n takes the row's own navn.
                    // Example: objgrp_code 'PUMP' and objgrp_type 'A' give k3 'PUMP.A'.
                    HelpClasses.RunUpdateCommand("update utstyr set k1 = '" + SqlText(dr["k1"].ToString()) + "' , k1_n = '" + SqlText(dr["k1_n"].ToString()) + "', k2 = '" + SqlText(dr["k2"].ToString()) + "' , k2_n = '" + SqlText(dr["k2_n"].ToString()) + "', nivaa = 3, k3 = " + gardetoDBC.gardetoNvl("objgrp_code", "''") + " || '.' || " + gardetoDBC.gardetoNvl("objgrp_type", "''") + ", k3_n = navn where parent_objid = " + dr["objid"].ToString());
                }
            }
            else if (cStartData.ProLandLevel == 3)
            {
                foreach (DataRow dr in delobjects.Rows)
                {
                    // Under a level-3 proland the same rule shifts one step further: k1..k3 copy
                    // the proland's keys, nivaa becomes 4, and k4/k4_n take the object group key
                    // and navn.
                    HelpClasses.RunUpdateCommand("update utstyr set k1 = '" + SqlText(dr["k1"].ToString()) + "' , k1_n = '" + SqlText(dr["k1_n"].ToString()) + "', k2 = '" + SqlText(dr["k2"].ToString()) + "' , k2_n = '" + SqlText(dr["k2_n"].ToString()) + "', k3 = '" + SqlText(dr["k3"].ToString()) + "' , k3_n = '" + SqlText(dr["k3_n"].ToString()) + "', nivaa = 4, k4 = " + gardetoDBC.gardetoNvl("objgrp_code", "''") + " || '.' || " + gardetoDBC.gardetoNvl("objgrp_type", "''") + ", k4_n = navn where parent_objid = " + dr["objid"].ToString());
                }
            }
            // Always returns an empty string; callers get no count or status.
            return "";
        }
        
         /// <summary>
        /// legger til i et objekt for deretter å oppdatere parkdata dersom noe er endret der
        /// </summary>
        public static void AddChangedDVObjects(ref object obj_changed_dv_objects, string in_tablename, DataSet ds, string dml)
        {
            // Maps alternative table names to the register names with a case-insensitive match,
            // while the ds.Tables lookups below still use in_tablename as given.
            string tableName = in_tablename;
            string codeColumn = "";
            if (tableName.ToLower() == "uteanl")
                tableName = "proland";
            else if (tableName.ToLower() == "uteanlgrpkode")
                tableName = "prolandgroup";
            else if (tableName.ToLower() == "bydelerkode")
                tableName = "protown";

            // codeColumn stays empty for any other table, but such tables never reach the register
            // branch that reads it.
            if (tableName.ToLower() == "proland")
                codeColumn = "proland_code";
            else if (tableName.ToLower() == "prolandgroup")
                codeColumn = "prolandgroup_code";
            else if (tableName.ToLower() == "protown")
                codeColumn = "protown_code";

            // The StartsWith test only narrows, and the exact name check below decides; uteobj
            // does not start with pro and is handled by the separate branch.
            if (ds.Tables.Contains(in_tablename) && tableName.ToLower().StartsWith("pro"))
            {
                if (tableName.ToLower() == "proland" || tableName.ToLower() == "prolandgroup" || tableName.ToLower() == "protown")
                {
                    // The list travels as object because changed_dv_object is private to this
                    // class; the first call creates it and hands it back through ref, and later
                    // calls append to it.
                    List<changed_dv_object> co = null;
                    if (obj_changed_dv_objects != null)
                    {
                        co = (List<changed_dv_object>)obj_changed_dv_objects;
                    }
                    else
                    {
                        co = new List<changed_dv_object>();
                        obj_changed_dv_objects = co;
                    }

                    // Only rows whose RowState matches dml are taken, so collecting every kind of
                    // change takes one call per dml value: I, U and D.
                    foreach (DataRow dr in ds.Tables[in_tablename].Rows)
                    {
                        if (dr.RowState == DataRowState.Added && dml == "I")
                        {
                            changed_dv_object o = new changed_dv_object();
                            o.DmlType = "I";
                            o.ObjType = tableName.ToUpper();
                            // PROLAND rows carry their id in objectid, the other registers in
                            // objid, matching the constructor's queries.
                            o.Objid = dr[tableName.ToUpper() == "PROLAND" ? "objectid" : "objid"].ToString();
                            o.Code = dr[codeColumn].ToString();
                            co.Add(o);
                        }
                        else if (dr.RowState == DataRowState.Modified && dml == "U")
                        {
                            changed_dv_object o = new changed_dv_object();
                            o.DmlType = "U";
                            o.ObjType = tableName.ToUpper();
                            o.Objid = dr[tableName.ToUpper() == "PROLAND" ? "objectid" : "objid"].ToString();
                            o.Code = dr[codeColumn].ToString();
                            co.Add(o);
                        }
                        else if (dr.RowState == DataRowState.Deleted && dml == "D")
                        {
                            changed_dv_object o = new changed_dv_object();
                            o.DmlType = "D";
                            o.ObjType = tableName.ToUpper();
                            // The current values of a deleted DataRow cannot be read, so the
                            // Original version supplies its id and code.
                            o.Objid = dr[tableName.ToUpper() == "PROLAND" ? "objectid" : "objid", DataRowVersion.Original].ToString();
                            o.Code = dr[codeColumn, DataRowVersion.Original].ToString();
                            co.Add(o);
                        }
                    }
                }
            }
            else if (ds.Tables.Contains(in_tablename) && tableName.ToLower() == "uteobj")
            {
                List<changed_dv_object> co = null;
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
                    if (dr.RowState == DataRowState.Modified && dml == "U")
                    {
                        // An equipment update is recorded only when parent, name or object group
                        // changed, the fields UpdateEquipmentObject derives keys and names from;
                        // ToString makes DBNull compare as an empty string.
                        if (
                            dr["parent_objid", DataRowVersion.Original].ToString() != dr["parent_objid"].ToString() ||
                            dr["navn", DataRowVersion.Original].ToString() != dr["navn"].ToString() ||
                            dr["objgrp_code", DataRowVersion.Original].ToString() != dr["objgrp_code"].ToString() ||
                            dr["objgrp_type", DataRowVersion.Original].ToString() != dr["objgrp_type"].ToString()
                           )
                        {
                            changed_dv_object o = new changed_dv_object();
                            // UpdateChangedObjects treats every UTEOBJ entry the same way
                            // regardless of DmlType, so this value acts only as a label.
                            o.DmlType = "UpdateEquipmentName";
                            o.ObjType = tableName.ToUpper();
                            o.Objid = dr["objid"].ToString();
                            co.Add(o);
                        }
                    }
                    else if (dr.RowState == DataRowState.Added && dml == "I")
                    {
                        // Inserted equipment rows are recorded too, and no Code is set for UTEOBJ
                        // entries.
                        changed_dv_object o = new changed_dv_object();
                            o.DmlType = "I";
                            o.ObjType = tableName.ToUpper();
                            o.Objid = dr["objid"].ToString();
                            co.Add(o);
                    }
                }
            }
        }
        
        /// <summary>
        /// for å oppdatere parkdata på alle objekter med fast hovedstruktur
        /// </summary>
        public string UpdateAllObjects(BackgroundWorker bgw)
        {
            // bgw is optional; the progress values 5000, 5001 and 5002 are reported at the start
            // of the three phases.
            if (bgw != null)
            {
                bgw.ReportProgress(5000);
            }
            // Protown at level 1 is tested first, so it wins when both settings are 1. Rows of the
            // opposite layout are deleted before syncing. The prolandgroup loop then adds level-2
            // copies under protown rows that already existed, since SyncProTown adds children only
            // with a newly inserted row.
            if (cStartData.ProTownLevel == 1)
            {
                HelpClasses.RunDeleteCommand("delete from utstyr where nivaa = 1 and utstyr_k = 'PROLANDGROUP'");
                HelpClasses.RunDeleteCommand("delete from utstyr where nivaa = 2 and utstyr_k = 'PROTOWN'");
                foreach (parentObject obj in ProtownsList)
                {
                    SyncProTown(obj.Code, obj.Name, obj.Objid, true);
                }
                foreach (parentObject obj in ProlangroupsList)
                {
                    SyncProLandGroup(obj.Code, obj.Name, obj.Objid, true);
                }
            }
            else if (cStartData.ProLandGroupLevel == 1)
            {
                // Mirror case with prolandgroup at level 1 and protown copies at level 2.
                HelpClasses.RunDeleteCommand("delete from utstyr where nivaa = 1 and utstyr_k = 'PROTOWN'");
                HelpClasses.RunDeleteCommand("delete from utstyr where nivaa = 2 and utstyr_k = 'PROLANDGROUP'");
                foreach (parentObject obj in ProlangroupsList)
                {
                    SyncProLandGroup(obj.Code, obj.Name, obj.Objid, true);
                }
                foreach (parentObject obj in ProtownsList)
                {
                    SyncProTown(obj.Code, obj.Name, obj.Objid, true);
                }
            }
            if (bgw != null)
            {
                bgw.ReportProgress(5001);
            }
            // Prolands run after both parent loops because their level-3 placement reads the
            // Childs caches those loops fill.
            foreach (prolandObject obj in ProlandsList)
            {
                SyncProLand(obj.Code, obj.Name, obj.ProlandGroupCode, obj.ProTownCode, obj.Objid, true);
            }
            if (bgw != null)
            {
                bgw.ReportProgress(5002);
            }
            // Last, the equipment rows under every proland are re-keyed from their now-updated
            // parents.
            UpdateEquipmentObject("");
            return "OK";
        }
        /// <summary>
        /// for å oppdatere parkdata på alle objekter med fast hovedstruktur som er blitt endret
        /// </summary>
        public void UpdateChangedObjects(object in_changed_dv_objects)
        {
            // Replays entries in list order; in_changed_dv_objects must be the list built by
            // AddChangedDVObjects.
            foreach (changed_dv_object co in (List<changed_dv_object>)in_changed_dv_objects)
            {
                if (co.ObjType == "PROLANDGROUP")
                {
                    if (co.DmlType == "D")
                    {
                        // At level 1 the group's utstyr row shares its objid, so it is deleted
                        // directly; at level 2 every copy under each parent is deleted by code.
                        // Rows beneath are not touched here.
                        if (cStartData.ProLandGroupLevel == 1)
                        {
                            HelpClasses.RunDeleteCommand("delete from utstyr where objid = " + co.Objid);
                        }
                        else if (cStartData.ProLandGroupLevel == 2)
                        {
                            HelpClasses.RunDeleteCommand("delete from utstyr where nivaa = 2 and utstyr_k = 'PROLANDGROUP' and k2 = '" + SqlText(co.Code) + "'");
                        }
                    }
                    else
                    {
                        // Inserted and updated objects are looked up by objid in the constructor's
                        // snapshot, and First throws when the object is absent, for example when
                        // it was saved after this instance was created.
                        parentObject prolandgroup = ProlangroupsList.Where(pg => pg.Objid == co.Objid).First();
                        SyncProLandGroup(prolandgroup.Code, prolandgroup.Name, prolandgroup.Objid, true);
                    }
                }
                else if (co.ObjType == "PROTOWN")
                {
                    if (co.DmlType == "D")
                    {
                        if (cStartData.ProTownLevel == 1)
                        {
                            HelpClasses.RunDeleteCommand("delete from utstyr where objid = " + co.Objid);
                        }
                        else if (cStartData.ProTownLevel == 2)
                        {
                            HelpClasses.RunDeleteCommand("delete from utstyr where nivaa = 2 and utstyr_k = 'PROTOWN' and k2 = '" + SqlText(co.Code) + "'");
                        }
                    }
                    else
                    {
                        parentObject protown = ProtownsList.Where(pg => pg.Objid == co.Objid).First();
                        SyncProTown(protown.Code, protown.Name, protown.Objid, true);
                    }
                }
                else if (co.ObjType == "PROLAND")
                {
                    if (co.DmlType == "D")
                    {
                        // A proland row shares its objid with the source row, whatever level it
                        // sits at.
                        HelpClasses.RunDeleteCommand("delete from utstyr where objid = " + co.Objid);
                    }
                    else
                    {
                        prolandObject proland = ProlandsList.Where(pg => pg.Objid == co.Objid).First();
                        SyncProLand(proland.Code, proland.Name, proland.ProlandGroupCode, proland.ProTownCode, proland.Objid, true);
                    }
                }
                else if (co.ObjType == "UTEOBJ")
                {
                    // Re-keys all equipment under the proland that is this object's parent.
                    UpdateEquipmentObject(co.Objid);
                }
            }
        }
    }
}
