/*
 * Declares the base interfaces, sub-object interfaces and enums that the other declarations of
 * this library name but that none of them declares. No line of the project reaches a member of
 * these types, so each is declared empty: the interfaces serve as bases and as the types of
 * get-only sub-object properties, and the enums as the types of pen and gradient settings.
 */
namespace TeeChart
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(0x1040), Guid("932417f8-aaf1-403f-8ada-5e0b5e95688a")]
    public interface IPen
    {
    }

    [ComImport, TypeLibType(0x1040), Guid("ad58c4e4-9528-44d9-8a45-36a18a2194ff")]
    public interface ITeeLinked
    {
    }

    [ComImport, TypeLibType(0x1040), Guid("718eecfe-8496-49e3-a660-a1e5b886ead4")]
    public interface ICustomToolSeries
    {
    }

    [ComImport, TypeLibType(0x1040), Guid("60c1bc93-5d90-4a84-8478-bd7513d29d89")]
    public interface ICustomToolAxis
    {
    }

    [ComImport, TypeLibType(0x1040), Guid("41bf5f02-9f1a-45e1-b189-450726161192")]
    public interface IGradient
    {
    }

    [ComImport, TypeLibType(0x1040), Guid("c0923756-072a-471d-947c-895728c47478")]
    public interface IDataExport
    {
    }

    [ComImport, TypeLibType(0x1040), Guid("a901fc1b-80ba-4c45-972f-8651be12fd7c")]
    public interface IBaseHighLowSeries
    {
    }

    [ComImport, TypeLibType(0x1040), Guid("53c7cdb3-461a-461b-b10f-a73a0a024e3a")]
    public interface IValueList
    {
    }

    [ComImport, TypeLibType(0x1040), Guid("8044a056-2ec7-4fcf-9b95-ceaafb3ea1c7")]
    public interface IPointer
    {
    }

    [ComImport, TypeLibType(0x1040), Guid("34ef4949-bfc4-4992-9fe1-260ec1cd92cc")]
    public interface IBrush
    {
    }

    [ComImport, TypeLibType(0x1040), Guid("95f404bb-bb06-4efd-9e6f-8730ab828e65")]
    public interface IGridBandBrush
    {
    }

    public enum EChartPenStyle
    {
    }

    public enum EPenEndStyle
    {
    }

    public enum EPenMode
    {
    }

    public enum EPenLineMode
    {
    }

    public enum EGradientDirection
    {
    }
}
