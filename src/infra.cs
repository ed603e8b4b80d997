using System;
using System.IO;
using UnityEngine;
using System.Runtime.InteropServices;

public class infra : MonoBehaviour {

#if UNITY_IPHONE && !UNITY_EDITOR
    [DllImport("__Internal")]
    private static extern void open_url(string url, DisplayOptions displayOptions);

    [DllImport("__Internal")]
    private static extern void open_local_html(string filePath, DisplayOptions displayOptions);

    [DllImport("__Internal")]
    private static extern void load_html(string html, DisplayOptions options);

    [DllImport("__Internal")]
    private static extern void close_browser();

    [DllImport("__Internal")]
    private static extern bool is_browser_showing();

    [DllImport("__Internal")]
    private static extern void execute_js(string js);

    [DllImport("__Internal")]
    private static extern bool browser_canGoBack();

    [DllImport("__Internal") ]
    private static extern bool browser_canGoForward();

    [DllImport("__Internal")]
    private static extern void browser_goBack();

    [DllImport("__Internal")]
    private static extern void browser_goForward();

    [DllImport("__Internal")]
    private static extern void clearCache();
#endif

	public struct DisplayOptions {

        public string pageTitle;
        public string backButtonText;
        public string barBackgroundColor;
        public string textColor;
        public string browserBackgroundColor;
        public string loadingIndicatorColor;
        [MarshalAs(UnmanagedType.U1)] public bool displayURLAsPageTitle;
        [MarshalAs(UnmanagedType.U1)] public bool hidesTopBar;
        [MarshalAs(UnmanagedType.U1)] public bool pinchAndZoomEnabled;
        [MarshalAs(UnmanagedType.U1)] public bool shouldUsePlaybackCategory;
        [MarshalAs(UnmanagedType.U1)] public bool shouldStickToPortrait;
        [MarshalAs(UnmanagedType.U1)] public bool shouldStickToLandscape;
        [MarshalAs(UnmanagedType.U1)] public bool androidBackButtonCustomBehaviour;
        [MarshalAs(UnmanagedType.U1)] public bool mixedContentCompatibilityMode;
        [MarshalAs(UnmanagedType.U1)] public bool webContentsDebuggingEnabled;
        [MarshalAs(UnmanagedType.U1)] public bool shouldUseWideViewPort;
        [MarshalAs(UnmanagedType.U1)] public bool hidesDefaultSpinner;
        [MarshalAs(UnmanagedType.U1)] public bool hidesHistoryButtons;
        [MarshalAs(UnmanagedType.U1)] public bool setLoadWithOverviewMode;
        public string historyButtonsFontSize;
        public string titleFontSize;
        public string titleLeftRightPadding;
        public string backButtonFontSize;
        public string backButtonLeftRightMargin;
        public string historyButtonsSpacing;
    }

    private static DisplayOptions CreateDefaultOptions()
	{
        DisplayOptions options = new DisplayOptions();
        options.displayURLAsPageTitle = false;

        return options;
    }

    public void setbrowserReq()
    {
        Client.clientObj.setbrowserReq();
    }


    private static string PathCombine(string path1, string path2)
	{
		if(Path.IsPathRooted(path2)){
			path2 = path2.TrimStart(Path.DirectorySeparatorChar);
			path2 = path2.TrimStart(Path.AltDirectorySeparatorChar);
		}
		return Path.Combine(path1, path2);
	}

	public static void OpenURL(string URL)
	{
        OpenURL(URL, CreateDefaultOptions());
    }

    public static void OpenLocalFile(string fileName)
    {
        OpenLocalFile(fileName, CreateDefaultOptions());
    }

    public static void LoadHTML(string HTML)
    {
        LoadHTML(HTML, CreateDefaultOptions());
    }

	public static bool IsInAppBrowserOpened()
	{
    #if UNITY_IPHONE && !UNITY_EDITOR
        return is_browser_showing();
    #endif

		return false;
	}

	public static void OpenURL(string URL, DisplayOptions displayOptions)
	{
        #if (UNITY_IPHONE || UNITY_ANDROID) && !UNITY_EDITOR
        #endif
	}


	public static void OpenLocalFile(string filePath, DisplayOptions displayOptions)
	{
        #if (UNITY_IPHONE || UNITY_ANDROID) && !UNITY_EDITOR
        #endif
	}

	public static void LoadHTML(string HTML, DisplayOptions options)
	{
        #if (UNITY_IPHONE || UNITY_ANDROID) && !UNITY_EDITOR
        #endif
	}


	public static void CloseBrowser()
	{
    #if UNITY_IPHONE && !UNITY_EDITOR
        close_browser();
    #endif 
	}


	public static void ExecuteJS(string JSCommand)
	{
    #if UNITY_IPHONE && !UNITY_EDITOR
        execute_js(JSCommand);
    #endif
    }


	public static bool CanGoBack()
	{
    #if UNITY_IPHONE && !UNITY_EDITOR
        return browser_canGoBack();
    #endif


		return false;
	}

    public static bool CanGoForward()
	{
    #if UNITY_IPHONE && !UNITY_EDITOR
        return browser_canGoForward();
    #endif


		return false;
	}

    public static void GoBack()
	{
    #if UNITY_IPHONE && !UNITY_EDITOR
        browser_goBack();
    #endif
    }

    public static void GoForward()
	{
    #if UNITY_IPHONE && !UNITY_EDITOR
        browser_goForward();
    #endif
	}

	public static void ClearCache()
	{
    #if UNITY_IPHONE && !UNITY_EDITOR
        clearCache();
    #endif
    }
}
