namespace S433_Setup.Serial
{
    using System;

    /// <summary>
    /// Serial port info.
    /// </summary>
    public class SerialPortComInfo : EventArgs
    {
        #region Attributes

        private readonly string com;
        private readonly string baud;
        private readonly bool isOpen;

        #endregion

        #region Properties

        /// <summary>
        /// Gets port name.
        /// </summary>
        public string Com
        {
            get { return this.com; }
        }

        /// <summary>
        /// Gets bauds per second.
        /// </summary>
        public string Baud
        {
            get { return this.baud; }
        }

        /// <summary>
        /// Gets status.
        /// </summary>
        public bool Status
        {
            get { return this.isOpen; }
        }

        /// <summary>
        /// Gets status as string.
        /// </summary>
        public string StatusString
        {
            get
            {
                if (this.isOpen)
                {
                    // Status text shown to the user.
                    return "ОК";
                }
                return "ОШИБКА";
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="com">COM port name.</param>
        /// <param name="baud">System Baud.</param>
        /// <param name="isOpen">Is COM open.</param>
        public SerialPortComInfo(string com, string baud, bool isOpen)
            : base()
        {
            this.com = com;
            this.baud = baud;
            this.isOpen = isOpen;
        }

        /// <summary>
        /// Produce string representation.
        /// </summary>
        /// <returns>This class string representation.</returns>
        public override string ToString()
        {
            return this.com + "(" + this.baud + "): " + this.StatusString;
        }

        #endregion
    }
}
