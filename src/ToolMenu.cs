/*
 * Left-side tool palette that owns one instance of every tool and pen plus eleven icon entries.
 * HandleInput reacts to a fresh A press by asking each entry whether it was chosen, then resets
 * every tool and pen and sets toolType from that entry's index. Draw paints the panel, highlights
 * the entry whose index equals (int)toolType, and prints a caption for indices 3 to 10. The entry
 * order, the index switch in HandleInput and the numeric values of ToolType must stay in step, or
 * the highlight marks the wrong icon.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Physics_Playground
{
    public class ToolMenu
    {
        /// <summary>
        /// List order is the index used by HandleInput and Draw: select tools 0–2, drag and rotate
        /// 3–4, shape pens 5–7, and hinge, joint and spring pens 8–10.
        /// </summary>
        private List<ToolEntry> entries = new List<ToolEntry>();
        private Game1 game;
        /// <summary>
        /// Starts as SelectObject. Draw derives the highlighted entry from it every frame.
        /// </summary>
        public ToolType toolType = ToolType.SelectObject;
        private Texture2D leftUI;

        // Tools
        public SelectObjectTool selectObjectTool;
        public SelectJointTool selectJointTool;
        public SelectSpringTool selectSpringTool;
        public PullTool dragTool;
        public RotateTool rotateTool;

        // Pens
        public CirclePen circlePen;
        public RectanglePen rectPen;
        public PolygonPen polyPen;
        public HingePen hingePen;
        public JointPen jointPen;
        public SpringPen springPen;

        // Colors
        private Color uiColor = new Color(1f, 1f, 1f, 0.1f);
        private Color fillerColor = new Color(1f, 1f, 1f, 0.5f);
        /// <summary>
        /// Rewritten from toolType at the start of every Draw.
        /// </summary>
        int selectedEntry;

        public ToolMenu(Game1 game)
        {
            this.game = game;
            leftUI = Global.leftUITexture;

            // Create tools
            selectObjectTool = new SelectObjectTool();
            selectJointTool = new SelectJointTool();
            selectSpringTool = new SelectSpringTool();
            dragTool = new PullTool();
            rotateTool = new RotateTool();

            // Create pens
            circlePen = new CirclePen();
            rectPen = new RectanglePen();
            polyPen = new PolygonPen();
            hingePen = new HingePen();
            // Only JointPen and SpringPen receive the game at construction; every tool and pen
            // gets it later through Reset.
            jointPen = new JointPen(game);
            springPen = new SpringPen(game);

            // Add entries on the left UI
            entries.Add(new SelectableEntry(Global.MenuItemsTexture, new Vector2(155, 128), new Rectangle(0, 0, 40, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture, new Vector2(155, 173), new Rectangle(60, 0, 40, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture, new Vector2(155, 218), new Rectangle(120, 0, 40, 40)));

            entries.Add(new SelectableEntry(Global.MenuItemsTexture, new Vector2(205, 128), new Rectangle(180, 0, 41, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture, new Vector2(205, 173), new Rectangle(240, 0, 41, 40)));

            entries.Add(new SelectableEntry(Global.MenuItemsTexture, new Vector2(255, 128), new Rectangle(300, 0, 40, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture, new Vector2(255, 173), new Rectangle(0, 60, 40, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture, new Vector2(255, 218), new Rectangle(60, 60, 40, 40)));

            entries.Add(new SelectableEntry(Global.MenuItemsTexture, new Vector2(305, 128), new Rectangle(120, 60, 40, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture, new Vector2(305, 173), new Rectangle(180, 60, 40, 40)));
            entries.Add(new SelectableEntry(Global.MenuItemsTexture, new Vector2(305, 218), new Rectangle(240, 60, 40, 40)));
        }
        public void HandleInput(GamePadState currInput, GamePadState prevInput)
        {
            // Comparing with the previous state fires once per press, not on every frame the
            // button is held.
            if (currInput.IsButtonDown(Buttons.A) && prevInput.IsButtonUp(Buttons.A))
            {
                // The loop does not stop at the first hit. If several entries returned true, each
                // would reset the tools again and the last one's type would win.
                for (int i = 0; i < entries.Count; i++)
                {
                    if (entries[i].Update(i))
                    {
                        // Play sound
                        Global.soundBank.PlayCue("menu_select2");

                        // Set tool
                        ResetPens();
                        switch (i)
                        {
                            case 0: toolType = ToolType.SelectObject; break;
                            case 1: toolType = ToolType.SelectJoint; break;
                            case 2: toolType = ToolType.SelectSpring; break;
                            case 3: toolType = ToolType.Drag; break;
                            case 4: toolType = ToolType.Rotate; break;
                            case 5: toolType = ToolType.Circle; break;
                            case 6: toolType = ToolType.Rectangle; break;
                            case 7: toolType = ToolType.Polygon; break;
                            case 8: toolType = ToolType.Hinge; break;
                            case 9: toolType = ToolType.Joint; break;
                            case 10: toolType = ToolType.Spring; break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Calls Reset with the game on all eleven tools and pens, regardless of which one is
        /// active.
        /// </summary>
        public void ResetPens()
        {
            selectObjectTool.Reset(game);
            selectJointTool.Reset(game);
            selectSpringTool.Reset(game);
            dragTool.Reset(game);
            rotateTool.Reset(game);
            circlePen.Reset(game);
            rectPen.Reset(game);
            polyPen.Reset(game);
            hingePen.Reset(game);
            jointPen.Reset(game);
            springPen.Reset(game);
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            // Draw UI
            spriteBatch.Draw(leftUI, Vector2.Zero, uiColor);
            spriteBatch.Draw(Global.fillerTexture, Vector2.Zero, fillerColor);
            selectedEntry = (int)toolType;
            // Draw entries
            for (int i = 0; i < entries.Count; i++)
            {
                entries[i].Draw(spriteBatch, i == selectedEntry);
            }

            // Draw text for object shape
            switch (selectedEntry)
            {
                case 3: spriteBatch.DrawString(Global.ArialFont, "Move Object", new Vector2(162, 400), Color.Black); break;
                case 4: spriteBatch.DrawString(Global.ArialFont, "Rotate Object", new Vector2(162, 400), Color.Black); break;
                case 5: spriteBatch.DrawString(Global.ArialFont, "Draw Circle", new Vector2(162, 400), Color.Black); break;
                case 6: spriteBatch.DrawString(Global.ArialFont, "Draw Rectangle", new Vector2(162, 400), Color.Black); break;
                case 7: spriteBatch.DrawString(Global.ArialFont, "Draw Polygon", new Vector2(162, 400), Color.Black); break;
                case 8: spriteBatch.DrawString(Global.ArialFont, "Draw Hinge", new Vector2(162, 400), Color.Black); break;
                case 9: spriteBatch.DrawString(Global.ArialFont, "Draw Joint", new Vector2(162, 400), Color.Black); break;
                case 10: spriteBatch.DrawString(Global.ArialFont, "Draw Spring", new Vector2(162, 400), Color.Black); break;
            }
        }
    }
}
