using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.CommandBars
{
    /// <summary>
    /// Embedded interop type: the GUID must match the editor's CommandBarPopup interface, and
    /// members bind by DispId, so each DispId must stay as the editor defines it.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("AAD0C7E1-12EB-4271-9538-2C91B460012B")]
    public interface CommandBarPopup : CommandBarControl, _IVsMsoOleAccDispObj, IAccessible
    {
        bool BeginGroup
        {
            // Getter and setter share one DispId because COM treats them as one property.
            [DispId(1610874880)]
            get;
            [DispId(1610874880)]
            [param: In]
            set;
        }

        string Caption
        {
            [DispId(1610874883)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610874883)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Temporary may be omitted; it is marshalled as a VARIANT.
        /// </summary>
        [DispId(1610874887)]
        void Delete([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Temporary);

        CommandBar CommandBar
        {
            [DispId(1610940416)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
