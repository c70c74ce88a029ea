using System;
using System.Collections.Generic;

namespace JobPlanGeneration
{
    /// <summary>
    /// Forfallsdatoene til en jobbspesifikasjon: fra neste forfall (forfdato), med intervallet
    /// tidant i enheten tidant_enh, fram til horisonten.
    /// </summary>
    public static class JobPlanDates
    {
        /// <summary>
        /// Neste dato etter d_date med intervallet. Enheten leses fra første bokstav:
        /// D dager, U/W uker, M måneder, Å/A/Y år. En ukjent enhet eller et intervall under 1
        /// gir ArgumentException.
        /// </summary>
        public static DateTime AddInterval(DateTime d_date, int i_interval, string s_unit)
        {
            if (i_interval < 1)
                throw new ArgumentException("Interval must be at least 1: " + i_interval);
            string s_u = (s_unit ?? "").Trim().ToUpper();
            switch (s_u.Length > 0 ? s_u[0] : ' ')
            {
                case 'D': return d_date.AddDays(i_interval);
                case 'U':
                case 'W': return d_date.AddDays(7 * i_interval);
                case 'M': return d_date.AddMonths(i_interval);
                case 'Å':
                case 'A':
                case 'Y': return d_date.AddYears(i_interval);
                default: throw new ArgumentException("Unknown interval unit: " + s_unit);
            }
        }

        /// <summary>
        /// Forfallene fra d_first (med) til og med d_until. Med månedsintervall regnes hvert forfall
        /// fra første dato, slik at 31. januar + 1 måned gir 28./29. februar og så 31. mars.
        /// </summary>
        public static List<DateTime> DueDates(DateTime d_first, int i_interval, string s_unit, DateTime d_until)
        {
            List<DateTime> dates = new List<DateTime>();
            DateTime d = d_first;
            for (int n = 1; d <= d_until; n++)
            {
                dates.Add(d);
                d = AddInterval(d_first, i_interval * n, s_unit);
            }
            return dates;
        }
    }
}
