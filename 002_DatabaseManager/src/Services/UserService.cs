/*
 * Reads users, either one by position in user-ID order or all with status "A".
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseManager.Models;

namespace DatabaseManager.Services
{
    public class UserService : BaseService
    {
        public UserService(DravoRiaContext context)
            : base(context)
        { }


        public string GetName(int index)
        {
            // An out-of-range index yields no user, and the null-safe concatenation then returns a
            // single space.
            var u = context.Users.OrderBy(x => x.UserId).Skip(index).FirstOrDefault();

            return u?.UserId + " " + u?.Name;
        }

        public IList<User> GetAllUsers()
        {
            return context.Users.Where(u => u.Status == "A").ToList();
        }
    }
}
