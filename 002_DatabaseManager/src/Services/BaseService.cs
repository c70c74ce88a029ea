/*
 * Base class for services that share one DravoRiaContext passed in by the caller. It adds lookups
 * that turn the current thread's claims principal into a user id or an active person's code.
 * Person lookups match email or user id case-insensitively and only consider rows with status A;
 * when several rows match, the first one returned is used. Missing claims or unmatched persons end
 * in GardetoDatabaseManagerException.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using DatabaseManager.Exceptions;

namespace DatabaseManager.Services
{
    public class BaseService
    {
        protected readonly DravoRiaContext context;

        public BaseService(DravoRiaContext context)
        {
            this.context = context;
        }

        private Models.Person GetPersonByEmail(string email)
        {
            if (email == null) return null;

            var person = context.Persons.FirstOrDefault(p => p.Email.ToLower() == email.ToLower() && p.Status == "A");
            return person;
        }

        private string GetPersonCodeByEmail(string email)
        {
            return GetPersonByEmail(email)?.PersonCode;
        }

        private Models.Person GetPersonByUserId(string userId)
        {
            if (userId == null) return null;

            var person = context.Persons.FirstOrDefault(p => p.UserId.ToLower() == userId.ToLower() && p.Status == "A");
            return person;
        }

        private string GetPersonCodeByUserId(string userId)
        {
            return GetPersonByUserId(userId)?.PersonCode;
        }

        /// <summary>
        /// Returns the user id of the thread principal, when the request comes from the desktop client.
        /// </summary>
        public string GetUserIDFromThreadPrincipal()
        {
            var myClaims = Thread.CurrentPrincipal;
            var me = myClaims as System.Security.Claims.ClaimsPrincipal;

            string client_id = me?.FindFirst("client_id")?.Value;
            // Only principals whose client_id claim equals ISYJTCLI2 are accepted; any other
            // value, or no ClaimsPrincipal at all, throws before the name claim is read.
            if(string.IsNullOrWhiteSpace(client_id) || client_id != "ISYJTCLI2")
            {
                throw new GardetoDatabaseManagerException(ErrorMessages.ClientNotDesktopError);
            }

            string name = me?.FindFirst("name")?.Value;
            if (string.IsNullOrWhiteSpace(name))
                throw new Exceptions.GardetoDatabaseManagerException(Exceptions.ErrorMessages.UserIDForPrincipalNotFoundError);

            return name;
        }

        public string GetPersonCodeFromThreadPrincipal()
        {
            var myClaims = Thread.CurrentPrincipal;
            var me = myClaims as System.Security.Claims.ClaimsPrincipal;

            // The email address claim is tried first. The name claim is used as user id only when
            // no email claim exists, so a principal whose email matches no person fails even if
            // its name would match.
            string email = me?.FindFirst("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/emailaddress")?.Value;
            var personCode = string.Empty;
            if (!string.IsNullOrWhiteSpace(email))
                personCode = GetPersonCodeByEmail(email);
            else
            {
                string userId = me?.FindFirst("name")?.Value;
                personCode = GetPersonCodeByUserId(userId);
            }

            // Both a null code from an unmatched lookup and an empty code throw here.
            if (string.IsNullOrWhiteSpace(personCode))
                throw new Exceptions.GardetoDatabaseManagerException(Exceptions.ErrorMessages.UserForPrincipalNotFoundError);

            return personCode;
        }
    }
}
