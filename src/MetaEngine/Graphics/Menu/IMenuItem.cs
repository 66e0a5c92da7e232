/*
 * Contract for a menu entry: Draw returns the Y where the next item starts, and Update returns a
 * selection step that is negative for up, positive for down and zero for none.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MetaEngine.Input;

namespace MetaEngine.Graphics.Menu
{
    public interface IMenuItem
    {
        int Draw(CustomSpriteBatch spriteBatch, int YPosition, int ScreenWidth, Color NormalTint, Color SelectedTint);
        int Update(GameTime gameTime, InputHelper input);
        void Select();
        void Deselect();
        string GetItemID();
        bool IsSelectable();
    }
}
