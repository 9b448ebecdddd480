namespace EnvDTE
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// TypeIdentifier makes this local copy stand in for the IDE type with the same identity, so
    /// the GUID and name must match exactly.
    /// </summary>
    [TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE.vsCommandExecOption")]
    [Guid("3C537E1A-39B8-4FDA-9F22-93D8C030865D")]
    public enum vsCommandExecOption
    {
        /// <summary>
        /// The numbering starts at 0 and goes in order, so reordering these members would change
        /// the values sent across COM.
        /// </summary>
        vsCommandExecOptionDoDefault,
        vsCommandExecOptionPromptUser,
        vsCommandExecOptionDoPromptUser,
        vsCommandExecOptionShowHelp
    }

    [Guid("E0ACE2E3-49C1-4AA3-AC03-A2877A93D77F")]
    [TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE.vsCommandStatus")]
    public enum vsCommandStatus
    {
        /// <summary>
        /// These values are bit flags, so a status is usually a combination such as Supported |
        /// Enabled, which is 3.
        /// </summary>
        vsCommandStatusUnsupported = 0,
        vsCommandStatusSupported = 1,
        vsCommandStatusEnabled = 2,
        vsCommandStatusLatched = 4,
        vsCommandStatusNinched = 8,
        vsCommandStatusInvisible = 16
    }

    [Guid("D9E97957-B425-4CD6-BB74-9E6F232A342A")]
    [TypeIdentifier("80cc9f66-e7d8-4ddd-85b6-d9e6cd0e93e2", "EnvDTE.vsCommandStatusTextWanted")]
    public enum vsCommandStatusTextWanted
    {
        /// <summary>
        /// Implicit values 0, 1 and 2 must stay in this order to match what the IDE passes.
        /// </summary>
        vsCommandStatusTextWantedNone,
        vsCommandStatusTextWantedName,
        vsCommandStatusTextWantedStatus
    }

    /// <summary>
    /// Only the members used here are declared, and each DispId must match the real interface for
    /// late-bound calls to reach it.
    /// </summary>
    [Guid("5FE10FB0-91A1-4E55-BAAA-ECCAE5CCEB94")]
    [TypeIdentifier]
    [ComImport]
    [DefaultMember("Name")]
    public interface Command
    {
        /// <summary>
        /// Position defaults to 1, which places the control first on its owner.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddControl([In][MarshalAs(UnmanagedType.IDispatch)] object Owner, [In] int Position = 1);
        [DispId(8)]
        void Delete();
    }

    [TypeIdentifier]
    [Guid("E6B96CAC-B8C7-40AE-B705-5C81878C4A9E")]
    [DefaultMember("Item")]
    [ComImport]
    public interface Commands : IEnumerable
    {
        /// <summary>
        /// The last parameter defaults to 16, which is the Invisible flag value in vsCommandStatus.
        /// </summary>
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Command AddNamedCommand([In][MarshalAs(UnmanagedType.Interface)] AddIn AddInInstance, [In][MarshalAs(UnmanagedType.BStr)] string Name, [In][MarshalAs(UnmanagedType.BStr)] string ButtonText, [In][MarshalAs(UnmanagedType.BStr)] string Tooltip, [In] bool MSOButton, [In][Optional][DefaultParameterValue(0)] int Bitmap, [In][Optional] ref object[] ContextUIGUIDs, [In] int vsCommandDisabledFlagsValue = 16);
    }

    [TypeIdentifier]
    [Guid("8E2F1269-185E-43C7-8899-950AD2769CCF")]
    [DefaultMember("Item")]
    [ComImport]
    public interface ProjectItems : IEnumerable
    {
        [DispId(202)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ProjectItem AddFromFile([In][MarshalAs(UnmanagedType.BStr)] string FileName);
    }

    [TypeIdentifier]
    [Guid("F1DDC2C2-DF76-4EBB-9DE8-48AD2557062C")]
    [ComImport]
    public interface SourceControl
    {
        /// <summary>
        /// These calls take an item name and return a plain bool for each check.
        /// </summary>
        [DispId(3)]
        bool IsItemUnderSCC([In][MarshalAs(UnmanagedType.BStr)] string ItemName);
        [DispId(4)]
        bool IsItemCheckedOut([In][MarshalAs(UnmanagedType.BStr)] string ItemName);
        [DispId(5)]
        bool CheckOutItem([In][MarshalAs(UnmanagedType.BStr)] string ItemName);
    }

    [Guid("72A2A2EF-C209-408C-A377-76871774ADB7")]
    [TypeIdentifier]
    [DefaultMember("DoDefaultAction")]
    [ComImport]
    public interface UIHierarchy
    {
        /// <summary>
        /// The property returns a VARIANT, so callers must cast what they get back before using it
        /// as items.
        /// </summary>
        object SelectedItems
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
    }

    [Guid("FBD0D024-09CD-4D9F-9E2B-CACD628426A5")]
    [TypeIdentifier]
    [ComImport]
    [DefaultMember("Name")]
    public interface UIHierarchyItem
    {
        object Object
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    [TypeIdentifier]
    [Guid("0BEAB46B-4C07-4F94-A8D7-1626020E4E53")]
    [DefaultMember("Caption")]
    [ComImport]
    public interface Window
    {
        object Object
        {
            [DispId(123)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    [DefaultMember("Item")]
    [Guid("2294311A-B7BC-4789-B365-1C15FF2CD17C")]
    [ComImport]
    [TypeIdentifier]
    public interface Windows : IEnumerable
    {
        /// <summary>
        /// DispId 0 is the default member, so the index can be a number or a caption passed as a
        /// VARIANT.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Window Item([In][MarshalAs(UnmanagedType.Struct)] object index);
    }
}

namespace EnvDTE80
{
    using System.Reflection;
    using System.Runtime.InteropServices;
    using EnvDTE;

    [ComImport]
    [TypeIdentifier]
    [Guid("2EE1E9FA-0AFE-4348-A89F-ED9CB45C99CF")]
    [DefaultMember("Name")]
    public interface DTE2 : _DTE
    {
        Windows Windows
        {
            [DispId(110)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        Commands Commands
        {
            [DispId(210)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        SourceControl SourceControl
        {
            [DispId(242)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

namespace Microsoft.VisualStudio.CommandBars
{
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComImport]
    [TypeIdentifier]
    [Guid("D27B4DFE-351C-4AD4-9211-F49BEC19106D")]
    public interface CommandBar : _IVsMsoOleAccDispObj, IAccessible
    {
        CommandBarControls Controls
        {
            [DispId(1610874883)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [Guid("43FD5911-7BAC-4BDC-AB6C-2DE65B5C0233")]
    [TypeIdentifier]
    [ComImport]
    public interface CommandBarControl : _IVsMsoOleAccDispObj, IAccessible
    {
        /// <summary>
        /// Getter and setter share one DispId, as COM properties do, with the direction chosen by
        /// the kind of call.
        /// </summary>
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
    }

    [TypeIdentifier]
    [Guid("9F0A2735-2303-4E7B-82A9-21101530B842")]
    [DefaultMember("Item")]
    [ComImport]
    public interface CommandBarControls : _IVsMsoDispObj, IEnumerable
    {
        /// <summary>
        /// Every argument is optional; Type.Missing marks the ones that are left out, and Before is
        /// the 1-based insert position.
        /// </summary>
        [DispId(1610809344)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CommandBarControl Add(
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object Type, 
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object Id, 
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object Parameter, 
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object Before, 
            [In][Optional][MarshalAs(UnmanagedType.Struct)] object Temporary);

        int Count
        {
            [DispId(1610809345)]
            get;
        }

        /// <summary>
        /// DispId -4 is the COM enumerator slot, and the marshaler turns it into a .NET IEnumerator
        /// so foreach works.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
