/*
 * Declares COM-imported interfaces through which managed code reads and sets properties and calls
 * methods on objects that live in a native charting component. None of the members has a managed
 * body, so every access crosses into the component through COM interop. Each interface carries a
 * fixed GUID, which must match the native interface identifier for a cast from a returned COM
 * object to succeed. Colours cross as unsigned OLE_COLOR values, object-typed members as VARIANTs
 * and strings as BSTRs. Sub-objects such as pens, brushes, pointers, band brushes and value lists
 * come back as interface references from get-only properties, so callers change them through the
 * returned object.
 */
namespace TeeChart {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Casting a COM object to this type queries it for the GUID below, and the cast throws
    /// InvalidCastException if the object does not implement that interface; the inherited
    /// ICustomToolAxis members come from the base declaration.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("D5AD136F-29A9-4BF2-96F9-D79414D3B369")]
    public interface IGridBandTool : ICustomToolAxis {
        
        /// <summary>
        /// Typed as object and marshalled as a VARIANT in both directions, so the compiler checks
        /// nothing about what is assigned; the component alone decides which values it accepts, and
        /// a value it rejects surfaces as an exception thrown by the assignment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        object Axis {
            // Getter and setter both use DispId 13, which is what makes them one property on the
            // component side; keep the two ids equal when editing.
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter's parameter is input-only, so nothing the component does with the VARIANT
            // flows back into the value the caller assigned.
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Get-only: managed code cannot replace the band brush, only read the returned
        /// IGridBandBrush reference and change the band through that object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        IGridBandBrush Band1 {
            [System.Runtime.InteropServices.DispIdAttribute(301)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Same shape as Band1, told apart from it only by DispId 302 instead of 301.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(302)]
        IGridBandBrush Band2 {
            [System.Runtime.InteropServices.DispIdAttribute(302)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IndexerNameAttribute renames the indexer, so C# callers write tool[ABand] while metadata
        /// and COM clients see a parameterised property named BandBackColor. ABand is passed to the
        /// component unchecked, so any int reaches native code and the component decides how it
        /// handles values it does not recognise.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("BandBackColor")]
        [System.Runtime.InteropServices.DispIdAttribute(303)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint this[[System.Runtime.InteropServices.InAttribute()] int ABand] {
            // Only a getter exists, so a band colour can be read here but not set. The value is an
            // OLE_COLOR carried as uint; in its common form the low three bytes hold red, green
            // and blue, so pure red reads as 0x000000FF and pure blue as 0x00FF0000.
            [System.Runtime.InteropServices.DispIdAttribute(303)]
            [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Declares no base interface, unlike the grid band tool, so only Transpose and Series are
    /// reachable through a reference of this type.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("F8C384ED-B661-4CC5-BB9F-8C506D8B6A09")]
    public interface IGridTransposeTool {
        
        /// <summary>
        /// Takes no arguments and returns nothing, so it can act only on state the tool already
        /// holds; any failure reaches the caller only as an exception thrown by this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Transpose();
        
        /// <summary>
        /// Marshalled as a VARIANT both ways under DispId 302 for get and set, so any value type
        /// can be assigned and the component decides what it accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(302)]
        object Series {
            [System.Runtime.InteropServices.DispIdAttribute(302)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(302)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
    }
    
    /// <summary>
    /// Members with DispIds 1 to 7 are declared ahead of the HTML-specific ones at 201 to 203. With
    /// the default dual binding, declaration order fixes which native vtable slot each member
    /// calls, so reordering or inserting members would send calls to the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("585EF2DC-4645-40C3-AC68-A569978F12EB")]
    public interface IHTMLExport : IDataExport {
        
        /// <summary>
        /// A bool on a COM interface is marshalled by default as a VARIANT_BOOL, so true crosses as
        /// -1 and false as 0; the same holds for the other bool options in this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        bool IncludeHeader {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool IncludeLabels {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool IncludeIndex {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Object-typed and marshalled as a VARIANT in both directions, so this export's Series
        /// setting is checked only by the component, not by the compiler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Series {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// The file name crosses as a BSTR and the file is written by native code, so path handling
        /// is the component's, and any write failure surfaces as an exception thrown by this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// Returns a VARIANT unwrapped to object; the signature fixes nothing about its runtime
        /// type, so callers must test what they receive before using it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object SaveToStream();
        
        /// <summary>
        /// Returns the export as a string marshalled from a BSTR, giving the exported text without
        /// going through SaveToFile or SaveToStream.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string AsString();
        
        /// <summary>
        /// First of the HTML-specific settings at DispIds 201 to 203, which follow the shared
        /// export members in declaration order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        bool IncludeColors {
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Another VARIANT_BOOL option; set it before calling SaveToFile, SaveToStream or AsString
        /// for it to be part of the state those calls see.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        bool UseSeriesFormat {
            [System.Runtime.InteropServices.DispIdAttribute(202)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(202)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The format text crosses as a BSTR in both directions and is handed to the component
        /// unchanged; managed code neither parses nor validates it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        string ValueFormat {
            [System.Runtime.InteropServices.DispIdAttribute(203)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(203)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
    
    /// <summary>
    /// Shares AddHighLow, HighValues, LowValues, MaxYValue and MinYValue at DispIds 201 to 205 with
    /// IHighLowSeries, then adds HighPointer, LowPointer and Clicked at 301 to 303 in place of that
    /// interface's brushes and pens.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("615C007A-5CA3-4580-A495-1EC755E33C26")]
    public interface IHighLowLineSeries : IBaseHighLowSeries {
        
        /// <summary>
        /// All five arguments are input-only: the three doubles pass unchanged, the label as a BSTR
        /// and the colour as an OLE_COLOR uint. For example AddHighLow(3, 12.5, 9.0, "Mar",
        /// 0x000000FF) sends 3, 12.5 and 9.0 as given, "Mar" as a BSTR and red as the colour, and
        /// returns whatever int the component produces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AddHighLow([System.Runtime.InteropServices.InAttribute()] double AX, [System.Runtime.InteropServices.InAttribute()] double AHigh, [System.Runtime.InteropServices.InAttribute()] double ALow, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string AXLabel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint AColor);
        
        /// <summary>
        /// Get-only IValueList references; the high and low values are read or changed through the
        /// returned objects, not by assigning a new list.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        IValueList HighValues {
            [System.Runtime.InteropServices.DispIdAttribute(202)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        IValueList LowValues {
            [System.Runtime.InteropServices.DispIdAttribute(203)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MaxYValue and MinYValue are methods, not properties, so each read is a separate call
        /// into the component and a cached result does not follow later changes to the values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double MaxYValue();
        
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double MinYValue();
        
        /// <summary>
        /// Get-only IPointer references for the high and low points; styling is changed through the
        /// returned objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        IPointer HighPointer {
            [System.Runtime.InteropServices.DispIdAttribute(301)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(302)]
        IPointer LowPointer {
            [System.Runtime.InteropServices.DispIdAttribute(302)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// X and Y are passed unchanged as ints and the int result comes straight from the
        /// component, which alone decides what it means.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(303)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Clicked([System.Runtime.InteropServices.InAttribute()] int X, [System.Runtime.InteropServices.InAttribute()] int Y);
    }
    
    /// <summary>
    /// Member names overlap with IHighLowLineSeries, but the two interfaces are not
    /// interchangeable: each cast checks its own GUID, and the brushes, pens and Transparency here
    /// sit at low DispIds 2 to 9.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("8BC26020-385F-4CB4-BDD5-B8665B29532D")]
    public interface IHighLowSeries : IBaseHighLowSeries {
        
        /// <summary>
        /// Same signature and DispId 201 as the line series' AddHighLow, so the argument rules and
        /// example given there apply here too.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int AddHighLow([System.Runtime.InteropServices.InAttribute()] double AX, [System.Runtime.InteropServices.InAttribute()] double AHigh, [System.Runtime.InteropServices.InAttribute()] double ALow, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string AXLabel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint AColor);
        
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        IValueList HighValues {
            [System.Runtime.InteropServices.DispIdAttribute(202)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(203)]
        IValueList LowValues {
            [System.Runtime.InteropServices.DispIdAttribute(203)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(204)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double MaxYValue();
        
        [System.Runtime.InteropServices.DispIdAttribute(205)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double MinYValue();
        
        /// <summary>
        /// HighBrush, HighPen, LowBrush and LowPen are all get-only, so fills and outlines are
        /// changed through the returned IBrush and IPen objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IBrush HighBrush {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        IPen HighPen {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        IBrush LowBrush {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        IPen LowPen {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A separate pen from HighPen and LowPen, at DispId 8; changing one of them does not
        /// change the others through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        IPen Pen {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The int is passed to the component unchanged; managed code enforces no range, so any
        /// bounds on Transparency are the component's own.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int Transparency {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
    
    /// <summary>
    /// Declares no base interface and exposes only two settings, both readable and writable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("BF8FB65B-E0FF-4BF1-A2D3-7FCB9AF09F73")]
    public interface IHistogramFunction {
        
        /// <summary>
        /// Marshalled as a VARIANT_BOOL like the other bool properties, so true crosses as -1 and
        /// false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        bool Cumulative {
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(201)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The bin count is passed unchecked, so zero, negative or very large values reach the
        /// component as they are and it decides how to handle them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(202)]
        int NumBins {
            [System.Runtime.InteropServices.DispIdAttribute(202)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(202)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
    
    /// <summary>
    /// Declares no base interface, so only the pens, brush and Transparency below are reachable
    /// through a reference of this type.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("FD061005-C104-46F2-BCCA-DC854395495F")]
    public interface IHistogramSeries {
        
        /// <summary>
        /// LinesPen at DispId 21 and LinePen at DispId 3 are distinct properties whose names differ
        /// by one letter; confusing them would style a different part of the series.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        IPen LinesPen {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Shares its name with IHighLowSeries.Transparency but uses DispId 1 instead of 9, so the
        /// two are separate members; the int passes unchecked as there.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Transparency {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Get-only IPen reference at DispId 3, distinct from LinesPen above; change the line style
        /// through the returned object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        IPen LinePen {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Get-only IBrush reference; the fill is changed through the returned object rather than
        /// by assigning a new brush.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IBrush Brush {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
