/*
 * Represents one exported park task: its codes, names and detail rows, plus the post-number parts
 * built for it. The code getters return "XX" when unset. The detail row lists are filtered from
 * ExportDatabaseHandler.CurrentExportDataBaseHandler.ParkTaskDetails by ObjectID on first read and
 * cached for each instance, so the handler must be ready before then. CreatePostNrDeler fills
 * PostNrDeler and PostNrPath from plan level codes and from a Hashtable of running numbers that
 * the caller passes to every task. Because that table is shared, the order of calls decides the
 * numbers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NS3459Export.Database;

namespace NS3459Export.Model
{
    public class ParkTask
    {
        /// <summary>
        /// Backing fields for the code properties; a null or empty value here reads back as "XX".
        /// </summary>
        private string _TaskTypeCode = null;
        private string _PlantCode = null;
        private string _TownCode = null;
        private string _PlantTypeCode = null;
        private string _ElementTypeCode = null;
        private string _ElementGroupCode = null;

        public int ObjectID { get; set; }

        public string JobCode { get; set; }
        public string TaskCodeStandard { get; set; }
        public string TaskCodeComplete { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Like the other code properties, a null or empty value reads back as "XX", so callers
        /// never get null; setting "" also reads back as "XX".
        /// </summary>
        public string TownCode
        {
            get
            {
                if (string.IsNullOrEmpty(_TownCode))
                    return "XX";
                return _TownCode;
            }
            set
            {
                _TownCode = value;
            }
        }
        public string PlantTypeCode
        {
            get
            {
                if (string.IsNullOrEmpty(_PlantTypeCode))
                    return "XX";
                return _PlantTypeCode;
            }
            set
            {
                _PlantTypeCode = value;
            }
        }
        public string TaskTypeCode
        {
            get
            {
                if (string.IsNullOrEmpty(_TaskTypeCode))
                    return "XX";
                return _TaskTypeCode;
            }
            set
            {
                _TaskTypeCode = value;
            }
        }
        public string TaskTypeName { get; set; }
        public string TaskProcName { get; set; }
        public string PlantCode
        {
            get
            {
                if (string.IsNullOrEmpty(_PlantCode))
                    return "XX";
                return _PlantCode;
            }
            set
            {
                _PlantCode = value;
            }
        }
        public string ElementGroupCode
        {
            get
            {
                if (string.IsNullOrEmpty(_ElementGroupCode))
                    return "XX";
                return _ElementGroupCode;
            }
            set
            {
                _ElementGroupCode = value;
            }
        }
        public string ElementTypeCode
        {
            get
            {
                if (string.IsNullOrEmpty(_ElementTypeCode))
                    return "XX";
                return _ElementTypeCode;
            }
            set
            {
                _ElementTypeCode = value;
            }
        }
        public List<PostNrDel> PostNrDeler { get; set; }
        public string PostNrPath { get; set; }

        // Matriseradene
        private List<ParkTaskDetail> _MatriseRader;
        public List<ParkTaskDetail> MatriseRader
        {
            get
            {
                if (_MatriseRader == null)
                {
                    // Selects COMBOBOX rows of this task with Index below 100, leaving out the
                    // "andrekrav" row. The IsNullOrEmpty test only keeps null and empty mappings
                    // in, which the inequality test already does.
                    _MatriseRader = ExportDatabaseHandler.CurrentExportDataBaseHandler.ParkTaskDetails.Where(x => (x.ObjectID == ObjectID &&
                                                                                                                   x.FieldType == "COMBOBOX" &&
                                                                                                                   (string.IsNullOrEmpty(x.FieldMapping) ||
                                                                                                                    x.FieldMapping != "andrekrav") &&
                                                                                                                   x.Index < 100)).ToList();
                }
                return _MatriseRader;
            }
        }

        // Stikkordene
        private List<ParkTaskDetail> _StikkordRader;
        public List<ParkTaskDetail> StikkordRader
        {
            get
            {
                if (_StikkordRader == null)
                {
                    // The reverse of MatriseRader: rows that are not COMBOBOX, with Index below
                    // 100, leaving out "andredet" rows.
                    _StikkordRader = ExportDatabaseHandler.CurrentExportDataBaseHandler.ParkTaskDetails.Where(x => (x.ObjectID == ObjectID &&
                                                                                                                    x.FieldType != "COMBOBOX" &&
                                                                                                                    (string.IsNullOrEmpty(x.FieldMapping) ||
                                                                                                                     x.FieldMapping != "andredet") &&
                                                                                                                    x.Index < 100)).ToList();
                }
                return _StikkordRader;
            }
        }

        // Andre krav valg
        private List<ParkTaskDetail> _AndreKravRad;
        public ParkTaskDetail AndreKravdRad
        {
            get
            {
                if (_AndreKravRad == null)
                {
                    // Takes "andrekrav" rows at any index and of any field type. The list is
                    // cached, but its Count is checked on each read, and the first match or null
                    // is returned.
                    _AndreKravRad = ExportDatabaseHandler.CurrentExportDataBaseHandler.ParkTaskDetails.Where(x => (x.ObjectID == ObjectID &&
                                                                                                                   x.FieldMapping == "andrekrav")).ToList();
                }
                if (_AndreKravRad.Count > 0)
                    return _AndreKravRad[0];
                return null;
            }
        }

        // Andre krav tekster
        private List<ParkTaskDetail> _AndreKravTekster;
        public List<ParkTaskDetail> AndreKravTekster
        {
            get
            {
                if (_AndreKravTekster == null)
                {
                    // Every "andredet" row of this task, at any index and of any field type.
                    _AndreKravTekster = ExportDatabaseHandler.CurrentExportDataBaseHandler.ParkTaskDetails.Where(x => (x.ObjectID == ObjectID &&
                                                                                                                   x.FieldMapping == "andredet")).ToList();
                }
                return _AndreKravTekster;
            }
        }

        // Prisinfo
        private List<ParkTaskDetail> _PrisInfoRad;
        public ParkTaskDetail PrisInfoRad
        {
            get
            {
                if (_PrisInfoRad == null)
                {
                    // Index exactly 100 marks the price row, which the Index < 100 filters of the
                    // other lists leave out; the first match is returned, or null.
                    _PrisInfoRad = ExportDatabaseHandler.CurrentExportDataBaseHandler.ParkTaskDetails.Where(x => (x.ObjectID == ObjectID &&
                                                                                                                  x.Index == 100)).ToList();
                }
                if (_PrisInfoRad.Count > 0)
                    return _PrisInfoRad[0];
                return null;
            }
        }

        /// <summary>
        /// Maps a plan level column name to the matching code property. An unknown name gives ""
        /// rather than "XX".
        /// </summary>
        private string GetLevelCode(string levelname)
        {
            if (levelname == "prolandgroup_code")
                return PlantTypeCode;
            if (levelname == "protown_code")
                return TownCode;
            if (levelname == "proland_code")
                return PlantCode;
            if (levelname == "objgrp_code")
                return ElementGroupCode;
            if (levelname == "objgrp_type")
                return ElementTypeCode;
            if (levelname == "tasktype_code")
                return TaskTypeCode;
            return "";
        }

        /// <summary>
        /// A value type, so the copy held in the Hashtable is boxed; a changed local copy has to be
        /// stored back, as CreatePostNrDeler does.
        /// </summary>
        private struct LopenrValues
        {
            public int HovedLopeNr;
            public int UnderLopeNr;
        }

        /// <summary>
        /// PostnrPlanLevelCodes must have the int keys 1 to Count, because the loop below looks up
        /// each of them and calls ToString on the result. Lopenr is changed in place.
        /// </summary>
        public void CreatePostNrDeler(int postNr, Hashtable PostnrPlanLevelCodes, Hashtable Lopenr)
        {
            PostNrPath = "";
            PostNrDeler = new List<PostNrDel>();
            // An empty or null full code is numbered under "Udefinert", so all such tasks share
            // one main number.
            string taskCode = (!string.IsNullOrEmpty(TaskCodeComplete)) ? TaskCodeComplete : "Udefinert";
            int hovedLopeNr = 1;
            int underLopeNr = 0;
            // Fjerner ev ext av TaskCodeComplete
            if (taskCode.Contains("."))
                taskCode = taskCode.Substring(0, taskCode.IndexOf("."));
            LopenrValues lopeNrValues;

            // A code not seen before gets main number Lopenr.Count + 1, and each call raises its
            // sub number by one. For example, calls for "A", "A.2" and "B" give 1.1, 1.2 and 2.1,
            // because "A.2" is cut to "A" at its first dot.
            if (Lopenr.ContainsKey(taskCode))
            {
                lopeNrValues = (LopenrValues)Lopenr[taskCode];
            }
            else
            {
                lopeNrValues = new LopenrValues();
                lopeNrValues.HovedLopeNr = Lopenr.Count + 1;
                lopeNrValues.UnderLopeNr = 0;
                Lopenr.Add(taskCode, lopeNrValues);
            }
            hovedLopeNr = lopeNrValues.HovedLopeNr;
            underLopeNr = lopeNrValues.UnderLopeNr;
            underLopeNr++;
            lopeNrValues.UnderLopeNr = underLopeNr;
            // Stores the updated copy back; without this, every later call for this code would get
            // sub number 1 again.
            Lopenr[taskCode] = lopeNrValues;

            // The parts are always in this order: main number, sub number, then one part for each
            // plan level.
            PostNrDel hovedLopeNrPostNrDel = new PostNrDel();
            hovedLopeNrPostNrDel.Kode = hovedLopeNr.ToString();
            hovedLopeNrPostNrDel.Type = PostNrDelTypes.Hovedlopenr;
            PostNrDeler.Add(hovedLopeNrPostNrDel);

            PostNrDel underLopeNrPostNrDel = new PostNrDel();
            underLopeNrPostNrDel.Kode = underLopeNr.ToString();
            underLopeNrPostNrDel.Type = PostNrDelTypes.Underlopenr;
            PostNrDeler.Add(underLopeNrPostNrDel);

            for (int i = 1; i <= PostnrPlanLevelCodes.Count; i++)
            {
                PostNrDel postNrDel = null;
                postNrDel = new PostNrDel();
                postNrDel.Kode = GetLevelCode(PostnrPlanLevelCodes[i].ToString());
                // The part type comes from the level position i, and the code comes from the level
                // name stored under that key.
                postNrDel.Type = PostNrPlan.GetLevelType(i);
                PostNrDeler.Add(postNrDel);
                // Only the level codes go into the path, each with the prefix "##-##". For
                // example, the codes "01" and "XX" give "##-##01##-##XX"; the running numbers are
                // left out.
                PostNrPath += "##-##" + postNrDel.Kode;
            }
        }
    }
}
