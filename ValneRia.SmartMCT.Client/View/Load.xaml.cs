/*
 * Code-behind for the Load user control; it only loads the XAML.
 */
using System.Windows.Controls;

namespace ValneRia.SmartMCT.Client.View
{
	/// <summary>
	/// Load.xaml 的交互逻辑.
	/// </summary>
	public partial class Load : UserControl
	{
		public Load()
		{
			InitializeComponent();
		}
	}
}
