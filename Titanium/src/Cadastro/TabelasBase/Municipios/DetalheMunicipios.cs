/*
 * An empty user control whose constructor does nothing and which adds no members of its own.
 */
using System.Windows.Controls;
using Titanium.Controles;
using Titanium.Utilitarios;
using MessageBox = Xceed.Wpf.Toolkit.MessageBox;

namespace Titanium.Cadastro.TabelasBase.Municipios
{
    public class DetalheMunicipios : UserControl
    {
        public DetalheMunicipios()
        {
            
        }
    }
}
