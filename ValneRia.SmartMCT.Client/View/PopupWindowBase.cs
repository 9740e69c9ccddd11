/*
 * Adds nothing to Window; PasswordValidationWindow derives from it.
 */
using System.Windows;

namespace ValneRia.SmartMCT.Client.View
{
    public class PopupWindowBase : Window
    {
    }
}
