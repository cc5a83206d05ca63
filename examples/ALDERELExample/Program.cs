/*
 * Builds one form holding a skin button, a slide button and an Enabled check box. Each image
 * property gets a solid-colour bitmap from Box, so every state of the two controls can be told
 * apart by its colour. The check box handler copies its Checked value into both controls' Enabled,
 * so unticking it brings up their disabled images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ALDEREL.Controls;

namespace ALDERELExample
{
    /// <summary>
    /// Shows one ctlSkinButton and one ctlSlideButton; the check box enables or disables both.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Returns a new 80 by 30 bitmap filled with one colour. Only the Graphics is disposed; the
        /// bitmap goes to the caller, which keeps it as a control image.
        /// </summary>
        static Image Box(Color color)
        {
            Bitmap bmp = new Bitmap(80, 30);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
            }
            return bmp;
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "ALDEREL controls";

            ctlSkinButton skin = new ctlSkinButton();
            skin.Normal = Box(Color.SteelBlue);
            skin.Hover = Box(Color.LightSkyBlue);
            skin.Pressed = Box(Color.Navy);
            skin.Disable = Box(Color.Gray);
            skin.Caption = "Skin";
            skin.TextFont = new Font(FontFamily.GenericSansSerif, 10);
            skin.Location = new Point(20, 20);

            // The slide button needs a middle image as well as the on, off and both disabled
            // images.
            ctlSlideButton slide = new ctlSlideButton();
            slide.MiddleImage = Box(Color.Gold);
            slide.OffImage = Box(Color.Firebrick);
            slide.OnImage = Box(Color.LimeGreen);
            slide.DisableOnImage = Box(Color.DarkSeaGreen);
            slide.DisableOffImage = Box(Color.RosyBrown);
            slide.Location = new Point(120, 20);

            CheckBox enabled = new CheckBox();
            enabled.Text = "Enabled";
            enabled.Checked = true;
            enabled.Location = new Point(20, 70);
            // Checked starts true and controls start enabled, so both sides agree until the first
            // toggle; the handler then keeps both controls in step with the box.
            enabled.CheckedChanged += delegate
            {
                skin.Enabled = enabled.Checked;
                slide.Enabled = enabled.Checked;
            };

            form.Controls.Add(skin);
            form.Controls.Add(slide);
            form.Controls.Add(enabled);
            Application.Run(form);
        }
    }
}
