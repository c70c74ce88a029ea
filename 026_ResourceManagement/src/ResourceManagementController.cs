/*
 * Loads work orders, staff and staff availability for one unit from the database through an
 * IStaffScheduler. It turns the returned DataTables into cJob objects and writes planned work
 * orders and their tasks back. InitializeResourceManagementController must run first, because it
 * sets the connection and scheduler and fills the status names, category colors and personnel
 * categories that the row mappers look up. The Resources dictionary, keyed by person code, is
 * shared state: GetResourcesForUnit fills it, the work order mappers add people from other units
 * to it on demand, and the availability methods read it. Availability starts as default or
 * per-person hours for each date in an interval and is then reduced by the hours already booked on
 * each day. Most database failures show a message box and leave an empty or null result rather
 * than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELDEBEX;
using WELDEBEX.Repository;
using System.Data;
using System.Windows;
using System.Linq.Expressions;
using System.Windows.Media;
using CommonLibraries.DatabaseManager;

namespace ResourceManagement
{
    /// <summary>
    /// Process-wide controller reached through Instance; all of its state lives in instance fields,
    /// so every caller of Instance shares the same categories, resources and status names.
    /// </summary>
    public class ResourceManagementController
    {
        /// <summary>
        /// Known personnel categories, matched by ObjectId. Active categories from the database get
        /// a color; placeholders created later by GetPersonellCategory do not.
        /// </summary>
        public List<cJobPersonellCategory> PersonellCategories;

        /// <summary>
        /// People known to the planner, keyed by cJobResource.Id, which is filled from the person_k
        /// column. People from other units are added here with IsFromAnotherDepartment set to "*".
        /// </summary>
        public Dictionary<string, cJobResource> Resources;

        public IStaffScheduler StaffScheduler { get; set; }

        public DatabaseHandler ActiveConnection { get; set; }

        /// <summary>
        /// Status code to long description, filled once at initialization. MakeNewWorkOrder reads
        /// it with the indexer, so every status code on a work order row must be present here.
        /// </summary>
        public Dictionary<string, string> StatusDictionary = new Dictionary<string, string>();

        private List<Color> PersonellCategoryColors;

        /// <summary>
        /// Backing field for the lazily created singleton; it stays null until Instance is first
        /// read.
        /// </summary>
        private static ResourceManagementController instance;

        public static ResourceManagementController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ResourceManagementController();
                }

                return instance;
            }
        }

        /// <summary>
        /// Must be called before any other member is used. The order matters: colors must exist
        /// before GetAllActivePersonellCategories indexes into them, and status names must be
        /// loaded before any work order row is mapped.
        /// </summary>
        public void InitializeResourceManagementController(DatabaseHandler connection)
        {
            ActiveConnection = connection;
            StaffScheduler = new cStaffScheduler();
            InitializeColorsForPersonellCategory();
            InitializeStatusCodesAndNames();
            GetAllActivePersonellCategories();
        }

        /// <summary>
        /// Planned work orders come back with NumberOfHoursAllocated already summed from their
        /// tasks. GetAllWorkOrdersForUnit does not run this step.
        /// </summary>
        public List<cJobWorkOrder> GetPlannedWorkOrdersForUnit(string unit, cJobTimeInterval timeInterval)
        {
            DataTable workOrderDT = new DataTable();

            // The scheduler fills workOrderDT through the ref parameter; the string result of this
            // call is not checked here.
            this.StaffScheduler.GetPlannedWorkOrdersForUnit(ActiveConnection, unit, timeInterval.StartTime, timeInterval.EndTime, ref workOrderDT);

            List<cJobWorkOrder> plannedWorkOrders = MakeWorkOrderObjectsFromDataTable(workOrderDT);

            UpdateAllocatedWorkHours(plannedWorkOrders);

            return plannedWorkOrders;
        }

        private cJobWorkOrder MakeNewWorkOrder(DataRow row)
        {
            // Maps one row to a work order. Columns read with a direct cast (forfdato) must not
            // hold DBNull, or the cast throws InvalidCastException. When ferdig_dato is DBNull,
            // both end dates fall back to forfdato, so a row with only forfdato gives a
            // zero-length span.
            cJobWorkOrder workOrder =
                new cJobWorkOrder
                {
                    Name = row["overskrift"].ToString(),
                    Id = row["objectid"].ToString(),
                    StartDateTime = (DateTime)row["forfdato"],
                    EndDateTime = row["ferdig_dato"] != DBNull.Value ? (DateTime)row["ferdig_dato"] : (DateTime)row["forfdato"],
                    Organization = row["K1_N"].ToString(),
                    AreaGroup = row["K2_N"].ToString(),
                    Area = row["K3_N"].ToString(),
                    Group = row["K4_N"].ToString(),
                    Unit = row["K5_N"].ToString(),
                    Component = row["K6_N"].ToString(),
                    SubComponent = row["K7_N"].ToString(),
                    Part = row["K8_N"].ToString(),
                    Priority = row["prioritet"].ToString(),
                    Dependencies = row["omstendig_K1"].ToString(),
                    Number = row["altjobb_k"].ToString(),
                    Duration = row["varighet"].ToString(),
                    Status = row["status_k"].ToString(),
                    OldStatus = row["status_k"].ToString(),
                    PlantStructure = row["utstyr_n"].ToString(),
                    SpecificationId = row["js_objectid"].ToString(),
                    JobSpecificationK = row["jobbspes_k"].ToString(),
                    UniqueId = row["jobb_unik_id"].ToString(),
                    EquipmentId = row["objid"].ToString(),
                    PlannedStatus = row["plannedstatus"].ToString(),
                    StartWorkDateTime = (DateTime)row["forfdato"],
                    FinishedWorkDateTime = row["ferdig_dato"] != DBNull.Value ? (DateTime)row["ferdig_dato"] : (DateTime)row["forfdato"]
                };

            // Throws KeyNotFoundException if the status code was not loaded by
            // InitializeStatusCodesAndNames.
            workOrder.StatusName = StatusDictionary[workOrder.Status];

            return workOrder;
        }

        /// <summary>
        /// Returns null when the Ansv_utforelse column is empty. Otherwise it resolves the value as
        /// a person's display name, not as a person code.
        /// </summary>
        private cJobResource CheckForResponsibleResource(DataRow row)
        {
            string responsibleName = row["Ansv_utforelse"].ToString();

            if (String.IsNullOrEmpty(responsibleName))
                return null;
            else
               return FindResource(responsibleName);
        }

        /// <summary>
        /// Matches on Name, so if several resources share a name, the first one in dictionary order
        /// wins. If no loaded resource has the name, the person is fetched by name from the
        /// database; a hit is flagged "*" and cached under its Id, so the next lookup for that name
        /// is served from memory. Returns null when the database also has no match.
        /// </summary>
        private cJobResource FindResource(string responsibleName)
        {
            cJobResource responsibleResource = null;

            if (this.Resources.Values.Any(x => x.Name == responsibleName))
            {
                responsibleResource = this.Resources.Values.First(x => x.Name == responsibleName);
            }
            else
            {
                responsibleResource = GetResourceByNameFromAnotherUnit(responsibleName);
                if (responsibleResource != null)
                {
                    responsibleResource.IsFromAnotherDepartment = "*";
                    // Dictionary.Add requires that this Id is not already a key. The check above
                    // compares names only, not keys.
                    this.Resources.Add(responsibleResource.Id, responsibleResource);
                }
            }

            return responsibleResource;
        }

        /// <summary>
        /// Rebuilds availability only for the given person codes. newResources.ToList() passes a
        /// copy, so the caller's list is not the one handed on.
        /// </summary>
        public List<cJobResourceAvailability> UpdateResourceAvailabilitiesWithNewResources(cJobTimeInterval timeInterval, List<string> newResources)
        {
            List<cJobResourceAvailability> resourceAvailabilities = UpdateResourcesFromDB(timeInterval.StartTime, timeInterval.EndTime, newResources.ToList());
            return resourceAvailabilities;
        }
        
        /// <summary>
        /// Same mapping as the planned variant, but NumberOfHoursAllocated is left as set inside
        /// MakeWorkOrderObjectsFromDataTable.
        /// </summary>
        public List<cJobWorkOrder> GetAllWorkOrdersForUnit(string unit, cJobTimeInterval timeInterval)
        {
            DataTable workOrderDT = new DataTable();

            this.StaffScheduler.GetWorkOrdersForUnit(ActiveConnection, unit, timeInterval.StartTime, timeInterval.EndTime, ref workOrderDT);

            return MakeWorkOrderObjectsFromDataTable(workOrderDT);
        }

        /// <summary>
        /// The table holds one row per combination of work order, personnel category and
        /// (optionally) person/day, so a work order repeats across rows. The first row with a given
        /// jobb_unik_id creates the work order; later rows only add a missing resource need or
        /// task. Example: three rows for one id with categories A, A and B give one work order with
        /// needs A and B.
        /// </summary>
        private List<cJobWorkOrder> MakeWorkOrderObjectsFromDataTable(DataTable workOrderDT)
        {
            List<cJobWorkOrder> plannedWorkOrders = new List<cJobWorkOrder>();

            cJobWorkOrder jobWorkOrder;

            foreach (DataRow row in workOrderDT.Rows)
            {
                string workOrderId = row["jobb_unik_id"].ToString();
                // Linear search of the results so far, so the cost grows with rows times work
                // orders.
                jobWorkOrder = plannedWorkOrders.Find(x => x.UniqueId == workOrderId);

                if (jobWorkOrder == null)
                {
                    cJobWorkOrder newWorkOrder = MakeNewWorkOrder(row);
                    newWorkOrder.ResponsibleForWorkDone = CheckForResponsibleResource(row);
                    
                    newWorkOrder.ResourcesNeeded = new List<cJobResourceNeed>();
                    // A row with an empty perskat yields no resource need, which still lets the
                    // row contribute a task.
                    cJobResourceNeed resourceNeed = InitializeResourceNeed(row["perskat"].ToString(), row["perskat_timer_est"].ToString(), row["perskat_antall_est"].ToString());
                    if (resourceNeed != null)
                        newWorkOrder.ResourcesNeeded.Add(resourceNeed);

                    // Tasks are only built when the query returned a person column. Without it,
                    // Tasks on a new work order is never assigned in this method.
                    if (workOrderDT.Columns.Contains("person"))
                    {
                        MakeWorkOrderTask(row, ref newWorkOrder);
                    }

                    plannedWorkOrders.Add(newWorkOrder);
                }
                else
                {
                    cJobResourceNeed resourceNeed = InitializeResourceNeed(row["perskat"].ToString(), row["perskat_timer_est"].ToString(), row["perskat_antall_est"].ToString());
                    if (resourceNeed != null)
                    {
                        // Needs are deduplicated by category ObjectId. The hours and count from
                        // the first row with that category are kept, and later rows for it are
                        // ignored.
                        cJobResourceNeed resourceNeedInList = jobWorkOrder.ResourcesNeeded.Find(x => x.PersonellCategory.ObjectId == resourceNeed.PersonellCategory.ObjectId);
                        if (resourceNeedInList == null)
                            jobWorkOrder.ResourcesNeeded.Add(resourceNeed);
                    }

                    if(workOrderDT.Columns.Contains("person")) {
                        string person = row["person"].ToString();
                        string hours = row["person_timer_est"].ToString();
                        // dayofwork takes priority. startdate is only used when dayofwork is
                        // empty, and a row with neither produces no task.
                        DateTime dayOfWork = GetDateFromDataRow("dayofwork", row);

                        cJobWorkOrderTask workOrderTask = null;
                        if (dayOfWork != DateTime.MaxValue)
                        {
                            workOrderTask = SetWorkOrderTask(person, hours, dayOfWork);
                        }
                        else
                        {
                            dayOfWork = GetDateFromDataRow("startdate", row);
                            if (dayOfWork != DateTime.MaxValue)
                            {
                                workOrderTask = SetWorkOrderTask(person, hours, dayOfWork);
                            }
                        }

                        if (workOrderTask != null)
                        {
                            // A person gets at most one task per planned date on a work order. A
                            // second row for the same person and date is dropped even if its hours
                            // differ.
                            cJobWorkOrderTask existingTaskAssignedToWorkOrder =
                                jobWorkOrder.Tasks.Find(
                                    x => x.PlannedDate == workOrderTask.PlannedDate && x.Resource.Id == workOrderTask.Resource.Id);
                            if (existingTaskAssignedToWorkOrder == null) 
                                jobWorkOrder.Tasks.Add(workOrderTask);
                        }
                    }
                    // Recomputed after every extra row so allocated hours always match the tasks
                    // collected so far.
                    UpdateAllocatedWorkHours(jobWorkOrder);
                }
            }

            return plannedWorkOrders;
        }

        /// <summary>
        /// Creates a fresh Tasks list for a new work order and adds at most one task from this row,
        /// using the same dayofwork-then-startdate fallback as the repeat-row branch. Passing by
        /// ref is not needed to change the object's fields, but the method assigns through it.
        /// </summary>
        private void MakeWorkOrderTask(DataRow row, ref cJobWorkOrder workOrder)
        {
            workOrder.Tasks = new List<cJobWorkOrderTask>();
            string person = row["person"].ToString();
            string hours = row["person_timer_est"].ToString();
            DateTime dayOfWork = GetDateFromDataRow("dayofwork", row);
            if (dayOfWork != DateTime.MaxValue)
            {
                cJobWorkOrderTask workOrderTask = SetWorkOrderTask(person, hours, dayOfWork);

                if (workOrderTask != null)
                    workOrder.Tasks.Add(workOrderTask);
            }
            else
            {
                dayOfWork = GetDateFromDataRow("startdate", row);
                if (dayOfWork != DateTime.MaxValue)
                {
                    cJobWorkOrderTask workOrderTask = SetWorkOrderTask(person, hours, dayOfWork);

                    if (workOrderTask != null)
                        workOrder.Tasks.Add(workOrderTask);
                }
            }
        }

        /// <summary>
        /// Returns DateTime.MaxValue as a sentinel when the column is DBNull or empty. Any other
        /// value is cast directly, so the column must hold a DateTime.
        /// </summary>
        private DateTime GetDateFromDataRow(string columnName, DataRow row)
        {
            string date = row[columnName].ToString();

            if (!String.IsNullOrEmpty(date))
            {
                return (DateTime)row[columnName];
            }

            return DateTime.MaxValue;
        }

        /// <summary>
        /// Returns null when there is no category id. Otherwise, empty hours or counts become zero
        /// through GetDecimalFromString. Allocated hours start at zero and are filled in later by
        /// UpdateAllocatedWorkHours.
        /// </summary>
        private cJobResourceNeed InitializeResourceNeed(string personellCategoryId, string hours, string numResources)
        {
            if (string.IsNullOrEmpty(personellCategoryId))
                return null;
            else
            {
                cJobResourceNeed resourceNeed = new cJobResourceNeed();
                // Unknown category ids get a placeholder category rather than null, so later code
                // can read PersonellCategory.ObjectId.
                resourceNeed.PersonellCategory = GetPersonellCategory(personellCategoryId);
                resourceNeed.NumberOfHours = GetDecimalFromString(hours);
                resourceNeed.NumberOfResources = GetDecimalFromString(numResources);
                resourceNeed.NumberOfHoursAllocated = GetDecimalFromString("0");

                return resourceNeed;
            }
        }

        private void UpdateAllocatedWorkHours(List<cJobWorkOrder> plannedWorkOrders)
        {
            foreach (cJobWorkOrder workOrder in plannedWorkOrders)
            {
                UpdateAllocatedWorkHours(workOrder);
            }
        }

        /// <summary>
        /// Resets every need to zero, then adds each task's WorkTime to the need whose category
        /// matches the task resource's category. Example: a Welder need with welder tasks of 3.5 h
        /// and 4 h ends at 7.5 h. A task whose category has no need on the work order is not
        /// counted anywhere. Tasks must not be null here.
        /// </summary>
        public void UpdateAllocatedWorkHours(cJobWorkOrder workOrder)
        {
            foreach (var resourceNeed in workOrder.ResourcesNeeded)
            {
                resourceNeed.NumberOfHoursAllocated = GetDecimalFromString("0");
            }
            
            foreach (var task in workOrder.Tasks)
            {
                cJobResourceNeed reservedPersonellCategory = workOrder.ResourcesNeeded.Find(x => x.PersonellCategory.ObjectId == task.Resource.PersonellCategory.ObjectId);
                if (reservedPersonellCategory != null)
                {
                    reservedPersonellCategory.NumberOfHoursAllocated += task.WorkTime;
                }
            }
        }

        /// <summary>
        /// Returns null when person is empty or unknown both locally and in the database. Known
        /// person codes are taken from Resources; otherwise the person is looked up by code in
        /// another unit, flagged "*", and cached in Resources so the database is queried only once
        /// per code.
        /// </summary>
        private cJobWorkOrderTask SetWorkOrderTask(string person, string hours, DateTime dayOfWork)
        {
            if(!string.IsNullOrEmpty(person)) {
                cJobResource resource = null;
                cJobWorkOrderTask workOrderTask = new cJobWorkOrderTask();

                if(this.Resources == null)
                    this.Resources = new Dictionary<string, cJobResource>();

                if(this.Resources.ContainsKey(person))
                {
                    resource = this.Resources[person];
                    workOrderTask.Resource = resource;
                    workOrderTask.WorkTime = GetDecimalFromString(hours);
                    workOrderTask.PlannedDate = dayOfWork;

                    return workOrderTask;
                }

                resource = GetResourceByCodeFromAnotherUnit(person);
                if(resource != null)
                {
                    this.Resources.Add(resource.Id, resource);
                    workOrderTask.Resource = resource;
                    workOrderTask.Resource.IsFromAnotherDepartment = "*";
                    workOrderTask.WorkTime = GetDecimalFromString(hours);
                    workOrderTask.PlannedDate = dayOfWork;

                    return workOrderTask;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Empty or null input becomes 0. Anything else goes through decimal.Parse with the current
        /// culture, so "7,5" and "7.5" parse differently by locale and non-numeric text throws
        /// FormatException.
        /// </summary>
        private decimal GetDecimalFromString(string decimalString)
        {
            if(string.IsNullOrEmpty(decimalString))
                return decimal.Zero;

            return decimal.Parse(decimalString);
        }

        /// <summary>
        /// Returns null, not an empty dictionary, when the scheduler does not answer "OK". Column 0
        /// of each row becomes the key and column 1 the value; ToDictionary throws on a repeated
        /// key.
        /// </summary>
        public Dictionary<string, string> GetAllActiveUnits()
        {
            Dictionary<string, string> allUnits = null;

            DataTable allActiveUnits = new DataTable();

            string result = StaffScheduler.GetAllActiveUnits(ActiveConnection, ref allActiveUnits);

            if (result != "OK")
                MessageBox.Show("Enheter (avdelinger eller arbeidsgrupper) kunne ikke hentes fra databasen.");
            else
            {
                // Field<string> requires both columns to be string typed, and a null key makes
                // ToDictionary throw.
                allUnits = allActiveUnits.Rows.OfType<DataRow>().ToDictionary(d => d.Field<string>(0), v => v.Field<string>(1));
            }

            return allUnits;
        }

        /// <summary>
        /// Returns whatever the scheduler left in unitFromUserId; on a non-"OK" result the user is
        /// also shown a message naming the database user.
        /// </summary>
        public string GetUnitFromUserID()
        {
            string unitFromUserId = string.Empty;

            string result = this.StaffScheduler.GetUnitFromUserID(ActiveConnection, ref unitFromUserId);

            if (result != "OK")
                MessageBox.Show("Enhet (avdeling eller arbeidsgruppe) for bruker: " + ActiveConnection.DBJTUser + " kunne ikke hentes fra databasen.");

            return unitFromUserId;
        }

        /// <summary>
        /// Looks the person up by display name across units; MakeNewResource keeps only the first
        /// matching row.
        /// </summary>
        private cJobResource GetResourceByNameFromAnotherUnit(string personName)
        {
            DataTable personTable = new DataTable();
            this.StaffScheduler.GetPersonByNameFromDataBase(ActiveConnection, personName, ref personTable);

            return MakeNewResource(personTable);
        }

        /// <summary>
        /// Same as the name lookup but keyed by person code, as used by SetWorkOrderTask.
        /// </summary>
        private cJobResource GetResourceByCodeFromAnotherUnit(string personCode)
        {
            DataTable personTable = new DataTable();

            this.StaffScheduler.GetPersonByCodeFromDataBase(ActiveConnection, personCode, ref personTable);

            return MakeNewResource(personTable);
        }

        /// <summary>
        /// Builds a resource from the first row only, resolving its category through
        /// GetPersonellCategory. Returns null for an empty table, because FirstOrDefault on an
        /// empty sequence gives null. The query is lazy, so only the first row is ever mapped.
        /// </summary>
        private cJobResource MakeNewResource(DataTable personTable)
        {
            cJobResource newResource;

            var newResources =
                from row in personTable.Rows.Cast<DataRow>()
                let personCategoryCode = row["pers_kat"].ToString()
                let personellCategory = GetPersonellCategory(personCategoryCode)
                select new cJobResource(row["person_k"].ToString(), row["person_t"].ToString(), personellCategory);
            
            newResource = newResources.FirstOrDefault();

            return newResource;
        }

        /// <summary>
        /// Replaces the whole Resources set with the people of this unit. People from other units
        /// that were cached earlier are dropped. On failure the message is shown, and Resources is
        /// still cleared and rebuilt from whatever rows came back, which may be none.
        /// </summary>
        public void GetResourcesForUnit(string currentUnitId)
        {
            DataTable resourceDT = new DataTable();

            string result = this.StaffScheduler.GetPersonsRelatedToUnit(ActiveConnection, currentUnitId, ref resourceDT);

            if (result != "OK")
                MessageBox.Show("Ressursene kunne ikke hentes fra databasen.");

            InitializeResourcesFromResourceDataTable(resourceDT);
        }

        /// <summary>
        /// Starts every current resource at its per-day available hours over the interval, then
        /// subtracts the hours already booked per day. It relies on Resources being filled by
        /// GetResourcesForUnit.
        /// </summary>
        public List<cJobResourceAvailability> GetResourceHoursFromDB(DateTime fromDate, DateTime toDate)
        {
            cJobTimeInterval timeInterval = new cJobTimeInterval(fromDate, toDate);
            DataTable resourceDT = new DataTable();
            List<cJobResourceAvailability> resourceAvailabilities = InitializeResourceAvailabilitiesFromResources(timeInterval);

            string result = StaffScheduler.GetHoursEachDayForEachPersonInList(ActiveConnection, fromDate, toDate, ref resourceDT, Resources.Keys.ToList());

            if (result != "OK")
                MessageBox.Show("Ressursene kunne ikke hentes fra databasen.");

            UpdateResourcesWithAvailability(resourceDT, ref resourceAvailabilities);

            return resourceAvailabilities;
        }

        /// <summary>
        /// Unlike GetResourceHoursFromDB, it starts only the listed people, and starts them at the
        /// default hours per day rather than at their person-specific available hours. Codes not
        /// present in Resources are skipped.
        /// </summary>
        public List<cJobResourceAvailability> UpdateResourcesFromDB(DateTime fromDate, DateTime toDate, List<string> resourcesToUpdate)
        {
            cJobTimeInterval timeInterval = new cJobTimeInterval(fromDate, toDate);
            DataTable resourceDT = new DataTable();
            List<cJobResourceAvailability> resourceAvailabilities = InitializeResourceAvailabilitiesFromResources(timeInterval, resourcesToUpdate);

            string result = StaffScheduler.GetHoursEachDayForEachPersonInList(ActiveConnection, fromDate, toDate, ref resourceDT, resourcesToUpdate);

            if (result != "OK")
                MessageBox.Show("Ressursene kunne ikke hentes fra databasen.");

            UpdateResourcesWithAvailability(resourceDT, ref resourceAvailabilities);

            return resourceAvailabilities;
        }

        /// <summary>
        /// The first row for a person code wins; later rows for the same code, for instance with
        /// another category, are ignored.
        /// </summary>
        private void InitializeResourcesFromResourceDataTable(DataTable resourceDT)
        {
            if(this.Resources == null)
                this.Resources = new Dictionary<string, cJobResource>();

            this.Resources.Clear();
            cJobPersonellCategory persCat = null;

            foreach (DataRow row in resourceDT.Rows)
            {
                string personellCategory = row["pers_kat"].ToString();
                persCat = GetPersonellCategory(personellCategory);

                cJobResource newResource = new cJobResource(row["person_k"].ToString(), row["person_t"].ToString(), persCat);

                if (!this.Resources.ContainsKey(newResource.Id))
                    this.Resources[newResource.Id] = newResource;

            }
        }

        /// <summary>
        /// With no resources loaded, it returns an empty list and makes sure Resources is an empty
        /// dictionary rather than null. Otherwise it fetches available hours for all resources in
        /// one query and splits them per person.
        /// </summary>
        private List<cJobResourceAvailability> InitializeResourceAvailabilitiesFromResources(cJobTimeInterval timeInterval)
        {
            List<cJobResourceAvailability> resourceAvailabilities = new List<cJobResourceAvailability>();

            if (this.Resources == null || this.Resources.Count == 0)
                this.Resources = new Dictionary<string, cJobResource>();

            else
            {
                DataTable availableTimeForResources = new DataTable();
                StaffScheduler.GetAvailableHoursEachDayForEachPersonInList(ActiveConnection, timeInterval.StartTime,
                    timeInterval.EndTime, ref availableTimeForResources, this.Resources.Keys.ToList());

                foreach (cJobResource resource in this.Resources.Values)
                {
                    resourceAvailabilities.Add(new cJobResourceAvailability(resource,
                        InitializeAvailabilityForResource(timeInterval, GetAvailableTimeForPerson(availableTimeForResources, resource.Id) )   ));
                }
            }

            return resourceAvailabilities;
        }

        /// <summary>
        /// Starts each listed, known resource at the default hours for every date in the interval.
        /// Booked hours are subtracted afterwards by UpdateResourcesWithAvailability.
        /// </summary>
        private List<cJobResourceAvailability> InitializeResourceAvailabilitiesFromResources(cJobTimeInterval timeInterval, List<string> resourcesToUpdate)
        {
            List<cJobResourceAvailability> resourceAvailabilities = new List<cJobResourceAvailability>();

            if (this.Resources == null || this.Resources.Count == 0)
                this.Resources = new Dictionary<string, cJobResource>();

            else
            {
                foreach (string resourceId in resourcesToUpdate)
                {
                    if (this.Resources.ContainsKey(resourceId))
                    {
                        cJobResource resource = this.Resources[resourceId];
                        resourceAvailabilities.Add(new cJobResourceAvailability(resource,
                            InitializeAvailabilityForResource(timeInterval)));
                    }
                }
            }

            return resourceAvailabilities;
        }

        /// <summary>
        /// Keys are date.Date.ToString(), which depends on the current culture.
        /// UpdateResourcesWithAvailability builds its keys the same way, so the two must stay in
        /// step.
        /// </summary>
        private Dictionary<string, cJobAvailability> InitializeAvailabilityForResource(cJobTimeInterval timeInterval)
        {
            Dictionary<string, cJobAvailability> availabilityForDates = new Dictionary<string, cJobAvailability>();

            if (timeInterval != null)
            {
                foreach (DateTime date in timeInterval.DatesInTimeInterval)
                {
                    availabilityForDates[date.Date.ToString()] =
                        new cJobAvailability(new decimal(StaffScheduler.GetDefaultWorkingHoursForOneDay()), decimal.Zero);
                }
            }
            
            return availabilityForDates;
        }

        /// <summary>
        /// A null table means the person has no availability rows, so every day falls back to the
        /// default hours. Otherwise each day takes the hours from its matching row, or the default
        /// when there is none.
        /// </summary>
        private Dictionary<string, cJobAvailability> InitializeAvailabilityForResource(cJobTimeInterval timeInterval, DataTable availableHoursForPerson)
        {
            Dictionary<string, cJobAvailability> availabilityForDates = new Dictionary<string, cJobAvailability>();

            if (timeInterval != null)
            {
                foreach (DateTime date in timeInterval.DatesInTimeInterval)
                {
                    if(availableHoursForPerson != null)
                        availabilityForDates[date.Date.ToString()] =
                            new cJobAvailability(new decimal(GetHoursForDate(availableHoursForPerson, date)), decimal.Zero);

                    else
                        availabilityForDates[date.Date.ToString()] =
                            new cJobAvailability(new decimal(StaffScheduler.GetDefaultWorkingHoursForOneDay()), decimal.Zero);

                }
            }

            return availabilityForDates;
        }

        /// <summary>
        /// Filters on the Person column, which must be string typed. Returns null rather than an
        /// empty table when there are no rows, and the caller treats that null as the signal to use
        /// default hours.
        /// </summary>
        private DataTable GetAvailableTimeForPerson(DataTable availableTimeForResources, string resource)
        {
            var availableTimeForPerson = availableTimeForResources.AsEnumerable().Where(myRow => myRow.Field<string>("Person") == resource);

            if (!availableTimeForPerson.Any())
                return null;

            DataTable availableTimeForPersonDT = availableTimeForPerson.CopyToDataTable();

            return availableTimeForPersonDT;
        }

        /// <summary>
        /// Matches Day by exact DateTime equality, including the time of day, so a stored value
        /// with a time part never matches a midnight date. When several rows match, the first row's
        /// Hours is used; when none match, the default hours are used.
        /// </summary>
        private double GetHoursForDate(DataTable availableHoursForPerson, DateTime date)
        {
            var hoursForDate = availableHoursForPerson.AsEnumerable().Where(myRow => myRow.Field<DateTime>("Day") == date);

            if(!hoursForDate.Any())
                return StaffScheduler.GetDefaultWorkingHoursForOneDay();

            DataTable hoursForDateDT = hoursForDate.CopyToDataTable();

            return Convert.ToDouble(hoursForDateDT.Rows[0]["Hours"]);
        }

        /// <summary>
        /// Subtracts each row's booked hours from that person's day. Example: default 7.5 h and a
        /// row of 3 h leave 4.5 h, which can go negative when a person is overbooked. The last
        /// matched availability is cached, so rows grouped by person avoid repeated searches. Rows
        /// for people not in the list are ignored. The row's date must be one of the interval's
        /// dates, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private void UpdateResourcesWithAvailability(DataTable resourceDT, ref List<cJobResourceAvailability> resourceAvailabilities)
        {
            if (resourceAvailabilities.Count > 0)
            {
                cJobResourceAvailability lastResource = resourceAvailabilities.First();

                foreach (DataRow row in resourceDT.Rows)
                {
                    if (lastResource == null || lastResource.Resource.Id != row["person_k"].ToString())
                        lastResource = resourceAvailabilities.Find(x => x.Resource.Id == row["person_k"].ToString());

                    if (lastResource != null)
                    {
                        string availableDate = ((DateTime)row["dayofwork"]).Date.ToString();

                        // The column name sum(timer_est) comes from the query's aggregate
                        // expression, so renaming it in the query breaks this lookup.
                        lastResource.AvailabilityForDates[availableDate].AvailableTime -= GetDecimalFromString(row["sum(timer_est)"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// The scheduler's result is not checked. A failed call simply leaves the dictionary
        /// without those codes, and for a code that appears twice the first description is kept.
        /// </summary>
        private void InitializeStatusCodesAndNames()
        {
            DataTable statusCodes = new DataTable();

            string result = this.StaffScheduler.GetStatusCodesAndNames(ActiveConnection, ref statusCodes);

            foreach (DataRow row in statusCodes.Rows)
            {
                string code = row["kode"].ToString();

                if (!StatusDictionary.ContainsKey(code))
                    StatusDictionary[code] = row["beskrivelse_lang"].ToString();
            }
        }

        /// <summary>
        /// Always returns a category. An unknown id creates a placeholder that uses the id as both
        /// id and description, has no color, and is stored so that later lookups return the same
        /// instance.
        /// </summary>
        private cJobPersonellCategory GetPersonellCategory(string personellCategoryId)
        {
            cJobPersonellCategory persCat = null;

            if (this.PersonellCategories == null)
                this.PersonellCategories = new List<cJobPersonellCategory>();

            persCat = this.PersonellCategories.Find(category => category.ObjectId == personellCategoryId);

            if (persCat == null)
            {
                persCat = new cJobPersonellCategory(personellCategoryId, personellCategoryId);
                this.PersonellCategories.Add(persCat);
            }

            return persCat;
        }

        /// <summary>
        /// Reads active categories and gives each new one the next color in the list. Categories
        /// already present are skipped and do not use up a color. With the 29 colors listed, the
        /// thirtieth new category gets index 29 % 29 = 0 and reuses the first color.
        /// </summary>
        private void GetAllActivePersonellCategories()
        {
            int colorIndex = 0;
            DataTable allActivePersonellCategories = new DataTable();

            if (PersonellCategories == null)
                this.PersonellCategories = new List<cJobPersonellCategory>();

            string result = StaffScheduler.GetAllActivePersCat(ActiveConnection, ref allActivePersonellCategories);

            if (result != "OK")
                MessageBox.Show("Personell kategorier kunne ikke hentes fra databasen.");

            foreach (DataRow row in allActivePersonellCategories.Rows)
            {
                cJobPersonellCategory personellCategory = new cJobPersonellCategory(row["perskat_k"].ToString(), row["description"].ToString());

                if (!this.PersonellCategories.Exists(persCat => persCat.ObjectId == personellCategory.ObjectId))
                {
                    // Requires InitializeColorsForPersonellCategory to have run; with an empty or
                    // null color list this line fails.
                    personellCategory.Color = PersonellCategoryColors[colorIndex % PersonellCategoryColors.Count];
                    colorIndex++;

                    this.PersonellCategories.Add(personellCategory);
                }
            }
        }

        /// <summary>
        /// Fixed palette indexed in order by GetAllActivePersonellCategories, so adding, removing
        /// or reordering entries changes which category gets which color.
        /// </summary>
        private void InitializeColorsForPersonellCategory()
        {
            PersonellCategoryColors = new List<Color>();
            PersonellCategoryColors.Add(Colors.Azure);
            PersonellCategoryColors.Add(Colors.Bisque);
            PersonellCategoryColors.Add(Colors.BurlyWood);
            PersonellCategoryColors.Add(Colors.CadetBlue);
            PersonellCategoryColors.Add(Colors.LightSeaGreen);
            PersonellCategoryColors.Add(Colors.Coral);
            PersonellCategoryColors.Add(Colors.CornflowerBlue);
            PersonellCategoryColors.Add(Colors.Lavender);
            PersonellCategoryColors.Add(Colors.LemonChiffon);
            PersonellCategoryColors.Add(Colors.LightPink);
            PersonellCategoryColors.Add(Colors.LightSeaGreen);
            PersonellCategoryColors.Add(Colors.Cyan);
            PersonellCategoryColors.Add(Colors.DarkCyan);
            PersonellCategoryColors.Add(Colors.DarkGray);
            PersonellCategoryColors.Add(Colors.DarkKhaki);
            PersonellCategoryColors.Add(Colors.DarkMagenta);
            PersonellCategoryColors.Add(Colors.DarkOrange);
            PersonellCategoryColors.Add(Colors.DarkOrchid);
            PersonellCategoryColors.Add(Colors.DarkSeaGreen);
            PersonellCategoryColors.Add(Colors.DeepSkyBlue);
            PersonellCategoryColors.Add(Colors.DodgerBlue);
            PersonellCategoryColors.Add(Colors.ForestGreen);
            PersonellCategoryColors.Add(Colors.Gainsboro);
            PersonellCategoryColors.Add(Colors.Gold);
            PersonellCategoryColors.Add(Colors.Goldenrod);
            PersonellCategoryColors.Add(Colors.HotPink);
            PersonellCategoryColors.Add(Colors.Indigo);
            PersonellCategoryColors.Add(Colors.Ivory);
            PersonellCategoryColors.Add(Colors.LightSteelBlue);
        }

        /// <summary>
        /// Flattens the work orders into two tables handed to the scheduler in one DataSet: one row
        /// per work order, and one row per task that carries the work order's planned start and end
        /// and its UniqueId as AOID to link the rows.
        /// </summary>
        public Dictionary<string, string> SaveAllWorkOrdersAndResources(System.Collections.ObjectModel.Collection<cJobWorkOrder> plannedWorkOrders)
        {
            DataTable workOrdersDataTable = new DataTable("workorders");
            workOrdersDataTable.Columns.Add("OLDSTATUS", typeof(string));
            workOrdersDataTable.Columns.Add("STATUS", typeof(string));
            workOrdersDataTable.Columns.Add("EQUIPMENTID", typeof(string));
            workOrdersDataTable.Columns.Add("AOSID", typeof(string));
            workOrdersDataTable.Columns.Add("AOSCODE", typeof(string));
            workOrdersDataTable.Columns.Add("AOID", typeof(string));
            workOrdersDataTable.Columns.Add("AONAME", typeof(string));
            workOrdersDataTable.Columns.Add("FORFDATO", typeof(DateTime));
            workOrdersDataTable.Columns.Add("PLANNEDSTARTDATE", typeof(DateTime));
            workOrdersDataTable.Columns.Add("PLANNEDENDDATE", typeof(DateTime));
            workOrdersDataTable.Columns.Add("RESPFOREXEC", typeof(string));
            workOrdersDataTable.Columns.Add("UNIQUEJOBPLANID", typeof(string));
            workOrdersDataTable.Columns.Add("ALLOCATIONSTATUS", typeof(string));

            DataTable resourcesDataTable = new DataTable("resources");
            resourcesDataTable.Columns.Add("PERSON", typeof(string));
            resourcesDataTable.Columns.Add("STARTDATE", typeof(DateTime));
            resourcesDataTable.Columns.Add("ENDDATE", typeof(DateTime));
            resourcesDataTable.Columns.Add("HOURS", typeof(string));
            resourcesDataTable.Columns.Add("DAYOFWORK", typeof(DateTime));
            resourcesDataTable.Columns.Add("AOID", typeof(string));

            foreach (cJobWorkOrder row in plannedWorkOrders)
            {
                DataRow rowToAdd = workOrdersDataTable.NewRow();
                rowToAdd["OLDSTATUS"] = row.OldStatus;
                rowToAdd["STATUS"] = row.Status;
                rowToAdd["EQUIPMENTID"] = row.EquipmentId;
                rowToAdd["AOSID"] = row.SpecificationId;
                rowToAdd["AOSCODE"] = row.JobSpecificationK;
                rowToAdd["AOID"] = row.UniqueId;
                rowToAdd["AONAME"] = row.Name;
                rowToAdd["FORFDATO"] = row.StartDateTime;
                rowToAdd["PLANNEDSTARTDATE"] = row.StartWorkDateTime;
                rowToAdd["PLANNEDENDDATE"] = row.FinishedWorkDateTime;
                // RESPFOREXEC stays DBNull when no responsible person was resolved.
                if (row.ResponsibleForWorkDone != null)
                    rowToAdd["RESPFOREXEC"] = row.ResponsibleForWorkDone.Name;
                rowToAdd["UNIQUEJOBPLANID"] = row.UniqueId;
                rowToAdd["ALLOCATIONSTATUS"] = row.PlannedStatus;
                workOrdersDataTable.Rows.Add(rowToAdd);

                if (row.Tasks != null)
                {
                    foreach (cJobWorkOrderTask task in row.Tasks)
                    {
                        DataRow taskRow = resourcesDataTable.NewRow();
                        // Task.Resource must be set; SetWorkOrderTask only creates tasks that have
                        // one.
                        taskRow["PERSON"] = task.Resource.Id;
                        taskRow["STARTDATE"] = row.StartWorkDateTime;
                        taskRow["ENDDATE"] = row.FinishedWorkDateTime;
                        taskRow["HOURS"] = task.WorkTime;
                        taskRow["DAYOFWORK"] = task.PlannedDate;
                        taskRow["AOID"] = row.UniqueId;
                        resourcesDataTable.Rows.Add(taskRow);
                    }
                }

            }

            DataSet dataSetWithAllData = new DataSet();
            dataSetWithAllData.Tables.Add(workOrdersDataTable);
            dataSetWithAllData.Tables.Add(resourcesDataTable);
            Dictionary<string, string> newObjectIds = new Dictionary<string, string>();

            // The scheduler fills newObjectIds through the ref parameter. On a non-"OK" result the
            // raw result text is shown and whatever the dictionary holds is still returned.
            string result = StaffScheduler.SaveWorkOrders(ActiveConnection, dataSetWithAllData, ref newObjectIds);
            if (result != "OK")
            {
                MessageBox.Show(result);
            }

            return newObjectIds;
        }

        /// <summary>
        /// The scheduler fills the dictionary through the ref parameter; its string result is
        /// ignored, so a failure returns an empty or partly filled dictionary.
        /// </summary>
        public Dictionary<string, string> GetHeaderNamesForMaintenanceObjects()
        {
           Dictionary<string, string> headerNames = new Dictionary<string, string>();

           StaffScheduler.GetHeaderNamesForMaintenanceObjects(ActiveConnection, ref headerNames);

           return headerNames;
        }
        
        /// <summary>
        /// Treats only "OK" as "no earlier unplanned jobs". Any other answer, including an error
        /// message, returns true.
        /// </summary>
        public bool DoesEarlierNotPlannedJobsExistForWOS(string jsobjectid, string WOSname, DateTime duedate)
        {
            string result = StaffScheduler.DoesEarlierNotPlannedJobsExistForWOS(ActiveConnection, jsobjectid, WOSname, duedate);

            if (result != "OK")
            {
               return true;
            }

            return false;
        }
    }
}
