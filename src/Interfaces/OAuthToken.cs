namespace PAP_GoFast_Desktop.Interfaces
{
    /// <summary>
    /// The token OAuthState holds: it counts as signed until ExpirationDate.
    /// </summary>
    public class OAuthToken
    {
        public System.DateTime ExpirationDate { get; set; }
    }
}
