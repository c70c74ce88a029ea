/*
 * Checks the planning view's template selector and value converters with plain objects, with no
 * window or database. Select builds a grid cell whose row is the work order and whose column Tag
 * holds the column's date, and returns the template the selector picks. The five templates are
 * distinct instances, so Assert.Same tells which one was chosen. The converter tests call Convert
 * directly with the values array a multi-binding would pass.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Grid;
using WELDEBEX.Repository;
using Xunit;

namespace JTWPFControls.Tests
{
    public class ViewModelTemplateSelectorTests
    {
        /// <summary>
        /// Five separate instances, compared by reference, stand for the selector's five templates.
        /// </summary>
        private static readonly DataTemplate Available = new DataTemplate(), Busy = new DataTemplate(),
            Ready = new DataTemplate(), Started = new DataTemplate(), Holiday = new DataTemplate();

        private static cJobWorkOrderTask Task(cJobResource resource, DateTime day, decimal hours)
        {
            return new cJobWorkOrderTask { Resource = resource, PlannedDate = day, WorkTime = hours };
        }

        private static DataTemplate Select(cJobWorkOrder workOrder, DateTime columnDate)
        {
            var selector = new ViewModelTemplateSelector
            {
                WorkOrderTemplateAvailable = Available, WorkOrderTemplateBusy = Busy, WorkOrderTemplateReady = Ready,
                WorkOrderTemplateWorkStarted = Started, WorkOrderTemplateHoliday = Holiday
            };
            var cell = new EditGridCellData { RowData = new RowData { Row = workOrder }, Column = new GridColumn { Tag = columnDate } };
            return selector.SelectTemplate(cell, null);
        }

        [Fact]
        public void DayColumnShowsTheOrdersStateOnTheDaysItCovers()
        {
            // 2026-12-14 is a Monday.
            var monday = new DateTime(2026, 12, 14);
            var person = new cJobResource("1", "Per", null);
            // One task at hour 7 of Monday for 4 hours: the Monday column shows Busy for status A,
            // and the Tuesday column shows Available.
            var oneTask = new cJobWorkOrder { Status = "A", PlannedStatus = "A", Tasks = new List<cJobWorkOrderTask> { Task(person, monday.AddHours(7), 4) } };
            Assert.Same(Busy, Select(oneTask, monday));
            Assert.Same(Available, Select(oneTask, monday.AddDays(1)));

            // Several tasks cover every day from the first to the last, gaps included.
            var spread = new cJobWorkOrder { Status = "R", PlannedStatus = "K", Tasks = new List<cJobWorkOrderTask> { Task(person, monday.AddDays(3), 2), Task(person, monday, 2) } };
            Assert.Same(Ready, Select(spread, monday.AddDays(1)));
            Assert.Same(Available, Select(spread, monday.AddDays(4)));

            // Without tasks the order's own start and end bound it; status comes before the weekend.
            var noTasks = new cJobWorkOrder { Status = "S", StartDateTime = monday.AddDays(4), EndDateTime = monday.AddDays(5), Tasks = new List<cJobWorkOrderTask>() };
            Assert.Same(Started, Select(noTasks, monday.AddDays(5)));
            Assert.Same(Holiday, Select(noTasks, monday.AddDays(6)));
            Assert.Same(Available, Select(noTasks, monday.AddDays(3)));
        }
    }

    public class ConverterTests
    {
        [Fact]
        public void AvailableTimeIsRatedByTheDaysFreeHours()
        {
            var day = new DateTime(2026, 12, 15);
            var hours = new Dictionary<string, cJobAvailability>();
            // In the values array the second item is the hours dictionary, keyed by
            // day.ToString(), and the third is the day.
            Func<object> rate = () => new AvailableTimeConverter().Convert(new object[] { null, hours, day }, typeof(object), null, null);

            // With no entry for the day the result is true.
            Assert.Equal(true, rate());
            // Free hours to result: 0 gives 0, -1.5 gives -1, 3.5 gives 1, 4 gives 2 and 8 gives
            // true; the results are boxed ints and a bool.
            var expected = new Dictionary<decimal, object> { { 0m, 0 }, { -1.5m, -1 }, { 3.5m, 1 }, { 4m, 2 }, { 8m, true } };
            foreach (var pair in expected)
            {
                hours[day.ToString()] = new cJobAvailability(pair.Key, 0);
                Assert.Equal(pair.Value, rate());
            }
        }

        [Fact]
        public void HoursCellShowsTheResourcesTaskOnThatDay()
        {
            var day = new DateTime(2026, 12, 15);
            var per = new cJobResource("1", "Per", null);
            var kari = new cJobResource("2", "Kari", null);
            var workOrder = new cJobWorkOrder { Tasks = new List<cJobWorkOrderTask> {
                new cJobWorkOrderTask { Resource = per, PlannedDate = day.AddDays(1), WorkTime = 2 },
                new cJobWorkOrderTask { Resource = kari, PlannedDate = day.AddHours(8), WorkTime = 7.5m } } };
            var converter = new WorkOrderHoursForResourceConverter();

            // The second resource's task falls on the day at hour 8, so the time of day is ignored
            // and 7.5 is shown in the current culture's format; the first resource's task is on
            // the next day, so its cell is empty.
            Assert.Equal(7.5m.ToString(), converter.Convert(new object[] { null, workOrder, day, kari }, typeof(string), null, null));
            Assert.Equal("", converter.Convert(new object[] { null, workOrder, day, per }, typeof(string), null, null));
        }

        [Fact]
        public void OnlyANonZeroNumberCountsAsAValue()
        {
            var converter = new ValueDifferentFromNull();
            // Only a nonzero decimal gives true; zero, a string and null all give false.
            Assert.Equal(true, converter.Convert(7.5m, typeof(bool), null, null));
            Assert.Equal(false, converter.Convert(0m, typeof(bool), null, null));
            Assert.Equal(false, converter.Convert("x", typeof(bool), null, null));
            Assert.Equal(false, converter.Convert(null, typeof(bool), null, null));
        }

        [Fact]
        public void UnsetDatesShowIngen()
        {
            var day = new DateTime(2026, 12, 15, 9, 30, 0);
            // The year-1 DateTime counts as unset and shows Ingen; any other date shows as a short
            // date without its time.
            Assert.Equal("Ingen", new DateToStringConverter().Convert(new DateTime(1, 1, 1), typeof(string), null, null));
            Assert.Equal(day.ToShortDateString(), new DateToStringConverter().Convert(day, typeof(string), null, null));

            var allocated = new AllocatedDateToStringConverter();
            var workOrder = new cJobWorkOrder { StartWorkDateTime = day, Tasks = new List<cJobWorkOrderTask>() };
            // Without tasks the result is Ingen even though StartWorkDateTime is set; once a task
            // is added, its PlannedDate gives the date.
            Assert.Equal("Ingen", allocated.Convert(workOrder, typeof(string), null, null));
            workOrder.Tasks.Add(new cJobWorkOrderTask { PlannedDate = day });
            Assert.Equal(day.ToShortDateString(), allocated.Convert(workOrder, typeof(string), null, null));
        }
    }
}
