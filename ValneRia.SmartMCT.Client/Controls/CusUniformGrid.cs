using System.Windows.Controls.Primitives;

namespace ValneRia.SmartMCT.Client.Controls
{
    /// <summary>
    /// 界面行布局用的 UniformGrid
    /// </summary>
    public class CusUniformGrid : UniformGrid
    {
    }
}
