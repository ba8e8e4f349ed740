/*
 * Lets .NET code ask the component's grid navigator to enable its buttons; the runtime forwards
 * the call.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(0x1050), ComImport, Guid("f9e796c3-0b2b-4c52-be19-5ccd1463b846")]
    public interface IChartGridNavigator
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void EnableButtons();
    }
}
