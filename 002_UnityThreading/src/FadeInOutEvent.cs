/*
 * Steps a fade-in, hold, fade-out sequence once per update() call, using Time.deltaTime. It keeps
 * an interpolant clamped to 0..1 that rises during fade-in, stays put during hold and falls during
 * fade-out. The timer restarts at each phase change.
 */
using UnityEngine;

//! Simple interpolation
public class FadeInOutEvent
{ 
    public enum FadeState
    {
        eFadeIn,
        eHold,
        eFadeOut,
        eComplete,
    }

    private float mInterpolant;
    private float mFadeInTime;
    private float mHoldTime;
    private float mFadeOutTime;
    private float mCurrentTime;
    private FadeState state;

    public FadeInOutEvent(float fadeInTime, float holdTime, float fadeOutTime)
    {
        mInterpolant = 0f;
        mFadeInTime = fadeInTime;
        mHoldTime = holdTime;
        mFadeOutTime = fadeOutTime;
        mCurrentTime = 0f;
        state = FadeState.eFadeIn;
    }

    public void update()
    {
        mCurrentTime += Time.deltaTime;

        switch( state )
        {
            case FadeState.eFadeIn:
                // Example: with fadeInTime 0.5 and steps of 0.2, the interpolant goes 0.4, then
                // 0.8, then 1.2, which the clamp below cuts to 1. That third step also switches
                // the state to hold.
                mInterpolant = mCurrentTime / mFadeInTime;
                if (mCurrentTime >= mFadeInTime)
                {
                    state = FadeState.eHold;
                    // The overshoot past the phase length is dropped, not carried into the next
                    // phase.
                    mCurrentTime = 0;
                }
                break;
            case FadeState.eHold:
                if (mCurrentTime >= mHoldTime) {
                    state = FadeState.eFadeOut;
                    mCurrentTime = 0;
                }
                break;

            case FadeState.eFadeOut:
                // In fade-out the interpolant falls from 1 toward 0. In eComplete no case matches,
                // so it keeps its last value while the timer keeps growing.
                mInterpolant = 1f - (mCurrentTime / mFadeOutTime);
                if (mCurrentTime >= mFadeOutTime)
                {
                    state = FadeState.eComplete;
                }
                break;
        }

        if (mInterpolant < 0f)
        {
            mInterpolant = 0f;
        }
        if (mInterpolant > 1f)
        {
            mInterpolant = 1f;
        }
    }

    /// <summary>
    /// Forcing a state does not reset mCurrentTime, so the new phase counts from the time already
    /// accumulated.
    /// </summary>
    public FadeState State
    {
        set
        {
            state = value;
        }
    }

    public void Reset()
    {
        mInterpolant = 0f;
        mCurrentTime = 0f;
        state = FadeState.eFadeIn;
    }
}
