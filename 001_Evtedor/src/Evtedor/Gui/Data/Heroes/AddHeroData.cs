/*
 * Selection-screen entry type that carries no data beyond its base class.
 */
namespace Evtedor.Gui.Data.Heroes
{
	public class AddHeroData : ScreenHeroSelectData 
	{}
}
