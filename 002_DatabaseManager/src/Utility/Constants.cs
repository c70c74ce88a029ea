/*
 * Groups fixed code strings by domain in nested static classes, so callers compare against named
 * constants instead of literals.
 */
namespace DatabaseManager.Utility
{
    public static class Constants
    {
        public static class MessageStatuses
        {
            /// <summary>
            /// Being const, these values are compiled into callers. The longest, "NREC", fits the
            /// five-character StatusCode column, and Draft alone makes MessageBase.IsDeletable
            /// true.
            /// </summary>
            public const string Draft = "D";
            public const string Registered = "R";
            public const string Parked = "PA";
            public const string NotRecommended = "NREC";
            public const string Recommended = "REC";
            public const string PreProgress = "PP";
            public const string InProgress = "IP";
            public const string Executed = "EX";
            public const string Decided = "DEC";
            public const string Set = "S";
            public const string BudgetProposition = "BP";
            public const string OrderDraft = "OD";
            public const string Rebudgeted = "RB";
        }

        public static class PersonStatuses
        {
            public const string Active = "A";
            public const string InActive = "I";
        }

        public static class PriorityCategories
        {
            /// <summary>
            /// Unlike the status codes, these run up to ten characters, as "BUDGET_INT" shows.
            /// </summary>
            public const string WorkOrders = "J";
            public const string Budget = "BUDGET";
            public const string BudgetInternal = "BUDGET_INT";
            public const string Defects = "F";
            public const string MeasurementData = "MALED";
        }
    }
}
