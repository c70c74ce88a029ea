namespace SeldaNex
{
    /// <summary>
    /// Opens the properties form of a work order or job specification from outside the explorer.
    /// </summary>
    public interface IOpenPropertiesGUI
    {
        void OpenWorkOrderProperties(CommonLibraries.DatabaseManager.DatabaseHandler conn, string savedstatus, string objectid, string jobSpesificationCode);
    }
}
