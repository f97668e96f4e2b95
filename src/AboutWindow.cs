using System;
using System.Windows.Forms;

namespace WoL_Manager
{
    /// <summary>
    /// This class creates a form which tells the user what the program does
    /// </summary>
    public class AboutWindow : System.Windows.Forms.Form
    {
        protected System.Windows.Forms.Button OkButton1;
        protected System.Windows.Forms.Label label1;

        /// <summary>
        /// Default constructor which calls the method InitializeComponent()
        /// </summary>
        public AboutWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler method which is called when the OK button is pressed
        /// </summary>
        /// <param name="sender">event handling object</param>
        /// <param name="e">event arguments</param>
        private void buttonEventHandler(object sender, System.EventArgs e)
        {
            // Close the window
            this.Close();
        }

        /// <summary>
        /// Don't touch this method :-|
        /// </summary>
        private void InitializeComponent()
        {
            this.OkButton1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // OkButton1
            // 
            this.OkButton1.Location = new System.Drawing.Point(283, 97);
            this.OkButton1.Name = "OkButton1";
            this.OkButton1.Size = new System.Drawing.Size(60, 28);
            this.OkButton1.TabIndex = 0;
            this.OkButton1.Text = "OK";
            this.OkButton1.UseVisualStyleBackColor = true;
            this.OkButton1.Click += new System.EventHandler(this.buttonEventHandler);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(331, 79);
            this.label1.TabIndex = 1;
            this.label1.Text = "Keeps a list of the hosts of your local network and shows whether each of them answers pings.\n\n"
                + "A host that is switched off can be woken up with a Wake-on-LAN magic packet.";
            // 
            // AboutWindow
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(355, 137);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OkButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(363, 171);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(363, 171);
            this.Name = "AboutWindow";
            this.Text = "About";
            this.ResumeLayout(false);

        }
    }
}
