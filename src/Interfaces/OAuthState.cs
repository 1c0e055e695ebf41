/*
 * Holds an OAuth token and raises PropertyChanged for Token, IsSigned and IsNotSigned whenever a
 * different token is assigned, so bindings to the two derived flags refresh together with the
 * token.
 */
namespace PAP_GoFast_Desktop.Interfaces
{

    public class OAuthState : System.ComponentModel.INotifyPropertyChanged
    {
        private OAuthToken _token;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public OAuthToken Token
        {
            get { return _token; }
            set
            {
                if (_token == value) return;
                _token = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("Token"));
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("IsSigned"));
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("IsNotSigned"));
            }
        }
        public bool IsSigned
        {
            // Expiry is checked against local time on each read, so IsSigned can turn false
            // without any event being raised.
            get { return Token != null && Token.ExpirationDate > System.DateTime.Now; }
        }

        public bool IsNotSigned
        {
            get { return !IsSigned; }
        }
    }
}
