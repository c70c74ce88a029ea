using System;
using System.Collections.Generic;
using System.Linq;

namespace WELDEBEX
{
    /// <summary>
    /// Most members report their outcome as a string and hand back data through ref parameters. A
    /// ref argument must be definitely assigned before the call, and the variable may point to a
    /// different object afterwards. GetDefaultWorkingHoursForOneDay and
    /// GetAvailableHoursEachDayForEachPersonInList are the exceptions: they return a double and
    /// void.
    /// </summary>
    public interface IStaffScheduler
    {
        /// <summary>
        /// Method for get person by code from database.
        /// </summary>
        /// <param name="code">The code for person.</param>
        /// <param name="conn">The database connection.</param>
        /// <returns>string whether code found in database.</returns>
        string GetPersonByCodeFromDataBase(CommonLibraries.DatabaseManager.DatabaseHandler conn, string code, ref System.Data.DataTable dt);

        /// <summary>
        /// Method for get person by name from database.
        /// </summary>
        /// <param name="code">The name for person.</param>
        /// <returns>string whether name found in database.</returns>
        string GetPersonByNameFromDataBase(CommonLibraries.DatabaseManager.DatabaseHandler conn, string code, ref System.Data.DataTable dt);

        /// <summary>
        /// Check if earlier not planned jobs for WOS exists
        /// </summary>
        /// <param name="conn">The database connection.</param>
        /// <param name="jsobjectid">Object name(can be units or project object)</param>
        /// <param name="WOSname">Name for the work order series</param>
        /// <param name="duedate">Due date for the first work order's work order task in Work Order series</param>
        /// <returns></returns>

        string DoesEarlierNotPlannedJobsExistForWOS(CommonLibraries.DatabaseManager.DatabaseHandler conn, string jsobjectid, string WOSname, DateTime duedate);

        /// <summary>
        ///(table 1) Get maintenance object names for column headers(jsobject).
        /// </summary>
        /// reads maintenance object names from table JSOBJECT
        /// <param name="HeaderNames">Name for Maintenance object</param>
        /// <param name="conn">The database connection.</param>
        /// <returns>string whether data found in database.</returns>

        string GetHeaderNamesForMaintenanceObjects(CommonLibraries.DatabaseManager.DatabaseHandler conn, ref Dictionary<string, string> HeaderNames);
        /// <summary>
        /// Get default working hours for one day (jspar.v1)
        /// </summary>
        /// <returns>Default working hours for one day</returns>
        /// 
        double GetDefaultWorkingHoursForOneDay();

        /// <summary>
        /// Method for getting unit from user id
        /// </summary>
        /// <param name="unit">The unit that user belongs to</param>
        /// <param name="conn">The database connection.</param>
        /// <returns>string whether unit found in database.</returns>

        string GetUnitFromUserID(CommonLibraries.DatabaseManager.DatabaseHandler conn, ref string unit);

        /// <summary>
        /// Method for getting all persons who are active related to unit
        /// </summary>
        /// <param name="unit">The unit from user/jsobject/project</param>
        /// <param name="conn">The database connection.</param>
        /// <returns>The persons code and name who use belongs to</returns>

        string GetPersonsRelatedToUnit(CommonLibraries.DatabaseManager.DatabaseHandler conn, string unit, ref System.Data.DataTable dt);

        /// <summary>
        /// Get all activate units (v=1)
        /// </summary>
        /// <param name="conn">The database connection.</param>
        string GetAllActiveUnits(CommonLibraries.DatabaseManager.DatabaseHandler conn, ref System.Data.DataTable dt);

        /// <summary>
        ///  Method for getting all WOrkOrders for user
        /// </summary>
        /// <param name="conn">The database connection.</param>
        /// <param name="unit">unit where to find work orders</param>
        /// <param name="dt">Datatable filled with data</param>
        /// <returns>User work orders.</returns>
        string GetWorkOrdersForUnit(CommonLibraries.DatabaseManager.DatabaseHandler conn, string unit, DateTime fromdate, DateTime todate, ref System.Data.DataTable dt);

        /// <summary>
        ///  Method for getting all WOrkOrders for user
        /// </summary>
        /// <param name="conn">The database connection.</param>
        /// <param name="unit">unit where to find work orders</param>        
        /// <param name="dt">Datatable filled with data</param>
        /// <returns>User work orders with  Work order tasks.</returns>
        string GetWorkOrdersForUnit(CommonLibraries.DatabaseManager.DatabaseHandler conn, string unit, ref System.Data.DataTable dt);


        //  load table for as planned work orders
        /// <summary>
        /// Method for getting planned work orders data
        /// </summary>
        /// <param name="conn">The database connection.</param>
        /// <param name="unit">unit where to find work orders</param>        
        /// <param name="dt">Datatable filled with data</param>
        /// <returns>only  Work order tasks belonging to the work orders.</returns>
        string GetPlannedWorkOrdersForUnit(CommonLibraries.DatabaseManager.DatabaseHandler conn, string unit, DateTime fromdate, DateTime todate, ref System.Data.DataTable dt);

        /// <summary>
        /// Selects tasks by a list of work-order unique ids rather than by unit, so the caller must
        /// first have the work orders in hand. The date range is applied on top of the id list,
        /// which means a listed work order can still yield no tasks.
        /// </summary>
        string GetWorkOrderTasksForWorkOrders(CommonLibraries.DatabaseManager.DatabaseHandler conn, DateTime fromdate, DateTime todate, ref System.Data.DataTable dt, List<string> workOrderUniqueIds);


        // load table for as planned work orders
        /// <summary>
        /// Method for getting planned work orders data
        /// </summary>
        /// <param name="conn">The database connection.</param>
        /// <param name="unit">unit where to find work orders</param>        
        /// <param name="dt">Datatable filled with data</param>
        /// <returns>only  Work order tasks belonging to the work orders.</returns>
        string GetPlannedWorkOrdersForUnit(CommonLibraries.DatabaseManager.DatabaseHandler conn, string unit, ref System.Data.DataTable dt);

        /// <summary>
        /// Method for getting hours each day data
        /// </summary>
        /// <param name="conn">The database connection.</param>
        /// <param name="unit">unit where to find data from</param>        
        /// <param name="dt">Datatable filled with data</param>
        string GetHoursEachDayForEachPerson(CommonLibraries.DatabaseManager.DatabaseHandler conn, string unit, ref System.Data.DataTable dt);

        /// <summary>
        /// Date-bounded overload of the method above. The two differ only by fromdate and todate,
        /// so callers choosing between them pick whether the result is limited to that range.
        /// </summary>
        string GetHoursEachDayForEachPerson(CommonLibraries.DatabaseManager.DatabaseHandler conn, string unit, DateTime fromdate, DateTime todate, ref System.Data.DataTable dt);

        /// <summary>
        /// Same data as the per-unit overloads, but keyed by the given person codes rather than a
        /// unit. This lets the caller cover people who belong to different units in one call.
        /// </summary>
        string GetHoursEachDayForEachPersonInList(CommonLibraries.DatabaseManager.DatabaseHandler conn, DateTime fromdate, DateTime todate, ref System.Data.DataTable dt, List<string> personCodes);

        /// <summary>
        /// Unlike the other lookups this returns void, so there is no status string to check. The
        /// caller sees the result only through availableHoursEachDayForPerson. Because the table is
        /// passed by ref, the implementation may replace it with a new instance, so read it from
        /// the variable after the call rather than from a reference taken before.
        /// </summary>
        void GetAvailableHoursEachDayForEachPersonInList(CommonLibraries.DatabaseManager.DatabaseHandler connection, DateTime fromDate, DateTime toDate, ref System.Data.DataTable availableHoursEachDayForPerson, List<string> personCodes);
        // load table for persons
        /// <summary>
        /// Get all active personels (V=1, V4 = 1).
        /// </summary>
        /// <param name="conn">The database connection.</param>
        string GetAllActivePersCat(CommonLibraries.DatabaseManager.DatabaseHandler conn, ref System.Data.DataTable dt);

        /// <summary>
        /// Get statusname and codenames to combobox
        /// </summary>
        /// <param name="conn">The database connection.</param>
        string GetStatusCodesAndNames(CommonLibraries.DatabaseManager.DatabaseHandler conn, ref System.Data.DataTable dt);

        /// <summary>
        /// Save data to database JTWO and JTWOTask (JTWOP)
        /// </summary>
        /// <param name="conn">The database connection.</param>
        /// <param name="resourcemanagement">Work orders and their tasks</param>
        /// <param name="SuccessfulWO">Successful inserts to database</param>
        string SaveWorkOrders(CommonLibraries.DatabaseManager.DatabaseHandler conn, System.Data.DataSet resourcemanagement, ref Dictionary<string, string> SuccessfulWO);

    }
}
