/*
 * Builds a one-band label in the constructor: a 180×180 QR picture at the top, then the node's
 * name at y 185 and its code at y 205, all inside a band 230 high.
 */
using System.Drawing;
using System.IO;
using DevExpress.XtraReports.UI;
using QRCoder;
using WELDEBEX;

namespace JTReports
{
    /// <summary>
    /// Etikett med QR-kode for objektet noden peker på: koden holder objekt-id-en (NodeCode),
    /// under den står navnet og id-en.
    /// </summary>
    public class QRCodeReport : XtraReport
    {
        public QRCodeReport(cNodeType jtnode)
        {
            DetailBand detail = new DetailBand();
            detail.Height = 230;

            XRPictureBox pbCode = new XRPictureBox();
            pbCode.Location = new Point(0, 0);
            pbCode.Width = 180;
            pbCode.Height = 180;
            // StretchImage scales whatever pixel size the generator produces to 180×180.
            pbCode.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;
            // A null NodeCode is encoded as an empty string, so the generator always gets a value.
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(jtnode.NodeCode ?? "", QRCodeGenerator.ECCLevel.M))
            {
                // GetGraphic(10) draws 10 pixels per module as PNG bytes. The generator and the QR
                // data are disposed at the end of the block, after the Bitmap has been built.
                pbCode.Image = new Bitmap(new MemoryStream(new PngByteQRCode(data).GetGraphic(10)));
            }

            cJTXRText txName = new cJTXRText();
            txName.Location = new Point(0, 185);
            txName.Width = 300;
            txName.Text = jtnode.NodeName;

            cJTXRText txCode = new cJTXRText();
            txCode.Location = new Point(0, 205);
            txCode.Width = 300;
            txCode.Text = jtnode.NodeCode;

            detail.Controls.AddRange(new XRControl[] { pbCode, txName, txCode });
            Bands.Add(detail);
        }
    }
}
