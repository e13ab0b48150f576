/*
 * Shows the chosen contact lens sprite on both the right and left lens images and restores the
 * saved choice when the scene loads. ChangeImageTool looks the sprite up by name in ArrayManager's
 * LensArray, falling back to the first entry. It then plays a particle effect and a sound and
 * stores the name in PlayerManagment.LensIndex. Each time the lens panel is opened, its scrollbar
 * is set to 0 and Update then eases it toward 1.
 */
using AlneZo;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LensChangeImageHandler : MonoBehaviour
{
    public static LensChangeImageHandler Instance;
    public Image RLens,LLens;
    /// <summary>
    /// True when the next OpenLensPanel should replay the scroll; Update sets it back to true
    /// whenever the panel is hidden.
    /// </summary>
    bool IsLensPanel = true;
    public GameObject LensPanel;
    public Scrollbar LensScrollbar;

    private void Awake()
    {
        Instance = this;
        if (PlayerManagment.IsMakeUpReset == true)
        {
            ResetImage();
        }
        else 
        {
            // Restores the saved lens by name. If no sprite matches but a name was saved, the
            // first lens is used; an empty name leaves the images as they are.
            var newList = ArrayManager.Instance.LensArray.Where(a => (a.name == PlayerManagment.LensIndex)).ToList();
            if (newList.Count > 0)
            {
                RLens.sprite = newList.First();
                LLens.sprite = newList.First();
            }
            else if (PlayerManagment.LensIndex != string.Empty)
            {
                RLens.sprite = ArrayManager.Instance.LensArray[0];
                LLens.sprite = ArrayManager.Instance.LensArray[0];
            }
        }
    }
    public void ResetImage()
    {
        RLens.gameObject.SetActive(false);
        LLens.gameObject.SetActive(false);
    }
    public void OpenLensPanel()
    {
        LensPanel.SetActive(true);
        if (IsLensPanel == true)
        {
            IsLensPanel = false;
            StartCoroutine(LensScroballValue());
        }
    }
    private void Update()
    {
        if (PlayerManagment.IsLensScroll == true)
        {
            // Moves the value deltaTime*10 of the way to 1 each frame; for example, from 0 with
            // deltaTime 0.016 it becomes 0.16. Each step closes only part of the gap, so the
            // 0.99999 threshold is what ends the easing.
            LensScrollbar.value = Mathf.Lerp(LensScrollbar.value, 1f, Time.deltaTime * 10);
            if (LensScrollbar.value >= 0.99999)
            {
                PlayerManagment.IsLensScroll = false;
            }
        }
        if (LensPanel.activeSelf == false)
        {
            IsLensPanel = true;
        }
    }
    public void ChangeImageTool(string imageName)
    {
        // Picking the lens already being worn does nothing, so the effects and sound do not
        // replay.
        if (PlayerManagment.LensIndex == imageName)
        {
            return;
        }
        RLens.gameObject.SetActive(true);
        LLens.gameObject.SetActive(true);
        var newList = ArrayManager.Instance.LensArray.Where(a => (a.name == imageName)).ToList();
        if (newList.Count > 0)
        {
            RLens.sprite = newList.First();
            LLens.sprite = newList.First();
        }
        else
        {
            RLens.sprite = ArrayManager.Instance.LensArray[0];
            LLens.sprite = ArrayManager.Instance.LensArray[0];
        }
        // The first child of each lens image holds the ParticleSystem that is played as feedback.
        RLens.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        LLens.gameObject.transform.GetChild(0).gameObject.SetActive(true);
        RLens.gameObject.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
        LLens.gameObject.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
        SoundManager.Instance.PlaySound(SoundManager.Instance.ParticleSound, true, 1f);
        PlayerManagment.LensIndex = imageName;
    }
    IEnumerator LensScroballValue()
    {
        // The scrollbar reset runs in the coroutine after OpenLensPanel has returned; IsLensScroll
        // then lets Update take over.
        yield return new WaitForSeconds(0f);
        LensScrollbar.value = 0;
        PlayerManagment.IsLensScroll = true;
    }
}
