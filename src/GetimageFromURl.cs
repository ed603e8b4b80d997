using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
/// <summary>
/// Shows Globals._UrlTexture full-screen under this object with a close button in the top-right
/// corner.
/// </summary>
public class GetimageFromURl : MonoBehaviour
{
    public string imageUrl;
    public int textureWidth = 256;
    public int textureHeight = 256;
    private GameObject rawImageObject;
    public Sprite closeimg;
    private GameObject imageObject;
    void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Globals.IsURLCall works as a one-shot flag: it fires URLActive once, then clears. Each
        // call adds a new overlay.
        if (Globals.IsURLCall)
        {
            Globals.URLActive(Globals._UrlTexture, false);
            Globals.IsURLCall = false;


        }
    }
    private void OnEnable()
    {
        // Subscribed only while enabled, so a disabled object builds no overlay.
        Globals.URLActive += ActiveDeatcive;

    }
    private void OnDisable()
    {
        Globals.URLActive -= ActiveDeatcive;


    }
    /// <summary>
    /// Stores the texture in Globals._UrlTexture only on success with a PNG or JPEG body. A 404
    /// clears it; other errors leave the last texture in place.
    /// </summary>
    IEnumerator DownloadImage()
    {
        using (UnityWebRequest webRequest = UnityWebRequestTexture.GetTexture(imageUrl))
        {
            yield return webRequest.SendWebRequest();

            if (webRequest.result == UnityWebRequest.Result.Success)
            {
                byte[] data = webRequest.downloadHandler.data;

                // Checks the file signature so an HTML error page served with status 200 is not
                // turned into a texture.
                if (IsJpg(data) || IsPng(data))
                {
                    Globals._UrlTexture = DownloadHandlerTexture.GetContent(webRequest);
                    print("Data Fetched From URL");
                }
            }
            else
            {
                if (webRequest.responseCode == 404)
                {
                    // Handle the 404 error here
                    Globals._UrlTexture = null;
                    Debug.Log("Error: Image not found (404)");
                }
                else if (webRequest.responseCode == 500)
                {
                    // Handle the 500 error here
                    Debug.Log("Error: Internal server error (500)");
                }
                else
                {
                    Debug.Log("Error: " + webRequest.error);
                }
            }
        }
    }

    /// <summary>
    /// Tests the first four signature bytes. The check needs more than 8 bytes in total.
    /// </summary>
    bool IsPng(byte[] data)
    {
        // Check if the data starts with the PNG signature
        return data.Length > 8 && data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47;
    }

    bool IsJpg(byte[] data)
    {
        // Check if the data starts with the JPEG signature
        return data.Length > 2 && data[0] == 0xFF && data[1] == 0xD8;
    }

    /// <summary>
    /// Builds a RawImage that fills the parent and shows txtre. The bool is not read.
    /// </summary>
    void ActiveDeatcive(Texture txtre, bool b)
    {
        // Create a new GameObject for the RawImage
        rawImageObject = new GameObject("RawImage1");
        rawImageObject.transform.SetParent(this.transform, false); // Make it a child of the current object (assuming this script is attached to the parent object)

        // Add RectTransform components to the RawImage and set its anchor to the entire parent world
        RectTransform rectTransform = rawImageObject.AddComponent<RectTransform>();
        rectTransform.SetParent(this.transform, false); // Make it a child of the current object (assuming this script is attached to the parent object)

        // Set the anchor to cover the entire parent world
        rectTransform.anchorMin = new Vector2(0, 0); // Set anchor to (0, 0)
        rectTransform.anchorMax = new Vector2(1, 1); // Set anchor to (1, 1)
        rectTransform.pivot = new Vector2(0.5f, 0.5f);
        rectTransform.anchoredPosition = Vector2.zero;
        // With anchors 0..1 a zero sizeDelta makes the rect exactly the size of the parent.
        rectTransform.sizeDelta = Vector2.zero;

        // Add the RawImage component to the GameObject
        RawImage rawImageComponent = rawImageObject.AddComponent<RawImage>();

        Texture2D texture = new Texture2D(textureWidth, textureHeight);
        rawImageComponent.texture = txtre;
        rawImageComponent.material = new Material(Shader.Find("UI/Default"));

        CreateButton();
    }

    void CreateButton()
    {
        // Create a new GameObject for the button
        GameObject buttonObject = new GameObject("DynamicButton");
        Button dynamicButton = buttonObject.AddComponent<Button>();
        // The button is a child of the overlay, so destroying the overlay removes the button with
        // it.
        buttonObject.transform.SetParent(rawImageObject.transform, false);
        GameObject text = new GameObject("Text");
        text.transform.SetParent(buttonObject.transform, false);
        text.AddComponent<Text>();
        buttonObject.AddComponent<Image>().sprite = closeimg;
        RectTransform rectTransform = buttonObject.GetComponent<RectTransform>();
        rectTransform.anchorMin = new Vector2(1, 1); // Set anchor to (1, 1)
        rectTransform.anchorMax = new Vector2(1, 1); // Set anchor to (1, 1)
        rectTransform.pivot = new Vector2(1, 1);
        rectTransform.anchoredPosition = new Vector2(-7,-3);
        // A 60x60 button set 7 units in from the right edge and 3 down from the top, pinned to the
        // top-right corner by its pivot.
        rectTransform.sizeDelta = new Vector2(60,60);
        dynamicButton.onClick.AddListener(OnButtonClick);
    }

    void OnButtonClick()
    {
         // Only the latest overlay is tracked in rawImageObject; earlier ones stay in place if
         // several were built.
         Destroy(rawImageObject);
        print("Destroy");
        Globals._UrlTexture = null;

    }

    void CreateImage()
    {
        // Create a new GameObject for the Image
        imageObject = new GameObject("DynamicImage");
        Image Im  = imageObject.AddComponent<Image>();
        // Get the RectTransform of the Image and set its anchor to the entire parent world
        RectTransform rectTransform = imageObject.GetComponent<RectTransform>();
        rectTransform.SetParent(this.transform, false); // Make it a child of the current object (assuming this script is attached to the parent object)

        // Set the anchor to cover the entire parent world
        rectTransform.anchorMin = new Vector2(0, 0); // Set anchor to (0, 0)
        rectTransform.anchorMax = new Vector2(1, 1); // Set anchor to (1, 1)
        rectTransform.pivot = new Vector2(0.5f, 0.5f);
        rectTransform.anchoredPosition = Vector2.zero;
        rectTransform.sizeDelta = Vector2.zero;
        // The colour is fully transparent, so this image would take raycasts without showing
        // anything.
        Im.color = new Color(0,0,0,0);
    }
}
