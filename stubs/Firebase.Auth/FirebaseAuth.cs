// Stand-in for the FirebaseAuthentication.net package (not served here; a sign-in service): the
// sign-in answers a fresh token, without checking the account.
using System;
using System.Threading.Tasks;

namespace Firebase.Auth
{
    public class FirebaseConfig
    {
        public FirebaseConfig(string apiKey)
        {
            ApiKey = apiKey;
        }

        public string ApiKey { get; }
    }

    public class FirebaseAuthLink
    {
        public string FirebaseToken { get; set; }
    }

    public class FirebaseAuthProvider
    {
        private readonly FirebaseConfig config;

        public FirebaseAuthProvider(FirebaseConfig config)
        {
            this.config = config;
        }

        public Task<FirebaseAuthLink> SignInWithEmailAndPasswordAsync(string email, string password)
        {
            return Task.FromResult(new FirebaseAuthLink { FirebaseToken = Guid.NewGuid().ToString("N") });
        }
    }
}
