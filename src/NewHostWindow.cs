/*
 * A dialog form that collects a new host's name, IP address, broadcast address, MAC address and
 * description, checks them, and hands them on for creation. The Load handler attaches one shared
 * handler to both buttons, and that handler tells them apart by sender. On OK each field is
 * checked in turn; the first failure shows a message box and returns, leaving the window open for
 * correction. When every check passes, saveHost runs and the window closes, while Cancel closes at
 * once. The handlers and saveHost are protected virtual, so a derived form can change how the
 * entry is stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net;

namespace WoL_Manager
{
    /// <summary>
    /// This class creates a form which allows the user to create a new host from scratch
    /// </summary>
	public class NewHostWindow : System.Windows.Forms.Form
	{
        /// <summary>
        /// The controls are protected rather than private, so a derived form can read and fill the
        /// same inputs.
        /// </summary>
        protected System.Windows.Forms.Button OkButton1;
        protected System.Windows.Forms.Button CancelButton1;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.TextBox InputMAC;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.TextBox InputBroadcast;
        protected System.Windows.Forms.TextBox InputIP;
        protected System.Windows.Forms.TextBox InputName;
        protected System.Windows.Forms.TextBox InputDescription;
        protected System.Windows.Forms.Label label5;
		
        /// <summary>
        /// Default constructor which calls the method InitializeComponent()
        /// </summary>
        public NewHostWindow() {
			InitializeComponent();
		}
		
        /// <summary>
        /// Event handler method which is called when the form is loaded and shown
        /// </summary>
        /// <param name="sender">event handling object</param>
        /// <param name="e">event arguments</param>
        protected virtual void NewHostWindow_Load(object sender, System.EventArgs e)
        {
            // Register event handler methods for the two buttons
            OkButton1.Click += new System.EventHandler(this.buttonEventHandler);
            // The buttons get their handler only when Load fires, not in the constructor.
            CancelButton1.Click += new System.EventHandler(this.buttonEventHandler);
        }

        /// <summary>
        /// Event handler method which is called when one of the two buttons is pressed
        /// </summary>
        /// <param name="sender">event handling object</param>
        /// <param name="e">event arguments</param>
        protected virtual void buttonEventHandler(object sender, System.EventArgs e) {
            // Any other sender, which here means Cancel, skips all checks and goes straight to
            // Close.
            if (sender == OkButton1) {
                // The OK-Button was pressed

                // Check if there is a reasonable value for the name
                string name = InputName.Text.Trim();
                // The text is trimmed first, so a name of only spaces such as "   " has length 0
                // and is refused.
                if (name.Length < 1) {
                    System.Windows.Forms.MessageBox.Show("There is no name given!", "ERROR", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }

                // Check if the MAC-Address is in valid format
                string mac = InputMAC.Text.Trim().ToUpper();
                // The MAC is trimmed and upper-cased before the check, so "00af2c4323d3" is tested
                // as "00AF2C4323D3", and that normalized form is what gets saved.
                if (!MainWindow.checkMAC(mac)) {
                    System.Windows.Forms.MessageBox.Show("Wasn't able to parse MAC-Address!\nShould be like this: 00AF2C4323D3", "ERROR", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }

                // Take over the description as it is
                string description = InputDescription.Text;

                // Check if the IP address is in a correct format
                IPAddress ip;
                // Unlike name and MAC, the IP text is parsed as typed. IPAddress.Parse throws on
                // text it cannot read, and the catch turns any exception into a message.
                try {
                    ip = IPAddress.Parse(InputIP.Text);
                }
                catch (Exception) {
                    System.Windows.Forms.MessageBox.Show("Wasn't able to parse IP-Address!\nShould be like this: 192.168.0.1", "ERROR", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }

                // Check if the broadcast address is in a correct format
                IPAddress broadcast;
                // The broadcast address is parsed on its own, with the same catch-and-return
                // handling as the IP.
                try
                {
                    broadcast = IPAddress.Parse(InputBroadcast.Text);
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("Wasn't able to parse Broadcast-Address!\nShould be like this: 192.168.0.255", "ERROR", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }

                // Create the host
                saveHost(name, ip, mac, broadcast, description);
            }

            // Close the window
            this.Close();
        }

        /// <summary>
        /// Called by the OK button once every check has passed: creates the host
        /// </summary>
        protected virtual void saveHost(string name, IPAddress ip, string mac, IPAddress broadcast, string description) {
            // This runs only after all four checks have passed, so it receives a non-empty name, a
            // MAC that checkMAC accepted and two parsed addresses.
            Host.createHost(name, ip, mac, broadcast, description);
        }

        /// <summary>
        /// This method is called if the user quits this class
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
		{
			// Nothing assigns components after its null initializer, so only the base Dispose does
			// work here.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
        /// <summary>
        /// Don't touch this method :-|
        /// </summary>
        private void InitializeComponent()
        {
            this.OkButton1 = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.InputDescription = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.InputMAC = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.InputBroadcast = new System.Windows.Forms.TextBox();
            this.InputIP = new System.Windows.Forms.TextBox();
            this.InputName = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkButton1
            // 
            this.OkButton1.Location = new System.Drawing.Point(283, 217);
            this.OkButton1.Name = "OkButton1";
            this.OkButton1.Size = new System.Drawing.Size(60, 28);
            this.OkButton1.TabIndex = 0;
            this.OkButton1.Text = "OK";
            this.OkButton1.UseVisualStyleBackColor = true;
            // 
            // CancelButton1
            // 
            this.CancelButton1.Location = new System.Drawing.Point(217, 217);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.Size = new System.Drawing.Size(60, 28);
            this.CancelButton1.TabIndex = 1;
            this.CancelButton1.Text = "Cancel";
            this.CancelButton1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "IP-Address:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.InputDescription);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.InputMAC);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.InputBroadcast);
            this.groupBox1.Controls.Add(this.InputIP);
            this.groupBox1.Controls.Add(this.InputName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 199);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // InputDescription
            // 
            this.InputDescription.Location = new System.Drawing.Point(111, 123);
            this.InputDescription.Multiline = true;
            this.InputDescription.Name = "InputDescription";
            this.InputDescription.Size = new System.Drawing.Size(202, 63);
            this.InputDescription.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Description:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "MAC-Address:";
            // 
            // InputMAC
            // 
            this.InputMAC.Location = new System.Drawing.Point(111, 97);
            this.InputMAC.Name = "InputMAC";
            this.InputMAC.Size = new System.Drawing.Size(202, 20);
            this.InputMAC.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Broadcast-Address:";
            // 
            // InputBroadcast
            // 
            this.InputBroadcast.Location = new System.Drawing.Point(111, 71);
            this.InputBroadcast.Name = "InputBroadcast";
            this.InputBroadcast.Size = new System.Drawing.Size(202, 20);
            this.InputBroadcast.TabIndex = 6;
            // 
            // InputIP
            // 
            this.InputIP.Location = new System.Drawing.Point(111, 45);
            this.InputIP.Name = "InputIP";
            this.InputIP.Size = new System.Drawing.Size(202, 20);
            this.InputIP.TabIndex = 5;
            // 
            // InputName
            // 
            this.InputName.Location = new System.Drawing.Point(111, 19);
            this.InputName.Name = "InputName";
            this.InputName.Size = new System.Drawing.Size(202, 20);
            this.InputName.TabIndex = 4;
            // 
            // NewHostWindow
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(355, 257);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.OkButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(363, 291);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(363, 291);
            this.Name = "NewHostWindow";
            this.Text = "New Host";
            this.Load += new System.EventHandler(this.NewHostWindow_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Needed by the designer
        /// </summary>
        private System.ComponentModel.IContainer components = null;
	}
}
