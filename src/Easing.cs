/*
 * Computes eased values between a start and an end value at elapsed time t out of duration d, for
 * a float or for each component of a Vector2 or Vector3. The change methods take to minus from per
 * component and pass it, with from, t and d, to one curve chosen by EaseType, and easing types
 * without a case give zero. t is not clamped, so a t past d goes beyond the end value, and d must
 * not be zero.
 */
using UnityEngine;

public static class Easing {

    //type is the easing to use. EaseType.Linear for normal value tweens
    //linear example
    // float newValue = Easing.changeValue(startValue, endValue, currentTime, duration, EaseType.Linear)
    public static float changeValue(float from , float to , float t, float d,EaseType type)
    {
        // The curves take the change c, not the end value, so from 10 to 30 passes c = 20.
        float a = to - from;
        switch(type){

            case EaseType.Linear:
                return Linear(t,from,a,d);
            case EaseType.EaseInQuad:
                return EaseInQuad(t, from, a, d);
            case EaseType.EaseOutQuad:
				return EaseOutQuad(t, from, a, d);

            default:
                return 0;
        }


    }

    //t = current time
    // b = begin /from value
    // c = change in value (e.g total distance from start to end point)
    // d = duration
    //returns new value
    public static Vector2 changeVector2(Vector2 from , Vector2 to, float t, float d,EaseType type)
    {
		float ac = to.x - from.x;
		float bc = to.y - from.y;
        float newx, newy;
        switch(type){

            case EaseType.Linear:
                newx = Linear(t,from.x,ac,d);
                newy = Linear(t,from.y,bc,d);
                break;
            case EaseType.EaseInQuad:
				newx = EaseInQuad(t, from.x, ac, d);
				newy = EaseInQuad(t, from.y, bc, d);
                break;
            case EaseType.EaseOutQuad:
				newx = EaseOutQuad(t, from.x, ac, d);
				newy = EaseOutQuad(t, from.y, bc, d);
				break;

            default:
                newx = 0;
                newy = 0;
                break;
        }

        return new Vector2(newx,newy);
    }

    public static Vector3 changeVector3(Vector3 from, Vector3 to, float t, float d,EaseType type)
    {
		float ac = to.x - from.x;
        float bc = to.y - from.y;
        float cc = to.z - from.z;

		float newx, newy,newz;
        switch(type){

            case EaseType.Linear:
				newx = Linear(t, from.x, ac, d);
				newy = Linear(t, from.y, bc, d);
				newz = Linear(t, from.z, cc, d);
                break;
            case EaseType.EaseInQuad:
				newx = EaseInQuad(t, from.x, ac, d);
				newy = EaseInQuad(t, from.y, bc, d);
				newz = EaseInQuad(t, from.z, cc, d);
                break;
            case EaseType.EaseOutQuad:
				newx = EaseOutQuad(t, from.x, ac, d);
				newy = EaseOutQuad(t, from.y, bc, d);
				newz = EaseOutQuad(t, from.z, cc, d);
				break;

            default:
				newx = 0;
				newy = 0;
				newz = 0;
                break;
        }

        return new Vector3(newx, newy,newz);
    }


    /// <summary>
    /// Straight line: with t 0.5, b 10, c 20 and d 1 this returns 20, halfway.
    /// </summary>
    public static float Linear(float t, float b, float c, float d) {
        return c*t/d + b;
    }



    public static float EaseInQuad (float t, float b , float c, float d) {
        // t becomes a fraction of d and is then squared, so progress starts slowly; the same
        // inputs give 20*0.25+10 = 15.
        t /= d;
        return c*t*t + b;

    }

    public static float EaseOutQuad (float t, float b , float c, float d) {
        t /= d;
        // This equals c*(2t - t*t), which starts fast and settles at b + c when t reaches d; the
        // same inputs give 20*0.75+10 = 25.
        return -c*t*(t-2) + b;

    }


  

}
