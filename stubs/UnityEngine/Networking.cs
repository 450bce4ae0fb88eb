// Stands in for Unity's UnityEngine.Networking.UnityWebRequest: reads the local file that the path names.
using System.IO;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        readonly string path;
        public DownloadHandler downloadHandler { get; private set; }

        UnityWebRequest(string path)
        {
            this.path = path;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            Task<string> read = File.ReadAllTextAsync(path);
            downloadHandler = new DownloadHandler(read);
            return new UnityWebRequestAsyncOperation(read);
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        readonly Task read;

        internal UnityWebRequestAsyncOperation(Task read)
        {
            this.read = read;
        }

        public override bool isDone => read.IsCompleted;
    }

    public class DownloadHandler
    {
        readonly Task<string> read;

        internal DownloadHandler(Task<string> read)
        {
            this.read = read;
        }

        public string text => read.Result;
    }
}
