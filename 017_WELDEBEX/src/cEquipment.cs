/*
 * Loads, validates, saves, copies, moves and deletes rows of the utstyr table and their related
 * detail tables, all held in the DataSet ds_object that CreateDataSet builds through cRelTables.
 * An instance is usually created with a connection, which builds the empty tables. GetData then
 * fills them, or NewObject adds an Added row. Callers edit the rows, and Save writes deletions
 * first, then modifications, then insertions. Save runs ValidateData, which uses ValidateCodes,
 * CheckCodeForLevel and InsertMissingParents to keep the k1..k10 codes, the nivaa level and
 * parent_objid consistent. Static helpers act directly on the connection to search, keep GIS
 * links, rename, move, copy subtrees and bulk-update status, owner or approval by code prefix.
 * Most methods report the outcome as a string, where "OK" means success.
 */
using System;
using System.Data;
using System.Collections;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using ModuleSynchronization;
using ModuleSynchronization.Controller;
using JobPlanGeneration;
using JobPlanGeneration.Controller;

namespace WELDEBEX
{
    /// <summary>
    /// Builds on cObject, whose members (activeconn, ds_object, sobjectid, sobjcategory,
    /// i_objectlevel, s_objmode, oRelTables) hold the state every method here shares. The utstyr
    /// row at index 0, or at ObjectDSIndex, is treated as the current object.
    /// </summary>
    public class cEquipment : cObject
    {
		/// <summary>
		/// Created by EquipmentTable inside CreateDataSet and added to ds_object. NewObject takes
		/// new rows from it, and Dispose disposes it.
		/// </summary>
		private DataTable equipmenttable;
		/// <summary>
		/// Row built by NewObject. After Rows.Add it is the same object as the row in
		/// ds_object.Tables["utstyr"], so edits through either reference change the same data.
		/// </summary>
		private DataRow equipmentrow;
        /// <summary>
        /// Set by NewObject when the calling node's category starts with "PRO". While it is true,
        /// ValidateCodes skips every code check, ValidateData does not insert missing parents and
        /// CopyEquipment does not call InsertMissingParents.
        /// </summary>
        private bool b_proparent;

        /// <summary>
        /// List query, built once in a static initializer, so cStartData.UseImagesInList and the
        /// gardetoDBC helpers are read only when the class is first used. The first column is
        /// either an icon name chosen by kategori or a thumbnail from image_thb, with a fixed image
        /// id when image_id is 0 or null. Each kN column becomes the "code - navn" text of the
        /// kategori 'U' row at nivaa N with the same k1..kN prefix (min keeps one value), or null
        /// when u.kN is '.'. The utstyr_k text falls through individual type, own type, object
        /// group, group type and hierarchy label.
        /// </summary>
        public static string s_viewequip =
            @"select " + (!cStartData.UseImagesInList ? @"case when u.kategori = 'UTEOBJ' then 'LegoPieceSmall' else 'YellowF' end foldericon, " : @"case when nvl(u.image_id, 0) <> 0 then (select data from image_thb where image = u.image_id) else (select data from image_thb where image = 5274) end utstyrbilde_image, ") +
            @"u.kategori isykategori, u.objid isykode, u.objid, u.image_id, " +
            @"case when " + gardetoDBC.gardetoNvl("u.k1", "'.'") + @" = '.' then null else (select min(k1 || ' - ' || navn) from utstyr where kategori = 'U' and nivaa = 1 and " + gardetoDBC.gardetoNvl("k1", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k1", "'.'") + @") end as k1, " +
            @"case when " + gardetoDBC.gardetoNvl("u.k2", "'.'") + @" = '.' then null else (select min(k2 || ' - ' || navn) from utstyr where kategori = 'U' and nivaa = 2 and " + gardetoDBC.gardetoNvl("k1", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k1", "'.'") + " and " + gardetoDBC.gardetoNvl("k2", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k2", "'.'") + ") end as k2, " +
            @"case when " + gardetoDBC.gardetoNvl("u.k3", "'.'") + @" = '.' then null else (select min(k3 || ' - ' || navn) from utstyr where kategori = 'U' and nivaa = 3 and " + gardetoDBC.gardetoNvl("k1", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k1", "'.'") + " and " + gardetoDBC.gardetoNvl("k2", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k2", "'.'") + " and " + gardetoDBC.gardetoNvl("k3", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k3", "'.'") + ") end as k3, " +
            @"case when " + gardetoDBC.gardetoNvl("u.k4", "'.'") + @" = '.' then null else (select min(k4 || ' - ' || navn) from utstyr where kategori = 'U' and nivaa = 4 and " + gardetoDBC.gardetoNvl("k1", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k1", "'.'") + " and " + gardetoDBC.gardetoNvl("k2", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k2", "'.'") + " and " + gardetoDBC.gardetoNvl("k3", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k3", "'.'") + " and " + gardetoDBC.gardetoNvl("k4", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k4", "'.'") + ") end as k4, " +
            @"case when " + gardetoDBC.gardetoNvl("u.k5", "'.'") + @" = '.' then null else (select min(k5 || ' - ' || navn) from utstyr where kategori = 'U' and nivaa = 5 and " + gardetoDBC.gardetoNvl("k1", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k1", "'.'") + " and " + gardetoDBC.gardetoNvl("k2", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k2", "'.'") + " and " + gardetoDBC.gardetoNvl("k3", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k3", "'.'") + " and " + gardetoDBC.gardetoNvl("k4", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k4", "'.'") + " and " + gardetoDBC.gardetoNvl("k5", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k5", "'.'") + ") end as k5, " +
            @"case when " + gardetoDBC.gardetoNvl("u.k6", "'.'") + @" = '.' then null else (select min(k6 || ' - ' || navn) from utstyr where kategori = 'U' and nivaa = 6 and " + gardetoDBC.gardetoNvl("k1", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k1", "'.'") + " and " + gardetoDBC.gardetoNvl("k2", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k2", "'.'") + " and " + gardetoDBC.gardetoNvl("k3", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k3", "'.'") + " and " + gardetoDBC.gardetoNvl("k4", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k4", "'.'") + " and " + gardetoDBC.gardetoNvl("k5", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k5", "'.'") + " and " + gardetoDBC.gardetoNvl("k6", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k6", "'.'") + ") end as k6, " +
            @"case when " + gardetoDBC.gardetoNvl("u.k7", "'.'") + @" = '.' then null else (select min(k7 || ' - ' || navn) from utstyr where kategori = 'U' and nivaa = 7 and " + gardetoDBC.gardetoNvl("k1", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k1", "'.'") + " and " + gardetoDBC.gardetoNvl("k2", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k2", "'.'") + " and " + gardetoDBC.gardetoNvl("k3", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k3", "'.'") + " and " + gardetoDBC.gardetoNvl("k4", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k4", "'.'") + " and " + gardetoDBC.gardetoNvl("k5", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k5", "'.'") + " and " + gardetoDBC.gardetoNvl("k6", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k6", "'.'") + " and " + gardetoDBC.gardetoNvl("k7", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k7", "'.'") + ") end as k7, " +
            @"case when " + gardetoDBC.gardetoNvl("u.k8", "'.'") + @" = '.' then null else (select min(k8 || ' - ' || navn) from utstyr where kategori = 'U' and nivaa = 8 and " + gardetoDBC.gardetoNvl("k1", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k1", "'.'") + " and " + gardetoDBC.gardetoNvl("k2", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k2", "'.'") + " and " + gardetoDBC.gardetoNvl("k3", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k3", "'.'") + " and " + gardetoDBC.gardetoNvl("k4", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k4", "'.'") + " and " + gardetoDBC.gardetoNvl("k5", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k5", "'.'") + " and " + gardetoDBC.gardetoNvl("k6", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k6", "'.'") + " and " + gardetoDBC.gardetoNvl("k7", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k7", "'.'") + " and " + gardetoDBC.gardetoNvl("k8", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k8", "'.'") + ") end as k8, " +
            @"case when " + gardetoDBC.gardetoNvl("u.k9", "'.'") + @" = '.' then null else (select min(k9 || ' - ' || navn) from utstyr where kategori = 'U' and nivaa = 9 and " + gardetoDBC.gardetoNvl("k1", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k1", "'.'") + " and " + gardetoDBC.gardetoNvl("k2", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k2", "'.'") + " and " + gardetoDBC.gardetoNvl("k3", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k3", "'.'") + " and " + gardetoDBC.gardetoNvl("k4", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k4", "'.'") + " and " + gardetoDBC.gardetoNvl("k5", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k5", "'.'") + " and " + gardetoDBC.gardetoNvl("k6", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k6", "'.'") + " and " + gardetoDBC.gardetoNvl("k7", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k7", "'.'") + " and " + gardetoDBC.gardetoNvl("k8", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k8", "'.'") + " and " + gardetoDBC.gardetoNvl("k9", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k9", "'.'") + ") end as k9, " +
            @"case when " + gardetoDBC.gardetoNvl("u.k10", "'.'") + @" = '.' then null else (select min(k10 || ' - ' || navn) from utstyr where kategori = 'U' and nivaa = 10 and " + gardetoDBC.gardetoNvl("k1", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k1", "'.'") + " and " + gardetoDBC.gardetoNvl("k2", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k2", "'.'") + " and " + gardetoDBC.gardetoNvl("k3", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k3", "'.'") + " and " + gardetoDBC.gardetoNvl("k4", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k4", "'.'") + " and " + gardetoDBC.gardetoNvl("k5", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k5", "'.'") + " and " + gardetoDBC.gardetoNvl("k6", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k6", "'.'") + " and " + gardetoDBC.gardetoNvl("k7", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k7", "'.'") + " and " + gardetoDBC.gardetoNvl("k8", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k8", "'.'") + " and " + gardetoDBC.gardetoNvl("k9", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k9", "'.'") + " and " + gardetoDBC.gardetoNvl("k10", "'.'") + " = " + gardetoDBC.gardetoNvl("u.k10", "'.'") + ") end as k10, " +
            @"u.navn, u.driftsmerk, " +
            @"case when exists (select 1 from t243individ where funksjon_objectid = u.objid) then (select ut1.beskrivelse_lang from t77utstyr_type ut1,t243individ ind1 where ut1.kategori = 'C' and ut1.utstyr_k = ind1.utstyr_k and ind1.funksjon_objectid = u.objid) when u.utstyr_k is not null then (select ut1.beskrivelse_lang from t77utstyr_type ut1 where ut1.kategori = u.kategori and ut1.utstyr_k = u.utstyr_k) when u.objgrp_code is not null and u.objgrp_type is null then (select nvl(o.description_lang,description) from objgrp o where o.objgrp_code = u.objgrp_code) when u.objgrp_code is not null and u.objgrp_type is not null then (select nvl(o.description_lang,description) from objgrptype o where o.objgrp_code = u.objgrp_code and o.objgrp_type = u.objgrp_type) else (select h.ledetekst_lang from t200obj_hier h where h.kategori = u.kategori and h.nivaa = u.nivaa) end as utstyr_k, u.endret_dato, u.endret_av, i.fabrikat, i.type_bet, i.serienr, i.fabr_aar, i.inst_aar, i.levetid, (select levnavn from t33leverandor where lev_k = u.lev_k) as leverandor, u.sted, (select beskrivelse_lang from t259utstyrseier where kode = u.eier) as eier, u.alt_k " +
            @"from utstyr u left outer join t243individ i on u.objid = i.funksjon_objectid " +
            @"where u.pro_code = 'ISYPARENTCODES'";
        

        /// <summary>
        /// Column list behind EquipmentSelect. It must stay aligned with EquipmentTable and with
        /// the insert and update commands, which name the same 78 columns in the same order. It is
        /// also a static initializer, so cStartData.timestampfieldname is fixed when the class is
        /// first used.
        /// </summary>
        private static string s_equipmentfieldlist = "k1, k2, k3, k4, k5,"
            + "k6, k7, k8, k9, k10,"
            + "km_from, km_to, geotag1, geotag2, geotag3, geotag4, geotag5,"
            + "objid, parent_objid, kategori, nivaa, navn,"
            + "image_id, driftsmerk, sted, utstyr_k, alt_k,"
            + "viktig_k, kontref_k, konto, kostnadssted, url, individoppf,"
            + "budsjett, fysiskutstyr, lev_k, ansv_pers, rcmstatus,"
            + "diskont, anl_levetid, merk, opprettet_av, opprettet_dato,"
            + "endret_av, endret_dato, godkjent, godkjent_av, godkjent_dato,"
            + "rcm_erfaring, rcm_anb, rcm_innf, rcm_spm,"
            + "avd, eier, cadfile, status, antall,"
            + "knr, areal, lengde, x_koord, y_koord, z_koord, enhet,"
            + "kvalitet, cad_object_handle, objgrp_code, objgrp_type, external_maint_flag, std_vedl, taskproc_code,"
            + "rehab_aar, idrift_aar, anskaff_aar, fm_fsdraw_id, fire_fsdraw_id, bim_model_id, " + cStartData.timestampfieldname;

        /// <summary>
        /// Exposes the shared column list so other code can select the same utstyr columns that
        /// EquipmentTable defines.
        /// </summary>
        public static string EquipmentFields 
        { 
            get
            {
                return s_equipmentfieldlist;
            }
        } 
   
        /// <summary>
        /// Unfiltered select of every column. Callers append " where ..." directly, and the search
        /// methods rely on the exact text "from utstyr" to splice extra columns in front of it.
        /// </summary>
        public static string EquipmentSelect
        {
            get
            {
                return "select " + EquipmentFields + " from utstyr";
            }   
        }

        /// <summary>
        /// Prepares the delete command that Save uses for deleted utstyr rows. Save calls it right
        /// before DeleteFromTable, after the related-table delete commands have been set on the
        /// same connection, so no other command is prepared in between.
        /// </summary>
        private void SetEquip_DeleteCommand()
        {
            try
            {
                string s_del = "Delete from utstyr where objid = ?";
                activeconn.NewDeleteCommand(s_del);
                // The single marker binds objid, so only the key identifies the row to delete.
                activeconn.NewParameter("Delete", "objid", "int", 0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Backing value for NewVariant; it starts as an empty string.
        /// </summary>
        private string s_newvar = "";
        
        public string NewVariant
        {
            get
            {
                return s_newvar;
            }
            
            set
            {
                s_newvar = value;
            }
        }

        /// <summary>
        /// Object id of an equipment row to copy from. When it is non-empty, Save copies that
        /// object's individual with CopyIndividual instead of creating a blank one. CopyEquipment
        /// sets it on the new object it builds.
        /// </summary>
        private string s_copyfromequip = "";

        public string CopyFromEquip
        {
            get
            {
                return s_copyfromequip;
            }

            set
            {
                s_copyfromequip = value;
            }
        }

        /// <summary>
        /// When true, which is the default, Save creates or copies an individual for newly inserted
        /// rows, subject to the EBL level rule. SaveEquipmentList switches it off because it saves
        /// the individual itself.
        /// </summary>
        private bool b_addindivid = true;

        public bool AddIndivid
        {
            get
            {
                return b_addindivid;
            }
                
            set
            {
                b_addindivid = value;
            }
        }

        /// <summary>
        /// When true, which is the default, ValidateData may create missing ancestor rows through
        /// InsertMissingParents instead of failing with EQUIPPARENTNEEDED.
        /// </summary>
        private bool b_insertparents = true;

        public bool InsertParents
        {
            get
            {
                return b_insertparents;
            }

            set
            {
                b_insertparents = value;
            }
        }

        /// <summary>
        /// Builds the parameterised insert that Save runs for Added rows. The markers are
        /// positional, so the column list, the 78 markers and the 78 NewParameter calls must stay
        /// in the same order. A new column has to be added in all three places here and also in
        /// EquipmentTable and s_equipmentfieldlist.
        /// </summary>
        private void SetEquip_InsertCommand()
        {
            try
            {
                string s_ins = "Insert into utstyr "
                    + "(k1, k2, k3, k4, k5,"
                    + "k6, k7, k8, k9, k10,km_from, km_to, geotag1, geotag2, geotag3, geotag4, geotag5,"
                    + "objid, parent_objid, kategori, nivaa, navn,"
                    + "image_id, driftsmerk, sted,utstyr_k,alt_k,"
                    + "viktig_k, kontref_k, konto, kostnadssted, url, individoppf,"
                    + "budsjett, fysiskutstyr, lev_k, ansv_pers, rcmstatus,"
                    + "diskont, anl_levetid, merk, opprettet_av, opprettet_dato,"
                    + "endret_av, endret_dato, godkjent, godkjent_av, godkjent_dato,"
                    + "rcm_erfaring, rcm_anb, rcm_innf, rcm_spm,"
                    + "avd, eier, cadfile, status, antall,"
                    + "knr, areal, lengde, x_koord, y_koord, z_koord, enhet,"
                    + "kvalitet, cad_object_handle, objgrp_code, objgrp_type, external_maint_flag, std_vedl, taskproc_code,"
                    + "rehab_aar, idrift_aar, anskaff_aar, fm_fsdraw_id, fire_fsdraw_id, bim_model_id, " + cStartData.timestampfieldname + ") "
                    + "values (?, ?, ?, ?, ?,"
                    + "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,"
                    + "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,"
                    + "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,"
                    + "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,"
                    + "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

                // Registers the statement. Each following call attaches one parameter by utstyr
                // column name, type and size, in marker order.
                activeconn.NewInsertCommand(s_ins);
                // k1..k10 carry the per-level codes. ValidateData has already turned empty levels
                // into '.' before this command runs.
                activeconn.NewParameter("Insert", "k1", "varchar2", 100);
                activeconn.NewParameter("Insert", "k2", "varchar2", 100);
                activeconn.NewParameter("Insert", "k3", "varchar2", 100);
                activeconn.NewParameter("Insert", "k4", "varchar2", 100);
                activeconn.NewParameter("Insert", "k5", "varchar2", 100);
                activeconn.NewParameter("Insert", "k6", "varchar2", 100);
                activeconn.NewParameter("Insert", "k7", "varchar2", 100);
                activeconn.NewParameter("Insert", "k8", "varchar2", 100);
                activeconn.NewParameter("Insert", "k9", "varchar2", 100);
                activeconn.NewParameter("Insert", "k10", "varchar2", 100);

                activeconn.NewParameter("Insert", "km_from", "double", 0);
                activeconn.NewParameter("Insert", "km_to", "double", 0);
                activeconn.NewParameter("Insert", "geotag1", "varchar2", 255);
                activeconn.NewParameter("Insert", "geotag2", "varchar2", 255);
                activeconn.NewParameter("Insert", "geotag3", "varchar2", 255);
                activeconn.NewParameter("Insert", "geotag4", "varchar2", 255);
                activeconn.NewParameter("Insert", "geotag5", "varchar2", 255);

                // ValidateData fills objid from NextObjectId when it is empty and resolves
                // parent_objid before the insert executes.
                activeconn.NewParameter("Insert", "objid", "int", 0);
                activeconn.NewParameter("Insert", "parent_objid", "int", 0);
                activeconn.NewParameter("Insert", "kategori", "varchar2", 10);
                activeconn.NewParameter("Insert", "nivaa", "int", 0);
                activeconn.NewParameter("Insert", "navn", "varchar2", 255);

                activeconn.NewParameter("Insert", "image_id", "int", 0);
                activeconn.NewParameter("Insert", "driftsmerk", "varchar2", 30);
                activeconn.NewParameter("Insert", "sted", "varchar2", 255);
                activeconn.NewParameter("Insert", "utstyr_k", "varchar2", 30);
                activeconn.NewParameter("Insert", "alt_k", "varchar2", 30);

                activeconn.NewParameter("Insert", "viktig_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "kontref_k", "varchar2", 15);
                activeconn.NewParameter("Insert", "konto", "varchar2", 30);
                activeconn.NewParameter("Insert", "kostnadssted", "varchar2", 30);
                activeconn.NewParameter("Insert", "url", "varchar2", 255);
                activeconn.NewParameter("Insert", "individoppf", "varchar2", 1);

                activeconn.NewParameter("Insert", "budsjett", "varchar2", 1);
                activeconn.NewParameter("Insert", "fysiskutstyr", "varchar2", 1);
                activeconn.NewParameter("Insert", "lev_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "ansv_pers", "varchar2", 255);
                activeconn.NewParameter("Insert", "rcmstatus", "varchar2", 10);

                activeconn.NewParameter("Insert", "diskont", "double", 0);
                activeconn.NewParameter("Insert", "anl_levetid", "double", 0);
                activeconn.NewParameter("Insert", "merk", "varchar2", 4000);
                activeconn.NewParameter("Insert", "opprettet_av", "varchar2", 10);
                // Bound as "date"; Save assigns DateTime.Now to opprettet_dato for each new row.
                activeconn.NewParameter("Insert", "opprettet_dato", "date", 0);

                activeconn.NewParameter("Insert", "endret_av", "varchar2", 10);
                activeconn.NewParameter("Insert", "endret_dato", "date", 0);
                activeconn.NewParameter("Insert", "godkjent", "varchar2", 1);
                activeconn.NewParameter("Insert", "godkjent_av", "varchar2", 10);
                activeconn.NewParameter("Insert", "godkjent_dato", "date", 0);

                activeconn.NewParameter("Insert", "rcm_erfaring", "varchar2", 4000);
                activeconn.NewParameter("Insert", "rcm_anb", "varchar2", 4000);
                activeconn.NewParameter("Insert", "rcm_innf", "varchar2", 4000);
                activeconn.NewParameter("Insert", "rcm_spm", "varchar2", 4000);

                activeconn.NewParameter("Insert", "avd", "varchar2", 10);
                activeconn.NewParameter("Insert", "eier", "varchar2", 255);
                activeconn.NewParameter("Insert", "cadfile", "varchar2", 500);
                activeconn.NewParameter("Insert", "status", "varchar2", 10);
                activeconn.NewParameter("Insert", "antall", "double", 0);

                activeconn.NewParameter("Insert", "knr", "varchar2", 20);
                activeconn.NewParameter("Insert", "areal", "double", 0);
                activeconn.NewParameter("Insert", "lengde", "double", 0);
                activeconn.NewParameter("Insert", "x_koord", "double", 0);
                activeconn.NewParameter("Insert", "y_koord", "double", 0);
                activeconn.NewParameter("Insert", "z_koord", "double", 0);
                activeconn.NewParameter("Insert", "enhet", "varchar2", 60);
                activeconn.NewParameter("Insert", "kvalitet", "varchar2", 60);
                activeconn.NewParameter("Insert", "cad_object_handle", "varchar2", 80);
                activeconn.NewParameter("Insert", "objgrp_code", "varchar2", 30);
                activeconn.NewParameter("Insert", "objgrp_type", "varchar2", 30);
                activeconn.NewParameter("Insert", "external_maint_flag", "varchar2", 1);
                activeconn.NewParameter("Insert", "std_vedl", "varchar2", 1);
                activeconn.NewParameter("Insert", "taskproc_code", "varchar2", 30);
                activeconn.NewParameter("Insert", "rehab_aar", "int", 0);
                activeconn.NewParameter("Insert", "idrift_aar", "int", 0);
                activeconn.NewParameter("Insert", "anskaff_aar", "int", 0);
                activeconn.NewParameter("Insert", "fm_fsdraw_id", "int", 0);
                activeconn.NewParameter("Insert", "fire_fsdraw_id", "int", 0);
                activeconn.NewParameter("Insert", "bim_model_id", "int", 0);
                // The timestamp column is bound as a 30-character string holding
                // cFunctions.JTTicks(). The update command also uses it in its where clause.
                activeconn.NewParameter("Insert", cStartData.timestampfieldname, "varchar2", 30);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the update command: all 78 columns are set, and the row is matched by objid and
        /// the timestamp column, making 80 markers. Save writes a fresh JTTicks value into each row
        /// before UpdateTable. The update therefore matches only while the stored timestamp equals
        /// the value bound to the old-timestamp marker.
        /// </summary>
        private void SetEquip_UpdateCommand()
        {
            try
            {
                string s_upd = "Update utstyr set "
                    + "k1 = ?, k2 = ?, k3 = ?, k4 = ?, k5 = ?, "
                    + "k6 = ?, k7 = ?, k8 = ?, k9 = ?, k10 = ?, km_from = ?, km_to = ?, geotag1 = ?, geotag2 = ?, geotag3 = ?, geotag4 = ?, geotag5 = ?, "
                    + "objid = ?, parent_objid = ?, kategori = ?, nivaa = ?, navn = ?, "
                    + "image_id = ?, driftsmerk = ?, sted = ?, utstyr_k = ?, alt_k = ?, "
                    + "viktig_k = ?, kontref_k = ?, konto = ?, kostnadssted = ?, url = ?, individoppf = ?, "
                    + "budsjett = ?, fysiskutstyr = ?, lev_k = ?, ansv_pers = ?, rcmstatus = ?, "
                    + "diskont = ?, anl_levetid = ?, merk = ?, opprettet_av = ?, opprettet_dato = ?, "
                    + "endret_av = ?, endret_dato = ?, godkjent = ?, godkjent_av = ?, godkjent_dato = ?, "
                    + "rcm_erfaring = ?, rcm_anb = ?, rcm_innf = ?, rcm_spm = ?, "
                    + "avd = ?, eier = ?, cadfile = ?, status = ?, antall = ?, "
                    + "knr = ?, areal = ?, lengde = ?, x_koord = ?, y_koord = ?, z_koord = ?, enhet = ?, "
                    + "kvalitet = ?, cad_object_handle = ?, objgrp_code = ?, objgrp_type = ?, external_maint_flag = ?, std_vedl = ?, taskproc_code = ?, "
                    + "rehab_aar = ?, idrift_aar = ?, anskaff_aar = ?, fm_fsdraw_id = ?, fire_fsdraw_id = ?, bim_model_id = ?, " + cStartData.timestampfieldname + " = ? "
                    + "where objid = ? and " + cStartData.timestampfieldname + " = ?";

                // Same positional rule as the insert: the set list, these parameter calls and the
                // two trailing where parameters must correspond one to one.
                activeconn.NewUpdateCommand(s_upd);
                activeconn.NewParameter("Update", "k1", "varchar2", 100);
                activeconn.NewParameter("Update", "k2", "varchar2", 100);
                activeconn.NewParameter("Update", "k3", "varchar2", 100);
                activeconn.NewParameter("Update", "k4", "varchar2", 100);
                activeconn.NewParameter("Update", "k5", "varchar2", 100);
                activeconn.NewParameter("Update", "k6", "varchar2", 100);
                activeconn.NewParameter("Update", "k7", "varchar2", 100);
                activeconn.NewParameter("Update", "k8", "varchar2", 100);
                activeconn.NewParameter("Update", "k9", "varchar2", 100);
                activeconn.NewParameter("Update", "k10", "varchar2", 100);

                activeconn.NewParameter("Update", "km_from", "double", 0);
                activeconn.NewParameter("Update", "km_to", "double", 0);
                activeconn.NewParameter("Update", "geotag1", "varchar2", 255);
                activeconn.NewParameter("Update", "geotag2", "varchar2", 255);
                activeconn.NewParameter("Update", "geotag3", "varchar2", 255);
                activeconn.NewParameter("Update", "geotag4", "varchar2", 255);
                activeconn.NewParameter("Update", "geotag5", "varchar2", 255);

                // objid, and the timestamp at the end of the set list, are registered with
                // NewParameterNew. These are the values written by the set clause.
                activeconn.NewParameterNew("Update", "objid", "int", 0);
                activeconn.NewParameter("Update", "parent_objid", "int", 0);
                activeconn.NewParameter("Update", "kategori", "varchar2", 10);
                activeconn.NewParameter("Update", "nivaa", "int", 0);
                activeconn.NewParameter("Update", "navn", "varchar2", 255);

                activeconn.NewParameter("Update", "image_id", "int", 0);
                activeconn.NewParameter("Update", "driftsmerk", "varchar2", 30);
                activeconn.NewParameter("Update", "sted", "varchar2", 255);
                activeconn.NewParameter("Update", "utstyr_k", "varchar2", 30);
                activeconn.NewParameter("Update", "alt_k", "varchar2", 30);

                activeconn.NewParameter("Update", "viktig_k", "varchar2", 10);
                activeconn.NewParameter("Update", "kontref_k", "varchar2", 15);
                activeconn.NewParameter("Update", "konto", "varchar2", 30);
                activeconn.NewParameter("Update", "kostnadssted", "varchar2", 30);
                activeconn.NewParameter("Update", "url", "varchar2", 255);
                activeconn.NewParameter("Update", "individoppf", "varchar2", 1);

                activeconn.NewParameter("Update", "budsjett", "varchar2", 1);
                activeconn.NewParameter("Update", "fysiskutstyr", "varchar2", 1);
                activeconn.NewParameter("Update", "lev_k", "varchar2", 10);
                activeconn.NewParameter("Update", "ansv_pers", "varchar2", 255);
                activeconn.NewParameter("Update", "rcmstatus", "varchar2", 10);

                activeconn.NewParameter("Update", "diskont", "double", 0);
                activeconn.NewParameter("Update", "anl_levetid", "double", 0);
                activeconn.NewParameter("Update", "merk", "varchar2", 4000);
                activeconn.NewParameter("Update", "opprettet_av", "varchar2", 10);
                activeconn.NewParameter("Update", "opprettet_dato", "date", 0);

                activeconn.NewParameter("Update", "endret_av", "varchar2", 10);
                activeconn.NewParameter("Update", "endret_dato", "date", 0);
                activeconn.NewParameter("Update", "godkjent", "varchar2", 1);
                activeconn.NewParameter("Update", "godkjent_av", "varchar2", 10);
                activeconn.NewParameter("Update", "godkjent_dato", "date", 0);

                activeconn.NewParameter("Update", "rcm_erfaring", "varchar2", 4000);
                activeconn.NewParameter("Update", "rcm_anb", "varchar2", 4000);
                activeconn.NewParameter("Update", "rcm_innf", "varchar2", 4000);
                activeconn.NewParameter("Update", "rcm_spm", "varchar2", 4000);

                activeconn.NewParameter("Update", "avd", "varchar2", 10);
                activeconn.NewParameter("Update", "eier", "varchar2", 255);
                activeconn.NewParameter("Update", "cadfile", "varchar2", 500);
                activeconn.NewParameter("Update", "status", "varchar2", 10);
                activeconn.NewParameter("Update", "antall", "double", 0);

                activeconn.NewParameter("Update", "knr", "varchar2", 20);
                activeconn.NewParameter("Update", "areal", "double", 0);
                activeconn.NewParameter("Update", "lengde", "double", 0);
                activeconn.NewParameter("Update", "x_koord", "double", 0);
                activeconn.NewParameter("Update", "y_koord", "double", 0);
                activeconn.NewParameter("Update", "z_koord", "double", 0);
                activeconn.NewParameter("Update", "enhet", "varchar2", 60);
                activeconn.NewParameter("Update", "kvalitet", "varchar2", 60);
                activeconn.NewParameter("Update", "cad_object_handle", "varchar2", 80);
                activeconn.NewParameter("Update", "objgrp_code", "varchar2", 30);
                activeconn.NewParameter("Update", "objgrp_type", "varchar2", 30);
                activeconn.NewParameter("Update", "external_maint_flag", "varchar2", 1);
                activeconn.NewParameter("Update", "std_vedl", "varchar2", 1);
                activeconn.NewParameter("Update", "taskproc_code", "varchar2", 30);
                activeconn.NewParameter("Update", "rehab_aar", "int", 0);
                activeconn.NewParameter("Update", "idrift_aar", "int", 0);
                activeconn.NewParameter("Update", "anskaff_aar", "int", 0);
                activeconn.NewParameter("Update", "fm_fsdraw_id", "int", 0);
                activeconn.NewParameter("Update", "fire_fsdraw_id", "int", 0);
                activeconn.NewParameter("Update", "bim_model_id", "int", 0);
                activeconn.NewParameterNew("Update", cStartData.timestampfieldname, "varchar2", 30);

                // The two where-clause parameters are registered with NewParameterOld after all
                // set parameters, matching the final "objid = ? and timestamp = ?".
                activeconn.NewParameterOld("Update", "objid", "int", 0);
                activeconn.NewParameterOld("Update", cStartData.timestampfieldname, "varchar2", 30);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the in-memory schema of utstyr with typed columns. The names must match the
        /// select list and the command parameters. The extra ind_obj column has no database
        /// counterpart and is used only by AddComponentData to link technical data. Any exception
        /// returns null.
        /// </summary>
        public static DataTable EquipmentTable()
        {
            DataTable equiptable; 
            try
            {
                equiptable = new DataTable("utstyr");
                equiptable.Columns.Add(new DataColumn("k1", typeof(string)));
                equiptable.Columns.Add(new DataColumn("k2", typeof(string)));
                equiptable.Columns.Add(new DataColumn("k3", typeof(string)));
                equiptable.Columns.Add(new DataColumn("k4", typeof(string)));
                equiptable.Columns.Add(new DataColumn("k5", typeof(string)));

                equiptable.Columns.Add(new DataColumn("k6", typeof(string)));
                equiptable.Columns.Add(new DataColumn("k7", typeof(string)));
                equiptable.Columns.Add(new DataColumn("k8", typeof(string)));
                equiptable.Columns.Add(new DataColumn("k9", typeof(string)));
                equiptable.Columns.Add(new DataColumn("k10", typeof(string)));
                
                equiptable.Columns.Add(new DataColumn("km_from", typeof(double)));
                equiptable.Columns.Add(new DataColumn("km_to", typeof(double)));
                equiptable.Columns.Add(new DataColumn("geotag1", typeof(string)));
                equiptable.Columns.Add(new DataColumn("geotag2", typeof(string)));
                equiptable.Columns.Add(new DataColumn("geotag3", typeof(string)));
                equiptable.Columns.Add(new DataColumn("geotag4", typeof(string)));
                equiptable.Columns.Add(new DataColumn("geotag5", typeof(string)));

                // objid, parent_objid and nivaa are ints. The rest of the class reads them back
                // with ToString and Convert.ToInt32.
                equiptable.Columns.Add(new DataColumn("objid", typeof(int)));
                equiptable.Columns.Add(new DataColumn("parent_objid", typeof(int)));
                equiptable.Columns.Add(new DataColumn("kategori", typeof(string)));
                equiptable.Columns.Add(new DataColumn("nivaa", typeof(int)));
                equiptable.Columns.Add(new DataColumn("navn", typeof(string)));
                
                equiptable.Columns.Add(new DataColumn("image_id", typeof(int)));
                equiptable.Columns.Add(new DataColumn("driftsmerk", typeof(string)));
                equiptable.Columns.Add(new DataColumn("sted", typeof(string)));
                equiptable.Columns.Add(new DataColumn("utstyr_k", typeof(string)));
                equiptable.Columns.Add(new DataColumn("alt_k", typeof(string)));
                
                equiptable.Columns.Add(new DataColumn("viktig_k", typeof(string)));
                equiptable.Columns.Add(new DataColumn("kontref_k", typeof(string)));
                equiptable.Columns.Add(new DataColumn("konto", typeof(string)));
                equiptable.Columns.Add(new DataColumn("kostnadssted", typeof(string)));
                equiptable.Columns.Add(new DataColumn("url", typeof(string)));
                equiptable.Columns.Add(new DataColumn("individoppf", typeof(string)));

                equiptable.Columns.Add(new DataColumn("budsjett", typeof(string)));
                equiptable.Columns.Add(new DataColumn("fysiskutstyr", typeof(string)));
                equiptable.Columns.Add(new DataColumn("lev_k", typeof(string)));
                equiptable.Columns.Add(new DataColumn("ansv_pers", typeof(string)));
                equiptable.Columns.Add(new DataColumn("rcmstatus", typeof(string)));

                equiptable.Columns.Add(new DataColumn("diskont", typeof(double)));
                equiptable.Columns.Add(new DataColumn("anl_levetid", typeof(double)));
                equiptable.Columns.Add(new DataColumn("merk", typeof(string)));
                equiptable.Columns.Add(new DataColumn("opprettet_av", typeof(string)));
                // Typed DateTime so Save can assign DateTime.Now directly.
                equiptable.Columns.Add(new DataColumn("opprettet_dato", typeof(DateTime)));
                
                equiptable.Columns.Add(new DataColumn("endret_av", typeof(string)));
                equiptable.Columns.Add(new DataColumn("endret_dato", typeof(DateTime)));
                equiptable.Columns.Add(new DataColumn("godkjent", typeof(string)));
                equiptable.Columns.Add(new DataColumn("godkjent_av", typeof(string)));
                equiptable.Columns.Add(new DataColumn("godkjent_dato", typeof(DateTime)));

                equiptable.Columns.Add(new DataColumn("rcm_erfaring", typeof(string)));
                equiptable.Columns.Add(new DataColumn("rcm_anb", typeof(string)));
                equiptable.Columns.Add(new DataColumn("rcm_innf", typeof(string)));
                equiptable.Columns.Add(new DataColumn("rcm_spm", typeof(string)));
                
                equiptable.Columns.Add(new DataColumn("avd", typeof(string)));
                equiptable.Columns.Add(new DataColumn("eier", typeof(string)));
                equiptable.Columns.Add(new DataColumn("cadfile", typeof(string)));
                equiptable.Columns.Add(new DataColumn("status", typeof(string)));
                equiptable.Columns.Add(new DataColumn("antall", typeof(double)));
                
                equiptable.Columns.Add(new DataColumn("knr", typeof(string)));
                equiptable.Columns.Add(new DataColumn("areal", typeof(double)));
                equiptable.Columns.Add(new DataColumn("lengde", typeof(double)));
                equiptable.Columns.Add(new DataColumn("x_koord", typeof(double)));
                equiptable.Columns.Add(new DataColumn("y_koord", typeof(double)));
                
                equiptable.Columns.Add(new DataColumn("z_koord", typeof(double)));
                equiptable.Columns.Add(new DataColumn("enhet", typeof(string)));
                equiptable.Columns.Add(new DataColumn("kvalitet", typeof(string)));
                equiptable.Columns.Add(new DataColumn("cad_object_handle", typeof(string)));
                equiptable.Columns.Add(new DataColumn("objgrp_code", typeof(string)));
                equiptable.Columns.Add(new DataColumn("objgrp_type", typeof(string)));
                equiptable.Columns.Add(new DataColumn("external_maint_flag", typeof(string)));
                equiptable.Columns.Add(new DataColumn("std_vedl", typeof(string)));
                equiptable.Columns.Add(new DataColumn("taskproc_code", typeof(string)));
                equiptable.Columns.Add(new DataColumn("rehab_aar", typeof(int)));
                equiptable.Columns.Add(new DataColumn("idrift_aar", typeof(int)));
                equiptable.Columns.Add(new DataColumn("anskaff_aar", typeof(int)));
                equiptable.Columns.Add(new DataColumn("fm_fsdraw_id", typeof(int)));
                equiptable.Columns.Add(new DataColumn("fire_fsdraw_id", typeof(int)));
                equiptable.Columns.Add(new DataColumn("bim_model_id", typeof(int)));
                // The timestamp column name is read from cStartData each time this runs, and it is
                // typed string to match the varchar2 parameter.
                equiptable.Columns.Add(new DataColumn(cStartData.timestampfieldname, typeof(string)));
                // Never written to the database: ind_obj appears in neither the field list nor the
                // commands.
                equiptable.Columns.Add(new DataColumn("ind_obj", typeof(int)));
            }
            catch (Exception)
            {
                equiptable = null;
            }
            return equiptable;
        }

        /// <summary>
        /// Creates ds_object when absent, adds the utstyr table and has cRelTables add every
        /// related table. The names used here are the ones GetData, Save, CopyEquipment and
        /// DeleteData look up later. cRelTables receives the value sobjcategory holds at this
        /// moment; the constructors call CreateDataSet before they assign a category. Any exception
        /// leaves ds_object null.
        /// </summary>
        protected override void CreateDataSet()
        {
            try
            {
                if (ds_object == null)
                {
                    ds_object = new DataSet();
                }

                equipmenttable = EquipmentTable();
                ds_object.Tables.Add(equipmenttable);
                oRelTables = new cRelTables(activeconn);
                oRelTables.ParentCategory = sobjcategory;
                oRelTables.t137uts_tekn_DataSet(ref ds_object);
                oRelTables.t85budsjett_DataSet(ref ds_object, "t85budsjett_obj");
                // One t135ressurser table per suffix. The Save_t135ressurser_* calls in Save
                // process them together through ds_object.
                oRelTables.t135ressurser_DataSet(ref ds_object, "t135ressurser_p");
                oRelTables.t135ressurser_DataSet(ref ds_object, "t135ressurser_r");
                oRelTables.t135ressurser_DataSet(ref ds_object, "t135ressurser_d");
                oRelTables.t135ressurser_DataSet(ref ds_object, "t135ressurser_e");
                oRelTables.t135ressurser_DataSet(ref ds_object, "t135ressurser_v");
                oRelTables.t135ressurser_DataSet(ref ds_object, "t135ressurser_s");
                oRelTables.t135ressurser_DataSet(ref ds_object, "t135ressurser_k");
                oRelTables.t135ressurser_DataSet(ref ds_object, "t135ressurser_b");
                // Images and documents share the t114dok_utstyr layout. GetData decides which rows
                // go to _i and which to _d from image_id and reg_som.
                oRelTables.t114dok_utstyr_DataSet(ref ds_object, "t114dok_utstyr_i");
                oRelTables.t114dok_utstyr_DataSet(ref ds_object, "t114dok_utstyr_d");
                oRelTables.t160tilstander_DataSet(ref ds_object, "t160tilstander");
                oRelTables.t276bruksrett_DataSet(ref ds_object, "t276bruksrett_k");
                oRelTables.t276bruksrett_DataSet(ref ds_object, "t276bruksrett_e");
      		    oRelTables.t282bruksrett_relDataSet(ref ds_object);
                oRelTables.t247varsel_DataSet(ref ds_object);
                oRelTables.rel_rcm_objekt_DataSet(ref ds_object, "rel_rcm_objekt_eq");
                oRelTables.ObjRelDataSet(ref ds_object, "objekt_rel_equip");
                oRelTables.t15erstatnings_del_DataSet(ref ds_object, "t15erstatnings_del");
                oRelTables.ObjrelasjonerDataSet(ref ds_object, "objrelasjoner");
                oRelTables.t156konteringselement_DataSet(ref ds_object);

                // cBudgetCosts adds its budget and cost tables to the same DataSet.
                // ClearBudgetCosts and GetBudgetCosts work on those tables.
                oBudgetCosts = new cBudgetCosts(activeconn);
                oBudgetCosts.CreateDataSet(ref ds_object);
            }
            catch (Exception)
            {
                // A null DataSet is the failure signal; any later table access through ds_object
                // will then fail.
                ds_object = null;
            }
        }

        /// <summary>
        /// Stores the property type in utstyr_k of row 0. When the object already has an integer
        /// id, it also asks cRelTables to add detail rows for that type. Row 0 must exist.
        /// </summary>
        public override void NewProperties(string s_proptype)
        {
            string s_oldtype = DSObject.Tables["utstyr"].Rows[0]["utstyr_k"].ToString();
            // ToString never yields null here, so in effect s_proptype is written when the stored
            // value is empty or different. An equal value is left untouched.
            if ((s_oldtype == null) | (s_oldtype.Length == 0) | (s_oldtype != s_proptype))
            {
                DSObject.Tables["utstyr"].Rows[0]["utstyr_k"] = s_proptype;
            }

            // An empty type is still written above, but it adds no detail rows.
            if (s_proptype.Length > 0)
            {
                // Objects made by NewObject already carry a numeric id, so they qualify as well.
                if (cFunctions.IsIntegerNumber(ObjectID))
                {
                    oRelTables.InsertNewDetData(ref ds_object, s_proptype, Convert.ToInt32(ObjectID));
                }
            }
        }

        /// <summary>
        /// Static counterpart of NewObject for a row the caller owns. It draws a new objid, sets
        /// parent and kategori, resets all ten codes to '.', and, when there is a parent, copies
        /// the parent's codes and derives the level. ilevel is passed by reference: it keeps the
        /// caller's value when no parent lookup happens and receives the computed level otherwise.
        /// The final value is written to nivaa.
        /// </summary>
        public static void SetNewEquipValues(cDBConn activeconn, DataRow equipmentrow, string sParent, string scat, string svar, ref int ilevel)
        {
            int newid = 0;
            string sReturn = "OK";
            try
            {
                // NextObjectId fills newid. Any result other than "OK" becomes a cDBException and
                // is shown, leaving the row untouched.
                sReturn = activeconn.NextObjectId(ref newid);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                equipmentrow["objid"] = newid;
                // The parent id arrives as text and is stored through the int column, so "0"
                // becomes parent 0.
                equipmentrow["parent_objid"] = sParent;      
                equipmentrow["kategori"] = scat;
           
                // '.' marks an unused level. Every lookup and validation in this class treats '.'
                // and empty the same way.
                equipmentrow["k1"] = ".";
                equipmentrow["k2"] = ".";
                equipmentrow["k3"] = ".";
                equipmentrow["k4"] = ".";
                equipmentrow["k5"] = ".";
                equipmentrow["k6"] = ".";
                equipmentrow["k7"] = ".";
                equipmentrow["k8"] = ".";
                equipmentrow["k9"] = ".";
                equipmentrow["k10"] = ".";

                // Root rows (parent "0") skip the lookup, so their level is whatever ilevel
                // already held.
                if (sParent != "0")
                {
                    // Only these hierarchical categories inherit codes and level from the parent;
                    // the others keep ilevel unchanged.
                    if ((scat == "U") || (scat == "R") || (scat == "K") || (scat == "BOK") ||
                        (scat == "ADM") || (scat == "EIENDOM") || (scat == "MASTERB"))
                    {
                        DataSet xds_equip = new DataSet();
                        try
                        {
                            // HENT NIVAA PÅ PARENT
                            string s_sql = "";
                            // sParent is concatenated into the query text, so it must be a numeric
                            // id.
                            s_sql = "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa, utstyr_k from utstyr where objid = " + sParent;
                            sReturn = activeconn.GetDataSet(ref xds_equip, "utstyr", s_sql);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            if (xds_equip.Tables["utstyr"].Rows.Count > 0)
                            {
                                int parentlevel = Convert.ToInt32(xds_equip.Tables["utstyr"].Rows[0]["nivaa"].ToString());
                                // The child sits one level below its parent, for example parent
                                // nivaa 1 gives 2.
                                ilevel = parentlevel + 1;
                                // R and K are raised to level 3 at least. Example: parent nivaa 1
                                // gives 2, which becomes 3, and further down k3 is then set to the
                                // new id.
                                if ((scat == "R") || (scat == "K"))
                                {
                                    if (ilevel < 3)
                                    {
                                        ilevel = 3;
                                    }
                                }

                                // Under the EBL code plan the variant overrides the level: AREA is
                                // placed at NoOfEquipLevels - 5 and GROUP at NoOfEquipLevels - 4.
                                // With 10 levels configured these are 5 and 6.
                                if (cStartData.CodePlanName == "EBL")
                                {
                                    if (svar == "AREA")
                                    {
                                        ilevel = cStartData.NoOfEquipLevels - 5;
                                    }
                                    else if (svar == "GROUP")
                                    {
                                        ilevel = cStartData.NoOfEquipLevels - 4;
                                    }
                                }

                                // HENT PARENT-KODER
                                for (int i = 1; i <= parentlevel; i++)
                                {
                                    // Copies codes k1..k{parentlevel} so the child shares its
                                    // parent's prefix; deeper codes stay '.'. Example: a level-2
                                    // parent with A, B gives the child A, B, '.', and so on.
                                    equipmentrow["k" + i.ToString()] = xds_equip.Tables["utstyr"].Rows[0]["k" + i.ToString()].ToString();
                                }
                            }
                            else if(Convert.ToInt32(sParent) > 0 && cStartData.CodePlanName == "EBL" && svar == "AREA")
                            {
                                ilevel = cStartData.NoOfEquipLevels - 5;
                            }

                            // For R and K at level 3 or deeper, the new id itself becomes the k3
                            // code, so these rows are identified by id rather than by a typed
                            // code.
                            if ((scat == "R") || (scat == "K"))
                            {
                                if (ilevel > 2)
                                {
                                    equipmentrow["k3"] = newid.ToString();
                                }
                            }
                        }
                        catch (cDBException dbex)
                        {
                            // A failed parent read is shown and the level falls back to 1 instead
                            // of stopping.
                            cUserMessage.ShowMessage(dbex.JTMessage);
                            ilevel = 1;
                        }
                    }
                }

                // Written last so that every branch above can decide it.
                equipmentrow["nivaa"] = ilevel;
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
        }

        /// <summary>
        /// Creates the current object as a new Added row in utstyr. It draws an objid, sets
        /// kategori and '.' codes, inherits codes and level from a numeric parent as
        /// SetNewEquipValues does, and adjusts for a calling project node. sobjcategory is assigned
        /// first; the level rules below read ObjectCategory and ObjectVariant. sobjectid is set
        /// only after the row has been added, so a failure leaves the previous id in place.
        /// </summary>
        public override void NewObject(string sParent, string scat, cNodeType call_node)
        {
            int newid = 0;
            string sReturn = "OK";
            try
            {
                sobjcategory = scat;

                sReturn = activeconn.NextObjectId(ref newid);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                // equipmentrow keeps a reference to the new row for the rest of this instance's
                // life.
                equipmentrow = equipmenttable.NewRow();
                equipmentrow["objid"] = newid;
                equipmentrow["kategori"] = scat;
 
                equipmentrow["k1"] = ".";
                equipmentrow["k2"] = ".";
                equipmentrow["k3"] = ".";
                equipmentrow["k4"] = ".";
                equipmentrow["k5"] = ".";
                equipmentrow["k6"] = ".";
                equipmentrow["k7"] = ".";
                equipmentrow["k8"] = ".";
                equipmentrow["k9"] = ".";
                equipmentrow["k10"] = ".";

                // A non-numeric parent, such as an empty string, sets parent_objid to 0 and skips
                // all inheritance.
                if (cFunctions.IsIntegerNumber(sParent))
                {
                    equipmentrow["parent_objid"] = sParent;
                    // Parent "0" means a root row; the level stays at the i_objectlevel the
                    // constructor set.
                    if (sParent != "0")
                    {
                        if ((scat == "U") || (scat == "R") || (scat == "K") || (scat == "BOK") ||
                            (scat == "ADM") || (scat == "EIENDOM") || (scat == "MASTERB"))
                        {
                            DataSet xds_equip = new DataSet();
                            try
                            {
                                // HENT NIVAA PÅ PARENT
                                string s_sql = "";
                                s_sql = "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa, utstyr_k from utstyr where objid = " + sParent;
                                sReturn = activeconn.GetDataSet(ref xds_equip, "utstyr", s_sql);
                                if (sReturn != "OK")
                                {
                                    throw new cDBException(sReturn);
                                }

                                if (xds_equip.Tables["utstyr"].Rows.Count > 0)
                                {
                                    int parentlevel = Convert.ToInt32(xds_equip.Tables["utstyr"].Rows[0]["nivaa"].ToString());
                                    // Example: parent nivaa 2 gives this object level 3; R and K
                                    // are raised to at least 3.
                                    i_objectlevel = parentlevel + 1;
                                    if ((ObjectCategory == "R") || (ObjectCategory == "K"))
                                    {
                                        if (i_objectlevel < 3)
                                        {
                                            i_objectlevel = 3;
                                        }
                                    }

                                    // Same EBL override as in SetNewEquipValues, but keyed on
                                    // ObjectVariant rather than on a parameter.
                                    if (cStartData.CodePlanName == "EBL")
                                    {
                                        if (ObjectVariant == "AREA")
                                        {
                                            i_objectlevel = cStartData.NoOfEquipLevels - 5;
                                        }
                                        else if (ObjectVariant == "GROUP")
                                        {
                                            i_objectlevel = cStartData.NoOfEquipLevels - 4;
                                        }
                                    }
 
                                    // HENT PARENT-KODER
                                    for (int i = 1; i <= parentlevel; i++)
                                    {
                                        // Inherits the parent's prefix codes, as in
                                        // SetNewEquipValues.
                                        equipmentrow["k" + i.ToString()] = xds_equip.Tables["utstyr"].Rows[0]["k" + i.ToString()].ToString();
                                    }
                                }
                                else if(Convert.ToInt32(sParent) > 0 && cStartData.CodePlanName == "EBL" && ObjectVariant == "AREA")
                                {
                                    i_objectlevel = cStartData.NoOfEquipLevels - 5;
                                }

                                if ((ObjectCategory == "R") || (ObjectCategory == "K"))
                                {
                                    // ObjectLevel is read after i_objectlevel was updated above.
                                    // For R and K at level 3 or deeper the new id becomes k3.
                                    if (ObjectLevel > 2)
                                    {
                                        equipmentrow["k3"] = newid.ToString();
                                    }
                                }
                            }
                            catch (cDBException dbex)
                            {
                                cUserMessage.ShowMessage(dbex.JTMessage);
                                // A failed parent read is shown, level 1 is used, and the row is
                                // still added below.
                                i_objectlevel = 1;
                            }
                        }
                    }
                }
                else
                {
                    equipmentrow["parent_objid"] = 0;
                }

                if (call_node != null)
                {
                    // Creating under a project-type node gives the row no equipment parent
                    // (parent_objid 0), and b_proparent makes Save skip code validation. The level
                    // is fixed relative to NoOfEquipLevels: 4 below it for a New_EquipGroup event
                    // and 3 below otherwise, so 6 or 7 when 10 levels are configured.
                    if (call_node.ObjectCategory.StartsWith("PRO"))
                    {
                        b_proparent = true;
                        equipmentrow["parent_objid"] = 0;
                        if (call_node.NodeEvent == "New_EquipGroup" || sobjevent == "New_EquipGroup")
                        {
                            i_objectlevel = cStartData.NoOfEquipLevels - 4;
                        }
                        else
                        {
                            i_objectlevel = cStartData.NoOfEquipLevels - 3;
                        }
                        
                        // Loads the node row through cObject.GetObjectData when the node has none
                        // cached.
                        DataRow nodedr = call_node.NodeRow;
                        if (nodedr == null)
                        {
                            cObject.GetObjectData(activeconn, call_node, ref nodedr, true, null, null);
                        }
                    }
                }
                
                // Stores the level from whichever branch applied; for a parentless object this is
                // the constructor's value.
                equipmentrow["nivaa"] = i_objectlevel;
                // Adding leaves the row in Added state, so the next Save inserts it after
                // ValidateData("Inserted").
                ds_object.Tables["utstyr"].Rows.Add(equipmentrow);
                sobjectid = newid.ToString();
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
        }

        /// <summary>
        /// Maps a relation request to the related table in ds_object and returns this object's
        /// DataSet and identity. Document requests use t114dok_utstyr_d and image requests use
        /// t114dok_utstyr_i. The plain "Doc" and "Image" variants yield event "New"; the DB, link
        /// and store variants yield a NewRel_* event. Any other sparam leaves every output null,
        /// yet the method still returns "OK".
        /// </summary>
        public override string FindRelationInfo(string sparam, ref DataSet dsvar_object, out string svar_obj, out string s_reltablename, out string svar_cat, out string svar_var, 
                                                out string s_reltype, out string s_relevent)
        {
            string returnvalue = "OK";
            s_reltablename = null;
            s_reltype = null;
            s_relevent = null;
            dsvar_object = null;
            svar_obj = null;
            svar_cat = null;
            svar_var = null;

            try
            {
                if ((sparam == "Doc") || (sparam == "DocFromDB") || (sparam == "DocLink") || (sparam == "DocFromSharePoint") || (sparam == "DocFromIDA"))
                {
                    s_reltablename = "t114dok_utstyr_d";
                    s_reltype = "DOC";
                    if (sparam == "Doc")
                    {
                        s_relevent = "New";
                    }
                    else
                    {
                        s_relevent = "NewRel_Doc";
                    }
                }
                else if ((sparam == "Image") || (sparam == "ImageFromDB"))
                {
                    s_reltablename = "t114dok_utstyr_i";
                    s_reltype = "IMG";
                    if (sparam == "Image")
                    {
                        s_relevent = "New";
                    }
                    else
                    {
                        s_relevent = "NewRel_Image";
                    }
                }

                // The identity outputs are filled only when a table matched, so callers can test
                // s_reltablename for null.
                if (s_reltablename != null)
                {
                    dsvar_object = ds_object;
                    svar_obj = sobjectid;
                    svar_cat = sobjcategory;
                    svar_var = sobjvariant;
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
            
            return returnvalue;
        }

        /// <summary>
        /// Propagates an individoppf change (s_value "J" or "N") down the hierarchy below equipment
        /// s_p and individual s_ind. It recurses through both functional children and child
        /// individuals. The user is asked only in the outermost call, where sask is null; the
        /// answers ask and ask2 are passed into every recursive call, so deeper levels reuse them.
        /// Each child is loaded, changed and saved on its own. Errors are shown, and the last
        /// status text is returned.
        /// </summary>
        public static string UpdateChildIndivids(cDBConn conn, string s_p, string s_ind, string s_value, string sask, string sask2)
        {
            string sReturn = "OK";
            string ask = sask;
            string ask2 = sask2;
            // A null sask means no question has been asked yet; it is turned into the text "Null",
            // which is tested below.
            if (sask == null)
            {
                ask = "Null";
            }
            try
            {
                DataSet xds_kids = new DataSet();

                // s_p and s_ind are concatenated as numeric ids. Both lookups fill one DataSet
                // under different table names.
                sReturn = conn.GetDataSet(ref xds_kids, "utstyr",
                    "select objid, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa, navn from utstyr where parent_objid = " + s_p);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                sReturn = conn.GetDataSet(ref xds_kids, "t243individ",
                    "select objectid, funksjon_objectid, kode from t243individ where parent_objectid = " + s_ind);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                // Nothing is asked or changed when there are neither functional children nor child
                // individuals.
                if (xds_kids.Tables["utstyr"].Rows.Count > 0 || xds_kids.Tables["t243individ"].Rows.Count > 0)
                {
                    if (ask == "Null")
                    {
                        // Setting "J" asks ASKINDCHILDS and, after a Yes, INDDELFUNC. Setting "N"
                        // asks ASKINDCHILDS2 and, after a Yes, INDADDFUNC.
                        if (s_value == "J")
                        {
                            ask = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKINDCHILDS"), cStartData.JTAppMainName);
                            if (ask == "Yes")
                            {
                                // Ask if delete connected functional objects
                                ask2 = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("INDDELFUNC"), cStartData.JTAppMainName);
                            }
                        }
                        else
                        {
                            ask = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKINDCHILDS2"), cStartData.JTAppMainName);
                            if (ask == "Yes")
                            {
                                // Ask if add connected functional objects
                                ask2 = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("INDADDFUNC"), cStartData.JTAppMainName);
                            }
                       }
                    }

                    // Any answer other than "Yes" leaves everything unchanged.
                    if (ask == "Yes")
                    {
                        // DO UPDATE
                        foreach (System.Data.DataRow row in xds_kids.Tables["utstyr"].Rows)
                        {
                            // Loads each functional child completely; only a child whose load
                            // returns exactly one row is processed.
                            cEquipment childequip = new cEquipment(conn, row["objid"].ToString());
                            if (childequip.DSObject.Tables["utstyr"].Rows.Count == 1)
                            {
                                childequip.DSObject.Tables["utstyr"].Rows[0]["individoppf"] = s_value;

                                cIndividual childind = new cIndividual(conn);
                                // Loads the individual linked to the child, whose id then seeds
                                // the recursive call.
                                childind.GetData(childequip.ObjectID, true);

                                // Depth first: grandchildren are handled before this child's own
                                // individual, using the stored answers.
                                UpdateChildIndivids(conn, childequip.ObjectID, childind.ObjectID, s_value, ask, ask2);

                                // For "J", when the user chose not to keep functional objects
                                // (ask2 "No"), three things happen. The child's individual is
                                // re-parented under s_ind. Its kode is taken from the child's code
                                // at the child's level. The functional child is then deleted.
                                // Example: child nivaa 3 with k3 "P7" gives kode "P7".
                                if (s_value == "J")
                                {
                                    if (childind.DSObject.Tables["t243individ"].Rows.Count == 1)
                                    {
                                        int chile = Convert.ToInt32(row["nivaa"].ToString());
                                        // Levels below 1 are clamped so that "k0" is never read.
                                        if (chile < 1)
                                        {
                                            chile = 1;
                                        }

                                        if (ask2 == "No")
                                        {
                                            childind.DSObject.Tables["t243individ"].Rows[0]["parent_objectid"] = s_ind;
                                            childind.DSObject.Tables["t243individ"].Rows[0]["funksjon_objectid"] = 0;
                                            childind.DSObject.Tables["t243individ"].Rows[0]["kode"] = row["k" + chile.ToString()].ToString();
                                            childind.DSObject.Tables["t243individ"].Rows[0]["navn"] = row["navn"].ToString();
                                            childind.Save();
                                            // DeleteData marks the child's rows deleted, and the
                                            // following Save issues the deletes.
                                            childequip.DeleteData();
                                            childequip.Save();
                                        }
                                    }
                                }
                                else
                                {
                                    // For "N", a child without an individual gets a new type "C"
                                    // individual linked to it.
                                    if (childind.DSObject.Tables["t243individ"].Rows.Count == 0)
                                    {
                                        childind.NewObject(childequip.ObjectID, "C", null);
                                        childind.Save();
                                    }
                                }

                                // The individual is released here; the child's own change to
                                // individoppf is written by the Save below.
                                childind.Dispose();
                                sReturn = childequip.Save();
                                if (sReturn != "OK")
                                {
                                    throw new cDBException(sReturn);
                                }
                            }
                            childequip.Dispose();
                        }

                        // Second pass over individuals placed directly under s_ind.
                        foreach (System.Data.DataRow row in xds_kids.Tables["t243individ"].Rows)
                        {
                            cIndividual childind = new cIndividual(conn, row["objectid"].ToString());
                            if (childind.DSObject.Tables["t243individ"].Rows.Count == 1)
                            {
                                cEquipment childequip = new cEquipment(conn);
                                // Loads the functional object the individual points to; it may not
                                // exist.
                                childequip.GetData(row["funksjon_objectid"].ToString());

                                // Runs only when switching off ("N") and the user chose to add
                                // functional objects. A missing functional object is then created
                                // under s_p with category "U". The code at its own level is taken
                                // from the individual's kode, and its name from the individual's
                                // navn.
                                if (s_value == "N" && ask2 == "Yes")
                                {
                                    if (childequip.DSObject.Tables["utstyr"].Rows.Count == 0)
                                    {
                                        childequip.NewObject(s_p, "U", null);
                                        // The column is chosen by the new row's nivaa, so a
                                        // level-4 row gets k4 = kode.
                                        childequip.DSObject.Tables["utstyr"].Rows[0]["k" + childequip.DSObject.Tables["utstyr"].Rows[0]["nivaa"].ToString()] = childind.DSObject.Tables["t243individ"].Rows[0]["kode"].ToString();
                                        childequip.DSObject.Tables["utstyr"].Rows[0]["navn"] = childind.DSObject.Tables["t243individ"].Rows[0]["navn"].ToString();
                                        childequip.Save();
                                    }

                                    // The individual is detached from its individual parent and
                                    // bound to the functional object, and the recursion then
                                    // continues below it.
                                    childind.DSObject.Tables["t243individ"].Rows[0]["parent_objectid"] = 0;
                                    childind.DSObject.Tables["t243individ"].Rows[0]["funksjon_objectid"] = childequip.ObjectID;
                                    childind.Save();

                                    UpdateChildIndivids(conn, childequip.ObjectID, childind.ObjectID, s_value, ask, ask2);
                                }

                                childequip.Dispose();
                            }
                            childind.Dispose();
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
            return sReturn;
        }

        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. null is returned unchanged and concatenates as an empty string.
        /// </summary>
        private static string SqlLiteral(string s_value)
        {
            return s_value == null ? s_value : s_value.Replace("'", "''");
        }

        public static string CheckMapLink(cDBConn conn, double s_equipid, double s_mapid, string s_table, string s_db, string s_mapidfield)
        {
            string s_found = "";
            
            try
            {
                // The three text keys are escaped. The double ids are concatenated with their
                // default ToString. A cDBException leaves s_found as "".
                conn.GetText("select '1' from gis_link where jt_objid = " + s_equipid + " and gis_id = " + s_mapid + " and gis_table = '" + SqlLiteral(s_table) + "' and gis_db = '" + SqlLiteral(s_db) + "' and gisid_field = '" + SqlLiteral(s_mapidfield) + "'", ref s_found);
            }
            catch (cDBException)
            {
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return s_found;
        }

        /// <summary>
        /// Collects the equipment linked to a GIS id as a flat, pipe-separated list of name and
        /// formatted objid pairs, delivered through s_warrent_list. No rows give "". Example:
        /// (Pump, 101) and (Valve, 102) give "Pump|101|Valve|102".
        /// </summary>
        public static string GetWarrents(cDBConn conn, string s_mapid, ref string s_warrent_list)
        {
            string sReturn = "OK";
            string s_id = "";
            string s_name1 = "";
            string s_name2 = "";

            DataSet xds_1 = new DataSet();
            try
            {
                sReturn = conn.GetDataSet(ref xds_1, "gis_link",
                    "select u.objid objid, u.navn navn from utstyr u, gis_link g where g.jt_objid = u.objid and g.gis_id= " + s_mapid);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                // The row count picks the layout: empty, a single pair, or pairs joined with "|".
                int rows = xds_1.Tables["gis_link"].Rows.Count;
                if (rows == 0)
                {
                    s_warrent_list = "";
                }
                else
                {
                    // A single row needs no separator. In the multi-row branch every pair after
                    // the first is prefixed with "|", which produces the same alternating layout.
                    if (rows == 1)
                    {
                        s_name1 = xds_1.Tables["gis_link"].Rows[0]["navn"].ToString();
                        s_name2 = cFunctions.ObjectIdToString(xds_1.Tables["gis_link"].Rows[0]["objid"]);
                        s_warrent_list = s_name1 + "|" + s_name2;
                    }
                    else if (rows > 1)
                    {
                        s_warrent_list = "";
                        for (int i = 0; i < rows; i++)
                        {
                            if (i == 0)
                            {
                                s_name1 = xds_1.Tables["gis_link"].Rows[i]["navn"].ToString();
                                s_name2 = cFunctions.ObjectIdToString(xds_1.Tables["gis_link"].Rows[i]["objid"]);
                                s_warrent_list = s_name1 + "|" + s_name2;
                            }
                            else
                            {
                                s_name1 = xds_1.Tables["gis_link"].Rows[i]["navn"].ToString();
                                s_name2 = cFunctions.ObjectIdToString(xds_1.Tables["gis_link"].Rows[i]["objid"]);
                                s_warrent_list = s_warrent_list + "|" + s_name1 + "|" + s_name2;
                            }
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                // A database error is kept in sReturn without being shown.
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return s_id;
        }

        /// <summary>
        /// Returns the GIS location of an equipment through the ref parameters. With no link all
        /// four are set to "". With one link all four come from that link. With several, database,
        /// table and id field come from the first link and the ids are joined with commas, for
        /// example "7,9,12".
        /// </summary>
        public static string GetMapObjects(cDBConn conn, double s_equipid, ref string s_gis_db, ref string s_gis_table, ref string s_gisid_field, ref string s_gis_id)
        {
            string sReturn = "OK";
            DataSet xds_1 = new DataSet();
            try
            {
                sReturn = conn.GetDataSet(ref xds_1, "gis_link",
                    "select gis_db, gis_table, gisid_field, gis_id from gis_link where jt_objid = " + s_equipid);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                int rows = xds_1.Tables["gis_link"].Rows.Count;
                if (rows == 0)
                {
                    s_gis_db = "";
                    s_gis_table = "";
                    s_gisid_field = "";
                    s_gis_id = "";
                }
                else if (rows == 1)
                {
                    s_gis_db = xds_1.Tables["gis_link"].Rows[0]["gis_db"].ToString();
                    s_gis_table = xds_1.Tables["gis_link"].Rows[0]["gis_table"].ToString();
                    s_gisid_field = xds_1.Tables["gis_link"].Rows[0]["gisid_field"].ToString();
                    s_gis_id = xds_1.Tables["gis_link"].Rows[0]["gis_id"].ToString();
                }
                else if (rows > 1)
                {
                    s_gis_db = xds_1.Tables["gis_link"].Rows[0]["gis_db"].ToString();
                    s_gis_table = xds_1.Tables["gis_link"].Rows[0]["gis_table"].ToString();
                    s_gisid_field = xds_1.Tables["gis_link"].Rows[0]["gisid_field"].ToString();
                    s_gis_id = "";
                    // Comma-joins every gis_id, the first without a leading separator.
                    for (int i = 0; i < rows; i++)
                    {
                        if (i == 0)
                        {
                            s_gis_id = xds_1.Tables["gis_link"].Rows[i]["gis_id"].ToString();
                        }
                        else
                        {
                            s_gis_id = s_gis_id + "," + xds_1.Tables["gis_link"].Rows[i]["gis_id"].ToString();
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return sReturn;
        }

        /// <summary>
        /// Removes every gis_link row for the equipment and then shows a message with the number of
        /// rows removed, even when that number is 0.
        /// </summary>
        public static string DeleteMapLink(cDBConn conn, double s_equipid)
        {
            string sReturn = "OK";
            try
            {
                string sql = @"delete gis_link where jt_objid = " + s_equipid;

                conn.NewDeleteCommand(sql);

                int rows = 0;
                // The delete prepared just above is executed, and rows receives the affected
                // count.
                sReturn = conn.ExecuteDeleteSQL(ref rows);

                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("MAPRELDELETED", rows.ToString()));
            }
            catch (cDBException dbex)
            {
                sReturn = dbex.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return sReturn;
        }

        /// <summary>
        /// Inserts one gis_link row whose id is drawn from the GISCONNECT sequence. Duplicates are
        /// not checked here; CheckMapLink performs that lookup separately.
        /// </summary>
        public static string SaveMapLink(cDBConn conn, double s_equipid, double s_mapid, string s_table, string s_db, string s_mapidfield)
        {
            string sReturn = "OK";
            try
            {
                int connectid = 0;
                sReturn = conn.NextSequenceId(ref connectid, "GISCONNECT");

                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                // The ids are concatenated as numbers and the three texts are escaped with
                // SqlLiteral.
                string sql = @"insert into gis_link (id, jt_objid, gis_id, gis_table, gis_db, gisid_field) values (" + connectid + "," + s_equipid + "," + s_mapid + ",'" + SqlLiteral(s_table) + "','" + SqlLiteral(s_db) + "','" + SqlLiteral(s_mapidfield) + "')";

                conn.NewInsertCommand(sql);

                int rows = 0;
                sReturn = conn.ExecuteInsertSQL(ref rows);

                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }
            }
            catch (cDBException dbex)
            {
                sReturn = dbex.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return sReturn;
        }

        /// <summary>
        /// Checks a code path against utstyr rows of kategori s_kat. The level is i_lev when it is
        /// positive; otherwise it is the highest k column holding a real code, and that level is
        /// written back to i_lev. "Exists" fails with EQUIPEXISTS when exactly one row at that
        /// level has the same codes. "ParentCodes" checks one level up and returns that row's objid
        /// in s_parentcode; when no single match exists it fails with NOTVALIDCODE2, naming s_var,
        /// unless s_uts_k is AREA. The finally block sets s_parentcode on every path.
        /// </summary>
        private string CheckCodeForLevel(out string s_parentcode, string s_checktype, ref int i_lev, string s_var, string s_kat, string s_k1, string s_k2,
            string s_k3, string s_k4, string s_k5, string s_k6, string s_k7, string s_k8, string s_k9, string s_k10, string s_uts_k)
        {
            string sReturn = "OK";
            string s_code = "";
            string s_term = s_kat;
            s_parentcode = s_code;

            try
            {
                int i_level = 10;
                if (i_lev > 0)
                {
                    // A positive i_lev is used as given for both check types, without the
                    // ParentCodes step up.
                    i_level = i_lev;
                }
                else
                {
                    // Starts at 10 and steps down while the code at that level is unused. Example:
                    // k1 "10", k2 "20" and k3..k10 '.' stop at level 2.
                    if (s_k10.Length == 0 || s_k10 == ".")
                    {
                        i_level = 9;
                        if (s_k9.Length == 0 || s_k9 == ".")
                        {
                            i_level = 8;
                            if (s_k8.Length == 0 || s_k8 == ".")
                            {
                                i_level = 7;
                                if (s_k7.Length == 0 || s_k7 == ".")
                                {
                                    i_level = 6;
                                    if (s_k6.Length == 0 || s_k6 == ".")
                                    {
                                        i_level = 5;
                                        if (s_k5.Length == 0 || s_k5 == ".")
                                        {
                                            i_level = 4;
                                            if (s_k4.Length == 0 || s_k4 == ".")
                                            {
                                                i_level = 3;
                                                if (s_k3.Length == 0 || s_k3 == ".")
                                                {
                                                    i_level = 2;
                                                    if (s_k2.Length == 0 || s_k2 == ".")
                                                    {
                                                        i_level = 1;
                                                        if (s_k1.Length == 0 || s_k1 == ".")
                                                        {
                                                            // No code at any level is an input error and raises
                                                            // CODESNEEDED.
                                                            throw new cDBException(cJTApplicationText.GetUserMessage("CODESNEEDED"));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // i_lev receives the object's own level before the ParentCodes adjustment, so
                    // ValidateCodes can store it as nivaa.
                    i_lev = i_level;

                    if (s_checktype == "ParentCodes")
                    {
                        // ParentCodes checks the level above. A level-1 object has no parent to
                        // check, so the method returns "OK" with an empty parent code.
                        i_level = i_level - 1;
                        if (i_level == 0)
                        {
                            return "OK";
                        }
                    }
                }

                // All ten codes are quote-escaped before they go into the where clause.
                s_k1 = SqlLiteral(s_k1);
                s_k2 = SqlLiteral(s_k2);
                s_k3 = SqlLiteral(s_k3);
                s_k4 = SqlLiteral(s_k4);
                s_k5 = SqlLiteral(s_k5);
                s_k6 = SqlLiteral(s_k6);
                s_k7 = SqlLiteral(s_k7);
                s_k8 = SqlLiteral(s_k8);
                s_k9 = SqlLiteral(s_k9);
                s_k10 = SqlLiteral(s_k10);

                string s_where = "";
                if (i_level == 1)
                {
                    // Each branch matches the prefix k1..k{level} together with nivaa. Example:
                    // level 2 gives "k1 = '10' and k2 = '20' and nivaa = 2".
                    s_where = "k1 = '" + s_k1 + "' and nivaa = " + i_level.ToString();
                }
                else if (i_level == 2)
                {
                    s_where = "k1 = '" + s_k1 + "' and k2 = '" + s_k2 + "' and nivaa = " + i_level.ToString();
                }
                else if (i_level == 3)
                {
                    s_where = "k1 = '" + s_k1 + "' and k2 = '" + s_k2 + "' and k3 = '" + s_k3 + "' and nivaa = " + i_level.ToString();
                }
                else if (i_level == 4)
                {
                    s_where = "k1 = '" + s_k1 + "' and k2 = '" + s_k2 + "' and k3 = '" + s_k3 + "' and k4 = '" + s_k4 + "' and nivaa = " + i_level.ToString();
                }
                else if (i_level == 5)
                {
                    s_where = "k1 = '" + s_k1 + "' and k2 = '" + s_k2 + "' and k3 = '" + s_k3 + "' and k4 = '" + s_k4 + "' and k5 = '" + s_k5 + "' and nivaa = " + i_level.ToString();
                }
                else if (i_level == 6)
                {
                    s_where = "k1 = '" + s_k1 + "' and k2 = '" + s_k2 + "' and k3 = '" + s_k3 + "' and k4 = '" + s_k4 + "' and k5 = '" + s_k5 + "' and k6 = '" + s_k6 + "' and nivaa = " + i_level.ToString();
                }
                else if (i_level == 7)
                {
                    s_where = "k1 = '" + s_k1 + "' and k2 = '" + s_k2 + "' and k3 = '" + s_k3 + "' and k4 = '" + s_k4 + "' and k5 = '" + s_k5 + "' and k6 = '" + s_k6 + "' and k7 = '" + s_k7 + "' and nivaa = " + i_level.ToString();
                }
                else if (i_level == 8)
                {
                    s_where = "k1 = '" + s_k1 + "' and k2 = '" + s_k2 + "' and k3 = '" + s_k3 + "' and k4 = '" + s_k4 + "' and k5 = '" + s_k5 + "' and k6 = '" + s_k6 + "' and k7 = '" + s_k7 + "' and k8 = '" + s_k8 + "' and nivaa = " + i_level.ToString();
                }
                else if (i_level == 9)
                {
                    s_where = "k1 = '" + s_k1 + "' and k2 = '" + s_k2 + "' and k3 = '" + s_k3 + "' and k4 = '" + s_k4 + "' and k5 = '" + s_k5 + "' and k6 = '" + s_k6 + "' and k7 = '" + s_k7 + "' and k8 = '" + s_k8 + "' and k9 = '" + s_k9 + "' and nivaa = " + i_level.ToString();
                }
                else if (i_level == 10)
                {
                    s_where = "k1 = '" + s_k1 + "' and k2 = '" + s_k2 + "' and k3 = '" + s_k3 + "' and k4 = '" + s_k4 + "' and k5 = '" + s_k5 + "' and k6 = '" + s_k6 + "' and k7 = '" + s_k7 + "' and k8 = '" + s_k8 + "' and k9 = '" + s_k9 + "' and k10 = '" + s_k10 + "' and nivaa = " + i_level.ToString();
                }
                DataSet ds_code = new DataSet();

                // The category and the prefix condition restrict the search to rows in the same
                // code tree.
                sReturn = activeconn.GetDataSet(ref ds_code, "utstyr", "select objid from utstyr where kategori = '" + SqlLiteral(s_term) + "' and " + s_where);
                // Only exactly one match counts as found; zero or several matches take the else
                // branch.
                if (ds_code.Tables["utstyr"].Rows.Count == 1)
                {
                    if (s_checktype == "Exists")
                    {
                        // Exists: the same code path is already used at this level.
                        throw new cDBException(cJTApplicationText.GetUserMessage("EQUIPEXISTS"));
                    }
                    else if (s_checktype == "ParentCodes")
                    {
                        // ParentCodes: the single parent's id goes into s_code, and the finally
                        // block copies it to s_parentcode.
                        s_code = cFunctions.ObjectIdToString(ds_code.Tables["utstyr"].Rows[0]["objid"]);

                        return "OK";
                    }
                }
                else
                {
                    if (s_checktype == "Exists")
                    {
                        return "OK";
                    }
                    else if (s_checktype == "ParentCodes")
                    {
                        // No single parent row is an error unless the object is an AREA, which may
                        // lack a parent one level up.
                        if (s_uts_k != "AREA")
                        {
                            throw new cDBException(cJTApplicationText.GetUserMessage("NOTVALIDCODE2", s_var));
                        }
                        else
                        {
                            return "OK";
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
            finally
            {
                // Runs on every exit, so s_parentcode is "" except after a successful parent
                // match.
                s_parentcode = s_code;
            }
            return sReturn;
        }
 
        /// <summary>
        /// Runs both CheckCodeForLevel passes on a row and applies their results. The "Exists" pass
        /// rejects a duplicate code path. The "ParentCodes" pass verifies that the parent path
        /// exists and finds its objid. The derived level is written to nivaa. For rows below level
        /// 1 with an empty parent_objid, the found parent is filled in. Nothing is checked for rows
        /// created under a project node.
        /// </summary>
        private string ValidateCodes(ref DataRow drow)
        {
            string sReturn = "OK";
            try
            {
                if (b_proparent == false)
                {
                    string s_existsparentobjid = "";
                    int i_templevel = 0;
                    string s_var = drow["utstyr_k"].ToString();
                    if (s_var.Length == 0)
                    {
                        // An empty utstyr_k is reported as "STD" in error texts; the raw utstyr_k
                        // is still passed last, for the AREA exception.
                        s_var = "STD";
                    }

                    sReturn = CheckCodeForLevel(
                        out s_existsparentobjid, 
                        "Exists",
                        ref i_templevel,
                        s_var,
                        drow["kategori"].ToString(),
                        drow["k1"].ToString(),
                        drow["k2"].ToString(),
                        drow["k3"].ToString(),
                        drow["k4"].ToString(),
                        drow["k5"].ToString(),
                        drow["k6"].ToString(),
                        drow["k7"].ToString(),
                        drow["k8"].ToString(),
                        drow["k9"].ToString(),
                        drow["k10"].ToString(),
                        drow["utstyr_k"].ToString());

                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    // Reset to 0 so the second pass derives the level from the codes.
                    i_templevel = 0;
                    sReturn = CheckCodeForLevel(
                        out s_existsparentobjid, 
                        "ParentCodes",
                        ref i_templevel,
                        s_var,
                        drow["kategori"].ToString(),
                        drow["k1"].ToString(),
                        drow["k2"].ToString(),
                        drow["k3"].ToString(),
                        drow["k4"].ToString(),
                        drow["k5"].ToString(),
                        drow["k6"].ToString(),
                        drow["k7"].ToString(),
                        drow["k8"].ToString(),
                        drow["k9"].ToString(),
                        drow["k10"].ToString(),
                        drow["utstyr_k"].ToString());

                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    // Example: codes A, B give level 2, and an empty parent_objid receives the
                    // objid of the level-1 row with k1 A.
                    drow["nivaa"] = i_templevel;
                    if (i_templevel > 1)
                    {
                        if (drow["parent_objid"].ToString().Length == 0)
                        {
                            if (s_existsparentobjid.Length > 0)
                            {
                                drow["parent_objid"] = s_existsparentobjid;
                            }
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
            
            return sReturn;
        }

        /// <summary>
        /// Prepares an utstyr row for Save; BRUKSRETT rows pass through untouched. For updates,
        /// codes are revalidated only when some k1..k10 differs from the stored row. For inserts,
        /// id, category, level, parent and EBL type are filled in, missing parents may be created,
        /// and the codes are validated. Every processed row leaves with empty codes replaced by
        /// '.'. Errors return as message text, and Save aborts on anything other than "OK".
        /// </summary>
        private string ValidateData(string s_event, ref DataRow drow)
        {
            string sReturn = "OK";
            try
            {
                if (drow["utstyr_k"].ToString() != "BRUKSRETT")
                {
                    if (s_event == "Updated")
                    {
                        // Check if code is changed, than recalculate level from codes.
                        DataSet xds_old = new DataSet();
                        // Reads the stored codes by objid so they can be compared with the edited
                        // row.
                        sReturn = activeconn.GetDataSet(
                            ref xds_old, 
                            "utstyr",
                            "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa, objid, parent_objid from utstyr where objid = " +
                            cFunctions.ObjectIdToString(drow["objid"]));

                        if (xds_old.Tables["utstyr"].Rows.Count == 1)
                        {
                            DataRow xdr_old = xds_old.Tables["utstyr"].Rows[0];
                            // Only a code change triggers validation; edits to the name or other
                            // columns pass without database checks.
                            if ((drow["k1"].ToString() != xdr_old["k1"].ToString()) ||
                                (drow["k2"].ToString() != xdr_old["k2"].ToString()) ||
                                (drow["k3"].ToString() != xdr_old["k3"].ToString()) ||
                                (drow["k4"].ToString() != xdr_old["k4"].ToString()) ||
                                (drow["k5"].ToString() != xdr_old["k5"].ToString()) ||
                                (drow["k6"].ToString() != xdr_old["k6"].ToString()) ||
                                (drow["k7"].ToString() != xdr_old["k7"].ToString()) ||
                                (drow["k8"].ToString() != xdr_old["k8"].ToString()) ||
                                (drow["k9"].ToString() != xdr_old["k9"].ToString()) ||
                                (drow["k10"].ToString() != xdr_old["k10"].ToString()))
                            {
                                // Something is different, have to check
                                sReturn = ValidateCodes(ref drow);
                                if (sReturn != "OK")
                                {
                                    throw new cDBException(sReturn);
                                }
                            }
                        }
                    }
                    else if (s_event == "Inserted")
                    {
                        // CHECK EQUIP NR
                        if (drow["objid"].ToString().Length == 0)
                        {
                            // A row added without an id receives one from NextObjectId.
                            int newequipid = 0;
                            sReturn = activeconn.NextObjectId(ref newequipid);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }
                            drow["objid"] = newequipid;
                        }

                        if (drow["kategori"].ToString().Length == 0)
                        {
                            // An empty kategori defaults to the category this object was created
                            // with.
                            drow["kategori"] = sobjcategory;
                        }

                        // Determine computed level and parent!!!
                        string chk_parent = drow["parent_objid"].ToString();
                        // No parent given (empty or "0"): the level and the parent are derived
                        // from the codes.
                        if (chk_parent.Length == 0 || chk_parent == "0")
                        {
                            string parent_sql = "";
                            string codesql = "";
                            int chk_level = 0;

                            bool b_hasset = false;
                            bool b_hasnull = false;
                            // Scans from k10 down. Empty slots above the first real code set
                            // chk_level to one below the slot. The highest real code is the
                            // object's own and is left out of codesql. Every slot below it, real
                            // or '.', is added so the parent match is exact. Example: k1 "A", k2
                            // "B", rest '.' gives chk_level 2 and codesql " and k1 = 'A' ".
                            for (int i = 10; i > 0; i--)
                            {
                                string xx = drow["k" + i.ToString()].ToString();
                                if (xx.Length > 0 && xx != ".")
                                {
                                    if (b_hasset == false)
                                    {
                                        b_hasset = true;
                                    }
                                    else
                                    {
                                        codesql = " and k" + i.ToString() + " = '" + SqlLiteral(xx) + "' " + codesql;
                                    }
                                    // Once a real code has been seen, chk_level no longer changes.
                                    b_hasnull = true;
                                }
                                else
                                {
                                    if (b_hasset == true)
                                    {
                                        // Already had code, insert null code as well
                                        codesql = " and k" + i.ToString() + " = '" + SqlLiteral(xx) + "' " + codesql;
                                    }
                                    if (b_hasnull == false)
                                    {
                                        chk_level = i - 1;
                                    }
                                }
                            }

                            // EBL classification by level. With 10 levels configured, level 5
                            // becomes AREA, 6 becomes GROUP and anything lower becomes EQUIPGROUP.
                            // Deeper levels keep their type.
                            if (cStartData.CodePlanName == "EBL")
                            {
                                if (chk_level == cStartData.NoOfEquipLevels - 5)
                                {
                                    drow["utstyr_k"] = "AREA";
                                }
                                else if (chk_level == cStartData.NoOfEquipLevels - 4)
                                {
                                    drow["utstyr_k"] = "GROUP";
                                }
                                else if (chk_level < cStartData.NoOfEquipLevels - 5)
                                {
                                    drow["utstyr_k"] = "EQUIPGROUP";
                                }
                            }
                            
                            drow["nivaa"] = chk_level;
                            // For the example above this gives "select objid from utstyr where
                            // kategori = 'U'  and k1 = 'A'  and nivaa = 1".
                            parent_sql = "select objid from utstyr where kategori = 'U' " + codesql + " and nivaa = " + (chk_level - 1).ToString();
                            string sparentid = "";
                            activeconn.GetText(parent_sql, ref sparentid);
                            // The GetText result is compared with NOTVALID, which this code takes
                            // to mean that no parent was found.
                            if (sparentid != "NOTVALID")
                            {
                                drow["parent_objid"] = sparentid;
                            }
                            else
                            {
                                // AREA and EQUIPGROUP rows may hang from a higher ancestor. The
                                // loop below queries each level from 1 to chk_level-1 with a
                                // growing prefix and keeps the deepest match. Example: a level-4
                                // row with A, B, where only A exists at level 1, is attached to
                                // that row.
                                if (drow["utstyr_k"].ToString() == "AREA" || drow["utstyr_k"].ToString() == "EQUIPGROUP")
                                {
                                    // TRY TO FIND PARENT ON HIGHER LEVELS
                                    int lastparentobjid = 0;

                                    // ROOT WHEN AREA OR EQUIPGROUP
                                    parent_sql = "select objid from utstyr where kategori = 'U'";
                                    for (int i = 1; i < chk_level; i++)
                                    {
                                        string xx = drow["k" + i.ToString()].ToString();
                                        if (xx.Length > 0 && xx != ".")
                                        {
                                            parent_sql = parent_sql + " and k" + i.ToString() + " = '" + SqlLiteral(xx) + "' ";

                                            int findparentobjid = 0;
                                            activeconn.GetInteger(parent_sql + " and nivaa = " + i.ToString(), ref findparentobjid);
                                            // A result of 0 counts as no match at that level, so
                                            // an earlier, shallower match is kept.
                                            if (findparentobjid != 0)
                                            {
                                                lastparentobjid = findparentobjid;
                                            }
                                        }
                                    }

                                    if (lastparentobjid != 0)
                                    {
                                        drow["parent_objid"] = lastparentobjid;
                                    }
                                    else if (ColumnText(drow, "pro_code").Length == 0 && ColumnText(drow, "proground_code").Length == 0 &&
                                                ColumnText(drow, "probld_code").Length == 0 && ColumnText(drow, "proland_code").Length == 0)
                                    {
                                        // BASE PARENT
                                        string findbase = "50";
                                        // With no ancestor and no project codes, the row is
                                        // attached to the fixed base id 50.
                                        drow["parent_objid"] = findbase;
                                    }
                                }
                                else if (b_proparent == false)
                                {
                                    // Other types must find their direct parent. Either the
                                    // missing ancestors are created and the lookup is repeated, or
                                    // the insert fails with EQUIPPARENTNEEDED.
                                    if (b_insertparents == true)
                                    {
                                        InsertMissingParents(activeconn, drow);
                                        activeconn.GetText(parent_sql, ref sparentid);
                                        if (sparentid != "NOTVALID")
                                        {
                                            drow["parent_objid"] = sparentid;
                                        }
                                        else
                                        {
                                            throw new cDBException(cJTApplicationText.GetUserMessage("EQUIPPARENTNEEDED"));
                                        }
                                    }
                                    else
                                    {
                                        throw new cDBException(cJTApplicationText.GetUserMessage("EQUIPPARENTNEEDED"));
                                    }
                                }
                            }

                            // Duplicate and parent checks run after the parent has been resolved;
                            // ValidateCodes does not overwrite a parent_objid that is already set.
                            sReturn = ValidateCodes(ref drow);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }
                        }
                        else if (chk_parent.Length > 0)
                        {
                            // CHECK CODE IF OVERALL
                            if (drow["kategori"].ToString() == "U")
                            {
                                DataSet xds_parent = new DataSet();
                                sReturn = activeconn.GetDataSet(ref xds_parent, "utstyr", "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa from utstyr where objid = " + chk_parent);
                                if (xds_parent.Tables["utstyr"].Rows.Count == 1)
                                {
                                    int parentnivaa = Convert.ToInt32(xds_parent.Tables["utstyr"].Rows[0]["nivaa"]);
                                    drow["nivaa"] = parentnivaa + 1;
                                    if (parentnivaa > 0)
                                    {
                                        drow["k1"] = xds_parent.Tables["utstyr"].Rows[0]["k1"];
                                    }
                                    if (parentnivaa > 1)
                                    {
                                        drow["k2"] = xds_parent.Tables["utstyr"].Rows[0]["k2"];
                                    }
                                    if (parentnivaa > 2)
                                    {
                                        drow["k3"] = xds_parent.Tables["utstyr"].Rows[0]["k3"];
                                    }
                                    if (parentnivaa > 3)
                                    {
                                        drow["k4"] = xds_parent.Tables["utstyr"].Rows[0]["k4"];
                                    }
                                    if (parentnivaa > 4)
                                    {
                                        drow["k5"] = xds_parent.Tables["utstyr"].Rows[0]["k5"];
                                    }
                                    if (parentnivaa > 5)
                                    {
                                        drow["k6"] = xds_parent.Tables["utstyr"].Rows[0]["k6"];
                                    }
                                    if (parentnivaa > 6)
                                    {
                                        drow["k7"] = xds_parent.Tables["utstyr"].Rows[0]["k7"];
                                    }
                                    if (parentnivaa > 7)
                                    {
                                        drow["k8"] = xds_parent.Tables["utstyr"].Rows[0]["k8"];
                                    }
                                    if (parentnivaa > 8)
                                    {
                                        drow["k9"] = xds_parent.Tables["utstyr"].Rows[0]["k9"];
                                    }
                                    if (parentnivaa > 9)
                                    {
                                        drow["k10"] = xds_parent.Tables["utstyr"].Rows[0]["k10"];
                                    }
                                }
                                
                                // Validation still runs, so an identical code path under the same
                                // parent is rejected.
                                sReturn = ValidateCodes(ref drow);
                                if (sReturn != "OK")
                                {
                                    throw new cDBException(sReturn);
                                }
                            }
                        }
                        else
                        {
                            if (s_objmode == "Detail")
                            {
                                throw new cDBException(cJTApplicationText.GetUserMessage("EQUIPPARENTNEEDED"));
                            }
                            else
                            {
                                sReturn = ValidateCodes(ref drow);
                                if (sReturn != "OK")
                                {
                                    throw new cDBException(sReturn);
                                }
                            }
                        }
                    }

                    // Final step for both events: empty codes become '.', the marker every query
                    // here uses for unused levels.
                    for (int j = 1; j < 11; j++)
                    {
                        if (drow["k" + j.ToString()].ToString().Length == 0)
                        {
                            drow["k" + j.ToString()] = ".";
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return sReturn;
        }

        /// <summary>
        /// Writes all pending changes of ds_object in three phases and returns "OK" or the first
        /// failure text. Deletions run first, related tables before the utstyr row. Modifications
        /// follow. Insertions come last, with the utstyr row first so its objid can be written into
        /// related rows. Related tables are saved only in Detail mode; List mode saves utstyr
        /// alone. Afterwards level and id are refreshed from row 0, and a name change is reported
        /// to EquipmentSyncController.
        /// </summary>
        public override string Save()
        {
            string s_syncevent = "";
            string sReturn = "OK";
            try
            {
                // CheckPriv decides delete or write rights for the changed rows. A false result
                // aborts with NOTPRIV before anything is written.
                if (CheckPriv(activeconn, ds_object, "utstyr"))
                {
                    DataTable dt_equip;
                    DataTable dt_tech = null;
                    DataTable dt_docs = null;
                    DataTable dt_images = null;
                    DataTable dt_budget = null;
                    DataTable dt_alerts = null;
                    DataTable dt_spareparts = null;
                    DataTable dt_relations = null;
                    DataTable dt_rcm = null;

                    dt_equip = ds_object.Tables["utstyr"];
                    // Related tables are picked up only in Detail mode; otherwise they stay null,
                    // and every step that uses them sits inside a Detail check.
                    if (s_objmode == "Detail")
                    {
                        dt_tech = ds_object.Tables["t137uts_tekn"];
                        dt_budget = ds_object.Tables["t85budsjett_obj"];
                        dt_spareparts = ds_object.Tables["t15erstatnings_del"];
                        dt_docs = ds_object.Tables["t114dok_utstyr_d"];
                        dt_images = ds_object.Tables["t114dok_utstyr_i"];
                        dt_alerts = ds_object.Tables["t247varsel"];
                        dt_relations = ds_object.Tables["objrelasjoner"];
                        dt_rcm = ds_object.Tables["rel_rcm_objekt_eq"];
                    }

                    // HasChanges looks at every table in ds_object, so a deletion in any of them
                    // enters this block.
                    if (ds_object.HasChanges(DataRowState.Deleted))
                    {
                        if (s_objmode == "Detail")
                        {
                            // Each Set_*_DeleteCommand prepares a command on the shared connection
                            // and must come directly before the DeleteFromTable call that uses it.
                            oRelTables.Set_rel_rcm_objekt_DeleteCommand();
                            sReturn = activeconn.DeleteFromTable(ref dt_rcm);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            oRelTables.Set_t137uts_tekn_DeleteCommand();
                            sReturn = activeconn.DeleteFromTable(ref dt_tech);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            oRelTables.Set_t85budsjett_DeleteCommand();
                            sReturn = activeconn.DeleteFromTable(ref dt_budget);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            oRelTables.Set_t15erstatnings_del_DeleteCommand();
                            sReturn = activeconn.DeleteFromTable(ref dt_spareparts);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t160tilstander_delete(ref ds_object, true);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            oRelTables.Set_t247varsel_DeleteCommand();
                            sReturn = activeconn.DeleteFromTable(ref dt_alerts);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            oRelTables.Set_t114dok_utstyr_DeleteCommand();
                            sReturn = activeconn.DeleteFromTable(ref dt_docs);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            // Images reuse the t114dok_utstyr delete command because both tables
                            // have the same layout.
                            oRelTables.Set_t114dok_utstyr_DeleteCommand();
                            sReturn = activeconn.DeleteFromTable(ref dt_images);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_objrelasjoner_delete(ref ds_object, "objrelasjoner");
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t282bruksrett_rel_delete(ref ds_object, "t282bruksrett_rel");
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t135ressurser_delete(ref ds_object);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t276bruksrett_delete(ref ds_object, "t276bruksrett_k");
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t276bruksrett_delete(ref ds_object, "t276bruksrett_e");
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }
                        }

                        // The utstyr row is deleted last, after every table that refers to it.
                        SetEquip_DeleteCommand();
                        sReturn = activeconn.DeleteFromTable(ref dt_equip);
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }
                    }

                    DataRow drow;
                    if (ds_object.HasChanges(DataRowState.Modified))
                    {
                        // Every row is visited; validation and approval stamping apply only to
                        // Modified rows.
                        for (int i = 0; i < dt_equip.Rows.Count; i++)
                        {
                            drow = dt_equip.Rows[i];
                            if (drow.RowState == DataRowState.Modified)
                            {
                                // A changed navn is remembered so the sync controller is notified
                                // after a successful save.
                                if (drow["navn"].ToString() != drow["navn", DataRowVersion.Original].ToString())
                                {
                                    s_syncevent = "UpdateEquipmentName";
                                }

                                sReturn = ValidateData("Updated", ref drow);
                                if (sReturn != "OK")
                                {
                                    throw new cDBException(sReturn);
                                }

                                // Approval toggled: "J" stamps the current user and time, and any
                                // other value clears both.
                                if (drow["godkjent", DataRowVersion.Original].ToString() != drow["godkjent"].ToString())
                                {
                                    if (drow["godkjent"].ToString() == "J")
                                    {
                                        drow["godkjent_av"] = cStartData.JTUser;
                                        drow["godkjent_dato"] = DateTime.Now;
                                    }
                                    else
                                    {
                                        drow["godkjent_av"] = DBNull.Value;
                                        drow["godkjent_dato"] = DBNull.Value;
                                    }
                                }
                            }

                            // These three assignments run for every row in dt_equip, not only for
                            // Modified ones. The new JTTicks value becomes the stored timestamp,
                            // while the update's where clause compares the old one.
                            drow["endret_dato"] = DateTime.Now;
                            drow["endret_av"] = cStartData.JTUser;
                            drow[cStartData.timestampfieldname] = cFunctions.JTTicks().ToString();
                            drow.EndEdit();
                        }

                        // The update command is prepared directly before UpdateTable so no
                        // related-table command replaces it.
                        SetEquip_UpdateCommand();
                        sReturn = activeconn.UpdateTable(ref dt_equip);
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }

                        if (s_objmode == "Detail")
                        {
                            oRelTables.Set_t137uts_tekn_UpdateCommand();
                            sReturn = activeconn.UpdateTable(ref dt_tech);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            // Modified budget rows are set to firma_k INTERN before their update.
                            for (int i = 0; i < dt_budget.Rows.Count; i++)
                            {
                                DataRow drbudget = dt_budget.Rows[i];
                                if (drbudget.RowState == DataRowState.Modified)
                                {
                                    drbudget["firma_k"] = "INTERN";
                                }
                                drbudget.EndEdit();
                            }

                            oRelTables.Set_t85budsjett_UpdateCommand();
                            sReturn = activeconn.UpdateTable(ref dt_budget);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            oRelTables.Set_t15erstatnings_del_UpdateCommand();
                            sReturn = activeconn.UpdateTable(ref dt_spareparts);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            oRelTables.Set_t114dok_utstyr_UpdateCommand();
                            sReturn = activeconn.InsertIntoTable(ref dt_docs);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t160tilstander_update(ref ds_object);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            oRelTables.Set_t247varsel_UpdateCommand();
                            sReturn = activeconn.UpdateTable(ref dt_alerts);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            // Resources are saved with "U" for both kind arguments and the current
                            // time for both dates.
                            sReturn = oRelTables.Save_t135ressurser_update(ref ds_object, "U", "U", null, DateTime.Now, DateTime.Now);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t276bruksrett_update(ref ds_object, "t276bruksrett_k");
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t276bruksrett_update(ref ds_object, "t276bruksrett_e");
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }
                        }
                    }

                    // Insert phase: every Added row is prepared first, then one insert call writes
                    // them all.
                    if (ds_object.HasChanges(DataRowState.Added))
                    {
                        bool b_newrow = false;
                        for (int i = 0; i < dt_equip.Rows.Count; i++)
                        {
                            drow = dt_equip.Rows[i];
                            if (drow.RowState == DataRowState.Added)
                            {
                                // Fills id, level, parent and codes; missing ancestors may be
                                // inserted into the database along the way.
                                sReturn = ValidateData("Inserted", ref drow);
                                if (sReturn != "OK")
                                {
                                    throw new cDBException(sReturn);
                                }

                                // individoppf is normalised: "j" or "J" stays as it is, and
                                // anything else, including empty, becomes "N".
                                if (drow["individoppf"].ToString().ToLower() != "j")
                                {
                                    drow["individoppf"] = "N";
                                }

                                // New rows marked approved are stamped with user and time;
                                // otherwise the approval fields are cleared.
                                if (drow["godkjent"].ToString() == "J")
                                {
                                    drow["godkjent_av"] = cStartData.JTUser;
                                    drow["godkjent_dato"] = DateTime.Now;
                                }
                                else
                                {
                                    drow["godkjent_av"] = DBNull.Value;
                                    drow["godkjent_dato"] = DBNull.Value;
                                }

                                drow["opprettet_dato"] = DateTime.Now;
                                drow["opprettet_av"] = cStartData.JTUser;
                                // Initial timestamp; later updates match on it.
                                drow[cStartData.timestampfieldname] = cFunctions.JTTicks().ToString();
                                if (drow["status"].ToString().Length == 0)
                                {
                                    // New rows default to status "A".
                                    drow["status"] = "A";
                                }

                                // For EBL U rows without a type, the level decides the type, as in
                                // ValidateData. A nivaa that cannot be converted leaves -1. That
                                // is below NoOfEquipLevels - 5 whenever more than 4 levels are
                                // configured, so such a row becomes EQUIPGROUP.
                                if (drow["utstyr_k"].ToString().Length == 0 && drow["nivaa"].ToString().Length > 0)
                                {
                                    int i_rowlevel = -1;
                                    try
                                    {
                                        i_rowlevel = Convert.ToInt32(drow["nivaa"]);
                                    }
                                    catch { }

                                    if (cStartData.CodePlanName == "EBL" && drow["kategori"].ToString() == "U")
                                    {
                                        if (i_rowlevel == cStartData.NoOfEquipLevels - 5)
                                        {
                                            drow["utstyr_k"] = "AREA";
                                        }
                                        else if (i_rowlevel == cStartData.NoOfEquipLevels - 4)
                                        {
                                            drow["utstyr_k"] = "GROUP";
                                        }
                                        else if (i_rowlevel < cStartData.NoOfEquipLevels - 5)
                                        {
                                            drow["utstyr_k"] = "EQUIPGROUP";
                                        }
                                    }
                                }

                                drow.EndEdit();
                                b_newrow = true;
                            }
                        }

                        // All prepared Added rows are inserted in one call.
                        SetEquip_InsertCommand();
                        sReturn = activeconn.InsertIntoTable(ref dt_equip);
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }

                        // The new id and level are read from the row at ObjectDSIndex. ObjectID is
                        // updated so later steps and callers see the saved id.
                        string s_newobjid = cFunctions.ObjectIdToString(ds_object.Tables["utstyr"].Rows[ObjectDSIndex]["objid"]);
                        int i_newlevel = 0;
                        try
                        {
                            i_newlevel = Convert.ToInt32(ds_object.Tables["utstyr"].Rows[ObjectDSIndex]["nivaa"]);
                        }
                        catch { }

                        ObjectID = s_newobjid;

                        // An individual is attached only to newly inserted rows and only while
                        // AddIndivid is on. Under EBL only rows deeper than NoOfEquipLevels - 4
                        // get one (deeper than 6 with 10 levels); other code plans always get one.
                        if (b_newrow && b_addindivid)
                        {
                            string s_addind = "N";
                            if (cStartData.CodePlanName == "EBL")
                            {
                                if (i_newlevel > cStartData.NoOfEquipLevels - 4)
                                {
                                    s_addind = "J";
                                }
                            }
                            else
                            {
                                s_addind = "J";
                            }

                            if (s_addind == "J")
                            {
                                string s_indoppf = ds_object.Tables["utstyr"].Rows[ObjectDSIndex]["individoppf"].ToString();
                                // Skipped when individoppf is "J". With CopyFromEquip set, that
                                // object's individual is copied to the new id; otherwise a blank
                                // type "C" individual is created and saved.
                                if (s_indoppf == null || s_indoppf != "J")
                                {
                                    if (s_copyfromequip.Length > 0)
                                    {
                                        cIndividual copyind = new cIndividual(activeconn, "C", 1);
                                        copyind.GetData(s_copyfromequip, true);
                                        string s_newindid = "";
                                        copyind.CopyIndividual(ref s_newindid, s_newobjid);
                                    }
                                    else
                                    {
                                        cIndividual newind = new cIndividual(activeconn, "C", 1);
                                        newind.NewObject(s_newobjid, "C", null);
                                        newind.Save();
                                    }
                                }
                            }
                        }

                        if (s_objmode == "Detail")
                        {
                            for (int i = 0; i < dt_tech.Rows.Count; i++)
                            {
                                drow = dt_tech.Rows[i];
                                // Related rows added before the id existed receive it now; rows
                                // that already carry an objid keep it.
                                if (drow.RowState == DataRowState.Added && drow["objid"].ToString().Length == 0)
                                {
                                    drow["objid"] = s_newobjid;
                                }
                            }

                            oRelTables.Set_t137uts_tekn_InsertCommand();
                            sReturn = activeconn.InsertIntoTable(ref dt_tech);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            int i_index = -1;
                            for (int i = 0; i < dt_budget.Rows.Count; i++)
                            {
                                drow = dt_budget.Rows[i];
                                // Each new budget row is bound to this object with firma_k INTERN.
                                // When year and period are present, the revision comes from
                                // GetValidBudgetRevision. A result of -1 means no valid revision;
                                // it is fatal while module PARAM_KONTOOPPFOLGING is active and is
                                // stored as -1 otherwise.
                                if (drow.RowState == DataRowState.Added)
                                {
                                    drow["objid"] = s_newobjid;
                                    drow["firma_k"] = "INTERN";
                                    int i_rev = -1;
                                    string s_year = drow["aar"].ToString();
                                    string s_period = drow["periode"].ToString();
                                    if (s_year.Length > 0 && s_period.Length > 0)
                                    {
                                        i_rev = cFunctions.GetValidBudgetRevision(activeconn, s_year, s_period);
                                        if (cStartData.CheckModule("PARAM_KONTOOPPFOLGING") && i_rev == -1)
                                        {
                                            throw new Exception("Ugyldig budsjettrevisjon. Kan ikke lagre!");
                                        }
                                        drow["rev"] = i_rev;
                                    }

                                    // The highest existing indeks is read once, and each new row
                                    // takes the next number. Example: max indeks 4 and two new
                                    // rows give 5 and 6.
                                    if (i_index == -1)
                                    {
                                        sReturn = activeconn.GetInteger("select " + gardetoDBC.gardetoNvl("max(indeks)", "0") + " from t85budsjett where objid = " + s_newobjid, ref i_index);
                                        if (sReturn != "OK")
                                        {
                                            throw new cDBException(sReturn);
                                        }
                                    }

                                    i_index++;
                                    drow["indeks"] = i_index;

                                    // An empty cost centre first takes the configured default. For
                                    // any customer other than "2001", an empty cost centre, konto
                                    // or person_k then becomes "%".
                                    if (drow["kostnadssted"] == null || drow["kostnadssted"].ToString().Length == 0)
                                    {
                                        drow["kostnadssted"] = cStartData.DefaultCostCentre;
                                    }

                                    if (cStartData.CustomerID != "2001")
                                    {
                                        if (drow["kostnadssted"] == null || drow["kostnadssted"].ToString().Length == 0)
                                        {
                                            drow["kostnadssted"] = "%";
                                        }
                                        if (drow["konto"] == null || drow["konto"].ToString().Length == 0)
                                        {
                                            drow["konto"] = "%";
                                        }
                                        if (drow["person_k"] == null || drow["person_k"].ToString().Length == 0)
                                        {
                                            drow["person_k"] = "%";
                                        }
                                    }
                                    drow.EndEdit();
                                }
                            }

                            oRelTables.Set_t85budsjett_InsertCommand();
                            sReturn = activeconn.InsertIntoTable(ref dt_budget);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t15erstatnings_del_insert(ref ds_object, s_newobjid, null);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t160tilstander_insert(ref ds_object, s_newobjid);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t276bruksrett_insert(ref ds_object, "t276bruksrett_k", s_newobjid);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t276bruksrett_insert(ref ds_object, "t276bruksrett_e", s_newobjid);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t282bruksrett_rel_insert(ref ds_object, "t282bruksrett_rel", s_newobjid, s_newobjid);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t247varsel_insert(ref ds_object);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            for (int i = 0; i < dt_docs.Rows.Count; i++)
                            {
                                drow = dt_docs.Rows[i];
                                if (drow.RowState == DataRowState.Added && drow["objid"].ToString().Length == 0)
                                {
                                    drow["objid"] = s_newobjid;
                                }
                            }

                            oRelTables.Set_t114dok_utstyr_InsertCommand();
                            sReturn = activeconn.InsertIntoTable(ref dt_docs);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            for (int i = 0; i < dt_images.Rows.Count; i++)
                            {
                                drow = dt_images.Rows[i];
                                if (drow.RowState == DataRowState.Added && drow["objid"].ToString().Length == 0)
                                {
                                    drow["objid"] = s_newobjid;
                                }
                            }

                            oRelTables.Set_t114dok_utstyr_InsertCommand();
                            sReturn = activeconn.InsertIntoTable(ref dt_images);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_rel_rcm_objekt_insert(ref ds_object, null, s_newobjid);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            sReturn = oRelTables.Save_t135ressurser_insert(ref ds_object, "U", "U", s_newobjid, DateTime.Now, DateTime.Now);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            oRelTables.SetObjrelasjoner_InsertCommand();
                            sReturn = activeconn.InsertIntoTable(ref dt_relations);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }
                        }
                    }

                    // Level and id are refreshed from row 0, which is the current object for a
                    // single-object instance.
                    if (ds_object.Tables["utstyr"].Rows.Count > 0)
                    {
                        i_objectlevel = Convert.ToInt32(ds_object.Tables["utstyr"].Rows[0]["nivaa"].ToString());
                        sobjectid = ds_object.Tables["utstyr"].Rows[0]["objid"].ToString();
                        if (s_syncevent.Length > 0)
                        {
                            // Only a name change fires a sync event; other edits do not.
                            EquipmentSyncController.UpdateOneObject(sobjectid, "U", s_syncevent);
                        }
                    }
                }
                else
                {
                    // Without the privilege nothing has been written, and the NOTPRIV text is
                    // returned.
                    throw new cDBException(cJTApplicationText.GetUserMessage("NOTPRIV"));
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return sReturn;
        }

        /// <summary>
        /// Runs an advanced search in category scat and puts the matches into table utstyr of ds.
        /// BuildAdvancedSearchWhere supplies the conditions. Rows with status 'P' are hidden unless
        /// the SQL user equals the database owner; a null status counts as 'A'. Only cDBException
        /// is caught here, and its text is returned.
        /// </summary>
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list, string scat)
        {
            string sReturn = "OK";
            try
            {
                string s_where = cObject.BuildAdvancedSearchWhere(qry_list, scat, "EQUIP");
                if (s_where.Length > 0)
                {
                    s_where = "(user = '" + cStartData.DBOwner.ToUpper() + "' or " + gardetoDBC.gardetoNvl("status", "'A'") + " <> 'P') and kategori = '" + scat + "' and " + s_where;
                }
                else
                {
                    s_where = "(user = '" + cStartData.DBOwner.ToUpper() + "' or " + gardetoDBC.gardetoNvl("status", "'A'") + " <> 'P') and kategori = '" + scat + "'";
                }

                // Splices objectid, searchtype, searchdato and searchkategori in front of "from
                // utstyr"; scat "U", for example, adds "'U' as searchkategori".
                string s_sql = cFunctions.AddWhereAnd(EquipmentSelect.Replace("from utstyr", ", objid as objectid, utstyr_k as searchtype, endret_dato as searchdato, '" + scat + "' as searchkategori from utstyr"), s_where);
                sReturn = conn.GetDataSet(ref ds, "utstyr", s_sql);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }

            return sReturn;
        }

        /// <summary>
        /// Same as AdvancedSearch for a single search text, with the category taken from usr_qry.
        /// An empty text or an empty condition leaves ds untouched and returns "OK". Database
        /// errors are shown, and their text is returned.
        /// </summary>
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry)
        {
            string sReturn = "OK";
            try
            {
                if (s_value.Length > 0)
                {
                    string s_where = cObject.BuildSimpleSearchWhere(s_value, usr_qry, "EQUIP");
                    if (s_where.Length > 0)
                    {
                        string s_cat = usr_qry.ObjectCategory;
                        string s_select = EquipmentSelect;
                        s_where = "(user = '" + cStartData.DBOwner.ToUpper() + "' or " + gardetoDBC.gardetoNvl("status", "'A'") + " <> 'P') and kategori = '" + s_cat + "' and " + s_where;
                        string s_sql = cFunctions.AddWhereAnd(s_select.Replace("from utstyr", ", objid as objectid, utstyr_k as searchtype, endret_dato as searchdato, '" + s_cat + "' as searchkategori from utstyr"), s_where);
                        sReturn = conn.GetDataSet(ref ds, "utstyr", s_sql);
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }

            return sReturn;
        }

        /// <summary>
        /// Loads the individual linked to this functional object into t243individ. When exactly one
        /// exists, its technical data is loaded into t137uts_tekn, and the individual's objectid is
        /// stored in ind_obj. The DataRelation added first ties utstyr.ind_obj to
        /// t137uts_tekn.objid; by default a DataRelation also adds a unique constraint on the
        /// parent column and a foreign key on the child. Table and relation names can be added only
        /// once, so call this once per instance.
        /// </summary>
        public void AddComponentData()
        {
            string sReturn = "OK";
            try
            {
                DataTable dt_individ = cIndividual.IndividTable();
                ds_object.Tables.Add(dt_individ);
                DataRelation rel_tech = new DataRelation("rel_t137uts_tekn", ds_object.Tables["utstyr"].Columns["ind_obj"], ds_object.Tables["t137uts_tekn"].Columns["objid"]);
                ds_object.Relations.Add(rel_tech);

                sReturn = activeconn.GetDataSet(ref ds_object, "t243individ", cIndividual.IndividSelect + " where funksjon_objectid = " + sobjectid);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                // Only a single linked individual is used; none or several leave ind_obj empty.
                if (ds_object.Tables["t243individ"].Rows.Count == 1)
                {
                    ds_object.Tables["utstyr"].Rows[0]["ind_obj"] = ds_object.Tables["t243individ"].Rows[0]["objectid"];
                    string s_indobj = ds_object.Tables["t243individ"].Rows[0]["objectid"].ToString();
                    // The technical data is read by the individual's objectid into the table that
                    // holds the equipment's own technical rows.
                    sReturn = activeconn.GetDataSet(ref ds_object, "t137uts_tekn", oRelTables.Select_t137uts_tekn + " where objid = " + s_indobj);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Reads one utstyr row into a fresh typed table and returns it. It returns null when the
        /// id is unknown (message DBE_DATANOTFOUND) or when the read fails. The row stays attached
        /// to its local table.
        /// </summary>
        public static DataRow GetEquipmentDataRow(cDBConn conn, string s_objectid)
        {
            string sReturn = "OK";
            DataRow equiprow = null;
            try
            {
                DataSet xds_equip = new DataSet();
                DataTable dt_equip = EquipmentTable();
                xds_equip.Tables.Add(dt_equip);
                sReturn = conn.GetDataSet(ref xds_equip, "utstyr", EquipmentSelect + " where objid = " + s_objectid);
                if (xds_equip.Tables["utstyr"].Rows.Count == 0)
                {
                    sReturn = "DBE_DATANOTFOUND";
                }
                else
                {
                    equiprow = xds_equip.Tables["utstyr"].Rows[0];
                }

                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return equiprow;
        }

        /// <summary>
        /// Equipment has no property checks; every value is accepted.
        /// </summary>
        protected override string CheckObjectProp(string s_value)
        {
            return "OK";
        }

        /// <summary>
        /// Copies this single-row object under s_toobject, returns the new id through s_newequipid
        /// and appends a CopiedObjects entry. new_codes maps level numbers "1".."10" to replacement
        /// codes. For U and ADM, if a row with the resulting code path already exists one level
        /// below the target, its id is returned and nothing is copied. Otherwise the row and its
        /// technical, budget, spare-part, image, document and non-analysis RCM rows, plus
        /// conditions on request, are copied to a new cEquipment and saved.
        /// </summary>
        public string CopyEquipment(ref ArrayList al_copiedobjects, string s_toobject, ref string s_newequipid, Hashtable new_codes, bool b_cpycond, bool b_cpyjs, bool b_cpyjscond)
        {
            string sReturn = "OK";
            try
            {
                if (ds_object.Tables["utstyr"].Rows.Count == 1)
                {
                    DataRow drold = ds_object.Tables["utstyr"].Rows[0];
                    int i_oldlevel = Convert.ToInt32(drold["nivaa"]);
                    bool b_exists = false;
                    string s_parentwhere = "";
                    // The target is loaded only to read its level.
                    cEquipment toequip = new cEquipment(activeconn, s_toobject);
                    int i_tolevel = toequip.ObjectLevel;

                    if (ObjectCategory == "U" || ObjectCategory == "ADM")
                    {
                        string s_where = "";
                        // Builds the code path for levels 1..target+1, using new_codes first and
                        // the old row's codes otherwise; s_parentwhere keeps the part up to the
                        // target level. Example: target level 2 and new_codes {1:A, 2:B, 3:C} give
                        // s_where "k1 = 'A' and k2 = 'B' and k3 = 'C'" and s_parentwhere "k1 = 'A'
                        // and k2 = 'B' and nivaa = 2".
                        for (int i = 1; i <= i_tolevel + 1; i++)
                        {
                            string s_code = "";
                            if (new_codes.ContainsKey(i.ToString()))
                            {
                                s_code = "k" + i.ToString() + " = '" + SqlLiteral(new_codes[i.ToString()].ToString()) + "'";
                            }
                            else
                            {
                                s_code = "k" + i.ToString() + " = '" + SqlLiteral(drold["k" + i.ToString()].ToString()) + "'";
                            }

                            if (i == 1)
                            {
                                s_where = s_code;
                            }
                            else
                            {
                                s_where = s_where + " and " + s_code;
                            }

                            if (i <= i_tolevel)
                            {
                                s_parentwhere = s_where;
                            }
                        }

                        if (s_parentwhere.Length > 0)
                        {
                            s_parentwhere = s_parentwhere + " and nivaa = " + i_tolevel.ToString();
                        }

                        DataSet xds_exists = new DataSet();
                        sReturn = activeconn.GetDataSet(ref xds_exists, "utstyr", "select objid from utstyr where " + s_where + " and nivaa = " + (i_tolevel + 1).ToString());
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }

                        // An existing row is reused instead of creating a duplicate, so repeated
                        // pastes of a subtree merge into the rows already there.
                        if (xds_exists.Tables["utstyr"].Rows.Count > 0)
                        {
                            s_newequipid = xds_exists.Tables["utstyr"].Rows[0][0].ToString();
                            b_exists = true;
                        }

                        xds_exists.Dispose();
                        xds_exists = null;
                    }

                    if (!b_exists)
                    {
                        cEquipment newequip = new cEquipment(activeconn);
                        // Makes the new object's Save copy this object's individual instead of
                        // creating a blank one.
                        newequip.CopyFromEquip = ObjectID;

                        DataTable dt_source = ds_object.Tables["utstyr"];
                        DataRow drnew = newequip.DSObject.Tables[dt_source.TableName].NewRow();
                        // Copies every column except the keys; objid comes from the new object and
                        // parent_objid from the rules below.
                        foreach (DataColumn col in dt_source.Columns)
                        {
                            string s_col = col.ColumnName.ToLower();
                            if (s_col != "objid" && s_col != "parent_objid")
                            {
                                // DP copies sit at level 1, R keeps its old level, and other
                                // categories go one below the target.
                                if (s_col == "nivaa")
                                {
                                    if (ObjectCategory == "DP")
                                    {
                                        drnew[col.ColumnName] = 1;
                                    }
                                    else if (ObjectCategory == "R")
                                    {
                                        drnew[col.ColumnName] = i_oldlevel;
                                    }
                                    else
                                    {
                                        drnew[col.ColumnName] = i_tolevel + 1;
                                    }
                                }
                                else if (s_col == "k1" || s_col == "k2" || s_col == "k3" || s_col == "k4" || s_col == "k5" ||
                                         s_col == "k6" || s_col == "k7" || s_col == "k8" || s_col == "k9" || s_col == "k10")
                                {
                                    // Column "k3" maps to key "3" through Substring(1); a
                                    // replacement code takes precedence over the old one.
                                    if (new_codes.ContainsKey(col.ColumnName.Substring(1)))
                                    {
                                        drnew[col.ColumnName] = new_codes[col.ColumnName.Substring(1)].ToString();
                                    }
                                    else
                                    {
                                        drnew[col.ColumnName] = drold[col.ColumnName];
                                    }
                                }
                                else
                                {
                                    drnew[col.ColumnName] = drold[col.ColumnName];
                                }
                            }
                        }

                        if (ObjectCategory == "U" || ObjectCategory == "ADM")
                        {
                            if (!b_proparent)
                            {
                                // Creates any ancestors the new code path needs, unless the object
                                // hangs from a project node.
                                InsertMissingParents(activeconn, drnew);
                            }

                            // Below level 1 the parent is the row matching s_parentwhere, and
                            // PARENTCODESNOTEXISTS is raised when there is none. With an empty
                            // s_parentwhere (target level 0) the target itself becomes the parent.
                            // A level-1 U copy goes under the fixed id 50, and other categories go
                            // under the target.
                            if (i_oldlevel > 1)
                            {
                                if (s_parentwhere.Length > 0)
                                {
                                    DataSet xds_parent = new DataSet();
                                    sReturn = activeconn.GetDataSet(ref xds_parent, "utstyr", "select objid from utstyr where " + s_parentwhere);
                                    if (sReturn != "OK")
                                    {
                                        throw new cDBException(sReturn);
                                    }

                                    if (xds_parent.Tables["utstyr"].Rows.Count > 0)
                                    {
                                        drnew["parent_objid"] = xds_parent.Tables["utstyr"].Rows[0][0].ToString();
                                    }
                                    else
                                    {
                                        throw new cDBException(cJTApplicationText.GetUserMessage("PARENTCODESNOTEXISTS"));
                                    }
                                    xds_parent.Dispose();
                                }
                                else
                                {
                                    drnew["parent_objid"] = s_toobject;
                                }
                            }
                            else if (ObjectCategory == "U")
                            {
                                drnew["parent_objid"] = "50";
                            }
                            else
                            {
                                drnew["parent_objid"] = s_toobject;
                            }
                        }
                        else
                        {
                            drnew["parent_objid"] = s_toobject;
                        }

                        newequip.DSObject.Tables[dt_source.TableName].Rows.Add(drnew);

                        // Related rows are copied without objid. For technical, document and image
                        // rows Save fills objid only when it is empty, so they get the new id.
                        foreach (string s_table in new string[] { "t137uts_tekn", "t85budsjett", "t15erstatnings_del", "t114dok_utstyr_i", "t114dok_utstyr_d" })
                        {
                            dt_source = ds_object.Tables[s_table];
                            foreach (DataRow drsource in dt_source.Rows)
                            {
                                DataRow drcopy = newequip.DSObject.Tables[dt_source.TableName].NewRow();
                                foreach (DataColumn col in dt_source.Columns)
                                {
                                    if (col.ColumnName.ToLower() != "objid")
                                    {
                                        drcopy[col.ColumnName] = drsource[col.ColumnName];
                                    }
                                }
                                newequip.DSObject.Tables[dt_source.TableName].Rows.Add(drcopy);
                            }
                        }

                        dt_source = ds_object.Tables["rel_rcm_objekt_eq"];
                        foreach (DataRow drsource in dt_source.Rows)
                        {
                            // ANALYSE rows come from t163rcm_analyse in GetData and are not
                            // copied.
                            if (drsource["obj_kategori"].ToString() != "ANALYSE")
                            {
                                DataRow drcopy = newequip.DSObject.Tables[dt_source.TableName].NewRow();
                                foreach (DataColumn col in dt_source.Columns)
                                {
                                    if (col.ColumnName.ToLower() != "objectid")
                                    {
                                        drcopy[col.ColumnName] = drsource[col.ColumnName];
                                    }
                                }
                                newequip.DSObject.Tables[dt_source.TableName].Rows.Add(drcopy);
                            }
                        }

                        if (b_cpycond)
                        {
                            dt_source = ds_object.Tables["t160tilstander"];
                            foreach (DataRow drsource in dt_source.Rows)
                            {
                                DataRow drcopy = newequip.DSObject.Tables[dt_source.TableName].NewRow();
                                foreach (DataColumn col in dt_source.Columns)
                                {
                                    string s_col = col.ColumnName.ToLower();
                                    // Condition copies drop their own ids and every column whose
                                    // name ends in "string".
                                    if (s_col != "objectid" && s_col != "uts_objectid" && !s_col.EndsWith("string"))
                                    {
                                        drcopy[col.ColumnName] = drsource[col.ColumnName];
                                    }
                                }
                                newequip.DSObject.Tables[dt_source.TableName].Rows.Add(drcopy);
                            }
                        }

                        // Save runs ValidateData on the new row, so a code path that already
                        // exists still fails at this point.
                        sReturn = newequip.Save();
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }

                        s_newequipid = newequip.ObjectID;
                        // The source and the copy are recorded as a pair for the caller.
                        al_copiedobjects.Add(new CopiedObjects(ObjectID, s_newequipid, "U", null, null));

                        if (b_cpyjs)
                        {
                            DataSet xds_js = new DataSet();
                            sReturn = activeconn.GetDataSet(ref xds_js, "t29jobb_spesifikasjon", "select objectid from t29jobb_spesifikasjon where objid = " + ObjectID);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }

                            if (xds_js.Tables.Count > 0 && xds_js.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow jsrow in xds_js.Tables[0].Rows)
                                {
                                    // Each job specification of the source is copied to the new
                                    // equipment; b_cpyjscond is passed through.
                                    cJobSpes.CopyJobSpesToEquipment(activeconn, cFunctions.ObjectIdToString(jsrow["objectid"]), s_newequipid, b_cpyjscond, false);
                                }
                            }
                            xds_js.Dispose();
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                // Any other error returns its message.
                sReturn = ex.Message;
            }

            return sReturn;
        }

        /// <summary>
        /// Empties budget and cost rows in memory. Rows.Clear removes the rows without marking them
        /// deleted, so Save issues no deletes for them.
        /// </summary>
        public void ClearBudgetCosts()
        {
            if (ds_object.Tables.Contains("t85budsjett"))
            {
                ds_object.Tables["t85budsjett"].Rows.Clear();
            }

            if (ds_object.Tables.Contains("kostnader"))
            {
                ds_object.Tables["kostnader"].Rows.Clear();
            }
        }

        /// <summary>
        /// Loads cost data for the current ObjectID into ds_object through cBudgetCosts.
        /// </summary>
        public void GetBudgetCosts()
        {
            oBudgetCosts.GetEquipCostData(ref ds_object, ObjectID);
        }

        /// <summary>
        /// Delegates removal of one objrelasjoner row to cRelTables.
        /// </summary>
        public void DeleteOneRow_Objrelasjoner(string s_objid, string s_rel_objid)
        {
            oRelTables.DeleteOneRow_Objrelasjoner(s_objid, s_rel_objid);
        }

        /// <summary>
        /// Delegates removal of one t282bruksrett_rel row to cRelTables.
        /// </summary>
        public void DeleteOneRow_t282bruksrett_rel(string s_objid, string s_rel_objid)
        {
            oRelTables.DeleteOneRow_t282bruksrett_rel(s_objid, s_rel_objid);
        }

        /// <summary>
        /// Reloads the three usage-right tables for s_nodecode. They are cleared first so repeated
        /// calls do not pile up rows. They are then filled with the 'K' holders, the 'E' holders
        /// and the relation rows. DataTable.Clear removes rows without marking them deleted.
        /// </summary>
        public string UpdateBruksrettRelations(string s_nodecode)
        {
            string sReturn = "OK";
            try
            {
                if (ds_object.Tables["t276bruksrett_k"] != null)
                {
                    ds_object.Tables["t276bruksrett_k"].Clear();
                }

                if (ds_object.Tables["t276bruksrett_e"] != null)
                {
                    ds_object.Tables["t276bruksrett_e"].Clear();
                }

                if (ds_object.Tables["t282bruksrett_rel"] != null)
                {
                    ds_object.Tables["t282bruksrett_rel"].Clear();
                }

                sReturn = activeconn.GetDataSet(ref ds_object, "t276bruksrett_k", oRelTables.Select_t276bruksrett + " where typeretthaver='K' and equip_objectid= " + s_nodecode);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                sReturn = activeconn.GetDataSet(ref ds_object, "t276bruksrett_e", oRelTables.Select_t276bruksrett + " where typeretthaver='E' and equip_objectid= " + s_nodecode);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                sReturn = activeconn.GetDataSet(ref ds_object, "t282bruksrett_rel", oRelTables.Select_t282bruksrett_rel + " where objid = " + s_nodecode);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return sReturn;
        }

        /// <summary>
        /// Loads object s_nodecode and all its related tables into ds_object. Related tables load
        /// only when the utstyr row exists; budget, images and documents also need select
        /// privileges. Finally level, category and property type are copied from the row into the
        /// instance fields that GetObjectConfig and the rest of the class use. Errors are shown,
        /// and loading stops at the failing step.
        /// </summary>
        public override void GetData(string s_nodecode)
        {
            string sReturn = "OK";
            try
            {
                // The id is stored before the read, so it is set even when no row exists.
                sobjectid = s_nodecode;
                ObjectTableName = "utstyr";
                sReturn = activeconn.GetDataSet(ref ds_object, "utstyr", EquipmentSelect + " where objid = " + s_nodecode);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                if (ds_object.Tables["utstyr"].Rows.Count > 0)
                {
                    sReturn = activeconn.GetDataSet(ref ds_object, "t137uts_tekn", oRelTables.Select_t137uts_tekn + " where objid = " + s_nodecode);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    if (cStartData.CheckSelectPriv("budsjett"))
                    {
                        sReturn = oRelTables.GetBudget(ref ds_object, "t85budsjett_obj", s_nodecode);
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }
                    }

                    sReturn = oRelTables.GetConditions(ref ds_object, false, s_nodecode);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    // Alerts with status 'L' are excluded, and rel_object is compared as text.
                    sReturn = activeconn.GetDataSet(ref ds_object, "t247varsel", oRelTables.Select_t247varsel + " where status not in ('L') and rel_object = '" + s_nodecode + "'");
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    sReturn = UpdateBruksrettRelations(s_nodecode);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    sReturn = activeconn.GetDataSet(ref ds_object, "t15erstatnings_del", oRelTables.Select_t15erstatnings_del + " where objid = " + s_nodecode);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    if (cStartData.CheckSelectPriv("media"))
                    {
                        // Image rows are documents with a non-zero image_id or registered as
                        // 'BILDESERIE'.
                        sReturn = activeconn.GetDataSet(ref ds_object, "t114dok_utstyr_i", oRelTables.Select_t114dok_utstyr + " where objid = " + s_nodecode + " and dok_ref in (select dok_ref from t110dok_dokument where " + gardetoDBC.gardetoNvl("image_id", "0") + " <> 0 or " + gardetoDBC.gardetoNvl("reg_som", "'DOKUMENT'") + " = 'BILDESERIE')");
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }
                    }

                    if (cStartData.CheckSelectPriv("dokument"))
                    {
                        // For customer "2001" with department restrictions, documents are further
                        // limited to ValidDepartments or to rows without jobbkat_k.
                        if (cStartData.CustomerID == "2001" && cStartData.ValidDepartments.Length > 0)
                        {
                            sReturn = activeconn.GetDataSet(ref ds_object, "t114dok_utstyr_d", oRelTables.Select_t114dok_utstyr + " where objid = " + s_nodecode + " and (dok_ref) in (select dok_ref from t110dok_dokument where (" + gardetoDBC.gardetoNvl("image_id", "0") + " = 0 and " + gardetoDBC.gardetoNvl("reg_som", "'DOKUMENT'") + " not in ('BILDE', 'BILDESERIE')) and (" + cStartData.ValidDepartments + " or (jobbkat_k is null)))");
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }
                        }
                        else
                        {
                            // Document rows need image_id 0 and a reg_som outside both image
                            // types. A row with image_id 0 and reg_som 'BILDE' therefore lands in
                            // neither table.
                            sReturn = activeconn.GetDataSet(ref ds_object, "t114dok_utstyr_d", oRelTables.Select_t114dok_utstyr + " where objid = " + s_nodecode + " and (dok_ref) in (select dok_ref from t110dok_dokument where " + gardetoDBC.gardetoNvl("image_id", "0") + " = 0 and " + gardetoDBC.gardetoNvl("reg_som", "'DOKUMENT'") + " not in ('BILDE', 'BILDESERIE'))");
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }
                        }
                    }

                    sReturn = oRelTables.GetResources(ref ds_object, false, s_nodecode);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    // The union adds the object's RCM analyses, tagged 'ANALYSE', to its RCM
                    // relations; CopyEquipment skips those rows.
                    sReturn = activeconn.GetDataSet(ref ds_object, "rel_rcm_objekt_eq", "select analyse_id, objid as objectid, 'ANALYSE' as obj_kategori from t163rcm_analyse where objid = " + s_nodecode + " union " + oRelTables.Select_rel_rcm_objekt + " where objectid = " + s_nodecode);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    sReturn = activeconn.GetDataSet(ref ds_object, "objrelasjoner", oRelTables.Select_objrelasjoner + " where objid = " + s_nodecode);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    // Only accounting elements whose voucher has status 'GOD' are loaded.
                    sReturn = activeconn.GetDataSet(ref ds_object, "t156konteringselement", oRelTables.Select_t156konteringselement + " where jobt_objectid = " + s_nodecode + " and objectid in (select objectid from t155konteringsbilag where status = 'GOD')");
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    if (ds_object.Tables["utstyr"].Rows.Count > 0)
                    {
                        // These fields feed the constructor's GetObjectConfig call and the level
                        // rules in later saves.
                        i_objectlevel = Convert.ToInt32(ds_object.Tables["utstyr"].Rows[0]["nivaa"].ToString());
                        sobjcategory = ds_object.Tables["utstyr"].Rows[0]["kategori"].ToString();
                        sobjproptype = ds_object.Tables["utstyr"].Rows[0]["utstyr_k"].ToString();
                    }
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Deletes the current object (row 0) with questions and without moving its individual to a
        /// store.
        /// </summary>
        public override string DeleteData()
        {
            return DeleteData(0, true, "");
        }

        /// <summary>
        /// Cascading delete of the row at i_dsind, asking before each step when b_ask is set.
        /// Children, the linked individual (deleted or moved to store s_reslager_k), defects, job
        /// history, job specifications and condition values are removed and saved one by one.
        /// Finally every row of every table is marked deleted, and the caller's Save performs those
        /// deletes. Without role routines any dependent data aborts with a message. A "No" stops
        /// the remaining steps and returns "Abort"; steps already saved are not undone here.
        /// </summary>
        public string DeleteData(int i_dsind, bool b_ask, string s_reslager_k)
        {
            string sReturn = "OK";
            try
            {
                string s_answer = "Yes";
                string s_roleroutines = cStartData.RoleRoutines();
                bool b_roleroutines = false;
                // Role routines permit cascading; without them, children or dependent data are an
                // error.
                if (s_roleroutines != null && s_roleroutines == "J")
                {
                    b_roleroutines = true;
                }

                string s_objid = cFunctions.ObjectIdToString(ds_object.Tables["utstyr"].Rows[i_dsind]["objid"]);
                string s_cat = ds_object.Tables["utstyr"].Rows[i_dsind]["kategori"].ToString();

                DataSet xds = new DataSet();
                // Only direct children are read; deeper levels are handled by each child's own
                // DeleteData.
                sReturn = activeconn.GetDataSet(ref xds, "utstyr", "select objid from utstyr where parent_objid = " + s_objid);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                if (xds.Tables[0].Rows.Count > 0)
                {
                    if (!b_roleroutines)
                    {
                        if (s_cat == "EIENDOM")
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("DELETENOTVALIDEIENDOM"));
                        }
                        throw new Exception(cJTApplicationText.GetUserMessage("DELETENOTVALID"));
                    }

                    if (b_ask)
                    {
                        // For R and K only the top two levels ask DELETEFOLDER; deeper ones
                        // continue without a question.
                        if (s_cat == "R")
                        {
                            if (Convert.ToInt32(ds_object.Tables["utstyr"].Rows[i_dsind]["nivaa"].ToString()) < 3)
                            {
                                s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("DELETEFOLDER"), cStartData.JTFormTitle);
                            }
                            else
                            {
                                s_answer = "Yes";
                            }
                        }
                        else if (s_cat == "K")
                        {
                            if (Convert.ToInt32(ds_object.Tables["utstyr"].Rows[i_dsind]["nivaa"].ToString()) < 3)
                            {
                                s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("DELETEFOLDER"), cStartData.JTFormTitle);
                            }
                            else
                            {
                                s_answer = "Yes";
                            }
                        }
                        else if (s_cat == "EIENDOM")
                        {
                            s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("DELETEEIENDOM"), cStartData.JTFormTitle);
                        }
                        else
                        {
                            s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("DELETEEQUIP"), cStartData.JTFormTitle);
                        }
                    }

                    if (s_answer == "Yes")
                    {
                        foreach (DataRow childrow in xds.Tables[0].Rows)
                        {
                            cEquipment childequip = new cEquipment(activeconn, cFunctions.ObjectIdToString(childrow["objid"]));
                            // Children are deleted without questions, with the same store, and
                            // saved immediately.
                            sReturn = childequip.DeleteData(0, false, s_reslager_k);
                            if (sReturn != "OK")
                            {
                                throw new Exception(sReturn);
                            }

                            sReturn = childequip.Save();
                            if (sReturn != "OK")
                            {
                                throw new Exception(sReturn);
                            }
                        }
                    }
                }

                xds.Tables.Clear();

                // The individual is deleted outright when no store is given. Otherwise it is moved
                // to that store with parent "0" and the current time.
                if (s_answer == "Yes")
                {
                    string s_indid = "";
                    DataTable dt_ind = new DataTable();
                    sReturn = activeconn.GetDataTable(ref dt_ind, "select objectid from t243individ where funksjon_objectid = " + s_objid);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    if (dt_ind.Rows.Count > 0)
                    {
                        s_indid = dt_ind.Rows[0][0].ToString();
                        if (s_reslager_k == null || s_reslager_k.Length == 0)
                        {
                            cIndividual delind = new cIndividual(activeconn, s_indid);
                            sReturn = delind.DeleteData();
                            if (sReturn != "OK")
                            {
                                throw new Exception(sReturn);
                            }

                            sReturn = delind.Save();
                            if (sReturn != "OK")
                            {
                                throw new Exception(sReturn);
                            }
                        }
                        else
                        {
                            cIndividual moveind = new cIndividual(activeconn, s_indid);
                            sReturn = moveind.Move("MoveToStore", "0", s_reslager_k, DateTime.Now);
                            if (sReturn != "OK")
                            {
                                throw new Exception(sReturn);
                            }

                            sReturn = moveind.Save();
                            if (sReturn != "OK")
                            {
                                throw new Exception(sReturn);
                            }
                        }
                    }
                }

                if (s_answer == "Yes")
                {
                    // Defects referencing the object; each one is deleted with ForceDelete set and
                    // saved.
                    sReturn = activeconn.GetDataSet(ref xds, "t119feil", "select objectid from t119feil where objid = " + s_objid);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    if (xds.Tables[0].Rows.Count > 0)
                    {
                        if (!b_roleroutines)
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("EQUIPDELETE6"));
                        }

                        if (b_ask)
                        {
                            s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("EQUIPDELETE7"), cStartData.JTFormTitle);
                        }

                        if (s_answer == "Yes")
                        {
                            foreach (DataRow defectrow in xds.Tables[0].Rows)
                            {
                                cDefect defect = new cDefect(activeconn, cFunctions.ObjectIdToString(defectrow["objectid"])) { ForceDelete = true };
                                sReturn = defect.DeleteData();
                                if (sReturn != "OK")
                                {
                                    throw new Exception(sReturn);
                                }

                                sReturn = defect.Save();
                                if (sReturn != "OK")
                                {
                                    throw new Exception(sReturn);
                                }
                            }
                        }
                    }
                    xds.Tables.Clear();
                }

                if (s_answer == "Yes")
                {
                    // Job history rows of the object are deleted through cJob, one at a time.
                    sReturn = activeconn.GetDataSet(ref xds, "t24jobb_historikk", "select objectid from t24jobb_historikk where objid = " + s_objid);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    if (xds.Tables[0].Rows.Count > 0)
                    {
                        if (!b_roleroutines)
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("EQUIPDELETE2"));
                        }

                        if (b_ask)
                        {
                            s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("EQUIPDELETE3"), cStartData.JTFormTitle);
                        }

                        if (s_answer == "Yes")
                        {
                            foreach (DataRow jobrow in xds.Tables[0].Rows)
                            {
                                cJob job = new cJob(activeconn, cFunctions.ObjectIdToString(jobrow["objectid"]));
                                sReturn = job.DeleteData();
                                if (sReturn != "OK")
                                {
                                    throw new Exception(sReturn);
                                }

                                sReturn = job.Save();
                                if (sReturn != "OK")
                                {
                                    throw new Exception(sReturn);
                                }
                            }
                        }
                    }
                    xds.Tables.Clear();
                }

                if (s_answer == "Yes")
                {
                    // Job specifications are deleted through cJobSpes, with false passed to
                    // DeleteData.
                    sReturn = activeconn.GetDataSet(ref xds, "t29jobb_spesifikasjon", "select objectid from t29jobb_spesifikasjon where objid = " + s_objid);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    if (xds.Tables[0].Rows.Count > 0)
                    {
                        if (!b_roleroutines)
                        {
                            throw new Exception(cJTApplicationText.GetUserMessage("EQUIPDELETE4"));
                        }

                        if (b_ask)
                        {
                            s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("EQUIPDELETE5"), cStartData.JTFormTitle);
                        }

                        if (s_answer == "Yes")
                        {
                            foreach (DataRow jsrow in xds.Tables[0].Rows)
                            {
                                cJobSpes jobspes = new cJobSpes(activeconn, cFunctions.ObjectIdToString(jsrow["objectid"]));
                                sReturn = jobspes.DeleteData(false);
                                if (sReturn != "OK")
                                {
                                    throw new Exception(sReturn);
                                }

                                sReturn = jobspes.Save();
                                if (sReturn != "OK")
                                {
                                    throw new Exception(sReturn);
                                }
                            }
                        }
                    }
                    xds.Tables.Clear();
                }

                if (s_answer == "Yes")
                {
                    string s_firstobjid = cFunctions.ObjectIdToString(ds_object.Tables["utstyr"].Rows[0]["objid"]);
                    string s_firstcat = ds_object.Tables["utstyr"].Rows[0]["kategori"].ToString();
                    // Condition values are found through row 0's objid, which is the current
                    // object.
                    sReturn = activeconn.GetDataSet(ref xds, "t161tilstander_verdi", "select tilst_objectid from t161tilstander_verdi where tilst_objectid in (select objectid from t160tilstander where uts_objectid = " + s_firstobjid + ")");
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    if (xds.Tables[0].Rows.Count > 0)
                    {
                        if (!b_roleroutines)
                        {
                            if (s_firstcat == "DP")
                            {
                                throw new Exception(cJTApplicationText.GetUserMessage("EQUIPDELETE13"));
                            }
                            throw new Exception(cJTApplicationText.GetUserMessage("EQUIPDELETE8"));
                        }

                        if (b_ask)
                        {
                            if (s_firstcat == "DP")
                            {
                                s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("EQUIPDELETE12"), cStartData.JTFormTitle);
                            }
                            else
                            {
                                s_answer = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("EQUIPDELETE9"), cStartData.JTFormTitle);
                            }
                        }

                        if (s_answer == "Yes")
                        {
                            foreach (DataRow condrow in xds.Tables[0].Rows)
                            {
                                cCondition condition = new cCondition(activeconn, cFunctions.ObjectIdToString(condrow["tilst_objectid"]));
                                sReturn = condition.DeleteValues();
                                // DeleteFromEquipment is set to true around the delete and reset
                                // to false after a successful save.
                                condition.DeleteFromEquipment(true);
                                if (sReturn != "OK")
                                {
                                    throw new Exception(sReturn);
                                }

                                sReturn = condition.Save();
                                if (sReturn != "OK")
                                {
                                    throw new Exception(sReturn);
                                }
                                condition.DeleteFromEquipment(false);
                            }
                        }
                    }
                }

                if (s_answer == "Yes")
                {
                    // Marks every row of every table deleted; Save then writes these deletes,
                    // related tables first.
                    foreach (DataTable dt in ds_object.Tables)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            dr.Delete();
                        }
                    }
                }
                else
                {
                    // "Abort" tells callers that the user declined; nothing has been marked
                    // deleted.
                    sReturn = "Abort";
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
            }

            return sReturn;
        }

        /// <summary>
        /// Creates the missing ancestor rows of drnew's code path before drnew is inserted. For
        /// each level 1..nivaa-1 with a real code it looks for a row at that level with the same
        /// prefix. A missing row is created with NewObject under the previous ancestor (starting at
        /// 50, or 53 for ADM), given that level's code and saved. Example: nivaa 3 with A, B checks
        /// "nivaa = 1 and k1 = 'A'" and then "nivaa = 2 and k1 = 'A' and k2 = 'B'".
        /// </summary>
        public static string InsertMissingParents(cDBConn conn, DataRow drnew)
        {
            string sReturn = "OK";
            try
            {
                string parent_sql = "";
                int check_parent = 50;
                if (drnew["kategori"].ToString() == "ADM")
                {
                    check_parent = 53;
                }

                int i_level = Convert.ToInt32(drnew["nivaa"]);
                for (int i = 1; i < i_level; i++)
                {
                    string xx = drnew["k" + i.ToString()].ToString();
                    // Levels holding '.' or nothing are skipped and do not move check_parent.
                    if (xx != "." && xx.Length > 0)
                    {
                        string codesql = "k" + i.ToString() + " = '" + SqlLiteral(xx) + "'";
                        if (parent_sql.Length == 0)
                        {
                            parent_sql = codesql;
                        }
                        else
                        {
                            parent_sql = parent_sql + " and " + codesql;
                        }

                        DataSet xds = new DataSet();

                        // Each query adds the next level's code to the accumulated prefix.
                        sReturn = conn.GetDataSet(ref xds, "utstyr", "select objid, parent_objid from utstyr where nivaa = " + i.ToString() + " and " + parent_sql);
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }

                        if (xds.Tables["utstyr"].Rows.Count > 0)
                        {
                            // The found ancestor becomes the parent for the next level.
                            check_parent = Convert.ToInt32(xds.Tables["utstyr"].Rows[0]["objid"]);
                        }
                        else
                        {
                            // INSERT
                            cEquipment jtu_new = new cEquipment(conn);
                            // The new ancestor inherits k1..k{i-1} from check_parent through
                            // NewObject and then receives its own code at level i. Its Save runs
                            // ValidateData with an explicit parent.
                            jtu_new.NewObject(check_parent.ToString(), drnew["kategori"].ToString(), null);
                            jtu_new.DSObject.Tables["utstyr"].Rows[0]["k" + i.ToString()] = drnew["k" + i.ToString()].ToString();
                            jtu_new.Save();
                            // Its new id becomes the parent of the next level.
                            check_parent = Convert.ToInt32(jtu_new.DSObject.Tables["utstyr"].Rows[0]["objid"]);
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
            }
            return sReturn;
        }

        /// <summary>
        /// Deletes in its own transaction, without a store.
        /// </summary>
        public static string DeleteEquipment(cDBConn conn, string s_nodecode)
        {
            return DeleteEquipment(conn, s_nodecode, true);
        }

        /// <summary>
        /// Deletes without a store; b_commit decides whether this call opens and commits its own
        /// transaction.
        /// </summary>
        public static string DeleteEquipment(cDBConn conn, string s_nodecode, bool b_commit)
        {
            return DeleteEquipment(conn, s_nodecode, b_commit, "");
        }

        /// <summary>
        /// Loads the object, runs DeleteData without questions, saves, and commits when it owns the
        /// transaction. With s_store set, the individual is moved to that store instead of being
        /// deleted. Any failure rolls back the connection and returns the message.
        /// </summary>
        public static string DeleteEquipment(cDBConn conn, string s_nodecode, bool b_commit, string s_store)
        {
            string sreturn = "OK";
            try
            {
                if (b_commit)
                {
                    conn.BeginTransaction();
                }

                cEquipment jtu = new cEquipment(conn, s_nodecode);

                if (jtu != null)
                {
                    if (b_commit)
                    {
                        sreturn = jtu.DeleteData(0, false, s_store);
                    }
                    else
                    {
                        sreturn = jtu.DeleteData(0, false, s_store);
                    }
                    
                    if (sreturn != "OK")
                    {
                        throw new Exception(sreturn);
                    }
                    
                    sreturn = jtu.Save();
                    
                    if (sreturn != "OK")
                    {
                        throw new Exception(sreturn);
                    }
                    
                    if (b_commit)
                    {
                        conn.Commit();
                    }
                    
                    jtu.Dispose();
                    jtu = null;
                }
            }
            catch (cDBException dberr)
            {
                // Rollback runs even when b_commit is false, so a transaction opened by the caller
                // is rolled back as well.
                conn.Rollback();
                sreturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                conn.Rollback();
                sreturn = ex.Message;
            }
            return sreturn;
        }

        /// <summary>
        /// Renames a tree node from text of the form "code - name". For U, ADM and MASTERB, the
        /// code at the node's level changes for the node and for all deeper rows sharing the old
        /// prefix, after checking that the new path is free. For DP only k1 of the node itself
        /// changes. The name is updated separately when it differs. Each update runs in its own
        /// transaction, and a sync event is sent when anything changed.
        /// </summary>
        public static string UpdateName(cDBConn conn, cNodeType updnode, string s_newtext)
        {
            string sreturn = "OK";
            try
            {
                bool doupdate = false;

                // As used here, EquipmentCode returns codes k1..k10 at indexes 0..9, navn at 10
                // and nivaa at 12.
                string[] s_code = cCommonSQL.EquipmentCode(conn, updnode.NodeCode);
                int i_level = Convert.ToInt32(s_code[12]);
                string oldname = s_code[10];
                // The node's own code sits at index level - 1.
                string oldcode = s_code[i_level - 1];
                string newname = s_newtext;

                if (updnode.ObjectCategory == "U" || updnode.ObjectCategory == "ADM" || updnode.ObjectCategory == "MASTERB")
                {
                    // Check code
                    int sindex = s_newtext.IndexOf(" - ");
                    // " - " must exist and start at index 0..10, so the code has at most 10
                    // characters. Example: "P01 - Main pump" gives sindex 3, code "P01" and name
                    // "Main pump".
                    if (sindex > 10 || sindex < 0)
                    {
                        throw new Exception(cJTApplicationText.GetUserMessage("NOTVALIDEQUIPINFO"));
                    }

                    string newcode = s_newtext.Substring(0, sindex);
                    newname = s_newtext.Substring(sindex + 3);
                    if (newcode != oldcode)
                    {
                        string oldsql = "";
                        string newsql = "";
                        // Builds the old and new prefix conditions for levels 1..level; only the
                        // last level differs. Example: level 2 with A, B and new code C give
                        // oldsql "k1 = 'A' and k2 = 'B'" and newsql "k1 = 'A' and k2 = 'C'".
                        for (int i = 1; i <= i_level; i++)
                        {
                            if (oldsql.Length == 0)
                            {
                                oldsql = "k" + i.ToString() + " = '" + SqlLiteral(s_code[i - 1]) + "'";
                                if (i == i_level)
                                {
                                    newsql = "k" + i.ToString() + " = '" + newcode.Replace("'", "''") + "'";
                                }
                                else
                                {
                                    newsql = "k" + i.ToString() + " = '" + SqlLiteral(s_code[i - 1]) + "'";
                                }
                            }
                            else
                            {
                                oldsql = oldsql + " and k" + i.ToString() + " = '" + SqlLiteral(s_code[i - 1]) + "'";
                                if (i == i_level)
                                {
                                    newsql = newsql + " and k" + i.ToString() + " = '" + newcode.Replace("'", "''") + "'";
                                }
                                else
                                {
                                    newsql = newsql + " and k" + i.ToString() + " = '" + SqlLiteral(s_code[i - 1]) + "'";
                                }
                            }
                        }

                        if (oldsql.Length > 0)
                        {
                            // Both conditions are limited to the node's category so other code
                            // trees are untouched.
                            oldsql = oldsql + " and kategori = '" + updnode.ObjectCategory + "'";
                            newsql = newsql + " and kategori = '" + updnode.ObjectCategory + "'";
                        }
                        else
                        {
                            oldsql = "kategori = '" + updnode.ObjectCategory + "'";
                            newsql = "kategori = '" + updnode.ObjectCategory + "'";
                        }

                        // CHECK EXISTS
                        DataSet xds_check = new DataSet();
                        // A row at this level already using the new path blocks the rename with
                        // EQUIPEXISTS.
                        sreturn = conn.GetDataSet(ref xds_check, "utstyr", "select objid from utstyr where nivaa = " + i_level.ToString() + " and " + newsql);
                        if (xds_check.Tables["utstyr"].Rows.Count > 0)
                        {
                            throw new cDBException(cJTApplicationText.GetUserMessage("EQUIPEXISTS"));
                        }
       
                        // UPDATE CODE
                        conn.BeginTransaction();
                        int rows = 0;
                        // Updates the node itself and every deeper row with the old prefix, so the
                        // whole subtree keeps a consistent prefix. Example: every row below level
                        // 2 with k1 A and k2 B gets k2 C.
                        conn.NewUpdateCommand("update utstyr set k" + i_level.ToString() + " = '" + newcode.Replace("'", "''") + "', endret_av='" + cStartData.JTUser + "', endret_dato=sysdate where (objid = " + updnode.NodeCode + " or nivaa > " + i_level.ToString() + ") and " + oldsql);
                        sreturn = conn.ExecuteUpdateSQL(ref rows);
                        if (sreturn != "OK")
                        {
                            throw new cDBException(sreturn);
                        }
                        conn.Commit();

                        doupdate = true;

                        if (sreturn != "OK")
                        {
                            throw new cDBException(sreturn);
                        }
                    }
                }
                else if (updnode.ObjectCategory == "DP")
                {
                    // Check code
                    int sindex = s_newtext.IndexOf(" - ");
                    if (sindex > 10 || sindex < 0)
                    {
                        throw new Exception(cJTApplicationText.GetUserMessage("NOTVALIDEQUIPINFO"));
                    }

                    string newcode = s_newtext.Substring(0, sindex);
                    newname = s_newtext.Substring(sindex + 3);
                    if (newcode != oldcode)
                    {
                        // UPDATE CODE
                        conn.BeginTransaction();
                        int rows = 0;
                        // DP renames change only this row's k1, guarded by the old code.
                        conn.NewUpdateCommand("update utstyr set k1 = '" + newcode.Replace("'", "''") + "', endret_av='" + cStartData.JTUser + "', endret_dato=sysdate where kategori = '" + updnode.ObjectCategory + "' and k1 = '" + SqlLiteral(oldcode) + "' and objid = " + updnode.NodeCode);
                        sreturn = conn.ExecuteUpdateSQL(ref rows);
                        if (sreturn != "OK")
                        {
                            throw new cDBException(sreturn);
                        }
                        conn.Commit();
                    }
                }

                // The name is compared with the stored one; for categories not handled above, the
                // whole text is the new name.
                if (newname != oldname)
                {   
                    // UPDATE
                    conn.BeginTransaction();
                    int rows = 0;
                    conn.NewUpdateCommand("update utstyr set navn = '" + newname.Replace("'", "''") + "', endret_av='" + cStartData.JTUser + "', endret_dato=sysdate where objid = " + updnode.NodeCode);
                    sreturn = conn.ExecuteUpdateSQL(ref rows);
                    if (sreturn != "OK")
                    {
                        throw new cDBException(sreturn);
                    }
                    conn.Commit();
                    doupdate = true;
                }

                if (doupdate)
                {
                    EquipmentSyncController.UpdateOneObject(updnode.NodeCode, "U", "UpdateEquipmentName");
                }
            }
            catch (cDBException dberr)
            {
                // Rollback also runs when no transaction was opened, for example after an invalid
                // text.
                conn.Rollback();
                sreturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                conn.Rollback();
                sreturn = ex.Message;
                cUserMessage.ExceptionHandling(ex);
            }
            return sreturn;
        }

        /// <summary>
        /// Loads condition s_newcond into t160tilstander and its parameter rows with paramnr -4..-8
        /// into the five suffixed tables _l, _d, _v, _n and _p of ds_object.
        /// </summary>
        public void GetNewCondParam(string s_newcond)
        {
            string sreturn = "OK";
            try
            {
                sreturn = activeconn.GetDataSet(ref ds_object, "t160tilstander", cRelTables.Select_t160tilstander + " where objectid = " + s_newcond);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                sreturn = activeconn.GetDataSet(ref ds_object, "t160tilstander_l", cRelTables.Select_t160tilstander + " where paramnr = -4 and objectid = " + s_newcond);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                sreturn = activeconn.GetDataSet(ref ds_object, "t160tilstander_d", cRelTables.Select_t160tilstander + " where paramnr = -5 and objectid = " + s_newcond);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                sreturn = activeconn.GetDataSet(ref ds_object, "t160tilstander_v", cRelTables.Select_t160tilstander + " where paramnr = -6 and objectid = " + s_newcond);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                sreturn = activeconn.GetDataSet(ref ds_object, "t160tilstander_n", cRelTables.Select_t160tilstander + " where paramnr = -7 and objectid = " + s_newcond);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                sreturn = activeconn.GetDataSet(ref ds_object, "t160tilstander_p", cRelTables.Select_t160tilstander + " where paramnr = -8 and objectid = " + s_newcond);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Returns true when the query yields at least one row. Errors are shown and count as not
        /// existing.
        /// </summary>
        private static bool CheckExist(cDBConn conn, string s_existsql)
        {
            string sreturn = "OK";
            bool exists = false;
            try
            {
                DataSet xds = new DataSet();
                sreturn = conn.GetDataSet(ref xds, "utstyr", s_existsql);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                if (xds.Tables[0].Rows.Count > 0)
                {
                    exists = true;
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
            return exists;
        }

        /// <summary>
        /// Copy variant of PasteEquipment, with no forced code.
        /// </summary>
        public static string CopyEquipment(cDBConn conn, string s_newobj, string s_oldobj)
        {
            return PasteEquipment(conn, false, s_newobj, s_oldobj, null);
        }

        /// <summary>
        /// Move variant of PasteEquipment, with no forced code.
        /// </summary>
        public static string MoveEquipment(cDBConn conn, string s_newobj, string s_oldobj)
        {
            return MoveEquipment(conn, s_newobj, s_oldobj, null);
        }

        /// <summary>
        /// Move with an explicit new code; a clash then fails with EQUIPEXISTS instead of
        /// generating a CPY_ code.
        /// </summary>
        private static string MoveEquipment(cDBConn conn, string s_newobj, string s_oldobj, string s_newequipmentcode)
        {
            return PasteEquipment(conn, true, s_newobj, s_oldobj, s_newequipmentcode);
        }

        /// <summary>
        /// Rewrites nivaa and codes of s_oldobj after a move, handling its children first.
        /// s_setnewcode is a ", k1 = '...', ..., k10 = '...'" fragment for this row. For each
        /// non-DP child, the '.' at the next level is replaced with the child's own code and the
        /// method recurses with level + 1. Levels above 10 are rejected before this row is updated,
        /// and the job plan is regenerated after the update. Errors roll back the connection.
        /// </summary>
        private static string UpdateEquipmentCodes(cDBConn conn, string s_oldobj, int i_newlevel, string s_setnewcode)
        {
            string sreturn = "OK";
            try
            {
                DataSet xds_new = new DataSet();
                sreturn = conn.GetDataSet(ref xds_new, "utstyr", "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa, kategori, utstyr_k, objid from utstyr where parent_objid = " + s_oldobj);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }
                
                if (xds_new.Tables.Count > 0 && xds_new.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drow in xds_new.Tables[0].Rows)
                    {
                        if (drow["kategori"].ToString() != "DP")
                        {
                            // An empty fragment skips the children, and only this row's level is
                            // updated.
                            if (s_setnewcode.Length > 0)
                            {
                                // Example: this row at level 2 with fragment ", k1 = 'A', k2 =
                                // 'X', k3 = '.', ..."; a child at nivaa 3 with k3 "C" gets the
                                // fragment with "k3 = 'C'". The pattern includes " = '.'", so "k1
                                // = '.'" never matches inside "k10 = '.'".
                                string scode = "k" + (i_newlevel + 1).ToString() + " = '" + SqlLiteral(drow["k" + drow["nivaa"].ToString()].ToString()) + "'";
                                string snewcode = s_setnewcode.Replace("k" + (i_newlevel + 1).ToString() + " = '.'", scode);
                                sreturn = UpdateEquipmentCodes(conn, drow["objid"].ToString(), i_newlevel + 1, snewcode);
                                if (sreturn != "OK")
                                {
                                    throw new cDBException(sreturn);
                                }
                            }
                        }
                    }
                }

                // CHANGE LEVEL!
                if (i_newlevel > 10)
                {
                    throw new Exception(cJTApplicationText.GetUserMessage("MAXLEVELEXCEEDED"));
                }

                // The fragment starts with ", " so it follows the nivaa assignment directly.
                string s_upd = "update utstyr set nivaa = " + i_newlevel.ToString() + s_setnewcode + " where objid = " + s_oldobj;
                conn.NewUpdateCommand(s_upd);
                int rows = -1;
                sreturn = conn.ExecuteUpdateSQL(ref rows);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                // Regenerated for every row touched, children before parents.
                JobPlanGenerationController.GenerateJobPlanEQ(conn, s_oldobj);
            }
            catch (cDBException dberr)
            {
                conn.Rollback();
                sreturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                conn.Rollback();
                sreturn = ex.Message;
                cUserMessage.ExceptionHandling(ex);
            }

            return sreturn;
        }

        /// <summary>
        /// Recursively copies s_oldobj under s_newparentobj, then each of its children under the
        /// new copy. new_codes_in supplies codes "1".."10", and every call fills a fresh Hashtable
        /// from it. For U and ADM children the code at the next level is set to the child's own
        /// code. For other categories the child's code is placed at its own level, and deeper
        /// levels are reset to '.'. Children beyond level 10 are not copied.
        /// </summary>
        private static string CopyEquipments(cDBConn conn, string s_oldobj, string s_newparentobj, 
            int i_newlevel, ArrayList al_copiedobjects, Hashtable new_codes_in)
        {
            string sreturn = "OK";
            try
            {
                Hashtable new_codes = new Hashtable();
                for (int i = 0; i < 10; i++)
                {
                    // Missing keys read as null from the Hashtable indexer and are stored as null
                    // entries.
                    new_codes.Add((i + 1).ToString(), new_codes_in[(i + 1).ToString()]);
                }

                cEquipment cpjtu = new cEquipment(conn, s_oldobj);
                string s_newid = "";
                // Conditions and job specifications, with their conditions, are copied too.
                sreturn = cpjtu.CopyEquipment(ref al_copiedobjects, s_newparentobj, ref s_newid, new_codes, true, true, true);
                
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                DataSet xds_new = new DataSet();
                sreturn = conn.GetDataSet(ref xds_new, "utstyr", "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa, kategori, objid from utstyr where parent_objid = " + s_oldobj);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                if (xds_new.Tables.Count > 0 && xds_new.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow drow in xds_new.Tables[0].Rows)
                    {
                        string scat = drow["kategori"].ToString();
                        if (scat == "U" || scat == "ADM")
                        {
                            string sparentcode = drow["k" + drow["nivaa"].ToString()].ToString();
                            // Example: new level 2 and child code "C" set key "3" to "C".
                            new_codes[(i_newlevel + 1).ToString()] = sparentcode;
                        }
                        else
                        {
                            int ilevel = Convert.ToInt32(drow["nivaa"]);
                            for (int i = 1; i < 11; i++)
                            {
                                if (i >= ilevel)
                                {
                                    if (i == ilevel)
                                    {
                                        new_codes[i.ToString()] = drow["k" + i.ToString()].ToString();
                                    }
                                    else if (i > ilevel)
                                    {
                                        new_codes[i.ToString()] = ".";
                                    }
                                }
                            }
                        }

                        if (i_newlevel < 10)
                        {
                            sreturn = CopyEquipments(conn, drow["objid"].ToString(), s_newid, i_newlevel + 1, al_copiedobjects, new_codes);
                            if (sreturn != "OK")
                            {
                                throw new cDBException(sreturn);
                            }
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                sreturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                sreturn = ex.Message;
            }

            return sreturn;
        }

        /// <summary>
        /// Shared implementation of copy and move. It reads both code arrays (index 12 level, 14
        /// category, 16 utstyr_k) and works out the code the pasted object will use at the target's
        /// next level, resolving clashes. A move re-parents the row and rewrites the subtree's
        /// codes through UpdateEquipmentCodes in one transaction. A copy runs CopyEquipments in one
        /// transaction. Errors roll back.
        /// </summary>
        private static string PasteEquipment(cDBConn conn, bool b_move, string s_newobj, string s_oldobj, string s_newequipmentcode)
        {
            string sreturn = "OK";
            try
            {
                string[] s_oldcode = cCommonSQL.EquipmentCode(conn, s_oldobj);
                int i_oldlevel = Convert.ToInt32(s_oldcode[12]);

                string[] s_newcode = cCommonSQL.EquipmentCode(conn, s_newobj);
                int i_newlevel = Convert.ToInt32(s_newcode[12]);

                string s_cat = s_oldcode[14];
                
                // An EBL AREA is always treated as level NoOfEquipLevels - 5 and pasted one level
                // above that, wherever it is dropped.
                if (s_oldcode[16] == "AREA" && cStartData.CodePlanName == "EBL")
                {
                    i_oldlevel = cStartData.NoOfEquipLevels - 5;
                    i_newlevel = i_oldlevel - 1;
                }

                // The pasted object's own code, at its level.
                string s_oldkode = s_oldcode[i_oldlevel - 1];

                string s_leftcode = "k" + (i_newlevel + 1).ToString();
                string s_where = "";
                string s_updatecode = "";
                string s_sql = "";
                Hashtable ht_codes = new Hashtable();
                if (s_cat == "U" || s_cat == "ADM")
                {
                    if (i_newlevel > 0)
                    {
                        // Takes the target prefix for levels 1..target level and '.' beyond, as a
                        // where fragment, an update fragment and the code table. Example: a
                        // level-2 target with A, B gives ", k1 = 'A', k2 = 'B', k3 = '.', ..., k10
                        // = '.'".
                        for (int i = 0; i < 10; i++)
                        {
                            if (i < i_newlevel)
                            {
                                s_where = s_where + " and k" + (i + 1).ToString() + " = '" + SqlLiteral(s_newcode[i]) + "'";
                                s_updatecode = s_updatecode + ", k" + (i + 1).ToString() + " = '" + SqlLiteral(s_newcode[i]) + "'";
                                ht_codes.Add((i + 1).ToString(), s_newcode[i]);
                            }
                            else
                            {
                                s_updatecode = s_updatecode + ", k" + (i + 1).ToString() + " = '.'";
                                ht_codes.Add((i + 1).ToString(), ".");
                            }
                        }

                        s_sql = "select '1' from utstyr where nivaa = " + (i_newlevel + 1).ToString() + s_where;
                    }
                    else
                    {
                        // Pasting at the root compares against level-1 rows only.
                        s_sql = "select '1' from utstyr where nivaa = 1";
                    }

                    if (s_newequipmentcode != null)
                    {
                        s_oldkode = s_newequipmentcode;
                    }

                    // Checks whether the code is already used at the next level under the target
                    // prefix.
                    bool exists = CheckExist(conn, s_sql + " and " + s_leftcode + " = '" + SqlLiteral(s_oldkode) + "'");
                    if (exists == true)
                    {
                        if (s_newequipmentcode != null)
                        {
                            throw new cDBException(cJTApplicationText.GetUserMessage("EQUIPEXISTS"));
                        }

                        // On a clash, tries "CPY_" plus the code, cut to 9 characters; for example
                        // "PUMP123" becomes "CPY_PUMP1".
                        string s_tmp = "CPY_" + s_oldkode;
                        if (s_tmp.Length > 9)
                        {
                            s_tmp = s_tmp.Substring(0,9);
                        }

                        exists = CheckExist(conn, s_sql + " and " + s_leftcode + " = '" + SqlLiteral(s_tmp) + "'");
                        if (exists == true)
                        {
                            // If that is also taken, numbered codes are tried with as many digits
                            // as the old code has, at most 5. Old code "AB" gives "CPY_01",
                            // "CPY_02" and so on, and after 10000 attempts NOCODENO is raised.
                            int n_tmp = 1;
                            int length = s_oldkode.Length;
                            if (length > 5)
                            {
                                length = 5;
                            }
                    
                            while (exists == true)
                            {
                                s_tmp = "CPY_" + n_tmp.ToString("D" + length.ToString());
                                exists = CheckExist(conn, s_sql + " and " + s_leftcode + " = '" + SqlLiteral(s_tmp) + "'");
                                n_tmp = n_tmp + 1;
                                if (n_tmp > 10000)
                                {
                                    exists = false;
                                    throw new Exception(cJTApplicationText.GetUserMessage("NOCODENO"));
                                }
                            }
                        }

                        s_oldkode = s_tmp;
                    }
                }
                else if (s_cat == "DP" || s_cat == "R")
                {
                    for (int i = 0; i < 10; i++)
                    {
                        ht_codes.Add((i + 1).ToString(), ".");
                    }
                }

                // Move: re-parent first, then rewrite the codes, and commit both together.
                if (b_move)
                {
                    conn.BeginTransaction();

                    string s_up= "update utstyr set parent_objid = ?, endret_dato = ?, endret_av = ? where objid = ?";
                    conn.NewUpdateCommand(s_up);
                    conn.NewParameterValue("Update", "parent_objid", "int", 0, Convert.ToInt32(s_newobj));
                    conn.NewParameterValue("Update", "endret_dato", "date", 0, DateTime.Now);
                    conn.NewParameterValue("Update", "endret_av", "varchar2", 10, cStartData.JTUser);
                    conn.NewParameterValue("Update", "objid", "int", 0, Convert.ToInt32(s_oldobj));
                    int rows = -1;
                    sreturn = conn.ExecuteUpdateSQL(ref rows);
                    if (sreturn != "OK")
                    {
                        throw new cDBException(sreturn);
                    }

                    if (s_cat == "U" || s_cat == "ADM")
                    {
                        // The target's next-level '.' is replaced with the pasted code. Example:
                        // ", k1 = 'A', k2 = 'B', k3 = 'X', k4 = '.', ...".
                        sreturn = UpdateEquipmentCodes(conn, s_oldobj, i_newlevel + 1, s_updatecode.Replace(s_leftcode + " = '.'", s_leftcode + " = '" + SqlLiteral(s_oldkode) + "'"));
                        if (sreturn != "OK")
                        {
                            throw new cDBException(sreturn);
                        }
                    }

                    conn.Commit();
                }
                else
                {
                    // Copy: DP copies go to level 1, and other categories one level below the
                    // target.
                    int testlevel = 0;
                    if (s_cat == "DP")
                    {
                        testlevel = 1;
                    }
                    else
                    {
                        testlevel = i_newlevel + 1;
                    }
 
                    ArrayList al_copiedobjects = new ArrayList();
                    // R copies follow the target level. Under the root they go to level 1 with the
                    // code as k1. Under level 1 they go to level 2 with the target's k1 and the
                    // code as k2. Under level 2 they stay at level 2 with those codes. Deeper
                    // targets give the target's own level.
                    if (s_cat == "R")
                    {
                        if (i_newlevel == 0)
                        {
                            testlevel = 1;
                            ht_codes["1"] = s_oldkode;
                        }
                        else if (i_newlevel == 1)
                        {
                            testlevel = i_newlevel + 1;
                            ht_codes["1"] = s_newcode[0];
                            ht_codes["2"] = s_oldkode;
                        }
                        else if (i_newlevel == 2)
                        {
                            testlevel = i_newlevel;
                            ht_codes["1"] = s_newcode[0];
                            ht_codes["2"] = s_oldkode;
                        }
                        else
                        {
                            testlevel = i_newlevel;
                        }
                    }
                    else
                    {
                        // Other categories place the code at the copy's level.
                        ht_codes[testlevel.ToString()] = s_oldkode;
                    }

                    conn.BeginTransaction();

                    sreturn = CopyEquipments(conn, s_oldobj, s_newobj, testlevel, al_copiedobjects, ht_codes);
                    if (sreturn != "OK")
                    {
                        throw new cDBException(sreturn);
                    }

                    conn.Commit();
                }
            }
            catch (cDBException dberr)
            {
                conn.Rollback();
                sreturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                conn.Rollback();
                cUserMessage.ExceptionHandling(ex);
            }
            return sreturn;
        }
        
        /// <summary>
        /// Inserts a minimal equipment row with a generated id and returns that id through i_obj,
        /// or 0 on a database failure. i_parent is the caller's parent level. The codes come from
        /// the parent, and the new id becomes the code at level i_parent + 1, trimmed to its last
        /// 10 characters. Root inserts (parent "0", or category R under 51) use level 1 with k1 set
        /// to the id. Runs and commits its own transaction.
        /// </summary>
        public static string InsertNewEquip(cDBConn conn, string s_cat, string s_code, string s_name, string s_parent, int i_parent, ref int i_obj)
        {
            string sreturn = "OK";
            string s_sql;
            int i_parentlevel = i_parent;
            try
            {
                int newid = 0;
                int rows = 0;
                sreturn = conn.NextObjectId(ref newid);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }
                
                // Eleven '.' entries so that indexes 0..9 exist even when no parent codes are
                // read.
                string[] s_parentcode = new string[] {".",".",".",".",".",".",".",".",".",".","."};
                
                if (s_parent != "0")
                {
                    if (s_cat == "R" && s_parent == "51")
                    {
                        i_parentlevel = 0;
                    }
                    else
                    {
                        s_parentcode = cCommonSQL.EquipmentCode(conn, s_parent);
                    }
                }
                else
                {
                    i_parentlevel = 0;
                }

                string k1 = s_parentcode[0];
                string k2 = s_parentcode[1];
                string k3 = s_parentcode[2];
                string k4 = s_parentcode[3];
                string k5 = s_parentcode[4];
                string k6 = s_parentcode[5];
                string k7 = s_parentcode[6];
                string k8 = s_parentcode[7];
                string k9 = s_parentcode[8];
                string k10 = s_parentcode[9];
   
                if (i_parentlevel == 0)
                {
                    // Example: a level-2 parent with A, B and id 4711 gives k3 "4711" and nivaa 3.
                    // A parent level of 10 or more keeps every code from the parent.
                    k1 = newid.ToString();
                    if( k1.Length > 10)
                    {
                        k1 = k1.Substring(k1.Length-10);
                    }
                }
                else if (i_parentlevel == 1)
                {
                    k2 = newid.ToString();
                    if( k2.Length > 10)
                    {
                        k2 = k2.Substring(k2.Length-10);
                    }
                }
                else if (i_parentlevel == 2)
                {
                    k3 = newid.ToString();
                    if( k3.Length > 10)
                    {
                        k3 = k3.Substring(k3.Length-10);
                    }
                }
                else if (i_parentlevel == 3)
                {
                    k4 = newid.ToString();
                    if( k4.Length > 10)
                    {
                        k4 = k4.Substring(k4.Length-10);
                    }
                }
                else if (i_parentlevel == 4)
                {
                    k5 = newid.ToString();
                    if( k5.Length > 10)
                    {
                        k5 = k5.Substring(k5.Length-10);
                    }
                }
                else if (i_parentlevel == 5)
                {
                    k6 = newid.ToString();
                    if( k6.Length > 10)
                    {
                        k6 = k6.Substring(k6.Length-10);
                    }
                }
                else if (i_parentlevel == 6)
                {
                    k7 = newid.ToString();
                    if (k7.Length > 10)
                    {
                        k7 = k7.Substring(k7.Length - 10);
                    }
                }
                else if (i_parentlevel == 7)
                {
                    k8 = newid.ToString();
                    if (k8.Length > 10)
                    {
                        k8 = k8.Substring(k8.Length - 10);
                    }
                }
                else if (i_parentlevel == 8)
                {
                    k9 = newid.ToString();
                    if (k9.Length > 10)
                    {
                        k9 = k9.Substring(k9.Length - 10);
                    }
                }
                else if (i_parentlevel == 9)
                {
                    k10 = newid.ToString();
                    if (k10.Length > 10)
                    {
                        k10 = k10.Substring(k10.Length - 10);
                    }
                }
                
                conn.BeginTransaction();

                // Positional markers; the NewParameterValue calls below must follow this column
                // order.
                s_sql = "insert into utstyr (k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, navn, kategori, nivaa, objid, parent_objid, " + cStartData.timestampfieldname + ") values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

                conn.NewInsertCommand(s_sql);
                conn.NewParameterValue("Insert", "k1", "varchar2", 100, k1);
                conn.NewParameterValue("Insert", "k2", "varchar2", 100, k2);
                conn.NewParameterValue("Insert", "k3", "varchar2", 100, k3);
                conn.NewParameterValue("Insert", "k4", "varchar2", 100, k4);
                conn.NewParameterValue("Insert", "k5", "varchar2", 100, k5);
                conn.NewParameterValue("Insert", "k6", "varchar2", 100, k6);
                conn.NewParameterValue("Insert", "k7", "varchar2", 100, k7);
                conn.NewParameterValue("Insert", "k8", "varchar2", 100, k8);
                conn.NewParameterValue("Insert", "k9", "varchar2", 100, k9);
                conn.NewParameterValue("Insert", "k10", "varchar2", 100, k10);
                conn.NewParameterValue("Insert", "navn", "varchar2", 255, s_name);
                conn.NewParameterValue("Insert", "kategori", "varchar2", 10, s_cat);
                // nivaa is one below the parent level given.
                conn.NewParameterValue("Insert", "nivaa", "int", 0, i_parentlevel + 1);
                conn.NewParameterValue("Insert", "objid", "int", 0, newid);
                // s_parent must be numeric. Convert.ToInt32 otherwise throws an exception that the
                // cDBException handler does not catch.
                conn.NewParameterValue("Insert", "parent_objid", "int", 0, Convert.ToInt32(s_parent));
                conn.NewParameterValue("Insert", cStartData.timestampfieldname, "varchar2", 30, cFunctions.JTTicks().ToString());
                sreturn = conn.ExecuteInsertSQL(ref rows);
                
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                conn.Commit();
                i_obj = newid;
            }
            catch (cDBException dberr)
            {
                conn.Rollback();
                sreturn = dberr.JTMessage;
                i_obj = 0;
            }

            return sreturn;
        }

        /// <summary>
        /// Maps the level text "2".."10" to column names k2..k10. "1" and any other input,
        /// including null, give "k1".
        /// </summary>
        private string ValidateEquipCode(string s_templevel)
        {
            string sReturn = string.Empty;

            if (s_templevel == "2")
            {
                sReturn = "k2";
            }
            else if (s_templevel == "3")
            {
                sReturn = "k3";
            }
            else if (s_templevel == "4")
            {
                sReturn = "k4";
            }
            else if (s_templevel == "5")
            {
                sReturn = "k5";
            }
            else if (s_templevel == "6")
            {
                sReturn = "k6";
            }
            else if (s_templevel == "7")
            {
                sReturn = "k7";
            }
            else if (s_templevel == "8")
            {
                sReturn = "k8";
            }
            else if (s_templevel == "9")
            {
                sReturn = "k9";
            }
            else if (s_templevel == "10")
            {
                sReturn = "k10";
            }
            else
            {
                sReturn = "k1";
            }
         
            return sReturn;
        }

        /// <summary>
        /// Reports whether an individual is linked to the functional object. Any error is shown and
        /// reported as true, so a failed check counts as assigned.
        /// </summary>
        public static bool HasIndividualAssigned(cDBConn activeconn, string s_objid)
        {
            bool b_has = false;
            string sReturn = "OK";
            try
            {
                string s_sql = "Select objectid from t243individ where funksjon_objectid = " + s_objid;
                DataTable dt_ind = new DataTable();
                sReturn = activeconn.GetDataTable(ref dt_ind, s_sql);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }
                if (dt_ind.Rows.Count > 0)
                {
                    b_has = true;
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
                b_has = true;
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
                b_has = true;
            }
            return b_has;
        }

        /// <summary>
        /// Adds one in-memory t85budsjett row per open budget revision (laast 'N' or null) for this
        /// object, in year, period, revision order. Nothing reaches the database until a save
        /// processes that table.
        /// </summary>
        public string InsertEqBudgetRows()
        {
            string sReturn = "OK";
            try
            {
                string s_sql = "select aar, periode, rev from t245budsjettrevisjon where laast = 'N' or laast is null order by aar, periode, rev";
                DataTable dt_rev = new DataTable();
                sReturn = activeconn.GetDataTable(ref dt_rev, s_sql);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }
                string s_obj = cFunctions.ObjectIdToString(ds_object.Tables["utstyr"].Rows[0]["objid"]);
                foreach (DataRow drow in dt_rev.Rows)
                {
                    string s_aar = drow["aar"].ToString();
                    string s_periode = drow["periode"].ToString();
                    string s_rev = drow["rev"].ToString();
                    DataRow newtag = ds_object.Tables["t85budsjett"].NewRow();
                    newtag["objid"] = s_obj;
                    newtag["aar"] = s_aar;
                    newtag["periode"] = s_periode;
                    newtag["rev"] = s_rev;
                    ds_object.Tables["t85budsjett"].Rows.Add(newtag);
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
            }

            return sReturn;
        }

        /// <summary>
        /// Marks deleted the in-memory t85budsjett rows belonging to open revisions. It scans
        /// backwards because deleting an Added row removes it from the collection, and it skips
        /// rows already Deleted because reading their current values would throw.
        /// </summary>
        public string DeleteOpenBudgetRows()
        {
            string sReturn = "OK";
            try
            {
                string s_sql = "select aar, periode, rev from t245budsjettrevisjon where laast = 'N' or laast is null";
                DataTable dt_rev = new DataTable();
                sReturn = activeconn.GetDataTable(ref dt_rev, s_sql);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }
                string s_obj = cFunctions.ObjectIdToString(ds_object.Tables["utstyr"].Rows[0]["objid"]);
                foreach (DataRow drow in dt_rev.Rows)
                {
                    for (int i = ds_object.Tables["t85budsjett"].Rows.Count - 1; i >= 0; i--)
                    {
                        DataRow drbud = ds_object.Tables["t85budsjett"].Rows[i];
                        if (drbud.RowState != DataRowState.Deleted &&
                            drbud["aar"].ToString() == drow["aar"].ToString() &&
                            drbud["periode"].ToString() == drow["periode"].ToString() &&
                            drbud["rev"].ToString() == drow["rev"].ToString())
                        {
                            drbud.Delete();
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
            }

            return sReturn;
        }
   
        /// <summary>
        /// Returns the parent id as text; a failed read returns "0".
        /// </summary>
        public static string GetParent(cDBConn conn, string s_nodecode)
        {
            string sReturn = "OK";
            int parentparent = 0;
            try
            {
                sReturn = conn.GetInteger("select parent_objid from utstyr where objid = " + s_nodecode, ref parentparent);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }
            
            return parentparent.ToString();
        }

        /// <summary>
        /// True when at least one row has this id as its parent. A null, empty or non-integer id
        /// gives false without a query.
        /// </summary>
        public static bool HasChildren(cDBConn conn, string s_nodecode)
        {
            string sReturn = "OK";
            int childrencount = 0;
            try
            {
                if (s_nodecode != null)
                {
                    if (s_nodecode.Length > 0)
                    {
                        if (cFunctions.IsIntegerNumber(s_nodecode))
                        {
                            sReturn = conn.GetInteger("select count(*) from utstyr where parent_objid = " + s_nodecode, ref childrencount);
                            if (sReturn != "OK")
                            {
                                throw new cDBException(sReturn);
                            }
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            if (childrencount == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns kategori of the id, or "" for an empty id or on error.
        /// </summary>
        public static string GetEquipCategory(cDBConn conn, string s_nodecode)
        {
            string sReturn = "OK";
            string s_category = "";
            try
            {
                if (s_nodecode.Length > 0)
                {
                    sReturn = conn.GetText("select kategori from utstyr where objid = " + s_nodecode, ref s_category);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return s_category;
        }

        /// <summary>
        /// Fills ds with rows where k2 is '421', k3 is set and k4 is '.'. With b_all every such row
        /// is returned, labelled "k1.421.k3 - navn". Otherwise only rows sharing k1 with s_obj are
        /// returned, with plain navn. An empty s_obj returns "OK" without a query.
        /// </summary>
        public static string GetGenerators(cDBConn conn, ref DataSet ds, string s_listsql, string s_obj, bool b_all)
        {
            string sReturn = "OK";
            try
            {
                if (s_obj.Length > 0)
                {
                    if (b_all)
                    {
                        sReturn = conn.GetDataSet(ref ds, "utstyr", "select objid, k1 || '.421.' || k3 || ' - ' || navn navn from utstyr where k2 = '421' and k3 <> '.' and k4 = '.'");
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }
                    }
                    else
                    {
                        sReturn = conn.GetDataSet(ref ds, "utstyr", "select objid, navn from utstyr where k2 = '421' and k3 <> '.' and k4 = '.' and k1 in (select k1 from utstyr where objid = " + s_obj + ")");
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                cUserMessage.ShowMessage(dberr.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return sReturn;
        }

        /// <summary>
        /// True when some row with individoppf 'J' shares the object's code prefix: k1 always, plus
        /// every other level whose code is not '.'. The object's own row also matches when its
        /// individoppf is 'J'. Query errors count as false. EquipmentCode is called outside the try
        /// block.
        /// </summary>
        public static bool HasChildIndividuals(cDBConn conn, string s_functionalObjid)
        {
            string[] mycodes = cCommonSQL.EquipmentCode(conn, s_functionalObjid);
            string sReturn = "OK";
            bool b_has = false;
            try
            {
                string s_where = " k1 = '" + SqlLiteral(mycodes[0].ToString()) + "'";
                if (mycodes[9] != ".")
                {
                    s_where = s_where + " and k10 = '" + SqlLiteral(mycodes[9].ToString()) + "'";
                }
                if (mycodes[8] != ".")
                { 
                    s_where = s_where + " and k9 = '" + SqlLiteral(mycodes[8].ToString()) + "'"; 
                }
                if (mycodes[7] != ".")
                {
                    s_where = s_where + " and k8 = '" + SqlLiteral(mycodes[7].ToString()) + "'";
                }
                if (mycodes[6] != ".")
                {
                    s_where = s_where + " and k7 = '" + SqlLiteral(mycodes[6].ToString()) + "'";
                }
                if (mycodes[5] != ".")
                {
                    s_where = s_where + " and k6 = '" + SqlLiteral(mycodes[5].ToString()) + "'";
                }
                if (mycodes[4] != ".")
                {
                    s_where = s_where + " and k5 = '" + SqlLiteral(mycodes[4].ToString()) + "'";
                }
                if (mycodes[3] != ".")
                {
                    s_where = s_where + " and k4 = '" + SqlLiteral(mycodes[3].ToString()) + "'";
                }
                if (mycodes[2] != ".")
                {
                    s_where = s_where + " and k3 = '" + SqlLiteral(mycodes[2].ToString()) + "'";
                }
                if (mycodes[1] != ".")
                {
                    s_where = s_where + " and k2 = '" + SqlLiteral(mycodes[1].ToString()) + "'";
                }
                string s_sql = "";

                // Example: codes A, B, C with the rest '.' give "k1 = 'A' and k3 = 'C' and k2 =
                // 'B'".
                s_sql = "select objid from utstyr where individoppf = 'J' and (" + s_where + ")";

                DataTable ds_kids = new DataTable();
                sReturn = conn.GetDataTable(ref ds_kids, s_sql);
                if (sReturn != "OK")
                {
                    throw new cDBException(sReturn);
                }

                if (ds_kids.Rows.Count > 0)
                {
                    b_has = true;
                }
            }
            catch (Exception)
            {
            }

            return b_has;
        }

        /// <summary>
        /// Bare instance with no connection and no DataSet.
        /// </summary>
        public cEquipment()
        {
        }

        /// <summary>
        /// Connection plus empty tables, ready for NewObject or GetData.
        /// </summary>
        public cEquipment(cDBConn conn) : this()
        {
            activeconn = conn;
            CreateDataSet();
        }

        /// <summary>
        /// Setup for a new object: category and level are stored after CreateDataSet, then the
        /// configuration for them is loaded. NewObject keeps this level for parentless objects.
        /// </summary>
        public cEquipment(cDBConn conn, string scat, int ilevel) : this()
        {
            activeconn = conn;
            CreateDataSet();
            sobjcategory = scat;
            i_objectlevel = ilevel;
            GetObjectConfig(scat, ilevel);
        }

        /// <summary>
        /// Loads s_obj. GetObjectConfig then uses the category and level that GetData read.
        /// </summary>
        public cEquipment(cDBConn conn, string s_obj) : this()
        {
            activeconn = conn;
            CreateDataSet();
            GetData(s_obj);
            GetObjectConfig(sobjcategory, i_objectlevel);
        }

        /// <summary>
        /// Drops the row reference and disposes the table before the base clean-up.
        /// </summary>
        public override void Dispose()
        {
            if (equipmentrow != null)
            {
                equipmentrow = null;
            }

            if (equipmenttable != null)
            {
                equipmenttable.Dispose();
                equipmenttable = null;
            }

            base.Dispose();
        }
  
        /// <summary>
        /// Sets eier on the object and on every row sharing its code prefix k1..k{nivaa}, that is,
        /// its whole code subtree. Example: nivaa 2 with A, B gives "update utstyr set eier = ?
        /// where k1 = 'A' and k2 = 'B'". When the row is missing or its level is 0, no condition
        /// text follows "where".
        /// </summary>
        public static string UpdateEquipOwner(cDBConn conn, string s_obj, string s_newowner)
        {
            string sreturn = "OK";

            try
            {
                DataSet xds_new = new DataSet();
                sreturn = conn.GetDataSet(ref xds_new, "utstyr", "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa, kategori, utstyr_k, objid from utstyr where objid = " + s_obj);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                string s_where = "";
                if (xds_new.Tables.Count > 0 && xds_new.Tables[0].Rows.Count > 0)
                {
                    int ilevel = 0;
                    DataRow drow = xds_new.Tables[0].Rows[0];
                    if (drow["nivaa"].ToString().Length > 0)
                    {
                        ilevel = Convert.ToInt32(drow["nivaa"]);
                    }
                    if (ilevel > 0)
                    {
                        for (int i = 1; i <= ilevel; i++)
                        {
                            if (s_where.Length > 0)
                            { 
                                s_where = s_where + " and "; 
                            }
                            s_where = s_where + "k" + i.ToString() + " = '" + SqlLiteral(drow["k" + i.ToString()].ToString()) + "'";
                        }
                    }
                }

                s_where = "update utstyr set eier = ? where " + s_where;

                conn.NewUpdateCommand(s_where);
                conn.NewParameterValue("Update", "eier", "varchar2", 255, s_newowner);
                int rows = -1;
                sreturn = conn.ExecuteUpdateSQL(ref rows);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

            }
            catch (cDBException dberr)
            {
                sreturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return sreturn;
        }

        /// <summary>
        /// Same prefix update applied to status. The same prefix condition is then passed to
        /// cJobSpes.UpdateAOSStatus.
        /// </summary>
        public static string UpdateEquipStatus(cDBConn conn, string s_obj, string s_newstatus)
        {
            string sreturn = "OK";
            try
            {
                DataSet xds_new = new DataSet();
                sreturn = conn.GetDataSet(ref xds_new, "utstyr", "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa, kategori, utstyr_k, objid from utstyr where objid = " + s_obj);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                string s_where = "";
                if (xds_new.Tables.Count > 0 && xds_new.Tables[0].Rows.Count > 0)
                {
                    int ilevel = 0;
                    DataRow drow = xds_new.Tables[0].Rows[0];
                    if (drow["nivaa"].ToString().Length > 0)
                    {
                        ilevel = Convert.ToInt32(drow["nivaa"]);
                    }
                    if (ilevel > 0)
                    {
                        for (int i = 1; i <= ilevel; i++)
                        {
                            if (s_where.Length > 0)
                            {
                                s_where = s_where + " and ";
                            }
                            s_where = s_where + "k" + i.ToString() + " = '" + SqlLiteral(drow["k" + i.ToString()].ToString()) + "'";
                        }
                    }
                }

                string s_aossql = s_where;

                s_where = "update utstyr set status = ? where " + s_where;

                conn.NewUpdateCommand(s_where);
                conn.NewParameterValue("Update", "status", "varchar2", 10, s_newstatus);
                int rows = -1;
                sreturn = conn.ExecuteUpdateSQL(ref rows);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                // AOS FOREIGN KEYS Update
                sreturn = cJobSpes.UpdateAOSStatus(conn, s_obj, s_newstatus, s_aossql, true);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }
            }
            catch (cDBException dberr)
            {
                sreturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return sreturn;
        }

        /// <summary>
        /// Sets godkjent on the prefix subtree. "J" stamps the current user and sysdate, and any
        /// other value clears approver and date. The same change is then applied to the job
        /// specifications of all those rows.
        /// </summary>
        public static string UpdateEquipApprovedStatus(cDBConn conn, string s_obj, string s_newstatus)
        {
            string sreturn = "OK";
            try
            {
                DataSet xds_new = new DataSet();
                sreturn = conn.GetDataSet(ref xds_new, "utstyr", "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, nivaa, kategori, utstyr_k, objid from utstyr where objid = " + s_obj);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                string s_where = "";
                if (xds_new.Tables.Count > 0 && xds_new.Tables[0].Rows.Count > 0)
                {
                    int ilevel = 0;
                    DataRow drow = xds_new.Tables[0].Rows[0];
                    if (drow["nivaa"].ToString().Length > 0)
                    {
                        ilevel = Convert.ToInt32(drow["nivaa"]);
                    }
                    if (ilevel > 0)
                    {
                        for (int i = 1; i <= ilevel; i++)
                        {
                            if (s_where.Length > 0)
                            {
                                s_where = s_where + " and ";
                            }
                            s_where = s_where + "k" + i.ToString() + " = '" + SqlLiteral(drow["k" + i.ToString()].ToString()) + "'";
                        }
                    }
                }

                string s_aossql = "";

                if (s_newstatus == "J")
                {
                    s_aossql = "update utstyr set godkjent = ?, godkjent_av = '" + cStartData.JTUser + "', godkjent_dato = sysdate where " + s_where;
                }
                else
                {
                    s_aossql = "update utstyr set godkjent = ?, godkjent_av = null, godkjent_dato = null where " + s_where;
                }

                conn.NewUpdateCommand(s_aossql);
                conn.NewParameterValue("Update", "godkjent", "varchar2", 1, s_newstatus);
                int rows = -1;
                sreturn = conn.ExecuteUpdateSQL(ref rows);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

                if (s_newstatus == "J")
                {
                    s_aossql = "update t29jobb_spesifikasjon set godkjent = ?, godkjent_av = '" + cStartData.JTUser + "', godkjent_dato = sysdate where objid in (select objid from utstyr where " + s_where + ")";
                }
                else
                {
                    s_aossql = "update t29jobb_spesifikasjon set godkjent = ?, godkjent_av = null, godkjent_dato = null where objid in (select objid from utstyr where " + s_where + ")";
                }

                conn.NewUpdateCommand(s_aossql);
                conn.NewParameterValue("Update", "godkjent", "varchar2", 1, s_newstatus);
                rows = -1;
                sreturn = conn.ExecuteUpdateSQL(ref rows);
                if (sreturn != "OK")
                {
                    throw new cDBException(sreturn);
                }

            }
            catch (cDBException dberr)
            {
                sreturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ExceptionHandling(ex);
            }

            return sreturn;
        }

        /// <summary>
        /// Saves an edited equipment list. For each changed row in utstyr of ds, a cEquipment is
        /// built: new, loaded or deleted. Editable list columns are copied into its utstyr row or
        /// its individual's row. The object is saved in List mode, without an automatic individual
        /// and with parent insertion. The individual is saved under the EBL level rule, and
        /// refreshed values are copied back. The first failure rolls back the connection and
        /// returns its message.
        /// </summary>
        public static string SaveEquipmentList(cDBConn activeconn, ref DataSet ds, string s_cat)
        {
            string sreturn = "OK";
            try
            {
                if (ds.HasChanges(DataRowState.Modified) || ds.HasChanges(DataRowState.Added) || ds.HasChanges(DataRowState.Deleted))
                {
                    // GetChanges returns a copy holding only the changed rows, so indexes here are
                    // independent of ds.
                    DataTable ds_store_changes = ds.Tables["utstyr"].GetChanges();
                    for (int i = 0; i < ds_store_changes.Rows.Count; i++)
                    {
                        DataRow drow = ds_store_changes.Rows[i];
                        if (drow.RowState == DataRowState.Added || drow.RowState == DataRowState.Modified
                            || drow.RowState == DataRowState.Deleted)
                        {
                            cEquipment jtu = null;
                            string s_mode = "";
                            string s_rowobjid = "0";

                            if (drow.RowState == DataRowState.Added)
                            {
                                // Added list rows become new objects with parent "0"; ValidateData
                                // then derives level and parent from the codes.
                                jtu = new cEquipment(activeconn, s_cat, 0);
                                jtu.NewObject("0", s_cat, null);
                                s_rowobjid = "0";
                                if (jtu.DSObject.Tables["utstyr"].Rows.Count > 0)
                                {
                                    s_mode = "I";
                                }
                            }
                            else if (drow.RowState == DataRowState.Modified)
                            {
                                s_rowobjid = cFunctions.ObjectIdToString(drow["objid"]);
                                jtu = new cEquipment(activeconn, s_rowobjid);
                                if (jtu.DSObject.Tables["utstyr"].Rows.Count > 0)
                                {
                                    s_mode = "U";
                                }
                            }
                            else if (drow.RowState == DataRowState.Deleted)
                            {
                                // Deleted rows expose only their original version, so objid is
                                // read from it.
                                s_rowobjid = cFunctions.ObjectIdToString(drow["objid", DataRowVersion.Original]);
                                jtu = new cEquipment(activeconn, s_rowobjid);
                                if (jtu.DSObject.Tables["utstyr"].Rows.Count > 0)
                                {
                                    s_mode = "D";
                                }

                                // The object is marked deleted here and removed by the Save
                                // further down.
                                sreturn = jtu.DeleteData(0, false, null);
                                if (sreturn != "OK")
                                {
                                    throw new cDBException(sreturn);
                                }
                            }

                            if (jtu != null && s_mode.Length > 0)
                            {
                                DataTable eqtable = jtu.DSObject.Tables["utstyr"];
                                cIndividual jtucomp = new cIndividual(activeconn);
                                DataTable jtusub = null;

                                if (s_mode == "U")
                                {
                                    jtucomp.GetData(s_rowobjid, true);
                                }
                                else if (s_mode == "I")
                                {
                                    try
                                    {
                                        s_rowobjid = Convert.ToInt32(s_rowobjid).ToString();
                                    }
                                    catch { }
                                    // New equipment gets a new type "C" individual, bound to the
                                    // saved id later.
                                    if (jtucomp.DSObject.Tables["t243individ"].Rows.Count == 0)
                                    {
                                        jtucomp.NewObject(s_rowobjid, "C", null);
                                    }
                                }

                                if (jtucomp.DSObject.Tables["t243individ"].Rows.Count > 0)
                                {
                                    jtusub = jtucomp.DSObject.Tables["t243individ"];
                                }
                                
                                if (drow.RowState == DataRowState.Added || drow.RowState == DataRowState.Modified)
                                {
                                    for (int v = 0; v < ds.Tables["utstyr"].Columns.Count; v++)
                                    {
                                        string s_field = ds.Tables["utstyr"].Columns[v].ColumnName;
                                        // ListColumnEditUpdate with false selects the columns
                                        // written from the list. utstyr_k, lev_k and columns
                                        // missing from utstyr go to the individual table instead.
                                        if (cFunctions.ListColumnEditUpdate("utstyr", s_field, false) == true)
                                        {
                                            if (eqtable.Columns.Contains(s_field) && s_field.ToLower() != "utstyr_k" && s_field.ToLower() != "lev_k")
                                            {
                                                eqtable.Rows[0][s_field] = drow[s_field];
                                            }
                                            else
                                            {
                                                if (jtusub != null)
                                                {
                                                    if (jtusub.Columns.Contains(s_field))
                                                    {
                                                        jtusub.Rows[0][s_field] = drow[s_field];
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // List mode limits Save to the utstyr table.
                                jtu.ObjectMode = "List";
                                jtu.AddIndivid = false;
                                jtu.InsertParents = true;
                                sreturn = jtu.Save();
                                if (sreturn != "OK")
                                {
                                    throw new cDBException(sreturn);
                                }

                                if (s_mode == "I")
                                {
                                    s_rowobjid = jtu.ObjectID;
                                }

                                bool saveindivid = false;
                                // Same individual rule as in Save: EBL levels deeper than
                                // NoOfEquipLevels - 4, and always for other code plans.
                                if (cStartData.CodePlanName == "EBL")
                                {
                                    if (jtu.ObjectLevel > cStartData.NoOfEquipLevels - 4)
                                    {
                                        saveindivid = true;
                                    }
                                }
                                else
                                {
                                    saveindivid = true;
                                }

                                if (saveindivid == true)
                                {
                                    if (s_mode == "I")
                                    {
                                        // A new individual is bound to the id Save has just
                                        // assigned.
                                        jtucomp.DSObject.Tables["t243individ"].Rows[0]["funksjon_objectid"] = s_rowobjid;
                                    }

                                    sreturn = jtucomp.Save();
                                    if (sreturn != "OK")
                                    {
                                        throw new cDBException(sreturn);
                                    }
                                }

                                if (drow.RowState == DataRowState.Added || drow.RowState == DataRowState.Modified)
                                {
                                    for (int v = 0; v < ds.Tables["utstyr"].Columns.Count; v++)
                                    {
                                        string s_field = ds.Tables["utstyr"].Columns[v].ColumnName;
                                        // With true, the columns to copy back from the saved rows
                                        // are selected.
                                        if (cFunctions.ListColumnEditUpdate("utstyr", s_field, true) == true)
                                        {
                                            if (eqtable.Columns.Contains(s_field) && s_field != "utstyr_k" && s_field.ToLower() != "lev_k")
                                            {
                                                drow[s_field] = eqtable.Rows[0][s_field];
                                            }
                                            else if (jtusub != null && jtusub.Columns.Contains(s_field))
                                            {
                                                drow[s_field] = jtusub.Rows[0][s_field];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                activeconn.Rollback();
                sreturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                activeconn.Rollback();
                sreturn = ex.Message;
            }

            return sreturn;
        }

        /// <summary>
        /// Checks rights for the changed rows of one table. Deleted rows need "Slett" on their
        /// original id. Modified rows need "Skriv" on their id. Added rows need "Skriv" on the
        /// parent for utstyr, or on their own id otherwise. Unchanged rows give true. Each row
        /// overwrites the result, so the value returned is that of the last row visited; a missing
        /// or empty table gives false.
        /// </summary>
        public static bool CheckPriv(cDBConn conn, DataSet ds, string s_tablename)
        {
            bool returnvalue = false;
            try
            {
                if (ds.Tables[s_tablename] != null)
                {
                    if (ds.Tables[s_tablename].Rows.Count > 0)
                    {
                        foreach (DataRow drow in ds.Tables[s_tablename].Rows)
                        {
                            if (drow.RowState == DataRowState.Deleted)
                            {
                                // Deleted rows can be read only through the Original version.
                                string s_objorg = drow["objid", DataRowVersion.Original].ToString();
                                string s_cat = "";
                                if (s_tablename == "utstyr")
                                {
                                    s_cat = drow["kategori", DataRowVersion.Original].ToString();
                                }
                                else
                                {
                                    s_cat = GetEquipCategory(conn, s_objorg);
                                }
                                returnvalue = CheckEquipPriv(conn, s_objorg, s_cat, "Slett");
                            }
                            else if (drow.RowState == DataRowState.Modified)
                            {
                                string s_objid = drow["objid"].ToString();
                                string s_cat = "";
                                if (s_tablename == "utstyr")
                                {
                                    s_cat = drow["kategori"].ToString();
                                }
                                else
                                {
                                    s_cat = GetEquipCategory(conn, s_objid);
                                }
                                returnvalue = CheckEquipPriv(conn, s_objid, s_cat, "Skriv");
                            }
                            else if (drow.RowState == DataRowState.Added)
                            {
                                string s_objid = drow["objid"].ToString();
                                string s_cat = "";
                                if (s_tablename == "utstyr")
                                {
                                    s_cat = drow["kategori"].ToString();
                                    // New utstyr rows have no stored id yet, so rights are taken
                                    // from the parent.
                                    s_objid = drow["parent_objid"].ToString();
                                }
                                else
                                {
                                    s_cat = GetEquipCategory(conn, s_objid);
                                }
                                returnvalue = CheckEquipPriv(conn, s_objid, s_cat, "Skriv");
                            }
                            else
                            {
                                returnvalue = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
            return returnvalue;
        }

        /// <summary>
        /// True for the database owner and for an empty or "0" id. Otherwise the row must pass the
        /// user's area filter for the requested right: ValidAreasDelete, ValidAreasWrite or
        /// ValidAreasRead. Errors give false.
        /// </summary>
        private static bool CheckEquipPriv(cDBConn conn, string s_objid, string s_cat, string s_priv)
        {
            string sReturn = "OK";
            bool b_ok = false;
            try
            {
                if (cStartData.JTUser.ToLower() == cStartData.DBOwner.ToLower() || s_objid.Length == 0 || s_objid == "0")
                {
                    b_ok = true;
                }
                else if (s_objid.Length > 0)
                {
                    DataSet ds_ok = new DataSet();
                    string s_sql = "select 1 from utstyr where objid = " + s_objid + " and (( ";
                    if (s_priv == "Slett")
                    {
                        s_sql = s_sql + cStartData.ValidAreasDelete + "))";
                    }
                    else if (s_priv == "Skriv")
                    {
                        s_sql = s_sql + cStartData.ValidAreasWrite + "))";
                    }
                    else if (s_priv == "Les")
                    {
                        s_sql = s_sql + cStartData.ValidAreasRead + "))";
                    }

                    sReturn = conn.GetDataSet(ref ds_ok, "utstyr", s_sql);
                    if (sReturn != "OK")
                    {
                        throw new cDBException(sReturn);
                    }

                    if (ds_ok.Tables["utstyr"] != null)
                    {
                        if (ds_ok.Tables["utstyr"].Rows.Count > 0)
                        {
                            b_ok = true;
                        }
                    }
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
            }

            return b_ok;
        }

        /// <summary>
        /// Finds the deepest common ancestor by code prefix. Equal ids return that id, and an empty
        /// or "0" second id returns the first. Otherwise the length of the shared prefix of both
        /// code paths is found, and the row at that level with that prefix is returned. The result
        /// is "" when no row or several rows match. Example: A, B, C and A, B, D give level 2 and
        /// the row with k1 A and k2 B.
        /// </summary>
        public static string FindCommonEquipPath(cDBConn conn, string s_objid1, string s_objid2)
        {
            string sReturn = "OK";
            string s_pathparentobj = "";
            try
            {
                if (s_objid1 == s_objid2)
                {
                    s_pathparentobj = s_objid2;
                }
                else
                {
                    if (s_objid2.Length > 0 && s_objid2 != "0")
                    {
                        DataSet ds_kategori = new DataSet();
                        string s_sql = "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, objid from utstyr where objid = " + s_objid1 + " or objid = " + s_objid2;
                        sReturn = conn.GetDataSet(ref ds_kategori, "utstyr", s_sql);
                        if (sReturn != "OK")
                        {
                            throw new cDBException(sReturn);
                        }

                        if (ds_kategori.Tables["utstyr"] != null)
                        {
                            if (ds_kategori.Tables["utstyr"].Rows.Count ==2)
                            {
                                int lastlevel = 0;
                                for (int i = 1; i < 11; i++)
                                {
                                    // lastlevel advances only while every earlier level matched,
                                    // so a match after a mismatch is ignored.
                                    if (lastlevel == i-1  &&
                                        ds_kategori.Tables["utstyr"].Rows[0]["k" + i.ToString()].ToString() == 
                                        ds_kategori.Tables["utstyr"].Rows[1]["k" + i.ToString()].ToString())
                                    {
                                        lastlevel = i;
                                    }
                                }

                                if (lastlevel > 0)
                                {
                                    s_sql = "select objid from utstyr where nivaa = " + lastlevel.ToString();
                                    string s_where = "";
                                    for (int i = 1; i <= lastlevel; i++)
                                    {
                                        s_where = s_where + " and k" + i.ToString() + " = '" + SqlLiteral(ds_kategori.Tables["utstyr"].Rows[0]["k" + i.ToString()].ToString()) + "'";
                                    }
                                    s_sql = s_sql + s_where;

                                    DataSet ds_parent = new DataSet();
                                    sReturn = conn.GetDataSet(ref ds_parent, "utstyr", s_sql);
                                    if (sReturn != "OK")
                                    {
                                        throw new cDBException(sReturn);
                                    }

                                    if (ds_parent.Tables["utstyr"] != null)
                                    {
                                        if (ds_parent.Tables["utstyr"].Rows.Count == 1)
                                        {
                                            s_pathparentobj = ds_parent.Tables["utstyr"].Rows[0][0].ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        s_pathparentobj = s_objid1;
                    }
                }
            }
            catch (cDBException dberr)
            {
                sReturn = dberr.JTMessage;
            }
            catch (Exception ex)
            {
                sReturn = ex.Message;
            }

            return s_pathparentobj;
        }

        /// <summary>
        /// Returns bim_model_id as text for a tree node: from probld for BIM_PROBLD and from utstyr
        /// for BIM_U. IFC post and account nodes take the value from a root node of one of those
        /// kinds. Any other category returns "".
        /// </summary>
        public static string GetBimModelID(cNodeType jtnode)
        {
            string s_modelId = "";
            if (jtnode.ObjectCategory == "BIM_PROBLD")
            {
                s_modelId = HelpClasses.GetDBText("select " + gardetoDBC.gardetoNumberToString("bim_model_id") + " from probld where probld_code = '" + jtnode.NodeCode + "'").ToString();
            }
            else if (jtnode.ObjectCategory == "BIM_U")
            {
                s_modelId = HelpClasses.GetDBText("select " + gardetoDBC.gardetoNumberToString("bim_model_id") + " from utstyr where objid = " + jtnode.NodeCode).ToString();
            }
            else if (jtnode.ObjectCategory == "BIM_IFCPost" || jtnode.ObjectCategory == "BIM_IFCKonto")
            {
                // The root node decides which table is read, and a missing root leaves the result
                // empty.
                if (jtnode.RootNode != null && jtnode.RootNode.ObjectCategory == "BIM_PROBLD")
                {
                    s_modelId = HelpClasses.GetDBText("select " + gardetoDBC.gardetoNumberToString("bim_model_id") + " from probld where probld_code = '" + jtnode.RootNode.NodeCode + "'").ToString();
                }
                else if (jtnode.RootNode != null && jtnode.RootNode.ObjectCategory == "BIM_U")
                {
                    s_modelId = HelpClasses.GetDBText("select " + gardetoDBC.gardetoNumberToString("bim_model_id") + " from utstyr where objid = " + jtnode.RootNode.NodeCode).ToString();
                }
            }
            return s_modelId;
        }
    }
}
