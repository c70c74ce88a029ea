using DatabaseManager.Models;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// The images attached to a message. An image is shown by its image id and its properties by
    /// its object id; "Slett bilde" deletes the chosen images themselves from the database.
    /// </summary>
    public class ImageAttachmentGrid : AttachmentGridBase
    {
        public ImageAttachmentGrid()
        {
            AddButton("Nytt bilde", (s, e) => RaiseEvent("AddNewImage", null));
            AddButton("Koble til bilde", (s, e) => RaiseEvent("AddNewImageRelation", null));
            AddButton("Vis", (s, e) => ShowChosen());
            AddButton("Egenskaper", (s, e) => RaiseEvent("ShowPropertiesForImage", ObjectCode));
            AddButton("Fjern", (s, e) => RemoveChosen());
            AddButton("Slett bilde", (s, e) => DeleteChosen());
        }

        protected override void ShowChosen()
        {
            RaiseEvent("ShowImage", a => a.DocumentMetadata != null ? a.DocumentMetadata.ImageId.ToString() : "0");
        }

        private void DeleteChosen()
        {
            // The images are deleted by the host (DeleteImageFromDb); their links leave the list.
            SetChosenAttachments();
            if (ChosenAttachments.Count > 0)
            {
                RaiseEvent("DeleteImageFromDb", ObjectCode);
                RemoveChosen(true);
            }
        }

        private static string ObjectCode(MessageAttachment attachment)
        {
            return attachment.DocumentMetadata != null ? attachment.DocumentMetadata.Id.ToString() : attachment.AttachmentId.ToString();
        }
    }
}
