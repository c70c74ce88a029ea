/*
 * Supplies fixed user-facing error texts as static get-only properties, read without an instance.
 */
namespace DatabaseManager.Exceptions
{
    internal class ErrorMessages
    {
        public ErrorMessages()
        {
        }

        /// <summary>
        /// Initializers run once per type load, and with no setter the texts cannot be replaced at
        /// run time.
        /// </summary>
        public static string UserForPrincipalNotFoundError { get; } = "Finner ikke person knyttet til angitt bruker. Er kobling mellom bruker og person riktig konfigurert?";
        public static string ClientNotDesktopError { get; } = "Denne metoden er implementert for bruk i fra desktopklient. Denne klienten er ikke en desktopklient.";
        public static string UserIDForPrincipalNotFoundError { get; } = "Kunne ikke finne brukerid for pålogget bruker.";
    }
}
