/*
 * Declares the Excel border collection as an imported COM interface, enumerable with foreach,
 * exposing only Weight. Both accessors have no managed body; the runtime forwards each get and set
 * to the COM object under the member's DispId.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("00020855-0000-0000-C000-000000000046"), TypeIdentifier, DefaultMember("_Default"), ComImport, InterfaceType((short) 2)]
    public interface Borders : IEnumerable
    {
        [DispId(120)]
        object Weight { [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(120)] get; [param: In, MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(120)] set; }
    }
}
