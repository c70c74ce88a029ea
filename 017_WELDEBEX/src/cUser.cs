using System;
using System.Data;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// En bruker (kategori B) eller en brukerprofil (kategori P) i t11bruker, og databasebrukeren
    /// som hører til: opprettelse, passord, låsing, sletting og rollen (brukerrolle) brukeren får.
    /// En bruker som er knyttet til en profil (profil = profilens brukerid) får profilens
    /// rettighetskolonner. Datasettet har også rollene brukeren har (gardeto_roller) og
    /// tabellrettighetene rollene gir (gardeto_roller_tabeller), til visning.
    /// </summary>
    public class cUser : cTableObject
    {
        // Kolonner som hører til brukeren selv og ikke hentes fra profilen.
        private static readonly string[] s_owncolumns = { "objectid", "brukerid", "navn", "passord", "stilling", "avdeling",
            "telefon", "telefax", "epost", "status", "profil", "type", "osauthent", "dbuserid", "userimage", "sprak",
            "dok_sjekkut_sti", "jtcolors", "panelsetup", "opprettet_av", "opprettet_dato" };

        public cUser(cDBConn conn) : base(conn, "t11bruker", "objectid", "B")
        {
            AddRoleTable("gardeto_roller");
            AddRoleTable("gardeto_roller_tabeller");
        }

        private void AddRoleTable(string s_table)
        {
            string s_ret = activeconn.GetDataSet(ref ds_object, s_table, "select * from " + s_table + " where 1 = 0");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
        }

        private DataRow UserRow
        {
            get { return ds_object.Tables["t11bruker"].Rows.Count > 0 ? ds_object.Tables["t11bruker"].Rows[0] : null; }
        }

        /// <summary>"J" når brukeren logger på med operativsystemets autentisering.</summary>
        public string OSAuthent
        {
            get { return UserRow == null ? "" : UserRow["osauthent"].ToString(); }
        }

        #region Profil

        /// <summary>
        /// Gir brukeren rettighetskolonnene og rollen til profilen s_profile (profilens brukerid);
        /// med b_setprofile settes også profil-kolonnen.
        /// </summary>
        public void AssUserWithProfile(string s_profile, bool b_setprofile)
        {
            DataRow dr = UserRow;
            if (dr == null || string.IsNullOrEmpty(s_profile))
                return;
            DataTable dt = cDBQuery.Select(activeconn, "select * from t11bruker where brukerid = ?", s_profile);
            if (dt.Rows.Count == 0)
                return;
            foreach (DataColumn col in dt.Columns)
            {
                if (Array.IndexOf(s_owncolumns, col.ColumnName.ToLower()) < 0 && dr.Table.Columns.Contains(col.ColumnName))
                    dr[col.ColumnName] = dt.Rows[0][col];
            }
            if (b_setprofile)
                dr["profil"] = s_profile;
        }

        /// <summary>Brukerne (objectid, brukerid, navn) som er knyttet til profilen s_profile.</summary>
        public static string GetAssociatedUsers(cDBConn conn, ref DataTable dt, string s_profile)
        {
            try
            {
                dt = cDBQuery.Select(conn, "select objectid, brukerid, navn from t11bruker where profil = ? and brukerid <> ?", s_profile, s_profile);
                return "OK";
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
        }

        /// <summary>Tar profilen bort fra brukerne som er knyttet til den.</summary>
        public static string RemoveProfileReferences(cDBConn conn, string s_profile)
        {
            return cDBQuery.Execute(conn, "update t11bruker set profil = null where profil = ?", s_profile);
        }

        /// <summary>Gir brukerne av profilen med objekt-id s_objectid profilens rettigheter på nytt.</summary>
        public static string UpdateAssociatedUsersFromObjectid(cDBConn conn, string s_objectid)
        {
            try
            {
                long l_id;
                string s_profile = cDBQuery.Text(conn, "select brukerid from t11bruker where objectid = ?",
                    long.TryParse(s_objectid, out l_id) ? (object)l_id : s_objectid);
                DataTable dt = new DataTable();
                string s_ret = GetAssociatedUsers(conn, ref dt, s_profile);
                foreach (DataRow dr in dt.Rows)
                {
                    if (s_ret != "OK")
                        break;
                    cUser user = new cUser(conn);
                    user.GetData(cFunctions.ObjectIdToString(dr["objectid"]));
                    user.AssUserWithProfile(s_profile, false);
                    s_ret = user.Save();
                    if (s_ret == "OK")
                        s_ret = user.UpdatePrivileges(false);
                }
                return s_ret;
            }
            catch (cDBException e)
            {
                return e.JTMessage;
            }
        }

        #endregion

        #region Roller

        /// <summary>
        /// Legger rollen i dr (rolle_navn, beskrivelse) i gardeto_roller, og tabellrettighetene den gir
        /// i gardeto_roller_tabeller; s_table begrenser dem til tabellnavn som begynner slik.
        /// </summary>
        public void GetRolePrivs(DataRow dr, string s_table)
        {
            string s_role = dr["rolle_navn"].ToString();
            DataTable dt_roles = ds_object.Tables["gardeto_roller"];
            if (dt_roles.Select("rolle_navn = '" + s_role.Replace("'", "''") + "'").Length == 0)
            {
                DataRow dr_new = dt_roles.NewRow();
                dr_new["rolle_navn"] = s_role;
                if (dt_roles.Columns.Contains("beskrivelse"))
                    dr_new["beskrivelse"] = dr["beskrivelse"];
                dt_roles.Rows.Add(dr_new);
            }
            DataTable dt = cDBQuery.Select(activeconn, "select * from gardeto_roller_tabeller where rolle_navn = ? and tabell_navn like ?",
                s_role, (s_table ?? "") + "%");
            ds_object.Tables["gardeto_roller_tabeller"].Merge(dt, false, MissingSchemaAction.Ignore);
        }

        /// <summary>
        /// Gir databasebrukeren rollen i brukerrolle og tar fra den rollen brukeren hadde før;
        /// en ny bruker får også lov til å logge på.
        /// </summary>
        public string UpdatePrivileges(bool b_newuser)
        {
            DataRow dr = UserRow;
            if (dr == null)
                return "OK";
            string s_user = DBUser(activeconn, dr["brukerid"].ToString(), dr["osauthent"].ToString() == "J");
            string s_ret = "OK";
            if (b_newuser)
                s_ret = Ddl(activeconn, "grant create session to " + s_user, s_user);
            string s_role = dr["brukerrolle"].ToString();
            string s_oldrole = dr.HasVersion(DataRowVersion.Original) ? dr["brukerrolle", DataRowVersion.Original].ToString() : "";
            if (s_ret == "OK" && s_oldrole.Length > 0 && s_oldrole != s_role)
                s_ret = Ddl(activeconn, "revoke " + s_oldrole + " from " + s_user, s_oldrole);
            if (s_ret == "OK" && s_role.Length > 0)
                s_ret = Ddl(activeconn, "grant " + s_role + " to " + s_user, s_role);
            return s_ret;
        }

        #endregion

        #region Databasebrukeren

        /// <summary>
        /// True når s er et gyldig navn eller passord for databasen: begynner med en bokstav, har
        /// bare bokstaver, sifre, _, $ og #, og er høyst 30 tegn.
        /// </summary>
        public static bool ValidatePassword(string s)
        {
            if (string.IsNullOrEmpty(s) || s.Length > 30 || !char.IsLetter(s[0]))
                return false;
            foreach (char c in s)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '$' && c != '#')
                    return false;
            }
            return true;
        }

        /// <summary>Setter brukerid i brukerraden; false når navnet ikke er gyldig.</summary>
        public static bool InsertUserID(cDBConn conn, string s_userid, ref DataSet ds)
        {
            if (!ValidatePassword(s_userid) || ds.Tables["t11bruker"].Rows.Count == 0)
                return false;
            ds.Tables["t11bruker"].Rows[0]["brukerid"] = s_userid.ToUpper();
            return true;
        }

        /// <summary>Setter passord-kolonnen i brukerraden.</summary>
        public static bool InsertPassword(cDBConn conn, string s_password, ref DataSet ds)
        {
            if (ds.Tables["t11bruker"].Rows.Count == 0)
                return false;
            ds.Tables["t11bruker"].Rows[0]["passord"] = s_password;
            return true;
        }

        /// <summary>True når databasen har en bruker med navnet.</summary>
        public static bool CheckIfUserExists(cDBConn conn, string s_userid)
        {
            return cDBQuery.Text(conn, "select count(*) from all_users where username = ?", (s_userid ?? "").ToUpper()) != "0";
        }

        public static string CreateUser(cDBConn conn, string s_userid, string s_password)
        {
            if (!ValidatePassword(s_password))
                return "PWDINVALID";
            return Ddl(conn, "create user " + s_userid.ToUpper() + " identified by \"" + s_password + "\"", s_userid);
        }

        public static string CreateOSAuthentUser(cDBConn conn, string s_userid)
        {
            string s_user = DBUser(conn, s_userid, true);
            return Ddl(conn, "create user " + s_user + " identified externally", s_user);
        }

        public static string DeleteUser(cDBConn conn, string s_userid)
        {
            return DeleteUser(conn, s_userid, false);
        }

        public static string DeleteUser(cDBConn conn, string s_userid, bool b_osuser)
        {
            string s_user = DBUser(conn, s_userid, b_osuser);
            return Ddl(conn, "drop user " + s_user + " cascade", s_user);
        }

        /// <summary>Nytt passord for databasebrukeren; s_oldpassword kreves når brukeren bytter sitt eget.</summary>
        public static string ChangePassword(cDBConn conn, string s_newpassword, string s_oldpassword, string s_userid)
        {
            if (!ValidatePassword(s_newpassword) || (s_oldpassword.Length > 0 && s_oldpassword.IndexOf('"') >= 0))
                return "PWDINVALID";
            string s_ddl = "alter user " + s_userid.ToUpper() + " identified by \"" + s_newpassword + "\"";
            if (s_oldpassword.Length > 0)
                s_ddl += " replace \"" + s_oldpassword + "\"";
            return Ddl(conn, s_ddl, s_userid);
        }

        /// <summary>Låser (b_lock) eller åpner databasebrukeren.</summary>
        public string ChangeUserStatus(cDBConn conn, string s_userid, bool b_lock)
        {
            string s_user = DBUser(conn, s_userid, OSAuthent == "J");
            return Ddl(conn, "alter user " + s_user + " account " + (b_lock ? "lock" : "unlock"), s_user);
        }

        /// <summary>Navnet på databasebrukeren: med OS_AUTHENT_PREFIX foran for OS-autentiserte brukere.</summary>
        private static string DBUser(cDBConn conn, string s_userid, bool b_osuser)
        {
            string s_user = (s_userid ?? "").ToUpper();
            return b_osuser ? cStartData.GetJTParameter("OS_AUTHENT_PREFIX") + s_user : s_user;
        }

        /// <summary>
        /// Kjører en DDL-setning. Navn kan ikke være parametere, så s_name (navnet som settes inn) må
        /// være et gyldig databasenavn.
        /// </summary>
        private static string Ddl(cDBConn conn, string s_ddl, string s_name)
        {
            if (string.IsNullOrEmpty(s_name))
                return "USERINVALID";
            foreach (char c in s_name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '$' && c != '#')
                    return "USERINVALID";
            }
            int i_rows = 0;
            conn.NewNonQueryCommand(s_ddl);
            return conn.ExecuteNonQuerySQL(ref i_rows);
        }

        #endregion
    }
}
