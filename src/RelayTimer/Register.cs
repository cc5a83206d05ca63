/*
 * Shows a registration reminder dialog. Its title reports the remaining evaluation days from
 * RegisterCheck, and its Register Later button stays disabled for a five-second countdown. On
 * Load, InitStatus starts a one-shot System.Timers timer; each Elapsed event decrements nSec,
 * re-arms the timer while nSec is above zero, and passes the label and button update to the UI
 * thread. Closing the form is refused while nSec is positive. An accepted code stores the full
 * registration and returns OK, Register Later returns Cancel, and Buy Now opens a purchase address
 * read from the registry or a built-in default.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using Microsoft.Win32;
namespace RelayTimer

{
    public class Register : Form
    {
        internal System.Windows.Forms.PictureBox PictureBox1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.LinkLabel LinkLabel2;
        private System.Windows.Forms.Label labelTimeTip;
        private System.Windows.Forms.TextBox codeEditor;
        private System.Windows.Forms.Button btnRegisterLater;
        private System.Windows.Forms.Button btnBuyNow;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// Seconds left in the countdown. The button is enabled, and closing is allowed, only once
        /// this reaches 0.
        /// </summary>
        int nSec = 5;

        String timeTipString = "Register Later button will be enabled after ";

        private delegate void _RefreshCaption(String text);

        /// <summary>
        /// Raises Elapsed on a thread-pool thread rather than the UI thread, which is why
        /// RefreshCaption has to marshal.
        /// </summary>
        System.Timers.Timer aTimer = new System.Timers.Timer();

        private System.ComponentModel.IContainer components = null;

        public Register()
        {
            InitializeComponent();
            

        }
        private void InitStatus()
        {
            if (RegisterCheck.CheckExpiration())
                this.Text = "Register " + RegisterCheck.DaysLeft + " Days Left";
            else
                this.Text = "Evaluation Version Expired";

            labelTimeTip.Text = timeTipString + nSec + " Second"; 
            btnRegisterLater.Enabled = false;
            

            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000; 
            aTimer.Enabled = true;
            // With AutoReset false, each start gives one Elapsed event, and OnTimedEvent
            // re-enables the timer. Starting from 5, the label reads 4, 3, 2, 1, 0 at one-second
            // steps, and the timer is then left off.
            aTimer.AutoReset = false;
        }

        // cal Later btn state
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            aTimer.Enabled = false;
            nSec--;

            RefreshCaption(timeTipString + nSec + " Second");
            if (nSec > 0)
                aTimer.Enabled = true;

        }

        private void RefreshCaption(String text)
        {
            // InvokeRequired required comparing the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.

            if (this.labelTimeTip.InvokeRequired)
            {
                // Runs on the UI thread through Invoke, which blocks the timer thread until the
                // label and button are updated.
                _RefreshCaption d = delegate(String s)
                {
                    labelTimeTip.Text = s;
                    btnRegisterLater.Enabled = nSec == 0;
                };

                this.Invoke(d, new object[] { text });
            }
            else
            {
                labelTimeTip.Text = text;
                btnRegisterLater.Enabled = nSec == 0;
            }
        }

        private void btnBuyNow_Click(object sender, EventArgs e)
        {
            BuyNow();
        }

        void BuyNow()
        {
            string strBuyNowURL = regGetBuyURL();
            // An empty result from the registry lookup falls back to the built-in order address.
            if (strBuyNowURL.Length == 0)
                strBuyNowURL = "https://order.shareit.com/cart/add?vendorid=VENDOR_ID&PRODUCT[PRODUCT_ID]=1";
            try
            {
                // A Win32Exception from launching the address is ignored, so a failed launch
                // leaves the dialog unchanged and shows no message.
                Process.Start(strBuyNowURL);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }

        }

        string regGetBuyURL()
        {
            string strApp = "Serial Port Tool";
            string strApptitle = "Relay Timer R1X";
            string strVersionid = "0";
            string strRes = "";

            string categoryname = "SOFTWARE\\Digital River\\SoftwarePassport\\" + strApp + "\\" + strApptitle + "\\" + strVersionid;

            try
            {
                // The machine-wide key wins; the per-user hive is read only when the key is absent
                // there. Any exception during the lookup leaves the result empty.
                RegistryKey hkey = Registry.LocalMachine.OpenSubKey(categoryname);

                if (hkey == null)
                    hkey = Registry.CurrentUser.OpenSubKey(categoryname);

                if (hkey != null)
                {
                    strRes = (string)hkey.GetValue("BuyURL");
                }
            }
            catch (Exception)
            {

            }

            return strRes;

        }

        private void btnRegisterLater_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form starts closing it, which FormClosing allows
            // only once nSec is 0.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            //check Registration then save & reset title

            if (RegisterCheck.IsCorrectRegistrationCode(codeEditor.Text))
            {
                // Runs only after the code is accepted; OK is then returned to the caller of
                // ShowDialog.
                RegisterCheck.BuildFullRegistration();
                MessageBox.Show("Successfully Registered!", "Relay Timer R1X", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Wrong Keycode!", "Relay Timer R1X", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void Register_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the timer so that no further Elapsed events reach the closed form.
            aTimer.Close();
        }

        private void Register_Load(object sender, EventArgs e)
        {
            lbVersion.Text = HelpFunction.GetBuildVersion();

            InitStatus();
        }

        private void LinkLabel2_LinkClicked(object sender, EventArgs e)
        {
            Process.Start("http://www.relay-vendor.example");
        }

        private void Register_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This applies to every close attempt, including the title-bar button and
            // DialogResult, so the dialog stays open during the countdown.
            if (nSec > 0)
            {
                e.Cancel = true;
            }
            else
                e.Cancel = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.LinkLabel2 = new System.Windows.Forms.LinkLabel();
            this.labelTimeTip = new System.Windows.Forms.Label();
            this.codeEditor = new System.Windows.Forms.TextBox();
            this.btnRegisterLater = new System.Windows.Forms.Button();
            this.btnBuyNow = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.lbVersion = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // PictureBox1
            //
            this.PictureBox1.Image = global::RelayTimer.Properties.Resources.banner_468_60;
            this.PictureBox1.Location = new System.Drawing.Point(-3, 0);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(468, 60);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PictureBox1.TabIndex = 29;
            this.PictureBox1.TabStop = false;
            //
            // Label2
            //
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.Location = new System.Drawing.Point(1, 63);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(464, 94);
            this.Label2.TabIndex = 28;
            this.Label2.Text = "     Registration Reminder:\r\n     Thank you for using Relay Timer R1X!\r\n     The unregistered Relay Timer R1X will stop working after 30 days. \r\n     Please order your registration code. Thank you!";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // LinkLabel2
            //
            this.LinkLabel2.AutoSize = true;
            this.LinkLabel2.BackColor = System.Drawing.Color.Transparent;
            this.LinkLabel2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LinkLabel2.Location = new System.Drawing.Point(483, 237);
            this.LinkLabel2.Name = "LinkLabel2";
            this.LinkLabel2.Size = new System.Drawing.Size(212, 18);
            this.LinkLabel2.TabIndex = 27;
            this.LinkLabel2.TabStop = true;
            this.LinkLabel2.Text = "http://www.relay-vendor.example";
            this.LinkLabel2.Click += new System.EventHandler(this.LinkLabel2_LinkClicked);
            //
            // labelTimeTip
            //
            this.labelTimeTip.AutoSize = true;
            this.labelTimeTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTimeTip.Location = new System.Drawing.Point(73, 154);
            this.labelTimeTip.Name = "labelTimeTip";
            this.labelTimeTip.Size = new System.Drawing.Size(114, 15);
            this.labelTimeTip.TabIndex = 26;
            this.labelTimeTip.Text = "Here will show time";
            //
            // codeEditor
            //
            this.codeEditor.Location = new System.Drawing.Point(10, 22);
            this.codeEditor.Name = "codeEditor";
            this.codeEditor.Size = new System.Drawing.Size(307, 20);
            this.codeEditor.TabIndex = 21;
            //
            // btnRegisterLater
            //
            this.btnRegisterLater.Location = new System.Drawing.Point(300, 247);
            this.btnRegisterLater.Name = "btnRegisterLater";
            this.btnRegisterLater.Size = new System.Drawing.Size(87, 23);
            this.btnRegisterLater.TabIndex = 25;
            this.btnRegisterLater.Text = "Register &Later";
            this.btnRegisterLater.UseVisualStyleBackColor = true;
            this.btnRegisterLater.Click += new System.EventHandler(this.btnRegisterLater_Click);
            //
            // btnBuyNow
            //
            this.btnBuyNow.Location = new System.Drawing.Point(190, 247);
            this.btnBuyNow.Name = "btnBuyNow";
            this.btnBuyNow.Size = new System.Drawing.Size(75, 23);
            this.btnBuyNow.TabIndex = 24;
            this.btnBuyNow.Text = "&Buy Now";
            this.btnBuyNow.UseVisualStyleBackColor = true;
            this.btnBuyNow.Click += new System.EventHandler(this.btnBuyNow_Click);
            //
            // btnRegister
            //
            this.btnRegister.Location = new System.Drawing.Point(80, 247);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(75, 23);
            this.btnRegister.TabIndex = 22;
            this.btnRegister.Text = "&Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            //
            // lbVersion
            //
            this.lbVersion.AutoSize = true;
            this.lbVersion.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbVersion.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lbVersion.Location = new System.Drawing.Point(289, 63);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(59, 16);
            this.lbVersion.TabIndex = 30;
            this.lbVersion.Text = "version";
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.codeEditor);
            this.groupBox1.Location = new System.Drawing.Point(70, 183);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(326, 54);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Registration Code";
            //
            // Register
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(464, 282);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.PictureBox1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.LinkLabel2);
            this.Controls.Add(this.labelTimeTip);
            this.Controls.Add(this.btnRegisterLater);
            this.Controls.Add(this.btnBuyNow);
            this.Controls.Add(this.btnRegister);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Register";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Register_FormClosing);
            this.Load += new System.EventHandler(this.Register_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Register_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
