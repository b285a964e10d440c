/*
 * Animates a RectTransform's localScale between from and to with Easing.changeVector3, one step
 * per frame in Update while isRunning_ is set. A start builds a TransitionParams holding duration,
 * delay and easing, either from the inspector fields or from transitionParams by index. It then
 * sets the direction and starting time, and the tween begins after the delay. Awake must cache the
 * RectTransform before any frame runs.
 */
using UnityEngine;
using UnityEngine.Events;


public class TransitionScale : BaseTween {
    public Vector3 from;
    public Vector3 to;
    public float duration = 1;
    public bool runOnStart = true;
    public float delay;
    public bool oneTime = true;
    public TweenType type;
    public EaseType easing;
    public UnityEvent completeAction;

    public TransitionParams[] transitionParams;
    private int dir_ = 1;
    private bool isRunning_ = false;
    private RectTransform transform_;
    private float t_ = 0;
    private TransitionParams currentParam_;
    // Use this for initialization
    void Awake () {
        transform_ = GetComponent<RectTransform>();
    }
    void Start()
    {
        if (runOnStart)
        {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
            startTransition();
        }
    }
    void Update()
    {

        if (!isRunning_)
        {
            return;
        }


        // dir_ is 1 forward and -1 in reverse, so t_ counts up from 0 to duration or down to 0.
        t_ += Time.deltaTime * dir_;


        // t_ is not clamped, so the last frame can overshoot, and the branch below snaps the scale
        // to the exact end.
        transform_.localScale = Easing.changeVector3(from, to, t_, currentParam_.duration, currentParam_.easing);
      

        if( ( dir_   == 1  &&  t_ >= currentParam_.duration) ||  (dir_  == -1 && t_ <= 0))
        {
            transform_.localScale = dir_ == 1 ? to : from;
            switch (type)
            {
                case TweenType.Once:

                    isRunning_ = false;
                    completeAction.Invoke();
                    // RemoveAllListeners drops only listeners added from code, so those fire once,
                    // while listeners set in the inspector stay.
                    completeAction.RemoveAllListeners();
                    break;
                case TweenType.Loop:

                    // Loop restarts from the beginning of the current direction, so going forward
                    // jumps back to from.
                    t_ = dir_ == 1 ? 0 : currentParam_.duration;
                    transform_.localScale = dir_ == 1 ? from : to ;

                    completeAction.Invoke();
                    break;

                case TweenType.PingPong:

                    // PingPong pins t_ to the end just reached and reverses direction.
                    t_ = dir_ == 1 ? currentParam_.duration : 0;
                    dir_ = dir_ * -1;

                    completeAction.Invoke();
                    break;
            }

            if (oneTime)
            {
                // This destroys only the component, at the first end reached, so Loop and PingPong
                // also stop after one pass.
                Destroy(this);
            }

        }


    }


    void delayStart()
    {
        isRunning_ = true;
    }
   void startTransition()
    {
        if (currentParam_.delay <= 0)
        {
            currentParam_.delay = 0;
            isRunning_ = true;

        }
        else
        {
            // Invoke finds delayStart by its name as a string, so renaming that method breaks
            // delayed starts.
            Invoke("delayStart", currentParam_.delay);
        }

    }

    public void playForward()
    {

        start();
    }

    public void playReverse()
    {
        start(false);
    }

    public void start(bool forward = true, int trIndex = -1)
    {

        // -1 or an index past the array uses the inspector values, so with two entries index 2
        // falls back.
        if(trIndex == -1  ||trIndex >= transitionParams.Length)
        {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
        }
        else
        {

            currentParam_ = transitionParams[trIndex];
        }

        t_ = forward ? 0 : currentParam_.duration;

        dir_ = forward ? 1 : -1;


        
        startTransition();

    }


    public void resetPositionToBegin()
    {

        transform_.localScale = from;
    }

    public void resetPositionToEnd()
    {

        transform_.localScale = to;
    }
    
}
