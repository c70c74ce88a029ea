/*
 * Defines an exception type for database manager errors, with the usual three constructors
 * forwarding to Exception.
 */
using System;

namespace DatabaseManager.Exceptions
{
    public class GardetoDatabaseManagerException : Exception
    {
        public GardetoDatabaseManagerException()
        {
        }
        public GardetoDatabaseManagerException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Keeps the causing exception as InnerException, so its stack trace stays available to
        /// whoever catches this one.
        /// </summary>
        public GardetoDatabaseManagerException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
