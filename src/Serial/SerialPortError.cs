namespace S433_Setup.Serial
{
    using System;

    /// <summary>
    /// Serial port error.
    /// </summary>
    public class SerialPortError : EventArgs
    {
        #region Attributes
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets error.
        /// </summary>
        public Exception Error { get; set; }

        /// <summary>
        /// Gets or sets message.
        /// </summary>
        public string Message { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="error">Error.</param>
        public SerialPortError(string message, Exception error)
            : base()
        {
            this.Message = message;
            this.Error = error;
        }

        /// <summary>
        /// Produce string representation.
        /// </summary>
        /// <returns>This class string representation.</returns>
        public override string ToString()
        {
            // Throws if Error is null.
            return "Ошибка в функции: " + this.Message + ".\r"
                            + "Описание ошибки:" + this.Error.ToString();
        }
        #endregion
    }
}
