/*
 * Checks two static helpers of RelatedJob on hand-built jobs: the personnel-hours summary a
 * superior job gets from itself and its related jobs, and the error mark SetUserMessage puts on a
 * related job starting after its superior finishes.
 */
using System;
using System.Collections.Generic;
using ElvoVel.WorkOrderReport.Model;
using SeldaNex.RelatedJobs.Model;
using Xunit;

namespace SeldaNex.Tests
{
    /// <summary>
    /// The related jobs window's model: the totals of a superior job and its related jobs, and the
    /// date checks of a related job against its superior.
    /// </summary>
    public class RelatedJobTests
    {
        /// <summary>
        /// Builds a job with exactly one resource set holding one personnel line, so its estimated
        /// hours are exactly the given hours.
        /// </summary>
        private static RelatedJob Job(int id, string status, decimal hours)
        {
            WorkOrderResources resources = new WorkOrderResources(id.ToString());
            resources.Personnell = new List<ResourcePersonnell> { new ResourcePersonnell { HoursEstimated = hours } };
            return new RelatedJob { ID = id, Status = status, Resources = new List<WorkOrderResources> { resources } };
        }

        [Fact]
        public void PersonnelSummaryTakesEachRelatedJobsHoursFromItsOwnResources()
        {
            RelatedJob superior = Job(100, "P", 4m);
            List<RelatedJob> related = new List<RelatedJob> { Job(200, "P", 3m), Job(300, "P", 2.5m) };

            RelatedJob.SetPersonnellResourcesSummary(superior, related);

            Assert.Equal(4m, superior.SuperiorHoursPlanned);
            // Sub hours add the related jobs' own lines, 3 + 2.5 = 5.5, and the package adds the
            // superior's 4 to that, giving 9.5.
            Assert.Equal(5.5m, superior.SubHoursPlanned);
            Assert.Equal(9.5m, superior.PackageHoursPlanned);
        }

        [Fact]
        public void RelatedJobStartingAfterTheSuperiorsFinishIsAnError()
        {
            // The first pair carries only estimated dates on a status C superior, the second only
            // planned dates on a status P superior; in both, the follower starts two days after
            // its superior's finish.
            RelatedJob ordered = new RelatedJob { Status = "C", EstimatedStartDate = new DateTime(2024, 3, 1), EstimatedFinishDate = new DateTime(2024, 3, 10) };
            RelatedJob afterOrdered = new RelatedJob { Status = "P", EstimatedStartDate = new DateTime(2024, 3, 12) };
            RelatedJob planned = new RelatedJob { Status = "P", PlannedStartDate = new DateTime(2024, 3, 1), PlannedFinishDate = new DateTime(2024, 3, 10) };
            RelatedJob afterPlanned = new RelatedJob { Status = "P", PlannedStartDate = new DateTime(2024, 3, 12) };

            RelatedJob.SetUserMessage(ordered, afterOrdered, "Plan");
            RelatedJob.SetUserMessage(planned, afterPlanned, "Plan");

            Assert.Equal("Error", afterOrdered.UserMessageType);
            Assert.Equal("Error", afterPlanned.UserMessageType);
        }
    }
}
