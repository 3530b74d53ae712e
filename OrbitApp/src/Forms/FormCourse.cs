/*
 * Runs the whole startup in the constructor. It shows a wait dialog on a background thread while
 * it computes the device id and searches drives, and it exits if no course is found. It then shows
 * the course selection dialog. A course without a movie directory is handed to its player and the
 * process exits; otherwise this window lists one button per lesson, and each click starts the
 * player on that lesson's file.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace OrbitApp.Forms
{
    public partial class FormCourse : Form
    {
        private readonly Course[] Courses;
        private readonly FormCourseSelect formCourseSelect;
        private readonly FormWait formWait = new FormWait();
        /// <summary>
        /// Set by the wait form's Shown handler; HideWait blocks on it so Hide is not invoked
        /// before the wait form is on screen.
        /// </summary>
        private readonly ManualResetEvent formWaitShown = new ManualResetEvent(false);
        public FormCourse()
        {
            InitializeComponent();
            this.SetIcon();
            TopMost = true;
            ShowWait();
            // Must run before FormCourseSelect is built, because its NeedRegister reads
            // App.DeviceId.
            App.DeviceId = Device.DeviceId();
            Courses = App.SearchDrives();
            HideWait();

            if (Courses.Length < 1)
            {
                string title = "هیچ محصولی پیدا نشد";
                string message = "دیسک آموزشی را در دستگاه قرار بدهید و مجدد برنامه را اجرا کنید.";
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                // Exit ends the process here, so the rest of the constructor never runs with an
                // empty Courses array.
                Environment.Exit(0);
            }
            // TopMost is set above so the window opens on top; it is cleared once the form is
            // shown, letting other windows cover it again.
            Shown += (_, _) => { this.Focus(); Activate(); TopMost = false; };
            formCourseSelect = new FormCourseSelect(Courses);

            // Any result other than OK, such as closing the dialog, ends the process.
            if (formCourseSelect.ShowDialog() != DialogResult.OK)
            {
                Environment.Exit(0);
            }

            // With no movie directory, the course runs in its own player: App.InstallPdfReader is
            // called, the player is started with the quoted Autorun path, and the process exits
            // without this form appearing.
            if (formCourseSelect.SelectedCourse.MovieDirectory is null)
            {
                App.InstallPdfReader();
                Process.Start(formCourseSelect.SelectedCourse.PlayerFileName, $"\"{formCourseSelect.SelectedCourse.Autorun}\"");
                Environment.Exit(0);
            }
            else
            {
                Text = formCourseSelect.SelectedCourse.Name;
                labelTitle.Text = formCourseSelect.SelectedCourse.Name;
                pictureBoxBackground.Image = Image.FromFile(formCourseSelect.SelectedCourse.BackgroundFileName);
                foreach (var lesson in formCourseSelect.SelectedCourse.Lessons)
                {
                    // Tag carries the Lesson so the shared click handler knows which lesson was
                    // chosen.
                    var button = new Button()
                    {
                        Width = 400,
                        Height = 30,
                        Tag = lesson,
                        Text = lesson.Name,
                        Margin = new Padding(Left, 0, 0, 0),
                        TextAlign = ContentAlignment.MiddleLeft,
                        Cursor = Cursors.Hand,
                    };
                    button.Click += ButtonsClick;
                    this.verticalFlowPanel.Controls.Add(button);
                }
            }
        }

        private void ButtonsClick(object sender, EventArgs e)
        {
            var lesson = (sender as Button).Tag as Lesson;

            // The path is quoted so spaces survive; directory D:\Movies and file 01.mp4 give
            // "D:\Movies\01.mp4" in quotes.
            var args = $"\"{formCourseSelect.SelectedCourse.MovieDirectory}\\{lesson.FileName}\"";
            Process.Start(formCourseSelect.SelectedCourse.PlayerFileName, args);
        }


        private void ShowWait()
        {
            formWait.Icon = Icon;
            formWait.Shown += (_, _) => formWaitShown.Set();
            // The wait dialog runs modally on its own thread, so it keeps painting while the
            // constructor blocks this thread; IsBackground lets the process exit without waiting
            // for it.
            new Thread(() => formWait.ShowDialog()) { IsBackground = true }.Start();
        }

        private void HideWait()
        {
            formWaitShown.WaitOne();
            // Invoke runs Hide on the wait form's own thread, the thread that created its window.
            formWait.Invoke(new Action(formWait.Hide));
        }
    }
}
