// The installer's database step, run from the command line on this machine: JTApplication's
// installer (JTAppType=DortaZaInstall, SeldaNex.DortaZaInstall) reaches its "Update database" step
// only after its Oracle XE, tablespace and account steps, which belong to the Oracle host that the
// stand-in does not have. This runs that step as the installer does (its alias XE, which the
// program's App.config points at the stand-in's database), with the start's arguments.
using System;
using System.Reflection;
using NordeNia;

static class DortaZaInstallStep
{
    static void Main(string[] args)
    {
        // As JTStart.StartDravoRia before it returns the installer: the ini file, then the arguments.
        cStartData.JTArgs = new System.Collections.Hashtable();
        cStartData.ReadIniFile();
        foreach (string arg in args)
        {
            cStartData.ParseJTParameter(arg, "commandline");
        }
        JTUserMessage.cUserMessage.SuppressMessages = true;
        using (SeldaNex.DortaZaInstall installer = new SeldaNex.DortaZaInstall())
        {
            typeof(SeldaNex.DortaZaInstall).GetMethod("UpdateDravoRiaDatabase", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(installer, null);
        }
    }
}
