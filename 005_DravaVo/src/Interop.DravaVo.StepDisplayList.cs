/*
 * Wraps a native display-list coclass that the runtime creates through COM by its class GUID. Its
 * entries pair a model with a vertex buffer and an offset. A caller either builds the list from a
 * model and offset with BuildList, or fills it entry by entry with Add between PreFillList and
 * PostFillList, then reads entries back by index and calls ReDraw. Entries are dropped with Remove
 * or ClearList, and ClearSelection resets the selection. Selection and tooltip activity flows back
 * to managed code through three runtime-implemented events tied to the COM event source.
 */
#pragma warning disable 1591

namespace DravaVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Display-list coclass. Its event source interface is named _IStepTest2Events, which does not
    /// match the class name; that string must match the type library exactly.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("DravaVo._IStepTest2Events\0\0")]
    [global::System.Runtime.InteropServices.GuidAttribute("221FE3BD-1A42-4838-98A0-66F6606F03B6")]
    public class StepDisplayListClass : IStepDisplayList, StepDisplayList, _IStepTest2Events_Event
    {
        /// <summary>
        /// Takes the model and an offset as COM interfaces, so both must be COM objects of those
        /// types, not managed lookalikes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void BuildList([System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepModel model, [System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepDisplayOffset offset);

        /// <summary>
        /// The int is the native result value, not an HRESULT. A failing call throws an exception
        /// instead of returning an error code.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ClearSelection();

        /// <summary>
        /// It takes no arguments and returns nothing, so a failure shows up only as an exception
        /// from the interop layer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void ReDraw();

        /// <summary>
        /// Unlike Remove, it takes no index. Nothing in this wrapper tracks entries, so any indices
        /// a caller saved from Add are left for the caller to discard.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void ClearList();

        /// <summary>
        /// Index-based accessor for a stored vertex buffer. The int goes to native code unchecked,
        /// and the result is a COM wrapper, or null if native code returns no interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepVertexBuffer VertexBuffer([global::System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// Returns the offset stored at the index. It has the same interface type that BuildList
        /// and Add accept, so an offset read from one entry can be passed into another call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepDisplayOffset offset([global::System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// Returns an int from the native side, which can serve as the index that Remove takes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern int Add([System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepModel model, [System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepVertexBuffer VertexBuffer, [System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepDisplayOffset offset);

        /// <summary>
        /// No managed bookkeeping goes with removal, so the caller must update or drop any index it
        /// kept from Add.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void Remove(int index);

        /// <summary>
        /// PreFillList and PostFillList are declared as a pair, intended to surround a batch of Add
        /// calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void PreFillList();

        /// <summary>
        /// Closes the batch that PreFillList opens. Both are plain native calls, so nothing on the
        /// managed side enforces the pairing, and a missed call goes unnoticed here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void PostFillList();

        /// <summary>
        /// The event is extern, so the runtime supplies add and remove. Adding a handler connects
        /// it to the native event source through the event interface this class implements, and
        /// removing it disconnects.
        /// </summary>
        public virtual extern event _IStepTest2Events_OnViewSelectedItemEventHandler OnViewSelectedItem;

        /// <summary>
        /// Handlers run when native code raises the tooltip notification, and the delegate type
        /// fixes the arguments they receive.
        /// </summary>
        public virtual extern event _IStepTest2Events_OnShowTooltipEventHandler OnShowTooltip;

        /// <summary>
        /// Like the other two events, it is runtime-implemented. A handler that is never removed
        /// keeps the connection to the native object open.
        /// </summary>
        public virtual extern event _IStepTest2Events_OnTooltipLinkClickedEventHandler OnTooltipLinkClicked;
    }
}
#pragma warning restore 1591
