/*
 * Attachment grid for documents. Its buttons raise named events for adding, linking, showing,
 * inspecting and removing documents. The events about a chosen attachment are given DocumentCode,
 * which turns an attachment into the code the handlers use.
 */
using DatabaseManager.Models;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// The documents attached to a message. Documents are addressed by their object id
    /// (DocumentMetadata.Id).
    /// </summary>
    public class DocumentAttachmentGrid : AttachmentGridBase
    {
        public DocumentAttachmentGrid()
        {
            AddButton("Nytt dokument", (s, e) => RaiseEvent("AddNewDocument", null));
            AddButton("Koble til dokument", (s, e) => RaiseEvent("AddNewDocumentRelation", null));
            AddButton("Ny lenke", (s, e) => RaiseEvent("AddNewDocumentLink", null));
            AddButton("Vis", (s, e) => ShowChosen());
            // The method DocumentCode itself is passed, not a code, so the code is worked out from
            // whichever attachment it is applied to.
            AddButton("Egenskaper", (s, e) => RaiseEvent("ShowPropertiesForDocument", DocumentCode));
            AddButton("Fjern", (s, e) => RemoveChosen());
        }

        protected override void ShowChosen()
        {
            RaiseEvent("ShowDocument", DocumentCode);
        }

        private static string DocumentCode(MessageAttachment attachment)
        {
            // Uses the document's Id when metadata is loaded, otherwise the attachment's own id.
            // Metadata with Id 42 gives "42".
            return attachment.DocumentMetadata != null ? attachment.DocumentMetadata.Id.ToString() : attachment.AttachmentId.ToString();
        }
    }
}
