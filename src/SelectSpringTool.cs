/*
 * Selects a game spring by testing a 30x30 rectangle geom at the cursor's world position against
 * each spring. The body and geom live in Global.MenuSimulator and are moved only on an A press.
 * Every spring that intersects is selected in turn during the loop, and each new hit deselects the
 * one before, so the last hit in list order stays selected. selectionIndex indexes
 * game.gameSprings, and Reset clears its flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class SelectSpringTool : Tool
    {
        public int selectionIndex = -1;
        /// <summary>
        /// Source rectangle taking the 30x30 cursor image at x 60 in the cursor texture.
        /// </summary>
        private Rectangle defaultRectangle = new Rectangle(60, 0, 30, 30);

        //body, geom for selecting springs
        private Body selectBody;
        private Geom selectGeom;

        public SelectSpringTool()
        {
            // Created once per tool; the position set here is overwritten before each test.
            selectBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 30, 30, 1f);
            selectBody.Position = Camera.GetWorldPosition(Cursor.Position);
            selectGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, selectBody, 30, 30);
        }

        public void HandleInput(Game1 game, GamePadState currInput, 
            GamePadState prevInput, float dt)
        {
            #region Camera, Cursor
            Camera.HandleInput(currInput, dt);
            Cursor.UpdatePosition(currInput, dt);
            #endregion

            if (Cursor.IsNotInToolArea())
            {
                #region Select
                if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
                {
                    //update body position
                    selectBody.Position = Camera.GetWorldPosition(Cursor.Position);

                    //select the last spring intersecting cursor
                    foreach (GameSpring gameSpring in game.gameSprings)
                    {
                        // With hits at indexes 2 and 5, spring 2 is selected, then deselected when
                        // 5 is found, leaving 5; if nothing intersects, the previous selection
                        // stays.
                        if (gameSpring.CollidesWith(selectGeom))
                        {                            
                            if (selectionIndex != -1)
                            {
                                game.gameSprings[selectionIndex].selected = false;
                            }
                            selectionIndex = game.gameSprings.IndexOf(gameSpring);
                            game.gameSprings[selectionIndex].selected = true;
                        }
                    }
                }
                #endregion
            }

        }
        
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Cursor.Texture, Cursor.Position, defaultRectangle, Color.White);
        }
        public void Reset(Game1 game)
        {            
            // The flag is cleared only while the list is non-empty.
            if (selectionIndex != -1)
            {
                if (game.gameSprings.Count > 0)
                {
                    game.gameSprings[selectionIndex].selected = false;
                }
            }
            selectionIndex = -1; 
        }
    }
}
