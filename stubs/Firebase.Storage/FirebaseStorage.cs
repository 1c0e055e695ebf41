// Stand-in for the FirebaseStorage.net package (not served here; a file store): PutAsync stores
// the stream in a local folder, the setting GOFAST_STORAGE (an environment variable, by default
// GoFast/storage in the user's local application data), under the bucket and the child path, and
// answers the stored file's URL.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Firebase.Storage
{
    public class FirebaseStorageOptions
    {
        public Func<Task<string>> AuthTokenAsyncFactory { get; set; }
        public bool ThrowOnCancel { get; set; }
    }

    public class FirebaseStorage
    {
        public FirebaseStorage(string storageBucket, FirebaseStorageOptions options)
        {
            StorageBucket = storageBucket;
            Options = options;
        }

        public string StorageBucket { get; }
        public FirebaseStorageOptions Options { get; }

        public FirebaseStorageReference Child(string childRoot) => new FirebaseStorageReference(this, childRoot);
    }

    public class FirebaseStorageReference
    {
        private readonly FirebaseStorage storage;
        private readonly string path;

        internal FirebaseStorageReference(FirebaseStorage storage, string path)
        {
            this.storage = storage;
            this.path = path;
        }

        public FirebaseStorageReference Child(string name) => new FirebaseStorageReference(storage, path + "/" + name);

        public async Task<string> PutAsync(Stream stream, CancellationToken cancellationToken)
        {
            if (storage.Options?.AuthTokenAsyncFactory != null)
                await storage.Options.AuthTokenAsyncFactory();
            string root = Environment.GetEnvironmentVariable("GOFAST_STORAGE")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GoFast", "storage");
            string file = Path.GetFullPath(Path.Combine(root, storage.StorageBucket, path));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (FileStream target = File.Create(file))
                await stream.CopyToAsync(target, cancellationToken);
            return new Uri(file).AbsoluteUri;
        }
    }
}
