/*
 * Declares a second pen interface with the same color, width, style, visibility, end-style,
 * editor, spacing, mode and show/hide members as the axis pen, but without a line mode. The
 * runtime forwards every member to the component through COM interop, so these declarations define
 * the calls and nothing runs in .NET.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Members are declared again in a fixed order because this COM import interface's vtable comes
    /// only from its own declarations; reordering them would call the wrong slots.
    /// </summary>
    [TypeLibType(0x1040), Guid("f2dd0f5f-1e6f-493c-87af-02ed0d228b3a"), ComImport]
    public interface IChartHiddenPen : IPen
    {
        [DispId(1), ComAliasName("stdole.OLE_COLOR")]
        uint Color { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)][return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)][param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        [DispId(2)]
        int Width { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        [DispId(3)]
        EChartPenStyle Style { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        [DispId(4)]
        bool Visible { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        [DispId(5)]
        EPenEndStyle EndStyle { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)][param: In] set; }

        /// <summary>
        /// Callers that omit the arguments send false and "Border Editor", since C# compiles
        /// optional defaults into each call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xc9)]
        void ShowEditor([In] bool HideColor = false, [In, MarshalAs(UnmanagedType.BStr)] string Title = "Border Editor");
        [DispId(0xca)]
        int SmallSpace { [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        [DispId(0xcb)]
        EPenMode Mode { [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcb)][param: In] set; }

        /// <summary>
        /// Show and Hide take no arguments; any visibility change they cause is made inside the
        /// component.
        /// </summary>
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Show();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcd)]
        void Hide();
    }
}
