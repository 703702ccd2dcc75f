namespace FroggerLike
{
    public enum gameState { mainMenu, running, pauseMenu, aboutMenu, exitMenu, gameOver, highScore, loseLife };

    public enum menuType { gameMenu, running, pauseMenu, aboutMenu, exitMenu, gameOver, highScore };
}

namespace FroggerLike.entities
{
    public enum direction { north, east, south, west }

    public enum directionObject { left, right, top, bottom }

    /// <summary>
    /// frog has no lane class of its own; a lane of that type spawns a Trunk that never moves.
    /// </summary>
    public enum entityType { car, nenu, trunk, frog }
}

namespace FroggerLike
{
    public enum status { alive, dead, transport }
}
