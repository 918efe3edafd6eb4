/*
 * Runs the level editor's tool palette: eight SelectableEntry icons, one for each tool object,
 * where the list index ties each icon to a ToolType in both HandleInput and Draw. HandleInput acts
 * on a fresh A press and asks each entry whether it was chosen. For a chosen entry that the
 * current level has unlocked, it plays a cue, resets every tool and switches toolType. Draw paints
 * the panel, highlights the entry matching toolType, hides locked entries and prints the tool's
 * name. The static methods draw fixed tutorial hints for particular levels.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using FarseerPhysics.Dynamics.Joints;

namespace Physics_Playground
{
    public class ToolMenuLevel
    {
        /// <summary>
        /// Used only to pass to each tool's Reset and to the JointPen constructor.
        /// </summary>
        private Game1 game;
        /// <summary>
        /// Palette icons in ToolType order; the index is what both switches and levelReqs depend
        /// on, so reordering the adds means changing all three.
        /// </summary>
        private List<SelectableEntry> entries = new List<SelectableEntry>();

        /// <summary>
        /// The active tool, read by Draw every frame. It starts as Rectangle, so entry 3 is
        /// highlighted before any selection. It is public, so other code may set it directly.
        /// </summary>
        public ToolType toolType = ToolType.Rectangle;

        int selectedEntry;

        Color uiColor = new Color(1f, 1f, 1f, .1f);
        Color fillerColor = new Color(1f, 1f, 1f, .5f);

        /// <summary>
        /// Copied from Global once in the constructor, so a later change to Global.leftUITexture is
        /// not picked up here.
        /// </summary>
        private Texture2D leftUI;

        /// <summary>
        /// One instance per tool, created once and reused; ResetPens resets all of them whenever a
        /// new tool is chosen.
        /// </summary>
        public PullTool dragTool;
        public RotateTool rotateTool;
        public EraseTool eraseTool;
        public RectanglePen rectPen;
        public CirclePen circlePen;
        public PolygonPen polyPen;
        public HingePen hingePen;
        public JointPen jointPen;

        /// <summary>
        /// Minimum Global.CurrentLevel for entries 4 to 7, read as levelReqs[i - 4]; entries 0 to 3
        /// need no level. With CurrentLevel 10, Circle (4) and Polygon (8) are usable while Hinge
        /// (13) and Joint (15) stay locked. Any entry added past index 7 needs a matching value
        /// here, or the index runs past the array.
        /// </summary>
        private int[] levelReqs = { 4, 8, 13, 15 };

        public ToolMenuLevel(Game1 game)
        {
            this.game = game;

            leftUI = Global.leftUITexture;

            dragTool = new PullTool();
            rotateTool = new RotateTool();
            eraseTool = new EraseTool();
            rectPen = new RectanglePen();
            circlePen = new CirclePen();
            polyPen = new PolygonPen();
            hingePen = new HingePen();
            // Only the JointPen takes the game at construction; the other tools receive it through
            // Reset.
            jointPen = new JointPen(game);

            // The icons form a grid of three columns at x 165, 228 and 291 and rows at y 148, 213
            // and 278, each using a roughly 40 by 40 cell of MenuItemsTexture. Add order sets the
            // index: 0 Drag, 1 Rotate, 2 Erase, 3 Rectangle, 4 Circle, 5 Polygon, 6 Hinge, 7
            // Joint.
            entries.Add(new SelectableEntry(Global.MenuItemsTexture,
                new Vector2(165, 148), new Rectangle(180, 0, 41, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture,
                new Vector2(228, 148), new Rectangle(240, 0, 41, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture,
                new Vector2(291, 148), new Rectangle(0, 120, 41, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture,
                new Vector2(165, 213), new Rectangle(0, 60, 40, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture,
                new Vector2(228, 213), new Rectangle(300, 0, 40, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture,
                new Vector2(291, 213), new Rectangle(60, 60, 40, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture,
                new Vector2(165, 278), new Rectangle(120, 60, 40, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture,
                new Vector2(228, 278), new Rectangle(180, 60, 40, 40)));
        }

        /// <summary>
        /// Acts only on the frame where A goes from up to down, so holding the button selects once
        /// instead of every frame.
        /// </summary>
        public void HandleInput(GamePadState currInput, GamePadState prevInput)
        {
            if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
            {
                for (int i = 0; i < entries.Count; i++)
                {
                    // Same unlock rule as in Draw, so an icon that is not drawn cannot be chosen
                    // either.
                    bool unlocked;

                    if (i >= 4)
                    {
                        if (levelReqs[i - 4] <= Global.CurrentLevel)
                            unlocked = true;
                        else
                            unlocked = false;
                    }
                    else
                        unlocked = true;

                    // Update runs for every entry, locked or not, because it is evaluated before
                    // unlocked. If more than one entry reports a choice in the same press, each
                    // one resets the tools and the highest index sets toolType.
                    if (entries[i].Update(i) && unlocked)
                    {
                        Global.soundBank.PlayCue("menu_select2");
                        // Every tool's Reset runs here, including the tool being left and the tool
                        // picked, even when the same tool is picked again.
                        ResetPens();

                        switch (i)
                        {
                            case 0:
                                    toolType = ToolType.Drag;
                                break;
                            case 1:
                                    toolType = ToolType.Rotate;
                                break;
                            case 2:
                                    toolType = ToolType.Erase;
                                break;
                            case 3:
                                    toolType = ToolType.Rectangle;
                                break;
                            case 4:
                                    toolType = ToolType.Circle;
                                break;
                            case 5:
                                    toolType = ToolType.Polygon;
                                break;
                            case 6:
                                    toolType = ToolType.Hinge;
                                break;
                            case 7:
                                    toolType = ToolType.Joint;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls Reset with the game on all eight tools; called on each accepted selection and
        /// public for other callers.
        /// </summary>
        public void ResetPens()
        {
            dragTool.Reset(game);
            rotateTool.Reset(game);
            eraseTool.Reset(game);
            circlePen.Reset(game);
            rectPen.Reset(game);
            polyPen.Reset(game);
            hingePen.Reset(game);
            jointPen.Reset(game);
        }

        public void Draw(SpriteBatch spriteBatch)
        {

            spriteBatch.Draw(leftUI, Vector2.Zero, uiColor);
            spriteBatch.Draw(Global.fillerTexture, Vector2.Zero, fillerColor);

            // Maps the selected tool back to its entry index; a ToolType not listed leaves
            // selectedEntry at its value from the previous frame.
            switch (toolType)
            {
                case ToolType.Drag: selectedEntry = 0; break;
                case ToolType.Rotate: selectedEntry = 1; break;
                case ToolType.Erase: selectedEntry = 2; break;
                case ToolType.Rectangle: selectedEntry = 3; break;
                case ToolType.Circle: selectedEntry = 4; break;
                case ToolType.Polygon: selectedEntry = 5; break;
                case ToolType.Hinge: selectedEntry = 6; break;
                case ToolType.Joint: selectedEntry = 7; break;
            }

            // Locked entries are not drawn at all, so at CurrentLevel 3 only the first four icons
            // appear.
            for (int i = 0; i < entries.Count; i++)
            {
                bool unlocked;

                if (i >= 4)
                {
                    if (levelReqs[i - 4] <= Global.CurrentLevel)
                        unlocked = true;
                    else
                        unlocked = false;
                }
                else
                    unlocked = true;

                if (unlocked)
                    entries[i].Draw(spriteBatch, i == selectedEntry);
            }

            // Shows the selected tool's name. The case 8 label has no matching entry or ToolType
            // mapping, so selectedEntry never reaches 8 here.
            switch (selectedEntry)
            {
                // Every label is drawn at (162, 440) in black with ArialFont; only the text
                // differs by index.
                case 0:
                    spriteBatch.DrawString(Global.ArialFont, "Move Tool",
                        new Vector2(162, 440),
                        Color.Black);
                    break;
                case 1:
                    spriteBatch.DrawString(Global.ArialFont, "Rotation Tool",
                        new Vector2(162, 440),
                        Color.Black);
                    break;
                case 2:
                    spriteBatch.DrawString(Global.ArialFont, "Eraser Tool",
                        new Vector2(162, 440),
                        Color.Black);
                    break;
                case 3:
                    spriteBatch.DrawString(Global.ArialFont, "Rectangle Tool",
                        new Vector2(162, 440),
                        Color.Black);
                    break;
                case 4:
                    spriteBatch.DrawString(Global.ArialFont, "Circle Tool",
                        new Vector2(162, 440),
                        Color.Black);
                    break;
                case 5:
                    spriteBatch.DrawString(Global.ArialFont, "Polygon Tool",
                        new Vector2(162, 440),
                        Color.Black);
                    break;
                case 6:
                    spriteBatch.DrawString(Global.ArialFont, "Hinge Tool",
                        new Vector2(162, 440),
                        Color.Black);
                    break;
                case 7:
                    spriteBatch.DrawString(Global.ArialFont, "Joint Tool",
                        new Vector2(162, 440),
                        Color.Black);
                    break;
                case 8:
                    spriteBatch.DrawString(Global.ArialFont, "Spring Tool",
                        new Vector2(162, 440),
                        Color.Black);
                    break;
            }
            return;
        }

        /// <summary>
        /// First level one hint: a dashed rectangle from (532, 72) to (614, 140) marks where to
        /// draw, with two captions. Captions and line starts go through Camera.GetLocalPosition,
        /// while the polygon vertices are passed as given.
        /// </summary>
        public static void DrawLevelOneHelpPartOne(SpriteBatch spriteBatch)
        {
            Global.DrawDashedPolygon(spriteBatch, new Vector2[] { new Vector2(532, 72), new Vector2(614, 72), new Vector2(614, 140),
                new Vector2(532, 140) }, 10.0f);

            spriteBatch.DrawString(Global.ArialFont,"Draw a Rectangle",
                Camera.GetLocalPosition(new Vector2(650, 72)),
                Color.Black);

            // The line runs from beneath the first caption to the rectangle's right edge at (614,
            // 106), halfway between its top at 72 and its bottom at 140.
            Global.LineBrush.Draw(spriteBatch,
                            Camera.GetLocalPosition(new Vector2(650, 92)),
                            Camera.GetLocalPosition(new Vector2(614, 106)));

            spriteBatch.DrawString(Global.ArialFont, "Then Press Play",
                Camera.GetLocalPosition(new Vector2(650, 148)),
                Color.Black);

            // The end point (170, 94) is passed without camera conversion, unlike the start.
            Global.LineBrush.Draw(spriteBatch,
                            Camera.GetLocalPosition(new Vector2(650, 168)),
                            new Vector2(170, 94));
        }

        /// <summary>
        /// Second level one hint: two captions, each with a line from just below it to an
        /// unconverted point, (233, 94) and (320, 94).
        /// </summary>
        public static void DrawLevelOneHelpPartTwo(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Global.ArialFont, "Press Stop to Reset",
                Camera.GetLocalPosition(new Vector2(650, 72)),
                Color.Black);

            Global.LineBrush.Draw(spriteBatch,
                            Camera.GetLocalPosition(new Vector2(650, 92)),
                            new Vector2(233, 94));

            spriteBatch.DrawString(Global.ArialFont, "Press Clear to Restart Level",
                Camera.GetLocalPosition(new Vector2(650, 148)),
                Color.Black);

            Global.LineBrush.Draw(spriteBatch,
                            Camera.GetLocalPosition(new Vector2(650, 168)),
                            new Vector2(320, 94));
        }

        public static void DrawLevelTwoHelp(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Global.ArialFont, "Click the Circle in Play Mode to give it a Push!",
                Camera.GetLocalPosition(new Vector2(400, 300)),
                Color.Black);
        }

        /// <summary>
        /// The New Tool! label and its line use unconverted coordinates, with the line along y 231
        /// from x 249 to 400. Help methods for levels four, eight, thirteen and fifteen each show
        /// this label, matching the values in levelReqs.
        /// </summary>
        public static void DrawLevelFourHelp(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Global.ArialFont, "New Tool!",
                new Vector2(400, 211),
                Color.Black);

            Global.LineBrush.Draw(spriteBatch,
                            new Vector2(249, 231),
                            new Vector2(400, 231));

            // Two circle sprites mark where to draw; each position is the sprite's top-left corner
            // after camera conversion.
            spriteBatch.Draw(Global.ThirtyEightCircle, Camera.GetLocalPosition(new Vector2(572, 332)), Color.White);
            spriteBatch.Draw(Global.ThirtyEightCircle, Camera.GetLocalPosition(new Vector2(677, 396)), Color.White);

            // The caption is rotated by 0.5827829 radians about its top-left corner, at scale 1,
            // with no effects and layer depth 0.
            spriteBatch.DrawString(Global.ArialFont, "Draw Two Circles",
                Camera.GetLocalPosition(new Vector2(540, 390)),
                Color.Black, 0.5827829f, Vector2.Zero, 1, SpriteEffects.None, 0);
        }

        public static void DrawLevelEightHelp(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Global.ArialFont, "New Tool!",
                new Vector2(400, 211),
                Color.Black);

            Global.LineBrush.Draw(spriteBatch,
                            new Vector2(311, 231),
                            new Vector2(400, 231));

            // A dashed triangle with vertices (764, 609), (1265, 412) and (1265, 609), given
            // without camera conversion, shows the shape to draw.
            Global.DrawDashedPolygon(spriteBatch, new Vector2[] { new Vector2(764, 609), new Vector2(1265, 412), 
                        new Vector2(1265, 609) }, 10.0f);

            spriteBatch.DrawString(Global.ArialFont, "Draw a Polygon",
                Camera.GetLocalPosition(new Vector2(1025, 530)),
                Color.Black);
        }

        /// <summary>
        /// The New Tool! label sits lower here, at y 279, with its line at y 299 from x 186. The
        /// dashed outline is an L shape with six vertices: its top runs from x 375 to 750, the
        /// right part is 70 tall and the left part is 150 tall.
        /// </summary>
        public static void DrawLevelThirteenHelp(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Global.ArialFont, "New Tool!",
                new Vector2(400, 279),
                Color.Black);

            Global.LineBrush.Draw(spriteBatch,
                            new Vector2(186, 299),
                            new Vector2(400, 299));

            Global.DrawDashedPolygon(spriteBatch, new Vector2[] { new Vector2(375, 130), new Vector2(750, 130), 
                        new Vector2(750, 200), new Vector2(525, 200), new Vector2(525, 280), new Vector2(375, 280) }, 10.0f);

            // The two crossing 16 by 16 dashed lines form an X centred on (745, 172) in
            // camera-local terms.
            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(737, 164)),
                Camera.GetLocalPosition(new Vector2(753, 180)), 4);
            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(737, 180)),
                Camera.GetLocalPosition(new Vector2(753, 164)), 4);

            spriteBatch.DrawString(Global.ArialFont, "Draw a Polygon",
                Camera.GetLocalPosition(new Vector2(760, 130)),
                Color.Black);

            spriteBatch.DrawString(Global.ArialFont, "Then Attach a Hinge",
                Camera.GetLocalPosition(new Vector2(760, 170)),
                Color.Black);
        }

        /// <summary>
        /// The New Tool! label sits at y 279 as in level thirteen, with its line from x 249. Then
        /// comes a U-shaped outline with eight vertices: outer box 577 to 708 by 312 to 404, with a
        /// notch from 597 to 687 down to y 387. A circle sprite is drawn at (710, 1).
        /// </summary>
        public static void DrawLevelFifteenHelp(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Global.ArialFont, "New Tool!",
                new Vector2(400, 279),
                Color.Black);

            Global.LineBrush.Draw(spriteBatch,
                            new Vector2(249, 299),
                            new Vector2(400, 299));

            Global.DrawDashedPolygon(spriteBatch, new Vector2[] { new Vector2(577, 312), new Vector2(577, 404), 
                        new Vector2(708, 404), new Vector2(708, 312), 
                        new Vector2(687, 312), new Vector2(687, 387), new Vector2(597, 387), new Vector2(597, 312) }, 10.0f);

            spriteBatch.Draw(Global.NinetyCircle, Camera.GetLocalPosition(new Vector2(710, 1)), Color.White);

            // Four X marks, each made of two crossing 16 by 16 dashed lines, are centred on (800,
            // 91), (741, 27), (588, 318) and (696, 318).
            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(792, 83)),
                Camera.GetLocalPosition(new Vector2(808, 99)), 4);
            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(792, 99)),
                Camera.GetLocalPosition(new Vector2(808, 83)), 4);

            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(733, 19)),
                Camera.GetLocalPosition(new Vector2(749, 35)), 4);
            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(733, 35)),
                Camera.GetLocalPosition(new Vector2(749, 19)), 4);

            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(580, 310)),
                Camera.GetLocalPosition(new Vector2(596, 326)), 4);
            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(580, 326)),
                Camera.GetLocalPosition(new Vector2(596, 310)), 4);

            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(688, 310)),
                Camera.GetLocalPosition(new Vector2(704, 326)), 4);
            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(688, 326)),
                Camera.GetLocalPosition(new Vector2(704, 310)), 4);

            // Longer dashed lines join the X at (741, 27) to the X marks at (588, 318) and (696,
            // 318), using 10 as the last argument instead of the marks' 4.
            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(741, 27)),
                Camera.GetLocalPosition(new Vector2(588, 318)), 10);
            Global.DrawDashedLine(spriteBatch, Camera.GetLocalPosition(new Vector2(741, 27)),
                Camera.GetLocalPosition(new Vector2(696, 318)), 10);

            spriteBatch.DrawString(Global.ArialFont, "Use Joints Here",
                Camera.GetLocalPosition(new Vector2(570, 200)),
                Color.Black);
        }
    }
}
