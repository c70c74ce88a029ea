/*
 * Exposes a node of a generated tree to .NET through COM. Every member is extern with InternalCall
 * and runtime code, so the runtime's COM interop forwards each call to the native object, matched
 * by the member's DispId. Children, values and quantities are each fetched by index. Only
 * quantities come with a count here, so a loop reads quantityCount first and then calls Quantity
 * once per entry. Returned objects arrive as COM interfaces wrapped by the runtime, and warning
 * 1591 (missing XML comment) is switched off for the file.
 */
#pragma warning disable 1591

namespace DravaVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Node of the generated quantity tree; children, values and quantities are each read by index.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("9AB4440C-F071-47A3-9157-6E813B1D25AE")]
    public class StepGenItemClass : IStepGenItem, StepGenItem
    {
        /// <summary>
        /// Read-only; the native BSTR is marshalled into a .NET string on each get.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Guid { [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Returns an item of the same type, so the items form a tree that can be walked
        /// recursively through Child.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepGenItem Child([global::System.Runtime.InteropServices.InAttribute()] int index);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepGenValue Value([global::System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// Number of quantities that Quantity(index) can read from this item; it is fetched from
        /// the native object on every get.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int quantityCount { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Each call returns a separate runtime wrapper for one unit quantity of the item.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepGenUnitQuantity Quantity([global::System.Runtime.InteropServices.InAttribute()] int index);
    }
}
#pragma warning restore 1591
