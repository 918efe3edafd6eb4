/*
 * Builds the scrolling sky: one background image plus two randomly generated layers of clouds,
 * which are then updated and drawn each frame. The constructor makes 30 clouds, 15 per layer,
 * spaced evenly from a random starting x. The lower layer uses the first two cloud textures at y
 * from 0 up to 300. The upper layer uses the other two at y from -720 up to -200. Draw paints the
 * background first so the clouds overlay it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace Physics_Playground
{
    public class Background
    {
        Texture2D backgroundTexture;
        List<Cloud> clouds = new List<Cloud>();
        /// <summary>
        /// Only the Y of this position is used in Draw, so the background follows the camera
        /// vertically while staying at screen x 0.
        /// </summary>
        Vector2 backgroundPosition = new Vector2(0, -720f);

        public Background()
        {
            backgroundTexture = Global.backgroundTexture;

            Random r = new Random();
            int spacing = 834;
            int previousLayer = 0;
            float x = 0f;

            // i takes only the values 1 and 3, and each value selects one cloud layer.
            for (int i = 1; i < 4; i += 2) // Tallness
            {
                for (int j = 0; j < 15; j++) // Wideness
                {
                    // previousLayer remembers the layer, so x restarts from a new random start once
                    // per layer.
                    if (previousLayer != i)
                    {
                        // x is advanced by spacing before each cloud, so the first cloud sits one
                        // spacing past this start. For example, a start of -6000 gives clouds at
                        // -5166 through -6000 + 15 * 834 = 6510.
                        x = r.Next(-6400, -5120); // Starting X position
                        previousLayer = i;
                    }

                    int w;
                    // The test is true when NextDouble is below 2/3, so about two thirds of the
                    // clouds get the first texture of their layer.
                    if (r.NextDouble() * 1.5 < 1)
                    {
                        w = 0;
                    }
                    else
                    {
                        w = 1;
                    }

                    // Adding the layer turns w into 1 or 2 for the lower layer and 3 or 4 for the
                    // upper one, matching the cases below.
                    w += i;

                    float y;
                    x += spacing;
                    switch (w)
                    {
                        case 1:
                            y = r.Next(0, 300);
                            clouds.Add(new Cloud(Global.cloud1Texture, new Vector2(x, y)));
                            break;
                        case 2:
                            y = r.Next(0, 300);
                            clouds.Add(new Cloud(Global.cloud2Texture, new Vector2(x, y)));
                            break;
                        case 3:
                            y = r.Next(-720, -200);
                            clouds.Add(new Cloud(Global.cloud3Texture, new Vector2(x, y)));
                            break;
                        case 4:
                            y = r.Next(-720, -200);
                            clouds.Add(new Cloud(Global.cloud4Texture, new Vector2(x, y)));
                            break;
                    }
                }
            }
        }

        public void Update(float dt)
        {
            foreach (Cloud cloud in clouds)
            {
                cloud.Update(dt);
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The background is drawn at x 0 with only its Y converted through the camera.
            spriteBatch.Draw(backgroundTexture, new Vector2(0, Camera.GetLocalPosition(backgroundPosition).Y), Color.White);

            foreach (Cloud cloud in clouds)
            {
                cloud.Draw(spriteBatch);
            }
        }
    }
}
