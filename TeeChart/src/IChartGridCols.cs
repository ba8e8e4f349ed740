/*
 * Column view of the component's grid: the current column, the number of columns, and each
 * column's width looked up by index. Every access is a COM call to the component.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("6efeb88e-086f-456e-b25d-c9fd1146c147"), TypeLibType(0x1040), ComImport]
    public interface IChartGridCols
    {
        [DispId(2)]
        int Col { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        [DispId(3)]
        int Count { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// In C# this indexer is read as cols[i]; IndexerName makes it appear as Widths to other
        /// .NET languages and to reflection.
        /// </summary>
        [IndexerName("Widths"), DispId(4)]
        int this[[In] int Index] { [TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [DispId(4), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }
    }
}
