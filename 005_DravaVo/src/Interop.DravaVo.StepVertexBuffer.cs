/*
 * Exposes a vertex buffer as a COM coclass. VertexCount reports how many vertices it holds and
 * AddVertex appends one, and both are forwarded by the runtime to the native object through their
 * DispIds. Positions and normals are passed as StepPoint interfaces, so a caller builds two point
 * objects for each vertex it adds.
 */
#pragma warning disable 1591

namespace DravaVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Vertex buffer coclass filled one vertex at a time.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("0170C0B6-5F6D-47F9-8092-AB79BC3EF576")]
    public class StepVertexBufferClass : IStepVertexBuffer, StepVertexBuffer
    {
        /// <summary>
        /// Read-only count of the vertices in the buffer, fetched from the native object on every
        /// get.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int VertexCount { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Takes a position and a normal as two points; the normal goes in the second argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void AddVertex([System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepPoint point, [System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepPoint normal);
    }
}
#pragma warning restore 1591
