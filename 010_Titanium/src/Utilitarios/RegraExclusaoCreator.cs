using Titanium.dominio;

namespace Titanium.Utilitarios
{
    public class RegraExclusaoCreator
    {
    }
}
