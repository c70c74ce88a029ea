/*
 * Supplies display prompts and visibility flags for equipment hierarchy levels, with one class
 * acting both as the loader and as the per-level entry. An instance built with a
 * ReportDatabaseHandler fills LevelPrompts on first access by asking the handler for levels 1
 * through 8. GetPromptForLevel and GetLevelVisibility then look up entries by level number.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoVel.BaseReport.Database;


namespace ElvoVel.BaseReport.EquipmentModels
{
    public class EquipmentPrompts
    {
        ReportDatabaseHandler ReportDatabaseHandler;
        /// <summary>
        /// Public, so a caller can preset the list. A non-null value skips every database lookup.
        /// </summary>
        public List<EquipmentPrompts> _LevelPrompts;

        public EquipmentPrompts()
        {

        }

        /// <summary>
        /// The lookups need this constructor; without a handler, the first access to LevelPrompts
        /// throws.
        /// </summary>
        public EquipmentPrompts(ReportDatabaseHandler reportDatabaseHandler)
        {
            ReportDatabaseHandler = reportDatabaseHandler;
        }

        public int Level { get; set; }

        public string Prompt { get; set; }

        public bool Shown { get; set; }

        public List<EquipmentPrompts> LevelPrompts
        {
            get
            {
                // Filled once per instance. Every entry is marked shown, and the entries
                // themselves hold no handler.
                if (_LevelPrompts == null)
                {
                    _LevelPrompts = new List<EquipmentPrompts>();

                    _LevelPrompts.Add(new EquipmentPrompts { Level = 1, Prompt = ReportDatabaseHandler.GetEquipmentPrompt("1"), Shown = true });
                    _LevelPrompts.Add(new EquipmentPrompts { Level = 2, Prompt = ReportDatabaseHandler.GetEquipmentPrompt("2"), Shown = true });
                    _LevelPrompts.Add(new EquipmentPrompts { Level = 3, Prompt = ReportDatabaseHandler.GetEquipmentPrompt("3"), Shown = true });
                    _LevelPrompts.Add(new EquipmentPrompts { Level = 4, Prompt = ReportDatabaseHandler.GetEquipmentPrompt("4"), Shown = true });
                    _LevelPrompts.Add(new EquipmentPrompts { Level = 5, Prompt = ReportDatabaseHandler.GetEquipmentPrompt("5"), Shown = true });
                    _LevelPrompts.Add(new EquipmentPrompts { Level = 6, Prompt = ReportDatabaseHandler.GetEquipmentPrompt("6"), Shown = true });
                    _LevelPrompts.Add(new EquipmentPrompts { Level = 7, Prompt = ReportDatabaseHandler.GetEquipmentPrompt("7"), Shown = true });
                    _LevelPrompts.Add(new EquipmentPrompts { Level = 8, Prompt = ReportDatabaseHandler.GetEquipmentPrompt("8"), Shown = true });
                }

                return _LevelPrompts;
            }
        }

        public string GetPromptForLevel(int level)
        {
            // Returns the prompt of the first entry for that level, or an empty string for levels
            // outside 1 to 8, such as 9.
            if (LevelPrompts.Any(l => l.Level == level))
                return LevelPrompts.Where(l => l.Level == level).ToList().First().Prompt;
            else
                return "";
        }

        public bool GetLevelVisibility(int level)
        {
            // Levels with no entry are reported as hidden.
            if (LevelPrompts.Any(l => l.Level == level))
                return LevelPrompts.Where(l => l.Level == level).ToList().First().Shown;
            else
                return false;
        }
    }
}
