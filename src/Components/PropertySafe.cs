/*
 * Lets code on any thread read and write WinForms control properties by name, and append text to a
 * RichTextBox. Each property helper first checks whether marshalling is needed. If so, it
 * re-queues itself onto the UI thread through a private delegate, where the check passes and the
 * property is reached by reflection. Reads use the blocking Invoke because a value must come back,
 * while writes use BeginInvoke and return at once. Tool strip items aren't controls, so their
 * helpers marshal through the strip that holds them.
 */
using System;
using System.Windows.Forms;

namespace S433_Setup.Components {
    /// <summary>
    /// Abstract only so that it can't be instantiated; all of its methods are static.
    /// </summary>
    public abstract class PropertySafe
    {
        
        private delegate void SetControlPropertyThreadSafeDelegate(
                                Control control,
                                string propertyName,
                                object propertyValue);

        private delegate object GetControlPropertyThreadSafeDelegate(
                                Control control,
                                string propertyName);
        
        public static object GetControlPropertyThreadSafe(Control control, string propertyName) {
            // Gets control property safe for multitherding
            if (control.InvokeRequired) {
                // Blocks the calling thread until the UI thread has run this same method and
                // returned the value.
                return control.Invoke(new GetControlPropertyThreadSafeDelegate(GetControlPropertyThreadSafe), new object[] { control, propertyName });
            }
                
            // Reflection resolves the property by name at run time, so a misspelled name compiles
            // and fails only when called. The value comes back as object.
            return control.GetType().InvokeMember(
                propertyName,
                System.Reflection.BindingFlags.GetProperty,
                null,
                control,
                new object[] { });

        }
        
        /// <summary>
        /// Writes string to a specific RichTextBox control
        /// </summary>
        /// <param name="Text">The string to write to the Textbox</param>
        /// <remarks>Delegate for writing a string to a RichTextBox control</remarks>
        public static void AsyncWriteLine(RichTextBox control, string Text)
        {
            // Despite its name, this uses the blocking Invoke on any thread, so it returns after
            // the text is appended. Invoke also needs the control's handle to exist.
            AsyncWriteDelegate d = new AsyncWriteDelegate(control.AppendText);
            control.Invoke(d, new object[] { Text });
        }

        public static void AsyncScrollToCaret(RichTextBox control)
        {
            AsyncScrollToCaretDelegate d = new AsyncScrollToCaretDelegate(control.ScrollToCaret);
            control.Invoke(d, new object[] { });
        }

        public static void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue) {
            // Sets control property safe for multitherding

                if (control.InvokeRequired)
                {
                    // Posted, not waited on: the call returns before the property changes, and any
                    // exception from the setter is raised on the UI thread instead of here.
                    control.BeginInvoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe),
                        new object[] { control, propertyName, propertyValue });
                    return;
                }
                // Uses the same name-based lookup as the getter. propertyValue must fit the
                // property's type, for example a bool for Enabled.
                control.GetType().InvokeMember(
                    propertyName,
                    System.Reflection.BindingFlags.SetProperty,
                    null,
                    control,
                    new object[] { propertyValue });
        }

        private delegate void SetToolStripDropDownItemPropertyThreadSafeDelegate(
                                ToolStripDropDownButton control,
                                string propertyValue);

        /// <summary>
        /// ToolStripDropDownButton is not a Control, so InvokeRequired is asked of its current
        /// parent strip. The item must be on a strip, otherwise GetCurrentParent gives null.
        /// </summary>
        public static void SetToolStripDropDownButtonPropertyThreadSafe(
           ToolStripDropDownButton control, string propertyValue)
        {
            // Sets control property safe for multitherding
            if (control.GetCurrentParent().InvokeRequired)
            {
                control.GetCurrentParent().BeginInvoke(new SetToolStripDropDownItemPropertyThreadSafeDelegate(SetToolStripDropDownButtonPropertyThreadSafe),
                    new object[] { control, propertyValue });
                return;
            }
            // Reached on the UI thread, either directly or through the posted delegate.
            control.Text = propertyValue;
        }

        private delegate void SetToolStripProgressBarItemPropertyThreadSafeDelegate(
                                 ToolStripProgressBar control,
                                 string propertyName,
                                 object propertyValue);

        /// <summary>
        /// Works like the drop-down helper, but sets any named property by reflection instead of
        /// only Text.
        /// </summary>
        public static void SetToolStripProgressBarPropertyThreadSafe(
           ToolStripProgressBar control, string propertyName, object propertyValue)
        {
            // Sets control property safe for multitherding
            if (control.GetCurrentParent().InvokeRequired)
            {
                control.GetCurrentParent().BeginInvoke(new SetToolStripProgressBarItemPropertyThreadSafeDelegate(SetToolStripProgressBarPropertyThreadSafe),
                    new object[] { control, propertyName, propertyValue });
                return;
            }
            control.GetType().InvokeMember(
                propertyName,
                System.Reflection.BindingFlags.SetProperty,
                null,
                control,
                new object[] { propertyValue });
        }

        /// <summary>
        /// Its signature matches RichTextBox.AppendText(string), which AsyncWriteLine binds to.
        /// </summary>
        private delegate void AsyncWriteDelegate(string Text);

        private delegate void AsyncScrollToCaretDelegate();
    }

}
