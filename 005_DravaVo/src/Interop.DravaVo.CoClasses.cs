/*
 * Declares the managed side of the native object types that the program creates or passes around.
 * Coclass interfaces such as StepModel carry a Guid and a CoClass attribute, so new StepModel()
 * builds the named class while the variable keeps the interface type. IStepModelArgs,
 * IStepDisplayOffset and IStepGenUnitQuantity each appear three times: as the dual interface with
 * DispIds, as an extern class whose members repeat those ids, and as a coclass interface that
 * shares the interface Guid. The empty dispatch interfaces at the end are held only as opaque
 * references. No member has a managed body, and the runtime forwards every call to the native
 * object.
 */
namespace DravaVo
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // Coclass interfaces: each carries the Guid of its default interface and names the class that
    // "new" creates, so callers write new StepModel() and hold the interface type.

    [ComImport]
    [Guid("2FB65D80-BAF8-4FF5-8A65-471FBF49A4EA")]
    [CoClass(typeof(GardetoIfcClass))]
    public interface GardetoIfc : _DGardetoIfc, _DGardetoIfcEvents_Event
    {
    }

    /// <summary>
    /// Besides IStepModel it takes _IStepModelEvents_Event, so one StepModel reference reaches both
    /// the model's members and its event. The class it creates is StepModelClass, which declares
    /// those members and the OnOutputText event.
    /// </summary>
    [ComImport]
    [Guid("8E1BA590-5FDE-470E-A022-7BF478916C41")]
    [CoClass(typeof(StepModelClass))]
    public interface StepModel : IStepModel, _IStepModelEvents_Event
    {
    }

    /// <summary>
    /// Its event interface is _IStepTest2Events_Event, used here as named. Through it the list's
    /// events are reached from the same StepDisplayList reference that carries the IStepDisplayList
    /// members.
    /// </summary>
    [ComImport]
    [Guid("0EFE931E-A500-4CC8-BFD4-F7F7B077204F")]
    [CoClass(typeof(StepDisplayListClass))]
    public interface StepDisplayList : IStepDisplayList, _IStepTest2Events_Event
    {
    }

    /// <summary>
    /// StepModel.Root and StepModel.Element return this type, so their results can be used directly
    /// through IStepLoadNode.
    /// </summary>
    [ComImport]
    [Guid("56652314-DDB6-489E-BEB2-6D4123B36D2E")]
    [CoClass(typeof(StepLoadNodeClass))]
    public interface StepLoadNode : IStepLoadNode
    {
    }

    /// <summary>
    /// StepModel.Qunatity writes a value of this type into its ref argument.
    /// </summary>
    [ComImport]
    [Guid("FE4A25F5-6B0E-4B52-930E-2BDA39DB39F6")]
    [CoClass(typeof(StepGenItemClass))]
    public interface StepGenItem : IStepGenItem
    {
    }

    /// <summary>
    /// Unlike StepModel and StepDisplayList it adds no event interface, so nothing can be
    /// subscribed through it.
    /// </summary>
    [ComImport]
    [Guid("17080609-4EB6-44EF-ADA6-1D33B644F182")]
    [CoClass(typeof(StepGenNodeClass))]
    public interface StepGenNode : IStepGenNode
    {
    }

    [ComImport]
    [Guid("83FB3479-75BC-4BDF-911D-4D007FC6CDDF")]
    [CoClass(typeof(StepGenGroupClass))]
    public interface StepGenGroup : IStepGenGroup
    {
    }

    /// <summary>
    /// new StepDataGen() creates StepDataGenClass through the CoClass attribute and hands back the
    /// IStepDataGen view of it.
    /// </summary>
    [ComImport]
    [Guid("8332D182-3C2D-4F86-AEAA-36CC4B2923FF")]
    [CoClass(typeof(StepDataGenClass))]
    public interface StepDataGen : IStepDataGen
    {
    }

    /// <summary>
    /// StepModel.Range returns this type.
    /// </summary>
    [ComImport]
    [Guid("C6B08957-C11D-4B4F-9201-735AED96B275")]
    [CoClass(typeof(StepBoundingBoxClass))]
    public interface StepBoundingBox : IStepBoundingBox
    {
    }

    [ComImport]
    [Guid("2A3FBEBD-9C53-476F-BD95-BDB7BBC3C23E")]
    [CoClass(typeof(StepVertexBufferClass))]
    public interface StepVertexBuffer : IStepVertexBuffer
    {
    }

    [ComImport]
    [Guid("6643F83F-8776-4BDC-9C2D-97282A97A887")]
    [CoClass(typeof(ViewSelectArgsClass))]
    public interface ViewSelectArgs : IViewSelectArgs
    {
    }

    /// <summary>
    /// Arguments for StepModel.LoadModel: the IFC file and the server's configuration and profile
    /// paths.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("94CB5C42-39DF-49EB-8B85-15EDAE2D5781")]
    public interface IStepModelArgs
    {
        /// <summary>
        /// BSTR marshalling copies the text each way. A set allocates a native BSTR from the
        /// managed string, and a get builds a fresh managed string from the returned one.
        /// </summary>
        [DispId(1)]
        string ModelPath { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The getter and setter share DispId 2. IDispatch tells them apart by the call kind,
        /// property get or property put, not by a second id.
        /// </summary>
        [DispId(2)]
        string ConfigPath { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Passed to StepModel.LoadModel together with ModelPath and ConfigPath. StepModelClass has
        /// its own getter-only ProfilePath at DispId 5.
        /// </summary>
        [DispId(3)]
        string ProfilePath { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// The Guid on this class differs from the Guid of IStepModelArgs, because it names the
    /// creatable object rather than the interface. ClassInterfaceType.None gives the class no class
    /// interface of its own, so every call travels through IStepModelArgs.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("B899E6AB-655F-4F4F-81B3-035C731A8BCE")]
    public class StepModelArgsClass : IStepModelArgs, StepModelArgs
    {
        /// <summary>
        /// extern with MethodCodeType.Runtime means there is no managed body and the runtime routes
        /// the call to the native object. For that reason the ids and BStr attributes here must
        /// match IStepModelArgs exactly.
        /// </summary>
        [DispId(1)]
        public virtual extern string ModelPath { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(2)]
        public virtual extern string ConfigPath { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(3)]
        public virtual extern string ProfilePath { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }

    /// <summary>
    /// Its Guid equals that of IStepModelArgs, so to COM it is the same interface. CoClass makes
    /// new StepModelArgs() create StepModelArgsClass, the object that LoadModel takes.
    /// </summary>
    [ComImport]
    [Guid("94CB5C42-39DF-49EB-8B85-15EDAE2D5781")]
    [CoClass(typeof(StepModelArgsClass))]
    public interface StepModelArgs : IStepModelArgs
    {
    }

    /// <summary>
    /// Offset a model is drawn at in the display list, so that several models stand side by side.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("B7B268B2-53C7-4FB4-9013-DE2F3B4736CA")]
    public interface IStepDisplayOffset
    {
        /// <summary>
        /// float is 32-bit single precision and is passed by value, so no marshalling attribute is
        /// needed. An offset such as 1000.25 is held exactly, while values with more than about
        /// seven significant digits are rounded.
        /// </summary>
        [DispId(1)]
        float XPos { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        float YPos { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        float ZPos { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// Creatable with new through its own class Guid. A caller fills XPos, YPos and ZPos on the
    /// instance and reads them back through IStepDisplayOffset.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("FFEC68DD-45FD-4BB1-B126-1F770CE498C2")]
    public class StepDisplayOffsetClass : IStepDisplayOffset, StepDisplayOffset
    {
        [DispId(1)]
        public virtual extern float XPos { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(2)]
        public virtual extern float YPos { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

        [DispId(3)]
        public virtual extern float ZPos { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }

    /// <summary>
    /// It shares the Guid of IStepDisplayOffset, so the coclass interface and the dual interface
    /// are one interface to COM.
    /// </summary>
    [ComImport]
    [Guid("B7B268B2-53C7-4FB4-9013-DE2F3B4736CA")]
    [CoClass(typeof(StepDisplayOffsetClass))]
    public interface StepDisplayOffset : IStepDisplayOffset
    {
    }

    /// <summary>
    /// One quantity of a generated item: its value, the unit it is given in and the method that
    /// measured it.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("241F3A6A-3C3C-40D9-9DBA-06CD018F2AD8")]
    public interface IStepGenUnitQuantity
    {
        /// <summary>
        /// Only a getter is declared, so the unit text is set by the native object and read here as
        /// a copied BSTR.
        /// </summary>
        [DispId(1)]
        string Unit { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        string Method { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A 64-bit double with no unit of its own. Read it together with Unit and Method to know
        /// what the number measures.
        /// </summary>
        [DispId(3)]
        double Quantity { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// Marked FCanCreate even though the interface offers only getters. An instance made with new
    /// can therefore be read but not filled from managed code.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("F3CD0A45-1E1D-4A9C-8FA3-0F10A0F91900")]
    public class StepGenUnitQuantityClass : IStepGenUnitQuantity, StepGenUnitQuantity
    {
        [DispId(1)]
        public virtual extern string Unit { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(2)]
        public virtual extern string Method { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(3)]
        public virtual extern double Quantity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// Same Guid as IStepGenUnitQuantity, the pairing used by the other coclass interfaces here.
    /// </summary>
    [ComImport]
    [Guid("241F3A6A-3C3C-40D9-9DBA-06CD018F2AD8")]
    [CoClass(typeof(StepGenUnitQuantityClass))]
    public interface StepGenUnitQuantity : IStepGenUnitQuantity
    {
    }

    // The types below are only handed from one call to another (event arguments, points, values,
    // properties and config options); the program reads none of their members.

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("A49EA60C-9DE3-4A1B-944B-EBF43F4ADACF")]
    public interface StepModelEventArgs
    {
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("F4183662-FC8D-4E52-B919-4246CBB496E7")]
    public interface ViewTooltipArgs
    {
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("C9B9DFDF-B6C3-4F1F-BB4C-3E785A9B3836")]
    public interface StepPoint
    {
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("B3E765BF-A928-4291-87D1-6E900FD0F78D")]
    public interface StepGenValue
    {
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("2D3C0203-4745-45B7-9DDF-9E1624966D12")]
    public interface StepLoadNodeProperty
    {
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("58624899-9D09-4C9A-843C-254FD182754C")]
    public interface StepGenDataConfigOption
    {
    }
}
