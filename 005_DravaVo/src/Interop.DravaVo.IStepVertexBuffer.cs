/*
 * Declares a COM dual interface for reading a vertex count and adding vertices, each given as a
 * point and a normal, on a COM object. Warning 1591 (missing XML documentation) is turned off
 * until the restore at the end.
 */
#pragma warning disable 1591

namespace DravaVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this GUID binds the interface to an existing COM interface ID, so members
    /// must stay in vtable order. FDual and FDispatchable allow calls both through the vtable and
    /// by DispId through IDispatch.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("2A3FBEBD-9C53-476F-BD95-BDB7BBC3C23E")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IStepVertexBuffer
    {
        /// <summary>
        /// Only a getter is declared, so managed callers can read the count but cannot set it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        int VertexCount { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Both arguments are passed to COM as interface pointers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(3)]
        void AddVertex([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepPoint point, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepPoint normal);
    }
}
#pragma warning restore 1591
