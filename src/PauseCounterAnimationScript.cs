/*
 * Animates the pause counter. A backward pass drains the Image fill from 1 to 0 while the parent
 * scales up to TargetMaxScale. A forward pass refills it while the parent shrinks back to 1. Each
 * pass is a coroutine that changes fillAmount by 1/StepCount per step. PauseTimerScript starts the
 * drain, polls IsPauseEnded, and then starts the refill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PauseCounterAnimationScript : MonoBehaviour
{
    public float StepCount = 25f;
    public float AnimationTime = 5f;
    public float TargetMaxScale = 1.3f;

    /// <summary>
    /// Assigned in Awake, so GetInstance returns the most recently woken counter.
    /// </summary>
    private static PauseCounterAnimationScript instance;
    private Image img;
    private float step;
    private float scaleStep;
    private float currentTime = 5f;
    private float currentBarPosition = 1f;

    private bool animateForeward = false;
    private bool animateBackward = false;

    private Transform counterTransform;

    void Awake()
    {
        instance = this;
        img = GetComponent<Image>();
        counterTransform = gameObject.transform.parent.gameObject.transform;
    }

    // Use this for initialization
    void Start()
    {
        // With the defaults, step is 5/25 = 0.2 s and scaleStep is 0.3/25 = 0.012, so a full pass
        // takes 25 steps.
        step = AnimationTime / StepCount;
        scaleStep = (TargetMaxScale - 1) / StepCount;
        currentTime = AnimationTime;
    }

    IEnumerator AnimateForeward()
    {
        while (animateForeward)
        {
            currentTime = currentTime + step;
            // The increment 1/(AnimationTime/step) equals 1/StepCount, which is 0.04 with the
            // defaults.
            currentBarPosition = currentBarPosition + (1f / (AnimationTime / step));
            img.fillAmount = currentBarPosition;
            counterTransform.localScale = new Vector3(counterTransform.localScale.x - scaleStep, counterTransform.localScale.y - scaleStep, 1f);
            if (currentBarPosition >= 1f)
            {
                currentBarPosition = 1f;
                counterTransform.localScale = new Vector3(1f, 1f, 1f);
                break;
            }
            yield return new WaitForSeconds(step);
        }
    }

    IEnumerator AnimateBackward()
    {
        while (animateBackward)
        {
            currentTime = currentTime - step;
            currentBarPosition = currentBarPosition - (1f/ (AnimationTime / step));
            img.fillAmount = currentBarPosition;
            counterTransform.localScale = new Vector3(counterTransform.localScale.x + scaleStep, counterTransform.localScale.y + scaleStep, 1f);
            if (currentBarPosition <= 0f)
            {
                currentBarPosition = 0f;
                counterTransform.localScale = new Vector3(TargetMaxScale, TargetMaxScale, 1f);
                break;
            }
            // The drain waits only step/4 per step, 0.05 s with the defaults, so 25 steps empty
            // the bar in about 1.25 s, while the refill waits a full step.
            yield return new WaitForSeconds(step/4f);
        }
    }

    public static PauseCounterAnimationScript GetInstance()
    {
        return instance;
    }

    public void AnimatePauseForward()
    {
        animateForeward = true;
        StartCoroutine("AnimateForeward");
    }

    public void AnimatePauseBackward()
    {
        animateBackward = true;
        StartCoroutine(AnimateBackward());
    }

    public void StopAnimating()
    {
        animateForeward = false;
        animateBackward = false;
        StopCoroutine("AnimateForeward");
        StopCoroutine("AnimateBackward");
    }

    /// <summary>
    /// The end of the pause is read from the fill itself and is true only once the backward pass
    /// has reached 0.
    /// </summary>
    public bool IsPauseEnded()
    {
        return img.fillAmount <= 0;
    }
}
