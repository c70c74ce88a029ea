/*
 * Queries the person set by status or by person code, returning whole persons or single values
 * such as the leader code and the department.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseManager.Models;

namespace DatabaseManager.Services
{
    public class PersonService : BaseService
    {
        public PersonService(DravoRiaContext context) : base(context)
        {
        }

        /// <summary>
        /// The query runs only when it is enumerated, so the caller must enumerate it while the
        /// context is still alive.
        /// </summary>
        public IEnumerable<Person> GetActivePersons()
        {
            return context.Persons.Where(p => p.Status == "A");
        }

        public Person GetPerson(string personCode)
        {
            return context.Persons.Where(p => p.PersonCode == personCode).FirstOrDefault();
        }

        public string GetLeader(string personCode)
        {
            // An unknown person code returns null after the Any check, without the second query; a
            // match takes two round trips to the database.
            if (context.Persons.Any(p => p.PersonCode == personCode))
            {
                return context.Persons.FirstOrDefault(p => p.PersonCode == personCode)?.LeaderPersonCode;
            }
            else
            {
                return null;
            }
        }

        public string GetDepartment(string personCode)
        {
            if (context.Persons.Any(p => p.PersonCode == personCode))
            {
                return context.Persons.FirstOrDefault(p => p.PersonCode == personCode)?.Department;
            }
            else
            {
                return null;
            }
        }
    }
}
