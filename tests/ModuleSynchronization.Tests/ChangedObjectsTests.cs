/*
 * Checks EquipmentSyncController.AddChangedDVObjects on in-memory DataSets. Each test builds
 * tables and calls AcceptChanges so the rows count as unchanged, then edits, adds or deletes rows.
 * It passes the set with a table name and an operation code of I, U or D. The collected list comes
 * back through a ref object that starts null, is created on the first entry and is appended to on
 * later calls. Its entries are read by reflection.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using ModuleSynchronization.Controller;
using Xunit;

namespace ModuleSynchronization.Tests
{
    /// <summary>
    /// AddChangedDVObjects picks, from an edited dataset, the rows whose change the park tree must
    /// follow. It needs no database.
    /// </summary>
    public class ChangedObjectsTests
    {
        /// <summary>
        /// Adds a table with untyped columns to the set, so a later AcceptChanges on the set covers
        /// it too.
        /// </summary>
        private static DataTable Table(DataSet ds, string name, params string[] columns)
        {
            DataTable dt = ds.Tables.Add(name);
            foreach (string c in columns)
            {
                dt.Columns.Add(c);
            }
            return dt;
        }

        // Each collected entry as "OBJTYPE DML objid code".
        private static List<string> Entries(object changed)
        {
            List<string> result = new List<string>();
            foreach (object o in (IEnumerable)changed)
            {
                System.Type t = o.GetType();
                result.Add(string.Join(" ", t.GetProperty("ObjType").GetValue(o), t.GetProperty("DmlType").GetValue(o),
                    t.GetProperty("Objid").GetValue(o), t.GetProperty("Code").GetValue(o)));
            }
            return result;
        }

        [Fact]
        public void EquipmentRowCountsOnlyWhenAKeyColumnChanged()
        {
            DataSet ds = new DataSet();
            DataTable dt = Table(ds, "uteobj", "objid", "parent_objid", "navn", "objgrp_code", "objgrp_type", "merknad");
            dt.Rows.Add("101", "7", "Benk", "B", "1", "");
            dt.Rows.Add("102", "7", "Lykt", "L", "1", "");
            // From here on, only the edits below count as changes.
            ds.AcceptChanges();
            dt.Rows[0]["navn"] = "Benk nord";
            // The merknad change on row 102 is expected to add no entry, while the navn change on
            // row 101 is expected to add one.
            dt.Rows[1]["merknad"] = "malt";

            object changed = null;
            EquipmentSyncController.AddChangedDVObjects(ref changed, "uteobj", ds, "U");
            EquipmentSyncController.AddChangedDVObjects(ref changed, "uteobj", ds, "I");

            Assert.Equal(new[] { "UTEOBJ UpdateEquipmentName 101 " }, Entries(changed));
        }

        [Fact]
        public void RegisterRowsAreCollectedPerOperationUnderTheRegisterName()
        {
            DataSet ds = new DataSet();
            // Rows of uteanl are expected under the name PROLAND, with objectid as the id and
            // proland_code as the code.
            DataTable dt = Table(ds, "uteanl", "objectid", "proland_code", "description");
            dt.Rows.Add("201", "P1", "Parken");
            dt.Rows.Add("202", "P2", "Lekeplassen");
            ds.AcceptChanges();
            // Deleting after AcceptChanges marks row 202 as Deleted instead of removing it, and
            // the new 203 row counts as Added.
            dt.Rows[1].Delete();
            dt.Rows.Add("203", "P3", "Torget");

            object changed = null;
            EquipmentSyncController.AddChangedDVObjects(ref changed, "uteanl", ds, "I");
            object first = changed;
            EquipmentSyncController.AddChangedDVObjects(ref changed, "uteanl", ds, "D");

            // The second call appends to the list the first one made; a deleted row is read
            // through its original values.
            Assert.Same(first, changed);
            Assert.Equal(new[] { "PROLAND I 203 P3", "PROLAND D 202 P2" }, Entries(changed));
        }

        [Fact]
        public void TableNotInTheDataSetAddsNothing()
        {
            DataSet ds = new DataSet();
            // The set holds only protown, so asking for bydelerkode finds no table and leaves the
            // ref null.
            Table(ds, "protown", "objid", "protown_code").Rows.Add("301", "B1");

            object changed = null;
            EquipmentSyncController.AddChangedDVObjects(ref changed, "bydelerkode", ds, "I");

            Assert.Null(changed);
        }
    }
}
