
/*
 * Declares the public class RegraExclusaoCreator, which has no members.
 */
namespace Titanium.Utilitarios
{
    public class RegraExclusaoCreator
    {
    }
}
