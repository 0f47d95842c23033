#pragma warning disable CS0108
#pragma warning disable CS1591

namespace OpiumLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    /// <summary>
    /// A ComImport interface with no InterfaceTypeAttribute is treated as dual, so the order of
    /// these members fixes their vtable slots. Reordering them sends early-bound calls to the wrong
    /// method. The Guid is the interface id used in QueryInterface; if the object does not support
    /// it, the cast fails with InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("FAFEE44D-9E11-426F-A1CE-92CE8D43D966")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface IDocuments : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Returns the new Document as an interface pointer. This member is not PreserveSig, so a
        /// failing HRESULT from the server is raised as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Document Add();
        
        /// <summary>
        /// filename is marshaled as a BSTR that is allocated for the call and freed once the call
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Document Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string filename);
        
        /// <summary>
        /// DispId 0 is the dispatch default value and matches the DefaultMember attribute above, so
        /// late-bound callers can index the collection without naming Item. index travels as a
        /// VARIANT with no type fixed here, so the server decides which kinds of index it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Document Item([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object index);
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The server returns an IEnumVARIANT, and the custom
        /// marshaler wraps it as an IEnumerator so foreach works over the collection. FRestricted
        /// hides the member from type-library browsers. This declaration hides
        /// IEnumerable.GetEnumerator, which is why CS0108 is disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Each delegate below has the same parameter list as the _IDocumentEvents member whose name
    /// follows the prefix. ComVisible(false) keeps the delegates out of any exported type library,
    /// so only managed code can use them.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDocumentEvents_BeforeCloseEventHandler();
    
    [ComVisible(false)]
    public delegate void _IDocumentEvents_RecalculateEventHandler();

    [ComVisible(false)]
    public delegate void _IDocumentEvents_ModifyedSelectionEventHandler([In] double StartDepth, [In] double StopDepth, [In] int enabled);
        
    /// <summary>
    /// name arrives as a VARIANT boxed into object, so a handler has to check its runtime type
    /// before casting it. depth and time each come with their own integer index.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDocumentEvents_SelectedACSEventHandler([In] [MarshalAs(UnmanagedType.Struct)] object name, [In] double depth, [In] int depthindex, [In] double time, [In] int timeindex);
    
    [ComVisible(false)]
    public delegate void _IDocumentEvents_SelectedPRMEventHandler([In] [MarshalAs(UnmanagedType.Struct)] object name);
    
    [ComVisible(false)]
    public delegate void _IDocumentEvents_SelectedPLSEventHandler([In] [MarshalAs(UnmanagedType.Struct)] object name, [In] double depth);
    
    [ComVisible(false)]
    public delegate void _IDocumentEvents_SelectedGRNEventHandler([In] [MarshalAs(UnmanagedType.Struct)] object name, [In] double depth);
    
    [ComVisible(false)]
    public delegate void _IDocumentEvents_SelectedCRVEventHandler([In] [MarshalAs(UnmanagedType.Struct)] object name, [In] double depth);
    
    [ComVisible(false)]
    public delegate void _IDocumentEvents_ModifyedPRMEventHandler([In] [MarshalAs(UnmanagedType.Struct)] object name);
    
    [ComVisible(false)]
    public delegate void _IDocumentEvents_ModifyedCRVEventHandler([In] [MarshalAs(UnmanagedType.Struct)] object name);
    
    [ComVisible(false)]
    public delegate void _IDocumentEvents_ModifyedPLSEventHandler([In] [MarshalAs(UnmanagedType.Struct)] object name);
    
    [ComVisible(false)]
    public delegate void _IDocumentEvents_ModifyedGRNEventHandler([In] [MarshalAs(UnmanagedType.Struct)] object name);
    
    [ComVisible(false)]
    public delegate void _IDocumentEvents_ModifyedACSEventHandler([In] [MarshalAs(UnmanagedType.Struct)] object name);
    
    /// <summary>
    /// InterfaceIsIDispatch makes every call go through IDispatch::Invoke keyed by DispId. Member
    /// order here therefore does not matter, but each DispId must match the server's, because
    /// changing one sends the call to a different member.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("05C18772-6A95-11D2-9AE8-00A0C9E52DCB")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _IDocumentEvents
    {
        
        /// <summary>
        /// PreserveSig, used here and on Recalculate, keeps a failing result from the call from
        /// being raised as an exception. The other members throw COMException instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [PreserveSig]
        void BeforeClose();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [PreserveSig]
        void Recalculate();
        
        /// <summary>
        /// DispIds 3 through 6 take a VARIANT name, and 4 through 6 also take a depth. These are
        /// the same shapes as the Selected delegates above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void SelectedPRM([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void SelectedPLS([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object name, [System.Runtime.InteropServices.InAttribute()] double depth);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void SelectedGRN([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object name, [System.Runtime.InteropServices.InAttribute()] double depth);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void SelectedCRV([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object name, [System.Runtime.InteropServices.InAttribute()] double depth);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void ModifyedPRM([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void ModifyedCRV([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void ModifyedPLS([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void ModifyedGRN([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void ModifyedACS([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object name);
        
        /// <summary>
        /// This member carries the most arguments: a VARIANT name, then a depth and a time, each
        /// followed by its int index. The order must match the server's parameter order, because
        /// Invoke passes arguments by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void SelectedACS([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object name, [In] double depth, [In] int depthindex, [In] double time, [In] int timeindex);
        
        /// <summary>
        /// This is the only member other than BeforeClose and Recalculate that takes no name
        /// argument. enabled is declared as a 32-bit int rather than a VARIANT_BOOL, so the value
        /// arrives as a plain integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void ModifyedSelection([In] double StartDepth, [In] double StopDepth, [In] int enabled);
    }
}
