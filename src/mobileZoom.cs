/*
 * Pinch-zoom that resizes the chat text's maximum font size.
 */
using UnityEngine;
using UnityEngine.UI;

public class mobileZoom : MonoBehaviour {
    public Text chatText;
    public int zoomSpeed = 1;
    public int maxSize = 40;

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 2) {
            Touch touchZero = Input.GetTouch (0);
            Touch touchOne = Input.GetTouch (1);

            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            float difference = prevTouchDeltaMag - touchDeltaMag;

            // The cast truncates difference before the multiply. Fingers 200 apart last frame and
            // 180.6 apart now give 19.4, which becomes 19, so with zoomSpeed 1 the size drops by
            // 19. Spreading the fingers gives a negative difference, which grows the size.
            chatText.resizeTextMaxSize -= (int) difference * zoomSpeed;

            if (chatText.resizeTextMaxSize > maxSize) {
				chatText.resizeTextMaxSize = maxSize;
            }
        }
    }
}
