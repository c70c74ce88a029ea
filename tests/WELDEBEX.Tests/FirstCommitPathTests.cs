/*
 * Checks that the measure search uses the shared simple-search builder, and that the job plan view
 * SQL arrives with its week placeholder already filled in.
 */
using System.Collections;
using WELDEBEX;
using WELDEBEX.Objektklasser;
using Xunit;

namespace WELDEBEX.Tests
{
    /// <summary>Regler i filene fra første versjon som bygger på de nye klassene.</summary>
    public class FirstCommitPathTests
    {
        [Fact]
        public void MeasureSearchGoesThroughTheCommonSimpleSearch()
        {
            cObject.PanQuery q = new cObject.PanQuery();
            q.tablename = "t274tiltak";
            q.fieldname = "beskrivelse";
            q.fieldtype = "TEKST";
            cUserQuery qry = new cUserQuery();
            qry.QryList = new ArrayList { q };

            // The search word is upper-cased and wrapped in % on both sides. Against
            // upper(beskrivelse), "tak" therefore matches any description that contains TAK in any
            // letter case.
            Assert.Equal("(upper(beskrivelse) like '%TAK%')", Tiltak.BuildSimpleSearchWhere("tak", qry, "TILTAK"));
        }

        [Fact]
        public void JobPlanViewNeverKeepsTheWeekPlaceholder()
        {
            string s_sql = cJobPlanRow.JobPlanViewFields;

            Assert.DoesNotContain("replacetextweek", s_sql);
            Assert.Contains("as dsp_week from t100jobbplan jp", s_sql);
        }
    }
}
