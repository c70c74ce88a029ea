/*
 * Describes an internal person by code and name, with an active status and three permission flags
 * read from J/other columns.
 */
namespace ElvoVel.BaseReport.Model
{
    public class Person
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public bool CanBeResponsiblePerson { get; set; }
        public bool CanBeResponsibleForExecution { get; set; }
        public bool CanExecute { get; set; }
    }
}
