/*
 * Declares PdfMerger, a class with only an empty parameterless constructor.
 */
namespace Titanium.Utilitarios
{
    public class PdfMerger
    {
        public PdfMerger()
        {

        }

    }
}
