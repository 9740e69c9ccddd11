/*
 * Gives meter views do-nothing defaults for the IMeterViewActions calls, so a view overrides only
 * the hooks it needs. A view that doesn't override GetInstructionDataArea returns null for every
 * instruction, so it supplies no data area.
 */
using System.Windows.Controls;
using ValneRia.SmartMCT.Client.Models;

namespace ValneRia.SmartMCT.Client.View
{
    public class MeterViewBase :UserControl , IMeterViewActions
    {
        /// <summary>
        /// Does nothing by default. Neither view shown here overrides it.
        /// </summary>
        public virtual void MeterConnected()
        {
        }

        /// <summary>
        /// Does nothing by default. Neither view shown here overrides it.
        /// </summary>
        public virtual void MeterInterrupted()
        {
        }

        /// <summary>
        /// 本界面指令的数据域（主窗口的数据域函数在本界面显示时调用）；不属于本界面的指令为 null。
        /// </summary>
        public virtual byte[] GetInstructionDataArea(InstructionSetNo instructionSetNo)
        {
            return null;
        }

        /// <summary>
        /// 仪表对本界面指令的应答（UI 线程）
        /// </summary>
        public virtual void InstructionReplied(InstructionSetNo instructionSetNo, DataArea reply)
        {
        }
    }
}
