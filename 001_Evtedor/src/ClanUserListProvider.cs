/// <summary>
/// Supplies the clan's users as an array of strings.
/// </summary>
public interface ClanUserListProvider
{
	 string[] GetUsers();
}
