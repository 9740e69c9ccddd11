/*
 * Empty base for models that inherits Prism's BindableBase change notification without adding
 * members.
 */
using ValneRia.SmartMCT.Client.Constants;
using Prism.Mvvm;

namespace ValneRia.SmartMCT.Client.Models
{
    public class ModelBase : BindableBase
    {
        public ModelBase()
        {

        }
    }
}
