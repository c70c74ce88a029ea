namespace WorkOrderModule.Model
{
    /// <summary>
    /// A code value from one of the code tables (cause, condition, requirement, priority,
    /// department) with its description.
    /// </summary>
    public class Code
    {
        public string CodeValue { get; set; }
        public string Description { get; set; }
    }
}
