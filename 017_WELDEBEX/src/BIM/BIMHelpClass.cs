/*
 * Loads a stored BIM document from the DOCUMENTS table, either into a memory stream or onto a
 * fixed temp file, and fills a data row's BIM relation fields from a node's BIM root.
 * SetBIMRelation adds codes and names to the caller's ParentCodes collection, looking each name up
 * with its own SQL query. It also builds a fixed-width path of 100 characters per level, then
 * stores the collection serialized as XML in parent_code. If the collection is still empty
 * afterwards, the row's relation columns are cleared to DBNull instead.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using NordeNia;
using JTDBConn;

namespace WELDEBEX.BIM
{
    public class BIMHelpClass
    {

        public static MemoryStream GetBIMModel(
            string s_docid)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            //Får filen lagret i MemoryStream ms
            cDBDoc.GetTextFromDB(cActiveConn.ActiveConn, ref ms, Convert.ToInt32(s_docid), "DOCUMENTS");

            return ms;
        }

        public static string GetBIMModelToFile(
            string s_docid)
        {
            // Every call uses the same file name. The path is passed by ref, so the caller gets
            // whatever path SaveFileToDisk leaves in it.
            string path = Path.Combine("c:\\temp", "TempBIM.isd");
            cDBDoc.SaveFileToDisk(cActiveConn.ActiveConn, Convert.ToInt32(s_docid), ref path, "DOCUMENTS");
            return path;
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal, for example
            // AB'C becomes AB''C. Null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        public static void SetBIMRelation(cNodeType jtnode, ref DataRow dr, ref ParentCodes ht_parentcodes)
        {

            string s_bim_id = "";
            string s_probld_code = "";
            string s_extequippath = "";
            string s_probld_name;
            string s_pro_code;
            string s_pro_name;
            string s_utstyr_navn;

            // Without a root node carrying NodesObject, nothing is added and the ids stay empty.
            // Only entries already in the caller's collection can then be serialized.
            if (jtnode.RootNode != null && jtnode.RootNode.NodesObject != null)
            {

                // These two values are later joined as "root;node" into bim_id.
                s_bim_id = jtnode.RootNode.NodeProperty1;
                s_probld_code = jtnode.NodeProperty1;

                if (jtnode.RootNode.ObjectCategory == "BIM_PROBLD")
                {
                    ht_parentcodes.Add("probld_code", jtnode.RootNode.ParentNodeCode);
                    dr["probld_code"] = jtnode.RootNode.ParentNodeCode;

                    string s_parent_code_literal = EscapeSqlLiteral(jtnode.RootNode.ParentNodeCode);

                    // The name and the project code each come from a separate query on the same
                    // escaped parent code.
                    s_probld_name = NordeNia.HelpClasses.GetDBText("select name from probld where probld_code = '" + s_parent_code_literal + "'").ToString();
                    ht_parentcodes.Add("probld_name", s_probld_name);

                    s_pro_code = NordeNia.HelpClasses.GetDBText("select pro_code from probld where probld_code = '" + s_parent_code_literal + "'").ToString();
                    ht_parentcodes.Add("pro_code", s_pro_code);
                    dr["pro_code"] = s_pro_code;

                    //gjerningshandling suppleres med de andre kodene
                    s_pro_name = NordeNia.HelpClasses.GetDBText("select p.name from pro p, probld pb where p.pro_code = pb.pro_code and pb.probld_code = '" + s_parent_code_literal + "'").ToString();
                    ht_parentcodes.Add(new NameValuePair("pro_name", s_pro_name));
                    ht_parentcodes.Add(new NameValuePair(jtnode.NodeType, jtnode.NodeName));
                }
                else if (jtnode.RootNode.ObjectCategory == "BIM_U")
                {
                    ht_parentcodes.Add("objid", jtnode.RootNode.ParentNodeCode);
                    dr["objid"] = jtnode.RootNode.ParentNodeCode;

                    // Convert.ToInt64 throws if ParentNodeCode is not numeric. The number goes
                    // into the SQL unquoted, in invariant format.
                    s_utstyr_navn = NordeNia.HelpClasses.GetDBText("select navn from utstyr where objid = " + Convert.ToInt64(jtnode.RootNode.ParentNodeCode).ToString(System.Globalization.CultureInfo.InvariantCulture)).ToString();
                    ht_parentcodes.Add("utstyr_navn", s_utstyr_navn);

                    ht_parentcodes.Add(new NameValuePair(jtnode.NodeType, jtnode.NodeName));
                }

                if (jtnode.ParentNames != null)
                {
                    // Offsets the level keys: by default ParentNames[1] becomes k3_n. With code
                    // plan EBL and NoOfEquipLevels 8 the offset is 3, so it becomes k4_n.
                    int iCodeStart = 2;
                    if (cStartData.CodePlanName == "EBL")
                    {
                        iCodeStart = cStartData.NoOfEquipLevels - 5;
                    }
                    string one100 = " ";
                    //sikrer at fast lengde =(NoOfEquipLevels -5 )* 100
                    for (int i = 0; i < (cStartData.NoOfEquipLevels - 5); i++)
                    {
                        s_extequippath += one100.PadRight(100, Convert.ToChar(" "));
                    }

                    // ParentNames is read from index 1 through Count. Each name is cut or padded
                    // to exactly 100 characters, so every level starts at a multiple of 100.
                    for (int i = 1; i <= jtnode.ParentNames.Count; i++)
                    {
                        ht_parentcodes.Add(new NameValuePair("k" + (Convert.ToInt32(i) + iCodeStart).ToString() + "_n", jtnode.ParentNames[i].ToString()));
                        if (jtnode.ParentNames[i].ToString().Length > 100)
                        {
                            s_extequippath += jtnode.ParentNames[i].ToString().Substring(0, 100);
                        }
                        else
                            s_extequippath += jtnode.ParentNames[i].ToString().PadRight(100, Convert.ToChar(" "));
                    }
                }
            }

            if (ht_parentcodes.Count > 0)
            {
                XmlSerializer Xml_Serializer = new XmlSerializer(typeof(ParentCodes));
                System.IO.StringWriter writer = new System.IO.StringWriter();

                // Serializes the whole collection, including any entries the caller added before
                // this call.
                Xml_Serializer.Serialize(writer, ht_parentcodes);
                writer.Flush();
                string ss = writer.ToString();

                dr["parent_code"] = ss;
                dr["extequippath"] = s_extequippath;

                // bim_id is only written when the table has that column.
                if (dr.Table.Columns.Contains("bim_id"))
                    dr["bim_id"] = s_bim_id + ";" + s_probld_code;
            }
            else
            {
                // Only non-empty values are cleared; a DBNull already reads as an empty string and
                // is left alone.
                if (dr["parent_code"].ToString().Length > 0)
                    dr["parent_code"] = System.DBNull.Value;
                if (dr["extequippath"].ToString().Length > 0)
                    dr["extequippath"] = System.DBNull.Value;
                if (dr.Table.Columns.Contains("bim_id") && dr["bim_id"].ToString().Length > 0)
                    dr["bim_id"] = System.DBNull.Value;
            }
        }
    }
}
