/*
 * Declares the creatable COM class behind IStepDataGen and StepDataGen. Every method is an extern
 * with no managed body, and the runtime forwards each call to the COM object. The class has no
 * fields, so all state lives in the COM object. Configuration goes in through SetConfigOption,
 * AddRequiredGroupon and AddIllegalGroupon, and BuildData takes a StepModel. Results come back as
 * a StepGenNode from Root, as an XML string, or as a file written by SaveXML2File.
 */
#pragma warning disable 1591

namespace DravaVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None exposes no extra class interface, so members are reached through the
    /// implemented interfaces. FCanCreate and the GUID let new StepDataGenClass() create the COM
    /// object by this CLSID.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("F761CF88-D66E-48C9-9245-A4726EB65001")]
    public class StepDataGenClass : IStepDataGen, StepDataGen
    {
        /// <summary>
        /// The string goes in as a BSTR, which the marshaler allocates for the call and frees
        /// afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void AddRequiredGroupon([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string groupon);

        /// <summary>
        /// Same marshaling as AddRequiredGroupon, with DispId 2 instead of 1.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void AddIllegalGroupon([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string illegalGroupon);

        /// <summary>
        /// The model goes in as an interface pointer. The int result is passed back unchecked, so
        /// callers must interpret it themselves.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int BuildData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepModel model);

        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and frees the native one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetDataAsXml();

        /// <summary>
        /// Root is a method rather than a property, so each call goes into COM. The returned
        /// interface pointer is wrapped for managed use.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepGenNode Root();

        /// <summary>
        /// COM passes arguments by position, so the parameter name __MIDL_0014 has no effect on
        /// callers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void SetConfigOption([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepGenDataConfigOption __MIDL_0014);

        /// <summary>
        /// As with BuildData, the int result is returned unchecked. The file name goes in as a
        /// BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern int SaveXML2File([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName);
    }
}
#pragma warning restore 1591
