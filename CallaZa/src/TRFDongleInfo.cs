/*
 * The dongle record that every public method of TRFDongleFunction takes. It is a class, and each
 * of its parts is an object made with it, so a method that takes the record by value still
 * changes the caller's record. Frequencies are UInt64 in milli-hertz (1000000000000 is 1 GHz);
 * clocks are doubles in hertz; times are doubles in seconds. Each part holds exactly the members
 * that TRFDongleFunction reads or writes.
 */
using System;
using System.Collections.Generic;

namespace CallaZa
{
    /// <summary>
    /// Each new record builds its own Protocol, SADongleParameter and SGDongleParameter. Assigning
    /// one record variable to another copies only the reference, so a separate copy must duplicate
    /// every part.
    /// </summary>
    public class TRFDongleInfo
    {
        /// <summary>
        /// Both strings start as null, not as empty text, so code that reads SerialNumber or
        /// ComPort before they are set must allow for null.
        /// </summary>
        public string SerialNumber;
        public string ComPort;
        /// <summary>
        /// The initializers mean a fresh record never has a null part. These are still public
        /// fields, though, so any code can replace a part or set it to null, and the record does
        /// nothing to stop that.
        /// </summary>
        public TProtocol Protocol = new TProtocol();
        public TSADongleParameter SADongleParameter = new TSADongleParameter();
        public TSGDongleParameter SGDongleParameter = new TSGDongleParameter();
    }

    /// <summary>
    /// The values sent to the dongle for one capture.
    /// </summary>
    public class TProtocol
    {
        /// <summary>
        /// UInt16 fields hold 0 to 65535. Assigning an int needs a cast, and an unchecked cast
        /// wraps, so 65536 becomes 0 and 65537 becomes 1.
        /// </summary>
        public UInt16 Aux;
        public UInt16 ClockDiv;
        /// <summary>
        /// This clock is in hertz, unlike StartFreq, so 40 MHz is stored as 40000000.0 here, not as
        /// 40000000000.
        /// </summary>
        public double ClockFreq;
        /// <summary>
        /// Byte fields hold 0 to 255 and, like every number in the record, start at zero.
        /// </summary>
        public byte ClockIndex;
        public UInt16 CsiHeight;
        public UInt16 CsiWidth;
        public UInt16 DacData;
        public UInt16 DacData2;
        public UInt16 Group;
        /// <summary>
        /// Intervals are in seconds, so 1 ms is stored as 0.001.
        /// </summary>
        public double MainInterval;
        public byte SGain;
        public double StartAttnValue;
        /// <summary>
        /// A start of 2.4 GHz is stored as 2400000000000. UInt64 tops out near 1.8e19, which is
        /// about 1.8e16 Hz before the value would overflow.
        /// </summary>
        public UInt64 StartFreq;
        public double SyncInterval;
        public byte TriggerMothed;
        public UInt32 WorkingMode;
    }

    /// <summary>
    /// Every nested part is built along with this object. Fir and RawFir are both TFir but are
    /// separate objects, so a change to one leaves the other as it was.
    /// </summary>
    public class TSADongleParameter
    {
        public int AttachmentPoints;
        public int CicDelayCount;
        public int CicLoopCount;
        public int CombinePoint;
        public int DC;
        public bool DualChannel;
        public int FFTCaculationPoints;
        public int densityCoff;
        public bool tempFlag;
        public TFftFir FftFir = new TFftFir();
        public TFigure Figure = new TFigure();
        public TFir Fir = new TFir();
        public TFreqTime FreqTime = new TFreqTime();
        public THopping Hopping = new THopping();
        public TIqMix IqMix = new TIqMix();
        public TLogSweep LogSweep = new TLogSweep();
        public TFir RawFir = new TFir();
        public TSABaseParameter SABaseParameter = new TSABaseParameter();
        public TSADemodulation SADemodulation = new TSADemodulation();
        public TScope Scope = new TScope();
        public TSweepTwoToOne SweepTwoToOne = new TSweepTwoToOne();
        public TZeroSpan ZeroSpan = new TZeroSpan();
    }

    public class TFftFir
    {
        public int FirIndex;
    }

    public class TFigure
    {
        public int Amplitude;
        public int EndPosition;
        public int SeriesAmount;
        public int SeriesArraySize;
        public int StartPosition;
    }

    /// <summary>
    /// Serves Fir, RawFir and SADemodulation.Fir; fc is the cutoff as a fraction of the clock.
    /// </summary>
    public class TFir
    {
        public bool FirEnable;
        public double fc;
        public int mode;
        public int firLength;
    }

    public class TFreqTime
    {
        public int IQThreshold1;
        public int IQThreshold2;
        public bool UseFreqTime;
        public int displayPoints;
        public int divider;
        public int endPos;
        public int fftPointsIndex;
        public double phaseCoff;
        public int phasePoints;
        public int realSpan;
        public bool setFftNumber;
        public bool showI;
        public bool showIQ;
        public bool showQ;
        public bool showRaw;
        public int startPos;
        public double timeStep;
        public double totalTime;
    }

    public class THopping
    {
        public int CompareValue;
        public int Points;
        public int StartPosition;
        public bool UseHopping;
        /// <summary>
        /// Both lists start empty rather than null, so code can call Add or iterate them without a
        /// null check. Their items are UInt64, the same type as the frequency fields.
        /// </summary>
        public List<UInt64> hopping = new List<UInt64>();
        public UInt64 span;
        public List<UInt64> sweepHopping = new List<UInt64>();
    }

    public class TIqMix
    {
        public bool IsMix;
    }

    public class TLogSweep
    {
        public int CombinPoints;
        public int CompareValue;
        public double EndStep;
        public int FrameNumber;
        public int IntervalPoints;
        /// <summary>
        /// LargeStep and SmallStep are UInt64 like the frequency fields, while EndStep is a double.
        /// </summary>
        public UInt64 LargeStep;
        public int Points;
        public int PointsOfEveryFrame;
        public double R;
        public UInt64 SmallStep;
        public int StartPosition;
        public bool UseLogSweep;
    }

    public class TSABaseParameter
    {
        public double AmplOffset;
        public double Attn;
        /// <summary>
        /// StartFreq, StopFreq, CenterFreq and SpanFreq are independent fields, and nothing here
        /// ties them together. Setting CenterFreq does not move StartFreq or StopFreq, so the
        /// caller must keep them consistent.
        /// </summary>
        public UInt64 CenterFreq;
        public bool DCMode;
        public double LevelGapB;
        public bool LowLowBand;
        public UInt64 LowLowBandFreqThreshold;
        public double MaxRbw;
        public double MinRbw;
        public bool PulseTrigger;
        public double RbwCoff;
        public double RbwCoffDefault;
        public double RbwCoffMax;
        public double RbwCoffMin;
        public double RbwP1k;
        public double RbwValue;
        public UInt64 SpanFreq;
        public int SpanParamIndex;
        public UInt64 StartFreq;
        public UInt64 StopFreq;
        public double SweepTime;
        public int mode;
        public bool setRbw;
        public bool useSinCos;
    }

    public class TSADemodulation
    {
        public int CalSpan;
        public double Clock;
        public int ClockDiv;
        public int CsiWidth;
        public double DataRate;
        public int Decrease;
        /// <summary>
        /// This is a third TFir, separate from TSADongleParameter.Fir and RawFir, so each one must
        /// be set on its own.
        /// </summary>
        public TFir Fir = new TFir();
        public double FirFreq;
        public int Symbol;
        public double freqConstant;
        public int pf;
    }

    public class TScope
    {
        public UInt16 DacData;
        public int DelayOfDenoise;
        public int DemodMode;
        public double Deviation;
        public int Group;
        public int GroupIndex;
        public bool IsFir;
        public bool IsTrigger;
        public int LowbandClockParaIndex;
        /// <summary>
        /// The list starts empty. It holds text exactly as given, and nothing in this class parses
        /// it.
        /// </summary>
        public List<string> LowbandDeviationRange = new List<string>();
        public double MaxDisplay;
        public double MinDisplay;
        public bool MovingAvg;
        public int MovingAvgCount;
        public int MovingAvgIndex;
        public byte SGain;
        public int Sample;
        public int Scale;
        public int ScopeBand;
        public bool ScopeMode;
        public double TimeBase;
        public double TimeBaseMax;
        public double TimeBaseMin;
        public int TriggerMode;
        public int TriggerStartPosition;
        public int TriggerThreshold;
        public bool UseDenoise;
        public int zeroSpanCal;
    }

    public class TSweepTwoToOne
    {
        public int CompareValue;
        /// <summary>
        /// This FrameNumber is UInt16 while TLogSweep.FrameNumber is int. Copying a value from that
        /// one to this one needs a cast, and anything above 65535 would wrap.
        /// </summary>
        public UInt16 FrameNumber;
        public UInt64 LargeStep;
        public int Points;
        public UInt64 SmallStep;
        public UInt64 SpanThreshold;
        public int StartPosition;
        public bool UseSweepTwoToOne;
    }

    public class TZeroSpan
    {
        public int DelayOfDenoise;
        public int FreqAmp;
        public bool IsTrigger;
        public bool IsZeroSpan;
        public int PhaseA;
        public int PhaseGroup;
        public bool ShowQ;
        public int TriggerFront;
        public int TriggerLength;
        public int TriggerMode;
        public int TriggerThreshold;
        public int TriggerTwoIndex;
        public bool UseDenoise;
        public int ZeroSpanMode;
    }

    /// <summary>
    /// Holds only SGBaseParameter, which is created with the record.
    /// </summary>
    public class TSGDongleParameter
    {
        public TSGBaseParameter SGBaseParameter = new TSGBaseParameter();
    }

    public class TSGBaseParameter
    {
        public int AmplScanPoints;
        public bool AutoLoad;
        public int Aux1Index;
        public int Aux2Index;
        /// <summary>
        /// FreqMin and FreqMax are stored beside StartFreq and StopFreq, and nothing here keeps
        /// start and stop inside those limits.
        /// </summary>
        public UInt64 FreqMax;
        public UInt64 FreqMin;
        /// <summary>
        /// FreqScanPoints is UInt32 while AmplScanPoints is int. A negative count therefore fits
        /// only in AmplScanPoints, and an unchecked cast from a negative int to FreqScanPoints
        /// wraps, so -1 becomes 4294967295.
        /// </summary>
        public UInt32 FreqScanPoints;
        public bool LoadCalFile;
        public bool PowerOn;
        /// <summary>
        /// Pulse times are doubles in seconds, so a width of 10 microseconds is 0.00001.
        /// </summary>
        public double PulseDelay;
        public int PulseNumber;
        public double PulsePeriod;
        public double PulseWidth;
        public bool SetFreqStep;
        public bool SingleFreq;
        public UInt64 StartFreq;
        public double StartLevel;
        public UInt64 StepFreq;
        public double StepLevel;
        public UInt64 StopFreq;
        public int clockIndex;
    }
}
