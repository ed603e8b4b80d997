/*
 * Lets UI clicks hit this Image only where its sprite is non-transparent. IsRaycastLocationValid
 * maps the screen point to a pixel of the sprite's texture and tests that pixel's alpha, so the
 * texture must be readable.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(Image))]
public class RaycastMask : MonoBehaviour, ICanvasRaycastFilter 
{
    private Image _image;
    private Sprite _sprite;

    private void Start()
    {
        _image = GetComponent<Image>();
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        _sprite = _image.sprite;
        var r = (RectTransform) transform;

        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, sp, eventCamera, out localPos);
        // Shifting by the pivot puts the origin at the rect's bottom-left, so localPos runs from 0
        // to width and from 0 to height.
        localPos = new Vector2(localPos.x + r.pivot.x * r.rect.width, localPos.y + r.pivot.y * r.rect.height);

        var rText = _sprite.textureRect;
        var rPos = r.rect;

        int x = 0, y = 0;

        switch (_image.type)
        {
            // Sliced images keep borders at texture scale and stretch only the middle. Points
            // inside a border map one-to-one, and the centre is rescaled between the borders.
            case Image.Type.Sliced:
                var border = _sprite.border;
                if (localPos.x < border.x) x = Mathf.FloorToInt(rText.x + localPos.x);
                else if (localPos.x > rPos.width - border.z) x = Mathf.FloorToInt(rText.x + rText.width - (rPos.width - localPos.x));
                else x = Mathf.FloorToInt(rText.x + border.x + ((localPos.x - border.x) / (rPos.width - border.x - border.z) * (rText.width - border.x - border.z)));
                if (localPos.y < border.y) y = Mathf.FloorToInt(rText.y + localPos.y);
                else if (localPos.y > rPos.height - border.w) y = Mathf.FloorToInt(rText.y + rText.height - (rPos.height - localPos.y));
                else y = Mathf.FloorToInt(rText.y + border.y + ((localPos.y - border.y) / (rPos.height - border.y - border.w) * (rText.height - border.y - border.w)));
                break;
            default:
                // Other image types map proportionally: rect width 200, texture rect x 0 and width
                // 100, and localPos.x 50 give x = 25.
                x = Mathf.FloorToInt(rText.x + rText.width * localPos.x / rPos.width);
                y = Mathf.FloorToInt(rText.y + rText.height * localPos.y / rPos.height);
                break;
        }

        // An unreadable texture makes GetPixel throw; the component then logs, removes itself and
        // reports a miss.
        try
        {
            return _sprite.texture.GetPixel(x, y).a > 0;
        }
        catch (UnityException e)
        {
            Debug.LogError("Mask texture not readable, set your sprite to Texture Type 'Advanced' and check 'Read/Write Enabled'");
            Debug.Log(e.Message);
            Destroy(this);
            return false;
        }
    }
}
