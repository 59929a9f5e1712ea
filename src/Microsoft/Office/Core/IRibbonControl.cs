/*
 * COM interface for the control that raised a ribbon callback; its only member, the read-only Id,
 * returns that control's identifier as a BSTR.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace Microsoft.Office.Core
{
    [Guid("000C0395-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [ComImport()]
    public interface IRibbonControl
    {
        [DispId(1)]
        string Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
