using System;
using JTDBConn;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Chooses the detail form of an object from its category: equipment, work orders, job
    /// specifications, users and profiles, documents, drawings, measures, outdoor plants, ISYE
    /// objects and codes have forms of their own; every other category uses the general object
    /// form, and no node the empty form. The form type names the form a window or panel shows: a
    /// window keeps its form while the type stays the same. New and search forms are typed by the
    /// event and the category ("NewJ", "SearchU"), the others by the category ("JGet").
    /// </summary>
    public static class cDetails
    {
        public static string GetDetailFormType(cDBConn conn, string s_category, cNodeType jtnode, string s_event)
        {
            if (jtnode == null)
            {
                return "EMPTY";
            }
            string s_cat = s_category ?? "";
            if (s_event != null && (s_event.StartsWith("New") || s_event.StartsWith("Search")))
            {
                return s_event + s_cat;
            }
            return s_cat + "Get";
        }

        public static cForm DetailType(cDBConn conn, cNodeType jtnode, string s_event)
        {
            return DetailType(conn, jtnode, s_event, false);
        }

        /// <summary>
        /// A new detail form for the node and event; b_sub makes it a form inside another form.
        /// </summary>
        public static cForm DetailType(cDBConn conn, cNodeType jtnode, string s_event, bool b_sub)
        {
            cForm frm;
            if (jtnode == null)
            {
                frm = new cEmptyForm(conn);
                frm.DetailType = "EMPTY";
                return frm;
            }
            string s_cat = jtnode.ObjectCategory ?? "";
            string s_var = "";
            GetNewCategory(s_event, ref s_cat, ref s_var);
            if (jtnode.NodeType == "STATIC")
            {
                frm = new cStaticForm(conn, jtnode, s_cat, s_event, b_sub);
            }
            else if (s_event == "Search")
            {
                frm = new cSearchForm(conn, jtnode, s_cat, s_event);
            }
            else if (s_cat == "U" || s_cat == "ADM")
            {
                frm = new cEquipForm(conn, jtnode, s_cat, s_event, b_sub);
            }
            else if (s_cat == "J")
            {
                frm = new cJobForm(conn, jtnode, s_cat, s_event);
            }
            else if (s_cat == "JS")
            {
                frm = new cJobSpecificationForm(conn, jtnode, s_cat, s_event, false);
            }
            else if (s_cat == "B" || s_cat == "P")
            {
                frm = new cUserForm(conn, jtnode, s_cat, s_event);
            }
            else if (s_cat == "D")
            {
                frm = new cDocForm(conn, jtnode, s_cat, s_event);
            }
            else if (s_cat.StartsWith("CADPLAN") || s_cat == "CPROCADPLAN")
            {
                frm = new cCadForm(conn, jtnode, s_cat, s_event);
            }
            else if (s_cat == "TILTAK")
            {
                frm = new Egenskapsbilder.cTiltakForm(conn, jtnode, s_cat, s_event);
            }
            else if (s_cat == "UTEANL" || s_cat == "UTEOBJ")
            {
                frm = new Egenskapsbilder.cUteAnleggForm(conn, jtnode, s_cat, s_event);
            }
            else if (s_cat.StartsWith("ISYE"))
            {
                frm = new cISYEPropForm(conn, jtnode, s_cat, s_event);
            }
            else if (s_cat.StartsWith("KODE"))
            {
                frm = new cGARDETOCodeForm(conn, jtnode, s_cat, s_event);
            }
            else
            {
                frm = new cObjectForm(conn, jtnode, s_cat, s_event);
            }
            if (!frm.IsDisposed)
            {
                frm.DetailType = GetDetailFormType(conn, s_cat, jtnode, s_event);
                frm.SubForm = b_sub;
            }
            return frm;
        }

        /// <summary>
        /// The category (and variant) of what a "New_..." event makes on the node's object (an
        /// equipment, a property ...): New_Defect a defect (F), New_NonConf a deviation (A), both
        /// rows of t119feil on that object. Other events keep the node's category.
        /// </summary>
        public static void GetNewCategory(string s_event, ref string s_category, ref string s_variant)
        {
            if (s_event == "New_Defect")
            {
                s_category = "F";
                s_variant = "DEFECT";
            }
            else if (s_event == "New_NonConf")
            {
                s_category = "A";
                s_variant = "NONCONF";
            }
        }
    }
}
