/*
 * Runs one vertical selector wheel. A drag on this object's tk2dUIItem scrolls every button in
 * buttonlist, a release leaves a decaying fling, and once that stops the current target eases onto
 * targetY. Buttons that pass maxUp or maxDown jump one full cycle so the list loops, and
 * FreshButtonPosition bends each button's x along the curve given by pointList. nowtarget, the
 * button nearest targetY, is the state that other scripts read.
 */
using UnityEngine;

public class SelectSideCtrl : MonoBehaviour {

    public tk2dCamera tkcamera;
    public Transform[] pointList;
    public GameObject[] buttonlist;
    public GameObject nowtarget;
    public float targetY;
    public float buttonDis = 10;
    public float maxUp;
    public float maxDown;
    public float starY;
    public float distance;
    public float olddistance;
    public float moveolddistance;
    public float moveSpeed;
    public float target;
    public bool isTouch;
    public Vector3 oldTouchPosition;
    public Vector3 nowTouchPosition;
    public bool debug;

    void Awake()
    {
        // Set in Awake so that nowtarget is valid before any Start, including
        // SelectMainCtrl.Start, reads or replaces it.
        nowtarget = buttonlist[0];
    }

	void Start () {
        this.GetComponent<tk2dUIItem>().OnDown += OnDown;
        this.GetComponent<tk2dUIItem>().OnUp += OnUp;
        for (int i = 0; i < buttonlist.Length; i++)
        {
            // Lays the buttons out buttonDis apart, starting at starY plus the drag offset.
            buttonlist[i].transform.position = 
                new Vector3(buttonlist[i].transform.position.x, starY + distance + i * buttonDis, buttonlist[i].transform.position.z );
            buttonlist[i].GetComponent<tk2dUIItem>().OnClickUIItem += OnButton;
        }
        // These are the wrap limits that Move checks.
        maxUp = starY - buttonDis / 2;
        maxDown = starY + buttonDis * buttonlist.Length + distance/2;
        // Scrolls the current target onto targetY at once, without sound.
        Move(nowtarget.transform.position.y - targetY, false);
	}
	
    public void SetToTarget()
    {
        Move(nowtarget.transform.position.y - targetY, false);
    }

    void OnButton(tk2dUIItem evt)
    {
        // A tapped button becomes the target, and the settle branch of Update then eases it to
        // targetY.
        nowtarget = evt.gameObject;
    }

    void OnDown()
    {
        isTouch = true;
        // Touch points are converted to world space so the drag offset is in the same units as the
        // button positions.
        oldTouchPosition = tkcamera.camera.ScreenToWorldPoint(GetComponent<tk2dUIItem>().Touch.position);
        olddistance = distance;
        moveolddistance = distance;
    }

    void OnUp()
    {
        // nowTouchPosition still holds the last frame's drag delta. After a drag longer than one
        // spacing, the target is recomputed.
        if (Mathf.Abs( nowTouchPosition.y) > Mathf.Abs(buttonDis))
        {
            FindNearButton();
        }
        isTouch = false;
        // Caps the fling at 20 units per second in either direction.
        if (moveSpeed > 20)
            moveSpeed = 20;
        if (moveSpeed < -20)
            moveSpeed = -20;

    }

    void FindNearButton()
    {
        
        // The large start value lets the first button always win; with an empty list, nowtarget is
        // left as it was.
        float mindist = 100000;
        for (int i = 0; i < buttonlist.Length; i++)
        {
            float dis = Mathf.Abs(buttonlist[i].transform.position.y - targetY);
            if (dis < mindist)
            {
                mindist = dis;
                nowtarget = buttonlist[i];
            }
        }
    }


	void Update () {
        if (debug)
        {
            for (int i = 0; i < buttonlist.Length; i++)
            {

                buttonlist[i].transform.position =
                    new Vector3(buttonlist[i].transform.position.x, starY + distance + i * buttonDis, buttonlist[i].transform.position.z);
            }
        }
        if (isTouch)
        {
            // This is the delta from where the touch began, not from the last frame.
            nowTouchPosition = tkcamera.camera.ScreenToWorldPoint(GetComponent<tk2dUIItem>().Touch.position) - oldTouchPosition;
            distance = olddistance + nowTouchPosition.y;
            // Speed is this frame's movement divided by deltaTime, so the value left at release
            // becomes the fling speed.
            moveSpeed = (moveolddistance - distance) / Time.deltaTime;
            // Move takes only the change since the last frame, so the wheel follows the finger
            // without drift.
            Move(moveolddistance-distance);
            FindNearButton();
            moveolddistance = distance;
        }
        else
        {
            if (moveSpeed != 0)
            {
                Move(moveSpeed * Time.deltaTime);
                if (moveSpeed > 0)
                {
                    // The fling loses 30 units per second every second. From the cap of 20 it
                    // takes about 0.6 seconds to fall below the stop threshold of 2.
                    moveSpeed -= 30 * Time.deltaTime;
                }
                if (moveSpeed < 0)
                {
                    moveSpeed += 30 * Time.deltaTime;
                }

                FindNearButton();
                // Below 2 the speed is zeroed, which also ends any sign flip that the fixed
                // decrement could cause.
                if (Mathf.Abs(moveSpeed) < 2)
                {
                    moveSpeed = 0;

                    FindNearButton();
                }
            }
            else
            {
                // The settling speed is ten times the offset, so the target eases in. At 0.5 units
                // away it moves at 5 per second, slowing as it nears targetY.
                float movevalue = Mathf.Abs(nowtarget.transform.position.y - targetY) * 10;
                if (nowtarget.transform.position.y  > targetY)
                {
                    Move( movevalue *Time.deltaTime);
                }

                if (nowtarget.transform.position.y < targetY)
                {
                    Move(-movevalue * Time.deltaTime);
                }
            }
        }
        FreshButtonPosition();
	}

    void Move(float value, bool hassound = true)
    {
        for (int i = 0; i < buttonlist.Length; i++)
        {
            // Move shifts the buttons down by value, so positive values scroll the wheel down.
            buttonlist[i].transform.Translate(0, -value, 0);
            if (buttonlist[i].transform.position.y > maxUp)
            {
                // A button past a limit is moved by buttonDis times the count, one full cycle;
                // with 5 buttons 10 apart the jump is 50, so the list repeats endlessly. The side
                // sound plays on each wrap unless hassound is false.
                buttonlist[i].transform.Translate(0, buttonDis * buttonlist.Length, 0);
                if(hassound)
                    Main.Sington().PlaySound("side");
            }
            if (buttonlist[i].transform.position.y < maxDown)
            {
                buttonlist[i].transform.Translate(0, -buttonDis * buttonlist.Length, 0);
                if (hassound)
                    Main.Sington().PlaySound("side");
            }
        }
    }

    void FreshButtonPosition()
    {
        for (int i = 0; i < buttonlist.Length; i++)
        {
            Transform button = buttonlist[i].transform;
            bool hasup = false;
            bool hasdown = false;
            Vector3 upPos = new Vector3(0, 0, 0);
            Vector3 downPos = new Vector3(0, 0, 0);
            for(int j =0; j < pointList.Length; j++ )
            { 
                // Finds the nearest path point at or above the button and the nearest one strictly
                // below it.
                if (pointList[j].position.y >= button.position.y)
                {
                    if (hasup)
                    {
                        if (upPos.y > pointList[j].position.y)
                            upPos = pointList[j].position;
                    }
                    else
                    {
                        upPos = pointList[j].position;
                        hasup = true;
                    }
                }

                if (pointList[j].position.y < button.position.y)
                {
                    if (hasdown)
                    {
                        if (downPos.y < pointList[j].position.y)
                            downPos = pointList[j].position;
                    }
                    else
                    {
                        downPos = pointList[j].position;
                        hasdown = true;
                    }
                }
            }

            if (hasup && hasdown)
            {
                // x is interpolated linearly in y between the two points: points at (y 0, x 1) and
                // (y 10, x 3) put a button at y 5 at x 2. The divisor is never zero, because the
                // upper point is at or above the button and the lower one is strictly below.
                float ratio = (button.position.y - downPos.y) / (upPos.y - downPos.y);
                button.position = new Vector3(Mathf.Lerp(downPos.x, upPos.x, ratio), button.position.y, button.position.z);
            }

            // Past either end of the path the end point's x is used; with no points at all, the
            // button is left unchanged.
            if (!hasup && hasdown)
            {
                button.position = new Vector3(downPos.x, button.position.y, button.position.z);
            }

            if (hasup && !hasdown)
            {
                button.position = new Vector3(upPos.x, button.position.y, button.position.z);
            }
            
        }
    }

}
