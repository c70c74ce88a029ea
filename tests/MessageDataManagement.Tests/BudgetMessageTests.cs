/*
 * Checks the budget message model in memory. Each test builds a stored BudgetMessage and passes it
 * through its JSON form into a BudgetMessageWithResources. It then reads and sets per-month hours,
 * checks the allocation rule against the estimate and the optimal start and completion window, and
 * spreads the estimate over that window. The last test writes the static cStartData.UserLanguage,
 * so it shares that setting with any other test that reads it.
 */
using System.Collections.Generic;
using System.Linq;
using DatabaseManager.Models;
using MessageDataManagement.Models;
using Newtonsoft.Json;
using NordeNia;
using Xunit;

namespace MessageDataManagement.Tests
{
    /// <summary>
    /// The message models without a database.
    /// </summary>
    public class BudgetMessageTests
    {
        /// <summary>
        /// Builds a message with Id 7, completion year 2027 and one resource estimate. Start and
        /// end may be null to give a message without a window.
        /// </summary>
        private static BudgetMessageWithResources Message(int? start, int? end, double estimate, params ResourceAllocation[] allocations)
        {
            var stored = new BudgetMessage
            {
                Id = 7,
                OptimalStartMonth = start,
                OptimalCompletionMonth = end,
                OptimalCompletionYear = 2027,
                ResourceEstimates = new List<ResourceEstimate> { new ResourceEstimate { EstimatedHours = estimate } },
                ResourceAllocations = allocations.ToList()
            };
            // As the handler hands a stored message to the screens: through its JSON form
            return JsonConvert.DeserializeObject<BudgetMessageWithResources>(JsonConvert.SerializeObject(stored));
        }

        [Fact]
        public void StoredMessageReadWithResourcesShowsHoursPerMonthAndChecksThem()
        {
            // The window runs from October to February, across the year end. The two allocations
            // add up to 30, which equals the estimate.
            var m = Message(10, 2, 30, new ResourceAllocation { Id = 1, Month = 1, Hours = 10 }, new ResourceAllocation { Id = 2, Month = 11, Hours = 20 });
            Assert.Equal(2, m.ResourceAllocations.Count);
            Assert.Equal(10, m.HoursJanuary);
            Assert.Equal(20, m.HoursNovember);
            Assert.Equal(0, m.HoursMarch);
            // The window wraps after December: 10, 11, 12, then 1, 2.
            Assert.Equal(new[] { 10, 11, 12, 1, 2 }, m.ValidMonths());
            Assert.True(m.HoursAllocationValid);

            // Setting a month's hours edits that month's allocation row or creates one. November's
            // existing row becomes Modified, and March gets a new Added row dated in the
            // completion year.
            m.HoursNovember = 0;
            m.HoursMarch = 20;
            Assert.Equal("Modified", m.ResourceAllocations.Single(a => a.Month == 11).StateText);
            Assert.Equal("Added", m.ResourceAllocations.Single(a => a.Month == 3).StateText);
            Assert.Equal(2027, m.ResourceAllocations.Single(a => a.Month == 3).Year);
            // The hours still add up to 30 (10 + 0 + 20), but March lies outside the October to
            // February window, so the allocation fails.
            Assert.False(m.HoursAllocationValid);
        }

        [Fact]
        public void AllocationRules()
        {
            // With no window, no allocations or only zero hours pass, while 30 hours in any month
            // fail.
            Assert.True(Message(null, null, 30).HoursAllocationValid);
            Assert.True(Message(null, null, 30, new ResourceAllocation { Month = 5, Hours = 0 }).HoursAllocationValid);
            Assert.False(Message(null, null, 30, new ResourceAllocation { Month = 5, Hours = 30 }).HoursAllocationValid);
            // Inside the March to May window, 20 hours against an estimate of 30 fail on the sum.
            Assert.False(Message(3, 5, 30, new ResourceAllocation { Month = 4, Hours = 20 }).HoursAllocationValid);
            // 10.4 + 20.3 = 30.7 against an estimate of 30.6 still passes, so the sum need not
            // match the estimate exactly.
            Assert.True(Message(3, 5, 30.6, new ResourceAllocation { Month = 4, Hours = 10.4 }, new ResourceAllocation { Month = 5, Hours = 20.3 }).HoursAllocationValid);
        }

        [Fact]
        public void HoursAreDispersedOverTheWindowWithTheRestInItsFirstMonth()
        {
            // The estimate of 100 over March to May gives 33 per month, and the remainder of 1
            // goes to March: 34, 33, 33. The earlier 4 hours in January are set to 0, and every
            // month of the year ends up with a row.
            var m = Message(3, 5, 100, new ResourceAllocation { Id = 1, Month = 1, Hours = 4 });
            m.DisperseHoursToMonths();
            Assert.Equal(new double[] { 0, 0, 34, 33, 33, 0, 0, 0, 0, 0, 0, 0 }, Enumerable.Range(1, 12).Select(i => m.ResourceAllocations.First(a => a.Month == i).Hours));
            Assert.True(m.HoursAllocationValid);

            // Without a start month nothing is spread and no rows are made.
            var none = Message(null, 5, 100);
            none.DisperseHoursToMonths();
            Assert.Empty(none.ResourceAllocations);
        }

        [Fact]
        public void NoEquipmentGivesEmptyLevelCodes()
        {
            // With no equipment the level code is an empty string, not null.
            Assert.Equal("", Message(3, 5, 0).Level1Code);
        }

        [Fact]
        public void DefectStatusIsDescribedInTheUserLanguage()
        {
            // Description gives the English text when the language is English, and falls back to
            // the Norwegian text when the English one is null.
            var status = new DefectStatusWithTranslation { DescriptionNo = "Åpen", DescriptionEn = "Open" };
            cStartData.UserLanguage = "English";
            try
            {
                Assert.Equal("Open", status.Description);
                status.DescriptionEn = null;
                Assert.Equal("Åpen", status.Description);
            }
            finally
            {
                // Sets the shared static language back to Norsk even when an assertion fails, so
                // later tests do not run in English.
                cStartData.UserLanguage = "Norsk";
            }
        }
    }
}
