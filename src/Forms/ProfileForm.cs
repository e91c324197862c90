using System;
using System.Drawing;
using System.IO;
using S433_Setup.Components;

namespace S433_Setup.Forms
{
    /// <summary>
    /// Profile editor: one page per group of the description file beside the program.
    /// </summary>
    public class ProfileForm : FormWithLeftMenu
    {
        private static string profileFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "S433Profile.xml");

        public ProfileForm()
        {
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        }

        /// <summary>
        /// Returns false when the description file is missing.
        /// </summary>
        public bool Init()
        {
            if (!File.Exists(profileFilePath))
                return false;
            InitFormWithLeftMenu(new Point(0, 0), DataList.Read(profileFilePath));
            return true;
        }
    }
}
