/*
 * Turns each InputTypeValues member into the data the client needs about it. Description, unit and
 * meter type are read from enum attributes through EnumerationHelper. Limits and
 * GetRestrictedValue are two hand-kept min/max tables, and GetValueFormat picks a display format.
 * The two tables are independent switches of the same shape: the four no-input members give a
 * -1/-1 pair, and any member not listed throws NotSupportedException. GetValueFormat reads the
 * shared static MainWinParameter.SelectedFunctionView and narrows its choice with GetMeterType and
 * Unit, so the same input can get a different format depending on which view is selected when it
 * is called.
 */
using System;
using ValneRia.SmartMCT.Client.Attributes;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;

namespace ValneRia.SmartMCT.Client
{
    public static class InputTypeValuesExtension
    {
        public static string Description(this InputTypeValues inputType)
        {
            return EnumerationHelper.GetEnumDescription(inputType);
        }        

        public static MeasureUnit Unit(this InputTypeValues inputType)
        {
            // A null attribute result is reported as MeasureUnit.UnKnow instead of failing, so the
            // unit-based switches in GetValueFormat fall through to their default branches for
            // such a member.
            var measureUnit = EnumerationHelper.GetEnum<MeasureUnitAttribute>(inputType);

            return measureUnit == null ? MeasureUnit.UnKnow : measureUnit.MeasureUnit;
        }

        public static MeterType GetMeterType(this InputTypeValues inputType)
        {
            // Same pattern with MeterTypeAttribute: a null result becomes MeterType.UnKnown, and
            // in GetValueFormat's reading views that lets the per-input switch decide the format.
            var measureType = EnumerationHelper.GetEnum<MeterTypeAttribute>(inputType);

            return measureType == null ? MeterType.UnKnown : measureType.MeterType;
        }

        /// <summary>
        /// MaxMinLimit is a struct, so each caller gets its own copy of the range. The values here
        /// are independent of GetRestrictedValue: K gives -270..1372 here but -200..1372 there, and
        /// Pt1000 gives 0..600 here but -200..850 there. A change to one table is not reflected in
        /// the other.
        /// </summary>
        public static MaxMinLimit Limits(this InputTypeValues inputType)
        {
            switch (inputType)
            {
                // The four no-input members return Min = Max = -1, a zero-width pair rather than a
                // span of values.
                case InputTypeValues.Input0xFF_None:
                case InputTypeValues.Input0xAA_NoSignal:
                case InputTypeValues.Input0x80_NoData:
                case InputTypeValues.Input0x00_None:
                    return new MaxMinLimit() { Min = -1, Max = -1 };

                case InputTypeValues.Input0x01_K:
                    return new MaxMinLimit() { Min = -270, Max = 1372 };
                case InputTypeValues.Input0x02_E:
                    return new MaxMinLimit() { Min = -270, Max = 1000 };
                case InputTypeValues.Input0x03_S:
                    return new MaxMinLimit() { Min = -50, Max = 1768 };
                case InputTypeValues.Input0x04_B:
                    return new MaxMinLimit() { Min = 0, Max = 1820 };
                case InputTypeValues.Input0x05_J:
                    return new MaxMinLimit() { Min = -210, Max = 1200 };
                case InputTypeValues.Input0x06_T:
                    return new MaxMinLimit() { Min = -210, Max = 400 };
                case InputTypeValues.Input0x07_R:
                    return new MaxMinLimit() { Min = -50, Max = 1768 };
                case InputTypeValues.Input0x08_N:
                    return new MaxMinLimit() { Min = -270, Max = 1300 };

                // Both WuLai members share 0..1000 here, while GetRestrictedValue gives them
                // 0..2315.
                case InputTypeValues.Input0x1B_WuLai5_WuLai26:
                case InputTypeValues.Input0x1C_WuLai3_WuLai25:
                    return new MaxMinLimit() { Min = 0, Max = 1000 };

                case InputTypeValues.Input0x09_PT100:
                    return new MaxMinLimit() { Min = -200, Max = 850 };
                case InputTypeValues.Input0x0C_BA1:
                    return new MaxMinLimit() { Min = -180, Max = 200 };
                case InputTypeValues.Input0x0D_BA2:
                    return new MaxMinLimit() { Min = -180, Max = 200 };

                case InputTypeValues.Input0x18_Pt1000:
                    return new MaxMinLimit() { Min = 0, Max = 600 };
                case InputTypeValues.Input0x0A_CU100:
                    return new MaxMinLimit() { Min = -180, Max = 200 };
                case InputTypeValues.Input0x0B_CU50:
                    return new MaxMinLimit() { Min = -180, Max = 200 };

                case InputTypeValues.Input0x17_Pt100X:
                    return new MaxMinLimit() { Min = 0, Max = 150 };

                // Members that share a range share one case. In both tables 0x0E and 0x1D, 0x10
                // and 0x1F, 0x12 and 0x1E, and 0x19 and 0x20 each return the same pair.
                case InputTypeValues.Input0x0E_0_10mA:
                case InputTypeValues.Input0x1D_10mA_10mA:
                    return new MaxMinLimit() { Min = 0, Max = 10.500m };
                case InputTypeValues.Input0x0F_4_20mA:
                    return new MaxMinLimit() { Min = 3.000m, Max = 21.000m };

                case InputTypeValues.Input0x10_0_5V:
                case InputTypeValues.Input0x1F_5V_5V:
                    return new MaxMinLimit() { Min = 0, Max = 5.250m };
                case InputTypeValues.Input0x11_1_5V:
                    return new MaxMinLimit() { Min = 0.750m, Max = 5.250m };

                case InputTypeValues.Input0x12_0_20mA:
                case InputTypeValues.Input0x1E_20mA_20mA:
                    return new MaxMinLimit() { Min = 0, Max = 21.000m };

                case InputTypeValues.Input0x13_0_20mV:
                    return new MaxMinLimit() { Min = 0, Max = 21.00m };                
                case InputTypeValues.Input0x14_0_70mV:
                    return new MaxMinLimit() { Min = 0, Max = 78.75m };                

                case InputTypeValues.Input0x15_0_100mV:
                    return new MaxMinLimit() { Min = 0, Max = 105 };

                case InputTypeValues.Input0x16_0_50kHz:
                    return new MaxMinLimit() { Min = 0, Max = 10000 };             

                case InputTypeValues.Input0x19_0_10V:
                case InputTypeValues.Input0x20_10V_10V:
                    return new MaxMinLimit() { Min = 0m, Max = 10.500m };

                case InputTypeValues.Input0x1A_0_10kΩ:
                    return new MaxMinLimit() { Min = 0m, Max = 100.00m };

                case InputTypeValues.Input0x21_0_400Ω:
                    return new MaxMinLimit() { Min = 0m, Max = 400 };

                case InputTypeValues.Input0x27_L:
                    return new MaxMinLimit() { Min = 0, Max = 800 };

                // Any member without a case throws NotSupportedException, so a new enum member
                // needs a case here and in GetRestrictedValue before either can be called with it.
                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// This is a second range table built like Limits but with its own values. For some members
        /// it is narrower: K starts at -200 rather than -270, and B at 400 rather than 0. For
        /// others it is wider: T starts at -270 rather than -210, L at -100 rather than 0, and
        /// Pt100X spans -200..850 rather than 0..150.
        /// </summary>
        public static MaxMinLimit GetRestrictedValue(this InputTypeValues inputType)
        {
            switch (inputType)
            {
                case InputTypeValues.Input0xFF_None:
                case InputTypeValues.Input0xAA_NoSignal:
                case InputTypeValues.Input0x80_NoData:
                case InputTypeValues.Input0x00_None:
                    return new MaxMinLimit() { Min = -1, Max = -1 };

                case InputTypeValues.Input0x01_K:
                    return new MaxMinLimit() { Min = -200, Max = 1372 };
                case InputTypeValues.Input0x02_E:
                    return new MaxMinLimit() { Min = -120, Max = 1000 };
                case InputTypeValues.Input0x03_S:
                    return new MaxMinLimit() { Min = -50, Max = 1768 };
                case InputTypeValues.Input0x04_B:
                    return new MaxMinLimit() { Min = 400, Max = 1820 };
                case InputTypeValues.Input0x05_J:
                    return new MaxMinLimit() { Min = -140, Max = 1200 };
                case InputTypeValues.Input0x06_T:
                    return new MaxMinLimit() { Min = -270, Max = 400 };
                case InputTypeValues.Input0x07_R:
                    return new MaxMinLimit() { Min = -50, Max = 1768 };
                case InputTypeValues.Input0x08_N:
                    return new MaxMinLimit() { Min = -200, Max = 1300 };
                case InputTypeValues.Input0x09_PT100:
                    return new MaxMinLimit() { Min = -200, Max = 850 };
                case InputTypeValues.Input0x0A_CU100:
                    return new MaxMinLimit() { Min = -180, Max = 200 };
                case InputTypeValues.Input0x0B_CU50:
                    return new MaxMinLimit() { Min = -180, Max = 200 };
                // BA1 and BA2 share one case here, -50..200, while Limits gives both -180..200.
                case InputTypeValues.Input0x0C_BA1:
                case InputTypeValues.Input0x0D_BA2:
                    return new MaxMinLimit() { Min = -50, Max = 200 };

                case InputTypeValues.Input0x0E_0_10mA:
                case InputTypeValues.Input0x1D_10mA_10mA:
                    return new MaxMinLimit() { Min = 0, Max = 10.500m };
                case InputTypeValues.Input0x0F_4_20mA:
                    return new MaxMinLimit() { Min = 3.000m, Max = 21.000m };

                case InputTypeValues.Input0x10_0_5V:
                case InputTypeValues.Input0x1F_5V_5V:
                    return new MaxMinLimit() { Min = 0, Max = 5.250m };
                case InputTypeValues.Input0x11_1_5V:
                    return new MaxMinLimit() { Min = 0.750m, Max = 5.250m };

                case InputTypeValues.Input0x12_0_20mA:
                case InputTypeValues.Input0x1E_20mA_20mA:
                    return new MaxMinLimit() { Min = 0, Max = 21.000m };

                case InputTypeValues.Input0x13_0_20mV:
                    return new MaxMinLimit() { Min = 0, Max = 21.00m };
                case InputTypeValues.Input0x14_0_70mV:
                    return new MaxMinLimit() { Min = 0, Max = 78.75m };

                case InputTypeValues.Input0x15_0_100mV:
                    return new MaxMinLimit() { Min = 0, Max = 105 };

                case InputTypeValues.Input0x16_0_50kHz:
                    return new MaxMinLimit() { Min = 0, Max = 10000 };
                case InputTypeValues.Input0x17_Pt100X:
                    return new MaxMinLimit() { Min = -200, Max = 850 };
                case InputTypeValues.Input0x18_Pt1000:
                    return new MaxMinLimit() { Min = -200, Max = 850 };
                case InputTypeValues.Input0x19_0_10V:
                case InputTypeValues.Input0x20_10V_10V:
                    return new MaxMinLimit() { Min = 0m, Max = 10.500m };

                case InputTypeValues.Input0x1A_0_10kΩ:
                    return new MaxMinLimit() { Min = 0m, Max = 100.00m };
                case InputTypeValues.Input0x1B_WuLai5_WuLai26:
                case InputTypeValues.Input0x1C_WuLai3_WuLai25:
                    // The WuLai upper bound of 2315 here exceeds the 1000 that Limits returns for
                    // the same members.
                    return new MaxMinLimit() { Min = 0m, Max = 2315 };
                case InputTypeValues.Input0x21_0_400Ω:
                    return new MaxMinLimit() { Min = 0, Max = 400 };
                case InputTypeValues.Input0x27_L:
                    return new MaxMinLimit() { Min = -100, Max = 800 };

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// 获取用于控制显示  
        /// </summary>
        /// <param name="inputType"></param>
        /// <returns></returns>
        public static ValueFormat GetValueFormat(this InputTypeValues inputType)
        {
            // The outer switch is on the shared current view. Any view not listed throws
            // NotSupportedException, so this method can fail even for an input both range tables
            // support.
            switch (MainWinParameter.SelectedFunctionView)
            {
                case FunctionViews.AutoReadView:
                case FunctionViews.ParameterSetting:
                case FunctionViews.InputCalibration:

                    // In the three reading views, meter type takes priority over the input.
                    // TempTransmitter and MczFrequency give 6+0 and SignalIsolator gives 3+3. For
                    // example, Input0x13_0_20mV with a SignalIsolator meter type gets 3+3, not the
                    // 4+2 of the next switch.
                    switch (inputType.GetMeterType())
                    {
                        case MeterType.TempTransmitter:
                        case MeterType.MczFrequency:
                            return CreateValueFormat(6, 0);                            
                        case MeterType.SignalIsolator:
                            return CreateValueFormat(3, 3);                            
                        default:
                            break;
                    }

                    // This switch is reached only for other meter types. Only the five mV and Ω
                    // members listed get a specific format; every other input breaks out to the
                    // 0/0 fallback.
                    switch (inputType)
                    {
                        case InputTypeValues.Input0x13_0_20mV:
                            return CreateValueFormat(4, 2);                            
                        case InputTypeValues.Input0x14_0_70mV:
                            return CreateValueFormat(4, 2);                            
                        case InputTypeValues.Input0x15_0_100mV:
                            return CreateValueFormat(6, 0);
                        case InputTypeValues.Input0x1A_0_10kΩ:
                            return CreateValueFormat(4, 2);
                        case InputTypeValues.Input0x21_0_400Ω:
                            return CreateValueFormat(6, 0);
                        default:
                            break;
                    }                    
                    break;
                // Cold calibration uses 5+1 for every input, without looking at unit or meter
                // type.
                case FunctionViews.ColdCalibration:
                    return CreateValueFormat(5, 1);
                case FunctionViews.OutputCalibration:
                case FunctionViews.OverrangeOutput:
                    // Output calibration and overrange delegate to the unit overload below, so a
                    // mA input gives 3+3 and a Hz input gives 0/0.
                    return inputType.Unit().GetValueFormat();
                case FunctionViews.RelayAlarm:

                    // Relay alarm formats by unit only: mV and mA give 2+2, Ω gives 3+1, V gives
                    // 1+3, and °C, % and Hz give 4+0. Any other unit, including UnKnow, breaks to
                    // the fallback.
                    switch (inputType.Unit())
                    {
                        case MeasureUnit.MilliVolt:
                        case MeasureUnit.MilliAmpere:
                            return CreateValueFormat(2, 2);
                        case MeasureUnit.Ohm:
                            return CreateValueFormat(3, 1);
                        case MeasureUnit.Volt:
                            return CreateValueFormat(1, 3);
                        case MeasureUnit.DegreesCelsius:
                        case MeasureUnit.PercentSign:
                        case MeasureUnit.Hertz:
                            return CreateValueFormat(4, 0);
                        default:
                            break;
                    }
                    break;
                default:
                    throw new System.NotSupportedException();
            }
            // This 0/0 fallback is what the reading views and relay alarm return when no case
            // matched.
            return CreateValueFormat(0, 0);
        }

        /// <summary>
        /// Format of a value in the given unit, as the calibration and overrange screens use it:
        /// 4+2 for mV and Ω, 3+3 for mA and V, 0/0 for any other unit.
        /// </summary>
        public static ValueFormat GetValueFormat(this MeasureUnit measureUnit)
        {
            switch (measureUnit)
            {
                case MeasureUnit.MilliVolt:
                case MeasureUnit.Ohm:
                    return CreateValueFormat(4, 2);
                case MeasureUnit.MilliAmpere:
                case MeasureUnit.Volt:
                    return CreateValueFormat(3, 3);
                default:
                    break;
            }
            return CreateValueFormat(0, 0);
        }

        /// <summary>
        /// Every ValueFormat this class returns is built here, with IntLength and DecimalLength set
        /// from the two arguments in that order.
        /// </summary>
        private static ValueFormat CreateValueFormat(int intLength, int decimalLength)
        {
            return new ValueFormat() { IntLength = intLength, DecimalLength = decimalLength };
        }
    }
}
