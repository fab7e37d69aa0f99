/*
 * Declares COM interop definitions: a branch filter enum and a dispatch interface over a customer
 * collection, matched to the COM type library by their GUID and TypeIdentifier attributes. Callers
 * pass the enum to SetEvoBranchContext and walk customers through the interface's enumerator.
 */
namespace AlreRia.Sdk2002
{
/// <summary>
/// Values cross COM as their integers, so each number must stay fixed.
/// </summary>
[System.Runtime.InteropServices.GuidAttribute("D957E619-3D56-4F7C-952E-4D804B111AE7")]
[System.Runtime.InteropServices.TypeIdentifierAttribute("6a947503-e6e5-4fcd-985e-6e0a667cf529", "AlreRia.EnumEvoBranchFilter")]
public enum EnumEvoBranchFilter
{
AllBranches = 0,
GlobalOnly = 1,
BranchOnly = 2,
GlobalAndBranchOnly = 3
}
/// <summary>
/// ComImport with InternalCall members means the runtime's COM wrapper supplies every body; the
/// Guid must equal the COM interface identifier, or casts to this interface fail.
/// </summary>
[System.Runtime.InteropServices.GuidAttribute("CCCAD050-FACA-4660-8FC3-140149FCFBEB")]
[System.Runtime.InteropServices.TypeIdentifierAttribute()]
[System.Reflection.DefaultMemberAttribute("Item")]
[System.Runtime.InteropServices.ComImport()]
public interface _Customers : System.Collections.IEnumerable
{
[System.Runtime.InteropServices.DispIdAttribute(1610809372)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
void LoadAllCustomers();
/// <summary>
/// Strings here are marshalled as BSTR.
/// </summary>
[System.Runtime.InteropServices.DispIdAttribute(1610809379)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
void SetAuthCode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String pstrAuthCode);
[System.Runtime.InteropServices.DispIdAttribute(1610809380)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
short SetDataPath([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String pstrDataPath);
/// <summary>
/// Omitting plngEvoBranchID sends 0, so a caller can pass only the filter.
/// </summary>
[System.Runtime.InteropServices.DispIdAttribute(1610809382)]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
void SetEvoBranchContext([System.Runtime.InteropServices.In()] EnumEvoBranchFilter penumEvoBranchFilter, [System.Runtime.InteropServices.In()] int plngEvoBranchID = 0);
/// <summary>
/// DispId -4 is the standard DISPID_NEWENUM; the custom marshaler wraps the returned IEnumVARIANT
/// as an IEnumerator so foreach works.
/// </summary>
[System.Runtime.InteropServices.DispIdAttribute(-4)]
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
System.Collections.IEnumerator GetEnumerator();
}
}
