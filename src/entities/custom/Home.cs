/*
 * A collidable world entity flagged as a home, which CollisionManager treats as a scoring target.
 */
using FroggerLike.entities;

namespace FroggerLike.entities.custom
{
    public class Home : WorldEntity
    {
        public Home(MainGame myGame, string entityTexturePath) : base(myGame, entityTexturePath)
        {
            IsHome = true;
            IsCollidable = true;
        }
    }
}
