/*
 * Runs the base object setup, then reads the template drawing id and rule id from the first
 * cadrule row and runs three GenerateFromScan passes with them.
 */
using NordeNia;
using JTDBConn;

namespace WELDEBEX.Objektklasser
{
	/// <summary>
	/// Summary description for object.
	/// </summary>
	public class Cadrule : cGARDETOObject
	{
		public override void NewObject(string sParent, string scat, cNodeType call_node)
		{
			base.NewObject(sParent, scat, call_node);
            // Rows[0] is read without a count check, so an empty cadrule table makes this line
            // throw before any scan runs.
            string s_drawno = ds_object.Tables["cadrule"].Rows[0]["fsdraw_id_template"].ToString();
            string s_ruleid = ds_object.Tables["cadrule"].Rows[0]["cadrule_id"].ToString();
            cObject p = this;
			// The three passes share one object reference p and the same two ids. They run in a
			// fixed order (blocks, layers, block attributes) and differ only in the final mode
			// string.
			cCadObject.GenerateFromScan(activeconn, ref p, s_drawno, s_ruleid, "GenerateFromScan_Blocks");
			cCadObject.GenerateFromScan(activeconn, ref p, s_drawno, s_ruleid, "GenerateFromScan_Layers");
			cCadObject.GenerateFromScan(activeconn, ref p, s_drawno, s_ruleid, "GenerateFromScan_BlockAttrib");
		}
		
		public Cadrule(cDBConn conn, string s_cat_in, cNodeType jtnode): base(conn, s_cat_in, jtnode)
		{
		}
	}
}
