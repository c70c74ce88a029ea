/*
 * Pairs a text code with its translated text, one entry per row.
 */
namespace JTReports
{
    public class LocalizedText
    {
        public string TextCode { get; set; }
        public string Text { get; set; }
    }
}
