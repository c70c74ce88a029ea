/*
 * Recomputes the occupancy status and occupied date range of rooms and flats from their lease rows
 * and writes them back to the probldrom and probldflat tables. UpdateOneRoom does the work for one
 * room or flat: it reads the lease rows, merges their date ranges, picks a status and runs one or
 * two parameterized updates on the shared cActiveConn.ActiveConn connection. The other entry
 * points only choose which rooms and flats to pass to it: either those tied to one lease plus
 * deleted ones, or every room and then every flat with optional progress reporting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Globalization;
using NordeNia;
using JTDBConn;

namespace RaldaFen
{
    public class RomStatus
    {
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null passes
        /// through as null, which then concatenates as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Round-trips the id through long so only an integer string reaches the unquoted SQL;
        /// anything else throws FormatException or OverflowException before any query is built.
        /// </summary>
        private static string IdLiteral(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A non-null probldflat_code selects flat mode, and probldrom_code is then ignored;
        /// otherwise the room code is matched. The status is O when a lease covers today, R when
        /// one starts later, and V when neither holds.
        /// </summary>
        public static void UpdateOneRoom(string probld_code, string probldflat_code, string probldrom_code)
        {
            // Hittar alla utlåningar till valt rum / lgh
            // och bestämmer nedan om rummet / lgh är ledigt, reserverat eller uthyrt
            string query = "select leasepro.date_from, leasepro.date_to, lealease.rent_start_date, lealease.rent_end_date " +
                "from lealease inner join leasepro on lealease.lealease_id = leasepro.lealease_id " +
                "where leasepro.probld_code = '" + EscapeSql(probld_code) + "' " +
                (probldflat_code != null ? "and leasepro.probldflat_code = '" + EscapeSql(probldflat_code) + "'" : "and leasepro.probldrom_code = '" + EscapeSql(probldrom_code) + "'");
            // MinValue and MaxValue mark a start that is still unknown and an end that is
            // unbounded; both are written as NULL further down.
            DateTime date_from = DateTime.MinValue;
            DateTime date_to = DateTime.MaxValue;
            bool open_end = false;
            DataTable dt = HelpClasses.GetDataTable(query);
            string proov_code = "";
            foreach (DataRow dr in dt.Rows)
            {
                // Från och med datum är på avtalet på rum / lgh huvudavtalet ska gälla.
                // Då har man tagit det senaste från och med datumet från avtalsavtalet
                // resp specifikt avtal på rummet / lgh.
                // Motsvarande för till och med datum.
                if (dr["rent_start_date"].ToString().Length > 0)
                {
                    DateTime date_from_tmp = DateTime.MinValue;
                    DateTime date_to_tmp = DateTime.MaxValue;

                    // A row's effective range is the later of the two starts and the earlier of
                    // the two ends; with no end on either side it stays MaxValue, meaning open
                    // ended. Rows without a rent_start_date are skipped entirely, since DBNull
                    // gives an empty string.
                    date_from_tmp = Convert.ToDateTime(dr["rent_start_date"]);
                    if (dr["date_from"].ToString().Length > 0)
                    {
                        if (Convert.ToDateTime(dr["date_from"]).Date > date_from_tmp.Date)
                            date_from_tmp = Convert.ToDateTime(dr["date_from"]);
                    }
                    if (dr["rent_end_date"].ToString().Length > 0)
                    {
                        date_to_tmp = Convert.ToDateTime(dr["rent_end_date"]);
                    }
                    if (dr["date_to"].ToString().Length > 0)
                    {
                        if (Convert.ToDateTime(dr["date_to"]).Date < date_to_tmp.Date)
                            date_to_tmp = Convert.ToDateTime(dr["date_to"]);
                    }

                    if (date_from_tmp.Date != DateTime.MinValue.Date && date_from.Date == DateTime.MinValue.Date)
                        date_from = date_from_tmp;
                    // Any open-ended row sets open_end, and the widening step below then lifts
                    // date_to to MaxValue. Example: rows ending on day 20 and day 30 give date_to
                    // day 20 here from the first row, then day 30 from the widening.
                    if (date_to_tmp.Date == DateTime.MaxValue.Date)
                        open_end = true;
                    else if (date_to.Date == DateTime.MaxValue.Date && !open_end)
                        date_to = date_to_tmp;

                    // Widening keeps the earliest start and latest end over all rows, so rows
                    // starting on day 5 and day 3 leave date_from at day 3.
                    if (date_from_tmp.Date < date_from.Date)
                        date_from = date_from_tmp;
                    if (date_to_tmp.Date > date_to.Date)
                        date_to = date_to_tmp;

                    // Once occupied, the status stays "O" for later rows. Otherwise it is judged
                    // against this row's own range, not the merged one, since the merged range
                    // also spans the gaps between leases; a later row can still raise "R" to "O".
                    if (proov_code != "O")
                    {
                        // Rows that ended before today leave the status unchanged, so a room with
                        // only past leases ends up V.
                        if (date_from_tmp.Date <= DateTime.Now.Date && date_to_tmp.Date >= DateTime.Now.Date)
                            proov_code = "O";
                        else if (date_from_tmp.Date >= DateTime.Now.Date)
                            proov_code = "R";
                    }
                }
            }
            if (proov_code.Length == 0)
                proov_code = "V";

            // Uppdatera valt rum / lgh med ny status
            string command_text = "update " + (probldflat_code != null ? "probldflat" : "probldrom") + " set proov_code = '" + proov_code + "'";
            if (date_from.Date >= DateTime.MinValue.Date)
                command_text += ", occupied_from_date = ?";
            if (date_to.Date <= DateTime.MaxValue.Date)
                command_text += ", occupied_to_date = ?";
            command_text += " where probld_code = '" + EscapeSql(probld_code) + "' and " + (probldflat_code != null ? "probldflat" : "probldrom") + "_code = '" + EscapeSql(probldflat_code != null ? probldflat_code : probldrom_code) + "'";

            cActiveConn.ActiveConn.NewUpdateCommand(command_text);

            // Unset bounds are stored as DBNull, so an open-ended lease leaves occupied_to_date
            // NULL.
            if (date_from.Date > DateTime.MinValue.Date)
                cActiveConn.ActiveConn.NewParameterValue("Update", "occupied_from_date", "date", 70, date_from);
            else if (date_from.Date == DateTime.MinValue.Date)
                cActiveConn.ActiveConn.NewParameterValue("Update", "occupied_from_date", "date", 70, System.DBNull.Value);
            if (date_to.Date < DateTime.MaxValue.Date)
                cActiveConn.ActiveConn.NewParameterValue("Update", "occupied_to_date", "date", 70, date_to);
            else if (date_to.Date == DateTime.MaxValue.Date)
                cActiveConn.ActiveConn.NewParameterValue("Update", "occupied_to_date", "date", 70, System.DBNull.Value);

            int rows_affected = -1;
            cActiveConn.ActiveConn.ExecuteUpdateSQL(ref rows_affected);

            if (probldflat_code != null)
            {
                // Uppdateringen gjordes på lgh, nu ska rum som hör till berörd lgh uppdateras
                command_text = command_text.Replace("update probldflat", "update probldrom");
                cActiveConn.ActiveConn.NewUpdateCommand(command_text);
                if (date_from.Date > DateTime.MinValue.Date)
                    cActiveConn.ActiveConn.NewParameterValue("Update", "occupied_from_date", "date", 70, date_from);
                else if (date_from.Date == DateTime.MinValue.Date)
                    cActiveConn.ActiveConn.NewParameterValue("Update", "occupied_from_date", "date", 70, System.DBNull.Value);
                if (date_to.Date < DateTime.MaxValue.Date)
                    cActiveConn.ActiveConn.NewParameterValue("Update", "occupied_to_date", "date", 70, date_to);
                else if (date_to.Date == DateTime.MaxValue.Date)
                    cActiveConn.ActiveConn.NewParameterValue("Update", "occupied_to_date", "date", 70, System.DBNull.Value);
                rows_affected = -1;
                cActiveConn.ActiveConn.ExecuteUpdateSQL(ref rows_affected);
            }
        }

        public static void UpdateFlatsAndRoomsForLealease(string s_lealease_id, Hashtable ht_del)
        {
            string lealease_id = IdLiteral(s_lealease_id);
            // Uppdatera rum
            DataTable dt = HelpClasses.GetDataTable("select probldrom.probld_code, probldrom.probldrom_code from probldrom inner join leasepro on probldrom.probld_code = leasepro.probld_code and probldrom.probldrom_code = leasepro.probldrom_code where leasepro.lealease_id = " + lealease_id);
            foreach (DataRow dr in dt.Rows)
            {
                UpdateOneRoom(dr["probld_code"].ToString(), null, dr["probldrom_code"].ToString());
            }
            // Uppdatera lgh
            dt = HelpClasses.GetDataTable("select probldflat.probld_code, probldflat.probldflat_code from probldflat inner join leasepro on probldflat.probld_code = leasepro.probld_code and probldflat.probldflat_code = leasepro.probldflat_code where leasepro.probldrom_code is null and leasepro.lealease_id = " + lealease_id);
            foreach (DataRow dr in dt.Rows)
            {
                UpdateOneRoom(dr["probld_code"].ToString(), dr["probldflat_code"].ToString(), null);
            }
            if (ht_del != null && ht_del.Count > 0)
            {
                // Borttagna utlåningar, uppdatera berörda rum / lgh
                foreach (List<string> ls_del in ht_del.Values)
                {
                    // Each value is a list of building code, room code and flat code. A non-empty
                    // room code wins, and an entry with neither code is skipped.
                    if (ls_del[1].Length > 0)
                        // Rum
                        UpdateOneRoom(ls_del[0], null, ls_del[1]);
                    else if (ls_del[2].Length > 0)
                        // Lgh
                        UpdateOneRoom(ls_del[0], ls_del[2], null);
                }
            }
        }

        public static string UpdateAllFlatsAndRooms()
        {
            return UpdateAllFlatsAndRooms(null);
        }
        /// <summary>
        /// Every room is recomputed, then every flat, so flat statuses spread to their rooms last.
        /// Progress runs up to 100 for rooms and is offset by 100 for flats.
        /// </summary>
        public static string UpdateAllFlatsAndRooms(BackgroundWorker bgw)
        {
            DataTable dt = HelpClasses.GetDataTable("select probld_code, probldrom_code from probldrom");
            int countTotal = dt.Rows.Count;
            int countProcessed = 0;
            int progress = 1;
            float progress2;
            foreach (DataRow dr in dt.Rows)
            {
                UpdateOneRoom(dr["probld_code"].ToString(), null, dr["probldrom_code"].ToString());
                if (bgw != null)
                {
                    // countProcessed is raised only after this test, and progress climbs at most
                    // one step per row, so with few rows the value trails. For 50 rooms, row n has
                    // 2n percent and reports n+1, ending at 50. An empty table never reaches the
                    // division.
                    progress2 = (((float)countProcessed / (float)countTotal) * 100);
                    if (progress2 > progress)
                    {
                        ++progress;
                        bgw.ReportProgress(progress);
                    }
                }
                countProcessed++;
            }
            dt = HelpClasses.GetDataTable("select probld_code, probldflat_code from probldflat");
            countTotal = dt.Rows.Count;
            countProcessed = 0;
            progress = 1;
            foreach (DataRow dr in dt.Rows)
            {
                UpdateOneRoom(dr["probld_code"].ToString(), dr["probldflat_code"].ToString(), null);
                if (bgw != null)
                {
                    progress2 = (((float)countProcessed / (float)countTotal) * 100);
                    if (progress2 > progress)
                    {
                        ++progress;
                        // The offset keeps flat progress above 100, separate from the room phase.
                        bgw.ReportProgress(progress + 100);
                    }
                }
                countProcessed++;
            }
            // The result is always OK; failures surface as exceptions from the calls above.
            return "OK";
        }
    }
}
