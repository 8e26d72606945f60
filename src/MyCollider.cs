/*
 * On each left click, maps the mouse position through the target camera into the parent's local
 * space, reads the sprite texture's pixel at that point and logs whether its alpha is zero.
 */
using UnityEngine;

public class MyCollider : MonoBehaviour
{
    public UISprite m_sprite;

    public Camera m_targetCamera;

    int m_iLeftTop, m_iRightTop, m_iLeftBottom, m_iRightBottom;
    Texture2D m_texture2D;
    // Use this for initialization
    void Start()
    {
        m_texture2D = (Texture2D)(m_sprite.mainTexture);
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            Vector3 clickPosition = Input.mousePosition;
            Debug.Log(clickPosition);
            Vector3 worldPosition = m_targetCamera.ScreenToWorldPoint(clickPosition);
            Debug.Log(worldPosition);
            Vector3 ImagePosition = transform.parent.InverseTransformPoint(worldPosition);
            Debug.Log(ImagePosition);

            // Local coordinates are truncated and used directly as pixel indices, so a local point
            // of (12.7, 3.2) samples pixel (12, 3).
            Color ImagePixel = m_texture2D.GetPixel((int)ImagePosition.x, (int)ImagePosition.y);
            if (ImagePixel.a == 0)
            {
                Debug.Log("chlick!");
            }
            else
            {
                Debug.Log(ImagePixel.a);
            }
        }
    }
}
