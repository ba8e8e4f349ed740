/*
 * Dispatch event interface through which the grid reports a click; OnClick carries no arguments.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9b05c936-8915-4f46-9293-551417b32e58"), InterfaceType(2), TypeLibType(0x1000)]
    public interface IChartGridEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnClick();
    }

    /// <summary>
    /// Matches OnClick's empty signature, so a handler receives no click details and must query the
    /// grid for them.
    /// </summary>
    [ComVisible(false)]
    public delegate void IChartGridEvents_OnClickEventHandler();
}
