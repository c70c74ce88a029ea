/*
 * Models one equipment node in a hierarchy of up to ten levels, each with a code and a name, plus
 * component details and category. The full dotted equipment code is built on first read from
 * whichever level codes are filled. It is then cached, and display names prefix that code. Level
 * prompts come from the shared table in EquipmentPrompts. Items sort by their displayed name, and
 * GetEquipmentItem turns one data row into an item through the database mapping.
 */
using ElvoVel.Database.CodeHandlers;
using ElvoVel.Database.Extensions;
using ElvoVel.Database.Mappings;
using ElvoVel.Model.CommonClasses;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace ElvoVel.Model.EquipmentModels
{
    public class EquipmentItem : IComparable
    {
        /// <summary>
        /// Compares by EquipmentName, which starts with the full equipment code, so items sort by
        /// code first and then by name. The comparison uses string.CompareTo and so follows the
        /// current culture. A null argument, or one that is not an EquipmentItem, is treated as an
        /// empty name, so this item sorts after it unless its own name is empty.
        /// </summary>
        public int CompareTo(object obj)
        {
            string otherName = "";

            if (obj != null)
            {
                EquipmentItem other = obj as EquipmentItem;
                otherName = other != null && other.EquipmentName != null ? other.EquipmentName : "";
            }

            string currentName = this.EquipmentName != null ? this.EquipmentName : "";
            return currentName.CompareTo(otherName);
        }
        /// <summary>
        /// Reflected once per type and shared by every instance, so the code builder can look up
        /// Level1Code to Level10Code by name without a switch.
        /// </summary>
        private static IList<PropertyInfo> _Properties = typeof(EquipmentItem).GetProperties().ToList();
        
        private string _EquipmentCode;
        /// <summary>
        /// Settable directly, and assigning null makes the next read rebuild the code from the
        /// level codes.
        /// </summary>
        public string EquipmentCode
        {
            get
            {
                // Once built, even as "", the value is cached, so later changes to the LevelNCode
                // properties are not reflected until this is reset to null.
                if (_EquipmentCode == null)
                {
                    string ec = "";
                    // Runs i from 1 through 10, matching the ten LevelNCode properties in order
                    // from top level to bottom.
                    for (int i = 1; i < 11; i++)
                    {
                        if (_Properties.Any(p => p.Name == "Level" + i.ToString() + "Code"))
                        {
                            PropertyInfo info = _Properties.Where(p => p.Name == "Level" + i.ToString() + "Code").ToList().First();
                            object obj = info.GetValue(this, null);
                            // Null, empty and "." level codes are skipped, so gaps between levels
                            // leave no double dots. For example Level1Code "10", Level2Code null
                            // and Level3Code "20" build ".10.20".
                            if (obj != null && obj.ToString().Length > 0 && obj.ToString() != ".")
                            {
                                ec = ec + "." + obj.ToString();
                            }
                        }
                    }
                    // The builder is either empty or a leading "." followed by at least one
                    // character, so length above 1 means some level was used. Dropping the first
                    // character turns ".10.20" into "10.20".
                    if (ec.Length > 1)
                        _EquipmentCode = ec.Substring(1);
                    else
                        _EquipmentCode = "";
                }
                return _EquipmentCode;
            }
            set
            {
                _EquipmentCode = value;
            }
        }

        private string _EquipmentName;
        public string EquipmentName
        {
            get
            {
                // Always returns a non-null string of the form "code - name", even when both parts
                // are unset, which gives " - ".
                return this.EquipmentCode + " - " + _EquipmentName;
            }
            set
            {
                _EquipmentName = value;
            }
        }

        /// <summary>
        /// Each LevelNPrompt reads the shared prompt table, so levels with no entry there (9 and
        /// 10) give "".
        /// </summary>
        public string Level1Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(1);
            }
        }
        public string Level2Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(2);
            }
        }
        public string Level3Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(3);
            }
        }
        public string Level4Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(4);
            }
        }
        public string Level5Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(5);
            }
        }
        public string Level6Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(6);
            }
        }
        public string Level7Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(7);
            }
        }
        public string Level8Prompt
        {
            get
            {
                return EquipmentPrompts.GetPromptForLevel(8);
            }
        }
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
        /// Like the other LevelNName properties, the getter returns "LevelNCode - name", while the
        /// setter stores only the bare name.
        /// </summary>
        private string _Level10Name;
        public string Level10Name
        {
            get
            {
                return this.Level10Code + " - " + _Level10Name;
            }
            set
            {
                _Level10Name = value;
            }
        }
        
        private string _Level9Name;
        public string Level9Name
        {
            get
            {
                return this.Level9Code + " - " + _Level9Name;
            }
            set
            {
                _Level9Name = value;
            }
        }

        private string _Level8Name;
        public string Level8Name
        {
            get
            {
                return this.Level8Code + " - " + _Level8Name;
            }
            set
            {
                _Level8Name = value;
            }
        }
        
        private string _Level7Name;
        public string Level7Name
        {
            get
            {
                return this.Level7Code + " - " + _Level7Name;
            }
            set
            {
                _Level7Name = value;
            }
        }
        
        private string _Level6Name;
        public string Level6Name
        {
            get
            {
                return this.Level6Code + " - " + _Level6Name;
            }
            set
            {
                _Level6Name = value;
            }
        }
        
        private string _Level5Name;
        public string Level5Name
        {
            get
            {
                return this.Level5Code + " - " + _Level5Name;               
            }
            set
            {
                _Level5Name = value;
            }
        }
        
        private string _Level4Name;
        public string Level4Name
        {
            get
            {
                return this.Level4Code + " - " + _Level4Name;
            }
            set
            {
                _Level4Name = value;
            }
        }

        private string _Level3Name;
        public string Level3Name
        {
            get
            {
                return this.Level3Code + " - " + _Level3Name;
            }
            set
            {
                _Level3Name = value;
            }
        }
        
        private string _Level2Name;
        public string Level2Name
        {
            get
            {
                return this.Level2Code + " - " + _Level2Name;
            }
            set
            {
                _Level2Name = value;
            }
        }
        
        private string _Level1Name;
        public string Level1Name
        {
            get
            {
                return this.Level1Code + " - " + _Level1Name;
            }
            set
            {
                _Level1Name = value;
            }
        }

        public string EquipmentComponentManufacturer { get; set; }
        public string EquipmentComponentType { get; set; }
        public string EquipmentComponentSerialNumber { get; set; }
        /// <summary>
        /// Unlike the other level values, this is a stored number and is not derived from which
        /// level codes are filled.
        /// </summary>
        public int EquipmentLevel { get; set; }
        public string EquipmentCategory { get; set; }
        

        /// <summary>
        /// Returns the first item the mapping produces from the row, or null when the mapping
        /// yields none.
        /// </summary>
        public static EquipmentItem GetEquipmentItem(DataRow row)
        {
            List<EquipmentItem> items = row.ToList<EquipmentItem>(DatabaseMappings.EquipmentItemMapping());
            if (items.Count > 0) return items.First();
            else return null;
        }
    }
}
