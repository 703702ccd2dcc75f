using Xunit;

namespace FroggerLike.Tests
{
    public class StartTests : GameTest
    {
        [Fact]
        public void StartShowsTheMainMenu()
        {
            Assert.Equal(gameState.mainMenu, Game.GameState);
            Assert.Equal("FroggerLike - Alex Sample", Game.Window.Title);
        }
    }
}
