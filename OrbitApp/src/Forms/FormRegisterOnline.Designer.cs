namespace OrbitApp.Forms
{
    partial class FormRegisterOnline
    {
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelProductId;
        private System.Windows.Forms.TextBox textBoxProductId;
        private System.Windows.Forms.Label labelDeviceId;
        private System.Windows.Forms.TextBox textBoxDeviceId;
        private System.Windows.Forms.Label labelWebSite;
        private System.Windows.Forms.Label labelWebSiteValue;
        private System.Windows.Forms.Label labelSerial;
        private System.Windows.Forms.TextBox textBoxSerial;
        private System.Windows.Forms.Label labelActivationCode;
        private System.Windows.Forms.TextBox textBoxActivationCode;
        private System.Windows.Forms.Button buttonRegister;
        private System.Windows.Forms.Button buttonCancel;

        System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelProductId = new System.Windows.Forms.Label();
            this.textBoxProductId = new System.Windows.Forms.TextBox();
            this.labelDeviceId = new System.Windows.Forms.Label();
            this.textBoxDeviceId = new System.Windows.Forms.TextBox();
            this.labelWebSite = new System.Windows.Forms.Label();
            this.labelWebSiteValue = new System.Windows.Forms.Label();
            this.labelSerial = new System.Windows.Forms.Label();
            this.textBoxSerial = new System.Windows.Forms.TextBox();
            this.labelActivationCode = new System.Windows.Forms.Label();
            this.textBoxActivationCode = new System.Windows.Forms.TextBox();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(20, 15);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(400, 40);
            this.labelInfo.Text = "این محصول فعال نشده است. برای دریافت کد فعال‌سازی، کد محصول، شماره سریال و کد رایانه را اعلام کنید.";
            // 
            // labelProductId
            // 
            this.labelProductId.Location = new System.Drawing.Point(20, 65);
            this.labelProductId.Name = "labelProductId";
            this.labelProductId.Size = new System.Drawing.Size(130, 24);
            this.labelProductId.Text = "کد محصول:";
            this.labelProductId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxProductId
            // 
            this.textBoxProductId.Location = new System.Drawing.Point(160, 65);
            this.textBoxProductId.Name = "textBoxProductId";
            this.textBoxProductId.ReadOnly = true;
            this.textBoxProductId.Size = new System.Drawing.Size(260, 24);
            this.textBoxProductId.TabIndex = 0;
            // 
            // labelDeviceId
            // 
            this.labelDeviceId.Location = new System.Drawing.Point(20, 100);
            this.labelDeviceId.Name = "labelDeviceId";
            this.labelDeviceId.Size = new System.Drawing.Size(130, 24);
            this.labelDeviceId.Text = "کد رایانه:";
            this.labelDeviceId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxDeviceId
            // 
            this.textBoxDeviceId.Location = new System.Drawing.Point(160, 100);
            this.textBoxDeviceId.Name = "textBoxDeviceId";
            this.textBoxDeviceId.ReadOnly = true;
            this.textBoxDeviceId.Size = new System.Drawing.Size(260, 24);
            this.textBoxDeviceId.TabIndex = 1;
            // 
            // labelWebSite
            // 
            this.labelWebSite.Location = new System.Drawing.Point(20, 135);
            this.labelWebSite.Name = "labelWebSite";
            this.labelWebSite.Size = new System.Drawing.Size(130, 24);
            this.labelWebSite.Text = "دریافت کد از:";
            this.labelWebSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelWebSiteValue
            // 
            this.labelWebSiteValue.Location = new System.Drawing.Point(160, 135);
            this.labelWebSiteValue.Name = "labelWebSiteValue";
            this.labelWebSiteValue.Size = new System.Drawing.Size(260, 24);
            this.labelWebSiteValue.Text = "";
            this.labelWebSiteValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSerial
            // 
            this.labelSerial.Location = new System.Drawing.Point(20, 170);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(130, 24);
            this.labelSerial.Text = "شماره سریال:";
            this.labelSerial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxSerial
            // 
            this.textBoxSerial.Location = new System.Drawing.Point(160, 170);
            this.textBoxSerial.Name = "textBoxSerial";
            this.textBoxSerial.Size = new System.Drawing.Size(260, 24);
            this.textBoxSerial.TabIndex = 2;
            // 
            // labelActivationCode
            // 
            this.labelActivationCode.Location = new System.Drawing.Point(20, 205);
            this.labelActivationCode.Name = "labelActivationCode";
            this.labelActivationCode.Size = new System.Drawing.Size(130, 24);
            this.labelActivationCode.Text = "کد فعال‌سازی:";
            this.labelActivationCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxActivationCode
            // 
            this.textBoxActivationCode.Location = new System.Drawing.Point(160, 205);
            this.textBoxActivationCode.Name = "textBoxActivationCode";
            this.textBoxActivationCode.Size = new System.Drawing.Size(260, 24);
            this.textBoxActivationCode.TabIndex = 3;
            // 
            // buttonRegister
            // 
            this.buttonRegister.Location = new System.Drawing.Point(20, 250);
            this.buttonRegister.Name = "buttonRegister";
            this.buttonRegister.Size = new System.Drawing.Size(100, 30);
            this.buttonRegister.TabIndex = 4;
            this.buttonRegister.Text = "ثبت";
            this.buttonRegister.Click += new System.EventHandler(this.ButtonRegisterClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(130, 250);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "انصراف";
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FormRegisterOnline
            // 
            this.AcceptButton = this.buttonRegister;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(440, 300);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelProductId);
            this.Controls.Add(this.textBoxProductId);
            this.Controls.Add(this.labelDeviceId);
            this.Controls.Add(this.textBoxDeviceId);
            this.Controls.Add(this.labelWebSite);
            this.Controls.Add(this.labelWebSiteValue);
            this.Controls.Add(this.labelSerial);
            this.Controls.Add(this.textBoxSerial);
            this.Controls.Add(this.labelActivationCode);
            this.Controls.Add(this.textBoxActivationCode);
            this.Controls.Add(this.buttonRegister);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRegisterOnline";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "فعال‌سازی محصول";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
