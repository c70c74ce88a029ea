#pragma warning disable 1591

namespace DravaVo
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual interface for the model. Its member order has to track the native vtable exactly;
    /// inserting, removing or reordering a member shifts every later slot and sends calls to the
    /// wrong method.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("8E1BA590-5FDE-470E-A022-7BF478916C41")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IStepModel
    {
        /// <summary>
        /// Must be called before Root, Element, Range, Generate or Qunatity, all of which depend on
        /// a loaded model.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(1)]
        int LoadModel([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepModelArgs args);

        /// <summary>
        /// The property is read-only. The marshaler copies the returned BSTR into a managed string
        /// and frees the native copy, and a null BSTR arrives as null rather than as an empty
        /// string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        string IfcPath { [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// No setter is declared, so managed code cannot change this path through the interface;
        /// its value comes only from the native side. Strings are marshaled the same way as
        /// IfcPath.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        string ConfigPath { [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Returns a runtime-callable wrapper around the native root node. A null interface pointer
        /// arrives as null, so check the result before walking the tree.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        StepLoadNode Root();

        /// <summary>
        /// Its vtable slot comes from its position after Root, while late-bound callers reach it
        /// through DispId 5. Both must stay as declared so that vtable and IDispatch callers reach
        /// the same getter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        string ProfilePath { [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// This declaration does not check the index; it goes to native code as it is. The int is
        /// in-only, so the call cannot change the caller's variable, and the option comes back as
        /// an interface wrapper or null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        StepGenDataConfigOption ConfigOption([global::System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// Takes the element's text id as a BSTR; a string that is not a valid id goes to native
        /// code as it is.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        StepLoadNode Element([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Guid);

        /// <summary>
        /// The int flag follows COM boolean rules, where zero is false and any nonzero value is
        /// true.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        StepBoundingBox Range(int onlySafeCoords);

        /// <summary>
        /// Without PreserveSig, a failing HRESULT from native code is thrown as an exception. The
        /// int returned here is therefore the method's result value, not a status code, and the
        /// same holds for the int LoadModel returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(12)]
        int Generate();

        /// <summary>
        /// The ref argument means native code replaces the caller's item reference; it is an output
        /// parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(14)]
        void Qunatity([global::System.Runtime.InteropServices.InAttribute()] int index, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref StepGenItem quantityItem);
    }

    /// <summary>
    /// Selection event argument that carries the selected node of the loaded tree.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("6643F83F-8776-4BDC-9C2D-97282A97A887")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface IViewSelectArgs
    {
        /// <summary>
        /// This is the only member. DispId 1 here is independent of the DispIds on IStepModel,
        /// because each dispatch interface numbers its own members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        StepLoadNode node();
    }

    /// <summary>
    /// Because this is a ComImport class with a GUID, new asks COM for the object registered under
    /// that class id instead of building a managed instance. ClassInterfaceType.None means callers
    /// reach it only through the interfaces it lists.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("6B07584A-82E3-48BA-8EB2-2481B0FBDB38")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class ViewSelectArgsClass : IViewSelectArgs, ViewSelectArgs
    {
        /// <summary>
        /// The body is extern and supplied by the runtime, which forwards the call to the native
        /// method that IViewSelectArgs.node also reaches. Declaring it virtual lets it serve as the
        /// class's implementation of the interface member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepLoadNode node();
    }

    /// <summary>
    /// Outgoing event interface for the model; native code raises OnOutputText through DispId 1.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("C8ECB156-BA6B-4C29-BA98-20AB68DDCD19")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IStepModelEvents
    {
        /// <summary>
        /// The interface is IDispatch-only, so native code invokes this handler by DispId through
        /// IDispatch::Invoke. A sink must therefore keep the interface-typed argument, while the
        /// member's position in the declaration does not matter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnOutputText([System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepModelEventArgs eventArgs);
    }
}
#pragma warning restore 1591
