using System;
using Xunit;

// Each test drives a real game with its own window: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FroggerLike.Tests
{
    /// <summary>
    /// Starts the game as Program does, one frame drawn, and disposes it after the test.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected MainGame Game { get; }

        protected GameTest()
        {
            Game = new MainGame();
            Game.RunOneFrame();
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }
}
