/*
 * Writes the pending edits of one code list held in ds_object back to the database, using the
 * s_category string to choose which tables to write. Save always runs three passes in the same
 * order: modified rows, then added rows, then deleted rows. A pass runs only when the dataset
 * reports changes of that kind. Inside a pass, a switch maps the category to one or two tables.
 * For each table it closes row edits, prepares the matching command on activeconn, and asks
 * activeconn to write the table. Every write returns a status string, and any status other than
 * "OK" becomes a cDBException that ends the remaining passes and is handed back as text.
 */
using System;
using System.Linq;
using System.Data;

using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    public partial class cCodes : cObject
    {
        /// <summary>
        /// Returns "OK" when every write in every pass that ran reported "OK", and otherwise
        /// returns the error text of the first failure it detected. Both catch blocks turn
        /// exceptions raised inside the try into the return value, so callers read the outcome from
        /// the string rather than from a thrown exception.
        /// </summary>
        public override string Save()
        {
            // Starts as "OK" so that a dataset with no pending changes returns "OK" without
            // touching the database. A pass whose switch reaches the default branch with a
            // category that does not start with "KODE_" leaves this value as it was, so the check
            // at the end of that pass does not throw.
            string sRetvalue = "OK";
            try
            {
                // A single variable is reused by every case in all three passes. Cases that write
                // a second table declare their own local for it, such as dtArtAvg, dt1 or dt2.
                DataTable dt;

                // DataSet.HasChanges looks at every table in ds_object, not only the table tied to
                // the category. A modified row in any table therefore starts this pass, and the
                // switch then writes the category's own tables.
                if (ds_object.HasChanges(DataRowState.Modified)) 
                {
                    // Each pass works on its own local copy of the category, so the normalisation
                    // below is repeated at the start of every pass and never changes s_category
                    // itself.
                    string sCategory = s_category;
                    // All categories with the "KODE_UTYP" prefix share one set of tables. For
                    // example, "KODE_UTYPX" becomes "KODE_UTYPM" and lands in the KODE_UTYPM case
                    // below, as does "KODE_UTYPM" itself.
                    if (sCategory.StartsWith("KODE_UTYP")) sCategory = "KODE_UTYPM";

                    switch (sCategory)
                    {
                        // Most cases in this pass follow the same three steps in the same order:
                        // close pending edits on the table's Modified rows with EndRowEdit,
                        // install the table's update command, and call activeconn.UpdateTable. The
                        // status returned by UpdateTable is checked once after the switch.
                        case "KODE_ANSV":
                            dt = ds_object.Tables["t23jobb_kategori"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t23jobb_kategori_UpdateCommand();
                            // UpdateTable receives the table by reference and returns a status
                            // string. Only the exact value "OK" counts as success in the check
                            // after the switch.
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_SJAKONF":
                            dt = ds_object.Tables["t239sja_konf"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t239sja_konf_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_ARSAK":
                            dt = ds_object.Tables["t124arsak"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t124arsak_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_OMS":
                            dt = ds_object.Tables["t123omstendighet"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t123omstendighet_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_JOBSP":
                            dt = ds_object.Tables["t220jobbspes_kode"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t220jobbspes_kode_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_KLASS":
                            dt = ds_object.Tables["t127klassifisering"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t127klassifisering_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;

                        case "KODE_LEV":
                            dt = ds_object.Tables["t33leverandor"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t33leverandor_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_PERSK":
                            dt = ds_object.Tables["t41personell_kategori"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t41personell_kategori_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_T268PERSONSIKKERHET":
                            dt = ds_object.Tables["t268personsikkerhet"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t268personsikkerhet_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        // Writes only the person table. Related rows in other tables are touched
                        // only in the delete pass for this category.
                        case "KODE_PERS":
                            dt = ds_object.Tables["t146person"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t146person_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_TEMA":
                            dt = ds_object.Tables["t148tema"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t148tema_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;

                        // The art code category is the one case that calls UpdateAvgiftArtRelation
                        // before writing. The call gets the phase name ("Update" here, "Insert"
                        // and "Delete" in the later passes) and the whole dataset, and it runs
                        // before either table is written.
                        case "KODE_OART":
                            UpdateAvgiftArtRelation("Update", ds_object);
                            dt = ds_object.Tables["t151artskode"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t151artskode_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            // This check inside the case stops the pass before t186art_avg is
                            // written when the t151artskode write fails. The check after the
                            // switch would only see the status of the second write.
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);

                            // dtArtAvg is scoped to this switch block. The Added and Deleted
                            // passes each declare their own variable with the same name in their
                            // own switch.
                            DataTable dtArtAvg = ds_object.Tables["t186art_avg"];
                            EndRowEdit(ref dtArtAvg, DataRowState.Modified);
                            Set_t186art_avg_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dtArtAvg);
                            break;
                        // KODE_KONTO writes the same t154aktivitetskode table as KODE_OAKT. It
                        // then also saves the person-to-account relation, and that save runs only
                        // after the table write returned "OK".
                        case "KODE_KONTO":
                            dt = ds_object.Tables["t154aktivitetskode"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t154aktivitetskode_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                            // A new cRelTables is built on the same activeconn each time and
                            // stored in the oRelTables field. The value left in the field is
                            // whichever instance the last relation save used.
                            oRelTables = new cRelTables(activeconn);
                            sRetvalue = oRelTables.Save_t252person_konto_update(ref ds_object);
                            break;

                        case "KODE_OAVG":
                            dt = ds_object.Tables["t152avgiftskode"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t152avgiftskode_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;

                        // KODE_OOBJ and KODE_KOSTN are two categories backed by the same
                        // t153objektkode table and the same commands. The only difference is the
                        // category string that selects them.
                        case "KODE_OOBJ":
                            dt = ds_object.Tables["t153objektkode"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t153objektkode_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_KOSTN":
                            dt = ds_object.Tables["t153objektkode"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t153objektkode_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_OAKT":
                            dt = ds_object.Tables["t154aktivitetskode"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t154aktivitetskode_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;

                        case "KODE_PROSJ":
                            dt = ds_object.Tables["t112dok_prosjekt"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t112dok_prosjekt_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;

                        case "KODE_BUD":
                            dt = ds_object.Tables["t245budsjettrevisjon"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t245budsjettrevisjon_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;

                        case "KODE_AVSKR":
                            dt = ds_object.Tables["t248avskrivning"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t248avskrivning_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;

                        case "KODE_RELKODE":
                            dt = ds_object.Tables["t74relasjonskode"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t74relasjonskode_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;

                        case "KODE_KVITT":
                            dt = ds_object.Tables["t263kvittpunkter"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t263kvittpunkter_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        // The form category writes two tables in this pass: the forms table first,
                        // then the points table. The status kept for the check after the switch is
                        // the one from the second write.
                        case "KODE_KVSKJ":
                            dt = ds_object.Tables["t265kvittskjemaer"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t265kvittskjemaer_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            DataTable dt1 = ds_object.Tables["t263kvittpunkter"];
                            EndRowEdit(ref dt1, DataRowState.Modified);
                            Set_t263kvittpunkter_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt1);
                            break;

                        case "KODE_DOKTYP":
                            dt = ds_object.Tables["t113dok_type"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t113dok_type_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_NEDEKOST":
                            dt = ds_object.Tables["t172nedetidkost"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t172nedetidkost_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_LAGRING":
                            dt = ds_object.Tables["t32lagrings_kode"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t32lagrings_kode_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_VEDLHOLDSKODE":
                            dt = ds_object.Tables["t63vedl_holds_kode"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t63vedl_holds_kode_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_INSTANS":
                            dt = ds_object.Tables["t18instans"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t18instans_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        // Reached for every category that starts with "KODE_UTYP", because of the
                        // normalisation at the top of the pass. The equipment type table is
                        // written first, and the t136 relation save runs only if that write
                        // returned "OK".
                        case "KODE_UTYPM":
                            dt = ds_object.Tables["t77utstyr_type"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t77utstyr_type_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                            oRelTables = new cRelTables(activeconn);
                            sRetvalue = oRelTables.Save_t136tekn_type_update(ref ds_object);
                            break;

                        case "KODE_ARBOR":
                            dt = ds_object.Tables["t228arbeidsordre"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t228arbeidsordre_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;

                        case "KODE_KOBL":
                            dt = ds_object.Tables["kobl_arbordr_omr"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_kobl_arbordr_omr_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;

                        // A company save also writes pending person rows. The company table goes
                        // first, and the person table is not written when the company write fails.
                        case "KODE_FIRMA":
                            dt = ds_object.Tables["t149firma"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            Set_t149firma_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);

                            DataTable dt2 = ds_object.Tables["t146person"];
                            EndRowEdit(ref dt2, DataRowState.Modified);
                            Set_t146person_UpdateCommand();
                            sRetvalue = activeconn.UpdateTable(ref dt2);
                            break;

                        // KODE_KPI, KODE_DL and KODE_FS all store their rows in the same
                        // brukersporringer table. For these three, the update command is installed
                        // by the static cObjectConfig helper, which is given activeconn, instead
                        // of by a Set_ method of this class.
                        case "KODE_KPI":
                            dt = ds_object.Tables["brukersporringer"];

                            EndRowEdit (ref dt, DataRowState.Modified);
                            cObjectConfig.Set_brukersporringer_UpdateCommand(activeconn);
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_DL":
                            dt = ds_object.Tables["brukersporringer"];

                            EndRowEdit (ref dt, DataRowState.Modified);
                            cObjectConfig.Set_brukersporringer_UpdateCommand(activeconn);
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        case "KODE_FS":
                            // Only KODE_FS runs cUserQuery.UpdateSQLFieldFromDetailTable first,
                            // passing activeconn and ds_object by reference. It runs before the
                            // brukersporringer table is read from the dataset and written, in this
                            // pass and in both later passes.
                            cUserQuery.UpdateSQLFieldFromDetailTable(activeconn, ref ds_object);
                            dt = ds_object.Tables["brukersporringer"];
                            EndRowEdit(ref dt, DataRowState.Modified);
                            cObjectConfig.Set_brukersporringer_UpdateCommand(activeconn);
                            sRetvalue = activeconn.UpdateTable(ref dt);
                            break;
                        // Any other category is treated as a generic code table, whose name is
                        // derived from the category string. Substring(0, 5) needs at least five
                        // characters; a shorter category makes it throw, and the general catch
                        // returns that exception's message.
                        default:
                            // The prefix test ignores case, so "kode_abc" matches here even though
                            // it matched none of the exact-case labels above.
                            if (sCategory.Substring(0, 5).ToUpper() == "KODE_")
                            {
                                // The table name is the text after the five-character prefix, in
                                // lower case. For example, "KODE_T50FARGE" selects table
                                // "t50farge", and Set_codetable_UpdateCommand receives the same
                                // name.
                                dt = ds_object.Tables[sCategory.Substring(5).ToLower()];
                                EndRowEdit(ref dt, DataRowState.Modified);
                                Set_codetable_UpdateCommand(sCategory.Substring(5).ToLower());
                                sRetvalue = activeconn.UpdateTable(ref dt);
                            }
                            break;
                    }

                    // A failure status is turned into a cDBException. The Added and Deleted passes
                    // are then skipped, and the catch returns the exception's JTMessage.
                    if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                }

                // Runs only after the Modified pass returned "OK" or had nothing to do. It uses
                // the same category mapping and calls InsertIntoTable with the matching insert
                // commands.
                if (ds_object.HasChanges(DataRowState.Added))
                {
                    string sCategory = s_category;
                    if (sCategory.StartsWith("KODE_UTYP")) sCategory = "KODE_UTYPM";

                    switch (sCategory)
                    {
                        // Apart from the special cases below, this pass mirrors the Modified pass:
                        // close edits on Added rows, install the insert command, then insert the
                        // table.
                        case "KODE_ANSV":
                            dt = ds_object.Tables["t23jobb_kategori"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t23jobb_kategori_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_SJAKONF":
                            dt = ds_object.Tables["t239sja_konf"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t239sja_konf_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_ARSAK":
                            dt = ds_object.Tables["t124arsak"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t124arsak_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_OMS":
                            dt = ds_object.Tables["t123omstendighet"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t123omstendighet_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_JOBSP":
                            dt = ds_object.Tables["t220jobbspes_kode"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t220jobbspes_kode_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_KLASS":
                            dt = ds_object.Tables["t127klassifisering"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t127klassifisering_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;

                        case "KODE_LEV":
                            dt = ds_object.Tables["t33leverandor"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t33leverandor_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_T268PERSONSIKKERHET":
                            dt = ds_object.Tables["t268personsikkerhet"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t268personsikkerhet_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_PERSK":
                            dt = ds_object.Tables["t41personell_kategori"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t41personell_kategori_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_PERS":
                            dt = ds_object.Tables["t146person"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t146person_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_TEMA":
                            dt = ds_object.Tables["t148tema"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t148tema_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;


                        // UpdateAvgiftArtRelation is called with "Insert" before the art codes and
                        // their links are inserted, in the same order as in the Modified pass.
                        case "KODE_OART":
                            UpdateAvgiftArtRelation("Insert", ds_object);
                            dt = ds_object.Tables["t151artskode"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t151artskode_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            // Inserting into t186art_avg happens only after t151artskode was
                            // inserted with status "OK".
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);

                            DataTable dtArtAvg = ds_object.Tables["t186art_avg"];
                            EndRowEdit(ref dtArtAvg, DataRowState.Added);
                            Set_t186art_avg_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dtArtAvg);
                            break;
                        // The account code row is inserted first. The person-to-account relation
                        // insert follows only after the account code insert returned "OK".
                        case "KODE_KONTO":
                            dt = ds_object.Tables["t154aktivitetskode"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t154aktivitetskode_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                            oRelTables = new cRelTables(activeconn);
                            sRetvalue = oRelTables.Save_t252person_konto_insert(ref ds_object);
                            break;

                        case "KODE_OAVG":
                            dt = ds_object.Tables["t152avgiftskode"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t152avgiftskode_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;

                        case "KODE_OOBJ":
                            dt = ds_object.Tables["t153objektkode"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t153objektkode_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_KOSTN":
                            dt = ds_object.Tables["t153objektkode"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t153objektkode_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_OAKT":
                            dt = ds_object.Tables["t154aktivitetskode"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t154aktivitetskode_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;

                        case "KODE_PROSJ":
                            dt = ds_object.Tables["t112dok_prosjekt"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t112dok_prosjekt_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;

                        case "KODE_BUD":
                            dt = ds_object.Tables["t245budsjettrevisjon"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t245budsjettrevisjon_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;

                        case "KODE_AVSKR":
                            dt = ds_object.Tables["t248avskrivning"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t248avskrivning_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;

                        case "KODE_RELKODE":
                            dt = ds_object.Tables["t74relasjonskode"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t74relasjonskode_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;

                        case "KODE_KVITT":
                            dt = ds_object.Tables["t263kvittpunkter"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t263kvittpunkter_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        // On insert, the forms table is written before the points table. The check
                        // between the two stops the points insert when the forms insert fails.
                        case "KODE_KVSKJ":
                            // Save t265kvittskjemaer
                            dt = ds_object.Tables["t265kvittskjemaer"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t265kvittskjemaer_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                            // Save t263kvittpunkter
                            DataTable dt1 = ds_object.Tables["t263kvittpunkter"];
                            EndRowEdit(ref dt1, DataRowState.Added);
                            Set_t263kvittpunkter_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt1);
                            break;

                        case "KODE_DOKTYP":
                            dt = ds_object.Tables["t113dok_type"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t113dok_type_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;

                        // Before inserting, blank key columns in the downtime cost table are
                        // filled with a placeholder, so that no new row is stored with an empty k
                        // column.
                        case "KODE_NEDEKOST":
                            dt = ds_object.Tables["t172nedetidkost"];
                            // The loop touches only rows in the Added state. Modified and deleted
                            // rows in the same table keep whatever their k columns already hold.
                            foreach (DataRow _r in dt.Rows)
                            {
                                if (_r.RowState == DataRowState.Added)
                                {
                                    // A DBNull value yields "" from ToString, so both null and
                                    // empty-string keys are replaced. For example, a new row with
                                    // k1 = "A", k2 = null and k3 = "" ends up with k1 = "A", k2 =
                                    // "%" and k3 = "%".
                                    if (_r["k1"].ToString().Length == 0) _r["k1"] = "%";
                                    if (_r["k2"].ToString().Length == 0) _r["k2"] = "%";
                                    if (_r["k3"].ToString().Length == 0) _r["k3"] = "%";
                                    if (_r["k4"].ToString().Length == 0) _r["k4"] = "%";
                                    if (_r["k5"].ToString().Length == 0) _r["k5"] = "%";
                                    if (_r["k6"].ToString().Length == 0) _r["k6"] = "%";
                                    if (_r["k7"].ToString().Length == 0) _r["k7"] = "%";
                                    if (_r["k8"].ToString().Length == 0) _r["k8"] = "%";
                                    if (_r["k9"].ToString().Length == 0) _r["k9"] = "%";
                                    if (_r["k10"].ToString().Length == 0) _r["k10"] = "%";
                                }
                            }
                            // The placeholders are set before EndRowEdit and the insert, so they
                            // are part of the values that get written.
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t172nedetidkost_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;

                        case "KODE_LAGRING":
                            dt = ds_object.Tables["t32lagrings_kode"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t32lagrings_kode_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_VEDLHOLDSKODE":
                            dt = ds_object.Tables["t63vedl_holds_kode"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t63vedl_holds_kode_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_INSTANS":
                            dt = ds_object.Tables["t18instans"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t18instans_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        // Like the update case, this case is reached by every "KODE_UTYP"
                        // category, and the relation insert runs only after the equipment type
                        // insert succeeded.
                        case "KODE_UTYPM":
                            dt = ds_object.Tables["t77utstyr_type"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t77utstyr_type_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                            oRelTables = new cRelTables(activeconn);
                            // The relation insert receives s_category, the category as the caller
                            // set it, not the normalised sCategory. For example, a save under
                            // "KODE_UTYPX" passes "KODE_UTYPX" here even though the switch matched
                            // "KODE_UTYPM".
                            sRetvalue = oRelTables.Save_t136tekn_type_insert(ref ds_object, s_category);
                            break;

                        case "KODE_ARBOR":
                            dt = ds_object.Tables["t228arbeidsordre"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t228arbeidsordre_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;

                        case "KODE_KOBL":
                            dt = ds_object.Tables["kobl_arbordr_omr"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_kobl_arbordr_omr_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;

                        // The company row is inserted before the person rows. The person insert is
                        // skipped when the company insert fails.
                        case "KODE_FIRMA":
                            dt = ds_object.Tables["t149firma"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            Set_t149firma_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);

                            DataTable dt2 = ds_object.Tables["t146person"];
                            EndRowEdit(ref dt2, DataRowState.Added);
                            Set_t146person_InsertCommand();
                            sRetvalue = activeconn.InsertIntoTable(ref dt2);
                            break;

                         case "KODE_KPI":
                            dt = ds_object.Tables["brukersporringer"];

                            EndRowEdit (ref dt, DataRowState.Added);
                            cObjectConfig.Set_brukersporringer_InsertCommand(activeconn);
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        case "KODE_DL":
                            dt = ds_object.Tables["brukersporringer"];

                            EndRowEdit (ref dt, DataRowState.Added);
                            cObjectConfig.Set_brukersporringer_InsertCommand(activeconn);
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        // Only KODE_FS calls the cUserQuery helper before the brukersporringer
                        // insert. KODE_KPI and KODE_DL go straight to the shared insert command.
                        case "KODE_FS":
                            cUserQuery.UpdateSQLFieldFromDetailTable(activeconn, ref ds_object);
                            dt = ds_object.Tables["brukersporringer"];
                            EndRowEdit(ref dt, DataRowState.Added);
                            cObjectConfig.Set_brukersporringer_InsertCommand(activeconn);
                            sRetvalue = activeconn.InsertIntoTable(ref dt);
                            break;
                        // The generic table name is derived the same way as in the Modified pass,
                        // for example "KODE_T50FARGE" gives "t50farge", and
                        // Set_codetable_InsertCommand receives the same name.
                        default:
                            if (sCategory.Substring(0, 5).ToUpper() == "KODE_")
                            {
                                dt = ds_object.Tables[sCategory.Substring(5).ToLower()];
                                EndRowEdit(ref dt, DataRowState.Modified);
                                Set_codetable_InsertCommand(sCategory.Substring(5).ToLower());
                                sRetvalue = activeconn.InsertIntoTable(ref dt);
                            }
                            break;
                    }

                    // Like the check after the Modified pass, a failure here stops before any
                    // delete is sent.
                    if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                }

                // Deleted rows are written last. Unlike the other two passes, no case here calls
                // EndRowEdit; each case only installs the delete command and calls
                // DeleteFromTable.
                if (ds_object.HasChanges(DataRowState.Deleted))
                {
                    string sCategory = s_category;
                    if (sCategory.StartsWith("KODE_UTYP")) sCategory = "KODE_UTYPM";

                    switch (sCategory)
                    {
                        // In most cases a single delete command and DeleteFromTable call handle
                        // the whole table. Categories that own related rows clean those up before
                        // or after the main table, as the cases below show.
                        case "KODE_ANSV":
                            dt = ds_object.Tables["t23jobb_kategori"];
                            Set_t23jobb_kategori_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_SJAKONF":
                            dt = ds_object.Tables["t239sja_konf"];
                            Set_t239sja_konf_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_ARSAK":
                            dt = ds_object.Tables["t124arsak"];
                            Set_t124arsak_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_OMS":
                            dt = ds_object.Tables["t123omstendighet"];
                            Set_t123omstendighet_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_JOBSP":
                            dt = ds_object.Tables["t220jobbspes_kode"];
                            Set_t220jobbspes_kode_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_KLASS":
                            dt = ds_object.Tables["t127klassifisering"];
                            Set_t127klassifisering_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_LEV":
                            dt = ds_object.Tables["t33leverandor"];
                            Set_t33leverandor_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_PERSK":
                            dt = ds_object.Tables["t41personell_kategori"];
                            Set_t41personell_kategori_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        // Deleting a person first removes rows that point at that person in two
                        // other tables. This is done with direct SQL for each deleted row, before
                        // the person rows themselves are deleted.
                        case "KODE_PERS":
                            dt = ds_object.Tables["t146person"];
                            foreach (DataRow r in dt.Rows)
                            {
                                // Only rows marked Deleted are handled. Other rows in t146person
                                // are left to DeleteFromTable, which runs after the loop.
                                if (r.RowState == DataRowState.Deleted)
                                {
                                    // A deleted DataRow only exposes its Original version; reading
                                    // the default version throws. Single quotes are doubled so the
                                    // value fits inside a SQL string literal, for example O'Hara
                                    // becomes O''Hara.
                                    string sKeyID = r["person_k", DataRowVersion.Original].ToString().Replace("'", "''");
                                    string sCmpyID = r["firma_k", DataRowVersion.Original].ToString().Replace("'", "''");
                                    // For example, person_k "P1" and firma_k "F2" produce: delete
                                    // from T218PERS_PRIS_HIST where person_k = 'P1' and firma_k =
                                    // 'F2'.
                                    string sCond = "delete from T218PERS_PRIS_HIST where person_k = '" + sKeyID + "' and firma_k = '" + sCmpyID + "'";
                                    activeconn.NewDeleteCommand(sCond);
                                    int svret = -1;
                                    // Each direct delete is checked at once. A failure stops the
                                    // loop, so the person rows are not deleted when their
                                    // dependent rows could not be removed.
                                    sRetvalue = activeconn.ExecuteDeleteSQL(ref svret);
                                    if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                                    // The object id is converted by cFunctions.ObjectIdToString
                                    // and then placed into the SQL without quotes. Only links of
                                    // type PERS_DOC and PERS_IMG whose objectid1 is the person's
                                    // id are removed.
                                    string sObjectID = cFunctions.ObjectIdToString(r["objectid", DataRowVersion.Original]);
                                    sCond = "delete from objekt_rel where reltype in('PERS_DOC', 'PERS_IMG') and objectid1 = " + sObjectID;
                                    activeconn.NewDeleteCommand(sCond);
                                    svret = -1;
                                    sRetvalue = activeconn.ExecuteDeleteSQL(ref svret);
                                    if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                                }
                            }
                            // After the loop has handled every deleted person row, the person
                            // table itself is written with its delete command.
                            Set_t146person_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_TEMA":
                            dt = ds_object.Tables["t148tema"];
                            Set_t148tema_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        // On delete, the relation helper runs first, then t151artskode, then
                        // t186art_avg. A failure in the art code delete stops before the links are
                        // deleted.
                        case "KODE_OART":
                            UpdateAvgiftArtRelation("Delete", ds_object);
                            dt = ds_object.Tables["t151artskode"];
                            Set_t151artskode_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);

                            DataTable dtArtAvg = ds_object.Tables["t186art_avg"];
                            Set_t186art_avg_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dtArtAvg);
                            break;
                        // Delete runs in the reverse order of insert: the person-to-account
                        // relation rows are removed first, and the account code rows only after
                        // that step returned "OK".
                        case "KODE_KONTO":
                            oRelTables = new cRelTables(activeconn);
                            sRetvalue = oRelTables.Save_t252person_konto_delete(ref ds_object);
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                            dt = ds_object.Tables["t154aktivitetskode"];
                            Set_t154aktivitetskode_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_OAVG":
                            dt = ds_object.Tables["t152avgiftskode"];
                            Set_t152avgiftskode_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_OOBJ":
                            dt = ds_object.Tables["t153objektkode"];
                            Set_t153objektkode_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_KOSTN":
                            dt = ds_object.Tables["t153objektkode"];
                            Set_t153objektkode_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_OAKT":
                            dt = ds_object.Tables["t154aktivitetskode"];
                            Set_t154aktivitetskode_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_PROSJ":
                            dt = ds_object.Tables["t112dok_prosjekt"];
                            Set_t112dok_prosjekt_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_BUD":
                            dt = ds_object.Tables["t245budsjettrevisjon"];
                            Set_t245budsjettrevisjon_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_AVSKR":
                            dt = ds_object.Tables["t248avskrivning"];
                            Set_t248avskrivning_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_RELKODE":
                            dt = ds_object.Tables["t74relasjonskode"];
                            Set_t74relasjonskode_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_KVITT":
                            dt = ds_object.Tables["t263kvittpunkter"];
                            Set_t263kvittpunkter_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        // Here the points table is deleted before the forms table, the reverse of
                        // the insert order. The check between the two leaves the forms untouched
                        // when the points delete fails.
                        case "KODE_KVSKJ":
                             DataTable dt1 = ds_object.Tables["t263kvittpunkter"];
                            Set_t263kvittpunkter_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt1);
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                            dt = ds_object.Tables["t265kvittskjemaer"];
                            Set_t265kvittskjemaer_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_DOKTYP":
                            dt = ds_object.Tables["t113dok_type"];
                            Set_t113dok_type_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_NEDEKOST":
                            dt = ds_object.Tables["t172nedetidkost"];
                            Set_t172nedetidkost_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_LAGRING":
                            dt = ds_object.Tables["t32lagrings_kode"];
                            Set_t32lagrings_kode_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_VEDLHOLDSKODE":
                            dt = ds_object.Tables["t63vedl_holds_kode"];
                            Set_t63vedl_holds_kode_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_INSTANS":
                            dt = ds_object.Tables["t18instans"];
                            Set_t18instans_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        // The t136 relation rows are deleted through cRelTables before the
                        // equipment type rows, and only a successful relation delete lets the
                        // equipment type delete run.
                        case "KODE_UTYPM":
                            oRelTables = new cRelTables(activeconn);
                            sRetvalue = oRelTables.Save_t136tekn_type_delete(ref ds_object);
                            if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                            dt = ds_object.Tables["t77utstyr_type"];
                            Set_t77utstyr_type_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_ARBOR":
                            dt = ds_object.Tables["t228arbeidsordre"];
                            Set_t228arbeidsordre_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        case "KODE_KOBL":
                            dt = ds_object.Tables["kobl_arbordr_omr"];
                            Set_kobl_arbordr_omr_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;

                        // Company deletion reverses the insert order: pending person deletions are
                        // sent first, then the company rows. Only the status of the company delete
                        // reaches the check after the switch.
                        case "KODE_FIRMA":
                            // Delete person
                            DataTable dt2 = ds_object.Tables["t146person"];
                            Set_t146person_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt2);
                            // Delete Company
                            dt = ds_object.Tables["t149firma"];
                            Set_t149firma_DeleteCommand();
                            sRetvalue = activeconn.DeleteFromTable(ref dt);

                            break;

                        case "KODE_KPI":
                           dt = ds_object.Tables["brukersporringer"];

                            cObjectConfig.Set_brukersporringer_DeleteCommand(activeconn);                   
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        case "KODE_DL":
                            dt = ds_object.Tables["brukersporringer"];

                            cObjectConfig.Set_brukersporringer_DeleteCommand(activeconn);
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        // KODE_FS calls the cUserQuery helper even in the delete pass, and it runs
                        // before the delete command for brukersporringer is installed.
                        case "KODE_FS":
                            cUserQuery.UpdateSQLFieldFromDetailTable(activeconn, ref ds_object);
                            dt = ds_object.Tables["brukersporringer"];

                            cObjectConfig.Set_brukersporringer_DeleteCommand(activeconn);
                            sRetvalue = activeconn.DeleteFromTable(ref dt);
                            break;
                        // The generic delete uses the same derived table name as the other passes,
                        // for example "KODE_T50FARGE" gives "t50farge", and has no EndRowEdit
                        // step.
                        default:
                            if (sCategory.Substring(0, 5).ToUpper() == "KODE_")
                            {
                                dt = ds_object.Tables[sCategory.Substring(5).ToLower()];
                                Set_codetable_DeleteCommand(sCategory.Substring(5).ToLower());
                                sRetvalue = activeconn.DeleteFromTable(ref dt);
                            }
                            break;
                    }

                    // This is the last status check. When it passes, the "OK" from the final write
                    // is what Save returns.
                    if (sRetvalue != "OK") throw new cDBException(sRetvalue);
                }
            }
            catch (cDBException ex)
            {
                // Database failures raised by the status checks carry their text in JTMessage, and
                // that text becomes the return value.
                sRetvalue = ex.JTMessage;
            }
            catch (Exception ex)
            {
                // Any other exception, such as a missing table or a category too short for
                // Substring, is returned through its Message.
                sRetvalue = ex.Message;
            }
            // The caller receives either "OK" or the text of the first failure. Tables written
            // before that failure are not rolled back by this method.
            return sRetvalue;
        }  
    }
}
