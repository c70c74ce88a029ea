/*
 * Holds an empty class whose constructor does nothing.
 */
namespace SeldaNex
{
    public class cJTIDAIntegration
    {
        public cJTIDAIntegration()
        {
        }
    }
}
