/*
 * App.Init runs before the first form is built; FormCourse then runs the message loop.
 */
using System;
using System.Windows.Forms;
using OrbitApp.Forms;

namespace OrbitApp
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            App.Init();
            Application.Run(new FormCourse());
        }
    }
}
