namespace GenericFramework
{
    using System;
    using System.Net;

    /// <summary>
    /// Class to make network credential serializable.
    /// </summary>
    [Serializable]
    internal class SerializableNetworkCredential
    {
        #region Protected Properties

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        protected string Password { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        protected string UserName { get; set; }

        /// <summary>
        /// Gets or sets the domain.
        /// </summary>
        /// <value>
        /// The domain.
        /// </value>
        protected string Domain { get; set; }
        #endregion Protected Properties

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableNetworkCredential"/> class.
        /// </summary>
        /// <param name="networkCredential">The network credential.</param>
        public SerializableNetworkCredential(NetworkCredential networkCredential)
        {
            // The password is held as a plain string in a serializable field, so it is written out
            // whenever an instance is serialized.
            this.Password = networkCredential.Password;
            this.UserName = networkCredential.UserName;
            this.Domain = networkCredential.Domain;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Gets the network credential.
        /// </summary>
        /// <returns>Network Credential</returns>
        public NetworkCredential GetNetworkCredential()
        {
            // Builds a new credential from the stored user name, password and domain each time it
            // is called.
            return new NetworkCredential(this.UserName, this.Password, this.Domain);
        }

        #endregion Public Methods
    }
}
