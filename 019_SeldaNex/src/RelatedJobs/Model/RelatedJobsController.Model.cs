/*
 * Holds a work order's description text, its format and prompt text.
 */
namespace SeldaNex.RelatedJobs.Model
{
    public class WorkOrderDescription
    {
        public string Description { get; set; }
        public string Format { get; set; }
        public string PromptText { get; set; }
    }
}
