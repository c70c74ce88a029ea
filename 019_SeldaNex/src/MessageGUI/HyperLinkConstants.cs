/*
 * Holds eight pairs of public string constants with no behaviour, each joining a tag value to a
 * Norwegian description text. Code that uses them can keep the tag as the identifier and show the
 * matching description as the label.
 */
namespace SeldaNex.MessageGUI
{
    public class HyperLinkConstants
    {
        /// <summary>
        /// Because these are const, their values are copied into any assembly compiled against
        /// them, so changing one here needs those callers rebuilt as well.
        /// </summary>
        public const string TeamLederIncomingTag = "TeamLeaderIncoming";
        public const string TeamLederIncomingDescription = "Teamleader – Innkommende saker (Registrert / til behandling)";

        public const string ResponsibleLeaderIncomingTag = "ResponsibleLeaderIncoming";
        public const string ResponsibleLeaderIncomingDescription = "Fagansvarlig – Innkommende saker (Registrert / til behandling)";

        public const string EvaluationResponsibleIncomingTag = "EvaluationResponsibleIncoming";
        public const string EvaluationResponsibleIncomingDescription= "Utredningsansvarlig – Innkommende saker (Registrert / til behandling)";

        public const string EvaluationResponsibleOrResponsibleLeaderTag = "EvaluationResponsibleOrResponsibleLeader";
        public const string EvaluationResponsibleOrResponsibleLeaderDescription = "Fagansvarlig – Under behandling av meg eller min enhet";

        public const string EvaluationResponsibleInProgressTag = "EvaluationResponsibleInProgress";
        public const string EvaluationResponsibleInProgressDescription = "Utredningsansvarlig – Under behandling av meg";

        public const string ResponsibleLeaderRecommandationsTag = "ResponsibleLeaderRecommandations";
        public const string ResponsibleLeaderRecommandationsDescription = "Fagansvarlig – Anbefalinger";

        public const string AllStatusesTag = "AllStatuses";
        public const string AllStatusesDescription = "Oversikt alle saker, alle statuser";

        /// <summary>
        /// Unlike the other tags, this value keeps the Tag suffix, so any text comparison must use
        /// DecidedTag exactly, not Decided.
        /// </summary>
        public const string DecidedTag = "DecidedTag";
        public const string DecidedDescription = "Rebudsjettering";

    }
}
