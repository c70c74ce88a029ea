using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Data;
using NordeNia;
using NS3459Export.Database;


namespace NS3459Export.Model
{
    #region common
    /// <summary>
    /// Klasse med postelement. Disse blir til PostNrDel i utskrift. Koder må finnes osv..
    /// (denne er redundant - burde kunne brukes til å lage utskrift)
    /// </summary>
    public class PostNrDel
    {
        /// <summary>
        /// Kodetype (nivå)
        /// </summary>
        public PostNrDelTypes Type { get; set; }
        /// <summary>
        /// Kodenavn
        /// </summary>
        public string Kode { get; set; }

        /// <summary>
        /// Konstruktør
        /// </summary>
        public PostNrDel() { }

    }

    #endregion common
    /// <summary>
    /// Kode i postplan
    /// </summary>
    public class PostNrDelKode
    {
        /// <summary>
        /// Navn (ingen aner når/hvor/hvordan !)
        /// </summary>
        string _Navn = null;
        /// <summary>
        /// Kodenavn (ingen aner når/hvor/hvordan !)
        /// </summary>
        string _Kode = null;

        /// <summary>
        /// Kodetype (nivå)
        /// </summary>
        public PostNrDelTypes Type { get; set; }
        /// <summary>
        /// Kodenavn
        /// </summary>
        public string Kode
        {
            get
            {
                // An empty or null code reads back as "XX", so the getter never returns an empty
                // string.
                if (string.IsNullOrEmpty(_Kode))
                {
                    return "XX";
                }
                else
                {
                    return _Kode;
                }
            }
            set
            {
                _Kode = value;
            }
        }
        /// <summary>
        /// Navn (ingen aner når/hvor/hvordan !)
        /// </summary>
        public string Navn
        {
            get
            {
                // An empty or null name reads back as "Ikke angitt".
                if (string.IsNullOrEmpty(_Navn))
                {
                    return "Ikke angitt";
                }
                else
                {
                    return _Navn;
                }
            }
            set
            {
                _Navn = value;
            }
        }
        /// <summary>
        /// Komentar (ingen aner når/hvor/hvordan !)
        /// </summary>
        public string Beskrivelse { get; set; }
        /// <summary>
        /// En/alle har som er med som ikke er påkrevd i spec'en (ingen aner når/hvor/hvordan !)
        /// </summary>
        public bool AlminneligDel { get; set; }
        /// <summary>
        /// Suboppgaveliste ??? (ingen aner når/hvor/hvordan !)
        /// </summary>
        public  List<PostNrDelKode> TilhorendeKoder { get; set; }

        /// <summary>
        /// Konstruktør
        /// </summary>
        public PostNrDelKode() { }
    }

    /// <summary>
    /// Type av postelement
    /// </summary>
    public class PostNrDelType
    {
        /// <summary>
        /// Kodetype (nivå)
        /// </summary>
         public PostNrDelTypes Type { get; set; }
        /// <summary>
        /// Navn
        /// </summary>
         public string Navn { get; set; }
        /// <summary>
        /// Flagger om den inneholder tall-BARE ? (ingen aner når/hvor/hvordan !)
        /// </summary>
         public bool Numerisk { get; set; }
        /// <summary>
        /// Min.lengde (ingen aner når/hvor/hvordan !)
        /// </summary>
         public int MinLengde { get; set; }
        /// <summary>
        /// Maks.lengde
        /// </summary>
         public int Makslengde { get; set; }
         /// <summary>
         /// Ugyldig-verdier ( ".,;:!\"'#" ??? (ingen aner når/hvor/hvordan !)
         /// </summary>
         public string UlovligeTegn { get; set; }
         /// <summary>
         /// Separator for skillet framfyr kode/navn (ingen aner når/hvor/hvordan !)
         /// </summary>
         public string SkilletegnForan { get; set; }
         /// <summary>
         /// Separator for skillet bakfyr kode/navn(ingen aner når/hvor/hvordan !)
         /// </summary>
         public string SkilletegnBak { get; set; }

         /// <summary>
         /// Konstruktør
         /// </summary>
         public PostNrDelType() { }        
    }




    /// <summary>
    /// Postnr plan for postnrstruktur.
    /// 
    /// Bygger data som skal være med i spec'en, ved å lese DB (og sjekke mot datarader)
    /// </summary>
    public class PostNrPlan
    {
        /// <summary>
        /// Postnrstruktur (hierarkisk eller forsyningstype)
        /// </summary>
        public string Struktur { get; set; }
        /// <summary>
        /// Poststruktur elementer med referanse til type
        /// (de som er med i spec'en)
        /// </summary>
        public List<PostNrDelType> PostNrDelTyper  { get; set; }
        /// <summary>
        /// Data i plan = postnrlevel nivå 1 - 6 med referanser til hva dette betyr (og kopi av type)
        /// (har samme antall rader og nivå-nummereringen viser hvilket dataelement det refererer til)
        /// </summary>
        public List<PostNrDelKode> PostNrDelKoder { get; set; }


        /// <summary>
        /// Legger til en type som er med i spec'en (han er statisk nå - de er helt faste og må samlet-samtidig være med i speccen)
        /// </summary>
        private void CreatePostHierarchyLevels()
        {
            // Each level is added only if every level above it exists. For example, with keys 1, 2
            // and 4, only Type1 and Type2 are added, and level 4 is skipped.
            if (PostnrPlanLevelNames.Count > 0 && PostnrPlanLevelNames.ContainsKey(1))
            {
                PostNrDelTyper.Add(new PostNrDelType()
                {
                    Type = PostNrDelTypes.Type1,
                        Navn = PostnrPlanLevelNames[1].ToString(),
                        Numerisk = false,
                    Makslengde = 2,
                        MinLengde = 1,
                        UlovligeTegn = ".,;:!\"'#",
                        SkilletegnBak = ".",
                        SkilletegnForan = ""
                    

                });


            
                if (PostnrPlanLevelNames.ContainsKey(2))
                {
                    PostNrDelTyper.Add(new PostNrDelType()
                    {
                        Type = PostNrDelTypes.Type2,
                        Navn = PostnrPlanLevelNames[2].ToString(),
                        Numerisk = false,
                        Makslengde = 2,
                        MinLengde = 1,
                        UlovligeTegn = ".,;:!\"'#",
                        SkilletegnBak = ".",
                        SkilletegnForan = ""


                    });


                    if (PostnrPlanLevelNames.ContainsKey(3))
                    {
                        PostNrDelTyper.Add(new PostNrDelType()
                        {
                            Type = PostNrDelTypes.Type3,
                            Navn = PostnrPlanLevelNames[3].ToString(),
                            Numerisk = false,
                            Makslengde = 2,
                            MinLengde = 1,
                            UlovligeTegn = ".,;:!\"'#",
                            SkilletegnBak = ".",
                            SkilletegnForan = ""


                        });

                        if (PostnrPlanLevelNames.ContainsKey(4))
                        {
                            PostNrDelTyper.Add(new PostNrDelType()
                            {
                                Type = PostNrDelTypes.Type4,
                                Navn = PostnrPlanLevelNames[4].ToString(),
                                Numerisk = false,
                                Makslengde = 2,
                                MinLengde = 1,
                                UlovligeTegn = ".,;:!\"'#",
                                SkilletegnBak = ".",
                                SkilletegnForan = ""


                            });

                            if (PostnrPlanLevelNames.ContainsKey(5))
                            {
                                PostNrDelTyper.Add(new PostNrDelType()
                                {
                                    Type = PostNrDelTypes.Type5,
                                    Navn = PostnrPlanLevelNames[5].ToString(),
                                    Numerisk = false,
                                    Makslengde = 2,
                                    MinLengde = 1,
                                    UlovligeTegn = ".,;:!\"'#",
                                    SkilletegnBak = ".",
                                    SkilletegnForan = ""


                                });

                                if (PostnrPlanLevelNames.ContainsKey(6))
                                {
                                    PostNrDelTyper.Add(new PostNrDelType()
                                    {
                                        Type = PostNrDelTypes.Type6,
                                        Navn = PostnrPlanLevelNames[6].ToString(),
                                        Numerisk = false,
                                        Makslengde = 2,
                                        MinLengde = 1,
                                        UlovligeTegn = ".,;:!\"'#",
                                        SkilletegnBak = ".",
                                        SkilletegnForan = ""
                                    });
                                }
                            }
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Dobler apostrofer i verdier som settes inn i sql
        /// </summary>
        private static string SqlText(object value)
        {
            // Doubling single quotes keeps a value such as O'Neil from ending the SQL string
            // literal early. A null value becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Henter inn leveltypenames ved å automatisk peke ut forholdsvis få felt (og litt ekstra...)
        /// </summary>
        private string GetLevelName(DataRow dr, string levelcode)
        {
            if (levelcode == "protown_code")
                return HelpClasses.GetDBText("select name from protown where protown_code = '" + SqlText(dr["protown_code"]) + "'").ToString();
            if (levelcode == "prolandgroup_code")
                return HelpClasses.GetDBText("select group_name_no from prolandgroup where prolandgroup_code = '" + SqlText(dr["prolandgroup_code"]) + "'").ToString();
            if (levelcode == "proland_code")
                return HelpClasses.GetDBText("select description from proland where proland_code = '" + SqlText(dr["proland_code"]) + "'").ToString();
            if (levelcode == "objgrp_code")
                return HelpClasses.GetDBText("select description_no from objgrp where objgrp_code = '" + SqlText(dr["objgrp_code"]) + "'").ToString();
            if (levelcode == "objgrp_type")
                return HelpClasses.GetDBText("select description_no from objgrptype where objgrp_code = '" + SqlText(dr["objgrp_code"]) + "' and objgrp_type = '" + SqlText(dr["objgrp_type"]) + "'").ToString();
            if (levelcode == "tasktype_code")
                return HelpClasses.GetDBText("select description_no from std_tasktype where tasktype_code = '" + SqlText(dr["tasktype_code"]) + "'").ToString();
            // An unknown level column gives the placeholder name rather than a database lookup.
            return "Ikke angitt";
        }


        /// <summary>
        /// Henter distinkte nivåkoder fra taskdatatabellen
        /// </summary>
        private DataTable GetDistinctLevelsDS()
        {
            DataView dv = new DataView(ExportDatabaseHandler.CurrentExportDataBaseHandler.TaskDataTable);
            DataTable dt = null;

            // The number of level codes decides how many columns are kept. The keys must run from
            // 1 to Count, because they are read by index. A count above 6 leaves dt null.
            if (PostnrPlanLevelCodes.Count == 1)
            {
                dt = dv.ToTable(true, new[] { PostnrPlanLevelCodes[1].ToString() });
            }
            else if (PostnrPlanLevelCodes.Count == 2)
            {
                dt = dv.ToTable(true, new[] { PostnrPlanLevelCodes[1].ToString(), PostnrPlanLevelCodes[2].ToString() });
            }
            else if (PostnrPlanLevelCodes.Count == 3)
            {
                dt = dv.ToTable(true, new[] { PostnrPlanLevelCodes[1].ToString(), PostnrPlanLevelCodes[2].ToString(), PostnrPlanLevelCodes[3].ToString() });
            }
            else if (PostnrPlanLevelCodes.Count == 4)
            {
                dt = dv.ToTable(true, new[] { PostnrPlanLevelCodes[1].ToString(), PostnrPlanLevelCodes[2].ToString(), PostnrPlanLevelCodes[3].ToString(), PostnrPlanLevelCodes[4].ToString() });
            }
            else if (PostnrPlanLevelCodes.Count == 5)
            {
                dt = dv.ToTable(true, new[] { PostnrPlanLevelCodes[1].ToString(), PostnrPlanLevelCodes[2].ToString(), PostnrPlanLevelCodes[3].ToString(), PostnrPlanLevelCodes[4].ToString(),PostnrPlanLevelCodes[5].ToString() });
            }
            else if (PostnrPlanLevelCodes.Count == 6)
            {
                dt = dv.ToTable(true, new[] { PostnrPlanLevelCodes[1].ToString(), PostnrPlanLevelCodes[2].ToString(), PostnrPlanLevelCodes[3].ToString(), PostnrPlanLevelCodes[4].ToString(), PostnrPlanLevelCodes[5].ToString(), PostnrPlanLevelCodes[6].ToString() });
            }


            return dt;
        }
        

        /// <summary>
        /// Lager level 1 og kaller underliggende level 2 osv.
        /// </summary>
        private void CreateLevels()
        {
            

            if (this.PostnrPlanLevelCodes.Count > 0)
            {
                DataTable dt = GetDistinctLevelsDS();
                DataView dv = new DataView(dt);

                // The distinct level 1 values are taken from the already distinct combinations, so
                // each top-level code is visited once.
                DataTable dt2 = dv.ToTable(true, new string[] { PostnrPlanLevelCodes[1].ToString() });

                foreach (DataRow dr in dt2.Rows)
                {
                    string t = dr[PostnrPlanLevelCodes[1].ToString()].ToString();
                    // An empty level 1 value selects its rows with "is null". The local t set here
                    // is not passed on. The stored code becomes "XX" through the Kode getter.
                    if (t.Length == 0)
                    {
                        t = "XX";
                        AddPostNrDeler(this.PostNrDelKoder, 1, PostnrPlanLevelCodes[1].ToString() + " is null", PostnrPlanLevelCodes[1].ToString(), dt, dr);
                    }
                    else if (t.Length > 0)
                    {
                        // The value is quoted into the filter without doubling apostrophes, so a
                        // code containing a single quote would break the filter expression.
                        AddPostNrDeler(this.PostNrDelKoder, 1, PostnrPlanLevelCodes[1].ToString() + " = '" + dr[PostnrPlanLevelCodes[1].ToString()].ToString() + "'", PostnrPlanLevelCodes[1].ToString(), dt, dr);
                    }



                }


            }
        }

        /// <summary>
        /// Preallocates memory and works recursively
        /// </summary>
        /// <param name="parentcodes">parent list of levels to include new codes</param>
        /// <param name="level">new level - must use from</param>
        /// <param name="where">used to get distinct valuestree</param>
        /// <param name="sortlist">the sortlist used to get correct nesting -> can be messed up</param>
        /// <param name="dt">Datatable with codes and texts</param>
        /// <param name="currentrow">over and out value to determine level</param>
        private void AddPostNrDeler(List<PostNrDelKode> parentcodes, int level, string where, string sortlist, DataTable dt, DataRow currentrow)
        {
            PostNrDelKode sl = new PostNrDelKode();
            sl.AlminneligDel = false;
            // The name is looked up from the current row, and the code is taken from that row's
            // column for this level.
            sl.Navn = GetLevelName(currentrow, PostnrPlanLevelCodes[level].ToString());
            sl.Beskrivelse = "";
            sl.Kode = currentrow[PostnrPlanLevelCodes[level].ToString()].ToString();
            sl.Type = GetLevelType(level);

            // Recursion stops at the deepest configured level, so leaves never get
            // TilhorendeKoder.
            if (level < PostnrPlanLevelCodes.Count)
            {
                // Rows are sorted by the accumulated level columns, so equal child values sit next
                // to each other. The comparison with t then skips repeats. Without the sort, a
                // child code could be added more than once.
                DataRow[] drNext = dt.Select(where, sortlist + ", " + PostnrPlanLevelCodes[level + 1].ToString());
                if (drNext.Length > 0)
                {
                    List<PostNrDelKode> NextLevelCodes = new List<PostNrDelKode>();
                    string t = "";

                    for (int i = 0; i < drNext.Length; i++)
                    {
                        DataRow dr = drNext[i];
                        string p = dr[PostnrPlanLevelCodes[level + 1].ToString()].ToString();
                        // Empty child values are skipped, so, unlike level 1, a missing deeper
                        // code does not create an "XX" entry.
                        if (p.Length > 0 && p != t)
                        {
                            string where2 = where + " and " + PostnrPlanLevelCodes[level + 1].ToString() + " = '" + p + "'";
                            string sortlist2 = sortlist + ", " + PostnrPlanLevelCodes[level + 1].ToString();
                            AddPostNrDeler(NextLevelCodes, level + 1, where2, sortlist2, dt, dr);
                        }
                        t = p;
                    }

                    // The child list is only set when it has entries, so leaves keep
                    // TilhorendeKoder as null rather than an empty list.
                    if (NextLevelCodes.Count > 0)
                    {
                        sl.TilhorendeKoder = NextLevelCodes;
                    }
                }
            }
            parentcodes.Add(sl);
        }



        /// <summary>
        /// Hashtable med navn på postnrleveler
        /// </summary>
        public Hashtable PostnrPlanLevelNames { get; set; }
        /// <summary>
        /// Hashtable med koder (kolonnenavn) på postnrleveler
        /// </summary>
        public Hashtable PostnrPlanLevelCodes { get; set; }

        /// <summary>
        /// Konstrutktør
        /// </summary>
        /// <param name="postnrPlanLevelCodes">koder (kolonnenavn) pr nivå</param>
        /// <param name="postnrPlanLevelNames">navn pr nivå</param>
        public PostNrPlan(Hashtable postnrPlanLevelCodes, Hashtable postnrPlanLevelNames)
        {
            this.PostnrPlanLevelNames = postnrPlanLevelNames;
            this.PostnrPlanLevelCodes = postnrPlanLevelCodes;
            

            this.Struktur = "Hierarkisk";
            this.PostNrDelTyper = new List<PostNrDelType>();
            // The hierarchy level types must come before the two running-number types, which keeps
            // the order of the type list as level 1 to 6, then the main number and the sub number.
            this.CreatePostHierarchyLevels();

            this.PostNrDelTyper.Add(new PostNrDelType(){
                Type = PostNrDelTypes.Hovedlopenr, Navn="Hovedløpenr", Numerisk = true, Makslengde = 0, MinLengde = 0, UlovligeTegn = "", SkilletegnBak = ".", SkilletegnForan = ""
            });
            this.PostNrDelTyper.Add(new PostNrDelType()
            {
                Type = PostNrDelTypes.Underlopenr, Navn = "Underløpenr", Numerisk = true, Makslengde = 0, MinLengde = 0, UlovligeTegn = "", SkilletegnBak = ".", SkilletegnForan = ""
            });

            this.PostNrDelKoder = new List<PostNrDelKode>();
            // Building the levels reads the database and the task data table, so constructing a
            // plan queries every level name.
            this.CreateLevels();
        }

        /// <summary>
        /// Returnerer enum for nivå
        /// </summary>
        /// <param name="level">
        /// Nivå ( 1 - 6 )
        /// </param>
        public static PostNrDelTypes GetLevelType(int level)
        {
            if (level == 1) return PostNrDelTypes.Type1;
            if (level == 2) return PostNrDelTypes.Type2;
            if (level == 3) return PostNrDelTypes.Type3;
            if (level == 4) return PostNrDelTypes.Type4;
            if (level == 5) return PostNrDelTypes.Type5;
            if (level == 6) return PostNrDelTypes.Type6;
            // Any level outside 1 to 6 falls back to Type1 instead of failing.
            return PostNrDelTypes.Type1;
        }

    }

}
