/*
 * Data only: one matrix value with its task code standard, index, value and display text.
 */
namespace NS3459Export.Model
{
    public class MatriseValue
    {
        public string TaskCodeStandard { get; set; }
        public int Index { get; set; }
        public string Value { get; set; }
        public string ValueText { get; set; }
    }
}
