/*
 * Declares a few members of an Excel cell range: a default indexer by row and column, ColumnWidth,
 * and the Borders and Font objects. TypeIdentifier with the Guid lets this local declaration count
 * as the same type as the matching interop interface. Values marshaled as UnmanagedType.Struct
 * cross as VARIANTs, so callers pass and receive boxed numbers or strings as object.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("00020846-0000-0000-C000-000000000046"), TypeIdentifier, ComImport, InterfaceType((short) 2)]
    public interface Range : IEnumerable
    {
        /// <summary>
        /// IndexerName gives the indexer the name _Default with DispId 0, the COM default member;
        /// both indexes are optional arguments.
        /// </summary>
        [DispId(0), IndexerName("_Default")]
        object this[[MarshalAs(UnmanagedType.Struct), Optional, In] object RowIndex, [In, MarshalAs(UnmanagedType.Struct), Optional] object ColumnIndex] { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)][return: MarshalAs(UnmanagedType.Struct)] get; [param: In, Optional, MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] set; }
        [DispId(242)]
        object ColumnWidth { [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(242)] get; [param: In, MarshalAs(UnmanagedType.Struct)][DispId(242), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x1b3)]
        Borders Borders { [DispId(0x1b3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x92)]
        Font Font { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x92)] get; }
    }
}
