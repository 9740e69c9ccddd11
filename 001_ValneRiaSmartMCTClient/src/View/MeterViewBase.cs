using System.Windows.Controls;

namespace ValneRia.SmartMCT.Client.View
{
    /// <summary>
    /// The hooks are empty, so views override only the connection events they need.
    /// </summary>
    public class MeterViewBase :UserControl , IMeterViewActions
    {
        public virtual void MeterConnected()
        {
        }

        public virtual void MeterInterrupted()
        {
        }
    }
}
