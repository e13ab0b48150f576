/*
 * Cycles the background sprite and its matching particle object on each ChangeBg call.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackGroundChange : MonoBehaviour
{
    public Sprite[] BackGround;
    public GameObject[] _particle;
    public Image BGImage;
    private int bgIndex;

    public void ChangeBg()
    {
        bgIndex++;
        // Wraps after index 3, so the first call shows index 1, since bgIndex starts at 0.
        if (bgIndex == 4)
        {
            bgIndex = 0;
        }
        BGImage.sprite = BackGround[bgIndex];
        for (int i = 0; i < _particle.Length; i++)
        {
            _particle[i].SetActive(false);
        }
        _particle[bgIndex].SetActive(true);
    }

}
