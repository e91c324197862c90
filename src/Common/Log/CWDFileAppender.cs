/*
 * Routes each configured log file name through Path.Combine with the current directory. Relative
 * names are placed there, and absolute names pass through unchanged.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace S433_Setup.Common.Log
{
    using log4net.Appender;
    using System.IO;

    class CWDFileAppender: FileAppender
    {
        public override string File
        {
            set
            {
                base.File = Path.Combine(Directory.GetCurrentDirectory(), value);
            }
        }
    }
}
