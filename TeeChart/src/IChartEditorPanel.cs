/*
 * Lets .NET code tell the charting component's editor panel to show its about box or to select the
 * chart element under the mouse pointer; the runtime forwards each call to the component.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5a486910-c8b0-432b-b374-abd125471d91"), TypeLibType(0x1050)]
    public interface IChartEditorPanel : ITeeLinked
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        void AboutBox();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void SelectUnderMouse();
    }
}
