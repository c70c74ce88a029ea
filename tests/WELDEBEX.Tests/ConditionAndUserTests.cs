/*
 * Checks condition lookups, user and profile handling, deletion of documents and defects, and one
 * refused job event against the weldebex_tests database. The constructor creates the database and
 * the shared connection on its first run only, but on every run sets the active connection, turns
 * off user messages and rebuilds all tables, so each test starts from the same rows whatever
 * earlier tests deleted. The tests call the library classes' static helpers directly, except the
 * user test, which gets its user object the way the program does.
 */
using System.Data;
using JTDBConn;
using JTUserMessage;
using WELDEBEX;
using Xunit;

namespace WELDEBEX.Tests
{
    /// <summary>
    /// Oppslagene på tilstander og brukerprofilene, mot databasen (stand-in fra
    /// db/start-standin.sh, i en egen database).
    /// </summary>
    public class ConditionAndUserTests
    {
        private static cDBConn conn;

        public ConditionAndUserTests()
        {
            if (conn == null)
            {
                cDBConn setup = new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
                Run(setup, "create database if not exists weldebex_tests");
                conn = new cDBConn("dravoria", "WELDEBEX_TESTS", "dravoria", "Oracle.NET", "Oracle");
                // DBStatus must be OK before any table is built on the new connection.
                Assert.Equal("OK", conn.DBStatus());
            }
            cActiveConn.ActiveConn = conn;
            // Messages are suppressed so a refused or failing call hands back its code instead of
            // showing it; the refused-finish test relies on this.
            cUserMessage.SuppressMessages = true;
            Table("t159tilstandsparam", "paramnr number, beskrivelse_no varchar2(100), maletype varchar2(20), kategori varchar2(20)", "7, 'Temperatur', 'GRAD', null");
            // Condition 501: parameter 7, equipment 90, no description of its own, limits 10 to
            // 20.
            Table("t160tilstander", "objectid number, paramnr number, uts_objectid number, beskrivelse varchar2(100), nedre_verdi number, ovre_verdi number, " +
                "siste_verdi varchar2(50), siste_dato date, siste_verdinr number", "501, 7, 90, null, 10, 20, null, null, null");
            // Row 1 is profile DRIFT with privileges S, L and JT_DRIFT and a password; row 2 is a
            // user tied to that profile; row 3 has no profile and is given one in the user test.
            Table("t11bruker", "objectid number, brukerid varchar2(30), navn varchar2(100), profil varchar2(30), status varchar2(1), osauthent varchar2(1), " +
                "utstyr varchar2(1), lager varchar2(1), brukerrolle varchar2(30), passord varchar2(30)",
                "1, 'DRIFT', 'Driftsprofil', null, 'A', 'N', 'S', 'L', 'JT_DRIFT', 'UKJENT'",
                "2, 'OLA', 'Ola', 'DRIFT', 'A', 'N', null, null, null, null",
                "3, 'KARI', 'Kari', null, 'A', 'N', null, null, null, null");
            Table("gardeto_roller", "rolle_navn varchar2(30), beskrivelse varchar2(100)");
            Table("gardeto_roller_tabeller", "rolle_navn varchar2(30), tabell_navn varchar2(30), felt_navn varchar2(30), rettighet varchar2(20)");
            // Series 700 relates to pictures 701 and 702, and 702 is also related to object 90.
            Table("t110dok_dokument", "objectid number, dok_tittel varchar2(100)", "700, 'Serie'", "701, 'Bilde A'", "702, 'Bilde B'");
            Table("objekt_rel", "objectid1 number, objectid2 number, reltype varchar2(20)", "700, 701, null", "700, 702, null", "90, 702, null");
            Table("t119feil", "objectid number, objid number, navn varchar2(100)", "800, 90, 'Lekkasje'");
            Table("t121feiljob", "f_objectid number, j_objectid number");
        }

        private static void Run(cDBConn c, string sql)
        {
            int rows = 0;
            c.NewNonQueryCommand(sql);
            Assert.Equal("OK", c.ExecuteNonQuerySQL(ref rows));
        }

        private static void Table(string name, string columns, params string[] rows)
        {
            Run(conn, "drop table if exists " + name);
            Run(conn, "create table " + name + " (" + columns + ")");
            foreach (string row in rows)
                Run(conn, "insert into " + name + " values (" + row + ")");
        }

        [Fact]
        public void ConditionReadingOutsideTheLimitsIsOverLimit()
        {
            // 25 is above the upper limit 20 and 9.5 below the lower 10, while 20 itself counts as
            // inside.
            Assert.Equal("OVERLIMIT", cCondition.CheckValue(conn, "501", "25"));
            Assert.Equal("OVERLIMIT", cCondition.CheckValue(conn, "501", "9.5"));
            Assert.Equal("OK", cCondition.CheckValue(conn, "501", "20"));
            // An unknown condition gives OK, not an error.
            Assert.Equal("OK", cCondition.CheckValue(conn, "502", "99"));
        }

        [Fact]
        public void ConditionWithoutDescriptionIsNamedAfterItsParameter()
        {
            // Without a description of its own, the name is the Norwegian description of parameter
            // 7.
            Assert.Equal("Temperatur", cCondition.GetCondName(conn, "501"));
            Assert.Equal("90", cCondition.GetEquipId(conn, "501"));
            // An unknown condition gives equipment "0", not an empty string.
            Assert.Equal("0", cCondition.GetEquipId(conn, "502"));
        }

        [Fact]
        public void UserGetsTheProfilesPrivilegesButKeepsItsOwnFields()
        {
            cUser user = (cUser)CreateUser();
            // Loads objectid 3, the user without a profile.
            user.GetData("3");

            user.AssUserWithProfile("DRIFT", true);

            DataRow dr = user.DSObject.Tables["t11bruker"].Rows[0];
            Assert.Equal("DRIFT", dr["profil"]);
            // Equipment and role privileges are copied from the profile row along with the profile
            // name.
            Assert.Equal("S", dr["utstyr"]);
            Assert.Equal("JT_DRIFT", dr["brukerrolle"]);
            // Id and name stay the user's own, and the profile's password is not carried over.
            Assert.Equal("KARI", dr["brukerid"]);
            Assert.Equal("Kari", dr["navn"]);
            Assert.Equal(System.DBNull.Value, dr["passord"]);
        }

        [Fact]
        public void ProfileListsOnlyTheUsersTiedToIt()
        {
            DataTable dt = new DataTable();

            // Only the user whose profil is DRIFT is listed, not the profile row itself.
            Assert.Equal("OK", cUser.GetAssociatedUsers(conn, ref dt, "DRIFT"));

            Assert.Single(dt.Rows);
            Assert.Equal("OLA", dt.Rows[0]["brukerid"]);
        }

        [Fact]
        public void DatabaseNamesAndPasswordsFollowTheIdentifierRules()
        {
            // The accepted and refused cases follow the rules for unquoted Oracle identifiers: a
            // leading letter, then letters, digits, _ or $.
            Assert.True(cUser.ValidatePassword("Ola_2$"));
            Assert.False(cUser.ValidatePassword("2ola"));
            Assert.False(cUser.ValidatePassword("ola\"; drop user x"));
            // A user name that isn't a valid identifier is refused with USERINVALID.
            Assert.Equal("USERINVALID", cUser.DeleteUser(conn, "x cascade; drop"));
        }

        [Fact]
        public void DeletedPictureSeriesTakesOnlyThePicturesNothingElseUses()
        {
            string s_has = "";
            Assert.Equal("OK", cDocument.CheckForRelation(conn, "700", ref s_has));
            Assert.Equal("Yes", s_has);

            // The series and picture 701, used only by it, go; picture 702 stays because object 90
            // also uses it.
            Assert.Equal("OK", cDocument.DeleteDocument(conn, "700", "Yes", "No"));

            DataTable dt = new DataTable();
            conn.GetDataTable(ref dt, "select objectid from t110dok_dokument order by objectid");
            Assert.Single(dt.Rows);
            Assert.Equal("702", dt.Rows[0][0].ToString());
        }

        [Fact]
        public void WorkOrderIsRelatedToTheDefectOnceAndGoesWithIt()
        {
            cDefect defect = new cDefect(conn, "800");
            cNodeType wo = new cNodeType { NodeCode = "55", ObjectCategory = "J" };

            Assert.Equal("OK", defect.AddJob("RelateJobToDefect", wo));
            // Relating the same order twice still returns OK but stores a single link, as the
            // count below shows.
            Assert.Equal("OK", defect.AddJob("RelateJobToDefect", wo));
            Assert.Equal("55", defect.JobID);
            Assert.Equal("1", cDBQuery.Text(conn, "select count(*) from t121feiljob where f_objectid = 800 and j_objectid = 55"));

            // Deleting the defect also removes its job links.
            Assert.Equal("OK", cDefect.DeleteDefect(conn, new cNodeType { NodeCode = "800" }));
            Assert.Equal("0", cDBQuery.Text(conn, "select count(*) from t121feiljob"));
            Assert.Equal("0", cDBQuery.Text(conn, "select count(*) from t119feil"));
        }

        [Fact]
        public void RefusedFinishIsHandedBackWithoutBeingShown()
        {
            cNodeType node = new cNodeType { NodeCode = "55", SystemStatus = "P", ObjectCatType2 = "A" };
            string message;
            // A finish on this planned order comes back as Cancel, and the reason is returned in
            // message rather than shown.
            Assert.Equal("Cancel", cJob.DecodeJobEvent(conn, ref node, "Finish", false, true, null, false, false, out message));
            Assert.Equal(NordeNia.cJTApplicationText.GetUserMessage("NOTEXEC"), message);
        }

        [Fact]
        public void WorkGroupComesFromTheLatestOrderOnTheObjectThatHasOne()
        {
            // Orders 1 to 3 are on object 90, the newest without a work group; order 4 is on
            // another object.
            Table("t24jobb_historikk", "objectid number, objid number, arbeidsgruppe varchar2(20)",
                "1, 90, 'ELEKTRO'", "2, 90, 'VVS'", "3, 90, null", "4, 91, 'BYGG'");
            // Order 3 has no group, so the group is order 2's VVS, not the older ELEKTRO.
            Assert.Equal("VVS", cJob.FindWorkResourceGroup("90"));
            // An object without orders gives an empty string.
            Assert.Equal("", cJob.FindWorkResourceGroup("92"));
        }

        /// <summary>The user object a user form gets for category B, as the program makes it.</summary>
        private static cObject CreateUser()
        {
            cObject obj = null;
            string s_table = "t11bruker", s_code = "brukerid", s_name = "navn", s_obj = "objectid", s_parent = "";
            // Category B at level 1 with action Get makes the library create the user object, with
            // the ref strings naming its table and key fields.
            cObject.GetDBValObject(conn, true, ref obj, ref s_table, "B", 1, ref s_code, ref s_name, ref s_obj, ref s_parent, null, "Get");
            return obj;
        }
    }
}
