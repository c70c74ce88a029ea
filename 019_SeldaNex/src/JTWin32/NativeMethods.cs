/*
 * Declares the Win32 and OLE calls and the COM interfaces behind the drop target and the content
 * it delivers. These cover registering a window for drops, reading CF_HDROP and HGLOBAL data,
 * releasing storage media, and building a compound file in memory on an ILockBytes. Calls through
 * the COM interfaces go by slot position, so the order of methods in each interface must match the
 * native interface. Reordering, adding or removing a method would call the wrong function.
 */
using System;
using System.Runtime.InteropServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace JTWin32
{
    /// <summary>
    /// The Windows OLE calls and interfaces behind dropping files, mails and attachments on a
    /// control: drop target registration, HGLOBAL locking, and the structured storage a dropped
    /// attachment comes in (IStream, IStorage, ILockBytes).
    /// </summary>
    public static class NativeMethods
    {
        public const int S_OK = 0;
        /// <summary>
        /// Drop effects reported back to the drag source: none refuses the drop, and copy shows the
        /// copy cursor.
        /// </summary>
        public const int DROPEFFECT_NONE = 0;
        public const int DROPEFFECT_COPY = 1;

        /// <summary>
        /// The standard clipboard format number for a list of dropped file paths.
        /// </summary>
        public const short CF_HDROP = 15;
        /// <summary>
        /// TYMED values are separate bits and may be combined, as the FileContents request does
        /// with ISTREAM and ISTORAGE.
        /// </summary>
        public const int TYMED_HGLOBAL = 1;
        public const int TYMED_ISTREAM = 4;
        public const int TYMED_ISTORAGE = 8;

        /// <summary>
        /// After registration, OLE calls target's methods during drags over the window. OLE must be
        /// initialised on the calling thread.
        /// </summary>
        [DllImport("ole32.dll")]
        public static extern int RegisterDragDrop(HandleRef hwnd, IOleDropTarget target);

        /// <summary>
        /// Ends the registration made by RegisterDragDrop for the window.
        /// </summary>
        [DllImport("ole32.dll")]
        public static extern int RevokeDragDrop(HandleRef hwnd);

        /// <summary>
        /// Frees what the medium holds, such as an HGLOBAL or an interface reference.
        /// </summary>
        [DllImport("ole32.dll")]
        public static extern void ReleaseStgMedium(ref ComTypes.STGMEDIUM medium);

        /// <summary>
        /// Returns the address of the memory behind an HGLOBAL; each lock needs a matching
        /// GlobalUnlock.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalLock(HandleRef handle);

        [DllImport("kernel32.dll")]
        public static extern bool GlobalUnlock(HandleRef handle);

        /// <summary>
        /// With iFile -1 this returns the file count; otherwise it copies the path of file iFile
        /// into lpszFile, at most cch characters.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern int DragQueryFile(IntPtr hDrop, int iFile, System.Text.StringBuilder lpszFile, int cch);

        /// <summary>
        /// PreserveSig false turns a failing HRESULT into an exception and makes the native
        /// out-parameter the return value, here and in the next two calls. With fDeleteOnRelease
        /// true, the HGLOBAL is freed when the byte array is released.
        /// </summary>
        [DllImport("ole32.dll", PreserveSig = false)]
        public static extern ILockBytes CreateILockBytesOnHGlobal(IntPtr hGlobal, bool fDeleteOnRelease);

        /// <summary>
        /// Gives the HGLOBAL under the byte array, so a compound file built on it can be read as
        /// plain memory.
        /// </summary>
        [DllImport("ole32.dll", PreserveSig = false)]
        public static extern IntPtr GetHGlobalFromILockBytes(ILockBytes pLockBytes);

        /// <summary>
        /// Creates a new compound file on the byte array; grfMode takes STGM flags.
        /// </summary>
        [DllImport("ole32.dll", PreserveSig = false)]
        public static extern IStorage StgCreateDocfileOnILockBytes(ILockBytes plkbyt, uint grfMode, uint reserved);

        /// <summary>
        /// The OLE drop target (IDropTarget) a window registers with RegisterDragDrop.
        /// </summary>
        [ComImport, Guid("00000122-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IOleDropTarget
        {
            /// <summary>
            /// The int result goes back to OLE as the HRESULT unchanged. pt holds the screen point
            /// as 8 bytes.
            /// </summary>
            [PreserveSig]
            int OleDragEnter([In, MarshalAs(UnmanagedType.Interface)] ComTypes.IDataObject pDataObj, [In] int grfKeyState, [In] long pt, [In, Out] ref int pdwEffect);

            [PreserveSig]
            int OleDragOver([In] int grfKeyState, [In] long pt, [In, Out] ref int pdwEffect);

            [PreserveSig]
            int OleDragLeave();

            [PreserveSig]
            int OleDrop([In, MarshalAs(UnmanagedType.Interface)] ComTypes.IDataObject pDataObj, [In] int grfKeyState, [In] long pt, [In, Out] ref int pdwEffect);
        }

        /// <summary>
        /// Sequential layout matching the native STATSTG. The CLSID is spelled out field by field
        /// so that it marshals as 16 inline bytes, and the FILETIME fields are read as 64-bit
        /// values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class STATSTG
        {
            public IntPtr pwcsName = IntPtr.Zero;
            public int type;
            [MarshalAs(UnmanagedType.I8)]
            public long cbSize;
            [MarshalAs(UnmanagedType.I8)]
            public long mtime;
            [MarshalAs(UnmanagedType.I8)]
            public long ctime;
            [MarshalAs(UnmanagedType.I8)]
            public long atime;
            [MarshalAs(UnmanagedType.I4)]
            public int grfMode;
            [MarshalAs(UnmanagedType.I4)]
            public int grfLocksSupported;
            public int clsid_data1;
            [MarshalAs(UnmanagedType.I2)]
            public short clsid_data2;
            [MarshalAs(UnmanagedType.I2)]
            public short clsid_data3;
            [MarshalAs(UnmanagedType.U1)]
            public byte clsid_b0;
            [MarshalAs(UnmanagedType.U1)]
            public byte clsid_b1;
            [MarshalAs(UnmanagedType.U1)]
            public byte clsid_b2;
            [MarshalAs(UnmanagedType.U1)]
            public byte clsid_b3;
            [MarshalAs(UnmanagedType.U1)]
            public byte clsid_b4;
            [MarshalAs(UnmanagedType.U1)]
            public byte clsid_b5;
            [MarshalAs(UnmanagedType.U1)]
            public byte clsid_b6;
            [MarshalAs(UnmanagedType.U1)]
            public byte clsid_b7;
            [MarshalAs(UnmanagedType.I4)]
            public int grfStateBits;
            [MarshalAs(UnmanagedType.I4)]
            public int reserved;
        }

        [ComImport, Guid("0000000C-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IStream
        {
            /// <summary>
            /// Reads up to len bytes into buf; pcbRead, when given, receives the count read.
            /// </summary>
            [PreserveSig]
            int Read(IntPtr buf, int len, IntPtr pcbRead = default(IntPtr));

            [PreserveSig]
            int Write(IntPtr buf, int len, IntPtr pcbWritten);

            /// <summary>
            /// Methods without PreserveSig throw COMException on a failing HRESULT, and their last
            /// out-parameter, if any, becomes the return value.
            /// </summary>
            void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition);

            void SetSize(long libNewSize);

            void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten);

            void Commit(int grfCommitFlags);

            void Revert();

            void LockRegion(long libOffset, long cb, int dwLockType);

            void UnlockRegion(long libOffset, long cb, int dwLockType);

            /// <summary>
            /// The caller passes a STATSTG instance, and [Out] copies the native fields back into
            /// it.
            /// </summary>
            void Stat([Out] STATSTG pstatstg, int grfStatFlag);

            IStream Clone();
        }

        [ComImport, Guid("0000000B-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IStorage
        {
            /// <summary>
            /// grfMode takes STGM access and share flags; the reserved arguments must be zero.
            /// </summary>
            IStream CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, int grfMode, int reserved1, int reserved2);

            IStream OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, int grfMode, int reserved2);

            IStorage CreateStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, int grfMode, int reserved1, int reserved2);

            IStorage OpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr pstgPriority, int grfMode, IntPtr snbExclude, int reserved);

            void CopyTo(int ciidExclude, [MarshalAs(UnmanagedType.LPArray)] Guid[] rgiidExclude, IntPtr snbExclude, IStorage stgDest);

            void MoveElementTo([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage stgDest, [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName, int grfFlags);

            void Commit(int grfCommitFlags);

            void Revert();

            /// <summary>
            /// ppEnum receives the enumerator's interface pointer as a raw IntPtr, which the caller
            /// must wrap and release itself.
            /// </summary>
            void EnumElements(int reserved1, IntPtr reserved2, int reserved3, out IntPtr ppEnum);

            void DestroyElement([MarshalAs(UnmanagedType.LPWStr)] string pwcsName);

            void RenameElement([MarshalAs(UnmanagedType.LPWStr)] string pwcsOldName, [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName);

            void SetElementTimes([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr pctime, IntPtr patime, IntPtr pmtime);

            void SetClass([In] ref Guid clsid);

            void SetStateBits(int grfStateBits, int grfMask);

            void Stat([Out] STATSTG pStatStg, int grfStatFlag);
        }

        /// <summary>
        /// The byte array a compound file lives on, such as the HGLOBAL-backed one from
        /// CreateILockBytesOnHGlobal.
        /// </summary>
        [ComImport, Guid("0000000A-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface ILockBytes
        {
            /// <summary>
            /// Offsets are 64-bit, while one call moves at most cb bytes given as an int.
            /// </summary>
            void ReadAt(long ulOffset, IntPtr pv, int cb, IntPtr pcbRead);

            void WriteAt(long ulOffset, IntPtr pv, int cb, IntPtr pcbWritten);

            void Flush();

            void SetSize(long cb);

            void LockRegion(long libOffset, long cb, int dwLockType);

            void UnlockRegion(long libOffset, long cb, int dwLockType);

            void Stat([Out] STATSTG pstatstg, int grfStatFlag);
        }
    }
}
