/*
 * Shows or hides an eye object and a cover object for each eye, and reports to SpaMaskScript
 * through IsEyeBlink whether both covers are showing. Awake stores this component in the static
 * Instance that other scripts reach it through.
 */
using UnityEngine;

public class EyeCoverScript : MonoBehaviour
{
    public static EyeCoverScript Instance;
    public GameObject EyeLeft;
    public GameObject EyeRight;
    public GameObject CoverLeft;
    public GameObject CoverRight;

    void Awake()
    {
        Instance = this;
    }

    public void EyeCoverLeftButton()
    {
        EyeLeft.SetActive(true);
        CoverLeft.SetActive(false);
        // Uncovering either eye turns blinking off without checking the other side.
        SpaMaskScript.Instance.IsEyeBlink = false;
    }

    public void EyeCoverRightButton()
    {
        EyeRight.SetActive(true);
        CoverRight.SetActive(false);
        SpaMaskScript.Instance.IsEyeBlink = false;
    }

    /// <summary>
    /// Hides all four objects but leaves IsEyeBlink unchanged.
    /// </summary>
    public void ResetEyeCover()
    {
        EyeLeft.SetActive(false);
        EyeRight.SetActive(false);
        CoverLeft.SetActive(false);
        CoverRight.SetActive(false);
    }

    public void EyeCoverResetLeftButton()
    {
        EyeLeft.SetActive(false);
        CoverLeft.SetActive(true);
        EyeBlink();
    }

    public void EyeCoverResetRightButton()
    {
        EyeRight.SetActive(false);
        CoverRight.SetActive(true);
        EyeBlink();
    }

    /// <summary>
    /// IsEyeBlink becomes true only when both covers are active, so covering one eye and then the
    /// other turns it on at the second press.
    /// </summary>
    public void EyeBlink()
    {
        if (CoverLeft.activeSelf && CoverRight.activeSelf)
        {
            SpaMaskScript.Instance.IsEyeBlink = true;
        }
        else
        {
            SpaMaskScript.Instance.IsEyeBlink = false;
        }
    }
}
