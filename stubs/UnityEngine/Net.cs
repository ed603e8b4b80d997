// A plain stand-in for the Unity engine, for building and running the terminal's scripts without Unity:
// scene loading (performed by the host at the end of the frame), web requests over real HTTP, and the
// asset bundle calls (there are no bundles: loading one fails with an error).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal Scene(string name, int index) { this.name = name; buildIndex = index; }
        public string name { get; }
        public int buildIndex { get; }
        /// <summary>
        /// True only for the scene named as the active one, so a scene loaded additively reads as
        /// not loaded, unlike Unity.
        /// </summary>
        public bool isLoaded => name == Engine.sceneName;
    }

    /// <summary>Loads are recorded and performed by the host at the end of the frame (see Host.SceneBuilder).</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene(Engine.sceneName, Engine.sceneIndex);

        static string Name(int index)
        {
            if (index >= 0 && index < Engine.sceneNames.Count) return Engine.sceneNames[index];
            Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
            return null;
        }
        static AsyncOperation Request(string name, LoadSceneMode mode, bool async)
        {
            if (name == null) return null;
            if (Engine.sceneNames.Count > 0 && !Engine.sceneNames.Contains(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = async ? new AsyncOperation() : null;
            Engine.RequestLoad(name, mode, op);
            return op;
        }
        public static void LoadScene(string sceneName) => Request(sceneName, LoadSceneMode.Single, false);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Request(sceneName, mode, false);
        public static void LoadScene(int sceneBuildIndex) => Request(Name(sceneBuildIndex), LoadSceneMode.Single, false);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Request(Name(sceneBuildIndex), mode, false);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Request(sceneName, LoadSceneMode.Single, true);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Request(sceneName, mode, true);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Request(Name(sceneBuildIndex), LoadSceneMode.Single, true);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => Request(Name(sceneBuildIndex), mode, true);
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes;
        public byte[] data => bytes;
        public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);
        /// <summary>Takes the body; an error text means it could not use it.</summary>
        internal virtual string Receive(byte[] data) { bytes = data; return null; }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler { }
    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D tex;
        internal override string Receive(byte[] data) { bytes = data; tex = new Texture2D(2, 2); return null; }
        /// <summary>A blank texture (no image decoding here).</summary>
        public static Texture2D GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerTexture)?.tex;
    }
    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        public AssetBundle assetBundle => null;
        internal override string Receive(byte[] data) { bytes = data; return "The downloaded data is not an asset bundle (asset bundles are not supported here)."; }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    /// <summary>Real HTTP through HttpClient (file:// and plain paths read the file); done on a later frame.</summary>
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        static readonly HttpClient http = new HttpClient();
        internal static readonly List<UnityWebRequestAsyncOperation> running = new List<UnityWebRequestAsyncOperation>();
        Task task;
        UnityWebRequestAsyncOperation op;
        // Set by the worker task, read on the main thread once it has finished.
        long code; string err; Result res = Result.InProgress; byte[] body;

        UnityWebRequest(string url, DownloadHandler downloadHandler) { this.url = url; this.downloadHandler = downloadHandler; }

        public string url { get; }
        public DownloadHandler downloadHandler { get; }
        public bool isDone { get; private set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, new DownloadHandlerBuffer());
        internal static UnityWebRequest Get(string uri, DownloadHandler handler) => new UnityWebRequest(uri, handler);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call hands back the first operation, where Unity throws for a request that
            // was already sent.
            if (op != null) return op;
            op = new UnityWebRequestAsyncOperation { webRequest = this };
            task = Task.Run(Fetch);
            lock (running) running.Add(op);
            return op;
        }

        async Task Fetch()
        {
            try
            {
                if (url != null && (url.StartsWith("file://") || !url.Contains("://")))
                {
                    string path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
                    if (File.Exists(path)) { body = File.ReadAllBytes(path); res = Result.Success; }
                    else { err = "Cannot connect to destination host"; res = Result.ConnectionError; }
                    return;
                }
                using var resp = await http.GetAsync(url);
                code = (long)resp.StatusCode;
                body = await resp.Content.ReadAsByteArrayAsync();
                if (resp.IsSuccessStatusCode) res = Result.Success;
                else { res = Result.ProtocolError; err = "HTTP/1.1 " + code + " " + resp.ReasonPhrase; }
            }
            catch (Exception x) { res = Result.ConnectionError; err = x is HttpRequestException || x is TaskCanceledException ? "Cannot connect to destination host" : x.Message; }
        }

        /// <summary>Called by the frame loop: finishes requests whose worker is done.</summary>
        internal static void Poll()
        {
            UnityWebRequestAsyncOperation[] ops;
            lock (running) ops = running.ToArray();
            foreach (var o in ops)
            {
                var r = o.webRequest;
                if (!r.task.IsCompleted) continue;
                lock (running) running.Remove(o);
                r.responseCode = r.code; r.error = r.err; r.result = r.res;
                if (r.res == Result.Success && r.downloadHandler != null)
                {
                    var e = r.downloadHandler.Receive(r.body);
                    if (e != null) { r.result = Result.DataProcessingError; r.error = e; }
                }
                else if (r.downloadHandler != null) r.downloadHandler.bytes = r.body;
                r.isDone = true;
                o.Finish();
            }
        }
        /// <summary>
        /// Does nothing, where Unity frees the request's native resources and aborts it if it is
        /// still running.
        /// </summary>
        public void Dispose() { }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => UnityWebRequest.Get(uri, new DownloadHandlerTexture());
    }
    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri, uint crc) => UnityWebRequest.Get(uri, new DownloadHandlerAssetBundle());
    }
}

namespace UnityEngine
{
    /// <summary>The old web class, over UnityWebRequest.</summary>
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest req;
        readonly UnityWebRequestAsyncOperation op;
        WWW(UnityWebRequest r) { req = r; op = r.SendWebRequest(); }
        /// <summary>
        /// The version is ignored and nothing is cached; the request always goes through the asset
        /// bundle handler, which fails here, so assetBundle stays null.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(UnityWebRequestAssetBundle.GetAssetBundle(url, 0));
        public override bool keepWaiting => !op.isDone;
        public string error => req.isDone && req.result != UnityWebRequest.Result.Success ? req.error : null;
        public AssetBundle assetBundle => null;
        public void Dispose() => req.Dispose();
    }

    /// <summary>There are no asset bundles here: nothing loads and nothing is cached.</summary>
    public sealed class AssetBundle : Object
    {
        public T LoadAsset<T>(string name) where T : Object => null;
        public string[] GetAllScenePaths() => new string[0];
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public static class Caching
    {
        public static bool ready => true;
        /// <summary>
        /// Always false, as nothing is ever cached here.
        /// </summary>
        public static bool IsVersionCached(string url, int version) => false;
    }
}
