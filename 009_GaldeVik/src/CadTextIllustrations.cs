/*
 * Builds the rows that place text labels on CAD drawing objects, with one family of queries for
 * each source table. GetTextIllustrationValues fills a caller's DataSet from a report query that
 * CadViewer.FindWhere first narrows by the given node, and it throws cDBException when the
 * connection reports anything but "OK". Every other public method takes a building code and a
 * floor code and builds one Oracle query. That query joins the data rows to the session user's
 * cadparuser style row and cadtext label setting, then hands the text to
 * NordeNia.HelpClasses.GetDataTable. All those results share one column layout: object handle,
 * field description, the 'AREATXT' literal, the label text line_txt, the sort value, the fs_*
 * style columns and three location codes. Both codes are quoted through EscapeSqlLiteral, and
 * nothing is kept between calls.
 */
using System;
using System.Data;
using JTDBConn;
using WELDEBEX;
using NordeNia;



namespace GaldeVik
{
    /// <summary>
    /// Holds only static members, so no state passes from one call to the next; each label method
    /// builds its SQL text fresh from its two arguments. The label methods fall into groups by the
    /// cadtable_name they read from cadtext: PROBLDROM, OBJINF, LEALEASE, LEASEPRO, MWORDER, MWREQ,
    /// KEYINFO, KEYECOREP, CCROMSERVICE, FSEMPLOC, ASTROMSPEC, FSEMP and ECOORG. Most members of a
    /// group differ only in the value joined into line_txt and the cadtable_field they match, so a
    /// change to a group's joins or filters has to be repeated in each of its methods.
    /// </summary>
    public class CadTextIllustrations
    {
        /// <summary>
        /// Runs a caller-supplied report query narrowed to the given CAD node and puts the result
        /// in ds_rep under the table name "cadreport". The caller passes the query without the
        /// node's condition, because CadViewer.FindWhere merges it in using jtnode before anything
        /// runs. ds_rep is passed by ref, so the caller's variable ends up holding whatever
        /// GetDataSet leaves in it. A failed query surfaces as cDBException rather than as a return
        /// code.
        /// </summary>
        public static string GetTextIllustrationValues(ref DataSet ds_rep, cNodeType jtnode, string s_repsql_in)
        {
            // Starts as "OK", but GetDataSet overwrites it before it is read, so this first value
            // never decides anything.
            string rc = "OK";
            // A local copy that FindWhere's result replaces; the parameter itself stays as the
            // caller passed it.
            string s_repsql = s_repsql_in;

            // The text that reaches GetDataSet is FindWhere's result, not the caller's input, so
            // any change to how a node narrows the report belongs in FindWhere and not here.
            s_repsql = CadViewer.FindWhere(jtnode, s_repsql);

            // GetDataSet reports success by returning the exact string "OK"; any other text is
            // taken as an error message and ends the method below.
            rc = cActiveConn.ActiveConn.GetDataSet(ref ds_rep, "cadreport", s_repsql);

            // C# string inequality is ordinal and case-sensitive, so "ok" or "OK " with a trailing
            // space counts as a failure and throws.
            if (rc != "OK")
            {
                // Turns the status text into an exception that carries the message GetDataSet
                // returned. A caller that does not catch it stops here instead of going on to read
                // ds_rep.
                throw new cDBException(rc);
            }


            s_repsql = CadViewer.FindWhere(jtnode, "");

            // Reaching this line means rc equalled "OK", because any other value threw above, so
            // this method returns "OK" whenever it returns.
            return rc;
        }

        /// <summary>
        /// Doubles every single quote so that a code can sit inside a quoted Oracle literal without
        /// closing it early. For example, A'B becomes A''B, and inside '...' the database reads
        /// A''B back as A'B. All other characters pass through unchanged. A null input returns
        /// null, and C# string concatenation then adds no characters between the two quotes. Each
        /// label method below passes both of its codes through here.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Gives one label row per undeleted room that has a drawing handle, with line_txt made of
        /// the user's pre_text, the room code and post_text. The cadparuser join on SESSION_USER
        /// picks the style columns of the logged-in database user. The cadtext join picks that
        /// user's PROBLDROM / PROBLDROM_CODE setting, and cadtablefield supplies field_desc. With
        /// no such setting, or with show_flag 0, the returned table has no rows. Example: pre_text
        /// '(' with code 101 and post_text ')' gives the line_txt '(101)'.
        /// </summary>
        public static DataTable PROBLDROM_PROBLDROM_CODE(string probld_code, string probldfloor_code)
        {
            // The inner select builds labels for every building the user can see, and the outer
            // where keeps only the requested building and floor. The outer filter names the inner
            // columns probld_code and probldfloor_code, so the table each method takes those
            // columns from decides what is filtered. Oracle's || skips NULL operands, so a room
            // without a code still gives a row whose text is just pre_text||post_text.
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||r.probldrom_code||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM probldrom r INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'PROBLDROM' AND ct.cadtable_field = 'PROBLDROM_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            // GetDataTable receives the finished text with the codes written in as literals, so
            // the quoting done by EscapeSqlLiteral is what keeps each code inside its quotes.
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Has the same shape as PROBLDROM_PROBLDROM_CODE but prints the room's description and
        /// reads the PROBLDROM / DESCRIPTION setting. Each label field is therefore switched on or
        /// off by its own cadtext row for the user. A room with a null description still gives a
        /// row whose text is only the pre and post text.
        /// </summary>
        public static DataTable PROBLDROM_DESCRIPTION(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||r.description||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM probldrom r INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'PROBLDROM' AND ct.cadtable_field = 'DESCRIPTION' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the name of the room's class. The scalar subquery looks up astcls by the room's
        /// astcls_code, and nvl falls back to the code itself when the description is null. If no
        /// astcls row matches, the subquery yields NULL and the label is only pre_text||post_text.
        /// If more than one row matches, Oracle raises an error for the whole query, so astcls_code
        /// has to identify one astcls row.
        /// </summary>
        public static DataTable PROBLDROM_ASTCLS_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||(select nvl(description, astcls_code) from astcls where astcls_code = r.astcls_code )||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM probldrom r INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'PROBLDROM' AND ct.cadtable_field = 'ASTCLS_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Looks up the type description by the pair of class code and type code, so a type code is
        /// resolved within the room's class. nvl falls back to astclstype_code when the description
        /// is null. As in PROBLDROM_ASTCLS_CODE, the subquery must match at most one row or the
        /// whole query fails.
        /// </summary>
        public static DataTable PROBLDROM_ASTCLSTYPE_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||(select nvl(description, astclstype_code) from astclstype where astcls_code = r.astcls_code and astclstype_code = r.astclstype_code)||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM probldrom r INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'PROBLDROM' AND ct.cadtable_field = 'ASTCLSTYPE_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Prints the stored ASTAREATYPE_CODE without any lookup, unlike the class and type labels
        /// above, so the drawing shows the code itself.
        /// </summary>
        public static DataTable PROBLDROM_ASTAREATYPE_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||r.ASTAREATYPE_CODE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM probldrom r INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'PROBLDROM' AND ct.cadtable_field = 'ASTAREATYPE_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Rounds NTA to two decimals before Oracle turns the number into text for ||. For example,
        /// 12.345 becomes 12.35, and 12.5 prints as 12.5, because the implicit conversion drops
        /// trailing zeros instead of padding to two places.
        /// </summary>
        public static DataTable PROBLDROM_NTA(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||round(r.NTA,2)||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM probldrom r INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'PROBLDROM' AND ct.cadtable_field = 'NTA' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints PERIMETER without rounding, so the label carries every decimal that is stored;
        /// 17.12345 prints as 17.12345, while NTA above is cut to two places.
        /// </summary>
        public static DataTable PROBLDROM_PERIMETER(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||r.PERIMETER||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM probldrom r INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'PROBLDROM' AND ct.cadtable_field = 'PERIMETER' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// OBJINF labels come straight from objinf, not from rooms. The handle and the building and
        /// floor codes are the object's own, and there is no delete-flag filter, so every objinf
        /// row with a handle on the requested floor gets a line. This method sets proland_code to
        /// null, while the other OBJINF methods return o.proland_code.
        /// </summary>
        public static DataTable OBJINF_OBJINF_ID(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT o.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.OBJINF_ID||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, o.probld_code, o.probldfloor_code, null as proland_code FROM objinf o INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'OBJINF' AND ct.cadtable_field = 'OBJINF_ID' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND o.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the object's group code as stored. Rows are matched on the object's own
        /// probld_code and probldfloor_code, and in Oracle a NULL never equals a literal, so an
        /// object with null codes never matches any requested floor.
        /// </summary>
        public static DataTable OBJINF_OBJGRP_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT o.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.OBJGRP_CODE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, o.probld_code, o.probldfloor_code, o.proland_code FROM objinf o INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'OBJINF' AND ct.cadtable_field = 'OBJGRP_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND o.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The same objinf query as OBJINF_OBJGRP_CODE, with OBJGRP_TYPE as the value and the
        /// OBJINF / OBJGRP_TYPE setting.
        /// </summary>
        public static DataTable OBJINF_OBJGRP_TYPE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT o.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.OBJGRP_TYPE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, o.probld_code, o.probldfloor_code, o.proland_code FROM objinf o INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'OBJINF' AND ct.cadtable_field = 'OBJGRP_TYPE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND o.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints objinf.OBJ_TAG under the OBJINF / OBJ_TAG setting on the object's own handle.
        /// KEYINFO_OBJ_TAG prints the same column, but under KEYINFO / OBJ_TAG and on the room's
        /// handle, so the two labels can be switched on separately.
        /// </summary>
        public static DataTable OBJINF_OBJ_TAG(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT o.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.OBJ_TAG||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, o.probld_code, o.probldfloor_code, o.proland_code FROM objinf o INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'OBJINF' AND ct.cadtable_field = 'OBJ_TAG' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND o.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Uses the object's description; a null description leaves only the pre and post text in
        /// the line.
        /// </summary>
        public static DataTable OBJINF_DESCRIPTION(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT o.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.DESCRIPTION||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, o.probld_code, o.probldfloor_code, o.proland_code FROM objinf o INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'OBJINF' AND ct.cadtable_field = 'DESCRIPTION' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND o.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Rounds OBJ_AREA to two decimals, so 3.456 prints as 3.46 and 3.4 prints as 3.4, without
        /// a padded zero.
        /// </summary>
        public static DataTable OBJINF_OBJ_AREA(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT o.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||ROUND(o.OBJ_AREA,2)||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, o.probld_code, o.probldfloor_code, o.proland_code FROM objinf o INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'OBJINF' AND ct.cadtable_field = 'OBJ_AREA' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND o.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints OBJ_LENGTH without rounding, unlike OBJ_AREA, so it shows as many decimals as are
        /// stored.
        /// </summary>
        public static DataTable OBJINF_OBJ_LENGTH(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT o.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.OBJ_LENGTH||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, o.probld_code, o.probldfloor_code, o.proland_code FROM objinf o INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'OBJINF' AND ct.cadtable_field = 'OBJ_LENGTH' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND o.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints UNIT_DESC as stored, through the same objinf query and the OBJINF / UNIT_DESC
        /// setting.
        /// </summary>
        public static DataTable OBJINF_UNIT_DESC(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT o.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.UNIT_DESC||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, o.probld_code, o.probldfloor_code, o.proland_code FROM objinf o INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'OBJINF' AND ct.cadtable_field = 'UNIT_DESC' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND o.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Oracle's implicit number-to-text conversion prints a count of 3 as 3, and a null count
        /// leaves only the pre and post text.
        /// </summary>
        public static DataTable OBJINF_OBJCOUNT(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT o.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.OBJCOUNT||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, o.probld_code, o.probldfloor_code, o.proland_code FROM objinf o INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'OBJINF' AND ct.cadtable_field = 'OBJCOUNT' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND o.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }


        /// <summary>
        /// Puts lease labels on the rooms a lease covers, counting only leases whose status has
        /// invoice_flag set. A lease link joins a room when the building codes match and either the
        /// room code or the flat code matches, so a lease recorded by flat lands on every undeleted
        /// room of that flat. When more than one such lease touches the room, the correlated count
        /// replaces the value with 'Flere'. Example: two invoiced leases on room 101 give a count
        /// of 2, so each of the room's rows reads pre_text||'Flere'||post_text; with one lease, the
        /// row shows its LEASE_IDENT.
        /// </summary>
        public static DataTable LEALEASE_LEASE_IDENT(string probld_code, string probldfloor_code)
        {
            // The outer filter uses lp.probld_code and r.probldfloor_code, so the building comes
            // from the lease link and the floor from the room. The count is worked out for each
            // output row, but every row of the same room gets the same count, so when the room has
            // several invoiced leases, all of its rows show 'Flere'.
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from leasepro inner join lealease on lealease.lealease_id=leasepro.lealease_id inner join leastatus on leastatus.lea_status=lealease.lea_status and nvl(invoice_flag,0) <> 0 where probld_code = r.probld_code and (probldrom_code = r.probldrom_code or probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text||l.LEASE_IDENT||ct.post_text end  as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, r.probldfloor_code, lp.proland_code FROM lealease l INNER JOIN leasepro lp ON l.lealease_id=lp.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status AND nvl(s.invoice_flag,0) <> 0 INNER JOIN probldrom r ON lp.probld_code = r.probld_code and (lp.probldrom_code = r.probldrom_code or lp.probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEALEASE' AND ct.cadtable_field = 'LEASE_IDENT' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The same lease query as LEALEASE_LEASE_IDENT, with the lease description as the
        /// single-lease value. The 'Flere' rule and the invoice_flag status filter are copied
        /// unchanged, so a change to either has to be made in every LEALEASE method.
        /// </summary>
        public static DataTable LEALEASE_DESCRIPTION(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from leasepro inner join lealease on lealease.lealease_id=leasepro.lealease_id inner join leastatus on leastatus.lea_status=lealease.lea_status and nvl(invoice_flag,0) <> 0 where probld_code = r.probld_code and (probldrom_code = r.probldrom_code or probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text||l.DESCRIPTION||ct.post_text end  as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, r.probldfloor_code, lp.proland_code FROM lealease l INNER JOIN leasepro lp ON l.lealease_id=lp.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN probldrom r ON lp.probld_code = r.probld_code and (lp.probldrom_code = r.probldrom_code or lp.probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEALEASE' AND ct.cadtable_field = 'DESCRIPTION' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the lease's CONTR_FSUSER_CODE as stored, with no lookup of the user it names; the
        /// 'Flere' rule still applies.
        /// </summary>
        public static DataTable LEALEASE_CONTR_FSUSER_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from leasepro inner join lealease on lealease.lealease_id=leasepro.lealease_id inner join leastatus on leastatus.lea_status=lealease.lea_status and nvl(invoice_flag,0) <> 0 where probld_code = r.probld_code and (probldrom_code = r.probldrom_code or probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text||l.CONTR_FSUSER_CODE||ct.post_text end  as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, r.probldfloor_code, lp.proland_code FROM lealease l INNER JOIN leasepro lp ON l.lealease_id=lp.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN probldrom r ON lp.probld_code = r.probld_code and (lp.probldrom_code = r.probldrom_code or lp.probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEALEASE' AND ct.cadtable_field = 'CONTR_FSUSER_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the lease type code as stored, under the LEALEASE / LEA_TYPE setting and the same
        /// 'Flere' rule.
        /// </summary>
        public static DataTable LEALEASE_LEA_TYPE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from leasepro inner join lealease on lealease.lealease_id=leasepro.lealease_id inner join leastatus on leastatus.lea_status=lealease.lea_status and nvl(invoice_flag,0) <> 0 where probld_code = r.probld_code and (probldrom_code = r.probldrom_code or probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text||l.LEA_TYPE||ct.post_text end  as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, r.probldfloor_code, lp.proland_code FROM lealease l INNER JOIN leasepro lp ON l.lealease_id=lp.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN probldrom r ON lp.probld_code = r.probld_code and (lp.probldrom_code = r.probldrom_code or lp.probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEALEASE' AND ct.cadtable_field = 'LEA_TYPE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the status code. Only statuses with invoice_flag set pass the join, so a lease in
        /// any other status never shows here.
        /// </summary>
        public static DataTable LEALEASE_LEA_STATUS(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from leasepro inner join lealease on lealease.lealease_id=leasepro.lealease_id inner join leastatus on leastatus.lea_status=lealease.lea_status and nvl(invoice_flag,0) <> 0 where probld_code = r.probld_code and (probldrom_code = r.probldrom_code or probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text||l.LEA_STATUS||ct.post_text end  as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, r.probldfloor_code, lp.proland_code FROM lealease l INNER JOIN leasepro lp ON l.lealease_id=lp.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN probldrom r ON lp.probld_code = r.probld_code and (lp.probldrom_code = r.probldrom_code or lp.probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEALEASE' AND ct.cadtable_field = 'LEA_STATUS' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Adds the leaserep rows with pay_flag set, and their ecorep, to print the paying party's
        /// name. The count subquery joins leaserep with the same flag, so it counts lease-party
        /// pairs. A single lease with two paying parties therefore already counts 2 and shows
        /// 'Flere', and the main join gives one row per party.
        /// </summary>
        public static DataTable LEALEASE_ECOREP_PAY(string probld_code, string probldfloor_code)
        {
            // The count and the main join are separate statements of the same rule, so a change to
            // the pay_flag condition has to be made in both places or the 'Flere' decision will no
            // longer match the rows returned.
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from leasepro inner join lealease on lealease.lealease_id=leasepro.lealease_id inner join leaserep on lealease.lealease_id = leaserep.lealease_id and nvl(leaserep.pay_flag,0) <> 0 inner join leastatus on leastatus.lea_status=lealease.lea_status and nvl(invoice_flag,0) <> 0 where probld_code = r.probld_code and (probldrom_code = r.probldrom_code or probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text||e.NAME||ct.post_text end  as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, r.probldfloor_code, lp.proland_code FROM lealease l INNER JOIN leasepro lp ON l.lealease_id=lp.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN probldrom r ON lp.probld_code = r.probld_code and (lp.probldrom_code = r.probldrom_code or lp.probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 INNER JOIN leaserep lr ON l.lealease_id = lr.lealease_id AND nvl(lr.pay_flag,0) <> 0 INNER JOIN ecorep e ON lr.ecorep_id = e.ecorep_id INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEALEASE' AND ct.cadtable_field = 'ECOREP_PAY' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The same as LEALEASE_ECOREP_PAY, with contract_flag in place of pay_flag in both the
        /// join and the count, so the party marked on the lease by contract_flag is named.
        /// </summary>
        public static DataTable LEALEASE_ECOREP_CONTRACT(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from leasepro inner join lealease on lealease.lealease_id=leasepro.lealease_id inner join leaserep on lealease.lealease_id = leaserep.lealease_id and nvl(leaserep.contract_flag,0) <> 0 inner join leastatus on leastatus.lea_status=lealease.lea_status and nvl(invoice_flag,0) <> 0 where probld_code = r.probld_code and (probldrom_code = r.probldrom_code or probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text||e.NAME||ct.post_text end  as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, r.probldfloor_code, lp.proland_code FROM lealease l INNER JOIN leasepro lp ON l.lealease_id=lp.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN probldrom r ON lp.probld_code = r.probld_code and (lp.probldrom_code = r.probldrom_code or lp.probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 INNER JOIN leaserep lr ON l.lealease_id = lr.lealease_id AND nvl(lr.contract_flag,0) <> 0 INNER JOIN ecorep e ON lr.ecorep_id = e.ecorep_id INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEALEASE' AND ct.cadtable_field = 'ECOREP_CONTRACT' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Formats the start date with the fixed 'dd.mm.yyyy' mask, with a two-digit day and month
        /// and a four-digit year, so the text does not depend on the session's date settings. A
        /// null date leaves only the pre and post text.
        /// </summary>
        public static DataTable LEALEASE_RENT_START_DATE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from leasepro inner join lealease on lealease.lealease_id=leasepro.lealease_id inner join leastatus on leastatus.lea_status=lealease.lea_status and nvl(invoice_flag,0) <> 0 where probld_code = r.probld_code and (probldrom_code = r.probldrom_code or probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text||to_char(l.RENT_START_DATE,'dd.mm.yyyy')||ct.post_text end  as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, r.probldfloor_code, lp.proland_code FROM lealease l INNER JOIN leasepro lp ON l.lealease_id=lp.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN probldrom r ON lp.probld_code = r.probld_code and (lp.probldrom_code = r.probldrom_code or lp.probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEALEASE' AND ct.cadtable_field = 'RENT_START_DATE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The same as LEALEASE_RENT_START_DATE for RENT_END_DATE. A lease with no end date still
        /// appears, with nothing between pre_text and post_text.
        /// </summary>
        public static DataTable LEALEASE_RENT_END_DATE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from leasepro inner join lealease on lealease.lealease_id=leasepro.lealease_id inner join leastatus on leastatus.lea_status=lealease.lea_status and nvl(invoice_flag,0) <> 0 where probld_code = r.probld_code and (probldrom_code = r.probldrom_code or probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text||to_char(l.RENT_END_DATE,'dd.mm.yyyy')||ct.post_text end  as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, r.probldfloor_code, lp.proland_code FROM lealease l INNER JOIN leasepro lp ON l.lealease_id=lp.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN probldrom r ON lp.probld_code = r.probld_code and (lp.probldrom_code = r.probldrom_code or lp.probldflat_code = r.probldflat_code) and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEALEASE' AND ct.cadtable_field = 'RENT_END_DATE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// LEASEPRO labels show values from each lease-to-room link, one row per link. Unlike
        /// LEALEASE, the room join needs the room code to match and ignores flat codes, there is no
        /// 'Flere' rule, and both filter codes come from leasepro. The lease's status must still
        /// have invoice_flag set, and the handle is the room's.
        /// </summary>
        public static DataTable LEASEPRO_DATE_FROM(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||to_char(lp.DATE_FROM,'dd.mm.yyyy')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, lp.probldfloor_code, lp.proland_code FROM leasepro lp INNER JOIN probldrom r ON lp.probld_code = r.probld_code and lp.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN lealease l on lp.lealease_id = l.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEASEPRO' AND ct.cadtable_field = 'DATE_FROM' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The same link query as LEASEPRO_DATE_FROM, printing DATE_TO with the 'dd.mm.yyyy' mask;
        /// an open-ended link with a null date shows only the pre and post text.
        /// </summary>
        public static DataTable LEASEPRO_DATE_TO(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||to_char(lp.DATE_TO,'dd.mm.yyyy')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, lp.probldfloor_code, lp.proland_code FROM leasepro lp INNER JOIN probldrom r ON lp.probld_code = r.probld_code and lp.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN lealease l on lp.lealease_id = l.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEASEPRO' AND ct.cadtable_field = 'DATE_TO' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Rounds the link's AREA to two decimals; Oracle rounds a NUMBER half away from zero, so
        /// 25.005 prints as 25.01.
        /// </summary>
        public static DataTable LEASEPRO_AREA(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||ROUND(lp.AREA,2)||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, lp.probldfloor_code, lp.proland_code FROM leasepro lp INNER JOIN probldrom r ON lp.probld_code = r.probld_code and lp.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN lealease l on lp.lealease_id = l.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEASEPRO' AND ct.cadtable_field = 'AREA' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints COST_SQ without rounding, through Oracle's default number-to-text conversion,
        /// with no currency symbol or thousands separator.
        /// </summary>
        public static DataTable LEASEPRO_COST_SQ(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||lp.COST_SQ||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, lp.probldfloor_code, lp.proland_code FROM leasepro lp INNER JOIN probldrom r ON lp.probld_code = r.probld_code and lp.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN lealease l on lp.lealease_id = l.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEASEPRO' AND ct.cadtable_field = 'COST_SQ' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints COST_MONTH the same way as COST_SQ, unrounded and unformatted.
        /// </summary>
        public static DataTable LEASEPRO_COST_MONTH(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||lp.COST_MONTH||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, lp.probldfloor_code, lp.proland_code FROM leasepro lp INNER JOIN probldrom r ON lp.probld_code = r.probld_code and lp.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN lealease l on lp.lealease_id = l.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEASEPRO' AND ct.cadtable_field = 'COST_MONTH' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints COST_YEAR the same way as COST_SQ, unrounded and unformatted.
        /// </summary>
        public static DataTable LEASEPRO_COST_YEAR(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||lp.COST_YEAR||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, lp.probldfloor_code, lp.proland_code FROM leasepro lp INNER JOIN probldrom r ON lp.probld_code = r.probld_code and lp.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN lealease l on lp.lealease_id = l.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEASEPRO' AND ct.cadtable_field = 'COST_YEAR' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints COMMON_PCT as stored. No percent sign is added, so any sign has to come from
        /// pre_text or post_text.
        /// </summary>
        public static DataTable LEASEPRO_COMMON_PCT(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||lp.COMMON_PCT||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, lp.probldfloor_code, lp.proland_code FROM leasepro lp INNER JOIN probldrom r ON lp.probld_code = r.probld_code and lp.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN lealease l on lp.lealease_id = l.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEASEPRO' AND ct.cadtable_field = 'COMMON_PCT' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints SHARE_PCT as stored; as with COMMON_PCT, any unit text comes from the cadtext
        /// setting.
        /// </summary>
        public static DataTable LEASEPRO_SHARE_PCT(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||lp.SHARE_PCT||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, lp.probld_code, lp.probldfloor_code, lp.proland_code FROM leasepro lp INNER JOIN probldrom r ON lp.probld_code = r.probld_code and lp.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN lealease l on lp.lealease_id = l.lealease_id INNER JOIN leastatus s ON l.lea_status = s.lea_status  AND nvl(s.invoice_flag,0) <> 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'LEASEPRO' AND ct.cadtable_field = 'SHARE_PCT' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// MWORDER labels give one row per work order on the undeleted room that the order names by
        /// building and room code. A room with three orders gets three lines on the same handle,
        /// all with the same sorting value. The building and floor codes come from the room and
        /// proland_code from the order.
        /// </summary>
        public static DataTable MWORDER_MWORDER_ID(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||wo.MWORDER_ID||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, wo.proland_code FROM mworder wo INNER JOIN probldrom r ON wo.probld_code = r.probld_code and wo.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWORDER' AND ct.cadtable_field = 'MWORDER_ID' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the order's description under the MWORDER / DESCRIPTION setting; a null
        /// description leaves only the pre and post text.
        /// </summary>
        public static DataTable MWORDER_DESCRIPTION(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||wo.DESCRIPTION||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, wo.proland_code FROM mworder wo INNER JOIN probldrom r ON wo.probld_code = r.probld_code and wo.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWORDER' AND ct.cadtable_field = 'DESCRIPTION' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the order's status code as stored, with no lookup of a status name.
        /// </summary>
        public static DataTable MWORDER_MWORDER_STATUS(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||wo.MWORDER_STATUS||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, wo.proland_code FROM mworder wo INNER JOIN probldrom r ON wo.probld_code = r.probld_code and wo.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWORDER' AND ct.cadtable_field = 'MWORDER_STATUS' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Joins the date to the text without to_char, so Oracle converts it with the session's NLS
        /// date format. The same order can therefore print differently in sessions with different
        /// settings, while the lease dates above use a fixed mask.
        /// </summary>
        public static DataTable MWORDER_ORDER_START_DATE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||wo.ORDER_START_DATE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, wo.proland_code FROM mworder wo INNER JOIN probldrom r ON wo.probld_code = r.probld_code and wo.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWORDER' AND ct.cadtable_field = 'ORDER_START_DATE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Uses the same implicit date conversion as MWORDER_ORDER_START_DATE. An order with a null
        /// completion date still gets a line, with only the pre and post text.
        /// </summary>
        public static DataTable MWORDER_ORDER_COMPLETE_DATE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||wo.ORDER_COMPLETE_DATE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, wo.proland_code FROM mworder wo INNER JOIN probldrom r ON wo.probld_code = r.probld_code and wo.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWORDER' AND ct.cadtable_field = 'ORDER_COMPLETE_DATE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the workshop code stored on the order; CCROMSERVICE_MWORKSHOP_CODE reads the
        /// column of the same name from ccromservice under its own setting.
        /// </summary>
        public static DataTable MWORDER_MWORKSHOP_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||wo.MWORKSHOP_CODE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, wo.proland_code FROM mworder wo INNER JOIN probldrom r ON wo.probld_code = r.probld_code and wo.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWORDER' AND ct.cadtable_field = 'MWORKSHOP_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the priority code as stored, under the MWORDER / MWOPRIO_CODE setting.
        /// </summary>
        public static DataTable MWORDER_MWOPRIO_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||wo.MWOPRIO_CODE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, wo.proland_code FROM mworder wo INNER JOIN probldrom r ON wo.probld_code = r.probld_code and wo.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWORDER' AND ct.cadtable_field = 'MWOPRIO_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the vendor's name from mvendor, matched on both the vendor code and
        /// ecocompany_code. An order without a vendor, or without a matching vendor row, drops out
        /// of the inner join and gets no line at all.
        /// </summary>
        public static DataTable MWORDER_VENDOR_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||v.VENDOR_NAME||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, wo.proland_code FROM mworder wo INNER JOIN probldrom r ON wo.probld_code = r.probld_code and wo.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN mvendor v ON wo.mvendor_code = v.mvendor_code AND wo.ecocompany_code = v.ecocompany_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWORDER' AND ct.cadtable_field = 'VENDOR_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// MWREQ labels give one row per request linked to a room. The handle comes from the room,
        /// but the building, floor and land codes come from the request, so the floor filter uses
        /// the request's own probldfloor_code.
        /// </summary>
        public static DataTable MWREQ_MWREQ_ID(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||q.MWREQ_ID||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, q.probld_code, q.probldfloor_code, q.proland_code FROM mwreq q INNER JOIN probldrom r ON q.probld_code = r.probld_code and q.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWREQ' AND ct.cadtable_field = 'MWREQ_ID' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the request status code as stored, under the MWREQ / MWREQ_STATUS setting.
        /// </summary>
        public static DataTable MWREQ_MWREQ_STATUS(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||q.MWREQ_STATUS||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, q.probld_code, q.probldfloor_code, q.proland_code FROM mwreq q INNER JOIN probldrom r ON q.probld_code = r.probld_code and q.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWREQ' AND ct.cadtable_field = 'MWREQ_STATUS' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the request type code as stored, under the MWREQ / MWREQ_TYPE setting.
        /// </summary>
        public static DataTable MWREQ_MWREQ_TYPE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||q.MWREQ_TYPE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, q.probld_code, q.probldfloor_code, q.proland_code FROM mwreq q INNER JOIN probldrom r ON q.probld_code = r.probld_code and q.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWREQ' AND ct.cadtable_field = 'MWREQ_TYPE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Prints the request's description; a null value leaves only the pre and post text.
        /// </summary>
        public static DataTable MWREQ_DESCRIPTION(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||q.DESCRIPTION||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, q.probld_code, q.probldfloor_code, q.proland_code FROM mwreq q INNER JOIN probldrom r ON q.probld_code = r.probld_code and q.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWREQ' AND ct.cadtable_field = 'DESCRIPTION' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the whole NOTES text, since nothing here shortens it, so the drawing gets the
        /// notes at full length.
        /// </summary>
        public static DataTable MWREQ_NOTES(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||q.NOTES||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, q.probld_code, q.probldfloor_code, q.proland_code FROM mwreq q INNER JOIN probldrom r ON q.probld_code = r.probld_code and q.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWREQ' AND ct.cadtable_field = 'NOTES' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Joins the creation date to the text without to_char, so its format follows the session's
        /// NLS date setting, as in the MWORDER date labels.
        /// </summary>
        public static DataTable MWREQ_REQUEST_CREATED_DATE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||q.REQUEST_CREATED_DATE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, q.probld_code, q.probldfloor_code, q.proland_code FROM mwreq q INNER JOIN probldrom r ON q.probld_code = r.probld_code and q.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWREQ' AND ct.cadtable_field = 'REQUEST_CREATED_DATE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints REQUEST_BY as stored on the request.
        /// </summary>
        public static DataTable MWREQ_REQUEST_BY(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||q.REQUEST_BY||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, q.probld_code, q.probldfloor_code, q.proland_code FROM mwreq q INNER JOIN probldrom r ON q.probld_code = r.probld_code and q.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWREQ' AND ct.cadtable_field = 'REQUEST_BY' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints REQUEST_PHONE as stored, with no formatting added.
        /// </summary>
        public static DataTable MWREQ_REQUEST_PHONE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||q.REQUEST_PHONE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, q.probld_code, q.probldfloor_code, q.proland_code FROM mwreq q INNER JOIN probldrom r ON q.probld_code = r.probld_code and q.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWREQ' AND ct.cadtable_field = 'REQUEST_PHONE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the code of the user who created the request, as stored, with no lookup of a
        /// name.
        /// </summary>
        public static DataTable MWREQ_FSUSER_CODE_CREAT(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||q.FSUSER_CODE_CREAT||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, q.probld_code, q.probldfloor_code, q.proland_code FROM mwreq q INNER JOIN probldrom r ON q.probld_code = r.probld_code and q.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWREQ' AND ct.cadtable_field = 'FSUSER_CODE_CREAT' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the code of the responsible user, as stored, under the MWREQ / FSUSER_CODE_RESP
        /// setting.
        /// </summary>
        public static DataTable MWREQ_FSUSER_CODE_RESP(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||q.FSUSER_CODE_RESP||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, q.probld_code, q.probldfloor_code, q.proland_code FROM mwreq q INNER JOIN probldrom r ON q.probld_code = r.probld_code and q.probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'MWREQ' AND ct.cadtable_field = 'FSUSER_CODE_RESP' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// KEYINFO labels walk from key info to its object, then through keyrom to each room the
        /// key is linked to, and put the label on that room's handle. A key linked to two rooms
        /// gives a line on each, and a room with two keys gets two lines for each setting. In every
        /// KEYINFO method from here to KEYINFO_KEYNUMBER, proland_code is null.
        /// </summary>
        public static DataTable KEYINFO_OBJINF_ID(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||k.OBJINF_ID||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyinfo k INNER JOIN objinf o ON k.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYINFO' AND ct.cadtable_field = 'OBJINF_ID' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the key object's tag from objinf. KEYINFO_OBJ_TAG2 reads the same KEYINFO /
        /// OBJ_TAG setting but labels the key object's own handle, so switching that setting on
        /// drives both labels.
        /// </summary>
        public static DataTable KEYINFO_OBJ_TAG(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.OBJ_TAG||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyinfo k INNER JOIN objinf o ON k.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYINFO' AND ct.cadtable_field = 'OBJ_TAG' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Takes the description from objinf, the key's object, not from keyinfo.
        /// </summary>
        public static DataTable KEYINFO_DESCRIPTION(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.DESCRIPTION||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyinfo k INNER JOIN objinf o ON k.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYINFO' AND ct.cadtable_field = 'DESCRIPTION' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Takes OBJCOUNT from objinf, the key's object, printed through the implicit
        /// number-to-text conversion.
        /// </summary>
        public static DataTable KEYINFO_OBJCOUNT(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.OBJCOUNT||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyinfo k INNER JOIN objinf o ON k.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYINFO' AND ct.cadtable_field = 'OBJCOUNT' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Takes KEY_DESC from keyinfo itself.
        /// </summary>
        public static DataTable KEYINFO_KEY_DESC(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||k.KEY_DESC||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyinfo k INNER JOIN objinf o ON k.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYINFO' AND ct.cadtable_field = 'KEY_DESC' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the keyinfo KEYLOCKER value as stored.
        /// </summary>
        public static DataTable KEYINFO_KEYLOCKER(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||k.KEYLOCKER||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyinfo k INNER JOIN objinf o ON k.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYINFO' AND ct.cadtable_field = 'KEYLOCKER' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the keyinfo KEYLOCKER_DRAW value as stored, under its own setting.
        /// </summary>
        public static DataTable KEYINFO_KEYLOCKER_DRAW(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||k.KEYLOCKER_DRAW||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyinfo k INNER JOIN objinf o ON k.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYINFO' AND ct.cadtable_field = 'KEYLOCKER_DRAW' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints the keyinfo LOCKER_POS value as stored.
        /// </summary>
        public static DataTable KEYINFO_LOCKER_POS(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||k.LOCKER_POS||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyinfo k INNER JOIN objinf o ON k.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYINFO' AND ct.cadtable_field = 'LOCKER_POS' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Maps the key's delete flag to one of two fixed words: NULL and 0 both give 'Aktiv'
        /// through nvl, and any other value, such as 1 or -1, gives 'Deaktivert'. Keys are not
        /// filtered by this flag, so keys marked this way still get lines; only the room's own
        /// delete flag removes rows.
        /// </summary>
        public static DataTable KEYINFO_DELETE_FLAG(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||decode (NVL(k.DELETE_FLAG,0), 0, 'Aktiv', 'Deaktivert')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyinfo k INNER JOIN objinf o ON k.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYINFO' AND ct.cadtable_field = 'DELETE_FLAG' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints KEYNUMBER from keyinfo as stored.
        /// </summary>
        public static DataTable KEYINFO_KEYNUMBER(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||k.KEYNUMBER||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyinfo k INNER JOIN objinf o ON k.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYINFO' AND ct.cadtable_field = 'KEYNUMBER' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Joins proland with an inner join, so a key object whose related object has no matching
        /// proland row gets no line. A key object related to several objects through objrel gets
        /// one line per relation, each with the same tag text.
        /// </summary>
        public static DataTable KEYINFO_OBJ_TAG2(string probld_code, string probldfloor_code)
        {
            // Reaches the land through objrel, from objinf_id_1, the key object, to objinf_id_2,
            // the related object, and then to proland. The line is keyed to the key object's own
            // handle, so probld_code and probldfloor_code are the key object's own, as for the
            // OBJINF labels, and proland_code comes from proland. This method reads the same
            // cadtext setting (KEYINFO / OBJ_TAG) as KEYINFO_OBJ_TAG.
            string s_sql = "select * from (SELECT o.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||o.OBJ_TAG||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, o.probld_code, o.probldfloor_code, l.proland_code FROM keyinfo k INNER JOIN objinf o ON k.objinf_id = o.objinf_id INNER JOIN objrel obr ON obr.objinf_id_1 = o.objinf_id INNER JOIN objinf obj ON obr.objinf_id_2 = obj.objinf_id INNER JOIN proland l ON obj.proland_code = l.proland_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYINFO' AND ct.cadtable_field = 'OBJ_TAG' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND o.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// KEYECOREP labels show who holds a key: keyecorep links a party in ecorep to a key
        /// object, and keyrom places that object in rooms. This method prints the party's name
        /// rather than the id, with one row for each party, key and room combination, on the room's
        /// handle.
        /// </summary>
        public static DataTable KEYECOREP_ECOREP_ID(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||e.name||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyecorep ke INNER JOIN ecorep e ON ke.ecorep_id = e.ecorep_id INNER JOIN objinf o ON ke.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYECOREP' AND ct.cadtable_field = 'ECOREP_ID' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Formats checkout_time with 'DD.MM.YYYY', so any time of day stored with it is left out
        /// of the label.
        /// </summary>
        public static DataTable KEYECOREP_CHECKOUT_TIME(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||to_char(ke.checkout_time, 'DD.MM.YYYY')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyecorep ke INNER JOIN ecorep e ON ke.ecorep_id = e.ecorep_id INNER JOIN objinf o ON ke.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYECOREP' AND ct.cadtable_field = 'CHECKOUT_TIME' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Formats expires_date with the same fixed mask; a checkout with no expiry date shows only
        /// the pre and post text.
        /// </summary>
        public static DataTable KEYECOREP_EXPIRES_DATE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||to_char(ke.expires_date, 'DD.MM.YYYY')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyecorep ke INNER JOIN ecorep e ON ke.ecorep_id = e.ecorep_id INNER JOIN objinf o ON ke.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYECOREP' AND ct.cadtable_field = 'EXPIRES_DATE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Formats checkin_time with the same mask; a key that has not been checked in has a null
        /// time and shows no date.
        /// </summary>
        public static DataTable KEYECOREP_CHECKIN_TIME(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||to_char(ke.checkin_time, 'DD.MM.YYYY')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM keyecorep ke INNER JOIN ecorep e ON ke.ecorep_id = e.ecorep_id INNER JOIN objinf o ON ke.objinf_id = o.objinf_id INNER JOIN keyrom kr ON kr.objinf_id = o.objinf_id INNER JOIN probldrom r ON kr.probld_code = r.probld_code AND kr.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'KEYECOREP' AND ct.cadtable_field = 'CHECKIN_TIME' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// CCROMSERVICE labels read the room's cleaning service rows, one line per ccromservice row
        /// on an undeleted room, placed on the room's handle.
        /// </summary>
        public static DataTable CCROMSERVICE_MWORKSHOP_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||cc.MWORKSHOP_CODE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM ccromservice cc INNER JOIN probldrom r ON cc.probld_code = r.probld_code AND cc.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'CCROMSERVICE' AND ct.cadtable_field = 'MWORKSHOP_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints CCQAPROFILE_CODE from the service row as stored.
        /// </summary>
        public static DataTable CCROMSERVICE_CCQAPROFILE_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||cc.CCQAPROFILE_CODE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM ccromservice cc INNER JOIN probldrom r ON cc.probld_code = r.probld_code AND cc.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'CCROMSERVICE' AND ct.cadtable_field = 'CCQAPROFILE_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Takes PROBLDROMFC_TYPE from the room, not from ccromservice. It still appears only for
        /// rooms that have at least one ccromservice row, and once per such row.
        /// </summary>
        public static DataTable CCROMSERVICE_PROBLDROMFC_TYPE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||r.PROBLDROMFC_TYPE||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM ccromservice cc INNER JOIN probldrom r ON cc.probld_code = r.probld_code AND cc.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'CCROMSERVICE' AND ct.cadtable_field = 'PROBLDROMFC_TYPE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Rounds to one decimal: 12.25 prints as 12.3 and 12.0 prints as 12, because the implicit
        /// conversion drops the trailing zero.
        /// </summary>
        public static DataTable CCROMSERVICE_CLEANING_TIME_MIN(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||ROUND(cc.CLEANING_TIME_MIN,1)||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM ccromservice cc INNER JOIN probldrom r ON cc.probld_code = r.probld_code AND cc.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'CCROMSERVICE' AND ct.cadtable_field = 'CLEANING_TIME_MIN' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Rounds AVG_WEEK_FREQUENCY to one decimal, in the same way as CLEANING_TIME_MIN.
        /// </summary>
        public static DataTable CCROMSERVICE_AVG_WEEK_FREQUENCY(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||ROUND(cc.AVG_WEEK_FREQUENCY,1)||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM ccromservice cc INNER JOIN probldrom r ON cc.probld_code = r.probld_code AND cc.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'CCROMSERVICE' AND ct.cadtable_field = 'AVG_WEEK_FREQUENCY' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Rounds AVG_WEEK_CLS_TIME_HRS to one decimal.
        /// </summary>
        public static DataTable CCROMSERVICE_AVG_WEEK_CLS_TIME_HRS(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||ROUND(cc.AVG_WEEK_CLS_TIME_HRS,1)||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM ccromservice cc INNER JOIN probldrom r ON cc.probld_code = r.probld_code AND cc.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'CCROMSERVICE' AND ct.cadtable_field = 'AVG_WEEK_CLS_TIME_HRS' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Rounds AVG_YEAR_CLS_TIME_HRS to one decimal.
        /// </summary>
        public static DataTable CCROMSERVICE_AVG_YEAR_CLS_TIME_HRS(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||ROUND(cc.AVG_YEAR_CLS_TIME_HRS,1)||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM ccromservice cc INNER JOIN probldrom r ON cc.probld_code = r.probld_code AND cc.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'CCROMSERVICE' AND ct.cadtable_field = 'AVG_YEAR_CLS_TIME_HRS' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Looks up the task description in mwotask by code. An unknown code yields NULL and leaves
        /// only the pre and post text, while more than one mwotask row for a code makes Oracle
        /// raise an error for the query.
        /// </summary>
        public static DataTable CCROMSERVICE_MWOTASK_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text||(select description from mwotask where mwotask_code = cc.MWOTASK_CODE)||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM ccromservice cc INNER JOIN probldrom r ON cc.probld_code = r.probld_code AND cc.probldrom_code  = r.probldrom_code and nvl(r.delete_flag,0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'CCROMSERVICE' AND ct.cadtable_field = 'MWOTASK_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// FSEMPLOC labels give one line per employee placement in a room. They join fsemploc to
        /// fsemp by id and to the undeleted room by building and room code. Placements are not
        /// filtered by their dates, so both past and future placements show.
        /// </summary>
        public static DataTable FSEMPLOC_FSEMP_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text || e.fsemp_code || ct.post_text AS line_txt, ct.sort_order AS sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, NULL AS proland_code FROM fsemploc el INNER JOIN fsemp e ON el.fsemp_id = e.fsemp_id INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code AND NVL (r.delete_flag, 0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = SYS_CONTEXT ('USERENV', 'SESSION_USER') INNER JOIN cadtext ct ON     pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMPLOC' AND ct.cadtable_field = 'FSEMP_CODE' INNER JOIN cadtablefield ctf ON     ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle IS NOT NULL )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Joins the first and last name with one space. If either is NULL, || skips it but keeps
        /// the space, so a missing first name leaves a space before the last name.
        /// </summary>
        public static DataTable FSEMPLOC_FSEMP_FULLNAME(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text || e.first_name||' '||e.last_name || ct.post_text AS line_txt, ct.sort_order AS sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, NULL AS proland_code FROM fsemploc el INNER JOIN fsemp e ON el.fsemp_id = e.fsemp_id INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code AND NVL (r.delete_flag, 0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = SYS_CONTEXT ('USERENV', 'SESSION_USER') INNER JOIN cadtext ct ON     pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMPLOC' AND ct.cadtable_field = 'FSEMP_FULLNAME' INNER JOIN cadtablefield ctf ON     ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle IS NOT NULL )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Prints only the last name, one line per placement.
        /// </summary>
        public static DataTable FSEMPLOC_FSEMP_LNAME(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text || e.last_name || ct.post_text AS line_txt, ct.sort_order AS sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, NULL AS proland_code FROM fsemploc el INNER JOIN fsemp e ON el.fsemp_id = e.fsemp_id INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code AND NVL (r.delete_flag, 0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = SYS_CONTEXT ('USERENV', 'SESSION_USER') INNER JOIN cadtext ct ON     pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMPLOC' AND ct.cadtable_field = 'FSEMP_LNAME' INNER JOIN cadtablefield ctf ON     ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle IS NOT NULL )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Prints the employee's work phone as stored in fsemp.
        /// </summary>
        public static DataTable FSEMPLOC_FSEMP_WORK_PHONE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text || e.work_phone || ct.post_text AS line_txt, ct.sort_order AS sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, NULL AS proland_code FROM fsemploc el INNER JOIN fsemp e ON el.fsemp_id = e.fsemp_id INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code AND NVL (r.delete_flag, 0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = SYS_CONTEXT ('USERENV', 'SESSION_USER') INNER JOIN cadtext ct ON     pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMPLOC' AND ct.cadtable_field = 'FSEMP_WORK_PHONE' INNER JOIN cadtablefield ctf ON     ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle IS NOT NULL )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Reads the FSEMPLOC / FSEMP_FROMDATE setting and prints the placement's occ_from_date as
        /// day.month.four-digit year. A placement with no from date prints only the pre and post
        /// text.
        /// </summary>
        public static DataTable FSEMPLOC_NotFound(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text || to_char(el.occ_from_date, 'DD.MM.YYYY') || ct.post_text AS line_txt, ct.sort_order AS sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, NULL AS proland_code FROM fsemploc el INNER JOIN fsemp e ON el.fsemp_id = e.fsemp_id INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code AND NVL (r.delete_flag, 0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = SYS_CONTEXT ('USERENV', 'SESSION_USER') INNER JOIN cadtext ct ON     pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMPLOC' AND ct.cadtable_field =  'FSEMP_FROMDATE' INNER JOIN cadtablefield ctf ON     ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle IS NOT NULL )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Reads the FSEMPLOC / FSEMP_TODATE setting and prints occ_to_date with the same mask. An
        /// open placement with no end date prints only the pre and post text.
        /// </summary>
        public static DataTable FSEMPLOC_NotFound2(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text || to_char(el.occ_to_date, 'DD.MM.YYYY') || ct.post_text AS line_txt, ct.sort_order AS sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, NULL AS proland_code FROM fsemploc el INNER JOIN fsemp e ON el.fsemp_id = e.fsemp_id INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code AND NVL (r.delete_flag, 0) = 0 INNER JOIN cadparuser pu ON pu.fsuser_code = SYS_CONTEXT ('USERENV', 'SESSION_USER') INNER JOIN cadtext ct ON     pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMPLOC' AND ct.cadtable_field =  'FSEMP_TODATE' INNER JOIN cadtablefield ctf ON     ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle IS NOT NULL )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Looks up the room name in astrname by the room's astrname_code; here the room's delete
        /// filter sits in the where clause next to the handle test. A code with no astrname row
        /// yields NULL text, and two rows for one code make the query fail.
        /// </summary>
        public static DataTable PROBLDROM_ASTRNAME_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', ct.pre_text || (select roomname from astrname where astrname_code = r.astrname_code) || ct.post_text AS line_txt, ct.sort_order AS sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, NULL AS proland_code FROM probldrom r INNER JOIN cadparuser pu ON pu.fsuser_code = SYS_CONTEXT ('USERENV', 'SESSION_USER') INNER JOIN cadtext ct ON     pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'PROBLDROM' AND ct.cadtable_field = 'ASTRNAME_CODE' INNER JOIN cadtablefield ctf ON     ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE     ct.show_flag <> 0 AND r.cad_object_handle IS NOT NULL AND NVL (r.delete_flag, 0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Gives one line per astromspec row on the room, printing the room name for that row's
        /// astrname_code. When the room has more than one astromspec row, every one of its lines
        /// prints 'Flere' instead. Example: two spec rows give a count of 2, so both lines read
        /// pre_text||'Flere'||post_text.
        /// </summary>
        public static DataTable ASTROMSPEC_ASTRNAME_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from astromspec where probld_code = r.probld_code and probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text || (select roomname from astrname where astrname_code = rs.astrname_code) || ct.post_text end AS line_txt, ct.sort_order AS sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, NULL AS proland_code FROM astromspec rs INNER JOIN probldrom r ON rs.probld_code = r.probld_code AND rs.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = SYS_CONTEXT ('USERENV', 'SESSION_USER') INNER JOIN cadtext ct ON     pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'ASTROMSPEC' AND ct.cadtable_field = 'ASTRNAME_CODE' INNER JOIN cadtablefield ctf ON     ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE     ct.show_flag <> 0 AND r.cad_object_handle IS NOT NULL AND NVL (r.delete_flag, 0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// Looks up roomspec in astrspec by the pair of name code and spec code that astromspec
        /// stores; the 'Flere' rule is the same as in ASTROMSPEC_ASTRNAME_CODE.
        /// </summary>
        public static DataTable ASTROMSPEC_ASTRSPEC_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from astromspec where probld_code = r.probld_code and probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text || (select roomspec from astrspec where astrname_code = rs.astrname_code and astrspec_code = rs.astrspec_code) || ct.post_text end AS line_txt, ct.sort_order AS sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, NULL AS proland_code FROM astromspec rs INNER JOIN probldrom r ON rs.probld_code = r.probld_code AND rs.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = SYS_CONTEXT ('USERENV', 'SESSION_USER') INNER JOIN cadtext ct ON     pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'ASTROMSPEC' AND ct.cadtable_field = 'ASTRSPEC_CODE' INNER JOIN cadtablefield ctf ON     ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE     ct.show_flag <> 0 AND r.cad_object_handle IS NOT NULL AND NVL (r.delete_flag, 0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// to_char without a mask prints the capacity number as stored, so 12 prints as 12; with
        /// several spec rows, 'Flere' replaces it.
        /// </summary>
        public static DataTable ASTROMSPEC_ROOM_CAPASITY(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from astromspec where probld_code = r.probld_code and probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text || to_char(rs.room_capasity) || ct.post_text end  AS line_txt, ct.sort_order AS sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, NULL AS proland_code FROM astromspec rs INNER JOIN probldrom r ON rs.probld_code = r.probld_code AND rs.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = SYS_CONTEXT ('USERENV', 'SESSION_USER') INNER JOIN cadtext ct ON     pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'ASTROMSPEC' AND ct.cadtable_field = 'ROOM_CAPASITY' INNER JOIN cadtablefield ctf ON     ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE     ct.show_flag <> 0 AND r.cad_object_handle IS NOT NULL AND NVL (r.delete_flag, 0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Prints fsunit_type through to_char without a mask; the same 'Flere' rule applies when
        /// the room has several spec rows.
        /// </summary>
        public static DataTable ASTROMSPEC_FSUNIT_TYPE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.CAD_OBJECT_HANDLE, ctf.field_desc, 'AREATXT', case  when (select count(*) from astromspec where probld_code = r.probld_code and probldrom_code = r.probldrom_code and nvl(r.delete_flag,0) = 0 ) > 1 then ct.pre_text||'Flere'||ct.post_text else ct.pre_text || to_char(rs.fsunit_type) || ct.post_text end  AS line_txt, ct.sort_order AS sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, NULL AS proland_code FROM astromspec rs INNER JOIN probldrom r ON rs.probld_code = r.probld_code AND rs.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = SYS_CONTEXT ('USERENV', 'SESSION_USER') INNER JOIN cadtext ct ON     pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'ASTROMSPEC' AND ct.cadtable_field = 'FSUNIT_TYPE' INNER JOIN cadtablefield ctf ON     ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE     ct.show_flag <> 0 AND r.cad_object_handle IS NOT NULL AND NVL (r.delete_flag, 0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }

        /// <summary>
        /// Each row's list text comes from one query per room, so the text is the same on every row
        /// of that room and cannot differ between its placements.
        /// </summary>
        public static DataTable FSEMP_LAST_NAME(string probld_code, string probldfloor_code)
        {
            // FSEMP labels pass a query text, built for each room, and the separator ' / ' to
            // fs_util.post2string, and that result becomes the label. Rows still come from
            // fsemploc, so a room with three employee placements gets three lines that carry the
            // same text. The room's delete filter sits in the where clause here, not in the join;
            // for an inner join the effect is the same. The room's codes go into that query text
            // as quoted literals, with any quote in them doubled, as the codes are text.
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select fsemp.last_name from fsemp inner join fsemploc on fsemp.fsemp_id=fsemploc.fsemp_id where fsemploc.probld_code='''||replace(r.probld_code,'''','''''')||''' and fsemploc.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM fsemploc el INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMP' AND ct.cadtable_field = 'LAST_NAME' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The same as FSEMP_LAST_NAME, but the quoted query selects email_address. The FSEMP
        /// methods differ only in the column or joined table inside that quoted query and in the
        /// cadtable_field they read.
        /// </summary>
        public static DataTable FSEMP_EMAIL_ADDRESS(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select email_address from fsemp inner join fsemploc on fsemp.fsemp_id=fsemploc.fsemp_id where fsemploc.probld_code='''||replace(r.probld_code,'''','''''')||''' and fsemploc.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM fsemploc el INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMP' AND ct.cadtable_field = 'EMAIL_ADDRESS' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The quoted query selects work_phone; rows and room matching are as in FSEMP_LAST_NAME.
        /// </summary>
        public static DataTable FSEMP_WORK_PHONE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select work_phone from fsemp inner join fsemploc on fsemp.fsemp_id=fsemploc.fsemp_id where fsemploc.probld_code='''||replace(r.probld_code,'''','''''')||''' and fsemploc.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM fsemploc el INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMP' AND ct.cadtable_field = 'WORK_PHONE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The quoted query selects mobile_phone for the employees placed in the room.
        /// </summary>
        public static DataTable FSEMP_MOBILE_PHONE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select mobile_phone from fsemp inner join fsemploc on fsemp.fsemp_id=fsemploc.fsemp_id where fsemploc.probld_code='''||replace(r.probld_code,'''','''''')||''' and fsemploc.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM fsemploc el INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMP' AND ct.cadtable_field = 'MOBILE_PHONE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The quoted query selects emp_work_pct; no percent sign is added, so any sign comes from
        /// the cadtext text.
        /// </summary>
        public static DataTable FSEMP_EMP_WORK_PCT(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select emp_work_pct from fsemp inner join fsemploc on fsemp.fsemp_id=fsemploc.fsemp_id where fsemploc.probld_code='''||replace(r.probld_code,'''','''''')||''' and fsemploc.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM fsemploc el INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMP' AND ct.cadtable_field = 'EMP_WORK_PCT' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The quoted query selects fsemp_status as stored, with no lookup of a status name.
        /// </summary>
        public static DataTable FSEMP_FSEMP_STATUS(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select fsemp_status from fsemp inner join fsemploc on fsemp.fsemp_id=fsemploc.fsemp_id where fsemploc.probld_code='''||replace(r.probld_code,'''','''''')||''' and fsemploc.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM fsemploc el INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMP' AND ct.cadtable_field = 'FSEMP_STATUS' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The quoted query selects the employee's ecocompany_code, not the company name.
        /// </summary>
        public static DataTable FSEMP_ECOCOMPANY_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select ecocompany_code from fsemp inner join fsemploc on fsemp.fsemp_id=fsemploc.fsemp_id where fsemploc.probld_code='''||replace(r.probld_code,'''','''''')||''' and fsemploc.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM fsemploc el INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMP' AND ct.cadtable_field = 'ECOCOMPANY_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The quoted query adds ecocompany, joined on fsemp's ecocompany_code, so it returns no
        /// name for an employee without a matching ecocompany row.
        /// </summary>
        public static DataTable FSEMP_ECOCOMPANY_NAME(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select company_name from ecocompany inner join fsemp on ecocompany.ecocompany_code = fsemp.ecocompany_code inner join fsemploc on fsemp.fsemp_id=fsemploc.fsemp_id where fsemploc.probld_code='''||replace(r.probld_code,'''','''''')||''' and fsemploc.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM fsemploc el INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMP' AND ct.cadtable_field = 'ECOCOMPANY_NAME' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The quoted query selects the employee's ecoorg_code.
        /// </summary>
        public static DataTable FSEMP_ECOORG_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select ecoorg_code from fsemp inner join fsemploc on fsemp.fsemp_id=fsemploc.fsemp_id where fsemploc.probld_code='''||replace(r.probld_code,'''','''''')||''' and fsemploc.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM fsemploc el INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMP' AND ct.cadtable_field = 'ECOORG_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The quoted query joins ecoorg on fsemp's ecoorg_code to select the unit name; an
        /// employee without a matching ecoorg row adds no name.
        /// </summary>
        public static DataTable FSEMP_ECOORG_NAME(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select name from ecoorg inner join fsemp on ecoorg.ecoorg_code = fsemp.ecoorg_code inner join fsemploc on fsemp.fsemp_id=fsemploc.fsemp_id where fsemploc.probld_code='''||replace(r.probld_code,'''','''''')||''' and fsemploc.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM fsemploc el INNER JOIN probldrom r ON el.probld_code = r.probld_code AND el.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'FSEMP' AND ct.cadtable_field = 'ECOORG_NAME' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// ECOORG labels use proorg, which links organisation units to rooms, instead of employee
        /// placements. Rows come from proorg, and the quoted query selects the codes of the ecoorg
        /// rows linked to the room. A room linked to two units gives two lines with the same text.
        /// </summary>
        public static DataTable ECOORG_ECOORG_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select ecoorg_code from ecoorg inner join proorg on ecoorg.ecoorg_code=proorg.ecoorg_code where proorg.probld_code='''||replace(r.probld_code,'''','''''')||''' and proorg.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM proorg po INNER JOIN probldrom r ON po.probld_code = r.probld_code AND po.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'ECOORG' AND ct.cadtable_field = 'ECOORG_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The quoted query selects each linked unit's name from ecoorg through proorg.
        /// </summary>
        public static DataTable ECOORG_NAME(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select name from ecoorg inner join proorg on ecoorg.ecoorg_code=proorg.ecoorg_code where proorg.probld_code='''||replace(r.probld_code,'''','''''')||''' and proorg.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM proorg po INNER JOIN probldrom r ON po.probld_code = r.probld_code AND po.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'ECOORG' AND ct.cadtable_field = 'NAME' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The quoted query selects parent_ecoorg_code, so the label shows the parent code of each
        /// unit linked to the room.
        /// </summary>
        public static DataTable ECOORG_PARENT_ECOORG_CODE(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select parent_ecoorg_code from ecoorg inner join proorg on ecoorg.ecoorg_code=proorg.ecoorg_code where proorg.probld_code='''||replace(r.probld_code,'''','''''')||''' and proorg.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM proorg po INNER JOIN probldrom r ON po.probld_code = r.probld_code AND po.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'ECOORG' AND ct.cadtable_field = 'PARENT_ECOORG_CODE' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
        /// <summary>
        /// The quoted query selects the coordinator column of each linked ecoorg row, as stored.
        /// </summary>
        public static DataTable ECOORG_COORDINATOR(string probld_code, string probldfloor_code)
        {
            string s_sql = "select * from (SELECT r.cad_object_handle, ctf.field_desc, 'AREATXT', ct.pre_text||fs_util.post2string ('select coordinator from ecoorg inner join proorg on ecoorg.ecoorg_code=proorg.ecoorg_code where proorg.probld_code='''||replace(r.probld_code,'''','''''')||''' and proorg.probldrom_code='''||replace(r.probldrom_code,'''','''''')||'''', ' / ')||ct.post_text as line_txt, ct.sort_order as sorting, pu.fs_hatch, pu.fs_bstyle, pu.fs_bcolor, pu.fs_pcolor, pu.fs_layer, pu.fs_scale, pu.fs_pstyle, pu.fs_pwidth, pu.fs_alpha, r.probld_code, r.probldfloor_code, null as proland_code FROM proorg po INNER JOIN probldrom r ON po.probld_code = r.probld_code AND po.probldrom_code = r.probldrom_code INNER JOIN cadparuser pu ON pu.fsuser_code = sys_context('USERENV','SESSION_USER') INNER JOIN cadtext ct ON  pu.fsuser_code = ct.fsuser_code AND ct.cadtable_name = 'ECOORG' AND ct.cadtable_field = 'COORDINATOR' INNER JOIN cadtablefield ctf ON ct.cadtable_name = ctf.cadtable_name AND ct.cadtable_field = ctf.cadtable_field WHERE ct.show_flag <> 0 AND r.cad_object_handle is not null and nvl(r.delete_flag,0) = 0 )where probld_code= '" + EscapeSqlLiteral(probld_code) + "' and probldfloor_code= '" + EscapeSqlLiteral(probldfloor_code) + "'";
            DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
            return dt;
        }
    }
}
