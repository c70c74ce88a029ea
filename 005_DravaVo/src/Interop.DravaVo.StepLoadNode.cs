/*
 * Wraps one node of the loaded element tree as a COM coclass. Each extern member is forwarded by
 * the runtime's COM interop to the native object through its DispId. Children and properties are
 * fetched by index, Range returns the node's extents as a bounding box, and the geometry comes out
 * through the vertex-buffer enumeration. That enumeration holds a list on the native object
 * between calls, so its three methods run in a fixed order on the same node, and the count from
 * the first call bounds the indices of the second. Returned objects arrive as COM interfaces
 * wrapped by the runtime.
 */
#pragma warning disable 1591

namespace DravaVo
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Node of the loaded element tree: children, properties, extents and the vertex buffers for
    /// its geometry.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("CF0533A5-8171-4499-8763-7F928626B2C1")]
    public class StepLoadNodeClass : IStepLoadNode, StepLoadNode
    {
        /// <summary>
        /// Identifier of the node, marshalled from a BSTR; read-only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Guid { [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Returns the same node type, so the loaded tree is walked by recursing through
        /// Child(index).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepLoadNode Child([global::System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// Properties are read one at a time by index, and each comes back as its own
        /// StepLoadNodeProperty wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepLoadNodeProperty Property([global::System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// Same int-as-boolean flag as StepModel.Range; nonzero asks for only safe coordinates.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepBoundingBox Range(int onlySafeCoords);

        /// <summary>
        /// Enumeration runs in three steps: EnumVertexBuffers returns the count,
        /// GetEnumVertexBuffer reads each buffer by index, and ClearEnumVertexBuffers releases the
        /// native list. Call the enumerate step before indexing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern int EnumVertexBuffers();

        /// <summary>
        /// Ends an enumeration started by EnumVertexBuffers. After it has run, call
        /// EnumVertexBuffers again before calling GetEnumVertexBuffer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void ClearEnumVertexBuffers();

        /// <summary>
        /// Reads one buffer from the list built by the last EnumVertexBuffers. For a count of 3 a
        /// caller makes three calls, one per index, and then calls ClearEnumVertexBuffers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepVertexBuffer GetEnumVertexBuffer([global::System.Runtime.InteropServices.InAttribute()] int index);
    }
}
#pragma warning restore 1591
