/*
 * One detail row of a task, which ParkTask sorts into lists by FieldType, FieldMapping and Index.
 */
namespace NS3459Export.Model
{
    public class ParkTaskDetail
    {
        public int ObjectID { get; set; }
        public int Index { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
        public string FieldType { get; set; }
        public string FieldMapping { get; set; }
    }
}
