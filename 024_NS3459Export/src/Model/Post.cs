/*
 * Wraps one task and lazily turns it into a single price-request post for the NS 3459 library
 * model. Reading NSPost runs MakeNSPost. That pulls in Koder, which MakeCode fills together with
 * the matrix code, and also PrisInfoForPost, Egenskaper and the task's post-number parts. Each
 * derived value is built on first read from the task's rows and the export database handler, then
 * cached in its backing field. Later changes to the task's rows therefore do not reach values
 * already built. The exception is PostNrDeler, which is read from the task every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NS3459Export.Database;
using NordeNia;
using static Welralio.ByggOffice.NS3459.v2012Lib.Enumerations;

namespace NS3459Export.Model
{
    /// <summary>
    /// Post
    /// </summary>
    public class Post
    {
        #region dataholders

        /// <summary>
        /// Concatenated matrix values. Null means MakeCode has not run yet. MakeCode sets it to an
        /// empty string before adding values, so an empty result is kept and not rebuilt.
        /// </summary>
        string _MatriseValgKode;

        /// <summary>
        /// Set only by the constructor. When true, MakeCode leaves out keyword rows and
        /// other-requirement texts, but it still builds the matrix rows and the yes/no requirement
        /// flag.
        /// </summary>
        bool useonlyAmounts;
     
        #endregion dataholders


        #region properties
        /// <summary>
        /// Post guid for post
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Kode guid
        /// </summary>
        public string KodeID { get; set; }

        /// <summary>
        /// Postnr 
        /// </summary>
        public string PostNr { get; set; }

        /// <summary>
        /// Matrisevalgkode ( unik ). Creres først om denne etterspørres. Bruker så mye ressurser
        /// </summary>
        public string MatriseValgKode
        {
            // MakeCode fills both this field and _koder, so reading either property first builds
            // both.
            get
            {
                // Only null triggers a build. An empty string is a finished result, for example
                // when no matrix row has a value.
                if( _MatriseValgKode == null ) 
                { 
                    MakeCode();
                }
                return _MatriseValgKode; 
            }
        }

        /// <summary>
        /// Liste med postnrdeler. funksjon som returnerer denne dynamisk
        /// -> Er alltid lik paktask property
        /// </summary>
        public List<PostNrDel> PostNrDeler
        {
            get
            {
                // Not cached: each read returns the task's current list. It therefore follows
                // later changes to that list, unlike the lazily built properties in this class.
                return Task.PostNrDeler;
            }
        }

        PrisInfo _PrisInfoForPost;

        /// <summary>
        /// Prisinfo -> regner ut automatisk og returerer
        /// </summary>
        public PrisInfo PrisInfoForPost
        {
            get
            {
                if (_PrisInfoForPost == null)
                {
                    // Built once from the task's price-info row; later changes to that row are not
                    // picked up.
                    _PrisInfoForPost = MakePrisInfo();
                }
                return _PrisInfoForPost;
            }
        }

        List<Egenskap> _Egenskaper;

        /// <summary>
        /// Liste med egenskaper. Lages om denne spørres etter
        /// </summary>
        public List<Egenskap> Egenskaper
        {
            get
            {
                if (_Egenskaper == null)
                {
                    // Built once and holds two name/value pairs: a fixed code version and the post
                    // number prefixed with "#".
                    _Egenskaper = CreateEgenskaper();
                }
                return _Egenskaper;
            }
        }

        /// <summary>
        /// Tilhørende Task
        /// (TaskCodeStandard i lista)
        /// </summary>
        public ParkTask Task { get; set; }

        /// <summary>
        /// Liste med koder (bør bare være en)
        /// </summary>
        List<Kode> _koder;

        /// <summary>
        /// Liste med koder. Lages om denne spørres etter
        /// </summary>
        public List<Kode> Koder
        {
            get
            {
                if (_koder == null)
                {
                    // MakeCode always puts exactly one Kode into the list.
                    MakeCode();
                }
                return _koder;
            }
        }

        /// <summary>
        /// posttekst
        /// </summary>
        public Tekst PostTekst { get; set; }

        /// <summary>
        /// "Liten posttekst" -> kommentar til posten
        /// </summary>
        public string Kommentar { get; set; }

        #endregion properties


        #region methods
        /// <summary>
        /// lager kode og matrisevalgkode
        /// </summary>
        void MakeCode()
        {
            //generate code

            _koder = new List<Kode>();
            // The single code object that collects the matrix, keyword and other-requirement
            // choices for this post.
            Kode code = new Kode();

            //matrisevalg
            var listmatrisevalg = new List<MatriseValg>();
            // Gives the concatenation an empty base and makes the field non-null. From here on,
            // the MatriseValgKode getter no longer calls MakeCode.
            _MatriseValgKode = "";//avoid loop
            // Adds one MatriseValg per matrix row, in row order, whether or not the row has a
            // value. For example, row values "2", "" and "5" give code "25" and three entries, the
            // middle one with text "Ikke angitt".
            foreach (var det in Task.MatriseRader)
            {
                MatriseValg matrisevalg = new MatriseValg();
                matrisevalg.Stikkord = det.Description;

                if (!string.IsNullOrEmpty(det.Value))//has value
                {
                    // Values are joined with no separator, so "1" followed by "23" and "12"
                    // followed by "3" both give "123".
                    _MatriseValgKode += det.Value;
                    //find value
                    //find tekst
                    List<MatriseValue> values = ExportDatabaseHandler.CurrentExportDataBaseHandler.MatriseValues.Where(x => x.TaskCodeStandard == Task.TaskCodeStandard && x.Index == det.Index && x.Value == det.Value).ToList();
                    // The lookup matches on the task's code standard, the row index and the value.
                    // The first match supplies the display text. If nothing matches, the raw value
                    // is used as the text instead.
                    if (values.Count > 0)
                    {
                        matrisevalg.Tekst = values[0].ValueText;
                    }
                    else
                    {
                        matrisevalg.Tekst = det.Value;
                    }
                }
                else
                {
                    // Same placeholder that MakeNSPost writes when a matrix text turns out empty.
                    matrisevalg.Tekst = "Ikke angitt";
                }
                listmatrisevalg.Add(matrisevalg);
            }

            // Matrix rows are kept even in amounts-only mode.
            code.MatriseValgListe = listmatrisevalg;


            //add stikkord
            var liststikkords = new List<StikkordValg>();

            // In amounts-only mode the keyword list stays empty, so the exported code has no
            // keyword choices.
            if (!useonlyAmounts)
            {
                foreach (var det in Task.StikkordRader)
                {
                    StikkordValg stikkord = new StikkordValg();
                    stikkord.Stikkord = det.Description;
                    // The value may be empty here. MakeNSPost later replaces empty keyword texts
                    // with a placeholder.
                    stikkord.Tekst = det.Value;
                    liststikkords.Add(stikkord);
                }
            }

            code.StikkordValgListe = liststikkords;

            //Andre krav
            AndreKrav andreKrav = new AndreKrav();
            andreKrav.AndreKravTekster = new List<AndreKravValg>();

            // Without this row no flag is set and no texts are added, so whatever AndreKrav holds
            // by default decides the yes/no branch in MakeNSPost.
            if (Task.AndreKravdRad != null)
            {
                // Only the exact, case-sensitive value "Ja" counts as yes; "ja" or "JA" give no.
                andreKrav.AndreKravFinnes = Task.AndreKravdRad.Value == "Ja";

                if (!useonlyAmounts)
                {
                    foreach (var det in Task.AndreKravTekster)
                    {
                        // Rows with an empty value are skipped, so they never become requirement
                        // texts.
                        if (!string.IsNullOrEmpty(det.Value))
                        {
                            AndreKravValg andreKrav1 = new AndreKravValg();
                            andreKrav1.Stikkord = det.Description;
                            // The group is the first character of the description. An empty
                            // description makes Substring throw. MakeNSPost only places groups "a"
                            // to "e" and "x", so any other first character, uppercase included, is
                            // dropped at export.
                            andreKrav1.Gruppe = det.Description.Substring(0, 1);
                            andreKrav1.Tekst = det.Value;
                            andreKrav.AndreKravTekster.Add(andreKrav1);
                        }
                    }
                }
            }
            code.AndreKravValg = andreKrav;

            // The same codeId given to the constructor; MakeNSPost also writes KodeID onto the
            // library code.
            code.ID = KodeID;
            // Stamped with the time MakeCode runs. MakeNSPost does not copy it and sets its own
            // fixed revision on the library code.
            code.Revisjon = DateTime.Now;

            //add code - only one pr post
            _koder.Add(code);
        }

        /// <summary>
        /// Lager egenskaper. Ikke bruk i utgangspunktet
        /// </summary>
        private List<Egenskap> CreateEgenskaper()
        {
            // Returns the two properties in a fixed order: version first, then the post-number
            // identifier.
            List<Egenskap> retval = new List<Egenskap>();

            Egenskap eg = new Egenskap();
            eg.Navn = "Focus.Kodeversjon";
            eg.Verdi = "201401";
            retval.Add(eg);
            eg = null;

            eg = new Egenskap();
            eg.Navn = "WELRALIO.2009ID";
            // Prefixes the post number, so post 12 gives "#12".
            eg.Verdi = "#" + PostNr;
            retval.Add(eg);

            return retval;
        }

        /// <summary>
        /// Det er knapp med data i prisinforader. Få kommer so den skal. Enkelte har koblet til materialer osv...
        /// </summary>
        private PrisInfo MakePrisInfo()
        {
            PrisInfo prisinfo = new PrisInfo();

            // Without a price-info row, the else branch falls back to area in m2 with quantity 0.
            if (Task.PrisInfoRad != null)
            {
                // Matches exact lowercase mapping strings only. Any other value, null included,
                // ends in the lump-sum branch with unit "RS".
                switch (Task.PrisInfoRad.FieldMapping)
                {
                    case "areal":
                        prisinfo.Enhet = "m2";
                        prisinfo.MengdeRegel = "Areal";
                        break;
                    case "antall":
                        prisinfo.Enhet = "stk";
                        prisinfo.MengdeRegel = "Antall";
                        break;
                    case "lengde":
                        prisinfo.Enhet = "m";
                        prisinfo.MengdeRegel = "Lengde";
                        break;
                    default:  //"Rundsum"
                        prisinfo.Enhet = "RS";
                        prisinfo.MengdeRegel = "Rundsum";
                        break;
                }

                //mengde
                if (string.IsNullOrEmpty(Task.PrisInfoRad.Value))
                {
                    prisinfo.Mengde = 0;
                }
                else //try to convert it
                {
                    try
                    {
                        string val = Task.PrisInfoRad.Value;
                        // Rewrites the other decimal mark to the separator read into
                        // decimalSeparator. For example, with "," as separator, "12.5" becomes
                        // "12,5" before conversion.
                        if (decimalSeparator == "," && Task.PrisInfoRad.Value.Contains("."))
                        {
                            val = val.Replace(".", ",");
                        }
                        else if (decimalSeparator == "." && Task.PrisInfoRad.Value.Contains(","))
                        {
                            val = val.Replace(",", ".");
                        }

                        // Convert.ToDecimal parses with the current thread culture. A value that
                        // is not a number throws, and the catch handles it.
                        decimal d = Convert.ToDecimal(val);
                        prisinfo.Mengde = d;
                    }
                    catch (Exception)
                    {
                        // Any parse failure gives quantity 0, which MakeNSPost exports as 1.
                        prisinfo.Mengde = 0;
                    }
                }
            }
            else//måtte slang igjennom
            {
                // Same unit and rule as the "areal" case, with quantity 0.
                prisinfo.Enhet = "m2";
                prisinfo.Mengde = 0;
                prisinfo.MengdeRegel = "Areal";
            }

            return prisinfo;
        }


        #endregion methods


        #region constructor

        /// <summary>
        /// Lager post. Data kommer fra spesifikke datarader i databasen
        /// </summary>
        /// <param name="postNr">postnr</param>
        /// <param name="task">tilhørende task</param>
        /// <param name="codeId">kode guid</param>
        public Post(int postNr, ParkTask task, string codeId)
            : this(postNr, task, codeId, false)
        { }

        /// <summary>
        /// Lager post. Mappe med task her
        /// </summary>
        /// <param name="postNr">postnr</param>
        /// <param name="task">tilhørende task</param>
        /// <param name="codeId">kode guid</param>
        /// <param name="usesummaries">bruk bare mengder (uten stikkord og andre krav-tekster)</param>
        public Post(int postNr, ParkTask task, string codeId, bool usesummaries)
        {
            // Fixed for the lifetime of the post, because MakeCode reads it only once through the
            // lazy getters.
            useonlyAmounts = usesummaries;
            Task = task;
            // A new GUID on every construction, so two posts built from the same task get
            // different IDs.
            ID = Guid.NewGuid().ToString();
            KodeID = codeId;
            Tekst text = new Tekst();
            // A null task comment becomes empty unformatted text instead of null.
            text.Uformatert = task.Comment!=null?task.Comment:"";
            PostTekst = text;
            Kommentar = "";
            // Stored as text; the Egenskaper value and the library post both reuse this string.
            PostNr = postNr.ToString();
           
        }

        #endregion constructor

        // Static so only of type decimal is allowed-parsed once 
        static string decimalSeparator = JTRes.cJTApplicationTextRes.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        #region ns3459 data

        /// <summary>
        /// The Welralio version
        /// </summary>
        Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostNSPrisforesporsel _NSPost = null;
        /// <summary>
        /// Returns the postnsdataobject with 
        /// </summary>
        public Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostNSPrisforesporsel NSPost
        {
            get
            {
                if (_NSPost == null)
                {
                    // Building the library post also forces Koder, PrisInfoForPost and Egenskaper
                    // to be built if they were not already.
                    MakeNSPost();
                }
                return _NSPost;
            }
        }

        /// <summary>
        /// Lager ns3459 posten
        /// </summary>
        void MakeNSPost()
        {
            // Built only once. Since all its inputs are cached, every later read returns this same
            // object.
            _NSPost = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostNSPrisforesporsel();

            _NSPost.ID = ID;
            _NSPost.Postnr = PostNr;

            //kode
            Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodeNS kode = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodeNS();
            Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodeNS_Choice kode_choice = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodeNS_Choice();
            Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodetekst kodetekst = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodetekst();
            kode_choice.Kodetekst = kodetekst;

            //heading
            string taskname = Task == null ? "OVERSKRIFT" : (!string.IsNullOrEmpty(Task.TaskProcName) ? Task.TaskProcName.ToUpper() : (!string.IsNullOrEmpty(Task.Name) ? Task.Name.ToUpper() : "OVERSKRIFT"));
            // The heading prefers the task's process name, then its name, both uppercased, else
            // "OVERSKRIFT". En dashes are swapped for plain hyphens.
            taskname = taskname.Replace("–", "-");
            kodetekst.Overskrift.Add(taskname);

            kode.NstKodeNS_Choice = kode_choice;

            // MakeCode gives one code, so this runs once. With more codes, each pass would add to
            // the same kodetekst and replace its requirement choice.
            foreach (var item in Koder)
            {
                foreach (var mitem in item.MatriseValgListe)
                {
                    Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstMatrisevalgPost mp = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstMatrisevalgPost();
                    mp.Stikkord = mitem.Stikkord;
                    Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstMatrisevalgPost_Type t = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstMatrisevalgPost_Type();
                    // Covers a null text, for instance a database match whose value text is null,
                    // with the same "Ikke angitt" placeholder MakeCode uses.
                    if (!string.IsNullOrEmpty(mitem.Tekst))
                    {
                        t.Tekst = mitem.Tekst;
                    }
                    else
                    {
                        t.Tekst = "Ikke angitt";
                    }
                  
                    mp.NstMatrisevalgPostData = t;
                    kodetekst.Matrisevalg.Add(mp);
                }
     
                foreach (var item2 in item.StikkordValgListe)
                {
                    Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstStikkordvalg stikkord = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstStikkordvalg();
                    stikkord.Stikkord = item2.Stikkord;
                    // An empty keyword text gets "Ikke relevant" for the "Lokalisering" keyword
                    // and "Valgfritt" for every other keyword.
                    if (!string.IsNullOrEmpty(item2.Tekst))
                    {
                        stikkord.Tekst = item2.Tekst;
                    }
                    else if (item2.Stikkord == "Lokalisering")
                    {
                        stikkord.Tekst = "Ikke relevant";
                    }
                    else
                    {
                        stikkord.Tekst = "Valgfritt";
                    }
                    kodetekst.Stikkordvalg.Add(stikkord);
                }

                // A fresh choice object per code. The loop below sets either the yes or the no
                // alternative on it.
                var kode_choice2 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKodetekst_Choice();
                kodetekst.NstKodetekst_Choice = kode_choice2;
                // Reads the flag that MakeCode set from the exact value "Ja".
                if (item.AndreKravValg.AndreKravFinnes)
                {
                    Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAndreKravJa andreKrav = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAndreKravJa();
                    andreKrav.Tekst = Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstAndreKravJa_Tekst.AndreSpacekravColon;

                    foreach (var kravTekst in item.AndreKravValg.AndreKravTekster)
                    {
                        // Each group has a single slot on the yes object, so a later text in the
                        // same group overwrites an earlier one. Unknown groups fall to default and
                        // are ignored.
                        switch (kravTekst.Gruppe)
                        {
                            case "a":
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravA gk1 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravA();
                                gk1.Gruppe = Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravA_Gruppe.ARBracket;
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst kset = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst();
                                kset.OriginalFormat = Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseTekstformat.Uformatert;
                                // Every requirement text is exported as unformatted text with a
                                // trailing CRLF appended.
                                kset.Uformatert = kravTekst.Tekst + "\r\n";
                                gk1.Tekst = kset;

                                andreKrav.KravA = gk1;
                                break;
                            case "b":
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravB gk2 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravB();
                                gk2.Gruppe = Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravB_Gruppe.BRBracket;
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst kset2 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst();
                                kset2.OriginalFormat = Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseTekstformat.Uformatert;
                                kset2.Uformatert = kravTekst.Tekst + "\r\n";
                                gk2.Tekst = kset2;

                                andreKrav.KravB = gk2;
                                break;
                            case "c":
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravC gk3 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravC();
                                gk3.Gruppe = Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravC_Gruppe.CRBracket;
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst kset3 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst();
                                kset3.OriginalFormat = Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseTekstformat.Uformatert;
                                kset3.Uformatert = kravTekst.Tekst + "\r\n";
                                gk3.Tekst = kset3;

                                andreKrav.KravC = gk3;
                                break;
                            case "d":
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravD gk4 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravD();
                                gk4.Gruppe = Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravD_Gruppe.DRBracket;
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst kset4 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst();
                                kset4.OriginalFormat = Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseTekstformat.Uformatert;
                                kset4.Uformatert = kravTekst.Tekst + "\r\n";
                                gk4.Tekst = kset4;

                                andreKrav.KravD = gk4;
                                break;
                            case "e":
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravE gk5 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravE();
                                gk5.Gruppe = Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravE_Gruppe.ERBracket;
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst kset5 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst();
                                kset5.OriginalFormat = Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseTekstformat.Uformatert;
                                kset5.Uformatert = kravTekst.Tekst + "\r\n";
                                gk5.Tekst = kset5;

                                andreKrav.KravE = gk5;
                                break;
                            case "x":
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravX gk6 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstKravX();
                                gk6.Gruppe = Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstKravX_Gruppe.XRBracket;
                                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst kset6 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstTekst();
                                kset6.OriginalFormat = Welralio.ByggOffice.NS3459.v2012Lib.ns3459.Enumerations.NseTekstformat.Uformatert;
                                kset6.Uformatert = kravTekst.Tekst + "\r\n";
                                gk6.Tekst = kset6;

                                andreKrav.KravX = gk6;
                                break;
                            default:
                                break;
                        }


                    }
                    // Set after all texts are placed, even if none matched a group.
                    kode_choice2.AndreKravJa = andreKrav;
                }
                else
                {

                    Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAndreKravNei andreKrav = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstAndreKravNei();
                    andreKrav.Tekst = Welralio.ByggOffice.NS3459.v2012Lib.Enumerations.NstAndreKravNei_Tekst.AndreSpacekravColonSpaceNei;
                    // The no alternative carries only its fixed label text and no requirement
                    // groups.
                    kode_choice2.AndreKravNei = andreKrav;
                }
            }
            // Same identifier that MakeCode put on its Kode.
            kode.ID = KodeID;
            // Fixed revision value, independent of the time recorded in MakeCode.
            kode.Revisjon = new LiquidTechnologies.Runtime.Net40.XmlDateTime(2015, 1, 1);
            _NSPost.Kode = kode;

            Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelListe pnrl = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdelListe();
            // Read live from the task. Each part keeps its code, and its type is translated to the
            // library's type by HelpFunctions.
            foreach (var item in PostNrDeler)
            {
                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdel pnrp = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPostnrdel();
                pnrp.Kode = item.Kode;
                pnrp.Type = HelpFunctions.TranslateType(item.Type);
                pnrl.Postnrdel.Add(pnrp);
            }
            _NSPost.Postnrdeler = pnrl;

            Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoPrisforesporsel pip = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstPrisinfoPrisforesporsel();
            pip.Mengderegel = PrisInfoForPost.MengdeRegel;
            pip.Enhet = PrisInfoForPost.Enhet;
            // A zero quantity, which comes from a missing, empty or unparseable value, is exported
            // as 1.
            if (PrisInfoForPost.Mengde != 0)
            {
                pip.Mengde = PrisInfoForPost.Mengde;
            }
            else
            {
                pip.Mengde = 1;
            }
            _NSPost.Prisinfo = pip;

            Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstEgenskapListe ep = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstEgenskapListe();
            // Copies each name/value pair unchanged, in the order CreateEgenskaper added them.
            foreach (var item in Egenskaper)
            {
                Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstEgenskap ep2 = new Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NstEgenskap();
                ep2.Navn = item.Navn;
                ep2.Verdi = item.Verdi;
                ep.Egenskap.Add(ep2);
            }
            _NSPost.Egenskaper = ep;
        }
        #endregion
    }
}
