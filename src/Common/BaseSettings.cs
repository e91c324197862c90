namespace S433_Setup.Common
{
    /// <summary>
    /// Represent program setup.
    /// </summary>
    public class BaseSettings
    {
        #region Attributes

        #endregion

        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public BaseSettings()
        {
        }

        #endregion
    }
}
