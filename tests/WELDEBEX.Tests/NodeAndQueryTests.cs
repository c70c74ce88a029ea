/*
 * Tests node building, search WHERE clauses and user query text, mostly on in-memory DataRows and
 * ArrayLists. NodeTypeTests makes one-row tables with Row and sets the static current user.
 * SearchWhereTests builds PanQuery criteria with Q, and the expected strings give the exact SQL
 * text the builders return. StoredQueryTests uses the shared install database and, in its
 * constructor, deletes the ALLETEKSTER and MVNDCON definitions, so each of its tests starts
 * without them.
 */
using System;
using System.Collections;
using System.Data;
using JTDBConn;
using WELDEBEX;
using Xunit;

namespace WELDEBEX.Tests
{
    public class NodeTypeTests
    {
        /// <summary>
        /// pairs alternates column name and value, and each column takes its type from its value,
        /// so a null value throws at GetType. The row is added to a new table named by the first
        /// argument, which the node reads as its table name.
        /// </summary>
        private static DataRow Row(string table, params object[] pairs)
        {
            DataTable dt = new DataTable(table);
            for (int i = 0; i < pairs.Length; i += 2)
                dt.Columns.Add((string)pairs[i], pairs[i + 1].GetType());
            DataRow dr = dt.NewRow();
            for (int i = 0; i < pairs.Length; i += 2)
                dr[(string)pairs[i]] = pairs[i + 1];
            dt.Rows.Add(dr);
            return dr;
        }

        /// <summary>
        /// With the root at level 1, the node is expected at level 2. It takes its name from
        /// navn_no rather than navn and its type from the upper-cased table name. Its full name is
        /// the root's and its own joined by " - ".
        /// </summary>
        [Fact]
        public void NodeFromObjectRowTakesCodeNameCategoryAndParentChain()
        {
            cNodeType root = new cNodeType { NodeCode = "5", NodeName = "Anlegg", ObjectCategory = "ADM", NodeLevel = 1 };
            DataRow dr = Row("objekter", "objectid", 12, "kategori", "U", "parent_objectid", 5, "navn", "x", "navn_no", "Pumpe");

            cNodeType node = new cNodeType(null, dr, "objekter", null, root);

            Assert.Equal("12", node.NodeCode);
            Assert.Equal("Pumpe", node.NodeName);
            Assert.Equal("U", node.ObjectCategory);
            Assert.Equal("OBJEKTER", node.NodeType);
            Assert.Equal(2, node.NodeLevel);
            Assert.Same(root, node.RootNode);
            Assert.Equal("Anlegg", node.ParentNames[1]);
            Assert.Equal("Anlegg - Pumpe", node.NodeFullName);
        }

        /// <summary>
        /// The query row belongs to OLA while the current user is KARI. The node still gets its
        /// code and SQL text, but AllowShow is false.
        /// </summary>
        [Fact]
        public void UserQueryOfAnotherUserIsNotShown()
        {
            NordeNia.cStartData.JTUser = "KARI";
            DataRow dr = Row("brukersporringer", "indeks", 801, "brukerid", "OLA", "sql_tekst", "select * from utstyr", "kategori", "DL");

            cNodeType node = new cNodeType(null, dr, "brukersporringer");

            Assert.Equal("USERQUERY", node.NodeType);
            Assert.Equal("801", node.NodeCode);
            Assert.Equal("select * from utstyr", node.SQLText);
            Assert.False(node.AllowShow);
        }

        [Fact]
        public void NodeWithoutRowIsRefused()
        {
            Assert.Throws<ArgumentNullException>(() => new cNodeType(null, null, "objekter"));
        }
    }

    public class SearchWhereTests
    {
        /// <summary>
        /// The table is fixed to utstyr; fieldvalue holds the user's criterion, operators and
        /// wildcards included.
        /// </summary>
        private static cObject.PanQuery Q(string field, string type, string value)
        {
            cObject.PanQuery q = new cObject.PanQuery();
            q.tablename = "utstyr";
            q.fieldname = field;
            q.fieldtype = type;
            q.fieldvalue = value;
            return q;
        }

        /// <summary>
        /// Text is upper-cased with * turned into %, the number keeps its operator ("&gt;=3" gives
        /// "nivaa &gt;= 3"), ":k1 is null" comes out as "k1 is null", and the empty value adds
        /// nothing. The parts are joined with " and ".
        /// </summary>
        [Fact]
        public void AdvancedSearchJoinsTextNumberAndRawCriteria()
        {
            ArrayList al = new ArrayList { Q("navn", "TEKST", "pu*"), Q("nivaa", "NUMMER", ">=3"), Q("k1", "TEKST", ":k1 is null"), Q("merknad", "TEKST", "") };

            string s_where = cObject.BuildAdvancedSearchWhere(al, "U", "EQUIP");

            Assert.Equal("upper(navn) like 'PU%' and nivaa >= 3 and k1 is null", s_where);
        }

        /// <summary>
        /// With the column types given, the type there replaces the criterion's TEKST, so
        /// "&lt;2024-12-31" becomes a to_date comparison in dd.mm.yyyy form. A field missing from
        /// the types is dropped.
        /// </summary>
        [Fact]
        public void AdvancedSearchWithColumnsUsesTheirTypesAndDropsUnknownColumns()
        {
            Hashtable ht = new Hashtable { { "dato", "DATE" } };
            ArrayList al = new ArrayList { Q("dato", "TEKST", "<2024-12-31"), Q("finnes_ikke", "TEKST", "x") };

            Assert.Equal("dato < to_date('31.12.2024','dd.mm.yyyy')", cObject.BuildAdvancedSearchWhere(al, "LEALEASE", "LEALEASE", ht));
        }

        /// <summary>
        /// Values that do not parse as a date or a number add no condition, here leaving the empty
        /// string.
        /// </summary>
        [Fact]
        public void BadDateOrNumberGivesNoCondition()
        {
            ArrayList al = new ArrayList { Q("dato", "DATO", "ikke en dato"), Q("nivaa", "NUMMER", "tre") };

            Assert.Equal("", cObject.BuildAdvancedSearchWhere(al, "U", "EQUIP"));
        }

        /// <summary>
        /// The search text fills each p_searchparam_p field, with a single quote doubled and text
        /// matched upper-cased between % signs. The number field is used only when the text is
        /// numeric, so "O'Neil" skips nivaa while "7" adds "nivaa = 7". The optional alias prefixes
        /// each field name.
        /// </summary>
        [Fact]
        public void SimpleSearchLooksInEveryFieldAndEscapesQuotes()
        {
            cUserQuery qry = new cUserQuery();
            qry.QryList = new ArrayList { Q("navn", "TEKST", "p_searchparam_p"), Q("nivaa", "NUMMER", "p_searchparam_p") };

            Assert.Equal("(upper(u.navn) like '%O''NEIL%')", cObject.BuildSimpleSearchWhere("O'Neil", qry, "EQUIP", "u"));
            Assert.Equal("(upper(navn) like '%7%' or nivaa = 7)", cObject.BuildSimpleSearchWhere("7", qry, "EQUIP"));
        }
    }

    public class UserQueryTests
    {
        [Fact]
        public void SelectListIsSplitOutsideParentheses()
        {
            // Commas inside parentheses do not split fields, and a statement that is not a select
            // yields an empty list.
            ArrayList al = cUserQuery.SelectFields("select a, nvl(b, 0) as b, (select max(c) from t where x in (1,2)) c from utstyr where 1 = 1");

            Assert.Equal(new object[] { "a", "nvl(b, 0) as b", "(select max(c) from t where x in (1,2)) c" }, al.ToArray());
            Assert.Empty(cUserQuery.SelectFields("update utstyr set a = 1"));
        }

        [Fact]
        public void SqlTextIsRebuiltFromTheFieldRowsInTheirOrder()
        {
            DataSet ds = new DataSet();
            cUserQuery.CreateUsrQryDataSet(ref ds);
            ds.Tables["brukersporringer"].Rows.Add(201, "%", "FS", "select a, b from utstyr order by 1");
            cUserQuery.MakeDetailTableForSQLField(null, ref ds);
            DataRow[] fields = ds.Tables["fields"].Select("", "sortering");
            // Moving a to sortering 3 and adding c at 2 must rebuild the select list as b, c, a,
            // keeping the rest of the statement from "from" on.
            fields[0]["sortering"] = 3;
            ds.Tables["fields"].Rows.Add(201, "%", "FS", 2, "c");

            cUserQuery.UpdateSQLFieldFromDetailTable(null, ref ds);

            Assert.Equal("select b, c, a from utstyr order by 1", ds.Tables["brukersporringer"].Rows[0]["sql_tekst"]);
        }
    }

    /// <summary>The stored select commands the database update's config upgrade writes, on the install's tables.</summary>
    public class StoredQueryTests
    {
        /// <summary>
        /// Connect makes this the active connection and mutes user messages; the schema itself is
        /// built once per run.
        /// </summary>
        private readonly cDBConn conn = InstallSchema.Connect();

        public StoredQueryTests()
        {
            InstallSchema.Exec(conn, "delete from objektklassedefinisjon where kategori in ('ALLETEKSTER', 'MVNDCON')");
        }

        /// <summary>
        /// Adds a definition with a placeholder select, runs the upgrade over the definitions, and
        /// returns the command stored for that kategori and child. The arguments are placed between
        /// quotes in the SQL, so they must not contain a single quote.
        /// </summary>
        private string Upgraded(string kategori, string child_kategori, string variant, string ds_tabellnavn)
        {
            InstallSchema.Exec(conn, "insert into objektklassedefinisjon (kategori, child_kategori, variant, ds_tabellnavn, select_kommando) values ('" +
                kategori + "', '" + child_kategori + "', '" + variant + "', '" + ds_tabellnavn + "', 'select * from dual')");
            new WELDEBEX.Installasjon.gardetoConfigSQL(true, "SQLServer").UpdateObjektklassedefinisjon_Select_Kommando();
            return cDBQuery.Text(conn, "select select_kommando from objektklassedefinisjon where kategori = ? and child_kategori = ?", kategori, child_kategori);
        }

        [Fact]
        public void ConfigUpgradeStoresItsSelectCommands()
        {
            Assert.Equal("select * from alletekster order by norwegian", Upgraded("ALLETEKSTER", "ALLETEKSTER", "NULL", "ALLETEKSTER"));
        }

        /// <summary>
        /// Of the two contracts only K1 has type SERV, so the stored MVNDCON command, parsed with
        /// SERV as the node's type, must return K1 alone.
        /// </summary>
        [Fact]
        public void StoredContractQueryListsTheContractsOfTheNodesType()
        {
            InstallSchema.Exec(conn, "delete from mvndcon");
            InstallSchema.Exec(conn, "insert into mvndcon (mvndcon_code, revision, fsmodule, mvndcon_type) values ('K1', 1, 'CPRO', 'SERV')");
            InstallSchema.Exec(conn, "insert into mvndcon (mvndcon_code, revision, fsmodule, mvndcon_type) values ('K2', 1, 'CPRO', 'RENH')");

            string s_sql = cJTGetDataLists.ParseSelectStmt(null, "SERV", Upgraded("MVNDCON", "MVNDCON", "STD", "MVNDCON"), null);

            DataTable dt = cDBQuery.Select(conn, s_sql);
            Assert.Single(dt.Rows);
            Assert.Equal("K1", dt.Rows[0]["mvndcon_code"]);
        }
    }
}
