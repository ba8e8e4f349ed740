/*
 * Exposes the charting component's data grid. It can show the about box, recalculate its
 * dimensions, and hand out column and row objects for reading the current cell position and
 * resizing cells.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("f47693f2-77de-4da8-8377-e2d00a86f2a7"), TypeLibType(0x1050), ComImport]
    public interface IChartGrid : ITeeLinked
    {
        [DispId(-552), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AboutBox();
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RecalcDimensions();
        /// <summary>
        /// Each call returns an interface over the component's column object; the same call pattern
        /// applies to Rows.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IChartGridCols Cols();
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IChartGridRows Rows();
    }
}
