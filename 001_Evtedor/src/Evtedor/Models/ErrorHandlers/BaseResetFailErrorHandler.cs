/*
 * Error handler for a failed base reset. It overrides only the message text and inherits
 * everything else.
 */
namespace Evtedor.Models.ErrorHandlers
{
    public class BaseResetFailErrorHandler : ServerCommandErrorHandler
    {
        protected override string DialogContentText
        {
            get
            {
                return "clan_hh_base_state_not_valid";
            }
        }
    }
}
