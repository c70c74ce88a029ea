/*
 * Receives the OLE drag-and-drop callbacks for one control and turns a drop into events. On enter
 * it looks for dropped file paths (CF_HDROP) and, failing those, for virtual file descriptors, and
 * accepts the drag as a copy only when some name is found. On drop it raises FilenameDropped for
 * each path, or fetches each descriptor's FileContents and raises StreamDropped or StorageDropped.
 * The owner control is told of every step and activated after the drop. Each storage medium
 * fetched is released in a finally block once its names or content have been handed on.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace JTWin32
{
    /// <summary>
    /// Raised for a virtual file whose content the source gives as a stream; filename is the name
    /// from its descriptor.
    /// </summary>
    public delegate void StreamDroppedHandler(object sender, string filename, NativeMethods.IStream stream);

    public delegate void StorageDroppedHandler(object sender, string filename, NativeMethods.IStorage storage);

    /// <summary>
    /// Raised once for each path in a CF_HDROP drop.
    /// </summary>
    public delegate void FilenameDroppedHandler(object sender, string filename);

    /// <summary>
    /// A control that takes drops through FileDropTarget and is told of each step.
    /// </summary>
    public interface IDropTargetControl
    {
        /// <summary>
        /// Called after every drop, once all events for it have been raised.
        /// </summary>
        void Activate();

        /// <summary>
        /// Given the first name found, either a file path or a descriptor name.
        /// </summary>
        void DragEnter(string filename);

        void DragOver();

        void DragLeave();

        /// <summary>
        /// Called at the start of a drop, before any event is raised.
        /// </summary>
        void DragDrop();
    }

    /// <summary>
    /// OLE drop target for a control. Dropped files (CF_HDROP) are reported by name; dropped
    /// virtual files, such as mails or attachments dragged from a mail program
    /// (FileGroupDescriptorW with FileContents), are reported with their content as a stream or
    /// as a structured storage.
    /// </summary>
    public class FileDropTarget : NativeMethods.IOleDropTarget
    {
        /// <summary>
        /// Byte size of one FILEDESCRIPTORW entry; its name field starts 72 bytes into the entry.
        /// </summary>
        const int FileDescriptorSize = 592;
        const int FileNameOffset = 72;
        /// <summary>
        /// Characters reserved for each path read through DragQueryFile.
        /// </summary>
        const int MaxPath = 260;

        readonly IDropTargetControl owner;

        public event StreamDroppedHandler StreamDropped;

        public event StorageDroppedHandler StorageDropped;

        public event FilenameDroppedHandler FilenameDropped;

        public FileDropTarget(IDropTargetControl owner)
        {
            this.owner = owner;
        }

        public int OleDragEnter(ComTypes.IDataObject pDataObj, int grfKeyState, long pt, ref int pdwEffect)
        {
            // Uses the same lookup as the drop, so a drag is accepted only when a drop would find
            // something to report. The owner is given only the first name.
            string[] names = GetFileNames(pDataObj);
            if (names.Length == 0)
            {
                pdwEffect = NativeMethods.DROPEFFECT_NONE;
                return NativeMethods.S_OK;
            }
            owner.DragEnter(names[0]);
            pdwEffect = NativeMethods.DROPEFFECT_COPY;
            return NativeMethods.S_OK;
        }

        public int OleDragOver(int grfKeyState, long pt, ref int pdwEffect)
        {
            owner.DragOver();
            // Answers copy on every move without looking at the data again.
            pdwEffect = NativeMethods.DROPEFFECT_COPY;
            return NativeMethods.S_OK;
        }

        public int OleDragLeave()
        {
            owner.DragLeave();
            return NativeMethods.S_OK;
        }

        public int OleDrop(ComTypes.IDataObject pDataObj, int grfKeyState, long pt, ref int pdwEffect)
        {
            owner.DragDrop();
            // Paths take precedence: when CF_HDROP is present, no virtual file content is fetched.
            string[] files = GetDroppedFiles(pDataObj);
            if (files.Length > 0)
            {
                foreach (string file in files)
                {
                    if (FilenameDropped != null)
                    {
                        FilenameDropped(this, file);
                    }
                }
            }
            else
            {
                string[] names = GetDescriptorNames(pDataObj);
                for (int i = 0; i < names.Length; i++)
                {
                    // The descriptor's position is the lindex used to fetch its content, so each
                    // name is matched with its own content.
                    RaiseContent(pDataObj, i, names[i]);
                }
            }
            owner.Activate();
            pdwEffect = NativeMethods.DROPEFFECT_COPY;
            return NativeMethods.S_OK;
        }

        static string[] GetFileNames(ComTypes.IDataObject data)
        {
            string[] files = GetDroppedFiles(data);
            return files.Length > 0 ? files : GetDescriptorNames(data);
        }

        /// <summary>
        /// An lindex of -1 asks for the whole data; a value of 0 or more picks one item of a
        /// FileContents group.
        /// </summary>
        static ComTypes.FORMATETC Format(short cf, int tymed, int lindex)
        {
            ComTypes.FORMATETC format = new ComTypes.FORMATETC();
            format.cfFormat = cf;
            format.dwAspect = ComTypes.DVASPECT.DVASPECT_CONTENT;
            format.lindex = lindex;
            format.tymed = (ComTypes.TYMED)tymed;
            return format;
        }

        /// <summary>
        /// The paths of dropped files (CF_HDROP); none when no files were dropped.
        /// </summary>
        static string[] GetDroppedFiles(ComTypes.IDataObject data)
        {
            ComTypes.FORMATETC format = Format(NativeMethods.CF_HDROP, NativeMethods.TYMED_HGLOBAL, -1);
            if (data.QueryGetData(ref format) != NativeMethods.S_OK)
            {
                return new string[0];
            }
            ComTypes.STGMEDIUM medium;
            data.GetData(ref format, out medium);
            try
            {
                // With index -1 and no buffer, DragQueryFile returns the number of dropped files
                // instead of a path.
                int count = NativeMethods.DragQueryFile(medium.unionmember, -1, null, 0);
                string[] files = new string[count];
                for (int i = 0; i < count; i++)
                {
                    StringBuilder sb = new StringBuilder(MaxPath);
                    NativeMethods.DragQueryFile(medium.unionmember, i, sb, sb.Capacity);
                    files[i] = sb.ToString();
                }
                return files;
            }
            finally
            {
                NativeMethods.ReleaseStgMedium(ref medium);
            }
        }

        /// <summary>
        /// The names of dropped virtual files (FileGroupDescriptorW); none when there are none.
        /// </summary>
        static string[] GetDescriptorNames(ComTypes.IDataObject data)
        {
            // Formats registered by name get their number at run time, so it is looked up here
            // rather than held in a constant.
            short cf = (short)DataFormats.GetFormat("FileGroupDescriptorW").Id;
            ComTypes.FORMATETC format = Format(cf, NativeMethods.TYMED_HGLOBAL, -1);
            if (data.QueryGetData(ref format) != NativeMethods.S_OK)
            {
                return new string[0];
            }
            ComTypes.STGMEDIUM medium;
            data.GetData(ref format, out medium);
            HandleRef handle = new HandleRef(null, medium.unionmember);
            try
            {
                IntPtr group = NativeMethods.GlobalLock(handle);
                // The block starts with a 4-byte count, followed by that many descriptors of
                // FileDescriptorSize bytes. The second entry's name starts at 4 + 592 + 72 = 668
                // bytes.
                int count = Marshal.ReadInt32(group);
                string[] names = new string[count];
                for (int i = 0; i < count; i++)
                {
                    IntPtr name = new IntPtr(group.ToInt64() + 4 + i * FileDescriptorSize + FileNameOffset);
                    names[i] = Marshal.PtrToStringUni(name);
                }
                // Unlocked before the medium is released in the finally block.
                NativeMethods.GlobalUnlock(handle);
                return names;
            }
            finally
            {
                NativeMethods.ReleaseStgMedium(ref medium);
            }
        }

        /// <summary>
        /// Hands on the content of the dropped virtual file at index as a stream or a storage,
        /// whichever the source offers.
        /// </summary>
        void RaiseContent(ComTypes.IDataObject data, int index, string name)
        {
            short cf = (short)DataFormats.GetFormat("FileContents").Id;
            // Both media are allowed. The source picks one and reports it in medium.tymed, and any
            // other medium raises no event.
            ComTypes.FORMATETC format = Format(cf, NativeMethods.TYMED_ISTREAM | NativeMethods.TYMED_ISTORAGE, index);
            ComTypes.STGMEDIUM medium;
            data.GetData(ref format, out medium);
            try
            {
                // Wraps the returned interface pointer in a managed object, which is cast below to
                // the interface matching the medium.
                object content = Marshal.GetObjectForIUnknown(medium.unionmember);
                if (medium.tymed == ComTypes.TYMED.TYMED_ISTREAM)
                {
                    if (StreamDropped != null)
                    {
                        StreamDropped(this, name, (NativeMethods.IStream)content);
                    }
                }
                else if (medium.tymed == ComTypes.TYMED.TYMED_ISTORAGE)
                {
                    if (StorageDropped != null)
                    {
                        StorageDropped(this, name, (NativeMethods.IStorage)content);
                    }
                }
            }
            finally
            {
                NativeMethods.ReleaseStgMedium(ref medium);
            }
        }
    }
}
