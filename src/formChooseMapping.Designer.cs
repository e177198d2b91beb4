namespace Talbenor.WebLocator {
    
    
    public partial class formChooseMapping {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.BingRadioBtn = new System.Windows.Forms.RadioButton();
            this.GoogleRadioBtn = new System.Windows.Forms.RadioButton();
            this.OK_Btn = new System.Windows.Forms.Button();
            this.Cancel_Btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BingRadioBtn
            // 
            this.BingRadioBtn.AutoSize = true;
            this.BingRadioBtn.Checked = true;
            this.BingRadioBtn.Location = new System.Drawing.Point(13, 13);
            this.BingRadioBtn.Name = "BingRadioBtn";
            this.BingRadioBtn.Size = new System.Drawing.Size(52, 17);
            this.BingRadioBtn.TabIndex = 0;
            this.BingRadioBtn.TabStop = true;
            this.BingRadioBtn.Text = localisation.items["ContextServiceBingMaps"];
            this.BingRadioBtn.UseVisualStyleBackColor = true;
            // 
            // GoogleRadioBtn
            // 
            this.GoogleRadioBtn.AutoSize = true;
            this.GoogleRadioBtn.Location = new System.Drawing.Point(13, 37);
            this.GoogleRadioBtn.Name = "GoogleRadioBtn";
            this.GoogleRadioBtn.Size = new System.Drawing.Size(156, 17);
            this.GoogleRadioBtn.TabIndex = 1;
            this.GoogleRadioBtn.Text = localisation.items["ContextServiceGoogleMaps"];
            this.GoogleRadioBtn.UseVisualStyleBackColor = true;
            // 
            // OK_Btn
            // 
            this.OK_Btn.Location = new System.Drawing.Point(69, 71);
            this.OK_Btn.Name = "OK_Btn";
            this.OK_Btn.Size = new System.Drawing.Size(50, 23);
            this.OK_Btn.TabIndex = 2;
            this.OK_Btn.Text = "OK";
            this.OK_Btn.UseVisualStyleBackColor = true;
            this.OK_Btn.Click += new System.EventHandler(this.OK_Btn_Click);
            // 
            // Cancel_Btn
            // 
            this.Cancel_Btn.Location = new System.Drawing.Point(125, 71);
            this.Cancel_Btn.Name = "Cancel_Btn";
            this.Cancel_Btn.Size = new System.Drawing.Size(50, 23);
            this.Cancel_Btn.TabIndex = 3;
            this.Cancel_Btn.Text = "Cancel";
            this.Cancel_Btn.UseVisualStyleBackColor = true;
            this.Cancel_Btn.Click += new System.EventHandler(this.Cancel_Btn_Click);
            // 
            // ChooseMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(187, 106);
            this.ControlBox = false;
            this.Controls.Add(this.Cancel_Btn);
            this.Controls.Add(this.OK_Btn);
            this.Controls.Add(this.GoogleRadioBtn);
            this.Controls.Add(this.BingRadioBtn);
            this.Name = "ChooseMapping";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose Web Service";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.RadioButton BingRadioBtn;
        public System.Windows.Forms.RadioButton GoogleRadioBtn;
        private System.Windows.Forms.Button OK_Btn;
        private System.Windows.Forms.Button Cancel_Btn;
    }
}
