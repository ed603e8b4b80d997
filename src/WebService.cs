/*
 * Offers an in-app-browser style API and a URL entry field. Start hides URLIP and OpenLINK shows
 * it. OK reads the entered text from a child of the field and passes it to OpenURL, which hides
 * the field again and calls the static overload with CreateDefaultOptions. OpenLocalFile and
 * LoadHTML forward to their overloads the same way.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;
using System.IO;
using TMPro;

public class WebService : MonoBehaviour
{
    public TMP_InputField URLIP;
    /// <summary>
    /// Display settings passed to the static open methods; U1 marshalling sends each bool as a
    /// single byte when the struct crosses into unmanaged code.
    /// </summary>
    public struct DisplayOptions
    {
        public string pageTitle;
        public string backButtonText;
        public string barBackgroundColor;
        public string textColor;
        public string browserBackgroundColor;
        public string loadingIndicatorColor;
        [MarshalAs(UnmanagedType.U1)]
        public bool displayURLAsPageTitle;
        [MarshalAs(UnmanagedType.U1)]
        public bool hidesTopBar;
        [MarshalAs(UnmanagedType.U1)]
        public bool pinchAndZoomEnabled;
        [MarshalAs(UnmanagedType.U1)]
        public bool shouldUsePlaybackCategory;
        [MarshalAs(UnmanagedType.U1)]
        public bool shouldStickToPortrait;
        [MarshalAs(UnmanagedType.U1)]
        public bool shouldStickToLandscape;
        [MarshalAs(UnmanagedType.U1)]
        public bool androidBackButtonCustomBehaviour;
        [MarshalAs(UnmanagedType.U1)]
        public bool mixedContentCompatibilityMode;

        [MarshalAs(UnmanagedType.U1)]
        public bool webContentsDebuggingEnabled;

        [MarshalAs(UnmanagedType.U1)]
        public bool shouldUseWideViewPort;

        [MarshalAs(UnmanagedType.U1)]
        public bool hidesDefaultSpinner;

        [MarshalAs(UnmanagedType.U1)]
        public bool hidesHistoryButtons;

        [MarshalAs(UnmanagedType.U1)]
        public bool setLoadWithOverviewMode;

        public string historyButtonsFontSize;
        public string titleFontSize;
        public string titleLeftRightPadding;
        public string backButtonFontSize;
        public string backButtonLeftRightMargin;
        public string historyButtonsSpacing;
    }

    /// <summary>
    /// Only displayURLAsPageTitle is set; all other fields keep their defaults, null for strings
    /// and false for bools.
    /// </summary>
    static DisplayOptions CreateDefaultOptions()
    {
        return new DisplayOptions
        {
            displayURLAsPageTitle = false
        };
    }

    void Start()
    {
        URLIP.gameObject.SetActive(false);
    }

    /// <summary>
    /// Path.Combine returns path2 alone when it is rooted, so leading separators are trimmed first.
    /// For example, "web" and "/index.html" combine to "web/index.html" on Unix.
    /// </summary>
    static string PathCombine(string path1, string path2)
    {
        if (Path.IsPathRooted(path2))
        {
            path2 = path2.TrimStart(Path.DirectorySeparatorChar);
            path2 = path2.TrimStart(Path.AltDirectorySeparatorChar);
        }

        return Path.Combine(path1, path2);
    }

    public void OpenLINK()
    {
        URLIP.gameObject.SetActive(true);
    }

    public void OK()
    {
        // The text is read from the field's first child's third child as a TMP_Text, not from
        // URLIP.text, so the prefab hierarchy must keep that order.
        OpenURL(URLIP.transform.GetChild(0).GetChild(2).GetComponent<TMP_Text>().text);
    }
    public void OpenURL(string URL)
    {
        URLIP.gameObject.SetActive(false);
        print(URL);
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
        return false;
    }

    public static void OpenURL(string URL, DisplayOptions displayOptions)
    {

    }

    public static void OpenLocalFile(string filePath, DisplayOptions displayOptions)
    {

    }

    public static void LoadHTML(string HTML, DisplayOptions options)
    {

    }

    public static void CloseBrowser()
    {

    }

    public static void ExecuteJS(string JSCommand)
    {

    }

    public static bool CanGoBack()
    {
        return false;
    }

    public static bool CanGoForward()
    {
        return false;
    }

    public static void GoBack()
    {

    }

    public static void GoForward()
    {

    }

    public static void ClearCache()
    {

    }
}
