/*
 * Lets one finger pan and two fingers pinch-zoom an orthographic camera, only while the main game
 * UI is showing. Update tracks whether a pan or a pinch owns the touches, sends pinch frames to
 * ScaleCamera, and converts pan movement into world units for MoveCamera. Zoom is clamped to
 * sizeMin..sizeMax, and position is clamped to the min and max bounds on each axis.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour
{
    /// <summary>
    /// Slot 0 holds the previous pan position. When it is null there is no pan starting point, so
    /// the next one-finger frame only records one.
    /// </summary>
    Vector2?[] oldTouchPositions = { null, null };

    Vector2 oldTouchVector;

    public float sizeMax = 8;
    public float sizeMin = 6;
    public float sizeSpeed = 0.5f;

    public Camera camera;


    float oldTouchDistance;
    public float minX;
    public float maxX;

    public float minY;
    public float maxY;

    public float minZ;
    public float maxZ;

    Vector3 curTouchPosition = Vector3.zero;
    Vector3 curTouchPosition2 = Vector3.zero;

    float curSize;

    private enum TouchType
    {
        Default, One,Twos
    }

    TouchType curTouchType = TouchType.Default;
    private void Update()
    {
        if (UIManager.inst.CurUIType != UIType.UIMainGame) //如果不是游戏页面，停止滑动
            return;

        int nowType = 0;
        // Read from the camera every frame, so ScaleCamera starts from the clamped size and any
        // overshoot never builds up.
        curSize = camera.orthographicSize;

        // A pan ignores frames with more than one finger down. A pinch ignores every frame that
        // doesn't have exactly two, until all fingers are lifted.
        if (curTouchType == TouchType.One && Input.touchCount > 1)
        {
            return;
        }
        if(curTouchType == TouchType.Twos && Input.touchCount != 2 && Input.touchCount != 0)
        {
            return;
        }

        // Reached only when the current gesture allows it. Zero touches resets to Default, so
        // either gesture can start next.
        curTouchType = (TouchType)Input.touchCount;
        if (Input.touchCount == 0)
        {
            nowType = 0;
        }
        else if (Input.touchCount == 1)
        {
            nowType = 1;
            curTouchPosition = Input.GetTouch(0).position;
        }
        else
        {
            // A new finger starts the pinch from the positions of this frame.
            if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
            {
                curTouchPosition = Input.GetTouch(0).position;
                curTouchPosition2 = Input.GetTouch(1).position;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                ScaleCamera();
            }
            return;
        }

        if (nowType == 0)
        {
            oldTouchPositions[0] = null;
            oldTouchPositions[1] = null;
        }
        else if (nowType == 1)
        {
            if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
            {
                oldTouchPositions[0] = (Vector2)curTouchPosition;
                oldTouchPositions[1] = null;
            }

            else
            {
                var tempPos = (Vector2)curTouchPosition;
                // Converts pixels to world units, since the visible height is twice
                // orthographicSize. At size 6 on a screen 1200 pixels tall, a 100-pixel drag gives
                // 100*6/1200*2 = 1 unit. Old minus new moves the camera against the finger, so the
                // scene follows the finger.
                var nowPos = (oldTouchPositions[0] - tempPos) * camera.orthographicSize  / camera.pixelHeight * 2;

                MoveCamera(nowPos.Value);

                oldTouchPositions[0] = tempPos;
            }
        }
    }

    void ScaleCamera()
    {
        var tempPos = (Vector3)Input.GetTouch(0).position;
        var tempPos2 = (Vector3)Input.GetTouch(1).position;


        float theDis = Vector3.Distance(tempPos, tempPos2);
        //触摸前
        float theDis2 = Vector3.Distance(curTouchPosition, curTouchPosition2);

        // Spreading the fingers lowers the size, which zooms in. A 100-pixel increase in distance
        // with sizeSpeed 0.5 at 0.02 s per frame lowers the size by 1.
        curSize = curSize - (theDis - theDis2) * sizeSpeed * Time.deltaTime;
        Debug.Log(" curSize <" + curSize + ">");

        camera.orthographicSize = Mathf.Clamp(curSize, sizeMin, sizeMax);

        // Saved so the next moved frame measures only its own change in distance.
        curTouchPosition = tempPos;
        curTouchPosition2 = tempPos2;
    }

    void MoveCamera(Vector2 nowPos)
    {
        // TransformDirection turns the screen delta into the camera's own axes before each world
        // coordinate is clamped.
        var newPosition = this.transform.position + transform.TransformDirection(nowPos);

        transform.position = new Vector3(Mathf.Clamp(newPosition.x, minX, maxX), Mathf.Clamp(newPosition.y, minY, maxY), Mathf.Clamp(newPosition.z, minZ, maxZ));
    }

}
