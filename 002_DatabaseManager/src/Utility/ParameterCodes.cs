namespace DatabaseManager.Utility
{
    /// <summary>
    /// This class contain constants for use by the 'Parameters' table, which contains system settings values
    /// In use by the LORVOTIX WEB-solution, the LORVOTIX Desktop client, and eventually the DocumentServce
    /// </summary>
    public class ParameterCodes
    {
        /// <summary>
        /// These values must match the parameter codes stored in the Parameters table.
        /// </summary>
        public const string DocumentPrefix = "DOK_PREFIX";
        public const string DocumentSuffix = "DOK_SUFFIX";
        public const string DocumentDigits = "DOK_SIFFER";
    }
}
