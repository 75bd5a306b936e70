/*
 * Adds an empty public constructor to the partial form component.
 */
namespace MyApp.ComandesVentaFormStd.Plugin.Components
{
    public partial class ComandaVentaForm : ComandaVentaFormBase
    {
        public ComandaVentaForm()
        {

        }
    }
}
