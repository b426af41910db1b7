namespace GenericFramework
{
    /// <summary>
    /// Class for SMTP Errors.
    /// </summary>
    public class SmtpError
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the SMTP error message.
        /// </summary>
        /// <value>
        /// The SMTP error message.
        /// </value>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the SMTP error status code.
        /// </summary>
        /// <value>
        /// The SMTP error status code.
        /// </value>
        public string StatusCode { get; set; }

        #endregion Public Properties
    }
}
