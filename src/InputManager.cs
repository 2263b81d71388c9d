/*
 * Tracks up to five touches per frame and answers queries about them by index. On iPhone it reads
 * the device's touches; elsewhere it builds a single touch from the left mouse button. Every
 * public query first calls UpdateTouches, which refreshes at most once per distinct Time.time
 * value, so all queries in one frame see the same snapshot. Two fixed buffers of reusable Touch
 * objects are swapped on each refresh, and the previous buffer drives the mouse phase and delta
 * logic.
 */
using UnityEngine;

public class InputManager
{
    /// <summary>
    /// The numeric values match UnityEngine.TouchPhase, so the device phase can be cast directly in
    /// UpdateIDevicesTouches.
    /// </summary>
    private enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    private const int MAX_TOUCHES = 5;
    private static InputManager inputManager;
    private Touch[] previousTouches;
    private int previousTouchesCount;
    private float previousTouchesTime;
    private Touch[] currentTouches;
    private int currentTouchesCount;
    private float currentTouchesTime;
    bool isSuspended;

    public InputManager()
    {
        Initialize();
    }

    /// <summary>
    /// Creates the shared instance on the first call and returns that same instance afterward.
    /// </summary>
    public static InputManager GetInstance()
    {
        if (inputManager == null) 
        {
            inputManager = new InputManager();
        }

        return inputManager;
    }

    public int GetTouchCount()
    {
        UpdateTouches();

        return currentTouchesCount;
    }

    /// <summary>
    /// actionId indexes the buffer without a count check, so keep it below GetTouchCount(): slots
    /// past the count hold data from an earlier refresh, and values of five or more throw.
    /// </summary>
    public Vector3 GetTouchDeltaPosition(int actionId)
    {
        UpdateTouches();

        return currentTouches[actionId].deltaPosition;
    }

    public Vector3 GetTouchPosition(int actionId)
    {
        UpdateTouches();

        return currentTouches[actionId].position;
    }

    /// <summary>
    /// True only for Moved or Stationary, so a touch in its Began frame is not active.
    /// </summary>
    public bool IsTouchActive(int actionId)
    {
        UpdateTouches();

        return currentTouches[actionId].phase == TouchPhase.Moved
            || currentTouches[actionId].phase == TouchPhase.Stationary;
    }

    public bool IsTouchBeginning(int actionId)
    {
        UpdateTouches();

        return currentTouches[actionId].phase == TouchPhase.Began;
    }

    public bool IsTouchEnding(int actionId)
    {
        UpdateTouches();

        return currentTouches[actionId].phase == TouchPhase.Ended;
    }

    /// <summary>
    /// True for Began, Moved and Stationary; false for Ended and Canceled.
    /// </summary>
    public bool IsTouching(int actionId)
    {
        UpdateTouches();

        return currentTouches[actionId].phase != TouchPhase.Ended
            && !(currentTouches[actionId].phase == TouchPhase.Canceled);
    }

    public bool IsTouchMoving(int actionId)
    {
        UpdateTouches();

        return currentTouches[actionId].phase == TouchPhase.Moved;
    }

    public bool IsTouchStationary(int actionId)
    {
        UpdateTouches();

        return currentTouches[actionId].phase == TouchPhase.Stationary;
    }

    public bool IsSuspended()
    {
        UpdateTouches();

        return isSuspended;
    }

    private void Initialize()
    {
        previousTouches = new Touch[MAX_TOUCHES];
        previousTouchesCount = 0;
        previousTouchesTime = 0.0f;

        for(int i = 0; i < previousTouches.Length; i++)
        {
            previousTouches[i] = new Touch();
        }

        currentTouches = new Touch[MAX_TOUCHES];
        currentTouchesCount = 0;
        currentTouchesTime = 0.0f;

        for(int i = 0; i < currentTouches.Length; i++)
        {
            currentTouches[i] = new Touch();
        }

        isSuspended = false;
    }

    private void UpdateTouches()
    {
        // A matching Time.time means this frame's snapshot is already built.
        if (currentTouchesTime == Time.time
            || isSuspended
           )
        {
            return;
        }

        // Swapping instead of copying keeps last frame's data for the mouse logic and allocates
        // nothing; the new current buffer still holds data from two refreshes ago until it is
        // overwritten.
        Touch[] swapTouches = previousTouches;

        previousTouches = currentTouches;
        previousTouchesCount = currentTouchesCount;
        previousTouchesTime = currentTouchesTime;

        currentTouches = swapTouches;
        currentTouchesCount = 0;
        currentTouchesTime = Time.time;

        // Every platform other than IPhonePlayer takes the mouse path.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            UpdateIDevicesTouches();
        }
        else
        {
            UpdateDesktopTouches();
        }
    }

    /// <summary>
    /// The previous count chooses between continuing a touch and waiting for a press. Trace: press
    /// gives Began, holding still gives Stationary, dragging gives Moved, and release gives Ended
    /// with count 1; the next frame has count 0, then the idle path runs again.
    /// </summary>
    private void UpdateDesktopTouches()
    {
        if (previousTouchesCount > 0)
        {
            UpdateDesktopTouchActive();
        }
        else
        {
            UpdateDesktopTouchIdle();
        }
    }

    private void UpdateDesktopTouchActive()
    {
        // After an Ended frame the touch is dropped with count 0, so the next press goes through
        // the idle path and reports Began.
        if (previousTouches[0].phase == TouchPhase.Ended)
        {
            currentTouchesCount = 0;
            return;
        }

        if (Input.mousePosition == previousTouches[0].position)
        {
            currentTouches[0].phase = TouchPhase.Stationary;
        }
        else
        {
            currentTouches[0].phase = TouchPhase.Moved;
        }

        currentTouches[0].position = Input.mousePosition;
        currentTouches[0].deltaPosition = Input.mousePosition - previousTouches[0].position;
        // Seconds since the previous refresh, e.g. 0.35 minus 0.30 gives 0.05.
        currentTouches[0].deltaTime = Time.time - previousTouchesTime;

        if (Input.GetMouseButton(0) == true)
        {
            currentTouches[0].repeatCount = 1;
        }
        else
        {
            currentTouches[0].repeatCount = 0;
            // A release still reports the touch for this frame, with updated position and delta,
            // marked Ended.
            currentTouches[0].phase = TouchPhase.Ended;
        }

        currentTouchesCount = 1;
    }

    private void UpdateDesktopTouchIdle()
    {
        if (Input.GetMouseButton(0) == true)
        {
            currentTouches[0].controlId = 0;
            currentTouches[0].position = Input.mousePosition;
            currentTouches[0].deltaPosition = Vector3.zero;
            currentTouches[0].deltaTime = 0.0f;
            currentTouches[0].repeatCount = 1;
            currentTouches[0].phase = TouchPhase.Began;
            currentTouchesCount = 1;
        }
        else
        {
            currentTouchesCount = 0;
        }
    }

    /// <summary>
    /// Copies at most five device touches, mapping fingerId to controlId and tapCount to
    /// repeatCount.
    /// </summary>
    private void UpdateIDevicesTouches()
    {
        for (int i = 0; i < currentTouches.Length && i < Input.touchCount; i++)
        {
            UnityEngine.Touch touch = Input.GetTouch(i);

            currentTouches[i].controlId = touch.fingerId;
            currentTouches[i].position = touch.position;
            currentTouches[i].deltaPosition = touch.deltaPosition;
            currentTouches[i].deltaTime = touch.deltaTime;
            currentTouches[i].repeatCount = touch.tapCount;
            currentTouches[i].phase = (TouchPhase) touch.phase;
        }

        // Counts only the stored touches, so callers that index up to this count stay in the array.
        currentTouchesCount = Mathf.Min(Input.touchCount, MAX_TOUCHES);
    }

    /// <summary>
    /// Mutable and reused: Initialize creates five per buffer once, and each refresh overwrites
    /// fields in place.
    /// </summary>
    private class Touch
    {
        public int controlId;
        public Vector3 position;
        public Vector3 deltaPosition;
        public float deltaTime;
        public int repeatCount;
        public TouchPhase phase;
    }
}
