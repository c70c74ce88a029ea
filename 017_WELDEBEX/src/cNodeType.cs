using System;
using System.Collections;
using System.Data;
using System.Linq;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// En node i navigatoren (tre, liste, meny). Noden holder kode, kategori, hendelse og
    /// egenskapene til objektet den peker på. Noder bygges enten tomme og fylles av kalleren,
    /// eller fra en rad i en datatabell (objekter, brukersporringer, utstyr, jobber ...).
    /// </summary>
    public class cNodeType
    {
        // Kolonner som kan holde nodens kode, i prioritert rekkefølge.
        private static readonly string[] codecolumns = { "objectid", "indeks", "objid", "jobbordre", "kode", "code" };
        // Kolonner som kan holde nodens overordnede kode.
        private static readonly string[] parentcolumns = { "parent_objectid", "parent_objid", "parent_code", "parent" };

        public cNodeType()
        {
            NodeCode = "";
            NodeName = "";
            NodeType = "";
            NodeEvent = "";
            ObjectCategory = "";
            ObjectCatType = "";
            ObjectCatType2 = "";
            ParentNodeCode = "";
            ParentCategory = "";
            IsPhysicalEquipment = "N";
            NodeLevel = 0;
            NodeIcon = -1;
            NodeSelectedIcon = -1;
            ListIndex = -1;
            AllowShow = true;
            IsObject = true;
        }

        /// <summary>
        /// Tom node av en gitt nodetype (f.eks. "Child" for en barnenode som fylles senere).
        /// </summary>
        public cNodeType(string s_nodetype) : this()
        {
            NodeType = s_nodetype ?? "";
        }

        public cNodeType(cDBConn conn, DataRow row, string s_tablename) : this(conn, row, s_tablename, null, null)
        {
        }

        /// <summary>
        /// Bygger en node fra en datarad. Tabellnavnet blir nodetypen (brukersporringer blir USERQUERY),
        /// koden fra &lt;tabell&gt;_code eller den første nøkkelkolonnen raden har, navnet fra navn_[språk], navn, name,
        /// beskrivelse_[språk], description, overskrift, ovskrift (jobbspesifikasjonene) eller (gruppene: progroup, progroundgroup, prolandgroup) group_name_[språk], group_name. parentnode gir nivå, rotnode og overordnede navn.
        /// </summary>
        public cNodeType(cDBConn conn, DataRow row, string s_tablename, string s_event, cNodeType parentnode) : this()
        {
            if (row == null)
                throw new ArgumentNullException("row");
            string s_table = s_tablename ?? (row.Table != null ? row.Table.TableName : "");
            NodeRow = row;
            ObjTable = s_table;
            FromListType = s_table.ToUpper();
            NodeType = s_table.ToLower() == "brukersporringer" ? "USERQUERY" : s_table.ToUpper();
            NodeEvent = s_event ?? "";

            // En rad med egen kodekolonne (pro_code, probld_code ...) har objektets nøkkel der; heter
            // kolonnen noe annet enn tabellen (PROGRP: progroup_code; bydeler lest som BYDELER: protown_code),
            // står den i kategoriens pk_felt.
            string s_pk = conn != null && !row.Table.Columns.Contains(s_table + "_code") && row.Table.Columns.Cast<DataColumn>().Any(c => c.ColumnName.EndsWith("_code")) ? PkField(conn, s_table) : "";
            string s_code = FirstValue(row, s_table + "_code", s_pk.EndsWith("_code") ? s_pk : "") ?? FirstValue(row, codecolumns);
            if (s_code == null && row.Table.Columns.Count > 0)
                s_code = row[0].ToString();
            // Med nøkkel på flere felt (pk_felt "probld_code,probldfloor_code" i kategoriens
            // objektklassedefinisjon) er koden delene skilt med "->" ("B1->F2").
            else if (conn != null && row.Table.Columns.Contains(s_table + "_code"))
                s_code = KeyCode(conn, row, s_table) ?? s_code;
            NodeCode = s_code ?? "";
            LevelCode = FirstValue(row, "kode", s_table + "_code") ?? NodeCode;

            NodeName = FirstValue(row, "navn_" + cStartData.LangSuffix, "navn", "name", "beskrivelse_" + cStartData.LangSuffix,
                "description", "utstyr_n", "overskrift", "ovskrift", "group_name_" + cStartData.LangSuffix, "group_name") ?? "";
            DspName = NodeName;
            // Visningslistene (view_js, view_defects ...) har objektets kategori i isykategori. En
            // arbeidsordre (t24jobb_historikk) har jobbens art i kategori (OH, FJ ...) og er kategori J.
            ObjectCategory = FirstValue(row, "isykategori") ?? (s_table.ToLower() == "t24jobb_historikk" ? "J" : FirstValue(row, "kategori", "uts_kategori")) ?? "";
            ObjectCatType = FirstValue(row, "cat_type", "objvariant") ?? "";
            ObjectOwner = FirstValue(row, "brukerid", "eier");
            SQLText = FirstValue(row, "sql_tekst");
            SystemStatus = FirstValue(row, "systemstatus") ?? "";
            IndividualStatus = FirstValue(row, "individstatus", "status") ?? "";
            IsPhysicalEquipment = FirstValue(row, "fysiskutstyr") ?? "N";
            JSCode = FirstValue(row, "jobbspes_k");
            JSCounter = FirstValue(row, "js_teller");
            string s_objtable = FirstValue(row, "objtabell");
            if (!string.IsNullOrEmpty(s_objtable))
                ObjTable = s_objtable;
            // En arbeidsordre har status_k i ObjectCatType2 og nodetypen etter den, som cJob gir
            // noden (JobNodeType: ORDER, HISTORY, WORKORDER); en feil er DEFECT, et avvik (type A) NONCONF.
            if (s_table.ToLower() == "t24jobb_historikk")
            {
                ObjectCatType2 = FirstValue(row, "status_k") ?? "";
                NodeType = ObjectCatType2 == "C" ? "ORDER" : cJob.IsExecutedStatus(ObjectCatType2) ? "HISTORY" : "WORKORDER";
            }
            else if (s_table.ToLower() == "t119feil")
                NodeType = FirstValue(row, "type") == "A" ? "NONCONF" : "DEFECT";
            // Et dokument eller bilde (t110dok_dokument): reg_som er typen (BILDE, BILDESERIE ...), image_id bildet.
            if (s_table.ToLower() == "t110dok_dokument")
            {
                NodeType = "DOC";
                ObjectCatType2 = FirstValue(row, "reg_som") ?? "";
                int i_image;
                if (int.TryParse(FirstValue(row, "image_id"), out i_image))
                    NodeImage = i_image;
                if (ObjectCategory == "")
                    ObjectCategory = NodeImage != 0 || ObjectCatType2 == "BILDESERIE" ? "I" : "D";
            }

            // En samlemappe (ObjFolders, samlemapper-spørringene) har type, kode (forelderens), navn, kategori og ikon i Mappe-kolonnene; den viser sine rader i listen.
            if (s_table.ToLower() == "objfolders")
            {
                NodeType = FirstValue(row, "mappetype") ?? NodeType;
                NodeCode = FirstValue(row, "mappekode") ?? NodeCode;
                NodeName = DspName = FirstValue(row, "mappenavn_" + cStartData.LangSuffix, "mappenavn") ?? NodeName;
                ObjectCategory = FirstValue(row, "mappekategori") ?? "";
                NodeIconName = FirstValue(row, "mappeikon");
                ShowList = true;
            }

            string s_date = FirstValue(row, "forfdato", "dato");
            DateTime dt;
            if (s_date != null && DateTime.TryParse(s_date, out dt))
                NodeDate = dt;

            if (parentnode != null)
            {
                ParentNodeCode = parentnode.NodeCode;
                ParentCategory = parentnode.ObjectCategory;
                NodeLevel = parentnode.NodeLevel + 1;
                RootNode = parentnode.RootNode ?? parentnode;
                ParentNames = AddName(parentnode.ParentNames, parentnode.NodeName);
            }
            else
            {
                // En feil (t119feil) eller arbeidsordre (t24jobb_historikk), også radene i hendelsesspørringene
                // (801, 870, lest som t119feil), har utstyret sitt i objid: det er forelderen (Utstyr, finn i treet).
                string s_equip = s_table.ToLower() == "t119feil" || s_table.ToLower() == "t24jobb_historikk" ? FirstValue(row, "objid") : null;
                ParentNodeCode = s_equip ?? FirstValue(row, parentcolumns) ?? "";
            }
            string s_level = FirstValue(row, "nivaa");
            int i_level;
            if (s_level != null && int.TryParse(s_level, out i_level))
                NodeLevel = i_level;

            // Brukerspørringer eid av en annen bruker vises ikke ("%" er felles for alle).
            if (NodeType == "USERQUERY" && !string.IsNullOrEmpty(ObjectOwner))
                AllowShow = ObjectOwner == "%" || string.Equals(ObjectOwner, cStartData.JTUser, StringComparison.OrdinalIgnoreCase);
        }

        private static Hashtable AddName(Hashtable ht_names, string s_name)
        {
            Hashtable ht_ret = ht_names == null ? new Hashtable() : (Hashtable)ht_names.Clone();
            ht_ret.Add(ht_ret.Count + 1, s_name);
            return ht_ret;
        }

        private static Hashtable ht_pkfields = new Hashtable();

        private static string PkField(cDBConn conn, string s_table)
        {
            if (!ht_pkfields.ContainsKey(s_table.ToUpper()))
                ht_pkfields[s_table.ToUpper()] = cDBQuery.Text(conn, "select pk_felt from objektklassedefinisjon where upper(kategori) = ? and hovedtabell = 'J'", s_table.ToUpper());
            return ht_pkfields[s_table.ToUpper()].ToString();
        }

        private static string KeyCode(cDBConn conn, DataRow row, string s_table)
        {
            string[] fields = PkField(conn, s_table).Split(',');
            string[] parts = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++)
                parts[i] = FirstValue(row, fields[i].Trim());
            return fields.Length > 1 && Array.IndexOf(parts, null) < 0 ? string.Join("->", parts) : null;
        }

        private static string FirstValue(DataRow row, params string[] columns)
        {
            foreach (string s_col in columns)
            {
                if (row.Table.Columns.Contains(s_col) && row[s_col] != DBNull.Value)
                    return row[s_col].ToString();
            }
            return null;
        }

        /// <summary>Slipper raden, taggen og foreldrenodene noden holder på.</summary>
        public void Dispose()
        {
            NodeRow = null;
            NodeTag = null;
            ParentNames = null;
            RootNode = null;
        }

        /// <summary>
        /// Kopi av noden: alle felt kopieres, overordnede navn får en egen tabell, slik at
        /// endringer i kopien ikke når originalen.
        /// </summary>
        public static cNodeType CopyNode(cNodeType node)
        {
            if (node == null)
                return null;
            cNodeType copy = (cNodeType)node.MemberwiseClone();
            if (node.ParentNames != null)
                copy.ParentNames = (Hashtable)node.ParentNames.Clone();
            return copy;
        }

        public string NodeCode { get; set; }
        public string NodeName { get; set; }
        public string DspName { get; set; }
        public string NodeType { get; set; }
        public string NodeEvent { get; set; }
        public int NodeLevel { get; set; }
        public DateTime NodeDate { get; set; }
        public DataRow NodeRow { get; set; }
        public object NodeTag { get; set; }
        public string NodeIconName { get; set; }
        public int NodeIcon { get; set; }
        public int NodeSelectedIcon { get; set; }
        public int NodeImage { get; set; }
        public string NodeProperty1 { get; set; }
        public string NodeProperty2 { get; set; }
        public string NodeProperty3 { get; set; }
        public string NodeProperty4 { get; set; }
        public string LevelCode { get; set; }

        public string ObjectCategory { get; set; }
        public string ObjectCatType { get; set; }
        public string ObjectCatType2 { get; set; }
        public string ObjectOwner { get; set; }
        public string ObjectFieldName { get; set; }
        public string ObjTable { get; set; }
        public string FromListType { get; set; }
        public string SystemStatus { get; set; }
        public string IndividualStatus { get; set; }
        /// <summary>"J" for fysisk utstyr, ellers "N"; aldri null.</summary>
        public string IsPhysicalEquipment { get; set; }
        public string JSCode { get; set; }
        public string JSCounter { get; set; }

        public string ParentNodeCode { get; set; }
        public string ParentCategory { get; set; }
        /// <summary>Navnene på nodene over denne, med nøkkel 1 (øverst) til Count.</summary>
        public Hashtable ParentNames { get; set; }
        public cNodeType RootNode { get; set; }
        public bool IsRoot { get; set; }
        public bool IsObject { get; set; }
        public bool CanExpand { get; set; }
        public bool AllowShow { get; set; }
        public bool Checked { get; set; }
        public int ListIndex { get; set; }
        public string CalledFromObject { get; set; }
        public string ShownIn { get; set; }
        public bool ShowList { get; set; }
        public bool UseSQLInTree { get; set; }

        public string SQLText { get; set; }
        public string ListSQL { get; set; }
        public string TreeSQL { get; set; }
        public string FolderSQL { get; set; }

        public string ConfCategory { get; set; }
        public int ConfLevel { get; set; }
        public string ConfType { get; set; }
        public string ConfShowTreeObj { get; set; }
        public string ConfShowObjInTree { get; set; }
        public string ConfExtraListObj { get; set; }
        public string ConfTable { get; set; }
        public string ConfListName { get; set; }
        public string ConfFolders { get; set; }
        public string ConfFromTable { get; set; }
        public string ConfListSQL { get; set; }
        public string ConfTreeSQL { get; set; }
        /// <summary>Objektet noden viser (f.eks. BIM-modellen under en BIM-rotnode).</summary>
        public object NodesObject { get; set; }

        /// <summary>
        /// Kode- og navnerader (KODER-noder og rader fra kodetabeller) er koderader.
        /// </summary>
        public bool IsCodeRow
        {
            get { return NodeType == "KODER" || ObjectCategory == "KODER" || ObjectCatType == "KODE"; }
        }

        /// <summary>
        /// Fullt navn: de overordnede navnene fra toppen, så nodens eget, skilt med " - ".
        /// </summary>
        public string NodeFullName
        {
            get
            {
                string s_name = "";
                if (ParentNames != null)
                {
                    for (int i = 1; i <= ParentNames.Count; i++)
                    {
                        if (ParentNames[i] != null && ParentNames[i].ToString().Length > 0)
                            s_name += ParentNames[i].ToString() + " - ";
                    }
                }
                return s_name + (string.IsNullOrEmpty(DspName) ? NodeName : DspName);
            }
        }

        /// <summary>
        /// Noden vises i utforskerens detaljvisningspanel (GARDETODetailViewPanel) i stedet for
        /// liste og detaljbilde; settes av den som bygger noden. Objektnoder har det ikke: de
        /// viser objektets detaljbilde.
        /// </summary>
        public bool ShowDetailForm { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(DspName) ? NodeName : DspName;
        }
    }
}
