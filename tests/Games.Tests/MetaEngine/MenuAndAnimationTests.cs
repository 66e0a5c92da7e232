/*
 * Drives a menu and an animated sprite by hand with a fixed 0.1 s GameTime. The menu case sets
 * SingleItem's static stick fields directly. It then resets them so later tests start clean.
 */
using System.Collections.Generic;
using MetaEngine.Graphics;
using MetaEngine.Graphics.Menu;
using MetaEngine.Graphics.Menu.PreMadeItems;
using MetaEngine.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Games.Tests.MetaEngine
{
    public class MenuAndAnimationTests
    {
        static Image Blank()
        {
            return new Image(null, new Rectangle(0, 0, 10, 10), Vector2.Zero, Vector2.One, Color.White);
        }

        /// <summary>
        /// Every update is 0.1 s of elapsed time.
        /// </summary>
        static readonly GameTime Frame = new GameTime(System.TimeSpan.Zero, System.TimeSpan.FromSeconds(0.1));

        [Fact]
        public void StickDownMovesTheSelectionPastTitlesAndStopsAtTheEnd()
        {
            SingleItem play = new SingleItem(Blank(), "Play");
            SingleItem exit = new SingleItem(Blank(), "Exit");
            InputHelper input = new InputHelper();
            // Maps pad buttons to keys, so the menu can also be worked from the keyboard.
            input.SetKeyboardConversion(new KeyboardConversion(new Dictionary<Buttons, Keys> {
                { Buttons.DPadUp, Keys.Up }, { Buttons.DPadDown, Keys.Down }, { Buttons.Start, Keys.Enter }, { Buttons.A, Keys.Space } }));
            // Titles are skipped when the menu picks its first selection, so Play starts selected.
            Menu menu = new Menu(new List<IMenuItem> { new Title(Blank()), play, new Title(Blank()), exit }, input);
            Assert.True(play.IsSelected);

            // The stick fields are static and shared by every SingleItem. Old 0 with new -1 reads
            // as a fresh push down.
            SingleItem.stickPosOld = 0;
            SingleItem.stickPos = -1;
            menu.Update(Frame);
            Assert.True(exit.IsSelected);
            Assert.False(play.IsSelected);

            // A second update with the stick still down leaves Exit, the last item, selected.
            menu.Update(Frame);
            Assert.True(exit.IsSelected);
            // Restores the shared static, so other menus are not left reading a held stick.
            SingleItem.stickPos = 0;
        }

        [Fact]
        public void UnloopedAnimationStopsAfterItsFramesUntilReset()
        {
            List<Image> frames = new List<Image> { Blank(), Blank() };
            // With 10 and 0.1 s updates, each update moves on by one frame, as the asserts below
            // expect.
            AnimatedSprite sprite = new AnimatedSprite(frames, 10, false);
            sprite.Start();
            sprite.Update(Frame);
            Assert.True(sprite.IsStarted);
            Assert.Same(frames[0], sprite.Image);
            sprite.Update(Frame);
            Assert.Same(frames[1], sprite.Image);
            // An unlooped animation stops itself after its last frame and keeps showing that
            // frame.
            Assert.False(sprite.IsStarted);
            // Starting a finished animation again throws until Reset rewinds it.
            Assert.ThrowsAny<System.Exception>(() => sprite.Start());

            sprite.Reset();
            sprite.Start();
            Assert.True(sprite.IsStarted);
        }
    }
}
