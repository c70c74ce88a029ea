namespace SeldaNex
{
    /// <summary>
    /// A file to be added as a document or image: its path (what ToString gives) and the
    /// description shown for it.
    /// </summary>
    public class GARDETOFileList
    {
        public string path;
        public string description;

        public GARDETOFileList(string s_path, string s_description)
        {
            path = s_path;
            description = s_description;
        }

        public override string ToString()
        {
            return path;
        }
    }
}
