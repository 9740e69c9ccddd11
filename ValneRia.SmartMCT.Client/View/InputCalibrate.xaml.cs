/*
 * Runs the input calibration page for a meter with one or two channels. Each channel has seven
 * range rows, 0 to 6, keyed by InputCalibrationModeButtonIndexMapping. A row's input button stores
 * the row index and channel in MainWinParameter, chooses the first command with FirstStep, and
 * starts Timer_InputCalibration. GetInstructionDataArea builds each instruction from that shared
 * state, and InstructionReplied moves InputCalibrationCmdType to the next step. A read reply fills
 * the row and stops the timer; confirm writes the typed value, restores the register, then reads
 * again. InitUI decides which rows are usable.
 */
using ValneRia.SmartMCT.Client.Attributes;
using ValneRia.SmartMCT.Client.Common;
using ValneRia.SmartMCT.Client.Constants;
using ValneRia.SmartMCT.Client.Models;
using ValneRia.SmartMCT.Client.Business;
using ValneRia.SmartMCT.Client.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ValneRia.SmartMCT.Client.View
{
	/// <summary>
	/// InputCalibrate.xaml 的交互逻辑 输入校准
	/// </summary>
	public partial class InputCalibrate : MeterViewBase
	{
		public MainWindow MainWindow;

		/// <summary>
		/// Control names are a prefix plus the row index 0–6, as InitControls and the click
		/// handlers build them, so a XAML name must follow this pattern to be found.
		/// </summary>
		public const string ButtonPrefixChannel1Input = "cmdShuRuXZ";
		public const string ButtonPrefixChannel1Confirm = "cmdSR00k";
		public const string ButtonPrefixChannel2Input = "cmdShuRuXT";
		public const string ButtonPrefixChannel2Confirm = "cmdSRT0K";
		/// <summary>
		/// Each row's text box shows the value read from the meter and holds the standard value
		/// that the confirm step writes back.
		/// </summary>
		public const string TextBoxPrefixChannel1MeasureUnit = "txtSR0";
		public const string TextBoxPrefixChannel2MeasureUnit = "txtSRT";
		/// <summary>
		/// Channel two's message labels have no constant and are built from the literal "lblSRT".
		/// </summary>
		public const string TextBlockPrefixChannel1Message = "lblSR0";

		public InputCalibrate()
		{
			InitializeComponent();
		}

		/// <summary>
		/// message.
		/// </summary>
		/// <param name="message">message.</param>
		public void ShowMessage(string message)
		{
			// lblMessage is one message line for the whole page, shared by both channels and every
			// row.
			lblMessage.Text = message;
		}

		/// <summary>
		/// 输入校准模式按钮索引和变送器输入类型的关系映射.
		/// </summary>
		public static Dictionary<InputCalibrationMode, int> InputCalibrationModeButtonIndexMapping { get; private set; } = new Dictionary<InputCalibrationMode, int>
			{
				{ InputCalibrationMode.Input20mA, 0 },
				{ InputCalibrationMode.Input20mV, 1 },
				{ InputCalibrationMode.Input70mV, 2 },
				{ InputCalibrationMode.Input100mV, 3 },
				{ InputCalibrationMode.Input400Ω, 4 },
				{ InputCalibrationMode.Input5V, 5 },
				{ InputCalibrationMode.Input10V, 6 },
		};

		/// <summary>
		/// 提示输入密码，验证通过一定权限.
		/// </summary>
		/// <returns></returns>
		public bool? PasswordValidate()
		{
			// The permission is cached in MainWinParameter, so after one successful entry the
			// dialog is skipped while the flag stays true.
			if (MainWinParameter.IsAdvancedPermission)
			{
				return true;
			}

			// The dialog's result becomes the stored flag, so a failed or cancelled entry leaves
			// it false.
			MainWinParameter.IsAdvancedPermission = new PasswordValidationWindow()
			{
				Owner = Application.Current.MainWindow
			}.ShowDialog().Value;

			return MainWinParameter.IsAdvancedPermission;
		}

		private void BtnChangePassword_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Any exception from the dialog is discarded without logging.
				new ChangePasswordWindow() { Owner = Application.Current.MainWindow }.ShowDialog();
			}
			catch (Exception)
			{
			}
		}

		#region 基础方法

		/// <summary>
		/// 发送读取输入命令 通道一输入校准.
		/// </summary>
		private void CmdShuRuXZ0_Click(object sender, RoutedEventArgs e)
		{
			string logger = "输入校准 通道一输入";

			try
			{
				Button button = (Button)sender;
				LogFacade.Debug("************************" + button.Content.ToString(), true);

				//// 序号
				MainWinParameter.InputCalibrationChannel1InputModeIndex = MainWindow.GetIndexFromControlName(button.Name);
				// The row's message label is shown as soon as the read starts, before any reply
				// arrives.
				FindControlByName<TextBlock>(this, TextBlockPrefixChannel1Message + MainWinParameter.InputCalibrationChannel1InputModeIndex.ToString()).Visibility = Visibility.Visible;
				MainWinParameter.InputCalibrationChannel = Channel.Channel1;
				// FirstStep reads the row index stored just above through RowIndex, so the index
				// must be assigned first.
				MainWinParameter.InputCalibrationCmdType = FirstStep(Channel.Channel1);
				MainWinParameter.bXiaoZhunShuRu = true;

				MyTimer.Start(MyTimerEnum.Timer_InputCalibration, false);
			}
			catch (Exception ex)
			{
				LogFacade.Debug(logger, ex);
			}
		}

		/// <summary>
		/// 发送读取输入命令 通道二输入校准.
		/// </summary>
		private void CmdShuRuXT0_Click(object sender, RoutedEventArgs e)
		{
			string logger = "输入校准 通道二输入";

			try
			{
				// The row index is parsed from the clicked button's name, e.g. a button ending in
				// 3 selects row 3.
				MainWinParameter.InputCalibrationChannel2InputModeIndex = MainWindow.GetIndexFromControlName(((FrameworkElement)sender).Name);
				MainWinParameter.InputCalibrationChannel = Channel.Channel2;
				MainWinParameter.InputCalibrationCmdType = FirstStep(Channel.Channel2);
				var label = FindControlByName<TextBlock>(this, $"lblSRT{MainWinParameter.InputCalibrationChannel2InputModeIndex}");
				// The label lookup comes before the flags are set, so a missing label throws here
				// and no flags change.
				MainWinParameter.bXiaoZhunShuRu = true;
				label.Visibility = Visibility.Visible;
				MyTimer.Start(MyTimerEnum.Timer_InputCalibration, false);
			}
			catch (Exception ex)
			{
				LogFacade.Debug(logger, ex);
			}
		}

		/// <summary>
		/// 发送校准 通道一输入校准确认校准.
		/// </summary>
		private void CmdSR00k0_Click(object sender, RoutedEventArgs e)
		{
			string logger = "输入校准 通道一确认校准";

			try
			{
				Button button = (Button)sender;
				LogFacade.Debug("************************" + button.Content.ToString(), true);

				//// 序号
				MainWinParameter.InputCalibrationChannel1InputModeIndex = MainWindow.GetIndexFromControlName(button.Name);

				// Channel one clears the message line before writing, while channel two shows
				// GlobalResource.CalibrateWriting.
				ShowMessage("");
				// The row's next range reading enables it again, so a row is confirmed once per
				// reading.
				button.IsEnabled = false;

				MainWinParameter.InputCalibrationChannel = Channel.Channel1;
				// The 400Ω row sends ADCalibrationOf400R; every other row sends ADCalibration.
				MainWinParameter.InputCalibrationCmdType = MainWinParameter.InputCalibrationChannel1InputModeIndex == InputCalibrationModeButtonIndexMapping[InputCalibrationMode.Input400Ω] ? InputCalibrationCmdType.ADCalibrationOf400R : InputCalibrationCmdType.ADCalibration;
				MainWinParameter.bXiaoZhunShuRu = true;
				// Both channels' confirms set this flag; the timer sends the confirm only while it is set.
				MainWinParameter.isWriteCali = true;

				MyTimer.Start(MyTimerEnum.Timer_InputCalibration, false);
			}
			catch (Exception ex)
			{
				LogFacade.Debug(logger, ex);
			}
		}

		/// <summary>
		/// 发送校准命令 通道二校准.
		/// </summary>
		private void CmdSRT0K0_Click(object sender, RoutedEventArgs e)
		{
			string logger = "输入校准 通道二校准";

			try
			{
				Button button = (Button)sender;
				MainWinParameter.InputCalibrationChannel2InputModeIndex = MainWindow.GetIndexFromControlName(button.Name);
				// The text appears before the write is sent and is replaced by the write result
				// when No17 replies.
				ShowMessage(GlobalResource.CalibrateWriting);
				button.IsEnabled = false;
				MainWinParameter.InputCalibrationChannel = Channel.Channel2;
				MainWinParameter.InputCalibrationCmdType = MainWinParameter.InputCalibrationChannel2InputModeIndex == InputCalibrationModeButtonIndexMapping[InputCalibrationMode.Input400Ω] ? InputCalibrationCmdType.ADCalibrationOf400R : InputCalibrationCmdType.ADCalibration;
				MainWinParameter.bXiaoZhunShuRu = true;
				MainWinParameter.isWriteCali = true;

				MyTimer.Start(MyTimerEnum.Timer_InputCalibration, false);
			}
			catch (Exception ex)
			{
				LogFacade.Debug(logger, ex);
			}
		}
		#endregion

		#region 指令与应答
		/// <summary>
		/// 通道当前行（量程）的校准寄存器
		/// </summary>
		private static InstructionControlbytes RangeRegister(Channel channel)
		{
			// The key pairs the row's mode with the channel. For example, channel 1 on row 4 looks
			// up (Input400Ω, Channel1).
			return ParseInputType_Table1.InputCalibrationModeControlbytesMapping[Tuple.Create(RowMode(channel), channel)];
		}

		private static int RowIndex(Channel channel)
		{
			return channel == Channel.Channel1 ? MainWinParameter.InputCalibrationChannel1InputModeIndex : MainWinParameter.InputCalibrationChannel2InputModeIndex;
		}

		private static InputCalibrationMode RowMode(Channel channel)
		{
			// Reverse lookup from row index to mode. Index 3 gives Input100mV, and an index
			// outside 0–6 makes First throw InvalidOperationException.
			return InputCalibrationModeButtonIndexMapping.First(pair => pair.Value == RowIndex(channel)).Key;
		}

		/// <summary>
		/// 行的变送器输入类型（TransInputType）
		/// </summary>
		private static int TransInputType(Channel channel)
		{
			// InputCalibrationInstructionSets is indexed by row, so both channels on the same row
			// get the same transmitter input type.
			return MainWinParameter.InputCalibrationInstructionSets[RowIndex(channel)].TransInputType;
		}

		/// <summary>
		/// 通道输入类型不在行的量程校准时先写入行的输入类型（No2/No15），否则直接读量程。
		/// </summary>
		private static InputCalibrationCmdType FirstStep(Channel channel)
		{
			// The channel's cached input type is compared with the row's mode and type to decide
			// whether the input type must be written before the range can be read.
			var inputType = MainWinParameter.Channel[channel == Channel.Channel1 ? 0 : 1].InputTypebyte;
			return InstructionDataArea.InputTypeWrittenFirst(inputType, RowMode(channel), TransInputType(channel))
				? InputCalibrationCmdType.WriteChannelInputType
				: InputCalibrationCmdType.ReadInputValue;
		}

		private TextBox RangeTextBox(Channel channel)
		{
			// The row is taken from the stored index, so the index must be current before a read
			// reply or a confirm.
			return channel == Channel.Channel1
				? FindControlByName<TextBox>(this, TextBoxPrefixChannel1MeasureUnit + MainWinParameter.InputCalibrationChannel1InputModeIndex)
				: FindControlByName<TextBox>(this, TextBoxPrefixChannel2MeasureUnit + MainWinParameter.InputCalibrationChannel2InputModeIndex);
		}

		/// <summary>
		/// 读量程（No3/No16）、确认校准（No4/No17，写入行中输入的标准值）、确认后恢复（No40/No44）、
		/// 写行的输入类型（No2/No15）。
		/// </summary>
		public override byte[] GetInstructionDataArea(InstructionSetNo instructionSetNo)
		{
			// Both channels' instruction numbers share one case, so the channel comes from the
			// last click rather than from the instruction number.
			var channel = MainWinParameter.InputCalibrationChannel;
			switch (instructionSetNo)
			{
				case InstructionSetNo.No3_InputCalibrationChannel1ReadValue:
				case InstructionSetNo.No16_InputCalibrationChannel2ReadValue:
					// Both reads address the current row's range register for the selected
					// channel.
					return InstructionDataArea.Read(RangeRegister(channel));
				case InstructionSetNo.No4_WriteChannel1Confirm:
				case InstructionSetNo.No17_WriteChannel2Confirm:
					var register = RangeRegister(channel);
					// The register's MeasureUnitAttribute gives the value format used to convert
					// the text box text into register bytes.
					var unit = EnumerationHelper.GetEnum<MeasureUnitAttribute>(register).MeasureUnit;
					return InstructionDataArea.Write(register, ValueConverter.TextValueToRegister2(unit.GetValueFormat(), RangeTextBox(channel).Text));
				case InstructionSetNo.No40_InputCalibrationChannel1RecoverAfterConfirmation:
				case InstructionSetNo.No44_InputCalibrationChannel2RecoverAfterConfirmation:
					// The recover write sends three Recover bytes to the same range register that
					// was just confirmed.
					return InstructionDataArea.Write(RangeRegister(channel), InstructionDataArea.Recover, InstructionDataArea.Recover, InstructionDataArea.Recover);
				case InstructionSetNo.No2:
					// No2 and No15 always use their own channel's row and ignore
					// InputCalibrationChannel.
					return InstructionDataArea.Write(InstructionControlbytes.Channel1_InputType0x02, (byte)TransInputType(Channel.Channel1));
				case InstructionSetNo.No15:
					return InstructionDataArea.Write(InstructionControlbytes.Channel2_InputType0x82, (byte)TransInputType(Channel.Channel2));
				default:
					// Any other instruction number gets no data area.
					return null;
			}
		}

		public override void InstructionReplied(InstructionSetNo instructionSetNo, DataArea reply)
		{
			// Replies are matched to the channel of the last click, so only one channel can be in
			// progress at a time.
			var channel = MainWinParameter.InputCalibrationChannel;
			switch (instructionSetNo)
			{
				// This reply is the meter's basic settings; it sets both channels' rows from their
				// input types and redraws the page.
				case InstructionSetNo.No55_ReadMeterBasicSettings:
					// 各通道的量程行由其输入类型的校准模式决定。
					MainWinParameter.InputCalibrationChannel1InputModeIndex = ModeIndex(MainWinParameter.Channel[0].InputTypebyte);
					MainWinParameter.InputCalibrationChannel2InputModeIndex = ModeIndex(MainWinParameter.Channel[1].InputTypebyte);
					MainWinParameter.IsInputCalibrateAlreadyReadInputTypes = true;
					// The timer is stopped before InitUI, which disables every button and
					// re-enables only those allowed by the new row indices.
					MyTimer.Stop(MyTimerEnum.Timer_InputCalibration);
					InitUI();
					break;
				case InstructionSetNo.No3_InputCalibrationChannel1ReadValue:
				case InstructionSetNo.No16_InputCalibrationChannel2ReadValue:
					var register = RangeRegister(channel);
					var value = InstructionDataArea.Value(reply, register);
					// A reply without exactly three value bytes is ignored; the timer is not
					// stopped and the row is left unchanged.
					if (value?.Length != 3)
					{
						return;
					}
					string unitText = "";
					// OneDecePoint formats the three bytes in the register's unit and sets
					// unitText through ref, which is then appended to the text box.
					RangeTextBox(channel).Text = DataTransferHelper.OneDecePoint(EnumerationHelper.GetEnum<MeasureUnitAttribute>(register).MeasureUnit, value, ref unitText) + unitText;
					FindControlByName<TextBlock>(this, (channel == Channel.Channel1 ? TextBlockPrefixChannel1Message : "lblSRT") + RowIndex(channel)).Visibility = Visibility.Visible;
					// Enabling the row's confirm button here is what lets the user confirm again
					// after each read.
					FindControlByName<Button>(this, (channel == Channel.Channel1 ? ButtonPrefixChannel1Confirm : ButtonPrefixChannel2Confirm) + RowIndex(channel)).IsEnabled = true;
					// 读到一次即停，用户在行中输入标准值后确认校准。
					MyTimer.Stop(MyTimerEnum.Timer_InputCalibration);
					break;
				case InstructionSetNo.No4_WriteChannel1Confirm:
				case InstructionSetNo.No17_WriteChannel2Confirm:
					// The write result is shown whether or not the write succeeded, and the
					// sequence moves on to the recover step in both cases.
					ShowMessage(InstructionDataArea.WriteResultMessage(reply));
					MainWinParameter.InputCalibrationCmdType = InputCalibrationCmdType.WriteChannelRecoverAfterConfirm;
					break;
				case InstructionSetNo.No40_InputCalibrationChannel1RecoverAfterConfirmation:
				case InstructionSetNo.No44_InputCalibrationChannel2RecoverAfterConfirmation:
					// After recovery the next step is a fresh read, whose reply stops the timer.
					MainWinParameter.InputCalibrationCmdType = InputCalibrationCmdType.ReadInputValue;
					break;
				case InstructionSetNo.No2:
				case InstructionSetNo.No15:
					// 写入成功后通道按行的输入类型测量，再读该行量程；失败则提示并停止。
					if (!InstructionDataArea.IsWriteSuccessful(reply))
					{
						ShowMessage(InstructionDataArea.WriteResultMessage(reply));
						MyTimer.Stop(MyTimerEnum.Timer_InputCalibration);
						break;
					}
					// The cached input type is updated to the type just written, so
					// MainWinParameter matches the meter.
					MainWinParameter.Channel[channel == Channel.Channel1 ? 0 : 1].InputTypebyte = (InputTypeValues)TransInputType(channel);
					MainWinParameter.InputCalibrationCmdType = InputCalibrationCmdType.ReadInputValue;
					break;
			}
		}

		/// <summary>
		/// 输入类型的第一个校准模式所在的行；没有校准模式时为 0。
		/// </summary>
		private static int ModeIndex(InputTypeValues inputType)
		{
			// TryGetValue leaves modes null when the input type has no entry, which the
			// null-conditional check below treats as row 0.
			ParseInputType_Table1.InputTypeCalibrationModeMapping.TryGetValue(inputType, out InputCalibrationMode[] modes);
			// The first listed mode gives the row, e.g. a type whose first mode is Input5V maps to
			// row 5.
			return modes?.Length > 0 ? InputCalibrationModeButtonIndexMapping[modes[0]] : 0;
		}
		#endregion

		#region 基础方法
		private void InitControls()
		{
			FrameworkElement frame = this;

			// All four button kinds are disabled and both text boxes cleared on every row from 0
			// to 6 inclusive, so InitUI only has to enable.
			for (int i = 0; i <= 6; i++)
			{
				(frame.FindName(ButtonPrefixChannel1Input + i) as Button).IsEnabled = false;
				(frame.FindName(ButtonPrefixChannel1Confirm + i) as Button).IsEnabled = false;
				(frame.FindName(ButtonPrefixChannel2Input + i) as Button).IsEnabled = false;
				(frame.FindName(ButtonPrefixChannel2Confirm + i) as Button).IsEnabled = false;

				// 测量单位
				(frame.FindName(TextBoxPrefixChannel1MeasureUnit + i) as TextBox).Text = "";
				(frame.FindName(TextBoxPrefixChannel2MeasureUnit + i) as TextBox).Text = "";
			}
		}

		/// <summary>
		/// 查找控件.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="frame">frame.</param>
		/// <param name="name">name.</param>
		/// <returns></returns>
		public T FindControlByName<T>(FrameworkElement frame, string name) where T : FrameworkElement
		{
			// The cast runs before the null check, so a control of the wrong type throws
			// InvalidCastException, while a missing name throws with the page and control names.
			return ((T)frame.FindName(name) ?? throw new Exception(frame.Name + " - " + name + " 没有查找到的控件"));
		}

		/// <summary>
		/// 初始化页面数据.
		/// </summary>
		public void InitUI()
		{
			// Every control is reset first, so a row stays disabled unless a branch below enables
			// it.
			InitControls();
			var type1 = MainWinParameter.Channel[0].InputTypebyte;
			var meterType = CurrentMeter.MeterType;
			var singleOrDualChannel = CurrentMeter.SingleOrDualChannel;
			var temperatureType = CurrentMeter.TemperatureType;

			// Unsupported meter types are only logged; the method then continues with the
			// unit-based rules.
			switch (meterType)
			{
				case MeterType.TempTransmitter:
				case MeterType.SignalIsolator:
				case MeterType.MillivoltResistanceTransmitter:
					break;

				default:
					LogFacade.Warning($"{meterType} 无输入校准功能，请检查逻辑。");
					break;
			}

			// The unit is taken from channel one's input type and decides the rows for meters that
			// are not temperature transmitters.
			var measureUnit = EnumerationHelper.GetEnum<MeasureUnitAttribute>(type1).MeasureUnit;

			// Temperature transmitters are handled by temperature type and return early, so the
			// unit switch below never applies to them.
			if (MeterType.TempTransmitter == meterType)
			{
				switch (temperatureType)
				{
					case TemperatureType.Thermocouple:	// 热电偶
						switch (singleOrDualChannel)
						{
							case SingleOrDualChannel.Single:
								// 通道一已有配置保持不变
								cmdShuRuXZ1.IsEnabled = true;
								cmdShuRuXZ2.IsEnabled = true;
								cmdShuRuXZ3.IsEnabled = true;

								break;
							case SingleOrDualChannel.Dual:
								cmdShuRuXZ1.IsEnabled = true;
								cmdShuRuXZ2.IsEnabled = true;
								cmdShuRuXZ3.IsEnabled = true;

								// Channel two gets all three millivolt rows when its row is 1–3;
								// otherwise only the row chosen by ModeIndex is enabled.
								if (new[] { 1, 2, 3 }.Contains(MainWinParameter.InputCalibrationChannel2InputModeIndex))
								{
									cmdShuRuXT1.IsEnabled = true;
									cmdShuRuXT2.IsEnabled = true;
									cmdShuRuXT3.IsEnabled = true;
								}
								else
								{
									FindControlByName<Button>(this, ButtonPrefixChannel2Input + MainWinParameter.InputCalibrationChannel2InputModeIndex).IsEnabled = true;
								}

								break;
						}
						break;
					// Thermal resistors enable row 4 for channel one, while channel two follows
					// the same row rule as for thermocouples.
					case TemperatureType.ThermalResistor:	// 热电阻
						switch (singleOrDualChannel)
						{
							case SingleOrDualChannel.Single:
								// 通道一已有配置保持不变
								cmdShuRuXZ4.IsEnabled = true;
								break;
							case SingleOrDualChannel.Dual:
								// 通道一已有配置保持不变
								cmdShuRuXZ4.IsEnabled = true;

								if (new[] { 1, 2, 3 }.Contains(MainWinParameter.InputCalibrationChannel2InputModeIndex))
								{
									cmdShuRuXT1.IsEnabled = true;
									cmdShuRuXT2.IsEnabled = true;
									cmdShuRuXT3.IsEnabled = true;
								}
								else
								{
									FindControlByName<Button>(this, ButtonPrefixChannel2Input + MainWinParameter.InputCalibrationChannel2InputModeIndex).IsEnabled = true;
								}

								break;
						}
						break;
				}

				return;
			}


			// Channel two buttons are enabled only on dual-channel meters. A unit not listed here
			// leaves every row disabled.
			switch (measureUnit)
			{
				case MeasureUnit.DegreesCelsius:    // 温度 输入状态 热电偶
				case MeasureUnit.MilliAmpere:  // 毫安 输入状态 2  4-20mA
					cmdShuRuXZ0.IsEnabled = true;

					cmdShuRuXT0.IsEnabled = CurrentMeter.SingleOrDualChannel == SingleOrDualChannel.Dual;

					break;

				case MeasureUnit.Ohm:   // 电阻
				case MeasureUnit.KiloOhm:   // 热电阻
					cmdShuRuXZ4.IsEnabled = true;
					cmdShuRuXT4.IsEnabled = CurrentMeter.SingleOrDualChannel == SingleOrDualChannel.Dual;
					break;

				case MeasureUnit.Volt:  // 伏 输入状态 10 1-5  DC1-DC5	                    
					cmdShuRuXZ5.IsEnabled = true;
					cmdShuRuXZ6.IsEnabled = true;

					cmdShuRuXT5.IsEnabled = CurrentMeter.SingleOrDualChannel == SingleOrDualChannel.Dual;
					cmdShuRuXT6.IsEnabled = CurrentMeter.SingleOrDualChannel == SingleOrDualChannel.Dual;
					break;

				case MeasureUnit.MilliVolt: // 毫伏 热电偶	
					cmdShuRuXZ1.IsEnabled = true;
					cmdShuRuXZ2.IsEnabled = true;
					cmdShuRuXZ3.IsEnabled = true;

					cmdShuRuXT1.IsEnabled = CurrentMeter.SingleOrDualChannel == SingleOrDualChannel.Dual;
					cmdShuRuXT2.IsEnabled = CurrentMeter.SingleOrDualChannel == SingleOrDualChannel.Dual;
					cmdShuRuXT3.IsEnabled = CurrentMeter.SingleOrDualChannel == SingleOrDualChannel.Dual;
					break;
			}
		}

		#endregion
	}
}
