/*
 * Pairs a text code with its text in the user's language.
 */
namespace ElvoVel.BaseReport.Model
{
    public class LocalizedText
    {
        public string TextCode { get; set; }
        public string Text { get; set; }
    }
}
