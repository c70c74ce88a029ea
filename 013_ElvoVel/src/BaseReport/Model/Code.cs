/*
 * Holds a code value with its localized description and status.
 */
namespace ElvoVel.BaseReport.Model
{
    public class Code
    {
        public string CodeValue { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
    }
}
