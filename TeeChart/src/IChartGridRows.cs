/*
 * Row view of the component's grid: the current row, the row count, and each row's height looked
 * up by index. It mirrors the column interface, and every access goes to the component.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9836add3-5ed1-4394-bd5f-4dfc1445475b"), TypeLibType(0x1040), ComImport]
    public interface IChartGridRows
    {
        [DispId(14)]
        int Row { [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }

        [DispId(0x12)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)] get; }

        /// <summary>
        /// Read in C# as rows[i]; other .NET languages and reflection see this indexer as Heights.
        /// </summary>
        [IndexerName("Heights"), DispId(1)]
        int this[[In] int Index] { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)][param: In] set; }
    }
}
