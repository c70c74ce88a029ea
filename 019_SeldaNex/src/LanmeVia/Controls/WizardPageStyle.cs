namespace LanmeVia.Controls
{
    /// <summary>
    /// Determines the style of pages in a wizard.
    /// </summary>
    public enum WizardPageStyle { Standard, Welcome, Finish, Custom };
}
