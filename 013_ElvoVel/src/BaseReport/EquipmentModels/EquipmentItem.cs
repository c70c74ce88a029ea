/*
 * Represents one equipment record for a report, pairing per-level codes and names with level
 * prompts loaded through a database handler. Assigning ReportDatabaseHandler builds a fresh
 * EquipmentPrompts, which the LevelNPrompt getters then read. The dotted equipment code is built
 * by reflection over Level1Code to Level10Code on first read and cached. EquipmentName puts that
 * code first, and CompareTo sorts on EquipmentName. GetEquipmentItem maps a DataRow into an item
 * and gives it the handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using ElvoVel.BaseReport.Database;

namespace ElvoVel.BaseReport.EquipmentModels
{
    public class EquipmentItem : System.IComparable
    {
        private ReportDatabaseHandler _ReportDatabaseHandler;

        private string _EquipmentName;

        /// <summary>
        /// Cache for the dotted code. While it is null the code is rebuilt from the level codes on
        /// the next read, so setting EquipmentCode to null forces a rebuild.
        /// </summary>
        private string _EquipmentCode;

        private string _Level10Name, _Level9Name, _Level8Name, _Level7Name, _Level6Name, _Level5Name, _Level4Name, _Level3Name, _Level2Name, _Level1Name;

        public EquipmentItem()
        {

        }

        /// <summary>
        /// Null after the parameterless constructor, so reading any LevelNPrompt throws a
        /// NullReferenceException until this property or ReportDatabaseHandler is assigned.
        /// </summary>
        public EquipmentPrompts EquipmentPrompts { get; set; }

        public ReportDatabaseHandler ReportDatabaseHandler
        {
            get
            {
                return _ReportDatabaseHandler;
            }
            set
            {
                _ReportDatabaseHandler = value;
                // Each assignment replaces the prompts object. Prompts loaded for an earlier
                // handler are dropped, and the new ones load lazily from the new handler.
                EquipmentPrompts = new EquipmentPrompts(value);
            }
        }
     
        /// <summary>
        /// Orders items by the full EquipmentName, which starts with the code, so items sort by
        /// code first. A null or non-EquipmentItem argument is compared as an empty string.
        /// </summary>
        public int CompareTo(Object obj)
        {
            string objEquipmentName = "";

            if (obj != null)
            {
                EquipmentItem e = obj as EquipmentItem;
                objEquipmentName = e != null ? (e.EquipmentName != null ? e.EquipmentName : "") : "";
            }

            string EquipmentNameToSort =  EquipmentName != null ? EquipmentName : "";
            // String.CompareTo is culture-sensitive, so the order depends on the current culture.
            return EquipmentNameToSort.CompareTo(objEquipmentName);
        }

        public string EquipmentCode
        {
            get
            {
                // Built only while the cache is null. Later changes to the LevelNCode properties
                // are not reflected until EquipmentCode is set to null.
                if (_EquipmentCode == null)
                {
                    string eCode = "";

                    IList<PropertyInfo> properties = typeof(EquipmentItem).GetProperties().ToList();
                    // Walks levels 1 to 10 in order, so the code reads from the top level down.
                    // Properties are found by name, so a level whose property does not follow the
                    // LevelNCode pattern is left out.
                    for (int i = 1; i < 11; i++)
                    {
                        if (properties.Any(p => p.Name == "Level" + i.ToString() + "Code"))
                        {
                            PropertyInfo property = properties.Where(p => p.Name == "Level" + i.ToString() + "Code").ToList().First();
                            object value = property.GetValue(this, null);
                            // Null, empty and "." values are skipped. For example, Level1Code "A",
                            // Level2Code "" and Level3Code "7" build ".A.7".
                            if (value != null && value.ToString().Length > 0 && value.ToString() != "." )
                            {
                                eCode += "." + value.ToString();
                            }
                        }                       
                    }
                    // Strips the leading dot, turning ".A.7" into "A.7". With no usable level
                    // codes the result is an empty string.
                    if (eCode.Length > 1) _EquipmentCode = eCode.Substring(1);
                    else _EquipmentCode = "";
                }
                return _EquipmentCode;
            }
            set
            {
                _EquipmentCode = value;
            }
        }

        public string EquipmentName
        {
            get 
            {
                // Null parts concatenate as empty strings, so an item with no code has a name that
                // starts with " - ".
                return EquipmentCode + " - " + _EquipmentName;
            }
            set 
            {
                _EquipmentName = value; 
            }
        }

        /// <summary>
        /// Levels 1 to 8 append a colon to the loaded prompt; a null prompt yields just ":".
        /// </summary>
        public string Level1Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(1) + ":";
            }
        }

        public string Level2Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(2) + ":";
            }
        }

        public string Level3Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(3) + ":";
            }
        }

        public string Level4Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(4) + ":";
            }
        }

        public string Level5Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(5) + ":";
            }
        }

        public string Level6Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(6) + ":";
            }
        }

        public string Level7Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(7) + ":";
            }
        }

        public string Level8Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(8) + ":";
            }
        }

        /// <summary>
        /// No colon is added here. EquipmentPrompts only loads levels 1 to 8, so this returns an
        /// empty string.
        /// </summary>
        public string Level9Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(9);
            }
        }

        public string Level10Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(10);
            }
        }

        /// <summary>
        /// EquipmentCode reads these properties by name through reflection, so their names must
        /// keep the LevelNCode pattern.
        /// </summary>
        public string Level1Code { get; set; }
        public string Level2Code { get; set; }
        public string Level3Code { get; set; }
        public string Level4Code { get; set; }
        public string Level5Code { get; set; }
        public string Level6Code { get; set; }
        public string Level7Code { get; set; }
        public string Level8Code { get; set; }
        public string Level9Code { get; set; }
        public string Level10Code { get; set; }

        /// <summary>
        /// Each LevelNName getter returns the level code, " - " and the stored name. For example,
        /// code "B" with a null name gives "B - ".
        /// </summary>
        public string Level1Name {
            get
            {
                return Level1Code + " - " + _Level1Name;
            }
            set 
            {
                _Level1Name = value;
            }
        }
        public string Level2Name
        {
            get
            {
                return Level2Code + " - " + _Level2Name;
            }
            set
            {
                _Level2Name = value;
            }
        }
        public string Level3Name
        {
            get
            {
                return Level3Code + " - " + _Level3Name;
            }
            set
            {
                _Level3Name = value;
            }
        }
        public string Level4Name
        {
            get
            {
                return Level4Code + " - " + _Level4Name;
            }
            set
            {
                _Level4Name = value;
            }
        }
        public string Level5Name
        {
            get
            {
                return Level5Code + " - " + _Level5Name;
            }
            set
            {
                _Level5Name = value;
            }
        }
        public string Level6Name
        {
            get
            {
                return Level6Code + " - " + _Level6Name;
            }
            set
            {
                _Level6Name = value;
            }
        }
        public string Level7Name
        {
            get
            {
                return Level7Code + " - " + _Level7Name;
            }
            set
            {
                _Level7Name = value;
            }
        }
        public string Level8Name
        {
            get
            {
                return Level8Code + " - " + _Level8Name;
            }
            set
            {
                _Level8Name = value;
            }
        }
        public string Level9Name
        {
            get
            {
                return Level9Code + " - " + _Level9Name;
            }
            set
            {
                _Level9Name = value;
            }
        }
        public string Level10Name
        {
            get
            {
                return Level10Code + " - " + _Level10Name;
            }
            set
            {
                _Level10Name = value;
            }
        }

        public string EquipmentComponentManufacturer { get; set; }
        public string EquipmentComponentType { get; set; }
        public string EquipmentComponentSerialNumber { get; set; }

        public int EquipmentLevel { get; set; }

        public string EquipmentCategory { get; set; }

        /// <summary>
        /// Maps the row using the work-order equipment mapping and gives every mapped item the
        /// handler so its prompts can load. Returns the first item, or null when nothing was
        /// mapped. The instance it is called on is neither used nor changed.
        /// </summary>
        public EquipmentItem GetEquipmentItem(DataRow row, ReportDatabaseHandler reportDatabaseHandler)
        {
            var equipmentItem = row.ToList<EquipmentItem>(ElvoVel.WorkOrderReport.Database.DatabaseMappings.EquipmentItemMapping()) as List<EquipmentItem>;
            equipmentItem.ForEach(x => x.ReportDatabaseHandler = reportDatabaseHandler);

            if (equipmentItem.Count > 0)
                return equipmentItem.First();
            else
                return null;
        }
    }
}
