/*
 * Opens the properties form for a work order or job specification by raising a "Get" event through
 * cJTEvent. DefineAndFillNode turns the saved status, object id and specification code into a node
 * describing the object. DefineAndFillArrayList then stamps the event name on that node and wraps
 * it as the only event argument.
 */
using NordeNia;
using System;
using System.Collections;


namespace SeldaNex
{
    class OpenPropertiesGUI : IOpenPropertiesGUI
    {
        public OpenPropertiesGUI()
        {
        }

        public void OpenWorkOrderProperties(CommonLibraries.DatabaseManager.DatabaseHandler conn, string savedstatus, string objectid, string jobSpesificationCode)
        {
            // Both checks run before any node is built, so an empty id or status fails without
            // touching the event system.
            if (string.IsNullOrEmpty(objectid))
                throw new Exception("No objectid set");
            if (string.IsNullOrEmpty(savedstatus))
                throw new Exception("No status set");

            string thisEvent = "Get";
            WELDEBEX.cNodeType node = DefineAndFillNode(savedstatus, objectid, jobSpesificationCode);
            ArrayList arguments = DefineAndFillArrayList(node, thisEvent);
            // UseSameForm is false, so each call opens its own properties form; the conn parameter
            // goes unused in favour of the active connection.
            cJTEvent x = new cJTEvent(JTDBConn.cActiveConn.ActiveConn) { UseSameForm = false };
            x.PerformEvent(thisEvent, arguments);
        }

        private WELDEBEX.cNodeType DefineAndFillNode(string savedstatus, string objectid, string jobSpesificationCode)
        {

            WELDEBEX.cNodeType node = new WELDEBEX.cNodeType();
            // Statuses "B" and "F" both give category "JS" and leave NodeType unset. Every other
            // status, including unknown codes, is treated as a work order with category "J".
            switch (savedstatus)
            {
                case "B":
                    node.ObjectCategory = "JS";
                    break;
                case "F":
                    node.ObjectCategory = "JS";
                    break;
                default:
                    node.ObjectCategory = "J";
                    node.NodeType = "WORKORDER";
                    break;
            }

            node.NodeCode = objectid;
            // The job variant is resolved from the specification code and the saved status
            // together, with empty strings for the other two inputs.
            node.ObjectCatType = NordeNia.cFunctions.GetJobVariant("", jobSpesificationCode, savedstatus, "");
            return node;
        }

        private ArrayList DefineAndFillArrayList(WELDEBEX.cNodeType node, string thisevent)
        {
            ArrayList arguments = new ArrayList();
            arguments.Add(node);
            // The node's NodeEvent and the name passed to PerformEvent both come from the caller's
            // thisEvent, so they always match.
            node.NodeEvent = thisevent;
            return arguments;
        }
    }
}
