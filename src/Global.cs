/*
 * Keeps game-wide state in static fields (level progress, settings, fonts, textures, audio
 * objects, two physics simulators and one shared LineBrush) and offers drawing helpers for joints,
 * springs, dashed lines and polygons, plus a segment intersection test. Every line-drawing helper
 * goes through the shared LineBrush, so it must be assigned before any helper is called. The
 * colored overloads change the brush color for one draw and then set it back to black. The
 * intersection test keeps its intermediate values in static fields that every call overwrites.
 */
using System; 
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using AgonistPhysics; 

namespace Physics_Playground
{
    public static class Global
    {
        public static bool IsTrialMode = false;
        public static int LevelsUnlocked = 1;
        public static int CurrentLevel = 1;
        /// <summary>
        /// Spans x from 128 to 1152 and y from 72 to 648.
        /// </summary>
        public static Rectangle safeRectangle = new Rectangle(128, 72, 1024, 576);
        public static Texture2D AllLevelsTexture;
        public static StorageDeviceManager DeviceManager;
        public static Texture2D YButtonTexture;

        

        //FONTS
        public static SpriteFont ArialFont;
        public static SpriteFont MenuFont;
        public static SpriteFont PauseFont;

        

        public static bool SlowMotion = false;
        public static bool MusicOn = true;
        public static PlayerIndex playerIndex;



        // Audio
        public static AudioEngine audioEngine;
        public static WaveBank waveBank;
        public static SoundBank soundBank;


        

       public static SpriteFont kootenay14;


        


        public static Texture2D pixelTexture;
        public static Texture2D lockTexture;
        public static Texture2D helpMenuTexture1;
        public static Texture2D helpMenuTexture2;
        public static Texture2D helpMenuTexture3;

        public static Texture2D cloud1Texture;
        public static Texture2D cloud2Texture;
        public static Texture2D cloud3Texture;
        public static Texture2D cloud4Texture;

   


        public static Texture2D springEndTexture;

       public static Texture2D backgroundTexture;

        public static Texture2D StarTexture;
        public static Texture2D ThirtyEightCircle;
        public static Texture2D NinetyCircle;


        public static Texture2D leftUITexture;
        public static Texture2D fillerTexture;

       public static Texture2D ControlMenuTexture;
       public static Texture2D MenuItemsTexture;

       public static Texture2D DirectionTexture;
       public static Texture2D SquareTexture;
       public static Texture2D CircleTexture;

       




        public static PhysicsSimulator PhysicsSimulator;
        public static PhysicsSimulator MenuSimulator;

        public static LineBrush LineBrush;

        public static float Sensitivity = 1f;




        #region From the 2DXNAGames Site
        //---------Bound Methods----------------------------------------
        public static void DrawSingleJoint(SpriteBatch spriteBatch, Vector2 localPosition)
        {
            // Draws in whatever color LineBrush currently has, which the colored overloads leave
            // as black.
            DrawX(spriteBatch, localPosition);
        }

             public static void DrawSingleJoint(SpriteBatch spriteBatch, Vector2 localPosition, Color color)
        {
            // The brush is reset to black afterwards rather than to its earlier color.
            LineBrush.Color = color;

            DrawX(spriteBatch, localPosition);

            LineBrush.Color = Color.Black;
        }

        public static void DrawDoubleJoint(SpriteBatch spriteBatch, Vector2 localPosition1, Vector2 localPosition2)
        {
            DrawX(spriteBatch, localPosition1);
            // The connecting line runs centre to centre, through the middle of both X markers.
            LineBrush.Draw(spriteBatch, localPosition1, localPosition2);
            DrawX(spriteBatch, localPosition2);
        }

        public static void DrawDoubleJoint(SpriteBatch spriteBatch, Vector2 localPosition1, Vector2 localPosition2, Color color)
        {
            LineBrush.Color = color;

            DrawX(spriteBatch, localPosition1);
            LineBrush.Draw(spriteBatch, localPosition1, localPosition2);
            DrawX(spriteBatch, localPosition2);

            LineBrush.Color = Color.Black;
        }

        private static void DrawX(SpriteBatch spriteBatch, Vector2 localPosition)
        {
            // Two diagonals from -5 to +5 on each axis form an X ten units wide, centred on the
            // position.
            LineBrush.Draw(spriteBatch, localPosition + new Vector2(-5f, -5f), localPosition + new Vector2(5f, 5f));
            LineBrush.Draw(spriteBatch, localPosition + new Vector2(-5f, 5f), localPosition + new Vector2(5f, -5f));
        }

        public static void DrawSpring(SpriteBatch spriteBatch, Vector2 localPosition1, Vector2 localPosition2)
        {
            LineBrush.Draw(spriteBatch, localPosition1, localPosition2);
            // The end caps are offset by (-5, -5), the same offset the X markers use.
            spriteBatch.Draw(springEndTexture, localPosition1 + new Vector2(-5f, -5f), Color.Black);
            spriteBatch.Draw(springEndTexture, localPosition2 + new Vector2(-5f, -5f), Color.Black);
        }


            public static void DrawSpring(SpriteBatch spriteBatch, Vector2 localPosition1, Vector2 localPosition2, Color color)
        {

            LineBrush.Color = color;

            LineBrush.Draw(spriteBatch, localPosition1, localPosition2);

            // The brush is reset before the caps are drawn, because the caps take the color
            // directly as a sprite tint.
            LineBrush.Color = Color.Black;

            spriteBatch.Draw(springEndTexture, localPosition1 + new Vector2(-5f, -5f), color);
            spriteBatch.Draw(springEndTexture, localPosition2 + new Vector2(-5f, -5f), color);
          

           
        }

        public static void DrawDashedLine(SpriteBatch spriteBatch, Vector2 localPosition1, Vector2 localPosition2, float dx)
        {
            // Always black, whatever color the brush had before.
            LineBrush.Color = Color.Black;

            float distance = Vector2.Distance(localPosition1, localPosition2);
            Vector2 direction = Vector2.Normalize(localPosition2 - localPosition1);

            float x = dx;
            // Each pass draws a dash of length dx and then jumps 2*dx, leaving a gap of dx. With
            // distance 25 and dx 5, it draws 0-5 and 10-15, then stops at x = 25 with the start
            // point at 20.
            for (; x < distance; x += 2f * dx)
            {
                LineBrush.Draw(spriteBatch, localPosition1, localPosition1 + direction * dx);
                localPosition1 += 2f * direction * dx;
            }

            // Draws the remaining partial or full dash when the start point has not passed the
            // end. In the trace above, 20 <= 25, so 20-25 is drawn. With distance 12 and dx 5, it
            // draws 10-12.
            if (x - dx <= distance)
            {
                LineBrush.Draw(spriteBatch, localPosition1, localPosition2);
            }
        }

        public static void DrawDashedPolygon(SpriteBatch spriteBatch, Vector2[] worldPositions, float dx)
        {
            // The modulo links the last vertex back to the first, closing the outline.
            for (int i = 0; i < worldPositions.Length; i++)
            {
                // World positions are turned into screen positions before dashing, so the dash
                // length is measured in screen units.
                DrawDashedLine(spriteBatch, Camera.GetLocalPosition(worldPositions[i]), 
                    Camera.GetLocalPosition(worldPositions[(i + 1) % worldPositions.Length]), dx);
            }
        }

        private static float S1x;
        private static float S1y;
        private static float S2x;
        private static float S2y;
        private static float s;
        private static float t;

            public static bool LinesIntersect(Vector2 pt1, Vector2 pt2, Vector2 pt3, Vector2 pt4)
            {
                S1x = pt2.X - pt1.X;
                S1y = pt2.Y - pt1.Y;
                S2x = pt4.X - pt3.X;
                S2y = pt4.Y - pt3.Y;
                                        

                // s is the parameter along pt3→pt4 and t the parameter along pt1→pt2. The
                // denominator is the cross product of the two directions. For parallel or
                // collinear segments it is zero, and the division then gives infinity or NaN,
                // which fail the range checks below.
                s = (-S1y * (pt1.X - pt3.X) + S1x * (pt1.Y - pt3.Y)) / (-S2x * S1y + S1x * S2y);
                t = (S2x * (pt1.Y - pt3.Y) - S2y * (pt1.X - pt3.X)) / (-S2x * S1y + S1x * S2y);

                // Both parameters must lie in [0, 1] for the crossing to fall within both
                // segments. The ends are included, so segments that only touch count as
                // intersecting.
                if (s >= 0 && s <= 1 && t >= 0 && t <= 1)
                {
                    return true;
                }

                return false;
            }    
        #endregion



   

    }
}
