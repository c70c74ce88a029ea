/*
 * Registers the control as a native OLE drop target while it is visible. Each dropped item is
 * turned into a byte array and raised through DroppedByteArrayAvailable together with a name. A
 * FileDropTarget built on the control reports drops as a file path, an OLE stream or an OLE
 * storage, and each kind has its own handler. A dropped path is read from disk, a stream is read
 * through an unmanaged buffer, and a storage is first copied into a memory-backed compound file.
 * registeredForDragDrop records whether the window handle is currently registered.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;
using JTWin32;
using Microsoft.Win32;

namespace SeldaNex.GARDETOControls
{
    public class JTDragDropUserControl : XtraUserControl, IDropTargetControl
    {
        /// <summary>
        /// True between a RegisterDragDrop call and the next RevokeDragDrop.
        /// </summary>
        bool registeredForDragDrop;

        public JTDragDropUserControl()
        {
            this.VisibleChanged += new EventHandler(JTDragDropUserControl_VisibleChanged);
        }

        /// <summary>
        /// Becoming visible while unregistered registers the control. Any other visibility change,
        /// such as hiding, revokes the registration.
        /// </summary>
        void JTDragDropUserControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && !this.registeredForDragDrop)
            {
                RegisterForDragDrop();
                return;
            }
            UnregisterForDragDrop();
        }

        public event DroppedByteArrayAvailableHandler DroppedByteArrayAvailable;

        void RegisterForDragDrop()
        {
            Form f = this.FindForm();
            
            FileDropTarget dt = new FileDropTarget(this);
            dt.StreamDropped += new StreamDroppedHandler(dt_StreamDropped);
            dt.StorageDropped += new StorageDroppedHandler(dt_StorageDropped);
            dt.FilenameDropped += new FilenameDroppedHandler(dt_FilenameDropped);
            // Reading Handle creates the window handle if needed. HandleRef keeps the control
            // alive during the native call.
            NativeMethods.RegisterDragDrop(new HandleRef(this, this.Handle), dt);
            this.registeredForDragDrop = true;
        }

        void UnregisterForDragDrop()
        {
            NativeMethods.RevokeDragDrop(new HandleRef(this, this.Handle));
            this.registeredForDragDrop = false;
        }

        private void panel1_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                if (this.Visible && !this.registeredForDragDrop)
                {
                    RegisterForDragDrop();
                    return;
                }
                UnregisterForDragDrop();
            }
        }

        void dt_StreamDropped(object sender, string filename, NativeMethods.IStream stream)
        {
            try
            {
                NativeMethods.STATSTG stG = new NativeMethods.STATSTG();
                // Stat fills cbSize with the stream length, which sizes both buffers.
                stream.Stat(stG, 0);

                // Allocate memory and copy hdrop to it
                int size = (int)stG.cbSize;
                IntPtr dropHandle = Marshal.AllocHGlobal(size);
                NativeMethods.GlobalLock(new HandleRef(this, dropHandle));

                // The whole stream is read into unmanaged memory and then copied into a managed
                // array. That memory is freed before the event is raised.
                stream.Read(dropHandle, size);

                byte[] content = new byte[stG.cbSize];
                Marshal.Copy(dropHandle, content, 0, size);
                NativeMethods.GlobalUnlock(new HandleRef(this, dropHandle));
                Marshal.FreeHGlobal(dropHandle);

                if (DroppedByteArrayAvailable != null)
                {
                    DroppedByteArrayAvailable(this, filename, (content));
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of being passed back into the native drop
                // call.
                MessageBox.Show(ex.Message);
            }
        }

        void dt_StorageDropped(object sender, string filename, NativeMethods.IStorage storage)
        {
            try
            {
                // The dropped storage is copied into a new compound file on memory-backed lock
                // bytes, so its full serialized form can be read as bytes.
                NativeMethods.ILockBytes lbs = NativeMethods.CreateILockBytesOnHGlobal(IntPtr.Zero, true);
                uint STGM_READWRITE = 0x00000002;
                uint STGM_SHARE_EXCLUSIVE = 0x00000010;
                uint STGM_CREATE = 0x00001000;

                NativeMethods.IStorage intermediateStorage =
                  NativeMethods.StgCreateDocfileOnILockBytes(lbs, STGM_READWRITE | STGM_SHARE_EXCLUSIVE | STGM_CREATE, 0);
                storage.CopyTo(0, null, IntPtr.Zero, intermediateStorage);
                // Flush and Commit come before Stat so the reported size includes the copied data.
                lbs.Flush();
                intermediateStorage.Commit(0);

                // Allocate memory and copy hdrop to it
                NativeMethods.STATSTG stG = new NativeMethods.STATSTG();
                lbs.Stat(stG, 1);

                // The byte array is copied from the global memory behind the lock bytes. That
                // memory stays locked until after the event handlers return.
                IntPtr hdrop = NativeMethods.GetHGlobalFromILockBytes(lbs);
                HandleRef hdropRef = new HandleRef(this, hdrop);
                IntPtr dropHandle = NativeMethods.GlobalLock(hdropRef);
                byte[] content = new byte[stG.cbSize];
                Marshal.Copy(dropHandle, content, 0, (int)stG.cbSize);

                if (DroppedByteArrayAvailable != null)
                {
                    DroppedByteArrayAvailable(this, filename, content);
                }

                NativeMethods.GlobalUnlock(hdropRef);

                Marshal.ReleaseComObject(intermediateStorage);
                Marshal.ReleaseComObject(lbs);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        void dt_FilenameDropped(object sender, string filename)
        {
            if (DroppedByteArrayAvailable != null)
            {
                // The file is read only when a handler is attached.
                using (FileStream filestream = File.OpenRead(filename))
                {

                    long numBytes = filestream.Length;
                    byte[] b = new byte[numBytes];

                    filestream.Read(b, 0, (int)numBytes);

                    // Only the name part is passed on, so C:\docs\a.pdf is reported as a.pdf.
                    string fName = Path.GetFileName(filename);

                    DroppedByteArrayAvailable(this, fName, b);
                }
            }
        }

        void IDropTargetControl.Activate()
        {
            // Brings the owning form to the front when the control sits on a form.
            Form frm = this.FindForm();
            if (frm != null)
            {
                frm.Activate();
            }
        }

        Image GetImageForFilename(string filename)
        {
            return null;
        }

        void IDropTargetControl.DragDrop()
        {
        }

        void IDropTargetControl.DragEnter(string filename)
        {
        }

        void IDropTargetControl.DragLeave()
        {
        }

        void IDropTargetControl.DragOver()
        {
        }


    }
}
