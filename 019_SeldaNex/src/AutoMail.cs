using System.Collections;
using System.IO;
using EMailManagement.Controllers;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// The automatic e-mail for a saved work order ("J") or defect (any other category), by the
    /// mail setup of 004 (MailController): whether it is to be sent, its attachment, sending, and
    /// the defects and work orders related to the object (RelatedObjects), which may have mails
    /// of their own.
    /// </summary>
    public class AutoMail
    {
        private MailController controller;
        private cNodeType mailnode;

        public AutoMail(cObject objsaved)
        {
            string s_type = objsaved.ObjectCategory == "J" ? "J" : "F";
            controller = new MailController(s_type, objsaved.ObjectID, true);
            mailnode = new cNodeType();
            mailnode.NodeCode = objsaved.ObjectID;
            mailnode.ObjectCategory = objsaved.ObjectCategory;
        }

        public bool SendEMailOK
        {
            get { return controller.MailMessage.SendEMailOK; }
        }

        public bool NeedAttachment
        {
            get { return controller.MailMessage.NeedAttachment; }
        }

        public cNodeType MailNode
        {
            get { return mailnode; }
        }

        public MemoryStream Attachment
        {
            get { return controller.MailMessage.Attachment; }
            set { controller.MailMessage.Attachment = value; }
        }

        public string SendEMail()
        {
            return controller.SendEMail();
        }

        /// <summary>
        /// Nodes for the related defects (category F) and work orders (category J).
        /// </summary>
        public ArrayList RelatedObjects
        {
            get
            {
                ArrayList al = new ArrayList();
                AddNodes(al, controller.MailMessage.RelatedDefects, "F");
                AddNodes(al, controller.MailMessage.RelatedWorkOrders, "J");
                return al;
            }
        }

        private static void AddNodes(ArrayList al, System.Collections.Generic.List<string> ids, string s_category)
        {
            if (ids == null)
            {
                return;
            }
            foreach (string s_id in ids)
            {
                cNodeType node = new cNodeType();
                node.NodeCode = s_id;
                node.ObjectCategory = s_category;
                al.Add(node);
            }
        }
    }
}
