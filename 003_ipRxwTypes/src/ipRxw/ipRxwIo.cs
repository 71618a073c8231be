/*
 * Forwards getting and setting of the native input-control mode to Module1 unchanged.
 */
using Lis;

namespace rensato.rxw
{
    public class ipRxwIo
    {

        public ipRxwIo() { }

        public void setInputControls(int mode)
        {
            Module1.icSetInputControls(mode);
        }

        public int getInputControls()
        {
            return Module1.icGetInputControls();
        }

    }


}
