/*
 * A sender company, adding an OrgId string to SenderBase.
 */
namespace NS3459Export.Model
{
    public class Firma : SenderBase
    {
        public string OrgId { get; set; }
    }
}
