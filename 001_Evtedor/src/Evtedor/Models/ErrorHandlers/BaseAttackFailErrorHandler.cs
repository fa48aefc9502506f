/*
 * Error handler for a failed base attack, showing the invalid base state message. Closing its
 * dialog returns the player home.
 */
namespace Evtedor.Models.ErrorHandlers
{
    public class BaseAttackFailErrorHandler : ServerCommandErrorHandler
    {
        protected override ServerCommandErrorHandler.Behaviour DialogClosedBehaviour
        {
            get
            {
                return ServerCommandErrorHandler.Behaviour.ReturnHome;
            }
        }

        protected override string DialogContentText
        {
            get
            {
                return "clan_hh_base_state_not_valid";
            }
        }
    }
}
