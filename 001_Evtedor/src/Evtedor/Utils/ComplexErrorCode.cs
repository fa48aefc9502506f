using Elravan.Network;
using Elravan.Server;

namespace Evtedor.Utils
{
    /// <summary>
    /// An error that ends the session: its group, the server or loader error inside it, and the
    /// code shown to the player, the group's base plus the inner error (a task's own code follows
    /// after a dash).
    /// </summary>
    public class ComplexErrorCode
    {
        public GameErrorCode GameErrorCode { get; private set; }
        public ServerError ServerErrorCode { get; private set; }
        public string ErrorCode { get; private set; }

        /// <summary>
        /// Locale key of the message; it takes the code as {0}.
        /// </summary>
        public string Message
        {
            get { return "error_message"; }
        }

        public ComplexErrorCode(GameErrorCode gameErrorCode) : this(gameErrorCode, 0, ServerError.None, null)
        {
        }

        public ComplexErrorCode(GameErrorCode gameErrorCode, LoaderErrorCode loaderErrorCode) : this(gameErrorCode, (int)loaderErrorCode, ServerError.None, null)
        {
        }

        public ComplexErrorCode(GameErrorCode gameErrorCode, ServerError serverError) : this(gameErrorCode, (int)serverError, serverError, null)
        {
        }

        public ComplexErrorCode(GameErrorCode gameErrorCode, string taskCode) : this(gameErrorCode, 0, ServerError.None, taskCode)
        {
        }

        public ComplexErrorCode(GameErrorCode gameErrorCode, ServerError serverError, string taskCode) : this(gameErrorCode, (int)serverError, serverError, taskCode)
        {
        }

        private ComplexErrorCode(GameErrorCode gameErrorCode, int detail, ServerError serverError, string taskCode)
        {
            GameErrorCode = gameErrorCode;
            ServerErrorCode = serverError;
            ErrorCode = ((int)gameErrorCode + detail) + (string.IsNullOrEmpty(taskCode) ? string.Empty : "-" + taskCode);
        }
    }
}
