/*
 * Shows one button per course. A click checks the stored activation code for the course's product
 * id against this device and opens online registration when the check fails. When the code is
 * valid or registration returns OK, the form records the course and closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OrbitApp.Forms
{
    public partial class FormCourseSelect : Form
    {


        public Course SelectedCourse { get; set; }

        public FormCourseSelect(Course[] courses)
        {
            InitializeComponent();
            this.SetIcon();
            Shown += (_, _) => { this.Focus(); Activate(); };

            foreach (var course in courses)
            {
                var button = new Button()
                {
                    Width = 350,
                    Height = 30,
                    Tag = course,
                    Text = course.Name,
                    Margin = new Padding(Left, 0, 0, 0),
                    TextAlign = ContentAlignment.MiddleLeft,
                    Cursor = Cursors.Hand,
                };
                button.Click += ButtonsClick;
                this.verticalFlowPanel.Controls.Add(button);
            }
        }


        /// <summary>
        /// Returns true, meaning registration is needed, for a missing code, a code shorter than 20
        /// characters, a failed license check, or any exception. The first 16 characters are passed
        /// as the serial and the rest as the activation code.
        /// </summary>
        private bool NeedRegister(string productId)
        {
            try
            {
                string code = App.ReadActivationCodeFromRegistry(productId);
                if (code is null)
                    return true;

                if (code.Length < 20)
                    return true;

                var cpu = code.Substring(0, 16);
                var actCode = code.Substring(16);

                return !License.IsValidCode(actCode, App.DeviceId, cpu);
            }
            catch { }

            return true;
        }
        private void ButtonsClick(object sender, EventArgs e)
        {
            var course = (sender as Button).Tag as Course;

            // The product id is the first four characters of the course Id.
            var productId = course.Id.Substring(0, 4);
            if (NeedRegister(productId))
            {
                FormRegisterOnline registerForm = new FormRegisterOnline(productId);
                // Cancelling registration returns here with the dialog still open, so another
                // course can be picked.
                if (registerForm.ShowDialog(this) != DialogResult.OK)
                    return;
            }

            SelectedCourse = course;
            // Setting DialogResult closes this modal dialog with OK, the only result FormCourse
            // accepts.
            DialogResult = DialogResult.OK;
        }
    }
}
