namespace updateMyIP
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Button cmdGetAddress;
        private System.Windows.Forms.Label lblGetUpdateTime;
        private System.Windows.Forms.Button cmdSendIP;
        private System.Windows.Forms.Label lblLastSent;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.cmdGetAddress = new System.Windows.Forms.Button();
            this.lblGetUpdateTime = new System.Windows.Forms.Label();
            this.cmdSendIP = new System.Windows.Forms.Button();
            this.lblLastSent = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "My External address";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(33, 22);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(85, 13);
            this.lblAddress.TabIndex = 1;
            this.lblAddress.Text = "www.xxx.yyy.zzz";
            // 
            // cmdGetAddress
            // 
            this.cmdGetAddress.Location = new System.Drawing.Point(197, 62);
            this.cmdGetAddress.Name = "cmdGetAddress";
            this.cmdGetAddress.Size = new System.Drawing.Size(75, 23);
            this.cmdGetAddress.TabIndex = 2;
            this.cmdGetAddress.Text = "Get It";
            this.cmdGetAddress.UseVisualStyleBackColor = true;
            this.cmdGetAddress.Click += new System.EventHandler(this.cmdGetAddress_Click);
            // 
            // lblGetUpdateTime
            // 
            this.lblGetUpdateTime.AutoSize = true;
            this.lblGetUpdateTime.Location = new System.Drawing.Point(120, 22);
            this.lblGetUpdateTime.Name = "lblGetUpdateTime";
            this.lblGetUpdateTime.Size = new System.Drawing.Size(77, 13);
            this.lblGetUpdateTime.TabIndex = 3;
            this.lblGetUpdateTime.Text = "- Last Update: ";
            // 
            // cmdSendIP
            // 
            this.cmdSendIP.Location = new System.Drawing.Point(197, 91);
            this.cmdSendIP.Name = "cmdSendIP";
            this.cmdSendIP.Size = new System.Drawing.Size(75, 23);
            this.cmdSendIP.TabIndex = 4;
            this.cmdSendIP.Text = "Send IP";
            this.cmdSendIP.UseVisualStyleBackColor = true;
            this.cmdSendIP.Click += new System.EventHandler(this.cmdSendIP_Click);
            // 
            // lblLastSent
            // 
            this.lblLastSent.AutoSize = true;
            this.lblLastSent.Location = new System.Drawing.Point(33, 35);
            this.lblLastSent.Name = "lblLastSent";
            this.lblLastSent.Size = new System.Drawing.Size(125, 13);
            this.lblLastSent.TabIndex = 5;
            this.lblLastSent.Text = "Last Sent to FTP: Never ";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 132);
            this.Controls.Add(this.lblLastSent);
            this.Controls.Add(this.cmdSendIP);
            this.Controls.Add(this.lblGetUpdateTime);
            this.Controls.Add(this.cmdGetAddress);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.label1);
            this.Name = "Form1";
            this.Text = "Get External IP Address:";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
