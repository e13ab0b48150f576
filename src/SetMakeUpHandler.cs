/*
 * Applies stored makeup sprites to the face images at start, and gives both eyes the lens sprite
 * whose name matches PlayerManagment.LensIndex.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SetMakeUpHandler : MonoBehaviour
{
    public Image Chicks,Lip,EyeLiner, EyeBack, RLens, LLens;
    public Sprite ChickSprite, LipSprite, eyelinerSprite, eyebackSprite;
    private void Start()
    {
        Chicks.sprite = ChickSprite;
        Lip.sprite = LipSprite;
        EyeLiner.sprite = eyelinerSprite;
        EyeBack.sprite = eyebackSprite;
        var ls = ArrayManager.Instance.LensArray.Where(a => a.name == PlayerManagment.LensIndex).ToList();
        if (ls.Count > 0)
        {
            RLens.sprite = ls.First();
            LLens.sprite = ls.First();
        }
        else if (PlayerManagment.LensIndex != string.Empty)
        {
            RLens.sprite = ArrayManager.Instance.LensArray[0];
            LLens.sprite = ArrayManager.Instance.LensArray[0];
        }

    }
}
