/*
 * Declares the pen that the charting component uses for axis lines. Through it, .NET code can read
 * and set color, width, dash style, visibility, end caps, drawing mode and line mode, and can open
 * the component's border editor or show or hide the pen. No member has a .NET body: the runtime
 * sends each call through COM interop to the component, so the attributes alone decide what gets
 * invoked.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A COM import interface builds its vtable only from its own declarations, so members shared
    /// with a base interface are declared again here; keep the current order, because slot position
    /// follows declaration order.
    /// </summary>
    [ComImport, TypeLibType(0x1040), Guid("84cc5df7-d92c-411f-bf1b-ff1b0c053f08")]
    public interface IChartAxisPen : IPen
    {
        /// <summary>
        /// The alias only records the type library's OLE_COLOR name; the 32-bit value passes
        /// through unchanged as a uint.
        /// </summary>
        [ComAliasName("stdole.OLE_COLOR"), DispId(1)]
        uint Color { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][DispId(1)][return: ComAliasName("stdole.OLE_COLOR")] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][DispId(1)][param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        [DispId(2)]
        int Width { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        [DispId(3)]
        EChartPenStyle Style { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        [DispId(4)]
        bool Visible { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)][param: In] set; }

        [DispId(5)]
        EPenEndStyle EndStyle { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)][param: In] set; }

        /// <summary>
        /// Optional defaults are compiled into each caller, so ShowEditor() with no arguments sends
        /// false and the title "Border Editor"; editing these defaults changes only callers that
        /// are rebuilt.
        /// </summary>
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowEditor([In] bool HideColor = false, [In, MarshalAs(UnmanagedType.BStr)] string Title = "Border Editor");
        [DispId(0xca)]
        int SmallSpace { [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        [DispId(0xcb)]
        EPenMode Mode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcb)] get; [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcc)]
        void Show();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xcd)]
        void Hide();
        /// <summary>
        /// The dispatch ID must match the component's own ID for this property, whatever its
        /// position in this declaration.
        /// </summary>
        [DispId(0x12d)]
        EPenLineMode LineMode { [DispId(0x12d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x12d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }
    }
}
