/*
 * Calls view handlers by name through the session's Send and checks the text it returns. A found
 * method gives a "called" line naming the method and the object, and a missing one gives a "no
 * method" line naming the method and its argument count.
 */
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>The Player's `send`: the handler a missing prefab's button would call, from the home base.</summary>
	[Collection("start")]
	public class SendTests : IClassFixture<GameSession>
	{
		private readonly GameSession _game;

		public SendTests(GameSession game)
		{
			_game = game;
		}

		[Fact]
		public void OptionsButtonHandlerOpensTheOptionsDialog()
		{
			Assert.Equal("called ScreenLocal.OpenOptionsButton() on StaticCanvas/ScreenLocal(Clone)", _game.Send("ScreenLocal(Clone)", "OpenOptionsButton"));
			Assert.Contains("StaticCanvas/OptionsDialog(Clone)/_curLanguageText \"English\"", Ui.Describe());
		}

		[Fact]
		public void AMethodTheViewDoesNotHaveIsNamed()
		{
			Assert.StartsWith("no method OpenNothing taking 0 argument(s)", _game.Send("ScreenLocal(Clone)", "OpenNothing"));
		}
	}
}
