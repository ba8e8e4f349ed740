/*
 * Controls the labels drawn around a circular axis: whether they show, whether they are rotated,
 * and which text is used as the degree symbol. The font is reached through a font object that the
 * component owns.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(0x1040), ComImport, Guid("9171a5ba-c17e-4472-8585-87cadea6a3a5")]
    public interface ICircleLabels
    {
        [DispId(1)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)][param: In] set; }

        /// <summary>
        /// There is no setter, so a different font cannot be assigned; change the returned
        /// IChartFont's properties instead.
        /// </summary>
        [DispId(2)]
        IChartFont Font { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(3)]
        bool Rotated { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)][param: In] set; }

        /// <summary>
        /// Sent and received as a BSTR, so any .NET string, including an empty one, is copied
        /// across.
        /// </summary>
        [DispId(4)]
        string DegreeSymbol { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
