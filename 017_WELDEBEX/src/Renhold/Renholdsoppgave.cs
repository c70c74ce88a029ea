#region Setup
using System;
#endregion
namespace WELDEBEX.Renhold
{
    /// <summary>
    /// A cleaning task: one ccromservice row (a task for a room of a building). The select
    /// reads the task rows under the alias cc, so callers can join rooms (probldrom) and add
    /// their own conditions and columns before "from ccromservice".
    /// </summary>
    public class Renholdsoppgave
    {
        public const string select_ccromservice = "select cc.* from ccromservice cc";
    }
}
