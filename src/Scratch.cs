/*
 * Runs a scratch card. Start makes an editable copy of the cover texture and loads the colours of
 * the revealed artwork once into a static array. DoScratch paints the cover at the pointer and
 * adds to a painted-pixel counter; once more than half the pixels are counted, it reveals the full
 * artwork. DoAutoScratch reveals the artwork after 3 s. Both paths fill in the artwork column by
 * column in SetScratchedTexture, which fires OnScrachComplete at the end. Five seconds later,
 * ResetTexture restores the cover and reopens buying.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

/// <summary>
/// Holds a list of sub-scheme strings. Because a struct copies the list reference, copies share one
/// list.
/// </summary>
public struct Scheme
{
    public List<string> subSchemes;

    public Scheme(List<string> subSchemes)
    {
        this.subSchemes = subSchemes;
    }
}

public class Scratch : MonoBehaviour
{
    /// <summary>
    /// Invoked by SetScratchedTexture when the reveal finishes. DoAutoScratch adds a listener that
    /// removes all listeners, including itself, after it runs.
    /// </summary>
    public UnityEvent OnScrachComplete;
    public Texture2D texture;
    //this is a scratched plate with scrath pixel color
    public Texture2D scratchedTexture;
    //this is the object which we have to scratch
    public UnityEngine.UI.Image objectTobePainted;
    public UnityEngine.UI.Image backImage;
    public int brushSize;
    public Color paintColor;
    public Text subSchemeText;
    public Text resultText;
    public Text mrpText;
    public AudioSource scratchAudio;
    public AudioSource autoScratchAudio;
    public AudioSource winAudio;

    public static Scratch obj;
    /// <summary>
    /// Static and filled only by the first Start that finds it null, so every instance shares the
    /// first scratchedTexture's pixels.
    /// </summary>
    public static Color[] colors;

    string subScheme;
    Texture2D objectTobePaintedTexture;

    double totalPixels;
    double progress;

    /// <summary>
    /// The setter copies the value into the on-screen text as well.
    /// </summary>
    public string SubScheme {
        get {
            return subScheme;
        }
        set {
            subScheme = value;
            subSchemeText.text = subScheme;
        }
    }

    /// <summary>
    /// Width × height of the cover copy.
    /// </summary>
    int texturePixelsCount;
    /// <summary>
    /// Passed by ref to PainTexture, which adds to it. DoScratch compares it with half of
    /// texturePixelsCount, so it is a pixel count rather than a percentage.
    /// </summary>
    int completedPercentage;

    void Start()
    {
        obj = this;
        //gets the sprite rectangle for creating a 2d texture
        Rect rect = objectTobePainted.sprite.rect;
        //gets the pivot for creating a 2d texture for our objectTobePainted
        Vector2 pivot = objectTobePainted.sprite.pivot;
        //initialize our 2d texture with the size and format of the original texture
        objectTobePaintedTexture = new Texture2D(texture.width, texture.height, texture.format, false);
        //copy our original texture to an image/rawimage texture in memory
        GraphicsExtensions.CopyTexture(texture, objectTobePaintedTexture);
        //metadata from objectTobePainted is copied over
        objectTobePainted.sprite = Sprite.Create(objectTobePaintedTexture, rect, pivot);

        texturePixelsCount = objectTobePaintedTexture.GetPixels().Length;

        if (colors == null)
        {
            colors = scratchedTexture.GetPixels();
        }
    }

    public IEnumerator DoAutoScratch()
    {
        yield return new WaitForSeconds(3);
        completedPercentage = 0;
        OnScrachComplete.AddListener(() => 
        {
            ScratchMainScript.mainScript.totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
            Globals.TotalBet = 0;
            StartCoroutine(ResetTexture());
            OnScrachComplete.RemoveAllListeners();
        });
        // Auto mode skips the step that clears every pixel, and the isWin flag reaches
        // SetScratchedTexture so the win sound can play.
        ClearTexture(ref objectTobePaintedTexture, Globals.TotalWin > 0, true);
    }

    public void DoScratch()
    {
        // A zero-length 2D raycast returns the collider under the pointer, if any.
        RaycastHit2D rayhit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

        if (rayhit && !AutoSpinControler.thisObj.loop)
        {
            // An empty result text means no card has been bought yet.
            if (resultText.text == "")
            {
                MessageBox.Show("Please click on buy button to perform scratch");
                return;
            }


            // For a 100×100 cover, the card completes once the counter passes 5000 painted pixels.
            // The ScratchCompleted flag stops later clicks from painting or completing again.
            if (completedPercentage > texturePixelsCount / 2 && !ScratchMainScript.ScratchCompleted)
            {
                ScratchMainScript.mainScript.totalWinText.text = Globals.ConvertToDisplayMoney(Globals.TotalWin);
                completedPercentage = 0;
                ClearTexture(ref objectTobePaintedTexture, Globals.TotalWin > 0);
                Globals.TotalBet = 0;
                StartCoroutine(ResetTexture());
                ScratchMainScript.ScratchCompleted = true;
               
            }
            else if(!ScratchMainScript.ScratchCompleted)
            {
                scratchAudio.Play();
                Vector2 pixelUV = new Vector2();
                // The hit point is turned into 0–1 coordinates across the collider's bounds. For
                // example, a hit 25% of the way from the left edge gives x = 0.25.
                pixelUV.x = (rayhit.point.x - rayhit.collider.bounds.min.x) / rayhit.collider.bounds.size.x;
                pixelUV.y = (rayhit.point.y - rayhit.collider.bounds.min.y) / rayhit.collider.bounds.size.y;

                objectTobePaintedTexture.PainTexture(pixelUV, brushSize, paintColor, ref completedPercentage);
            }
            
        }
    }

    /// <summary>
    /// Waits 5 s and re-enables buying unless the autospin flag is set. It then clears the result
    /// text, copies the original cover back over the edited texture, clears bets and turns
    /// interaction back on.
    /// </summary>
    public IEnumerator ResetTexture()
    {
        yield return new WaitForSeconds(5);
        {
            if (!AutoSpinControler.thisObj.flag)
                ScratchMainScript.mainScript.buyButton.interactable = true;
        }
        resultText.text = "";
        GraphicsExtensions.CopyTexture(texture, objectTobePaintedTexture);
        ScratchMainScript.mainScript.ClearBets();
        Globals.boolInteractable = true;
        Globals.GetLastDraw();
        Globals.RestartBroadcastReseiver(false);
    }

    /// <summary>
    /// The texture parameter hides the field of the same name; both call sites pass that field. The
    /// manual path makes every pixel transparent and applies the change before the reveal starts.
    /// </summary>
    public void ClearTexture(ref Texture2D texture, bool isWin = false, bool isAuto = false)
    {
        if (!isAuto)
        {
            for (int x = 0; x < texture.width; x++)
            {
                for (int y = 0; y < texture.height; y++)
                {
                    texture.SetPixel(x, y, Color.clear);
                }

            }
            texture.Apply();
            StartCoroutine(SetScratchedTexture());
        }
        else
        {
            StartCoroutine(SetScratchedTexture(isWin, true));
        }
    }

    /// <summary>
    /// Copies the cached artwork into the cover one column at a time. colors[y * width + x] assumes
    /// scratchedTexture has the same size as the cover. The auto reveal yields every 10 columns and
    /// the manual reveal every 100, so the auto reveal plays out over more frames.
    /// </summary>
    public IEnumerator SetScratchedTexture(bool isWin = false, bool isAuto = false)
    {
        if (isAuto)
        {
            autoScratchAudio.Play();
        }
        for (int x = 0; x < objectTobePaintedTexture.width; x++)
            {
                for (int y = 0; y < objectTobePaintedTexture.height; y++)
                {
                    objectTobePaintedTexture.SetPixel(x, y, colors[y * objectTobePaintedTexture.width + x]);
                }
                if (isAuto)
                {
                    if (x % 10 == 0)
                        yield return new WaitForEndOfFrame();
                }
                else
                {
                    if (x % 100 == 0)
                        yield return new WaitForEndOfFrame();
                }
                // Apply runs once per column, so the revealed part shows while the coroutine is
                // still going.
                objectTobePaintedTexture.Apply();
            }

            autoScratchAudio.Stop();
            // OnScrachComplete fires only after the last column is written.
            OnScrachComplete.Invoke();
            if (isWin)
            {
                winAudio.Play();
            }
    }
}
