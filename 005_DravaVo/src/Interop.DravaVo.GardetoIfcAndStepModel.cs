#pragma warning disable 1591

namespace DravaVo
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM coclass for the view control; FControl marks it as an ActiveX control, so it is meant to
    /// be hosted in a form rather than only created with new. Events arrive through
    /// _DGardetoIfcEvents, named in the source-interfaces string.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FControl))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("DravaVo._DGardetoIfcEvents\0\0")]
    [global::System.Runtime.InteropServices.GuidAttribute("47D95B3B-572F-4C0B-B666-9A76C40365A7")]
    public class GardetoIfcClass : _DGardetoIfc, GardetoIfc, _DGardetoIfcEvents_Event
    {
        /// <summary>
        /// Typed as the plotRenderMode enum, so the value crosses as that enum's underlying
        /// integer. C# lets any integer be cast to an enum: (plotRenderMode)99 compiles and is sent
        /// as 99. Nothing on the managed side rejects a value outside the named members, and
        /// _DGardetoIfc.RenderMode must keep this same type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern plotRenderMode RenderMode { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Declared int rather than bool, so the caller's number is sent unchanged: 1 and 7 both
        /// arrive as themselves and are not folded to true. The declaration sets no range, and
        /// reading the property back returns whatever the native control holds.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int AnimateGoto { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// The getter and setter share DispId 3. IDispatch tells them apart by the call kind,
        /// property get or property put, so giving the setter its own number would not match how
        /// the control is called.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int UseModelTranslations { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// A plain 32-bit int at DispId 4, passed by value in both directions. Like the other int
        /// properties, it accepts any value from int.MinValue to int.MaxValue.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int ClickRotate2 { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// DispId 5. The same id sits on _DGardetoIfc.ModelSelectionRotate2, and late-bound callers
        /// resolve the name to that number before invoking it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int ModelSelectionRotate2 { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// DispId 6, an int like its neighbours. The value the caller sets is passed through
        /// unchanged, and no managed check ties it to ModelSelectionRotate2.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern int ModelSelectionGotoOwner { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// DispId 7, an int. ViewTooltipArgs is not part of this signature, so this property
        /// carries only a number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int ShowTooltip { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// DispId 8, the last int property before the two uint properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern int RenderSpaces { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// uint keeps all 32 bits unsigned, so 0xFF000000 reads as 4278190080 here but would be
        /// -16777216 as an int. Converting between the two needs an unchecked cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern uint BackgroundColor { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Same 32-bit unsigned form as BackgroundColor, at DispId 10. The shown code gives no
        /// meaning to particular bits, so how the value is packed is settled between the caller and
        /// the control.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern uint SelectionColor { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// PreserveSig means no HRESULT-to-exception translation happens on these calls, so a
        /// native failure returns silently instead of throwing. Every member of the class must keep
        /// the same DispId as in _DGardetoIfc, because late-bound calls resolve by that number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void Demo();

        /// <summary>
        /// Marshalled as IDispatch, so any object passed must be reachable by COM through
        /// IDispatch; a StepDisplayListClass instance fits, a plain managed object may not.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void SetDisplayList([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object displayList);

        /// <summary>
        /// DispId 13, with no arguments and no result. The caller can see what the call changed
        /// only by reading the control's state afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void Home();

        /// <summary>
        /// The string comes back as a BSTR and is copied into a managed string; the same text is
        /// pushed through the AABBTextChanged event.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetAABBText();

        /// <summary>
        /// Returns an int rather than bool because the type library declares a numeric result; test
        /// it against zero, not against one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int CanDropModelTranslations();

        /// <summary>
        /// DispId 16 with no arguments, so the control acts only on state it already holds when the
        /// call arrives.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void HideSelected();

        /// <summary>
        /// DispId 17, also argumentless and void, so the caller passes nothing in and gets nothing
        /// back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void ShowAllHidden();

        /// <summary>
        /// DispId 18, void and argumentless. Calling it twice sends two identical requests, and the
        /// declaration adds no guard between them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void Bomb();

        /// <summary>
        /// DispId 19, the highest positive id on the control. A new method needs an id that is not
        /// already used here or on _DGardetoIfc.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void UnBomb();

        /// <summary>
        /// DispId -552 is the standard COM dispatch id for AboutBox, which hosts and property pages
        /// look for; renumbering it breaks that lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(-552)]
        public virtual extern void AboutBox();

        /// <summary>
        /// extern event with no managed body. Adding a handler makes the runtime connect to the
        /// control's _DGardetoIfcEvents source interface named in ComSourceInterfaces, and removing
        /// it undoes that. Each event the control raises then calls the attached handlers with the
        /// text by ref. The source-interface string is null-separated and closed by a double null,
        /// so a second event interface would be added by inserting its full name before that
        /// terminator.
        /// </summary>
        public virtual extern event _DGardetoIfcEvents_AABBTextChangedEventHandler AABBTextChanged;
    }

    /// <summary>
    /// Dispatch-only interface behind the control. Its members are reached by DispId through
    /// IDispatch, never through vtable order, so the ids, not the declaration order, are the
    /// contract.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("2FB65D80-BAF8-4FF5-8A65-471FBF49A4EA")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    public interface _DGardetoIfc
    {
        /// <summary>
        /// Must match GardetoIfcClass.RenderMode in type and in DispId 1. The class implements this
        /// member, and a dispatch call by id 1 reaches the same native property through either
        /// declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        plotRenderMode RenderMode { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Each property from here to SelectionColor repeats the class member's type and id.
        /// Editing one side alone leaves the class and the interface describing different members
        /// under one number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int AnimateGoto { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// An int on both sides. A value written through the interface reads back through the
        /// class, because both name DispId 3 on the same native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int UseModelTranslations { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// DispId 4, the first of two ids whose names end in 2. The names are used as declared, and
        /// only the ids decide which native member a dispatch call reaches.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        int ClickRotate2 { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// DispId 5, an int, matching the class member of the same name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        int ModelSelectionRotate2 { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// DispId 6, paired with ModelSelectionGotoOwner on the class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        int ModelSelectionGotoOwner { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// DispId 7, an int on both declarations.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        int ShowTooltip { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// DispId 8, the last int property of the interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        int RenderSpaces { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// uint on both sides. Switching only one side to int would give the class and the
        /// interface different types for DispId 9, even though the same 32 bits are sent.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        uint BackgroundColor { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// DispId 10, uint, matching SelectionColor on the class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        uint SelectionColor { [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] set; }

        /// <summary>
        /// Ids 11 to 19 and -552 here must stay identical to the ones on GardetoIfcClass.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        void Demo();
        /// <summary>
        /// Marshalled as IDispatch on both declarations. A null argument is sent as a null dispatch
        /// pointer, and what the control keeps from the object it receives is decided on the native
        /// side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetDisplayList([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object displayList);
        /// <summary>
        /// A late-bound call first resolves the name Home to 13 through GetIDsOfNames and then
        /// invokes 13, so keeping the id is what keeps such callers working.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        void Home();
        /// <summary>
        /// The marshaller builds the managed string from the returned BSTR and frees the native
        /// one, so the caller owns only the managed copy. The BStr return attribute is also on the
        /// class member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetAABBText();
        /// <summary>
        /// An int result at DispId 15 on both declarations. A returned 2 counts as a yes just as 1
        /// does.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        int CanDropModelTranslations();
        /// <summary>
        /// DispId 16, void, matching HideSelected on the class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        void HideSelected();
        /// <summary>
        /// DispId 17, void and argumentless, as on the class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        void ShowAllHidden();
        /// <summary>
        /// DispId 18 and 19 stay paired with Bomb and UnBomb on the class. Swapping the numbers on
        /// one side would make each name invoke the other's native method.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        void Bomb();
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        void UnBomb();

        /// <summary>
        /// Negative dispatch ids are valid, and -552 keeps its sign on both declarations. Changing
        /// it to 552 would not reach the same member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-552)]
        void AboutBox();
    }

    /// <summary>
    /// ComVisible(false) keeps this managed delegate out of any exported type library. The string
    /// is passed by ref because the event sends a BSTR by reference.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DGardetoIfcEvents_AABBTextChangedEventHandler(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string text);

    /// <summary>
    /// Outgoing event interface of the view control, carrying one dispatch event with DispId 1.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("994F2C3A-B271-40DB-931C-696C8785E6A9")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DGardetoIfcEvents
    {
        /// <summary>
        /// The control raises the event by invoking DispId 1 on this interface, with the text as a
        /// by-ref BSTR. Because the text is passed by reference, a handler that assigns to it can
        /// pass a changed string back. The delegate declares the same ref string, so the handler
        /// and this member line up.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void AABBTextChanged([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string text);
    }

    /// <summary>
    /// Coclass for a loaded model. Unlike the view control, its members omit PreserveSig, so a
    /// failing HRESULT is raised as a COMException.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("5E515F99-C213-4499-BA64-2D8933561495")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("DravaVo._IStepModelEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class StepModelClass : IStepModel, StepModel, _IStepModelEvents_Event
    {
        /// <summary>
        /// Load first; Root, Element, Range and Generate work on the state this call sets up.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int LoadModel([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] StepModelArgs args);

        /// <summary>
        /// Only a getter is declared, so managed code cannot change the path through the model. The
        /// IFC file is named through StepModelArgs.ModelPath before LoadModel, and each read
        /// returns a fresh managed copy of the BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string IfcPath { [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// A getter-only BSTR at DispId 3. StepModelArgs.ConfigPath is the matching input passed to
        /// LoadModel.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern string ConfigPath { [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Returns the coclass interface StepLoadNode marshalled as an interface pointer, so the
        /// result can be used at once through IStepLoadNode. It can also be handed to any call that
        /// takes that type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepLoadNode Root();

        /// <summary>
        /// DispId 5, getter-only like IfcPath and ConfigPath. Its value is supplied through
        /// StepModelArgs.ProfilePath before loading.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string ProfilePath { [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Zero-based or one-based indexing is set by the native side; this declaration does not
        /// fix it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepGenDataConfigOption ConfigOption([global::System.Runtime.InteropServices.InAttribute()] int index);

        /// <summary>
        /// The parameter named Guid is a string sent as a BSTR, not a System.Guid; elements are
        /// looked up by their text id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepLoadNode Element([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Guid);

        /// <summary>
        /// onlySafeCoords is an int standing in for a COM boolean, where zero is false and any
        /// other value is true.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern StepBoundingBox Range(int onlySafeCoords);

        /// <summary>
        /// The int result is the native return value, and the declaration gives it no fixed
        /// meaning. A failing HRESULT never shows up in it, because that case raises before any
        /// value is returned.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern int Generate();

        /// <summary>
        /// The item comes back through a ref parameter rather than the return value, so the
        /// caller's variable is overwritten by the native side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime), global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void Qunatity([global::System.Runtime.InteropServices.InAttribute()] int index, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref StepGenItem quantityItem);

        /// <summary>
        /// extern event wired through _IStepModelEvents, the source interface named on the class.
        /// Adding a handler connects it to the native model, and the handler type
        /// _IStepModelEvents_OnOutputTextEventHandler fixes what each call receives.
        /// </summary>
        public virtual extern event _IStepModelEvents_OnOutputTextEventHandler OnOutputText;
    }
}
#pragma warning restore 1591
