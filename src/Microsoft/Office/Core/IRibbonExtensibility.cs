/*
 * COM interface through which Office asks an add-in for ribbon markup: GetCustomUI takes a ribbon
 * ID and returns the XML as a BSTR.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace Microsoft.Office.Core
{
    [Guid("000C0396-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [ComImport()]
    public interface IRibbonExtensibility
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomUI([In(), MarshalAs(UnmanagedType.BStr)] string RibbonID);
    }
}
