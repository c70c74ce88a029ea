using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using JTDBConn;
using WELDEBEX;
using Xunit;

namespace JTReports.Tests
{
    // Sets the program's connection (cActiveConn) as the database tests do: not side by side.
    [Collection("cActiveConn")]
    public class ReportTempletTests
    {
        private static cObject.PanQuery Where(string text, string type, string value)
        {
            return new cObject.PanQuery { fieldtext = text, fieldtype = type, fieldvalue = value };
        }

        [Fact]
        public void TempletPrintsItsTitleAndTheSelectionTwoToARow()
        {
            // The templet reads its paper size and logo through the program's connection.
            cActiveConn.ActiveConn = new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle");
            cJTReportTemplet report = new cJTReportTemplet("Vedlikeholdsplan");
            report.AddParameterForm(null, new ArrayList { Where("Avdeling", "TEXT", "DRIFT"), Where("Kun åpne", "CheckEdit", "J"), Where("Prosjekt", "TEXT", "P1") }, null);

            IList<string> lines = report.CreateDocument();
            Assert.Contains("Vedlikeholdsplan", lines);
            Assert.Contains("Avdeling:", lines);
            Assert.Contains("DRIFT", lines);
            Assert.Contains("Ja", lines);
            // Left column at x 10, right at x 310; the third criterion starts the next row.
            Assert.Equal(new[] { 10, 120, 310, 420, 10, 120 }, report.Bands.OfType<ReportHeaderBand>().Single().Controls.OfType<cJTXRText>().Select(c => c.Left));
        }
    }
}
