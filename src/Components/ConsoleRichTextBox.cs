namespace S433_Setup.Components
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Represent console in the interface.
    /// </summary>
    public class ConsoleRichTextBox : RichTextBox
    {
        #region Attributes

        #region Event handlers

        /// <summary>
        /// New data from console event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Data.</param>
        public delegate void NewDataHandler(object sender, string e);

        /// <summary>
        /// New data received event handler.
        /// </summary>
        public event NewDataHandler newData;

        #endregion

        private static System.Drawing.Color inColor = System.Drawing.Color.Black;
        private static System.Drawing.Color outColor = System.Drawing.Color.Black;

        private static System.Drawing.Font comFont = new System.Drawing.Font("Courier", 8, System.Drawing.FontStyle.Regular);

        /// <summary>
        /// Set while the program itself appends text, so the change handler does not report it as
        /// user input.
        /// </summary>
        private volatile bool appendingText;
        /// <summary>
        /// Holds all text the console already knows, with line endings as \n to match RichTextBox
        /// text.
        /// </summary>
        private volatile string prevText = "";
        private volatile bool closing;

        private object thisLock = new object();   

        #endregion

        #region Methods

        /// <summary>
        /// Closes console.
        /// </summary>
        public void Close()
        {
            this.closing = true;
        } 

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConsoleRichTextBox() : base()
        {
        }
        
        /// <summary>
        /// Initializes console.
        /// </summary>
        public void Init()
        {
            this.Font = ConsoleRichTextBox.comFont;
            this.ForeColor = ConsoleRichTextBox.outColor;
            this.SelectionChanged += new EventHandler(console_richTextBox_SelectionChanged);
            this.TextChanged += new EventHandler(console_richTextBox_TextChanged);
     }

        /// <summary>
        /// Event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        private void console_richTextBox_TextChanged(object sender, EventArgs e)
        {
            // Text added by AppendText is not user input.
            if (this.appendingText)
            {
                return;
            }

            this.Select(this.Text.Length, 0);
            // Mono keeps appended line endings as they came, so they are compared as \n.
            string text = Regex.Replace(this.Text, @"\r\n?|\n", "\n");
            // Only text typed at the end is reported; if earlier text was changed, nothing is
            // raised and the reference is reset.
            if (text.StartsWith(this.prevText))
            {
                string typedText = Regex.Replace(text.Substring(this.prevText.Length), @"\n", "\r\n");
                
                // Throws if no handler is attached to newData.
                if (typedText.Length > 0)
                        this.newData(this, typedText);

            }
            
            this.prevText = text;
            this.ScrollToCaret();
        }
        
        /// <summary>
        /// Event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        private void console_richTextBox_SelectionChanged(object sender, EventArgs e)
        {
            // Mono raises SelectionChanged again from ScrollToCaret, so the handler is detached
            // meanwhile.
            this.SelectionChanged -= console_richTextBox_SelectionChanged;
            this.ScrollToCaret();
            this.SelectionChanged += console_richTextBox_SelectionChanged;
        }
        
        /// <summary>
        /// Appends text to console.
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="color">Color.</param>
        private void AppendText(String text, System.Drawing.Color color)
        {
            // prevText and the control are changed on the UI thread only, so text appended by any
            // thread and text typed there reach both in the same order.
            if (this.InvokeRequired && !this.closing)
            {
                this.Invoke(new Action<string, System.Drawing.Color>(this.AppendText), text, color);
                return;
            }
            this.appendingText = true;
            // prevText is updated before the write reaches the control, so the resulting
            // TextChanged finds no new text.
            this.prevText += Regex.Replace(text, @"\r\n?|\n", "\n");

            // After Close, writes are skipped, since Invoke on a disposed control would fail.
            if(!this.closing)
            {
                PropertySafe.AsyncWriteLine(this, text);
            }
            if (!this.closing)
            {
                PropertySafe.AsyncScrollToCaret(this);
            }

            this.appendingText = false;
        }
        
        /// <summary>
        /// Appends input text to console.
        /// </summary>
        /// <param name="text">Text</param>
        public void AppendInText(string text)
        {
            this.AppendText(text, ConsoleRichTextBox.inColor);
        }
        
        /// <summary>
        /// Appends output text to console.
        /// </summary>
        /// <param name="text">Text</param>
        public void AppendOutText(string text)
        {
            this.AppendText(text, ConsoleRichTextBox.outColor);
        }

        #endregion
    }
}
