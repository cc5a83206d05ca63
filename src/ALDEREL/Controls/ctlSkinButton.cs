/*
 * Implements an image button on top of PictureBox. Mouse events and enabled-state changes swap the
 * shown Image among four supplied pictures, and a caption can be painted centred over it. In the
 * default momentary mode, entering shows the hover image, pressing shows the pressed image,
 * releasing returns to hover and leaving returns to normal. When PressButton is set, the hover and
 * press handlers do nothing and the picture follows PressedFlag instead; a click can only move
 * PressedFlag from false to true. The handlers read the image fields directly, so a picture that
 * was never assigned shows as no image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace ALDEREL.Controls
{
    /// <summary>
    /// 图片按钮。
    ///     按钮图像包括 正常、按下、高亮、屏蔽 四种显示状态。
    /// </summary>
    public class ctlSkinButton : PictureBox
    {
        private Image m_normal;
        private Image m_pressed;
        private Image m_hover;
        private Image m_disable;
        private String m_caption;
        /// <summary>
        /// Text is drawn only while this is non-null, so a Caption set without a TextFont never
        /// appears.
        /// </summary>
        private Font m_textFont = null;
        private Color m_textColor = Color.Black;

        // 锁定开关的状态
        private bool m_pressButton = false;
        // 按钮是否按下（只是当按钮图标为开关状态时有效）
        private bool m_pressedFlag = false;

        /// <summary>
        /// 构造
        /// </summary>
        public ctlSkinButton()
        {
            InitializeComponent();
            // Every visual change comes from these handlers: each one reassigns Image, and the
            // PictureBox then repaints with it.
            this.MouseEnter += new System.EventHandler(ImageButton_MouseEnter);
            this.MouseLeave += new System.EventHandler(ImageButton_MouseLeave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(ImageButton_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(ImageButton_MouseUp);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(ImageButton_MouseClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(ImageButton_Paint);
            this.EnabledChanged += new System.EventHandler(ImageButton_EnabledChanged);
            if (m_normal != null)
            {
                this.Width = m_normal.Width;
                this.Height = m_normal.Height;
            }
        }

        #region 事件响应
        private void ImageButton_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.Enabled)
            {
                // In switch mode a click only latches the button. When PressedFlag is already true
                // the click is ignored, so releasing it takes setting PressedFlag to false from
                // code.
                if (PressButton && !PressedFlag)
                {
                    PressedFlag = !PressedFlag;
                    Image = PressedFlag ? m_pressed : m_normal;
                }
            }
        }

        private void ImageButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Runs after the PictureBox has drawn its image, so the caption sits on top. The brush
            // and format are created on every paint and disposed at the end of it.
            if (m_textFont != null)
            {
                SolidBrush drawBrush = new SolidBrush(m_textColor);
                StringFormat drawFormat = new StringFormat();
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Center;
                // Centring on both axes within ClientRectangle keeps the text in the middle
                // whatever size the Normal image gave the control.
                e.Graphics.DrawString(m_caption, m_textFont,
                    drawBrush, ClientRectangle, drawFormat);
                drawBrush.Dispose();
                drawFormat.Dispose();
            }
        }

        private void ImageButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DoMouseUp();
        }
        /// <summary>
        /// Public so other code can reproduce a mouse release without a real event. Like the other
        /// Do methods, it does nothing while disabled or in switch mode, so a latched switch image
        /// is not overwritten by hover pictures.
        /// </summary>
        public void DoMouseUp()
        {
            if (this.Enabled)
            {
                if (!this.PressButton)
                {
                    Image = m_hover;
                }
            }

        }
        private void ImageButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            DoMouseDown();
        }
        /// <summary>
        /// Shows the pressed image only while the button is held. DoMouseUp then switches to hover
        /// rather than normal, because the pointer is still over the control.
        /// </summary>
        public void DoMouseDown()
        {
            if (this.Enabled)
            {
            if (!PressButton)
                {
                    Image = m_pressed;
                }
            }
        }
        private void ImageButton_MouseLeave(object sender, System.EventArgs e)
        {
            DoMouseLeave();
        }
        public void DoMouseLeave()
        {
            if (this.Enabled)
            {
            if (!PressButton)
            {
                    Image = m_normal;
                }
            }
        }
        private void ImageButton_MouseEnter(object sender, System.EventArgs e)
        {
            DoMouseEnter();
        }
        public void DoMouseEnter()
        {
            if (this.Enabled)
            {
            if (!PressButton)
            {
                    Image = m_hover;
                }
            }
        }

        private void ImageButton_EnabledChanged(object sender, System.EventArgs e)
        {
            // Re-enabling restores the image for the current mode: normal for a momentary button,
            // or the pressed or normal picture chosen by PressedFlag for a switch. Disabling
            // always shows the Disable image.
            if (this.Enabled)
            {
                if (!PressButton)
                {
                    Image = m_normal;
                }
                else
                {
                    Image = PressedFlag ? m_pressed : m_normal;
                }
            }
            else
            {
                Image = m_disable;
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 正常显示状态的图像
        /// </summary>
        public Image Normal
        {
            get { return m_normal; }
            set
            {
                m_normal = value;
                // While disabled, the field is stored but neither Image nor Size changes; the
                // picture appears when EnabledChanged runs. While enabled, the control takes the
                // image's size, so a 64x24 picture makes the button 64x24.
                if (this.Enabled)
                {
                    Image = value;
                    if (value != null)
                    {
                        this.Size = value.Size;
                    }
                }
            }
        }
        /// <summary>
        /// 按下鼠标左键状态的图像
        /// </summary>
        public Image Pressed
        {
            get { return m_pressed; }
            set { m_pressed = value; }
        }
        /// <summary>
        /// 鼠标移动至控件上时显示的图像
        /// </summary>
        public Image Hover
        {
            get { return m_hover; }
            set { m_hover = value; }
        }
        /// <summary>
        /// 控件被屏蔽时显示的图像
        /// </summary>
        public Image Disable
        {
            get { return m_disable; }
            set
            {
                m_disable = value;
                // The new picture is shown immediately only when the control is already disabled;
                // otherwise it waits for Enabled to become false.
                if (!this.Enabled)
                {
                    Image = value;
                }
            }
        }
        /// <summary>
        /// 按钮文本
        /// </summary>
        public string Caption
        {
            // Caption, TextFont and TextColor only store the value. The text uses the new values
            // on the next Paint.
            get { return m_caption; }
            set { m_caption = value; }
        }
        /// <summary>
        /// 文本字体
        /// </summary>
        public Font TextFont
        {
            get { return m_textFont; }
            set { m_textFont = value; }
        }
        /// <summary>
        /// 文本颜色
        /// </summary>
        public Color TextColor
        {
            get { return m_textColor; }
            set { m_textColor = value; }
        }
        /// <summary>
        /// 是否是开关
        /// </summary>
        public bool PressButton
        {
            get { return m_pressButton; }
            // Changing the mode does not refresh Image; the picture follows the new mode from the
            // next mouse event or enabled change.
            set { m_pressButton = value; }
        }
        /// <summary>
        /// 按钮是否被按下。在按钮为开关状态（PressButton=true）下有效。
        /// </summary>
        public bool PressedFlag
        {
            get { return m_pressedFlag; }
            set
            {
                m_pressedFlag = value;
                // The image is updated even when PressButton is false. On a momentary button,
                // setting the flag shows the pressed picture until the next mouse event replaces
                // it.
                if (this.Enabled)
                {
                    Image = PressedFlag ? m_pressed : m_normal;
                }
            }
        }
        #endregion

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            //
            // ctlSkinButton
            //
            this.BackColor = System.Drawing.Color.Transparent;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
