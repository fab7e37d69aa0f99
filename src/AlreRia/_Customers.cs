/*
 * Declares an imported COM interface whose members have no managed bodies, so each call goes to
 * the COM object and is matched by its DispId.
 */
namespace AlreRia
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("501D191A-F1EF-4E04-A25C-2A349DD2FC57"), TypeIdentifier, DefaultMember("Item")]
    public interface _Customers : IEnumerable
    {
        [DispId(0x6003001c), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadAllCustomers();

        [DispId(0x60030023), MethodImpl(MethodImplOptions.InternalCall)]
        void SetAuthCode([In, MarshalAs(UnmanagedType.BStr)] string pstrAuthCode);

        [DispId(0x60030024), MethodImpl(MethodImplOptions.InternalCall)]
        short SetDataPath([In, MarshalAs(UnmanagedType.BStr)] string pstrDataPath);

        /// <summary>
        /// Callers that omit the second argument send 0 as the branch ID.
        /// </summary>
        [DispId(0x60030026), MethodImpl(MethodImplOptions.InternalCall)]
        void SetEvoBranchContext([In] EnumEvoBranchFilter penumEvoBranchFilter, [In] int plngEvoBranchID = 0);

        /// <summary>
        /// DispId -4 is the standard COM enumerator identifier, and the custom marshaler wraps the
        /// returned COM enumerator as an IEnumerator so foreach works over the collection.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
