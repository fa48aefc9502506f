namespace Elravan.Server
{
	/// <summary>
	/// The "error" value of a server answer; names match case-insensitively, anything else is
	/// Unknown.
	/// </summary>
	public enum ServerError
	{
		None,
		Unknown,
		NetworkError,
		CommonError,
		BatchError,
		Modified,
		Err_duplicatedCommandId,
		OdinUserNotFound,
		OdinInvalidSession,
		AccountInDefenseMode,
		UnderAttack,
		PeaceEnded,
		BillingOrderProductCollision
	}
}
