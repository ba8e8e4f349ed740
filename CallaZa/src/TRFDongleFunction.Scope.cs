/*
 * Three static methods turn the scope settings in a shared TRFDongleInfo into acquisition values,
 * write them into its Protocol, Scope, Figure and SweepTime fields, and finish by calling
 * make_bw_filter. Each picks a clock, counts samples as clock × TimeBase × 10, shrinks that count
 * by a power-of-two Scale for display, derives CsiWidth from a widened count divided by 8, then
 * derives SyncInterval and MainInterval. Longer captures switch to fixed 8-wide, 500-group
 * settings. WorkingMode bits are only ever ORed in, and CsiHeight is read as previously left, so
 * the object carries state between calls.
 */
using System;

namespace CallaZa
{
    /// <summary>
    /// 生成协议
    /// 1.参数转换：所有打开界面，按“发送Dongle”按键发送频谱参数区的功能；
    /// 2.下发配置：开始测试时，发送测试项目的具体参数；                     
    /// 3.开启测试：“发送Dongle处”按键中手动开启测试的功能；
    /// 4.中止测试：当测试结束时，通知Dongle停止数据采集。
    /// </summary>
    public partial class TRFDongleFunction
    {
        /// <summary>
        /// 设置矢量范围参数配置
        /// </summary>
        /// <param name="_TRFDongleInfo"></param>
        static public void CalculateScopeProtocolParam(TRFDongleInfo _TRFDongleInfo)
        {
            _TRFDongleInfo.SADongleParameter.Scope.ScopeMode = true;                            //范围测量

            _TRFDongleInfo.Protocol.SGain = _TRFDongleInfo.SADongleParameter.Scope.SGain;
            _TRFDongleInfo.Protocol.DacData = _TRFDongleInfo.SADongleParameter.Scope.DacData;

            _TRFDongleInfo.SADongleParameter.Scope.Sample = 1;                                //有矢量测试默认1

            // Sample is forced to 1 just above, so ClockDiv always comes out as 4 in this method.
            _TRFDongleInfo.Protocol.ClockDiv = Convert.ToUInt16(_TRFDongleInfo.SADongleParameter.Scope.Sample * 4);
            _TRFDongleInfo.SADongleParameter.Scope.IsFir = false;


            // Every count below multiplies TimeBase by 10, so each capture spans ten time-base
            // units. A TimeBase of 7 ms or less takes this normal branch, below 0.2 s the
            // long-pulse branch, and anything larger the last branch.
            if (_TRFDongleInfo.SADongleParameter.Scope.TimeBase <= 0.007)    //常规测量
            {
                _TRFDongleInfo.SADongleParameter.Scope.ScopeBand = 0;           //常规测量单频,间隔8uS
                _TRFDongleInfo.SADongleParameter.Scope.Group = 1;             //1组
                _TRFDongleInfo.Protocol.Group = 1;

                // This method never clears bit 21, so once set it persists through later calls
                // with larger time bases.
                if (_TRFDongleInfo.SADongleParameter.Scope.TimeBase <= 0.1e-6) //时间小于0.1us开启补偿
                {
                    _TRFDongleInfo.Protocol.WorkingMode |= (1 << 21);
                }

                // The fixed 144 MHz clock is used only while the sample count, 144e6 × TimeBase ×
                // 10, fits in 2^17 = 131072, which means a TimeBase up to about 91 µs.
                if ((144e6 * _TRFDongleInfo.SADongleParameter.Scope.TimeBase * 10 <= (1 << 17)))
                {
                    _TRFDongleInfo.Protocol.ClockFreq = 144e6;//Q3E技术规范
                    int iNum = Convert.ToInt32(Math.Ceiling(_TRFDongleInfo.Protocol.ClockFreq * _TRFDongleInfo.SADongleParameter.Scope.TimeBase * 10));
                    // Scale is the largest power of two not above iNum/500, so the display keeps
                    // roughly 500 to 1000 points. Example: TimeBase 10 µs gives iNum 14400,
                    // 14400/500 = 28.8, floor(log2) = 4, Scale 16.
                    _TRFDongleInfo.SADongleParameter.Scope.Scale = Convert.ToInt32(Math.Pow(2, Math.Floor(Math.Log(Convert.ToDouble(iNum) / 500, 2))));//Q339改此处
                    // Below 500 samples the log is negative and Convert.ToInt32 rounds the
                    // fractional power to 0, so this clamp restores 1. Example: TimeBase 20 ns
                    // gives iNum 29 and Scale 0 before the clamp.
                    if(_TRFDongleInfo.SADongleParameter.Scope.Scale < 1)
                    {
                        _TRFDongleInfo.SADongleParameter.Scope.Scale = 1;
                    }
                    _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                    // EndPosition is the ceiling of iNum/Scale, 900 for 14400/16; SeriesArraySize
                    // counts both ends, so it becomes 901.
                    _TRFDongleInfo.SADongleParameter.Figure.EndPosition = (iNum / (_TRFDongleInfo.SADongleParameter.Scope.Scale)) + ((iNum % (_TRFDongleInfo.SADongleParameter.Scope.Scale)) == 0 ? 0 : 1);
                    _TRFDongleInfo.SADongleParameter.Figure.SeriesArraySize = (_TRFDongleInfo.SADongleParameter.Figure.EndPosition - _TRFDongleInfo.SADongleParameter.Figure.StartPosition + 1);

                    // The capture width uses twice the sample count, plus 128 when the count is
                    // short: 29 samples become 186, and the line below rounds 186/8 up to a
                    // CsiWidth of 24.
                    if (iNum < 128)
                    {
                        iNum = 2 * iNum + 128;
                    }
                    else
                    {
                        iNum = 2 * iNum;
                    }
                    _TRFDongleInfo.Protocol.CsiWidth = Convert.ToUInt16((iNum / 8) + ((iNum % 8) == 0 ? 0 : 1));
                    // FFTCaculationPoints reads CsiHeight as it already stands; this branch
                    // does not set it.
                    _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group;
                }
                else if (_TRFDongleInfo.SADongleParameter.Scope.TimeBase <= 0.0034)
                {
                    // From about 91 µs to 3.4 ms the width is pinned at 32768 and the clock is
                    // derived instead, so that half of CsiWidth × CsiHeight samples span the ten
                    // units; the display gets 513 points at Scale 256.
                    _TRFDongleInfo.Protocol.CsiWidth = (32768);
                    _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group;
                    _TRFDongleInfo.SADongleParameter.Scope.Scale = 256;
                    _TRFDongleInfo.Protocol.ClockFreq = ((_TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight) / 2) / (_TRFDongleInfo.SADongleParameter.Scope.TimeBase * 10);
                    _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                    _TRFDongleInfo.SADongleParameter.Figure.EndPosition = 512;

                    _TRFDongleInfo.SADongleParameter.Figure.SeriesArraySize = (_TRFDongleInfo.SADongleParameter.Figure.EndPosition - _TRFDongleInfo.SADongleParameter.Figure.StartPosition + 1);
                }
                else
                {
                    // From 3.4 ms to 7 ms all CsiWidth × CsiHeight samples span the ten units, so
                    // the clock is twice what the previous formula would give at the same time
                    // base, matched by Scale 512.
                    _TRFDongleInfo.Protocol.CsiWidth = (32768);
                    _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group;
                    _TRFDongleInfo.SADongleParameter.Scope.Scale = 512;
                    _TRFDongleInfo.Protocol.ClockFreq = ((_TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight) ) / (_TRFDongleInfo.SADongleParameter.Scope.TimeBase * 10);
                    _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                    _TRFDongleInfo.SADongleParameter.Figure.EndPosition = 512;

                    _TRFDongleInfo.SADongleParameter.Figure.SeriesArraySize = (_TRFDongleInfo.SADongleParameter.Figure.EndPosition - _TRFDongleInfo.SADongleParameter.Figure.StartPosition + 1);
                }
                // SyncInterval is taken from getVtime with the clock and point count chosen by the
                // branch above, so this must come after it.
                _TRFDongleInfo.Protocol.SyncInterval = getVtime(1, _TRFDongleInfo.Protocol.ClockFreq, _TRFDongleInfo.SADongleParameter.FFTCaculationPoints);   //Unit:s
                if (!_TRFDongleInfo.SADongleParameter.Fir.FirEnable)
                {
                    // MainInterval pads SyncInterval by 1.5× plus 2 ms, or 1.7× with the FIR
                    // enabled, and the next line doubles it: a SyncInterval of 10 ms gives 34 ms,
                    // or 38 ms with the FIR.
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.Protocol.SyncInterval * 1.5 + 0.002;    //Unit:s
                }
                else
                {
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.Protocol.SyncInterval * 1.7 + 0.002;    //Unit:s
                }
                _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.Protocol.MainInterval * 2;
                // tempFlag sets the direction of the value: false pushes the computed MainInterval
                // into SweepTime, true discards it and takes MainInterval from the existing
                // SweepTime.
                if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval;    //Unit:s
                }
                else
                {
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime;
                }

                // make_bw_filter is called after every field above has been written; the normal
                // branch passes 0, while the two longer branches pass 1.
                make_bw_filter(_TRFDongleInfo, 0);
            }
            else if (_TRFDongleInfo.SADongleParameter.Scope.TimeBase < 0.2)                                     //长脉冲测量
            {
                // Long-pulse captures set bit 20, use a fixed 4 MHz clock and 500 groups of 8-wide
                // rows, and display CsiWidth × CsiHeight × 500 / 64 points.
                _TRFDongleInfo.Protocol.WorkingMode |= (1 << 20);
                _TRFDongleInfo.Protocol.CsiWidth = 8;
                _TRFDongleInfo.Protocol.Group = 500;                                  //采集数据组数500
                _TRFDongleInfo.SADongleParameter.Scope.Scale = 64;
                _TRFDongleInfo.SADongleParameter.Scope.ScopeBand = 1;           //小于600ns矢量测量 超过600ns时按照2协议发送
                _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                _TRFDongleInfo.SADongleParameter.Figure.EndPosition = (_TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group) / _TRFDongleInfo.SADongleParameter.Scope.Scale;
                _TRFDongleInfo.SADongleParameter.Figure.SeriesArraySize = (_TRFDongleInfo.SADongleParameter.Figure.EndPosition - _TRFDongleInfo.SADongleParameter.Figure.StartPosition + 1);
                _TRFDongleInfo.Protocol.ClockFreq = 4.0e+6;
                _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group;
                // SyncInterval is fixed at 20 µs only when tempFlag is false; otherwise it keeps
                // whatever value it already had.
                if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                {
                    _TRFDongleInfo.Protocol.SyncInterval = 20e-6;
                }
                // MainInterval is one fiftieth of the time base, so 500 groups make SweepTime
                // equal to ten time-base units: TimeBase 0.1 s gives 2 ms and 1 s. Unlike the
                // normal branch, SweepTime is written whatever tempFlag says.
                _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.Scope.TimeBase / 50;
                _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval * _TRFDongleInfo.Protocol.Group;

                make_bw_filter(_TRFDongleInfo, 1);

            }
            else
            {
                // From 0.2 s upward one protocol group is captured, while the scope side counts
                // 500 groups at Scale 1, giving 501 display points. No WorkingMode bit is added
                // here, and SweepTime is left unchanged.
                _TRFDongleInfo.SADongleParameter.Scope.ScopeBand = 2; //300u300u19个频点
                _TRFDongleInfo.Protocol.CsiWidth = 8;
                _TRFDongleInfo.Protocol.Group = 1;
                _TRFDongleInfo.SADongleParameter.Scope.Group = 500;
                _TRFDongleInfo.SADongleParameter.Scope.Scale = 1;
                _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                _TRFDongleInfo.SADongleParameter.Figure.EndPosition = _TRFDongleInfo.SADongleParameter.Scope.Group;
                _TRFDongleInfo.SADongleParameter.Figure.SeriesArraySize = (_TRFDongleInfo.SADongleParameter.Figure.EndPosition - _TRFDongleInfo.SADongleParameter.Figure.StartPosition + 1);
                _TRFDongleInfo.Protocol.ClockFreq = 4.0e+6;
                _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group;
                if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                {
                    _TRFDongleInfo.Protocol.SyncInterval = 20e-6;
                }
                _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.Scope.TimeBase / 50;

                make_bw_filter(_TRFDongleInfo, 1);
            }
        }

        /// <summary>
        /// In this FM variant the clock follows Deviation rather than the time base, and the Sample
        /// chosen from Deviation feeds ClockDiv, the time-base limits and the display scale.
        /// </summary>
        static public void CalculateFMScopeProtocolParam(TRFDongleInfo _TRFDongleInfo)
        {
            _TRFDongleInfo.SADongleParameter.Scope.IsFir = false;
            _TRFDongleInfo.SADongleParameter.Scope.ScopeMode = true;                            //范围测量

            _TRFDongleInfo.Protocol.SGain = _TRFDongleInfo.SADongleParameter.Scope.SGain;
            _TRFDongleInfo.Protocol.DacData = _TRFDongleInfo.SADongleParameter.Scope.DacData;

            _TRFDongleInfo.SADongleParameter.Scope.ScopeBand = 0;

            _TRFDongleInfo.SADongleParameter.Scope.Sample = 1;

            // Nfactor multiplies the sample count before CsiWidth is derived; it stays 1 up to 1
            // MHz deviation and becomes 2 above it.
            int Nfactor = 1;                                //有矢量测试默认 2-8
            // Each threshold halves while Sample doubles, so Deviation × Sample stays between
            // about 1 and 2 MHz and ClockFreq between about 4 and 8 MHz. Example: Deviation 100
            // kHz passes 62500, Sample 16, ClockFreq 100000 × 16 × 4 = 6.4 MHz. At 976 or less
            // Sample stays 1.
            if (_TRFDongleInfo.SADongleParameter.Scope.Deviation <= 1000000)
            {
                if (_TRFDongleInfo.SADongleParameter.Scope.Deviation > 500000)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Sample = 2;
                }
                else if (_TRFDongleInfo.SADongleParameter.Scope.Deviation > 250000)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Sample = 4;
                }
                else if (_TRFDongleInfo.SADongleParameter.Scope.Deviation > 125000)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Sample = 8;
                }
                else if (_TRFDongleInfo.SADongleParameter.Scope.Deviation > 62500)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Sample = 16;
                }
                else if (_TRFDongleInfo.SADongleParameter.Scope.Deviation > 31250)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Sample = 32;
                }
                else if (_TRFDongleInfo.SADongleParameter.Scope.Deviation > 15625)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Sample = 64;
                }
                else if (_TRFDongleInfo.SADongleParameter.Scope.Deviation > 7812)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Sample = 128;
                }
                else if (_TRFDongleInfo.SADongleParameter.Scope.Deviation > 3906)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Sample = 256;
                }
                else if (_TRFDongleInfo.SADongleParameter.Scope.Deviation > 1953)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Sample = 512;
                }
                else if (_TRFDongleInfo.SADongleParameter.Scope.Deviation > 976)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Sample = 1024;
                }
                _TRFDongleInfo.Protocol.ClockFreq = _TRFDongleInfo.SADongleParameter.Scope.Deviation * _TRFDongleInfo.SADongleParameter.Scope.Sample * 4;
            }
            else
            {
                Nfactor = 2;
                // Above 1 MHz Sample stays 1 and the clock is simply four times Deviation.
                _TRFDongleInfo.Protocol.ClockFreq = _TRFDongleInfo.SADongleParameter.Scope.Deviation * 4;
            }

            int iNum = Convert.ToInt32(Math.Ceiling(_TRFDongleInfo.Protocol.ClockFreq * _TRFDongleInfo.SADongleParameter.Scope.TimeBase * 10));
            _TRFDongleInfo.Protocol.ClockDiv = Convert.ToUInt16(_TRFDongleInfo.SADongleParameter.Scope.Sample * 4);
            // With Deviation 100 kHz and Sample 16 the limits come to 120/4e6 = 30 µs and
            // 131072/4e6/8 ≈ 4.1 ms.
            _TRFDongleInfo.SADongleParameter.Scope.TimeBaseMin = (120) / (_TRFDongleInfo.SADongleParameter.Scope.Deviation * 4 * 10);
            _TRFDongleInfo.SADongleParameter.Scope.TimeBaseMax = (1 << 17) / (_TRFDongleInfo.SADongleParameter.Scope.Deviation * 4 * 10) / (Convert.ToDouble(_TRFDongleInfo.SADongleParameter.Scope.Sample) / 2);
            // Up to 2^18 samples the capture fits in one group; larger counts fall through to the
            // 500-group capture in the else branch.
            if (iNum <= (1 << 18))
            {
                // The count is divided by Sample and then by Sample × 500. Example: Deviation 100
                // kHz, TimeBase 1 ms gives iNum 64000, and 64000/16/8000 = 0.5, which
                // Convert.ToInt32 rounds to 0 and the clamp lifts to 1.
                _TRFDongleInfo.SADongleParameter.Scope.Scale = Convert.ToInt32(Math.Pow(2, Math.Floor(Math.Log(Convert.ToDouble(iNum / _TRFDongleInfo.SADongleParameter.Scope.Sample) / (_TRFDongleInfo.SADongleParameter.Scope.Sample * 500), 2)))); //Q339改此处
                //Q339修改
                if (_TRFDongleInfo.SADongleParameter.Scope.Scale < 1)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Scale = 1;
                }
                _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                // EndPosition is the ceiling of iNum/(Scale × Sample), 4000 in that example, and
                // SeriesArraySize takes it without the +1 that CalculateScopeProtocolParam adds.
                _TRFDongleInfo.SADongleParameter.Figure.EndPosition = (iNum / (_TRFDongleInfo.SADongleParameter.Scope.Scale * _TRFDongleInfo.SADongleParameter.Scope.Sample)) + ((iNum % (_TRFDongleInfo.SADongleParameter.Scope.Scale * _TRFDongleInfo.SADongleParameter.Scope.Sample)) == 0 ? 0 : 1);
                _TRFDongleInfo.SADongleParameter.Figure.SeriesArraySize = (_TRFDongleInfo.SADongleParameter.Figure.EndPosition);
                _TRFDongleInfo.Protocol.Group = 1;
                // With Nfactor 1 the 64000 samples stay 64000, giving CsiWidth 8000; above 1 MHz
                // deviation they would be doubled first.
                if (iNum < 128)
                {
                    iNum = Nfactor * iNum + 128;
                }
                else
                {
                    iNum = Nfactor * iNum;
                }
                _TRFDongleInfo.Protocol.CsiWidth = Convert.ToUInt16((iNum / 8) + ((iNum % 8) == 0 ? 0 : 1));
                _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group;
                // SyncInterval, MainInterval and the tempFlag choice follow the same rule as the
                // normal scope branch.
                _TRFDongleInfo.Protocol.SyncInterval = getVtime(1, _TRFDongleInfo.Protocol.ClockFreq, _TRFDongleInfo.SADongleParameter.FFTCaculationPoints);   //Unit:s
                if (!_TRFDongleInfo.SADongleParameter.Fir.FirEnable)
                {
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.Protocol.SyncInterval * 1.5 + 0.002;    //Unit:s
                }
                else
                {
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.Protocol.SyncInterval * 1.7 + 0.002;    //Unit:s
                }
                _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.Protocol.MainInterval * 2;
                if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval;    //Unit:s
                }
                else
                {
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime;
                }
            }
            else
            {
                // This long capture keeps the deviation-based ClockFreq instead of switching to 4
                // MHz, and always overwrites SweepTime with TimeBase/50 × 500.
                _TRFDongleInfo.Protocol.WorkingMode |= (1 << 20);
                _TRFDongleInfo.Protocol.CsiWidth = 8;
                _TRFDongleInfo.Protocol.Group = 500;                                  //采集数据组数
                _TRFDongleInfo.SADongleParameter.Scope.Scale = 64;
                _TRFDongleInfo.SADongleParameter.Scope.ScopeBand = 1;           //矢量测量
                _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                _TRFDongleInfo.SADongleParameter.Figure.EndPosition = (_TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group) / _TRFDongleInfo.SADongleParameter.Scope.Scale;
                _TRFDongleInfo.SADongleParameter.Figure.SeriesArraySize = (_TRFDongleInfo.SADongleParameter.Figure.EndPosition);
                _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group;
                if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                {
                    _TRFDongleInfo.Protocol.SyncInterval = 20e-6;
                }
                _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.Scope.TimeBase / 50;
                _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval * _TRFDongleInfo.Protocol.Group;
            }

            // Both paths here pass 0 to make_bw_filter, including the 500-group capture.
            make_bw_filter(_TRFDongleInfo, 0);
        }

        /// <summary>
        /// The low-band variant uses a divisor d = 4 × LowbandClockParaIndex + 1 (1, 5, 9, …) that
        /// slows the clock, narrows Deviation and lengthens the intervals, and it also rebuilds the
        /// list of time ranges each divisor offers.
        /// </summary>
        static public void CalculateLowLowBandScopeProtocolParam(TRFDongleInfo _TRFDongleInfo)
        {
            _TRFDongleInfo.SADongleParameter.Scope.IsFir = false;
            _TRFDongleInfo.SADongleParameter.Scope.ScopeMode = true;                            //范围测量

            _TRFDongleInfo.Protocol.SGain = _TRFDongleInfo.SADongleParameter.Scope.SGain;
            _TRFDongleInfo.Protocol.DacData = _TRFDongleInfo.SADongleParameter.Scope.DacData;

            // zeroSpanCal is reset to 0 on every call and is set to 10 only when DC mode is on
            // together with DemodMode 2.
            _TRFDongleInfo.SADongleParameter.Scope.zeroSpanCal = 0;
            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.DCMode && (_TRFDongleInfo.SADongleParameter.Scope.DemodMode == 2))
            {
                _TRFDongleInfo.SADongleParameter.Scope.zeroSpanCal = 10;
            }
            // Only at 1 GHz or more does the method set bit 0x40; ClockFreq is derived on every
            // call as four times CenterFreq/1000 and divided by d further down.
            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq >= 1000000000)//f902
            {
                _TRFDongleInfo.Protocol.WorkingMode |= (0x40);
            }
            _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) / 1000 * 4;
            _TRFDongleInfo.SADongleParameter.Scope.ScopeBand = 0;          //zero span, stable F

            _TRFDongleInfo.SADongleParameter.Scope.Sample = 1;

            // Nfactor is 2 on both sides of the 1 GHz test, so the sample count is always doubled
            // before CsiWidth is derived.
            int Nfactor = 2;                                //有矢量测试默认 2-8
            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq <= (1000000000))//f902
            {
                Nfactor = 2;
            }
            // iNum uses the undivided clock with TimeBase/d, which equals the count at the divided
            // clock set later. Example: CenterFreq 2 GHz, index 1: clock 8 MHz, d 5, TimeBase 100
            // µs gives 8e6 × 20e-6 × 10 = 1600.
            int iNum = Convert.ToInt32(Math.Ceiling(_TRFDongleInfo.Protocol.ClockFreq * (_TRFDongleInfo.SADongleParameter.Scope.TimeBase / (4 * _TRFDongleInfo.SADongleParameter.Scope.LowbandClockParaIndex + 1)) * 10));
            // Deviation is CenterFreq/1000 divided by d, so the divided ClockFreq is four times
            // it: 2e6/5 = 400000 and 1.6 MHz in the example.
            _TRFDongleInfo.SADongleParameter.Scope.Deviation = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq / 1000);//khz
            _TRFDongleInfo.SADongleParameter.Scope.Deviation = (_TRFDongleInfo.SADongleParameter.Scope.Deviation) / (4 * _TRFDongleInfo.SADongleParameter.Scope.LowbandClockParaIndex + 1);
            // DemodMode 4 sets a display range of Deviation/4000 either side of zero, ±100 for a
            // Deviation of 400000.
            if (_TRFDongleInfo.SADongleParameter.Scope.DemodMode == 4)
            {
                _TRFDongleInfo.SADongleParameter.Scope.MinDisplay = -_TRFDongleInfo.SADongleParameter.Scope.Deviation * 1e-3 / 4;  //khz
                _TRFDongleInfo.SADongleParameter.Scope.MaxDisplay = _TRFDongleInfo.SADongleParameter.Scope.Deviation * 1e-3 / 4;    //khz
            }

            // The minimum time base grows with d while the maximum does not: for Deviation 400000
            // and d 5 they are 600/1.6e7 = 37.5 µs and 131072/1.6e7 ≈ 8.2 ms.
            _TRFDongleInfo.SADongleParameter.Scope.TimeBaseMin = ((4 * _TRFDongleInfo.SADongleParameter.Scope.LowbandClockParaIndex + 1) * 120) / (_TRFDongleInfo.SADongleParameter.Scope.Deviation * 4 * 10);
            _TRFDongleInfo.SADongleParameter.Scope.TimeBaseMax = (1 << 17) / (_TRFDongleInfo.SADongleParameter.Scope.Deviation * 4 * 10);

            // The list is cleared before it is refilled, so repeated calls do not pile up entries.
            _TRFDongleInfo.SADongleParameter.Scope.LowbandDeviationRange.Clear();
            // Candidates i = 0 to 9 use divisor 4i + 1 on half of CenterFreq/1000. Dev only falls
            // as i grows, so the entries run consecutively from i = 0 and list position i
            // corresponds to divisor 4i + 1. Only Dev of 470000 or more is listed: 2 GHz yields i
            // = 0 alone, 10 GHz yields i = 0 to 2.
            for (int i = 0; i < 10; i++)
            {
                double Dev;
                Dev = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq / 1000) / 2;//khz
                Dev = (Dev) / (4 * i + 1);
                string str = string.Empty;
                if (Dev >= 470000)
                {
                    if (_TRFDongleInfo.SADongleParameter.Scope.DemodMode == 4)
                    {
                        // DemodMode 4 labels each entry with Dev/1000 followed by kHz.
                        str = ((Dev / 1000).ToString("#.##")) + "kHz";
                    }
                    else
                    {
                        double minTimeBase, maxTimeBase;
                        string minUnit, maxUnit;
                        double minInUnit, maxInUnit;
                        // Other modes label the entry with its time-base range, using the
                        // TimeBaseMin and TimeBaseMax formulas with Deviation = 2 × Dev;
                        // CenterFreq 2 GHz at i = 0 gives 120/8e7 = 1.5 µs to 131072/8e7 ≈ 1.64
                        // ms.
                        minTimeBase = (4 * i + 1) * 120 / (Dev * 2 * 4 * 10);
                        maxTimeBase = (1 << 17) / (Dev * 2 * 4 * 10);
                        // Each bound is passed to the unit helpers scaled by 1e6, and the returned
                        // value and unit text are joined as min-max.
                        minUnit = Unit.UnitConversion.ReturnPerfertUnit(CustomizeButtons.SecondFunctionButtonInfo.Unit.Time, minTimeBase);
                        maxUnit = Unit.UnitConversion.ReturnPerfertUnit(CustomizeButtons.SecondFunctionButtonInfo.Unit.Time, maxTimeBase);
                        minInUnit = Unit.UnitConversion.ReturnValueWithUnit((minTimeBase * 1e6), minUnit);
                        maxInUnit = Unit.UnitConversion.ReturnValueWithUnit((maxTimeBase * 1e6), maxUnit);
                        str = minInUnit.ToString("0.##") + minUnit + "-" + maxInUnit.ToString("0.##") + maxUnit;
                    }
                    _TRFDongleInfo.SADongleParameter.Scope.LowbandDeviationRange.Add(str);
                }
            }

            // ClockFreq is divided by d only after iNum, Deviation and the labels have been
            // computed from the undivided value; ClockDiv is 4 because Sample is 1.
            _TRFDongleInfo.Protocol.ClockFreq = _TRFDongleInfo.Protocol.ClockFreq / (4 * _TRFDongleInfo.SADongleParameter.Scope.LowbandClockParaIndex + 1);
            _TRFDongleInfo.Protocol.ClockDiv = Convert.ToUInt16(_TRFDongleInfo.SADongleParameter.Scope.Sample * 4);

            if (iNum <= (1 << 18))
            {
                // With Sample 1 the scale reduces to the largest power of two not above iNum/500:
                // 1600 gives 3.2, so Scale 2 and EndPosition 800.
                _TRFDongleInfo.SADongleParameter.Scope.Scale = Convert.ToInt32(Math.Pow(2, Math.Floor(Math.Log(Convert.ToDouble(iNum / _TRFDongleInfo.SADongleParameter.Scope.Sample) / (_TRFDongleInfo.SADongleParameter.Scope.Sample * 500), 2)))); //Q339改此处
                //Q339修改
                if (_TRFDongleInfo.SADongleParameter.Scope.Scale < 1)
                {
                    _TRFDongleInfo.SADongleParameter.Scope.Scale = 1;
                }
                _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                _TRFDongleInfo.SADongleParameter.Figure.EndPosition = (iNum / (_TRFDongleInfo.SADongleParameter.Scope.Scale * _TRFDongleInfo.SADongleParameter.Scope.Sample)) + ((iNum % (_TRFDongleInfo.SADongleParameter.Scope.Scale * _TRFDongleInfo.SADongleParameter.Scope.Sample)) == 0 ? 0 : 1);
                _TRFDongleInfo.SADongleParameter.Figure.SeriesArraySize = (_TRFDongleInfo.SADongleParameter.Figure.EndPosition);
                _TRFDongleInfo.Protocol.Group = 1;
                // Nfactor 2 doubles 1600 to 3200, so CsiWidth becomes 400.
                if (iNum < 128)
                {
                    iNum = Nfactor * iNum + 128;
                }
                else
                {
                    iNum = Nfactor * iNum;
                }
                _TRFDongleInfo.Protocol.CsiWidth = Convert.ToUInt16((iNum / 8) + ((iNum % 8) == 0 ? 0 : 1));
                _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group;
                // getVtime receives the clock multiplied back by d, and MainInterval is then
                // scaled by d as well as doubled: with d 5, a padded 17 ms becomes 170 ms.
                _TRFDongleInfo.Protocol.SyncInterval = getVtime(1, _TRFDongleInfo.Protocol.ClockFreq * (4 * _TRFDongleInfo.SADongleParameter.Scope.LowbandClockParaIndex + 1), _TRFDongleInfo.SADongleParameter.FFTCaculationPoints);   //Unit:s
                if (!_TRFDongleInfo.SADongleParameter.Fir.FirEnable)
                {
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.Protocol.SyncInterval * 1.5 + 0.002;    //Unit:s
                }
                else
                {
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.Protocol.SyncInterval * 1.7 + 0.002;    //Unit:s
                }
                _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.Protocol.MainInterval * (4 * _TRFDongleInfo.SADongleParameter.Scope.LowbandClockParaIndex + 1) * 2;
                if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval;    //Unit:s
                }
                else
                {
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime;
                }
            }
            else
            {
                // This long capture matches the FM method's: 500 groups at Scale 64, the divided
                // clock kept, and SweepTime set to ten time-base units.
                _TRFDongleInfo.Protocol.WorkingMode |= (1 << 20);
                _TRFDongleInfo.Protocol.CsiWidth = 8;
                _TRFDongleInfo.Protocol.Group = 500;                                  //采集数据组数
                _TRFDongleInfo.SADongleParameter.Scope.Scale = 64;
                _TRFDongleInfo.SADongleParameter.Scope.ScopeBand = 1;           //矢量测量
                _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                _TRFDongleInfo.SADongleParameter.Figure.EndPosition = (_TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group) / _TRFDongleInfo.SADongleParameter.Scope.Scale;
                _TRFDongleInfo.SADongleParameter.Figure.SeriesArraySize = (_TRFDongleInfo.SADongleParameter.Figure.EndPosition);
                _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group;
                if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                {
                    _TRFDongleInfo.Protocol.SyncInterval = 20e-6;
                }
                _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.Scope.TimeBase / 50;
                _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval * _TRFDongleInfo.Protocol.Group;
            }

            make_bw_filter(_TRFDongleInfo, 0);
        }

    }
}
