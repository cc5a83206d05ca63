/*
 * Tests ctlSkinButton and ctlSlideButton without showing a window. Raise calls the protected
 * Control event methods by reflection, and each check compares the Image property by reference
 * with the bitmaps a factory assigned. The skin button tests follow the Normal, Hover, Pressed and
 * Disable images through mouse events, Enabled and PressButton. The slide button tests check that
 * IsOn flips at once on a click while the image reaches its final state later, which WaitForImage
 * waits for by pumping the message queue.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ALDEREL.Controls;
using Xunit;

namespace RelayTimer.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Raises a control event through its protected On... method, as Windows Forms does.
        /// </summary>
        static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up on Control, so it finds the base declaration, and invoking
            // it still runs any override in the control through virtual dispatch. A misspelt name
            // gives null and a NullReferenceException.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Left button, one click, at point (1, 1), with no wheel delta. It is shared by all tests
        /// because nothing changes it.
        /// </summary>
        static readonly MouseEventArgs LeftClick = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);

        static ctlSkinButton NewSkinButton()
        {
            // Each image gets its own bitmap, so Assert.Same can tell which one the control shows.
            ctlSkinButton button = new ctlSkinButton();
            button.Normal = new Bitmap(4, 4);
            button.Hover = new Bitmap(4, 4);
            button.Pressed = new Bitmap(4, 4);
            button.Disable = new Bitmap(4, 4);
            return button;
        }

        static ctlSlideButton NewSlideButton()
        {
            ctlSlideButton button = new ctlSlideButton();
            button.MiddleImage = new Bitmap(4, 4);
            button.OffImage = new Bitmap(4, 4);
            button.OnImage = new Bitmap(4, 4);
            button.DisableOnImage = new Bitmap(4, 4);
            button.DisableOffImage = new Bitmap(4, 4);
            return button;
        }

        [Fact]
        public void SkinButtonFollowsTheMouse()
        {
            ctlSkinButton button = NewSkinButton();
            // Before any event, the back colour is transparent and the Normal image is shown.
            Assert.Equal(Color.Transparent, button.BackColor);
            Assert.Same(button.Normal, button.Image);
            Raise(button, "OnMouseEnter", EventArgs.Empty);
            Assert.Same(button.Hover, button.Image);
            Raise(button, "OnMouseDown", LeftClick);
            Assert.Same(button.Pressed, button.Image);
            Raise(button, "OnMouseUp", LeftClick);
            Assert.Same(button.Hover, button.Image);
            Raise(button, "OnMouseLeave", EventArgs.Empty);
            Assert.Same(button.Normal, button.Image);
        }

        [Fact]
        public void PressButtonLatchesPressedOnClick()
        {
            ctlSkinButton button = NewSkinButton();
            button.PressButton = true;
            Raise(button, "OnMouseClick", LeftClick);
            Assert.True(button.PressedFlag);
            Assert.Same(button.Pressed, button.Image);
            // A second click and then leaving the control must not release the latched pressed
            // state.
            Raise(button, "OnMouseClick", LeftClick);
            Raise(button, "OnMouseLeave", EventArgs.Empty);
            Assert.True(button.PressedFlag);
            Assert.Same(button.Pressed, button.Image);
        }

        [Fact]
        public void DisabledSkinButtonShowsDisableThenPressedFlagImage()
        {
            ctlSkinButton button = NewSkinButton();
            button.PressButton = true;
            button.Enabled = false;
            Assert.Same(button.Disable, button.Image);
            // While the button is disabled, setting PressedFlag keeps the Disable image; the
            // Pressed image appears only once Enabled is true again.
            button.PressedFlag = true;
            Assert.Same(button.Disable, button.Image);
            button.Enabled = true;
            Assert.Same(button.Pressed, button.Image);
        }

        static void WaitForImage(ctlSlideButton button, Image expected)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // DoEvents lets the animation's messages run on this thread. The loop gives up after
            // 3000 ms, and the assert then reports the image it stopped at.
            while (button.Image != expected && watch.ElapsedMilliseconds < 3000)
                Application.DoEvents();
            Assert.Same(expected, button.Image);
        }

        [Fact]
        public void SlideButtonClickFlipsAtOnceAndAnimatesToTheNewState()
        {
            ctlSlideButton button = NewSlideButton();
            // A new slide button starts on, so the first click turns it off.
            Assert.True(button.IsOn);
            Raise(button, "OnMouseClick", LeftClick);
            Assert.False(button.IsOn);
            WaitForImage(button, button.OffImage);
            Raise(button, "OnMouseClick", LeftClick);
            Assert.True(button.IsOn);
            WaitForImage(button, button.OnImage);
        }

        [Fact]
        public void SlideButtonStateSetFromCodeSwapsImageAtOnce()
        {
            ctlSlideButton button = NewSlideButton();
            button.IsOn = false;
            Assert.Same(button.OffImage, button.Image);

            // A designer sets IsOn before the images; the off state must keep the off image.
            button = new ctlSlideButton();
            button.IsOn = false;
            button.OffImage = new Bitmap(4, 4);
            button.OnImage = new Bitmap(4, 4);
            // The off image is assigned after IsOn is set to false, so the button must pick its
            // image from the state each time an image is set.
            Assert.Same(button.OffImage, button.Image);
        }

        [Fact]
        public void DisabledSlideButtonShowsTheDisabledImageOfItsState()
        {
            ctlSlideButton button = NewSlideButton();
            button.Enabled = false;
            // Disabled while on shows DisableOnImage; changing IsOn while still disabled switches
            // to DisableOffImage.
            Assert.Same(button.DisableOnImage, button.Image);
            button.IsOn = false;
            Assert.Same(button.DisableOffImage, button.Image);
        }
    }
}
