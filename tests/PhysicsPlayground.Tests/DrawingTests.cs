/*
 * Renders a concave polygon and then a sprite into an offscreen target on the shared game thread,
 * then checks four sampled pixels.
 */
using FarseerPhysics.Common;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Physics_Playground;
using Xunit;

namespace PhysicsPlayground.Tests
{
    public class DrawingTests
    {
        /// <summary>
        /// An upside-down U drawn inside an immediate batch, as Game1 draws a Poly, then a sprite in
        /// its notch: the notch stays empty and the sprite after the polygon still draws.
        /// </summary>
        [Fact]
        public void PolygonFillsConcaveOutlineInsideImmediateBatch()
        {
            // Filled on the game thread and read after Run returns; the pixel at row y, column x
            // sits at y * 200 + x.
            Color[] pixels = new Color[200 * 200];
            GameHost.Run(game =>
            {
                GraphicsDevice device = game.GraphicsDevice;
                // Drawn at (100, 100), these points span 0 to 200 on both axes, with a notch from
                // x 50 to 150 that runs from y 50 down to the bottom edge.
                PolygonBrush brush = new PolygonBrush(new Vertices(new[] { new Vector2(-100, -100), new Vector2(100, -100),
                    new Vector2(100, 100), new Vector2(50, 100), new Vector2(50, -50), new Vector2(-50, -50),
                    new Vector2(-50, 100), new Vector2(-100, 100) }), Color.White, Color.White, 1f, 0f);
                brush.Load(device);
                using (RenderTarget2D target = new RenderTarget2D(device, 1280, 720))
                using (SpriteBatch batch = new SpriteBatch(device))
                {
                    device.SetRenderTarget(target);
                    device.Clear(Color.Black);
                    batch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied);
                    brush.Draw(new Vector2(100, 100), 0f);
                    // The red square covers x 90 to 100 and y 150 to 160, which lies inside the
                    // notch.
                    batch.Draw(Global.pixelTexture, new Rectangle(90, 150, 10, 10), Color.Red);
                    batch.End();
                    device.SetRenderTarget(null);
                    target.GetData(0, new Rectangle(0, 0, 200, 200), pixels, 0, pixels.Length);
                }
            });

            // Pixel (25, 150) lies in the left leg and pixel (100, 25) in the top bar, so both are
            // filled white.
            Assert.Equal(Color.White, pixels[150 * 200 + 25]);
            Assert.Equal(Color.White, pixels[25 * 200 + 100]);
            // Pixel (100, 100) is in the notch, so it keeps the clear color.
            Assert.Equal(Color.Black, pixels[100 * 200 + 100]);
            Assert.Equal(Color.Red, pixels[155 * 200 + 95]);
        }
    }
}
