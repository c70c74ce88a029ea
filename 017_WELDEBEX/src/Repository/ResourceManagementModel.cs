using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace WELDEBEX.Repository
{
    /// <summary>En periode fra StartTime til EndTime.</summary>
    public class cJobTimeInterval
    {
        public cJobTimeInterval(DateTime start, DateTime end)
        {
            StartTime = start;
            EndTime = end;
        }

        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }

        /// <summary>Hver dato i perioden, fra og med startdagen til og med sluttdagen.</summary>
        public List<DateTime> DatesInTimeInterval
        {
            get
            {
                List<DateTime> dates = new List<DateTime>();
                for (DateTime d = StartTime.Date; d <= EndTime.Date; d = d.AddDays(1))
                    dates.Add(d);
                return dates;
            }
        }
    }

    /// <summary>En personellkategori (perskat_k) med fargen den vises med.</summary>
    public class cJobPersonellCategory
    {
        public cJobPersonellCategory(string s_objectid, string s_description)
        {
            ObjectId = s_objectid;
            Description = s_description;
        }

        public string ObjectId { get; set; }
        public string Description { get; set; }
        public Color Color { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>En person som kan settes på arbeidsordrer.</summary>
    public class cJobResource
    {
        public cJobResource(string s_id, string s_name, cJobPersonellCategory category)
        {
            Id = s_id;
            Name = s_name;
            PersonellCategory = category;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public cJobPersonellCategory PersonellCategory { get; set; }
        /// <summary>"*" når personen hører til en annen enhet enn den som planlegges, ellers tom.</summary>
        public string IsFromAnotherDepartment { get; set; }
        /// <summary>Personen er ansvarlig for utførelsen av arbeidsordren som er valgt.</summary>
        public bool IsResponsible { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Ledig tid en dag (AvailableTime) og tiden som er satt av på arbeidsordren som vises (CurrentTime).</summary>
    public class cJobAvailability
    {
        public cJobAvailability(decimal availableTime, decimal currentTime)
        {
            AvailableTime = availableTime;
            CurrentTime = currentTime;
        }

        public decimal AvailableTime { get; set; }
        public decimal CurrentTime { get; set; }

        /// <summary>En oppgave endres fra oldWorkTime til newWorkTime timer: den ledige tiden endres like mye motsatt vei.</summary>
        public void UpdateAvailableTime(decimal oldWorkTime, decimal newWorkTime)
        {
            AvailableTime += oldWorkTime - newWorkTime;
        }
    }

    /// <summary>En person og den ledige tiden hans per dag (nøkkel: datoen som tekst, DateTime.ToString()).</summary>
    public class cJobResourceAvailability
    {
        public cJobResourceAvailability(cJobResource resource, Dictionary<string, cJobAvailability> availabilityForDates)
        {
            Resource = resource;
            AvailabilityForDates = availabilityForDates ?? new Dictionary<string, cJobAvailability>();
        }

        public cJobResource Resource { get; set; }
        public Dictionary<string, cJobAvailability> AvailabilityForDates { get; set; }
    }

    /// <summary>Behovet en arbeidsordre har for en personellkategori, og hvor mye av det som er satt av.</summary>
    public class cJobResourceNeed
    {
        public cJobPersonellCategory PersonellCategory { get; set; }
        public decimal NumberOfHours { get; set; }
        public decimal NumberOfResources { get; set; }
        public decimal NumberOfHoursAllocated { get; set; }
    }

    /// <summary>En person satt på en arbeidsordre en dag, med antall timer.</summary>
    public class cJobWorkOrderTask
    {
        public cJobResource Resource { get; set; }
        public DateTime PlannedDate { get; set; }
        public decimal WorkTime { get; set; }
    }

    /// <summary>En arbeidsordre i bemanningsplanleggingen, med utstyrsnivåene, oppgavene og ressursbehovet.</summary>
    public class cJobWorkOrder
    {
        /// <summary>En ny arbeidsordre har ingen oppgaver og ikke noe ressursbehov ennå.</summary>
        public cJobWorkOrder()
        {
            Tasks = new List<cJobWorkOrderTask>();
            ResourcesNeeded = new List<cJobResourceNeed>();
        }

        public string Id { get; set; }
        public string UniqueId { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public DateTime StartWorkDateTime { get; set; }
        public DateTime FinishedWorkDateTime { get; set; }
        public string Organization { get; set; }
        public string AreaGroup { get; set; }
        public string Area { get; set; }
        public string Group { get; set; }
        public string Unit { get; set; }
        public string Component { get; set; }
        public string SubComponent { get; set; }
        public string Part { get; set; }
        public string PlantStructure { get; set; }
        public string Priority { get; set; }
        public string Dependencies { get; set; }
        public string Duration { get; set; }
        public string Status { get; set; }
        public string OldStatus { get; set; }
        public string StatusName { get; set; }
        public string PlannedStatus { get; set; }
        public string SpecificationId { get; set; }
        public string JobSpecificationK { get; set; }
        public string EquipmentId { get; set; }
        public cJobResource ResponsibleForWorkDone { get; set; }
        public List<cJobWorkOrderTask> Tasks { get; set; }
        public List<cJobResourceNeed> ResourcesNeeded { get; set; }
        /// <summary>Brukeren har endret arbeidsordren siden den ble lest.</summary>
        public bool IsUpdatedByUser { get; set; }
    }
}
