/*
 * Holds a person's code and name, plus flags for whether the person is active and which
 * responsibility or execution roles they may take.
 */
using ElvoVel.Database.CodeHandlers;
using ElvoVel.Database.Extensions;

namespace ElvoVel.Model.CommonClasses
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
