/*
 * Declares the managed views of several COM interfaces so that .NET code can read and set options
 * on the charting component's smoothing, standard-deviation and subset functions, spacing, string
 * lists, sub-gradients and a surface cell-picking tool. Each interface is marked ComImport with a
 * fixed Guid, so the runtime matches it to the component's interface by that identifier and never
 * runs managed code for it. Each member is reached through a vtable slot, taken in declaration
 * order, or through IDispatch by its DispId. Because of that, reordering, adding or removing
 * members shifts the slots, and calls then land on the wrong native method.
 */
namespace TeeChart {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  /// <summary>
  /// The FDual and FDispatchable flags let callers bind early through the vtable or late through
  /// IDispatch, so both the declaration order and the DispId values must stay consistent with the
  /// component.
  /// </summary>
  [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("09F39CCD-B5D6-4F33-AAFB-25B568DDAC27")]
  public interface ISmoothingFunction {
    /// <summary>
    /// The property and each of its accessors carry the same DispId, because late-bound calls
    /// address the accessor and not the property.
    /// </summary>
    [DispId(201)]
    bool Interpolate {
      // InternalCall means the accessor has no managed body, and the runtime forwards the call
      // through the COM wrapper. A failure HRESULT from the component comes back as an exception.
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      get;
      // In marks the value as flowing only into the component, so the marshaller never copies
      // anything back to the caller.
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      [param: In()]
      set;
    }
    
    [DispId(202)]
    int Factor {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(202)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(202)]
      [param: In()]
      set;
    }
  }
  
  [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("91606CC5-D423-4446-8659-69C3E31494A9")]
  public interface ISpacing {
    /// <summary>
    /// Each read-write property takes two slots, getter then setter, so swapping the accessors also
    /// breaks the layout.
    /// </summary>
    [DispId(201)]
    int Horizontal {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      [param: In()]
      set;
    }
    
    [DispId(202)]
    int Vertical {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(202)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(202)]
      [param: In()]
      set;
    }
  }
  
  [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("20AEEFE9-F24F-4596-9F7F-9081BAB13A1B")]
  public interface IStdDeviationFunction {
    /// <summary>
    /// The numbering here starts at 1, unlike the 201 range the other function interfaces use. It
    /// must match the component's value exactly for late binding to find the member.
    /// </summary>
    [DispId(1)]
    bool Complete {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      [param: In()]
      set;
    }
  }
  
  [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("2C5E2D8A-E836-4527-A67D-AE7416F843D3")]
  public interface IStrings {
    /// <summary>
    /// The indexer is the default member (DispId 0). IndexerName renames its accessors from
    /// get_Item and set_Item, which would otherwise clash with the explicit get_Item and set_Item
    /// methods declared below.
    /// </summary>
    [DispId(0), IndexerName("ControlDefault")]
    object this[[In()] int Index] {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(0)]
      [return: MarshalAs(UnmanagedType.Struct)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(0)]
      [param: In(), MarshalAs(UnmanagedType.Struct)]
      set;
    }
    
    /// <summary>
    /// Count is a method rather than a property, so it must be called with parentheses. Each call
    /// crosses into the component.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int Count();
    
    /// <summary>
    /// The explicit get_Item and set_Item methods use DispId 2 and are separate vtable entries from
    /// the DispId 0 indexer, even though both reach items by index.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_Item([In()] int Index);
    
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_Item([In()] int Index, [In(), MarshalAs(UnmanagedType.Struct)] object Value);
    
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Remove([In()] int Index);
    
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Clear();
    
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int Add([MarshalAs(UnmanagedType.Struct), In()] object AItem);
    
    /// <summary>
    /// The string is marshalled as a BSTR, which the interop layer allocates and frees on each
    /// call.
    /// </summary>
    [DispId(201)]
    string Text {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      [param: In(), MarshalAs(UnmanagedType.BStr)]
      set;
    }
  }
  
  /// <summary>
  /// A ComImport interface gets vtable slots only for the members declared in it, so every member
  /// the component exposes on this interface must appear here in slot order, whatever IGradient
  /// declares.
  /// </summary>
  [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("F09906CB-3E06-47B9-A16E-20E6D73CCE73")]
  public interface ISubGradient : IGradient {
    [DispId(1)]
    EGradientDirection Direction {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// The OLE_COLOR alias records the type-library type. The value crosses the boundary as a plain
    /// 32-bit unsigned integer with no conversion.
    /// </summary>
    [DispId(2), ComAliasName("stdole.OLE_COLOR")]
    uint StartColor {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(2)]
      [return: ComAliasName("stdole.OLE_COLOR")]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(2)]
      [param: In(), ComAliasName("stdole.OLE_COLOR")]
      set;
    }
    
    [DispId(3), ComAliasName("stdole.OLE_COLOR")]
    uint EndColor {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(3)]
      [return: ComAliasName("stdole.OLE_COLOR")]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(3)]
      [param: In(), ComAliasName("stdole.OLE_COLOR")]
      set;
    }
    
    [DispId(4)]
    bool Visible {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(4)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(4)]
      [param: In()]
      set;
    }
    
    [DispId(5), ComAliasName("stdole.OLE_COLOR")]
    uint MidColor {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(5)]
      [return: ComAliasName("stdole.OLE_COLOR")]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(5)]
      [param: In(), ComAliasName("stdole.OLE_COLOR")]
      set;
    }
    
    [DispId(201)]
    int RadialX {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      [param: In()]
      set;
    }
    
    [DispId(202)]
    int RadialY {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(202)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(202)]
      [param: In()]
      set;
    }
    
    [DispId(204)]
    int Balance {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(204)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(204)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// This member is a method in the middle of the property list, and it keeps its position
    /// because its slot falls between Balance and Angle.
    /// </summary>
    [DispId(205)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ShowEditor([In()] bool OnlyStartColor);
    
    /// <summary>
    /// Angle (DispId 203) follows ShowEditor (DispId 205). Slots follow declaration order, not
    /// DispId order, so sorting the members by DispId would break early-bound calls.
    /// </summary>
    [DispId(203)]
    int Angle {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(203)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(203)]
      [param: In()]
      set;
    }

    /// <summary>
    /// SubGradient is read-only and returns another ISubGradient as an interface pointer wrapped in
    /// a runtime callable wrapper, so gradients can nest.
    /// </summary>
    [DispId(206)]
    ISubGradient SubGradient {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(206)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    [DispId(301)]
    int Transparency {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(301)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(301)]
      [param: In()]
      set;
    }
  }
  
  [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("19B4503E-F54C-4336-83AF-EEF8B30DDC27")]
  public interface ISubsetTeeFunction {
    /// <summary>
    /// Both bounds are doubles, and the setters perform no managed check that StartValue is at most
    /// EndValue.
    /// </summary>
    [DispId(201)]
    double StartValue {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      [param: In()]
      set;
    }
    
    [DispId(202)]
    double EndValue {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(202)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(202)]
      [param: In()]
      set;
    }
  }
  
  /// <summary>
  /// The tool inherits from ICustomToolSeries, but as with ISubGradient only the members listed
  /// here get slots on this interface.
  /// </summary>
  [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("EEA3F5FE-8878-4B8C-9C67-7B00180B26B3")]
  public interface ISurfaceNearestTool : ICustomToolSeries {
    /// <summary>
    /// Series is typed as object and marshalled as a VARIANT, so the declaration does not restrict
    /// what value may be assigned to it.
    /// </summary>
    [DispId(14)]
    object Series {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(14)]
      [return: MarshalAs(UnmanagedType.Struct)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(14)]
      [param: In(), MarshalAs(UnmanagedType.Struct)]
      set;
    }
    
    [DispId(201), ComAliasName("stdole.OLE_COLOR")]
    uint CellColor {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      [return: ComAliasName("stdole.OLE_COLOR")]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(201)]
      [param: In(), ComAliasName("stdole.OLE_COLOR")]
      set;
    }
    
    [DispId(202), ComAliasName("stdole.OLE_COLOR")]
    uint ColumnColor {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(202)]
      [return: ComAliasName("stdole.OLE_COLOR")]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(202)]
      [param: In(), ComAliasName("stdole.OLE_COLOR")]
      set;
    }
    
    [DispId(203), ComAliasName("stdole.OLE_COLOR")]
    uint RowColor {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(203)]
      [return: ComAliasName("stdole.OLE_COLOR")]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(203)]
      [param: In(), ComAliasName("stdole.OLE_COLOR")]
      set;
    }
    
    /// <summary>
    /// SelectedCell is read and written as a plain int.
    /// </summary>
    [DispId(301)]
    int SelectedCell {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(301)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(301)]
      [param: In()]
      set;
    }
    
    /// <summary>
    /// GetRow and GetCol are parameterless methods, each returning an int through its own call into
    /// the component.
    /// </summary>
    [DispId(302)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetRow();
    
    [DispId(303)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetCol();
  }
}
