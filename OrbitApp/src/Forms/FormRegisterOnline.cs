/*
 * Activation dialog: shows the product id, this machine's device id and the site to get a code
 * from, then checks the typed serial and activation code and, when both pass, stores them in the
 * registry and closes with OK.
 */
using System;
using System.Windows.Forms;

namespace OrbitApp.Forms
{
    /// <summary>
    /// فرم فعال‌سازی محصول با شماره سریال و کد فعال‌سازی
    /// </summary>
    public partial class FormRegisterOnline : Form
    {
        private readonly string productId;

        public FormRegisterOnline(string productId)
        {
            InitializeComponent();
            this.SetIcon();
            // Kept for the serial prefix check in ButtonRegisterClick.
            this.productId = productId;
            textBoxProductId.Text = productId;
            textBoxDeviceId.Text = App.DeviceId;
            labelWebSiteValue.Text = App.WebSite;
        }

        private void ButtonRegisterClick(object sender, EventArgs e)
        {
            string serial = textBoxSerial.Text.Trim();
            string activationCode = textBoxActivationCode.Text.Trim();

            if (serial.Length == 0)
            {
                ShowMessage("شماره سریال را وارد کنید.");
                return;
            }

            if (activationCode.Length == 0)
            {
                ShowMessage("کد فعال‌سازی را وارد کنید.");
                return;
            }

            // A serial must be exactly 16 characters and begin with the product id: for product
            // "T999", "T999000000000001" passes, while "T998000000000001" or a 15-character serial
            // does not; empty fields were already reported above with their own messages.
            if (serial.Length != 16 || !serial.StartsWith(productId))
            {
                ShowMessage("شماره سریال برای این محصول معتبر نیست.");
                return;
            }

            // The code is checked against device id and serial together, so a code issued for
            // another machine or serial fails here.
            if (!License.IsValidCode(activationCode, App.DeviceId, serial))
            {
                ShowMessage("کد فعال‌سازی معتبر نیست.");
                return;
            }

            App.WriteActivationCodeToRegistry(serial, activationCode);
            // Reached only after every check passes; setting DialogResult closes the modal dialog,
            // while the designer's Cancel button closes it with Cancel.
            DialogResult = DialogResult.OK;
        }

        private void ShowMessage(string message)
        {
            // RightAlign and RtlReading make the Persian text read right to left; the form title
            // is the caption.
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
        }
    }
}
