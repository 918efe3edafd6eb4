/*
 * Play, pause and restart buttons for the simulation. The constructor places a 45 by 45 rectangle
 * body and geom for each button in the menu simulator. HandleInput tests the cursor against those
 * geoms when A is pressed and writes the chosen state through its ref parameter. Draw puts a red
 * square behind whichever button matches the current state, then draws the menu texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace Physics_Playground
{
    public class ControlMenu
    {
        /// <summary>
        /// Screen rectangles for the red highlight; they must stay aligned with the body positions
        /// set in the constructor.
        /// </summary>
        private Rectangle playRect = new Rectangle(150, 73, 45, 45);
        private Rectangle pauseRect = new Rectangle((150 + 60), 73, 45, 45);
        private Rectangle restartRect = new Rectangle((150 + 150), 73, 45, 45);

        private Body playBody;
        private Body pauseBody;
        private Body restartBody;

        private Geom playGeom;
        private Geom pauseGeom;
        private Geom restartGeom;

        public ControlMenu()
        {
            playBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 45f, 45f, 1f);
            // Body position is the rectangle's center: the corner (150, 73) plus about half of 45
            // gives (172, 96), so the geom covers playRect.
            playBody.Position = new Vector2(172, 96);

            playGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, playBody, 45f, 45f);

            pauseBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 45f, 45f, 1f);
            pauseBody.Position = new Vector2(172 + 60, 96);

            pauseGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, pauseBody, 45f, 45f);

            restartBody = BodyFactory.Instance.CreateRectangleBody(Global.MenuSimulator, 45f, 45f, 1f);
            restartBody.Position = new Vector2(172 + 150, 96);

            restartGeom = GeomFactory.Instance.CreateRectangleGeom(Global.MenuSimulator, restartBody, 45f, 45f);
        }

        public void HandleInput(GamePadState currInput, GamePadState prevInput, ref SimulationState simState)
        {
            // Acting only when A is down now and was up last frame makes a held button fire once.
            if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
            {
                // Checked in order, so only the first geom hit changes the state.
                if (playGeom.Collide(Cursor.Position))
                {
                    Global.soundBank.PlayCue("menu_select2");
                    simState = SimulationState.Play;
                }
                else if (pauseGeom.Collide(Cursor.Position))
                {
                    Global.soundBank.PlayCue("menu_select2");
                    simState = SimulationState.Pause;
                }
                else if (restartGeom.Collide(Cursor.Position))
                {
                    Global.soundBank.PlayCue("menu_select2");
                    simState = SimulationState.Restart;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, SimulationState simState)
        {
            // Any other state draws no highlight.
            switch (simState)
            {
                case SimulationState.Play:
                    spriteBatch.Draw(Global.SquareTexture, playRect, Color.Red);
                    break;
                case SimulationState.Pause:
                    spriteBatch.Draw(Global.SquareTexture, pauseRect, Color.Red);
                    break;
                case SimulationState.Restart:
                    spriteBatch.Draw(Global.SquareTexture, restartRect, Color.Red);
                    break;
            }

            spriteBatch.Draw(Global.ControlMenuTexture, new Vector2(150, 73), Color.White);
        }
    }
}
