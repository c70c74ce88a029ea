/*
 * Declares the Excel font as an imported COM interface with only the Bold property; both accessors
 * have no managed body and the runtime forwards them to the COM object under the DispId shown.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeIdentifier, Guid("0002084D-0000-0000-C000-000000000046"), ComImport, InterfaceType((short) 2)]
    public interface Font
    {
        [DispId(0x60)]
        object Bold { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60)][return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60)] set; }
    }
}
