/*
 * Declares a chart tool that shows an image. It can load an image from a file, clear it, link to a
 * series, and expose the border pen. Each member call is forwarded to the component.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(0x1040), ComImport, Guid("f81057f8-f2d4-4125-95dc-36e1116f6d40")]
    public interface IChartImageTool : ICustomToolSeries
    {
        /// <summary>
        /// Typed as object and marshalled as a VARIANT, so whatever the caller passes is wrapped in
        /// a VARIANT for the component to interpret.
        /// </summary>
        [DispId(14)]
        object Series { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ImageLoad([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ImageClear();
        /// <summary>
        /// Read-only: change the border through the returned IPen object instead of replacing it.
        /// </summary>
        [DispId(0x12d)]
        IPen Pen { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12d)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
