using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Reflection;

namespace OpiumLib
{
	/// <summary>
	/// Runtime-callable wrapper for the coclass; its members are implemented by COM, not managed
	/// code. DefaultMember("Item") lets C# index the collection directly.
	/// </summary>
	[ComImport, Guid("89BB1C42-55F7-46EB-95C6-9567DB1C6C53"), TypeLibType(TypeLibTypeFlags.FCanCreate), DefaultMember("Item"), ClassInterface(ClassInterfaceType.None)]
	public class DocumentsClass : IDocuments, Documents, IEnumerable
	{
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Document Add();
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Document Open([MarshalAs(UnmanagedType.BStr), In] string filename);
		/// <summary>
		/// DispId 0 makes Item the default member; index travels as a VARIANT.
		/// </summary>
		[DispId(0), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Document Item([MarshalAs(UnmanagedType.Struct), In] object index);
		/// <summary>
		/// DispId -4 is the standard IDispatch NEWENUM slot; the custom marshaler turns the
		/// returned IEnumVARIANT into an IEnumerator so foreach works.
		/// </summary>
		[DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType=@"System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Dual interface, callable through both vtable and IDispatch.
	/// </summary>
	[ComImport, Guid("8BE6903B-68EF-11D2-9AE7-00A0C9E52DCB"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IApplication
	{
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		void Beep();
	}
}
