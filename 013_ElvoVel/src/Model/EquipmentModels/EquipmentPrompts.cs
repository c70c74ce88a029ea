/*
 * Holds the display prompt and visibility flag for each equipment hierarchy level in one static,
 * lazily built table shared by the whole program. Lookups by level number read that table and fall
 * back to "" or false for any level without an entry.
 */
using ElvoVel.Database.CodeHandlers;
using ElvoVel.Database.Extensions;
using ElvoVel.Model.CommonClasses;
using System.Collections.Generic;
using System.Linq;

namespace ElvoVel.Model.EquipmentModels
{
    public class EquipmentPrompts
    {
        /// <summary>
        /// Public, so assigning it replaces the whole table, and setting it to null makes the next
        /// read rebuild the defaults.
        /// </summary>
        public static List<EquipmentPrompts> _LevelPrompts;
        public int Level { get; set; }
        public string Prompt { get; set; }
        public bool Shown { get; set; }

        public static List<EquipmentPrompts> LevelPrompts
        {
            get
            {
                // Built on first access with entries for levels 1 through 8 only. Levels 1 and 2
                // are marked hidden and the rest shown.
                if (_LevelPrompts == null)
                {
                    _LevelPrompts = new List<Model.EquipmentModels.EquipmentPrompts>();
                    _LevelPrompts.Add(new Model.EquipmentModels.EquipmentPrompts() { Level = 1, Prompt = "Region", Shown = false });
                    _LevelPrompts.Add(new Model.EquipmentModels.EquipmentPrompts() { Level = 2, Prompt = "Områdegruppe", Shown = false });
                    _LevelPrompts.Add(new Model.EquipmentModels.EquipmentPrompts() { Level = 3, Prompt = "Område", Shown = true });
                    _LevelPrompts.Add(new Model.EquipmentModels.EquipmentPrompts() { Level = 4, Prompt = "Gruppe", Shown = true });
                    _LevelPrompts.Add(new Model.EquipmentModels.EquipmentPrompts() { Level = 5, Prompt = "Enhet", Shown = true });
                    _LevelPrompts.Add(new Model.EquipmentModels.EquipmentPrompts() { Level = 6, Prompt = "Komponent", Shown = true });
                    _LevelPrompts.Add(new Model.EquipmentModels.EquipmentPrompts() { Level = 7, Prompt = "Delkomponent", Shown = true });
                    _LevelPrompts.Add(new Model.EquipmentModels.EquipmentPrompts() { Level = 8, Prompt = "Del", Shown = true });
                }
                return _LevelPrompts;
            }
        }

        /// <summary>
        /// If several entries share a level, the first one in list order wins.
        /// </summary>
        public static string GetPromptForLevel(int level)
        {
            if (LevelPrompts.Any(l => l.Level == level))
                return LevelPrompts.Where(l => l.Level == level).ToList().First().Prompt;
            else
                return "";
        }

        /// <summary>
        /// Levels with no entry, such as 9 or 10, count as not visible.
        /// </summary>
        public static bool GetLevelVisibility(int level)
        {
            if (LevelPrompts.Any(l => l.Level == level))
                return LevelPrompts.Where(l => l.Level == level).ToList().First().Shown;
            else
                return false;
        }
    }
}
