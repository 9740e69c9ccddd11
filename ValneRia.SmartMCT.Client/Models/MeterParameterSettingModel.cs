/*
 * Holds the editable parameter settings of a two-channel meter as bindable properties, with C1 and
 * C2 kept as parallel sets. Most setters just store the value and raise a change notification
 * named after the property. Assigning an input type drives the rest: it recomputes the unit name,
 * clears the mask, resets the lower and upper text to the type's limits, stores those limits as
 * decimals and rebuilds the localized measurement-range hint. Until an input type is first
 * assigned, the lower and upper values read "0" and the hint is empty.
 */
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using System;
using System.Globalization;
using System.Windows;

namespace ValneRia.SmartMCT.Client.Models
{
    public class MeterParameterSettingModel : ModelBase, ITransmitterModelC1, ITransmitterModelC2
    {
  
        /// <summary>
        /// This is also the starting text of all four lower and upper fields.
        /// </summary>
        private const string Default0 = "0";

        #region C1
        #region 属性            


        public InputTypeValues InputTypeC1
        {
            // Each read, including every read a binding makes, writes a debug log line with the
            // type's description; the C2 getter does not log.
            get {
                LogFacade.Debug(EnumerationHelper.GetEnumDescription(_inputTypeC1), true);

                return _inputTypeC1; }
            set
            {
                // Order matters below. The unit name is set before the range hint, which
                // interpolates it. The limits are applied before the early return, so the
                // placeholder types still receive their own limits.
                _inputTypeC1 = value;

                RaisePropertyChanged("InputTypeC1");
                LowerUpperValueMeasureUnitNameC1 = GetMeasureUnit(value);

                MaxMinLimit valueLimits = _inputTypeC1.Limits();
                LowerUpperMaskC1 = "";

                // Each bound value is set twice, so listeners see "0" and then the limit as
                // separate notifications.
                LowerValueC1 = Default0;
                UpperValueC1 = Default0;
                // The limits are converted with ToString, which uses the current culture's number
                // format.
                LowerValueC1 = valueLimits.Min.ToString();
                UpperValueC1 = valueLimits.Max.ToString();
                MinValueC1 = valueLimits.Min;
                MaxValueC1 = valueLimits.Max;

                // These four placeholder input types get no range hint; the setter returns with
                // the hint cleared.
                if(_inputTypeC1 == InputTypeValues.Input0x80_NoData || _inputTypeC1 == InputTypeValues.Input0x00_None || _inputTypeC1 == InputTypeValues.Input0xFF_None || _inputTypeC1 == InputTypeValues.Input0xAA_NoSignal)
                {
                    RestrictedValueC1 = "";
                    return;
                }

                // The hint's range comes from GetRestrictedValue, a separate lookup from the
                // Limits call above.
                var rslt = _inputTypeC1.GetRestrictedValue();
                // The language is chosen from CurrentCulture, not CurrentUICulture, by name
                // prefix. "zh-CN" gives the Chinese text, "ru-RU" the Russian, and any other
                // culture, such as "en-US" or "de-DE", the English.
                if (CultureInfo.CurrentCulture.Name.StartsWith("zh"))
                {
                    RestrictedValueC1 = $"(测量范围:{rslt.Min} ~ {rslt.Max} {LowerUpperValueMeasureUnitNameC1})";
                }
                else if(CultureInfo.CurrentCulture.Name.StartsWith("ru"))
                {
                    RestrictedValueC1 = $"(диапазон измерений:{rslt.Min} ~ {rslt.Max} {LowerUpperValueMeasureUnitNameC1})";
                }
                else
                {
                    RestrictedValueC1 = $"(measurement range:{rslt.Min} ~ {rslt.Max} {LowerUpperValueMeasureUnitNameC1})";
                }
            }
        }
        /// <summary>
        /// Returns an empty string for MeasureUnit.UnKnow instead of that value's description.
        /// </summary>
        private string GetMeasureUnit(InputTypeValues input)
        {
            // This stays empty for an unknown unit, so the range hint then ends with a space
            // before the closing parenthesis, as in "~ 100 )".
            var m = "";
            var measureUnit = input.Unit();
            if (measureUnit != MeasureUnit.UnKnow)
                m = EnumerationHelper.GetEnumDescription(measureUnit);
            return m;
        }
        /// <summary>
        /// Unlike InputTypeC1, setting an output type changes nothing else.
        /// </summary>
        public OutputTypeValues Output1TypeC1
        {
            get { return _output1TypeC1; }
            set {
                _output1TypeC1 = value;

                RaisePropertyChanged("Output1TypeC1"); 
            }
        }

        public OutputTypeValues Output2TypeC1
        {
            get { return _output2TypeC1; }
            set {
                _output2TypeC1 = value;

                RaisePropertyChanged("Output2TypeC1"); 
            }
        }


        /// <summary>
        /// These decimal copies of the input type's limits are written by the InputTypeC1 setter;
        /// LowerValueC1 and UpperValueC1 hold the same limits as text.
        /// </summary>
        public decimal MinValueC1
        {
            get { return _minValueC1; }
            set
            {
                _minValueC1 = value;
                RaisePropertyChanged("MinValueC1");
            }
        }

        public decimal MaxValueC1
        {
            get { return _maxValueC1; }
            set
            {
                _maxValueC1 = value;
                RaisePropertyChanged("MaxValueC1");
            }
        }

        /// <summary>
        /// This is bound text, not a decimal, so user input is stored unparsed; the InputTypeC1
        /// setter overwrites it with the limit on every type change.
        /// </summary>
        public string LowerValueC1
        {
            get { return this._lowerValueC1; }
            set
            {
                this._lowerValueC1 = value;
                this.RaisePropertyChanged("LowerValueC1");
            }
        }

        public string UpperValueC1
        {
            get { return this._upperValueC1; }
            set
            {
                this._upperValueC1 = value;
                this.RaisePropertyChanged("UpperValueC1");
            }
        }

        /// <summary>
        /// Free message text for channel C1; nothing in this class sets it.
        /// </summary>
        public string ShowMessageC1
        {
            get { return _showMessageC1; }
            set
            {
                this._showMessageC1 = value;
                this.RaisePropertyChanged("ShowMessageC1");
            }
        }

        /// <summary>
        /// Starts true, before any setting is made.
        /// </summary>
        private bool  btnSendEnableC1 = true;
        public bool BtnSendEnableC1
        {
            get { return btnSendEnableC1; }
            set
            {
                this.btnSendEnableC1 = value;
                this.RaisePropertyChanged("BtnSendEnableC1");
            }
        }

        public Visibility OutType2TypeC1Visibility
        {
            get { return _outType2TypeC1Visibility; }
            set
            {
                _outType2TypeC1Visibility = value;
                RaisePropertyChanged("OutType2TypeC1Visibility");
            }
        }

        /// <summary>
        /// Cleared to an empty string on every input-type change.
        /// </summary>
        public string LowerUpperMaskC1
        {
            get { return _lowerUpperMaskC1; }
            set
            {
                _lowerUpperMaskC1 = value;
                RaisePropertyChanged("LowerUpperMaskC1");
            }
        }

        public string LowerUpperValueMeasureUnitNameC1
        {
            get { return _lowerUpperValueMeasureUnitNameC1; }
            set
            {
                _lowerUpperValueMeasureUnitNameC1 = value;
                RaisePropertyChanged("LowerUpperValueMeasureUnitNameC1");
            }
        }
        #endregion
        #endregion

        #region C2

        #region 属性

        public InputTypeValues InputTypeC2
        {
            get { return _inputTypeC2; }
            set
            {
                // Runs the same cascade as InputTypeC1, except that the unit name is computed
                // after the lower and upper reset rather than before; it still comes before the
                // range hint that uses it.
                _inputTypeC2 = value;
                RaisePropertyChanged("InputTypeC2");
                LowerValueC2 = Default0;
                UpperValueC2 = Default0;
                LowerUpperValueMeasureUnitNameC2 = GetMeasureUnit(_inputTypeC2);
                MaxMinLimit valueLimits = _inputTypeC2.Limits();
                LowerUpperMaskC2 = "";
                LowerValueC2 = valueLimits.Min.ToString();
                UpperValueC2 = valueLimits.Max.ToString();
                MinValueC2 = valueLimits.Min;
                MaxValueC2 = valueLimits.Max;

                if (_inputTypeC2 == InputTypeValues.Input0x80_NoData || _inputTypeC2 == InputTypeValues.Input0x00_None || _inputTypeC2 == InputTypeValues.Input0xFF_None || _inputTypeC2 == InputTypeValues.Input0xAA_NoSignal)
                {
                    RestrictedValueC2 = "";
                    return;
                }

                var rslt = _inputTypeC2.GetRestrictedValue();
                if (CultureInfo.CurrentCulture.Name.StartsWith("zh"))
                {
                    RestrictedValueC2 = $"(测量范围:{rslt.Min} ~ {rslt.Max} {LowerUpperValueMeasureUnitNameC2})";
                }
                else if (CultureInfo.CurrentCulture.Name.StartsWith("ru"))
                {
                    RestrictedValueC2 = $"(диапазон измерений:{rslt.Min} ~ {rslt.Max} {LowerUpperValueMeasureUnitNameC2})";
                }
                else
                {
                    RestrictedValueC2 = $"(measurement range:{rslt.Min} ~ {rslt.Max} {LowerUpperValueMeasureUnitNameC2})";
                }

            }
        }



        public OutputTypeValues Output1TypeC2
        {
            get { return _output1TypeC2; }
            set
            {
                _output1TypeC2 = value;
                RaisePropertyChanged("Output1TypeC2");
            }
        }

        public OutputTypeValues Output2TypeC2
        {
            get { return _output2TypeC2; }
            set
            {
                _output2TypeC2 = value;
                RaisePropertyChanged("Output2TypeC2");
            }
        }

        /// <summary>
        /// Decimal copies of the C2 limits, written by the InputTypeC2 setter.
        /// </summary>
        public decimal MinValueC2
        {
            get { return _minValueC2; }
            set
            {
                _minValueC2 = value;
                RaisePropertyChanged("MinValueC2");
            }
        }

        public decimal MaxValueC2
        {
            get { return _maxValueC2; }
            set
            {
                _maxValueC2 = value;
                RaisePropertyChanged("MaxValueC2");
            }
        }

        public string LowerValueC2
        {
            get { return this._lowerValueC2; }
            set
            {
                this._lowerValueC2 = value;
                this.RaisePropertyChanged("LowerValueC2");
            }
        }

        public string UpperValueC2
        {
            get { return this._upperValueC2; }
            set
            {
                this._upperValueC2 = value;
                this.RaisePropertyChanged("UpperValueC2");
            }
        }

        public string ShowMessageC2
        {
            get { return _showMessageC2; }
            set
            {
                this._showMessageC2 = value;
                this.RaisePropertyChanged("ShowMessageC2");
            }
        }

        private bool btnSendEnableC2 = true;
        public bool BtnSendEnableC2
        {
            get { return btnSendEnableC2; }
            set
            {
                this.btnSendEnableC2 = value;
                this.RaisePropertyChanged("BtnSendEnableC2");
            }
        }

        public Visibility OutType2TypeC2Visibility
        {
            get { return _outType2TypeC2Visibility; }
            set
            {
                _outType2TypeC2Visibility = value;
                RaisePropertyChanged("OutType2TypeC2Visibility");
            }
        }

        public string LowerUpperMaskC2
        {
            get { return _lowerUpperMaskC2; }
            set
            {
                _lowerUpperMaskC2 = value;
                RaisePropertyChanged("LowerUpperMaskC2");
            }
        }

        /// <summary>
        /// Empty for an unknown unit, as GetMeasureUnit returns, and interpolated into
        /// RestrictedValueC2.
        /// </summary>
        public string LowerUpperValueMeasureUnitNameC2
        {
            get { return _lowerUpperValueMeasureUnitNameC2; }
            set
            {
                _lowerUpperValueMeasureUnitNameC2 = value;
                RaisePropertyChanged("LowerUpperValueMeasureUnitNameC2");
            }
        }

        /// <summary>
        /// Holds the localized range hint; it is empty until an input type is set, and stays empty
        /// for the placeholder types.
        /// </summary>
        public string RestrictedValueC1
        {
            get { return _restrictedValueC1; }
            set
            {
                _restrictedValueC1 = value; RaisePropertyChanged("RestrictedValueC1");
            }
        }
        public string RestrictedValueC2
        {
            get { return _restrictedValueC2; }
            set
            {
                _restrictedValueC2 = value; RaisePropertyChanged("RestrictedValueC2");
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// The input type starts at the enum's zero value without running its setter, so none of
        /// the derived fields are filled until the first assignment.
        /// </summary>
        private InputTypeValues _inputTypeC1;
        private OutputTypeValues _output1TypeC1;
        private OutputTypeValues _output2TypeC1;
        private string _showMessageC1;
        /// <summary>
        /// Defaults to Visibility.Visible, the enum's zero value.
        /// </summary>
        private Visibility _outType2TypeC1Visibility;
        private InputTypeValues _inputTypeC2;
        private OutputTypeValues _output1TypeC2;
        private OutputTypeValues _output2TypeC2;
        private string _showMessageC2;
        private Visibility _outType2TypeC2Visibility;
        private decimal _minValueC1;
        private decimal _maxValueC1;
        private string _lowerUpperMaskC1;
        private string _lowerUpperValueMeasureUnitNameC1;
        private decimal _minValueC2;
        private decimal _maxValueC2;
        private string _lowerUpperMaskC2;
        private string _lowerUpperValueMeasureUnitNameC2;

        /// <summary>
        /// Shown as "0" until an input type is assigned.
        /// </summary>
        private string _lowerValueC1 = Default0;
        private string _upperValueC1 = Default0;

        /// <summary>
        /// Read once, when the type is first used; _softwareVersion takes its value from this
        /// field.
        /// </summary>
        private static string noData = GlobalResource.NoData;

        private string _softwareVersion = noData;


        private string _lowerValueC2 = Default0;
        private string _upperValueC2 = Default0;
        /// <summary>
        /// These start empty, so the hint shows nothing before an input type is chosen.
        /// </summary>
        private string _restrictedValueC1 = "";
        private string _restrictedValueC2 = "";
    }
}
