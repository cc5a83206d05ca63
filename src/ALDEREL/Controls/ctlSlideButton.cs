/*
 * Implements an on/off slide switch on a PictureBox. A click flips the state and plays a
 * three-frame animation, while enabled-state changes and the property setters pick a static image.
 * The frame array holds OnImage at index 0, MiddleImage at 1 and OffImage at 2; those setters fill
 * it. A click sets the walk direction and the start index, then a 20 ms Windows Forms timer steps
 * through the array on the UI thread until it passes the far end and stops itself. The two
 * disabled pictures are kept apart from the frames and are used only by the EnabledChanged handler
 * and the IsOn setter.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;


namespace ALDEREL.Controls
{
    public class ctlSlideButton : PictureBox
    {
        /// <summary>
        /// Index of the next frame to show. It stays within 0 to 2 and is clamped back when the
        /// walk passes either end.
        /// </summary>
        private int currentImageIndex = 0;
        /// <summary>
        /// True walks the frames from 2 down to 0 (off to on); false walks from 0 up to 2 (on to
        /// off).
        /// </summary>
        private bool mIsMoveToOn = true;
        //小关
        private Image m_OffImage;    // 关闭时按钮图像
        //大开
        private Image m_OnImage;   // 打开时按钮图像
        //disable 的大开
        private Image m_DisableOnImage;  //   禁用打开状态图像
        //中间
        private Image m_MiddleImage;
        //disable 的小关
        private Image m_DisableOffImage;  //  禁用关闭状态图像
        //Timer
        private System.Windows.Forms.Timer timerAnimation;
        //存储图片
        public Image[] skin_aniSwitch = new Image[3];
        //打开关闭状态
        private bool m_IsOn = true;     

        /// <summary>
        /// 构造
        /// </summary>
        public ctlSlideButton()
        {
            this.BackColor = System.Drawing.Color.Transparent;   
            this.MouseClick+=new MouseEventHandler(ImageButton_MouseClick);
            this.EnabledChanged+=new EventHandler(ImageButton_EnabledChanged);
            //跳动的
            timerAnimation = new System.Windows.Forms.Timer();
            // Each frame lasts 20 ms, so a full switch over three frames takes about 60 ms.
            timerAnimation.Interval = 20;
            timerAnimation.Tick+=new EventHandler(timerAnimation_Tick);
            if (m_OnImage != null)
            {
                this.Width = m_OnImage.Width;
                this.Height = m_OnImage.Height;
               
                
            }
        }

        #region 事件响应处理部分
        /// <summary>
        /// 鼠标按下响应，
        /// 如果控件为Enable，根据开关状态的切换图像，启动跳动timer
        /// 参数：m_IsOn取反
        /// </summary>
        /// <param name="sender">被调用的控件</param>
        /// <param name="e"></param>
        private void ImageButton_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.Enabled)
            {
                // Trace from on: direction false, index 0; the ticks show frames 0, 1, 2 and end
                // on OffImage. Trace from off: direction true, index 2; the ticks show 2, 1, 0 and
                // end on OnImage.
                if (IsOn)
                {
                    mIsMoveToOn = false;
                    currentImageIndex = 0;

                }
                else
                {
                    mIsMoveToOn = true;
                    currentImageIndex = 2;
                }
                timerAnimation.Start();
                // The field is flipped directly rather than through IsOn, whose setter would
                // assign the final image at once; the animation reaches that image over the next
                // ticks instead. IsOn already reports the new state while the frames are still
                // playing.
                m_IsOn = !m_IsOn;
            }
        }
        /// <summary>
        /// 设置enable属性时的响应，
        /// 根据属性值设置图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButton_EnabledChanged(object sender, System.EventArgs e)
        {
            // Chooses from the normal pair while enabled and from the disabled pair otherwise,
            // using the current IsOn state.
            if (this.Enabled)
            {
                Image = IsOn ? m_OnImage : m_OffImage;
            }
            else
            {
                Image = IsOn ? m_DisableOnImage : m_DisableOffImage;
            }

        }
        #endregion

        #region 用户设置属性
        /// <summary>
        /// 关闭时按钮图像
        /// </summary>
        public Image OffImage
        {
            get { return m_OffImage; }
            set
            {
                m_OffImage = value;
                // OffImage is also frame 2 of the animation. It is shown only while enabled and off.
                skin_aniSwitch[2] = value;
                if (m_OffImage != null && !IsOn && this.Enabled)
                {
                    Image = value;
                }
            }
        }
        /// <summary>
        /// 打开时按钮图像
        /// </summary>
        public Image OnImage
        {
            get { return m_OnImage; }
            set
            {
                m_OnImage = value;
                // OnImage is also frame 0 of the animation. While enabled the image of the current
                // state is shown and the control is resized to OnImage.
                skin_aniSwitch[0] = value;
                if (this.Enabled)
                {
                    Image = IsOn ? value : m_OffImage;
                    if (value != null)
                    {
                        this.Size = value.Size;
                    }
                }
            }
        }
        /// <summary>
        /// 禁用打开状态图像
        /// </summary>
        public Image DisableOnImage
        {
            get { return m_DisableOnImage; }
            set
            {
                m_DisableOnImage = value;
                // The image takes effect immediately only while the control is disabled; otherwise
                // EnabledChanged or the IsOn setter applies it later.
                if (!this.Enabled)
                {
                    Image = value;
                }
            }
        }
        /// <summary>
        /// The middle animation frame only; it is never assigned as a resting image.
        /// </summary>
        public Image MiddleImage
        {
            get { return m_MiddleImage; }
            set
            {
                m_MiddleImage = value;
                skin_aniSwitch[1] = value;
            }
        }
        /// <summary>
        /// 禁用关闭状态图像
        /// </summary>
        public Image DisableOffImage
        {
            get { return m_DisableOffImage; }
            set
            {
                m_DisableOffImage = value;
                if (!this.Enabled)
                {
                    Image = value;
                }
            }
        }
        /// <summary>
        /// 当前开关状态
        /// </summary>
        public bool IsOn
        {
            get { return m_IsOn; }
            set
            {
                // Assigning the current value does nothing, so it cannot be used to refresh the
                // image. A real change snaps to the static image at once, with no animation.
                if (m_IsOn != value)
                {
                    m_IsOn = value;
                    if (this.Enabled)
                    {
                        Image = IsOn ? m_OnImage : m_OffImage;
                    }
                    else
                    {
                        Image = IsOn ? m_DisableOnImage : m_DisableOffImage;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 在左右跳动时根据移动方向model值确定显示图片的顺序
        /// </summary>
        /// <param name="isMoveToOn">移动方向</param>
        private void DrawAnimationSwitch(bool isMoveToOn)
        {
            if (isMoveToOn)//向左
            {
                // Shows the frame first and then steps. The timer stops on the tick that moves
                // past index 0, after frame 0 is already showing, and the index is clamped back to
                // 0.
                Image = skin_aniSwitch[currentImageIndex];
                currentImageIndex--;
                if (currentImageIndex < 0)
                {
                    currentImageIndex = 0;
                    timerAnimation.Stop();
                }
            }
            else
            {
                Image = skin_aniSwitch[currentImageIndex];
                currentImageIndex++;
                // Mirrors the branch above: the timer stops after frame 2 has been shown, and the
                // index is clamped to 2.
                if (currentImageIndex > 2)
                {
                    currentImageIndex = 2;
                    timerAnimation.Stop();
                }
            }
        }
        /// <summary>
        /// 设置跳动时每个图片显示时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerAnimation_Tick(object sender, EventArgs e)
        {
            // Each tick advances exactly one frame, in the direction chosen by the last click.
            DrawAnimationSwitch(mIsMoveToOn);
        }

    }
}
