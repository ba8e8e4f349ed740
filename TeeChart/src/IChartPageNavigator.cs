/*
 * Lets .NET code make the component's page navigator show its about box or enable its buttons;
 * each call is forwarded through COM interop.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("187a1659-5e9d-4f99-a920-0701f0199c13"), ComImport, TypeLibType(0x1050)]
    public interface IChartPageNavigator : ITeeLinked
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        void AboutBox();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void EnableButtons();
    }
}
