using System.Data.SqlClient;
using System.Windows.Forms;
using NordeNia;
using JTUserMessage;
using JTDBConn;


namespace WELDEBEX
{
  /// <summary>
  /// Nodes implement this to take part in cut, copy and paste.
  /// </summary>
  public interface ICutCopyPaste
  {
    /// <summary>
    /// Refreshes this node's cut state.
    /// </summary>
    void UpdateCutItem();
  }
  ///<summary>
  /// Node is drag and dropable
  ///</summary>
  public interface IDragDropAble
  {
    void UpdateDragItem();

    void UpdateDropItem();
    /// <summary>implemented by nodeHandler</summary>
    /// <param name="tonode">target node. you must check when drag on target</param>
    bool CheckDragTarget(cNodeType tonode);
  }
}
