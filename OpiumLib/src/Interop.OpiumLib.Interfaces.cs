/*
 * Declares the COM interop types through which managed code drives an application, its collection
 * of documents and each document's data. Creating Application or Documents starts the class named
 * in its CoClass attribute; Documents then hands out Document objects through Add, Open or Item. A
 * Document exposes wave channels, curves, parameters and a Selection. Handlers attached through
 * _IDocumentEvents_Event go to the event provider, whose Finalize unadvises each stored sink under
 * a lock on the provider.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Reflection;

namespace OpiumLib
{
	/// <summary>
	/// DefaultMember points at Item, which also carries DispId 0 (the COM default member), so
	/// late-bound callers can index the collection without naming Item.
	/// </summary>
	[ComImport, Guid("89BB1C42-55F7-46EB-95C6-9567DB1C6C53"), TypeLibType(TypeLibTypeFlags.FCanCreate), DefaultMember("Item"), ClassInterface(ClassInterfaceType.None)]
	public class DocumentsClass : IDocuments, Documents, IEnumerable
	{
		/// <summary>
		/// Each extern InternalCall member has no managed body; the runtime forwards the call to
		/// the COM object by its DispId.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Document Add();
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Document Open([MarshalAs(UnmanagedType.BStr), In] string filename);
		/// <summary>
		/// The index goes out as a VARIANT, so any value that marshals to one, such as an int or a
		/// string, can be passed; which values the server accepts is up to the server.
		/// </summary>
		[DispId(0), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Document Item([MarshalAs(UnmanagedType.Struct), In] object index);
		/// <summary>
		/// DispId -4 is the standard new-enumerator slot, and the custom marshaler wraps the
		/// returned IEnumVARIANT as an IEnumerator, which is what lets foreach walk the collection.
		/// </summary>
		[DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType=@"System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}

	/// <summary>
	/// The interface is dual and bound by vtable order, so reordering or inserting members would
	/// send calls to the wrong slot; the same holds for Document and Selection.
	/// </summary>
	[ComImport, Guid("8BE6903B-68EF-11D2-9AE7-00A0C9E52DCB"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IApplication
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		void Beep();
		/// <summary>
		/// Visible is marshalled as a 32-bit int, not a bool, so callers read and write numbers.
		/// </summary>
		[DispId(2)]
		int Visible { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }
		/// <summary>
		/// The active document travels as IDispatch; the caller casts it to Document.
		/// </summary>
		[DispId(3)]
		object ActiveDocument { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
	}

	/// <summary>
	/// It shares IApplication's GUID and names ApplicationClass as its CoClass, so new
	/// Application() creates that class and returns it typed as this interface, with the event
	/// interface merged in.
	/// </summary>
	[ComImport, Guid("8BE6903B-68EF-11D2-9AE7-00A0C9E52DCB"), CoClass(typeof(ApplicationClass))]
	public interface Application : IApplication, _IApplicationEvents_Event
	{
	}

	/// <summary>
	/// With CoClass set to DocumentsClass, new Documents() yields a DocumentsClass instance viewed
	/// through this interface.
	/// </summary>
	[ComImport, Guid("FAFEE44D-9E11-426F-A1CE-92CE8D43D966"), CoClass(typeof(DocumentsClass))]
	public interface Documents : IDocuments
	{
	}

	/// <summary>
	/// Source interface of the application; it raises no events.
	/// </summary>
	[ComImport, Guid("8BE6903D-68EF-11D2-9AE7-00A0C9E52DCB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IApplicationEvents
	{
	}

	/// <summary>
	/// ComEventInterface links the source interface to the provider type the runtime builds when a
	/// handler is attached; this one declares no events.
	/// </summary>
	[ComEventInterface(typeof(_IApplicationEvents), typeof(_IApplicationEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _IApplicationEvents_Event
	{
	}

	/// <summary>
	/// ComVisible(false) keeps this managed-only event interface out of any exported type library;
	/// each event below reaches the provider's add_/remove_ pair of the same name.
	/// </summary>
	[ComEventInterface(typeof(_IDocumentEvents), typeof(_IDocumentEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _IDocumentEvents_Event
	{
		event _IDocumentEvents_BeforeCloseEventHandler BeforeClose;
		event _IDocumentEvents_RecalculateEventHandler Recalculate;
		event _IDocumentEvents_SelectedPRMEventHandler SelectedPRM;
		event _IDocumentEvents_SelectedPLSEventHandler SelectedPLS;
		event _IDocumentEvents_SelectedGRNEventHandler SelectedGRN;
		event _IDocumentEvents_SelectedCRVEventHandler SelectedCRV;
		event _IDocumentEvents_ModifyedPRMEventHandler ModifyedPRM;
		event _IDocumentEvents_ModifyedCRVEventHandler ModifyedCRV;
		event _IDocumentEvents_ModifyedPLSEventHandler ModifyedPLS;
		event _IDocumentEvents_ModifyedGRNEventHandler ModifyedGRN;
		event _IDocumentEvents_ModifyedACSEventHandler ModifyedACS;
		event _IDocumentEvents_SelectedACSEventHandler SelectedACS;
		event _IDocumentEvents_ModifyedSelectionEventHandler ModifyedSelection;
	}

	/// <summary>
	/// Dual interface of a document. Wave channels (ACS) come as float[rows, 1+samples] and curves
	/// (CRV) as float[rows, 2], both with lower bounds 1 and the depth in column 1; an undefined
	/// value equals Empty(). The name lists are string arrays, null when there are none.
	/// </summary>
	[ComImport, Guid("FA4FE3A0-88FD-46A5-9491-BC05E0D5F665"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface Document
	{
		/// <summary>
		/// Every call crosses the COM boundary, so reading the sentinel once and comparing samples
		/// against the stored value avoids one call per sample.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		double Empty();
		/// <summary>
		/// The result is a boxed VARIANT; after the null check, cast it to string[] before use.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
		object ACSNamesList();
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
		object CRVNamesList();
		/// <summary>
		/// For a channel of 3 rows with 4 samples each, the boxed array spans [1..3, 1..5]: depth
		/// sits at [r, 1] and the samples at [r, 2..5], so loops must start at GetLowerBound, not
		/// 0.
		/// </summary>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
		object ACSGet([MarshalAs(UnmanagedType.BStr), In] string name);
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
		object CRVGet([MarshalAs(UnmanagedType.BStr), In] string name);
		/// <summary>
		/// data is passed by reference as an in/out VARIANT, so it must be an object variable
		/// holding the float[rows, 2] array; the variable is marshalled back after the call and may
		/// then refer to a different object.
		/// </summary>
		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		void CRVPut([MarshalAs(UnmanagedType.BStr), In] string name, [MarshalAs(UnmanagedType.Struct), In, Out] ref object data);
		/// <summary>
		/// Both names travel as BSTRs; the parameter comes back as a double, to be compared with
		/// Empty() like other values.
		/// </summary>
		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		double PRMACSGet([MarshalAs(UnmanagedType.BStr), In] string acs, [MarshalAs(UnmanagedType.BStr), In] string prm);
		[DispId(8)]
		Selection Selection { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
		void Redraw();
		/// <summary>
		/// depth is an in/out float, so a local variable is needed and its value after the call is
		/// whatever the server wrote back.
		/// </summary>
		[DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
		void ScrollTo([In, Out] ref float depth);
	}

	/// <summary>
	/// The document's depth interval; Enable is 1 while it is shown.
	/// </summary>
	[ComImport, Guid("485C76FE-96C2-45F1-A48D-F4239ACE319C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface Selection
	{
		/// <summary>
		/// Each get or set is a separate COM call, so reading StartDepth and StopDepth takes two
		/// round trips.
		/// </summary>
		[DispId(1)]
		float StartDepth { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(2)]
		float StopDepth { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }
		[DispId(3)]
		int Enable { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }
	}

	/// <summary>
	/// The events of _IDocumentEvents_Event reach the add_/remove_ pairs; Finalize is the teardown
	/// that Dispose runs: every sink still listed is unadvised and the connection point released.
	/// </summary>
	internal sealed partial class _IDocumentEvents_EventProvider
	{
		/// <summary>
		/// Each explicit event implementation forwards to the provider's add_/remove_ method, so +=
		/// on _IDocumentEvents_Event ends up advising a sink.
		/// </summary>
		event _IDocumentEvents_BeforeCloseEventHandler _IDocumentEvents_Event.BeforeClose { add { this.add_BeforeClose(value); } remove { this.remove_BeforeClose(value); } }
		event _IDocumentEvents_RecalculateEventHandler _IDocumentEvents_Event.Recalculate { add { this.add_Recalculate(value); } remove { this.remove_Recalculate(value); } }
		event _IDocumentEvents_SelectedPRMEventHandler _IDocumentEvents_Event.SelectedPRM { add { this.add_SelectedPRM(value); } remove { this.remove_SelectedPRM(value); } }
		event _IDocumentEvents_SelectedPLSEventHandler _IDocumentEvents_Event.SelectedPLS { add { this.add_SelectedPLS(value); } remove { this.remove_SelectedPLS(value); } }
		event _IDocumentEvents_SelectedGRNEventHandler _IDocumentEvents_Event.SelectedGRN { add { this.add_SelectedGRN(value); } remove { this.remove_SelectedGRN(value); } }
		event _IDocumentEvents_SelectedCRVEventHandler _IDocumentEvents_Event.SelectedCRV { add { this.add_SelectedCRV(value); } remove { this.remove_SelectedCRV(value); } }
		event _IDocumentEvents_ModifyedPRMEventHandler _IDocumentEvents_Event.ModifyedPRM { add { this.add_ModifyedPRM(value); } remove { this.remove_ModifyedPRM(value); } }
		event _IDocumentEvents_ModifyedCRVEventHandler _IDocumentEvents_Event.ModifyedCRV { add { this.add_ModifyedCRV(value); } remove { this.remove_ModifyedCRV(value); } }
		event _IDocumentEvents_ModifyedPLSEventHandler _IDocumentEvents_Event.ModifyedPLS { add { this.add_ModifyedPLS(value); } remove { this.remove_ModifyedPLS(value); } }
		event _IDocumentEvents_ModifyedGRNEventHandler _IDocumentEvents_Event.ModifyedGRN { add { this.add_ModifyedGRN(value); } remove { this.remove_ModifyedGRN(value); } }
		event _IDocumentEvents_ModifyedACSEventHandler _IDocumentEvents_Event.ModifyedACS { add { this.add_ModifyedACS(value); } remove { this.remove_ModifyedACS(value); } }
		event _IDocumentEvents_SelectedACSEventHandler _IDocumentEvents_Event.SelectedACS { add { this.add_SelectedACS(value); } remove { this.remove_SelectedACS(value); } }
		event _IDocumentEvents_ModifyedSelectionEventHandler _IDocumentEvents_Event.ModifyedSelection { add { this.add_ModifyedSelection(value); } remove { this.remove_ModifyedSelection(value); } }

		// Named Finalize because Dispose calls it so; C# refuses both an override of Finalize and a
		// direct call of a destructor, so this method only hides object.Finalize.
#pragma warning disable CS0465
		public void Finalize()
#pragma warning restore CS0465
		{
			// The lock on the provider instance serialises this teardown with any other code that
			// locks the same object.
			System.Threading.Monitor.Enter(this);
			try
			{
				// Without a connection point there are no sinks to unadvise and nothing to
				// release.
				if (this.m_ConnectionPoint != null)
				{
					// Each sink helper holds the cookie received when it was advised; Unadvise
					// needs that exact cookie to detach it.
					foreach (_IDocumentEvents_SinkHelper eventSinkHelper in this.m_aEventSinkHelpers)
					{
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
					}
					// ReleaseComObject drops the runtime wrapper's reference to the connection
					// point instead of waiting for garbage collection.
					Marshal.ReleaseComObject(this.m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// Exit runs in finally, so the lock is released even though the catch discards any
				// exception from Unadvise or the release.
				System.Threading.Monitor.Exit(this);
			}
		}
	}

	internal sealed partial class _IApplicationEvents_EventProvider
	{
		// Named Finalize because Dispose calls it so; C# refuses both an override of Finalize and a
		// direct call of a destructor, so this method only hides object.Finalize.
#pragma warning disable CS0465
		public void Finalize()
#pragma warning restore CS0465
		{
			// Same teardown as the document provider, applied to the application's sink helpers
			// and connection point.
			System.Threading.Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint != null)
				{
					foreach (_IApplicationEvents_SinkHelper eventSinkHelper in this.m_aEventSinkHelpers)
					{
						this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(this.m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}
}
