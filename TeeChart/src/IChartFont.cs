/*
 * Describes a font object owned by the charting component: typeface name, size, style flags,
 * character set, color and height. .NET code reads and writes these values through the runtime's
 * COM interop, and each property call goes straight to the component. The font is usually reached
 * through another object's Font property rather than created by the caller, so changes show up on
 * whatever chart element owns it. PixelsPerInch is the only read-only value.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("a7f9d92b-d0ca-4b75-8f57-ba8b859ee660"), TypeLibType(0x1040)]
    public interface IChartFont
    {
        /// <summary>
        /// The name crosses the boundary as a BSTR, and the marshaller copies it in each direction.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int Size { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)][param: In] set; }

        [DispId(3)]
        bool Bold { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)][param: In] set; }

        [DispId(4)]
        bool Italic { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)][param: In] set; }

        [DispId(5)]
        bool Underline { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)][param: In] set; }

        [DispId(6)]
        bool Strikethrough { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)][param: In] set; }

        /// <summary>
        /// The character set is a 16-bit value, so it takes a short rather than an int.
        /// </summary>
        [DispId(8)]
        short Charset { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        /// <summary>
        /// Like the pen colors, this is an OLE_COLOR carried as a 32-bit unsigned value.
        /// </summary>
        [ComAliasName("stdole.OLE_COLOR"), DispId(9)]
        uint Color { [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: ComAliasName("stdole.OLE_COLOR")] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        /// <summary>
        /// Dispatch IDs need not follow declaration order: Height uses 7 but is declared after
        /// Color's 9. Vtable order comes from position, while late-bound calls use the ID.
        /// </summary>
        [DispId(7)]
        int Height { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)][param: In] set; }

        /// <summary>
        /// Has no setter, so assigning this property does not compile.
        /// </summary>
        [DispId(10)]
        int PixelsPerInch { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] get; }
    }
}
