namespace ZallaLin.Access
{
    /// <summary>
    /// Model for user entity.
    /// </summary>
    public struct User
    {
        /// <summary>
        /// Account record with a name, a password, a numeric access level and a free description.
        /// </summary>
        public string sUserName;
        public string sPassword;
        public byte u8AccessLevel;
        public string sDescription;
    }
}
