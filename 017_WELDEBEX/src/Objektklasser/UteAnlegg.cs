/*
 * Handles outdoor installation objects, which load through the base cGARDETOObject. UpdateTreeList
 * reloads the tree table for the current object. DeleteObject checks the delete privilege, loads
 * the object, and takes its id from the first row of whichever of three possible tables the
 * DataSet holds. In one transaction it then clears job, equipment and document rows tied to that
 * id before deleting and saving the object itself. Any failing step rolls back the whole deletion,
 * and its message is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NordeNia;
using JTDBConn;
using JTImageRes;
using JTUserMessage;
using System.Data;


namespace WELDEBEX.Objektklasser
{
    /// <summary>
    /// Denne klassen håndterer  uteanlegg.
    /// </summary>
    public class UteAnlegg : WELDEBEX.cGARDETOObject
    {
        /// <summary>
        /// Denne metoden brukes for å rense datatabellen i objekttreet, før den skal
        /// oppdatere objekttreet med nye objekt/barn.
        /// </summary>
        public void UpdateTreeList()
        {
            // Clears the rows first, so the reload replaces the tree rows for sobjectid instead of
            // adding to them.
            ds_object.Tables["tre"].Clear();
            GetData(sobjectid, "tre");
        }

        /// <summary>
        /// Denne metoden sletter et objekt av typen Uteanlegg.
        /// </summary>
        /// <param name="connection">Databasekoblinga som skal brukes.</param>
        /// <param name="jtnode">Noden som inneholder objektet som skal slettes (Uteanlegget).</param>
        public static string DeleteObject(cDBConn connection, cNodeType jtnode)
        {
            // Stays OK unless a step fails; a missing privilege is returned as a message through
            // the cDBException handler, the same way database failures are.
            string s_mess = "OK";

            try
            {
                if (!cStartData.CheckDeletePriv(jtnode.ObjectCategory))
                {
                    throw new cDBException(cJTApplicationText.GetUserMessage("NOTPRIV"));
                }

                // A fresh instance is loaded just for the deletion, so this works from the node
                // alone.
                UteAnlegg uteAnlegg = new UteAnlegg(connection, jtnode.ObjectCategory, jtnode);
                uteAnlegg.GetData(jtnode.NodeCode);

                // The object id is looked up in uteanl first, then uteanlegg, then proland; if
                // none exists, s_tablename is empty and the method returns OK without deleting
                // anything.
                string s_tablename = "uteanl";
                if (!uteAnlegg.DSObject.Tables.Contains("uteanl"))
                {
                    if (uteAnlegg.DSObject.Tables.Contains("uteanlegg"))
                    {
                        s_tablename = "uteanlegg";
                    }
                    else
                    {
                        if (uteAnlegg.DSObject.Tables.Contains("proland"))
                        {
                            s_tablename = "proland";
                        }
                        else
                        {
                            s_tablename = "";
                        }
                    }
                }

                if (s_tablename.Length > 0)
                {
                    // Only the first row is read, so the chosen table must hold at least one row.
                    // objectId goes into the SQL without quotes, so it is used there as a number.
                    string objectId = uteAnlegg.DSObject.Tables[s_tablename].Rows[0]["objectid"].ToString();

                    connection.BeginTransaction();

                    // Each statement removes rows that reference a job history (t24jobb_historikk)
                    // or job specification (t29jobb_spesifikasjon) row whose objid is this object,
                    // or rows that depend on those. The list runs in order, after the update
                    // below.
                    List<string> DML = new List<string>
                      {  
                    String.Format("delete from t132dok_jobb where objectid in (select objectid from t24jobb_historikk where objid = {0} union select objectid from t29jobb_spesifikasjon where objid = {0})", objectId),
                    String.Format("delete from objekt_rel where objectid1 in (select objectid from t24jobb_historikk where objid = {0} union select objectid from t29jobb_spesifikasjon where objid = {0}) or objectid2 in (select objectid from t24jobb_historikk where objid = {0} union select objectid from t29jobb_spesifikasjon where objid = {0})", objectId),
                    String.Format("delete from t270jobb_det where objid in (select objectid from t29jobb_spesifikasjon where objid = {0})", objectId),
                    String.Format("delete from t186ant_js_ressurser where objectid in (select objectid from t29jobb_spesifikasjon where objid = {0})", objectId),
                    String.Format("delete from T275AOS_ENDRINGSBEHOV where js_objectid in (select objectid from t29jobb_spesifikasjon where objid = {0})", objectId),
                    String.Format("delete from T246JS_TILSTANDER where js_objectid in (select objectid from t29jobb_spesifikasjon where objid = {0})", objectId),
                    String.Format("delete from T238SJA_JOBB where objectid in (select objectid from t24jobb_historikk where objid = {0} union select objectid from t29jobb_spesifikasjon where objid = {0})", objectId),
                    String.Format("delete from T73REL_JOBBSPES where objectid_a in (select objectid from t29jobb_spesifikasjon where objid = {0}) or objectid_b in (select objectid from t29jobb_spesifikasjon where objid = {0})", objectId),
                    String.Format("delete from T247VARSEL where rel_object in (select objectid from t24jobb_historikk where objid = {0} union select objectid from t29jobb_spesifikasjon where objid = {0})", objectId)
                      }; 

                    int i_rows = -1;
                    // Unlike the list entries, this update runs at once: condition values linked
                    // to the object's job history rows are kept, but their job_objectid is
                    // cleared.
                    connection.NewUpdateCommand(String.Format("update T161TILSTANDER_VERDI set job_objectid = null where job_objectid in (select objectid from t24jobb_historikk where objid = {0})", objectId));
                    s_mess = connection.ExecuteUpdateSQL(ref i_rows);
                    if (s_mess != "OK")
                    {
                        throw new cDBException(s_mess);
                    }
                    // These statements are appended after the first nine and run after them. The
                    // last three target equipment (utstyr) rows with this objid and job plans
                    // linked to the object directly or through equipment.
                    DML.Add(String.Format("delete from T121FEILJOB where j_objectid in (select objectid from t24jobb_historikk where objid = {0})", objectId));
                    DML.Add(String.Format("delete from T231JOBB_REL where a_objectid in (select objectid from t24jobb_historikk where objid = {0}) or b_objectid in (select objectid from t24jobb_historikk where objid = {0})", objectId));
                    DML.Add(String.Format("delete from T09BESTILLING where rel_objectid in (select objectid from t24jobb_historikk where objid = {0})", objectId));
                    DML.Add(String.Format("delete from T142MOTTAK where objectid in (select objectid from t24jobb_historikk where objid = {0})", objectId));
                    DML.Add(String.Format("delete from T137UTS_TEKN where objid in (select objid from utstyr where objid = {0})", objectId));
                    DML.Add(String.Format("delete from T114DOK_UTSTYR where objid in (select objid from utstyr where objid = {0})", objectId));
                    DML.Add(String.Format("delete from t100jobbplan where (objid in (select objid from utstyr where objid = {0}) or objid = {0})", objectId));
                    // Statements run one at a time; the first non-OK result throws, and the
                    // handler rolls back everything done since BeginTransaction, including the
                    // update above.
                    foreach (string s_sql in DML)
                    {
                        i_rows = -1;
                        connection.NewDeleteCommand(s_sql);
                        s_mess = connection.ExecuteDeleteSQL(ref i_rows);
                        if (s_mess != "OK")
                        {
                            throw new cDBException(s_mess);
                        }
                    }
                    // The object's own rows are removed through DeleteData and written by Save,
                    // both in the same transaction, and only then committed.
                    s_mess = uteAnlegg.DeleteData();
                    if (s_mess != "OK")
                    {
                        throw new cDBException(s_mess);
                    }

                    s_mess = uteAnlegg.Save();
                    if (s_mess != "OK")
                    {
                        throw new cDBException(s_mess);
                    }

                    connection.Commit();
                }//if (s_tablename.Length > 0)
                
            }
            catch (cDBException dbex)
            {
                connection.Rollback();
                s_mess = dbex.JTMessage;
            }
            catch (Exception)
            {
                // Other exceptions also roll back, but they are rethrown to the caller instead of
                // being turned into a message.
                connection.Rollback();
                throw;
            }

            return s_mess;
        }

        public UteAnlegg(cDBConn conn, string s_cat_in, cNodeType jtnode)
            : base(conn, s_cat_in, jtnode)
        { }
    }
}
