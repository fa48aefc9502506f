/*
 * Error handler for a rejected clan name. It shows the clan creation dialog title, the bad-name
 * message and a close button, and leaves other open dialogs open.
 */
namespace Evtedor.Models.ErrorHandlers
{
    public class BadClanNameErrorHandler : ServerCommandErrorHandler
    {
        protected override bool MustCloseAllDialogs
        {
            get
            {
                return false;
            }
        }

        protected override string DialogTitle
        {
            get
            {
                return "clan_create_title";
            }
        }

        protected override string DialogContentText
        {
            get
            {
                return "clan_create_error_badName";
            }
        }

        protected override string DialogButtonText
        {
            get
            {
                return "close_button";
            }
        }
    }
}
