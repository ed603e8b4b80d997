/*
 * Checks a remotely published version number, then downloads a platform-specific asset bundle and
 * opens the scene in it whose name matches levelName. Start runs CheckGameVersion and then
 * LoadTheScene through a wrapper coroutine, so the bundle is requested only after the version step
 * has finished or stopped early. The static version field is shared state: it starts at 1, is
 * overwritten by the MajorVersion read from a VersionSO asset, and is then used as the cache
 * version for the scene bundle. Progress text and wait times go to a CountdownManager found on the
 * same GameObject.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;


    public class LoadScene : MonoBehaviour
    {
        /// <summary>
        /// Static, so every LoadScene instance shares it; if the version check fails it keeps its
        /// last value, which is 1 on a first run.
        /// </summary>
        static int version = 1;
        public string AssetBundleName;
        public string levelName; // Name of the scene you want to load

        private string WindowsBundleurl = "https://downloads.example/windows-bundle";
        private string AndroidBundleurl = "https://downloads.example/android-bundle";
        private string VersionBundleurl = "https://downloads.example/version-bundle";

        /// <summary>
        /// Seconds the last network step took, measured with realtimeSinceStartup so timeScale does
        /// not affect it; the version check and the first-time bundle download both write it.
        /// </summary>
        float DonwloadContentCheckingTime;

        /// <summary>
        /// Holds the bundle from a first-time download, which is kept after the scene starts
        /// loading.
        /// </summary>
        AssetBundle assetBundle;
        private float downloadStartTime;

        private CountdownManager countdownManager;
        public TMP_Text texl;

        StringBuilder str;
        void Start()
        {
            // Must be set before the coroutines below run, because they write ProgressSting and
            // start countdowns on this component.
            countdownManager = GetComponent<CountdownManager>();
            StartCoroutine(ExecuteCoroutinesSequentially());
        }

        private IEnumerator ExecuteCoroutinesSequentially()
        {
            // Yielding on a nested StartCoroutine waits for it to end, including an early yield
            // break, so the scene download always follows the version step whatever its result.
            yield return StartCoroutine(CheckGameVersion());
            // The Android URL is passed on Android, the Windows URL elsewhere.
            yield return StartCoroutine(LoadTheScene(Application.platform == RuntimePlatform.Android ? AndroidBundleurl : WindowsBundleurl));
        }

        private IEnumerator CheckGameVersion()
        {
            // This first request only checks that the version URL answers and its body is not
            // used; the bundle itself is fetched again below with crc 0, which skips the checksum
            // test.
            UnityWebRequest www = UnityWebRequest.Get(VersionBundleurl);
            float startTime = Time.realtimeSinceStartup;
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.LogError("UnityWebRequest error: " + www.error);
                countdownManager.ProgressSting = "UnityWebRequest error: " + www.error;
                // Leaving here skips the countdown and leaves version unchanged.
                yield break; // Exit the coroutine when there's a network error
            }

            countdownManager.ProgressSting = "Check version....";
            UnityWebRequest downloadRequest = UnityWebRequestAssetBundle.GetAssetBundle(VersionBundleurl, 0);

            yield return downloadRequest.SendWebRequest();
            if (downloadRequest.isNetworkError || downloadRequest.isHttpError)
            {
                Debug.LogError("UnityWebRequest error after download: " + downloadRequest.error);
                countdownManager.ProgressSting = "UnityWebRequest error after download: " + downloadRequest.error;
                yield break; // Exit the coroutine when there's a network error after download
            }

            countdownManager.ProgressSting = "Check downloadHandler....";
            DownloadHandlerAssetBundle downloadHandler = downloadRequest.downloadHandler as DownloadHandlerAssetBundle;
            countdownManager.ProgressSting = "Get downloadHandler....";
            // The handler's assetBundle is null when the response is not a loadable bundle, and
            // the next check handles that case.
            AssetBundle assetBundle = downloadHandler.assetBundle;

            countdownManager.ProgressSting = "Get AssetBundle....";
            if (assetBundle != null)
            {
                countdownManager.ProgressSting = "Get VersionSO....";
                VersionSO versionSO = assetBundle.LoadAsset<VersionSO>("VersionSO");
                // When no VersionSO was found, nothing follows the dots in this message.
                countdownManager.ProgressSting = "Check Found  ...." + (versionSO != null ? versionSO.MinVersion.ToString()+"   " + versionSO.MajorVersion.ToString() : "");
                if (versionSO != null)
                {
                    Debug.Log("Version: " + versionSO.MinVersion.ToString()+"   " + versionSO.MajorVersion.ToString());
                    // Only MajorVersion feeds the cache version; MinVersion is only shown and
                    // logged.
                    version = versionSO.MajorVersion; // Store the loaded number for later use
                }
                else
                {
                    countdownManager.ProgressSting = "VersionSO not found in the AssetBundle.";
                    Debug.LogError("VersionSO not found in the AssetBundle.");
                }

                // Unload(false) frees the bundle but keeps loaded objects, and the version number
                // has already been copied into an int.
                assetBundle.Unload(false);
            }
            else
            {
                countdownManager.ProgressSting = "Failed to load the AssetBundle.";
                Debug.LogError("Failed to load the AssetBundle.");
            }

            // Measure the end time and calculate the total download time.
            float endTime = Time.realtimeSinceStartup;
            DonwloadContentCheckingTime = endTime - startTime;
            // The countdown gets the time this check took, for example 1.8 seconds if the two
            // requests took that long together.
            yield return StartCoroutine(countdownManager.StartCountdown(DonwloadContentCheckingTime));
        }

        protected IEnumerator LoadTheScene(string url)
        {
            // Check if the asset is cached or not

            print("Load Scene version "+version.ToString());

            countdownManager.ProgressSting = "Download Game Scene ...." + version.ToString();
            // Bundles are cached per URL and version, so a new MajorVersion on the server forces a
            // download here, while an unchanged version takes the cached branch.
            if (!Caching.IsVersionCached(url, version))
            {
                // Start the timer and download the AssetBundle from the specified URL.
                float startTime = Time.realtimeSinceStartup;
                // LoadFromCacheOrDownload stores the result under this URL and version, so the
                // next launch with the same version goes to DownloadAndCache instead.
                WWW www = WWW.LoadFromCacheOrDownload(url, version);
                yield return www;
                assetBundle = www.assetBundle;
                www.Dispose();

                // Measure the end time and calculate the total download time.
                float endTime = Time.realtimeSinceStartup;
                DonwloadContentCheckingTime = endTime - startTime;
                Debug.Log("AssetBundle downloaded in " + DonwloadContentCheckingTime + " seconds.");

                if (assetBundle != null)
                {
                    string[] scenePaths = assetBundle.GetAllScenePaths();

                    foreach (string path in scenePaths)
                    {
                        Debug.Log(path);
                        // Get the scene name without the extension using string manipulation
                        string[] splitt = path.Split('/');
                        // Keeps the text before the first dot of the last path segment, so
                        // Assets/Scenes/Main.unity gives Main; a file name that contains dots is
                        // cut at the first one.
                        string[] scenename = splitt[splitt.Length - 1].Split('.');
                        string scenerepale = scenename[0];

                        // Load the scene asynchronously
                        if (scenerepale == levelName)
                        {
                            // The one-second countdown runs before the matching scene starts
                            // loading; other scenes are skipped, and if none match, no scene is
                            // loaded.
                            yield return StartCoroutine(countdownManager.StartCountdown(1));
                            SceneManager.LoadSceneAsync(scenerepale);
                        }
                    }
                }
            }
            else
            {
                // Asset is already cached, you can load it directly
                Debug.Log("Asset Already Cached...");
                // Started without yield, so LoadTheScene ends at once while this coroutine goes on
                // by itself.
                StartCoroutine(DownloadAndCache(url));
            }
        }

        IEnumerator DownloadAndCache(string url)
        {
            // Polls once per frame until the cache system can be read.
            while (!Caching.ready)
            {
                yield return null;
            }

            using (WWW www = WWW.LoadFromCacheOrDownload(url, version))
            {
                yield return www;

                if (www.error != null)
                {
                    Debug.LogError("WWW download had an error: " + www.error);
                }
                else
                {
                    AssetBundle bundle = www.assetBundle;
                    // The scene is chosen only by levelName, so that name must match a scene in
                    // the bundle just loaded.
                    AsyncOperation asyncOperation = SceneManager.LoadSceneAsync(levelName);
                    yield return asyncOperation;

                    // Now, you can unload the AssetBundle when you're done using its resources
                    bundle.Unload(false);
                }
            }
        }
    }
