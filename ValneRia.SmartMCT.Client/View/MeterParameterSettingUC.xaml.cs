/*
 * Edits parameter settings (input type, two output types, lower and upper values) for channels 1
 * and 2 and starts writing them to the meter. The constructor sets a MeterParameterViewModel as
 * DataContext and keeps its model. The ThisUIMeterType property and MainWindow's
 * CurrentMeterTypeChanged event both feed meter types into that view model. InitUI loads the
 * fields from MainWinParameter.Channel, and EnDisableUICtrl locks or unlocks channel 2 by channel
 * mode. Each send button stores a write instruction set in MainWinParameter.InstructionSetNo,
 * chosen by meter type and input type, then starts the Timer_Canshu timer. The numeric text boxes
 * filter both keystrokes and paste.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Text.RegularExpressions;
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.ViewModel;
using System.Windows.Input;
using System.Globalization;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// MeterParameterSettingUC.xaml 的交互逻辑
    /// </summary>
    public partial class MeterParameterSettingUC : MeterViewBase
    {
        #region Prparty
        private MeterParameterViewModel VM;
        /// <summary>
        /// Holds the model created in the constructor. The send handlers read the chosen input
        /// types from it, while InitUI writes through VM.Model.
        /// </summary>
        public MeterParameterSettingModel Model;
        /// <summary>
        /// Must be assigned before the control loads, because the Loaded handler subscribes to its
        /// event. While it is null, the send buttons do nothing.
        /// </summary>
        public MainWindow MainWindow;
        /// <summary>
        /// The callback turns the string into a MeterType by enum name, for example
        /// "TempTransmitter". A name that is not in the enum makes Enum.Parse throw.
        /// </summary>
        public static readonly DependencyProperty ThisUIMeterTypeProperty = DependencyProperty.Register("ThisUIMeterType", typeof(string),
                            typeof(MeterParameterSettingUC), new PropertyMetadata(null, new PropertyChangedCallback(ViewTypePropertyChanged)));
        public string ThisUIMeterType
        {
            get { return (string)GetValue(ThisUIMeterTypeProperty); }
            set
            {
                SetValue(ThisUIMeterTypeProperty, value);
            }
        }

        private static void ViewTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // This works only because the constructor has already set a MeterParameterViewModel as
            // DataContext; with any other DataContext, uc is null.
            var uc = ((FrameworkElement)d).DataContext as MeterParameterViewModel;
            uc.SetThisUIMeterType((MeterType)Enum.Parse(typeof(MeterType), e.NewValue.ToString()));
        }
        #endregion Prparty

        #region  Load...
        public MeterParameterSettingUC()
        {
            InitializeComponent();

            VM = new MeterParameterViewModel();
            VM.Model = new MeterParameterSettingModel();
            this.DataContext = VM;

            Model = VM.Model;
            this.Loaded += new RoutedEventHandler(MeterParameterSettingUC_Loaded);
        }

        private void MeterParameterSettingUC_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it means repeated Loaded events, such as when the
            // control is shown again, leave exactly one subscription.
            MainWindow.CurrentMeterTypeChanged -= MainWindow_MeterTypeChange;
            MainWindow.CurrentMeterTypeChanged += MainWindow_MeterTypeChange;
        }
        /// <summary>
        /// Only the meter type is passed on; the single or dual channel argument is not used here.
        /// </summary>
        private void MainWindow_MeterTypeChange(MeterType meterType, SingleOrDualChannel singleOrDual)
        {
            VM.CurrentMeterType = meterType;
        }
        #endregion Load...

        #region Send Command
        private void CmdSendChannel1_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow == null) return;
            try
            {
                // For this meter type the input type decides the write set: 0-20mV, 0-70mV or
                // 0-10kΩ give No7, and 0-100mV or 0-400Ω give No5. Any other input type leaves
                // InstructionSetNo as it was, but the timer still starts.
                if (VM.ThisUIMeterType == MeterType.MillivoltResistanceTransmitter)
                {
                    if (new InputTypeValues[] { InputTypeValues.Input0x13_0_20mV,
                        InputTypeValues.Input0x14_0_70mV,InputTypeValues.Input0x1A_0_10kΩ }.Contains(Model.InputTypeC1))
                    {
                        MainWinParameter.InstructionSetNo = InstructionSetNo.No7_ParameterSetting_WriteChannel1;
                    }
                    else if (new InputTypeValues[] { InputTypeValues.Input0x15_0_100mV,
                        InputTypeValues.Input0x21_0_400Ω }.Contains(Model.InputTypeC1))
                    {
                        MainWinParameter.InstructionSetNo = InstructionSetNo.No5_ParameterSetting_WriteChannel1;
                    }
                }
                else
                {
                    // UnKnown leaves InstructionSetNo unchanged. Any meter type without a case
                    // throws NotSupportedException, which the catch block rethrows.
                    switch (VM.ThisUIMeterType)
                    {
                        case MeterType.UnKnown:
                            break;
                        case MeterType.TempTransmitter:
                        case MeterType.MczFrequency:
                            MainWinParameter.InstructionSetNo
                                = InstructionSetNo.No5_ParameterSetting_WriteChannel1;
                            break;
                        case MeterType.SignalIsolator:
                            MainWinParameter.InstructionSetNo
                                = InstructionSetNo.No7_ParameterSetting_WriteChannel1;
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }
                LogFacade.Debug(string.Format("************{0} - {1}:{2}"
                                    , VM.ThisUIMeterType.GetEnumDescription()
                                    , "InstructionSetNo"
                                    , MainWinParameter.InstructionSetNo), true);

                VM.Model.ShowMessageC1 = GlobalResource.SettingParameters;
                // The status text is set first so the user sees the pending state while
                // Timer_Canshu runs.
                MyTimer.Start(MyTimerEnum.Timer_Canshu, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void CmdSendChannel2_Click(object sender, RoutedEventArgs e)
        {
            if (MainWindow == null)
            {
                return;
            }
            try
            {
                // Channel 2 uses the even-numbered sets: 0-20mV, 0-70mV or 0-10kΩ give No8, and
                // 0-100mV or 0-400Ω give No6. Input types outside both lists leave the previous
                // value.
                if (VM.ThisUIMeterType == MeterType.MillivoltResistanceTransmitter)
                {
                    if (new InputTypeValues[] { InputTypeValues.Input0x13_0_20mV,
                        InputTypeValues.Input0x14_0_70mV,InputTypeValues.Input0x1A_0_10kΩ }.Contains(Model.InputTypeC2))
                    {
                        MainWinParameter.InstructionSetNo = InstructionSetNo.No8_ParameterSetting_WriteChannel2;
                    }
                    else if (new InputTypeValues[] { InputTypeValues.Input0x15_0_100mV,
                        InputTypeValues.Input0x21_0_400Ω}.Contains(Model.InputTypeC2))
                    {
                        MainWinParameter.InstructionSetNo = InstructionSetNo.No6_ParameterSetting_WriteChannel2;
                    }
                }
                else
                {
                    // The mapping differs from channel 1: MczFrequency writes with No8 here but
                    // with No5 on channel 1.
                    switch (VM.ThisUIMeterType)
                    {
                        case MeterType.UnKnown:
                            break;
                        case MeterType.TempTransmitter:
                            MainWinParameter.InstructionSetNo
                                = InstructionSetNo.No6_ParameterSetting_WriteChannel2;
                            break;
                        case MeterType.SignalIsolator:
                        case MeterType.MczFrequency:
                        case MeterType.MillivoltResistanceTransmitter:
                            MainWinParameter.InstructionSetNo
                                = InstructionSetNo.No8_ParameterSetting_WriteChannel2;
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }

                LogFacade.Debug(string.Format("************{0} {1}:{2}"
                    , "MeterParameterSettingUC"
                    , "InstructionSetNo"
                    , MainWinParameter.InstructionSetNo), true);

                VM.Model.ShowMessageC2 = GlobalResource.SettingParameters;
                MyTimer.Start(MyTimerEnum.Timer_Canshu, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Send Command  

        #region Combox Init
        /// <summary>
        /// MainWinParameter.Channel needs at least two entries: index 0 feeds channel 1 and index 1
        /// feeds channel 2. Each channel's first output type is its own and its second comes from
        /// the other entry, so Output2TypeC1 is read from entry 1 and Output2TypeC2 from entry 0.
        /// </summary>
        public void InitUI()
        {
            // The channel mode logged here is the same one EnDisableUICtrl uses to lock channel 2.
            LogFacade.Debug("Init 参数设置：" + CurrentMeter.SingleOrDualChannel.ToString(),true);

            var d = MainWinParameter.Channel;
            var listCha1 = d[0];

            var m = VM.Model;
            m.InputTypeC1 = listCha1.InputTypebyte;
            m.Output1TypeC1 = listCha1.OutputTypebyte;
            m.Output2TypeC1 = d[1].OutputTypebyte;

            // The stored range strings pass through StringUtil.PickNumber before they reach the
            // editable fields, whereas AutoReadInfo shows them unchanged.
            m.LowerValueC1 = StringUtil.PickNumber(listCha1.LowerValue);
            m.UpperValueC1 = StringUtil.PickNumber(listCha1.UpperValue);

            ChannelValueModel listCha2 = d[1];

            m.InputTypeC2 = listCha2.InputTypebyte;
            m.LowerValueC2 = StringUtil.PickNumber(listCha2.LowerValue);
            m.UpperValueC2 = StringUtil.PickNumber(listCha2.UpperValue);

            m.Output1TypeC2 = listCha2.OutputTypebyte;
            m.Output2TypeC2 = d[0].OutputTypebyte;

            // Clears any status left from an earlier send so it does not show against freshly
            // loaded values.
            m.ShowMessageC1 = GlobalResource.Empty;
            m.ShowMessageC2 = GlobalResource.Empty;
        }

        public void EnDisableUICtrl(MeterParameterSettingModel model)
        {
            // Single mode keeps channel 1's second output enabled and visible, and disables
            // channel 2's inputs and send button. Dual mode hides channel 1's second output and
            // enables channel 2. Any other value leaves all controls as they are.
            switch (CurrentMeter.SingleOrDualChannel)
            {
                case SingleOrDualChannel.Single:
                    this.cmbOutput2TypeC1.IsEnabled = true;
                    this.cmbOutput2TypeC2.IsEnabled = false;
                    model.OutType2TypeC1Visibility = System.Windows.Visibility.Visible;
                    this.cmbInputTypeC2.IsEnabled = false;
                    this.cmbOutput1TypeC2.IsEnabled = false;
                    this.txtLowerValueC2.IsEnabled = false;
                    this.txtUpperValueC2.IsEnabled = false;
                    model.BtnSendEnableC2 = false;
                    break;
                case SingleOrDualChannel.Dual:
                    this.cmbOutput2TypeC1.IsEnabled = false;
                    this.cmbOutput2TypeC2.IsEnabled = false;
                    model.OutType2TypeC1Visibility = System.Windows.Visibility.Collapsed;
                    this.cmbInputTypeC2.IsEnabled = true;
                    this.cmbOutput1TypeC2.IsEnabled = true;
                    this.txtLowerValueC2.IsEnabled = true;
                    this.txtUpperValueC2.IsEnabled = true;
                    model.BtnSendEnableC2 = true;
                    break;
                default:
                    break;
            }
        }
        #endregion Combox Init

        #region Block illegal charaters.
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            // Uses the current culture's decimal separator. For example, with "," as the
            // separator, typing "." is rejected.
            string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool isMinusSign = false;
            if (e.Text == "-")
            {
                // A minus is allowed only in an empty box, or at the start of text that has no
                // minus yet. For example, caret at 0 in "12" gives "-12", while a second "-" is
                // refused.
                isMinusSign = string.IsNullOrEmpty(textBox.Text) ||
                    (textBox.SelectionStart == 0 && !textBox.Text.Contains("-"));
            }
            // The pattern matches exactly one character, so multi-character input such as an IME
            // composition is refused entirely.
            string inputRegex = isMinusSign ? "^[-0-9" + Regex.Escape(decimalSeparator) + "]$" :
                "^[0-9" + Regex.Escape(decimalSeparator) + "]$";
            if (!Regex.IsMatch(e.Text, inputRegex))
            {
                e.Handled = true;  // Blocked illegal input.
                return;
            }
            // A second decimal separator is refused even if the first one is selected and about to
            // be replaced.
            if (e.Text == decimalSeparator && textBox.Text.Contains(decimalSeparator))
            {
                e.Handled = true;
                return;
            }
            e.Handled = false;
        }
        /// <summary>
        /// Pasted text is accepted only if the whole string parses as a double in the current
        /// culture. NumberStyles.Any also admits thousands separators, currency symbols and
        /// exponents, so "1,000" pastes in an en-US culture even though typing "," there is
        /// blocked.
        /// </summary>
        private void TextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                double result;
                if (double.TryParse(e.DataObject.GetData(typeof(String)) as string, NumberStyles.Any,
                    CultureInfo.CurrentCulture, out result))
                {
                    return;
                }
            }

            // Non-text data and text that does not parse both cancel the paste, so the box stays
            // unchanged.
            e.CancelCommand();
        }
        #endregion Block illegal charaters.
    }
}
