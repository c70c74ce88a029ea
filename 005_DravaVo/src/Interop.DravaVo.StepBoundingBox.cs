/*
 * Wraps a native bounding-box coclass that the runtime activates through COM by its class GUID
 * when created with new. Points go in through Add, and the extent is read back through Valid and
 * the float min/max properties. All of these are forwarded to native code without any managed
 * logic.
 */
#pragma warning disable 1591

namespace DravaVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Bounding box that grows by adding points one at a time.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("BC98B6AB-E58C-44A4-AC1E-2C12384B028F")]
    public class StepBoundingBoxClass : IStepBoundingBox, StepBoundingBox
    {
        /// <summary>
        /// Returned as a plain int with no bool conversion on the managed side, so treat zero as
        /// false and any other value as true, the same COM convention the Range flag uses.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Valid { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Every coordinate here is single-precision, so a value such as 0.1 reads back as the
        /// nearest float, not exactly 0.1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern float MinX { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Read-only: the box changes only through Add, and no bound can be set directly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern float MinY { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Each getter is a separate native call, so reading all the bounds costs one interop call
        /// per property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern float MinZ { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// The getters keep no managed state. Every read goes to the native object, so the value
        /// reflects the points added up to that moment.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern float MaxX { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Coordinates travel as single-precision floats, so double values are narrowed on the way
        /// in.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void Add(float x, float y, float z);
    }
}
#pragma warning restore 1591
