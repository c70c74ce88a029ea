using WELDEBEX;

namespace SeldaNex
{
    public partial class cJTEvent
    {
        /// <summary>
        /// Runs s_event on the object with id s_objectid in category s_category; s_name, when
        /// given, is the object's name.
        /// </summary>
        public string PerformEvent(string s_event, string s_category, string s_objectid, string s_name)
        {
            cNodeType jtnode = new cNodeType();
            jtnode.ObjectCategory = s_category;
            jtnode.NodeCode = s_objectid;
            jtnode.NodeName = s_name;
            jtnode.DspName = s_name;
            return PerformEvent(s_event, jtnode);
        }
    }
}
