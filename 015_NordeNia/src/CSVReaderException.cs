/*
 * Exception type that carries only a message for CSV reading errors.
 */
using System;

namespace NordeNia
{
    public class CSVReaderException : ApplicationException
    {
        public CSVReaderException(string message) : base(message)
        {
        }
    }
}
