/*
 * Fixed extended-data application names; Analyzer searches only sections registered under one of
 * these four for a legacy key.
 */
using System;

namespace GaldeVik
{
    /// <summary>
    /// Names of legacy IDs
    /// </summary>
    public static class CadLegacyAppNames
    {
        public const string Room = "ITS_DB_ROOMS";
        public const string Building = "FMT_FS_BUILDING";
        public const string Land = "FMT_FS_LAND";
        public const string Object = "FMP_FS_OBJECT";
    }
}
