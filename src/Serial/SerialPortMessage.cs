namespace S433_Setup.Serial
{
    using System;
    using System.Text;

    /// <summary>
    /// Serial port message.
    /// </summary>
    public class SerialPortMessage : EventArgs
    {
        #region Attributes

        private byte[] data;
        #endregion

        #region Properties

        /// <summary>
        /// Gets message.
        /// </summary>
        public byte[] Data
        {
            get { return this.data; }
        }

        public string Message
        {
            // Non-ASCII bytes decode as '?'.
            get { return Encoding.ASCII.GetString(this.data, 0, this.data.Length); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="data">Message.</param>
        public SerialPortMessage(byte[] data) : base()
        {
            this.data = data;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Message.</param>
        public SerialPortMessage(string message)
            : base()
        {
            this.data = Encoding.ASCII.GetBytes(message);
        }

        /// <summary>
        /// Produce string representation.
        /// </summary>
        /// <returns>This class string representation.</returns>
        public override string ToString()
        {
            return Message;
        }
        #endregion
    }
}
