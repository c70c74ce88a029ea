/*
 * Pairs an equipment hierarchy level with its label in the user's language.
 */
namespace ElvoVel.BaseReport.EquipmentModels
{
    public class Prompt
    {
        public string Level { get; set; }
        public string Name { get; set; }
    }
}
