/*
 * Asks native code to update the tag scheduler and returns its bool.
 */
using Icad;
using Lis;
using Teigha.DatabaseServices;

namespace rensato.rxw
{
    public class rxwTag
    {
        public rxwTag() { }

        public bool updateScheduler()
        {

            return Module1.UpdateTagScheduler();
        }
    }
}
