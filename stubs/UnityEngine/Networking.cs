// Stands in for Unity's UnityEngine.Networking.UnityWebRequest: reads the local file that the path names.
using System.IO;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        readonly string path;
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        UnityWebRequest(string path)
        {
            this.path = path;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        // 本地文件读完即完成, 协程下一帧继续
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A missing file throws here at once, instead of ending as a failed request.
            downloadHandler.text = File.ReadAllText(path);
            return new UnityWebRequestAsyncOperation();
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class DownloadHandler
    {
        public string text { get; internal set; }
    }
}
