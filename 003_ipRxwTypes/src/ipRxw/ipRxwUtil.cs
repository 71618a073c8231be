/*
 * Declares rxwUtils, which has only an empty parameterless constructor.
 */
namespace rensato.rxw
{
    public class rxwUtils
    {
        public rxwUtils()
        {

        }
    }
}
