using System;
using System.Windows.Forms;

namespace S433_Setup
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new S433SetupForm());
        }
    }
}
