namespace WorkOrderModule.Model
{
    /// <summary>
    /// A user of the program (t11bruker): the user id and the name shown for it.
    /// </summary>
    public class Person
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
