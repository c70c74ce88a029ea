/*
 * Holds one budget row for export: account, project, text codes and twelve monthly costs.
 */
using System;

namespace ZendeRo.Models
{
    public class BudgetMessageExportLine
    {
        public int? Account { get; set; }
        public string ResponsibleDepartment { get; set; }
        public string Object { get; set; }
        public int? Project { get; set; }
        public string WorkOrderCode { get; set; }
        public string Activity { get; set; }
        /// <summary>
        /// Fixed at twelve entries; only the values can be set, not the array itself.
        /// </summary>
        public decimal[] MonthCosts { get; } = new decimal[12];

    }
}
