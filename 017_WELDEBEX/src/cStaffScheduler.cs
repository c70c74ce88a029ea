/*
 * Serves a staff-scheduling client through IStaffScheduler by passing each request on to shared
 * query classes. Most methods read the "StaffSchedulerGrouping" parameter on each call and pick
 * the work-group variant when it is "2" and the department variant for any other value. Results
 * come back in ref DataTables and the string return values from those classes.
 * GetHeaderNamesForMaintenanceObjects and its level helper hold the only logic of their own. The
 * Test methods build small fixed inputs and call the public methods against
 * ActiveDatabase.DatabaseHandler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommonLibraries.DatabaseManager;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Implementation of the interface IStaffScheduler
    /// </summary>
    public class cStaffScheduler : IStaffScheduler
    {
        public cStaffScheduler()
        {

        }

        /// <summary>
        /// Finds the headers that is used in the datatable for the maintenance objects
        /// </summary>
        public string GetHeaderNamesForMaintenanceObjects(DatabaseHandler conn, ref Dictionary<string, string> HeaderNames)
        {
            // Returns "OK" on success, or the exception message on failure, instead of throwing.
            string strReturn = "OK";
            try
            {
                var lowestUsedLevel = cStartData.NoOfEquipLevels;
                // With "EBL" as the code plan and 10 levels, physLevel is 10 - 5 = 5, so headings
                // are fetched for k5 to k10. Any other code plan gives 1, so headings are fetched
                // for k1 to k10.
                var physLevel = getPhysicalLevel(lowestUsedLevel);

                // With "EBL" and 5 or fewer levels, the start level drops below 1. The exception
                // is caught below and its message becomes the return value.
                if(physLevel < 1)
                    throw new Exception("Physical level for maintenance object can not be less than 1: " + physLevel);

                for (int i = physLevel; i <= lowestUsedLevel; i++)
                {
                    var level = "k" + i;

                    // The indexer adds the key or overwrites it, so headings already in the
                    // dictionary are replaced rather than causing a duplicate-key error. A null
                    // dictionary throws, and the message is returned.
                    HeaderNames[level] = cCommonSQL.EquipLevelPrompt(conn, "U", i.ToString());
                }
            }
            catch (Exception ex)
            {
                strReturn = ex.Message;
            }
            return strReturn;
        }

        /// <summary>
        /// Gives the first equipment level to show as a heading. It is levels minus 5 for the "EBL"
        /// code plan and always 1 otherwise, so the result can be 0 or negative.
        /// </summary>
        private int getPhysicalLevel(int levels)
        {
            var strReturn = 1;
            if (cStartData.CodePlanName == "EBL")
            {
                strReturn = levels - 5;
            }
            return strReturn;
        }

        /// <summary>
        /// Gets the default number of hours each day for a person
        /// </summary>
        public double GetDefaultWorkingHoursForOneDay()
        {
            // Returns the configured WorkingHours value from cStartData without converting or
            // checking it.
            return cStartData.WorkingHours;
        }

       

        public string GetUnitFromUserID(DatabaseHandler conn, ref string unit)
        {

            // "2" selects work groups. Any other value, including a missing one, falls back to
            // departments. Every grouping switch below uses the same test.
            if (cStartData.GetJTParameter("StaffSchedulerGrouping") == "2") // workgroups
            {
                return cCommonSQL.GetWorkgroupFromUserID(conn, ref  unit);
            }
            else
            {
                return cCommonSQL.GetDepartmentFromUserID(conn, ref  unit);
            }

        }

        /// <summary>
        /// Returns the persons related to the specific unit (department or work group)
        /// </summary>
        public string GetPersonsRelatedToUnit(DatabaseHandler conn, string unit, ref DataTable dt)
        {
            // The unit must be of the kind chosen by the current grouping, such as a work group
            // code when the parameter is "2", because the value goes unchanged to the matching
            // query.
            if (cStartData.GetJTParameter("StaffSchedulerGrouping") == "2") // workgroups
            {
                return cCommonSQL.GetPersonsRelatedToWorkGroup(conn, unit, ref dt);
            }
            else
            {
                return cCommonSQL.GetPersonsRelatedToDepartment(conn, unit, ref dt);
            }

        }

        /// <summary>
        /// Gets the active units (departments or work groups)
        /// </summary>
        public string GetAllActiveUnits(DatabaseHandler conn, ref DataTable dt)
        {
            if (cStartData.GetJTParameter("StaffSchedulerGrouping") == "2") // workgroups
            {
                return cCommonSQL.GetAllWorkgroups(conn, ref dt);
            }
            else
            {
                return cCommonSQL.GetAllActiveDepartment(conn, ref dt);
            }

        }

        /// <summary>
        /// Finds the job orders belonging to a unit in a certain time span
        /// </summary>
        public string GetWorkOrdersForUnit(DatabaseHandler conn, string unit, DateTime fromdate, DateTime todate, ref DataTable dt)
        {
            // The time-span overload. It chooses between the work-group and department time-span
            // queries and passes both dates on unchanged.
            if (NordeNia.cStartData.GetJTParameter("StaffSchedulerGrouping") == "2") // workgroups
            {
                return cJobPlan.GetJobsForWorkgroupTimeSpand(conn, unit, fromdate, todate, ref dt);
            }
            else
            {
                return cJobPlan.GetJobsForDepartmentTimeSpand(conn, unit, fromdate, todate, ref dt);
            }
        }

        /// <summary>
        /// Overload without dates. It uses the queries that take no time span.
        /// </summary>
        public string GetWorkOrdersForUnit(DatabaseHandler conn, string unit, ref DataTable dt)
        {
            if (NordeNia.cStartData.GetJTParameter("StaffSchedulerGrouping") == "2") // workgroups
            {
                return cJobPlan.GetJobsForWorkgroup(conn, unit, ref dt);
            }
            else
            {
                return cJobPlan.GetJobsForDepartment(conn, unit, ref dt);
            }
        }

        /// <summary>
        /// Finds the planned job orders belonging to a unit in a certain time span
        /// </summary>
        public string GetPlannedWorkOrdersForUnit(DatabaseHandler conn, string unit, DateTime fromdate, DateTime todate, ref DataTable dt)
        {
            // Same switch as GetWorkOrdersForUnit, but it reads planned jobs only.
            if (NordeNia.cStartData.GetJTParameter("StaffSchedulerGrouping") == "2") // workgroups
            {
                return cJobPlan.GetPlanedJobsForWorkGroupTimeSpand(conn, unit, fromdate, todate, ref dt);
            }
            else
            {
                return cJobPlan.GetPlanedJobsForDepartmentTimeSpand(conn, unit, fromdate, todate, ref dt);
            }

        }

        /// <summary>
        /// Finds the tasks belonging to the given work orders in a certain time span
        /// </summary>
        public string GetWorkOrderTasksForWorkOrders(DatabaseHandler conn, DateTime fromdate, DateTime todate, ref DataTable dt, List<string> workOrderUniqueIds)
        {

            // No grouping switch here, because the work orders are given directly by their unique
            // ids.
            return cJobPlan.GetWorkOrderTasksForWorkOrders(conn, fromdate, todate, ref dt, workOrderUniqueIds);

        }

        /// <summary>
        /// Finds the planned job orders belonging to a unit
        /// </summary>
        public string GetPlannedWorkOrdersForUnit(DatabaseHandler conn, string unit, ref DataTable dt)
        {
            // Overload of GetPlannedWorkOrdersForUnit without a time span.
            if (NordeNia.cStartData.GetJTParameter("StaffSchedulerGrouping") == "2") // workgroups
            {
                return cJobPlan.GetPlanedJobsForWorkGroup(conn, unit, ref dt);
            }
            else
            {
                return cJobPlan.GetPlanedJobsForDepartment(conn, unit, ref dt);
            }

        }

        /// <summary>
        /// Hours per person per day for the unit, with no date limits.
        /// </summary>
        public string GetHoursEachDayForEachPerson(DatabaseHandler conn, string unit, ref DataTable dt)
        {
            if (NordeNia.cStartData.GetJTParameter("StaffSchedulerGrouping") == "2") // workgroups
            {
                return cJobPlan.GetHoursEachDayForEachPersonWorkGroup(conn, unit, ref dt);
            }
            else
            {
                return cJobPlan.GetHoursEachDayForEachPersonWorkDep(conn, unit, ref dt);
            }
        }

        /// <summary>
        /// Finds out how many work hours is used each day for each person
        /// </summary>
        public string GetHoursEachDayForEachPersonInList(DatabaseHandler conn, DateTime fromdate, DateTime todate, ref DataTable dt, List<string> personCodes)
        {

            // Works from an explicit list of person codes, so no grouping switch is needed.
            return cJobPlan.GetHoursEachDayForEachPersonInList(conn, fromdate, todate, ref dt, personCodes);

        }

        /// <summary>
        /// Unlike the other methods, this one returns no status string, so failures show only
        /// through what the called method does with the table or through exceptions.
        /// </summary>
        public void GetAvailableHoursEachDayForEachPersonInList(DatabaseHandler connection, DateTime fromDate, DateTime toDate, ref DataTable availableHoursEachDayForPerson, List<string> personCodes)
        {
            cJobPlan.GetAvailableHoursEachDayForEachPersonInList(connection, fromDate, toDate, ref availableHoursEachDayForPerson, personCodes);
        }

        /// <summary>
        /// Date-limited overload of GetHoursEachDayForEachPerson, using the same grouping switch.
        /// </summary>
        public string GetHoursEachDayForEachPerson(DatabaseHandler conn, string unit, DateTime fromdate, DateTime todate, ref DataTable dt)
        {
            if (NordeNia.cStartData.GetJTParameter("StaffSchedulerGrouping") == "2") // workgroups
            {
                return cJobPlan.GetHoursEachDayForEachPersonWorkGroup(conn, unit, fromdate, todate, ref dt);
            }
            else
            {
                return cJobPlan.GetHoursEachDayForEachPersonWorkDep(conn, unit, fromdate, todate, ref dt);
            }
        }

        /// <summary>
        /// Gets the person categories in use
        /// </summary>
        public string GetAllActivePersCat(DatabaseHandler conn, ref DataTable dt)
        {
            return cCommonSQL.GetAllActivePersCat(conn, ref dt);
        }

        /// <summary>
        /// Checks before a work order is closed down if there are early not planned jobs is present
        /// </summary>
        public string DoesEarlierNotPlannedJobsExistForWOS(DatabaseHandler conn, string jsobjectid, string WOSname, DateTime duedate)
        {
            // Passes all arguments unchanged to cJob and returns its status string.
            return cJob.DoesEarlierNotPlannedJobsExistForWOS(conn, jsobjectid, WOSname, duedate);

        }

        /// <summary>
        /// Find the names and codes of the existing statuses
        /// </summary>
        public string GetStatusCodesAndNames(DatabaseHandler conn, ref DataTable dt)
        {
            return cCommonSQL.GetStatusCodesAndNames(conn, ref dt);
        }

        public string GetPersonByCodeFromDataBase(DatabaseHandler conn, string code, ref DataTable dt)
        {
            return cCommonSQL.GetPersonFromPersonCode(conn, code, ref dt);
        }

        public string GetPersonByNameFromDataBase(DatabaseHandler conn, string name, ref DataTable dt)
        {
            return cCommonSQL.GetPersonFromPersonName(conn, name, ref dt);
        }


        /// <summary>
        /// A new cJob is created for each call and receives the whole data set, which is expected
        /// to hold the "workorders" and "resources" tables built in the Test methods below. The
        /// dictionary is filled by cJob.
        /// </summary>
        public string SaveWorkOrders(DatabaseHandler conn, DataSet resourcemanagement, ref Dictionary<string, string> SuccessfulWO)
        {
            var job = new cJob();
            return job.SaveWorkOrders(conn, resourcemanagement, ref SuccessfulWO);
        }


        /// <summary>
        /// Builds one work order row and one resource row linked through the same AOID value, then
        /// saves them on the active database.
        /// </summary>
        public void TestSaveWorkOrders()
        {
            var wos = new DataTable("workorders");
            wos.Columns.Add("OLDSTATUS", typeof(String));
            wos.Columns.Add("STATUS", typeof(String));
            wos.Columns.Add("EQUIPMENTID", typeof(String));
            wos.Columns.Add("AOSID", typeof(String));
            wos.Columns.Add("AOSCODE", typeof(String));
            wos.Columns.Add("AOID", typeof(String));
            wos.Columns.Add("AONAME", typeof(String));
            wos.Columns.Add("FORFDATO", typeof(DateTime));
            wos.Columns.Add("RESPFOREXEC", typeof(String));
            wos.Columns.Add("ALLOCATIONSTATUS", typeof(String));


            var worow = wos.NewRow();
            worow["OLDSTATUS"] = "A";
            worow["STATUS"] = "A";
            worow["EQUIPMENTID"] = "-900163";
            worow["AOSID"] = "";
            worow["AOSCODE"] = "**";
            worow["AOID"] = "-915027";
            worow["AONAME"] = "Enda en feil";
            // A string is assigned to a DateTime column, so DataRow converts it when it is set.
            worow["FORFDATO"] = "06.06.2014";
            worow["RESPFOREXEC"] = "Ola";
            worow["ALLOCATIONSTATUS"] = "";

            wos.Rows.Add(worow);

            var res = new DataTable("resources");
            res.Columns.Add("PERSON", typeof(String));
            res.Columns.Add("STARTDATE", typeof(DateTime));
            res.Columns.Add("ENDDATE", typeof(DateTime));
            res.Columns.Add("HOURS", typeof(String));
            res.Columns.Add("DAYOFWORK", typeof(DateTime));
            res.Columns.Add("RESOBJECTID", typeof(String));
            res.Columns.Add("AOID", typeof(String));

            var rerow = res.NewRow();
            rerow["PERSON"] = "OLA1";
            rerow["STARTDATE"] = DateTime.Now;
            rerow["ENDDATE"] = DateTime.Now.AddDays(2);
            rerow["HOURS"] = "6,5";
            rerow["DAYOFWORK"] = DateTime.Now.AddDays(1);
            rerow["RESOBJECTID"] = "-906443";
            rerow["AOID"] = "-915027";

            res.Rows.Add(rerow);

            var ds = new DataSet();
            ds.Tables.Add(wos);
            ds.Tables.Add(res);

            // The dictionary is passed as null, so SaveWorkOrders and cJob must create it
            // themselves or leave it unused.
            Dictionary<string, string> dict = null;
            this.SaveWorkOrders(ActiveDatabase.DatabaseHandler, ds, ref dict);
        }

        /// <summary>
        /// Same layout as TestSaveWorkOrders, but with a different old status, AOS code, equipment
        /// and AOID.
        /// </summary>
        public void TestSaveWorkOrdersWORequest()
        {
            var wos = new DataTable("workorders");
            wos.Columns.Add("OLDSTATUS", typeof(String));
            wos.Columns.Add("STATUS", typeof(String));
            wos.Columns.Add("EQUIPMENTID", typeof(String));
            wos.Columns.Add("AOSID", typeof(String));
            wos.Columns.Add("AOSCODE", typeof(String));
            wos.Columns.Add("AOID", typeof(String));
            wos.Columns.Add("AONAME", typeof(String));
            wos.Columns.Add("FORFDATO", typeof(DateTime));
            wos.Columns.Add("RESPFOREXEC", typeof(String));
            wos.Columns.Add("ALLOCATIONSTATUS", typeof(String));


            var worow = wos.NewRow();
            worow["OLDSTATUS"] = "C";
            worow["STATUS"] = "A";
            worow["EQUIPMENTID"] = "-915069";
            worow["AOSID"] = "";
            worow["AOSCODE"] = "++";
            worow["AOID"] = "-915094";
            worow["AONAME"] = "BESTMAN";
            worow["FORFDATO"] = "27.06.2014";
            worow["RESPFOREXEC"] = "Ola";
            worow["ALLOCATIONSTATUS"] = "";

            wos.Rows.Add(worow);

            var res = new DataTable("resources");
            res.Columns.Add("PERSON", typeof(String));
            res.Columns.Add("STARTDATE", typeof(DateTime));
            res.Columns.Add("ENDDATE", typeof(DateTime));
            res.Columns.Add("HOURS", typeof(String));
            res.Columns.Add("DAYOFWORK", typeof(DateTime));
            res.Columns.Add("RESOBJECTID", typeof(String));
            res.Columns.Add("AOID", typeof(String));

            var rerow = res.NewRow();
            rerow["PERSON"] = "OLA1";
            rerow["STARTDATE"] = DateTime.Now;
            rerow["ENDDATE"] = DateTime.Now.AddDays(2);
            rerow["HOURS"] = "6,5";
            rerow["DAYOFWORK"] = DateTime.Now.AddDays(1);
            rerow["RESOBJECTID"] = "-906443";
            rerow["AOID"] = "-915094";

            res.Rows.Add(rerow);

            var ds = new DataSet();
            ds.Tables.Add(wos);
            ds.Tables.Add(res);

            Dictionary<string, string> dict = null;
            this.SaveWorkOrders(ActiveDatabase.DatabaseHandler, ds, ref dict);
        }

        /// <summary>
        /// Variant with an AOS id and a longer AOID. The resource row uses the same AOID as the
        /// work order row, which is how the two rows are linked.
        /// </summary>
        public void TestSaveNewWorkOrders()
        {
            var wos = new DataTable("workorders");
            wos.Columns.Add("OLDSTATUS", typeof(String));
            wos.Columns.Add("STATUS", typeof(String));
            wos.Columns.Add("EQUIPMENTID", typeof(String));
            wos.Columns.Add("AOSID", typeof(String));
            wos.Columns.Add("AOSCODE", typeof(String));
            wos.Columns.Add("AOID", typeof(String));
            wos.Columns.Add("AONAME", typeof(String));
            wos.Columns.Add("FORFDATO", typeof(DateTime));
            wos.Columns.Add("RESPFOREXEC", typeof(String));
            wos.Columns.Add("ALLOCATIONSTATUS", typeof(String));


            var worow = wos.NewRow();
            worow["OLDSTATUS"] = "B";
            worow["STATUS"] = "A";
            worow["EQUIPMENTID"] = "-913764";
            worow["AOSID"] = "-915033";
            worow["AOSCODE"] = "R01";
            worow["AOID"] = "9150330000";
            worow["AONAME"] = "Bemanningsplanlegger planlegger bergnet AO";
            worow["FORFDATO"] = "11.06.2014";
            worow["RESPFOREXEC"] = "Ola";
            worow["ALLOCATIONSTATUS"] = "";

            wos.Rows.Add(worow);

            var res = new DataTable("resources");
            res.Columns.Add("PERSON", typeof(String));
            res.Columns.Add("STARTDATE", typeof(DateTime));
            res.Columns.Add("ENDDATE", typeof(DateTime));
            res.Columns.Add("HOURS", typeof(String));
            res.Columns.Add("DAYOFWORK", typeof(DateTime));
            res.Columns.Add("RESOBJECTID", typeof(String));
            res.Columns.Add("AOID", typeof(String));

            var rerow = res.NewRow();
            rerow["PERSON"] = "OLA1";
            rerow["STARTDATE"] = DateTime.Now;
            rerow["ENDDATE"] = DateTime.Now.AddDays(2);
            rerow["HOURS"] = "6,5";
            rerow["DAYOFWORK"] = DateTime.Now.AddDays(1);
            rerow["RESOBJECTID"] = "-906443";
            rerow["AOID"] = "9150330000";

            res.Rows.Add(rerow);

            var ds = new DataSet();
            ds.Tables.Add(wos);
            ds.Tables.Add(res);

            Dictionary<string, string> dict = null;
            this.SaveWorkOrders(ActiveDatabase.DatabaseHandler, ds, ref dict);
        }

        /// <summary>
        /// Requests the work orders of unit "FDV" for the next 14 days from now. The table and the
        /// status string are not checked.
        /// </summary>
        public void TestGetWorkOrders()
        {
            DataTable dt = new DataTable();
            this.GetWorkOrdersForUnit(ActiveDatabase.DatabaseHandler, "FDV", DateTime.Now, DateTime.Now.AddDays(14), ref dt);
        }

        /// <summary>
        /// The status string is stored in res but not checked.
        /// </summary>
        public void TestDoesEarlierNotPlannedJobsExistForWOS()
        {
            var res = this.DoesEarlierNotPlannedJobsExistForWOS(ActiveDatabase.DatabaseHandler, "-914979", "Navn på den", DateTime.Now);
        }

        /// <summary>
        /// Fills a new dictionary with level headings; the return value and the dictionary are not
        /// used afterwards.
        /// </summary>
        public void TestColumnHeaders()
        {
            var dict = new Dictionary<string, string>();
            this.GetHeaderNamesForMaintenanceObjects(ActiveDatabase.DatabaseHandler, ref dict);
        }

    }
}
