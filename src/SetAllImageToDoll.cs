/*
 * Dresses a doll when the scene starts by copying the player's stored choices from PlayerManagment
 * into its Image slots. The four makeup sprites assigned in the inspector go straight in. Lens,
 * dress, hair and accessory sprites are looked up in the ArrayManager.Instance arrays by the
 * stored name or index. An accessory index of -1 leaves that slot's sprite as it was set in the
 * scene, and IsJeans chooses between showing the dress or the top and jeans pair.
 */
using AlneZo;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SetAllImageToDoll : MonoBehaviour
{
    public Image chicks;
    public Image lip;
    public Image eyeLiner;
    public Image eyeBack;
    public Image rLens;
    public Image lLens;
    public Image dress;
    public Image top;
    public Image jeans;
    public Image hair;
    public Image pursh;
    public Image shoes;
    public Image neckless;
    public Image crown;
    public Image earring;
    public Sprite ChickSprite;
    public Sprite LipSprite;
    public Sprite eyelinerSprite;
    public Sprite eyebackSprite;

    void Start()
    {
        chicks.sprite = ChickSprite;
        lip.sprite = LipSprite;
        eyeLiner.sprite = eyelinerSprite;
        eyeBack.sprite = eyebackSprite;
        #region Show Lens
        // An empty LensIndex means no lens was chosen, so both lens images are hidden.
        if (PlayerManagment.LensIndex == string.Empty)
        {
            rLens.gameObject.SetActive(false);
            lLens.gameObject.SetActive(false);
        }
        else
        {
            // The lens is found by matching the sprite's name, and both eyes get the same sprite.
            var query = from a in ArrayManager.Instance.LensArray where a.name == PlayerManagment.LensIndex select a;
            var lenses = query.ToList();
            if (lenses.Count > 0)
            {
                rLens.sprite = lenses.First();
                lLens.sprite = lenses.First();
            }
            else
            {
                rLens.sprite = ArrayManager.Instance.LensArray[0];
                lLens.sprite = ArrayManager.Instance.LensArray[0];
            }
        }

        #endregion

        #region Dress Up Screen
        // Dress and hair indices are used without a -1 check, so they must be valid positions in
        // their arrays.
        dress.sprite = ArrayManager.Instance.dressArray[PlayerManagment.dressIndx];
        hair.sprite = ArrayManager.Instance.hairArray[PlayerManagment.hairIndx];
        // Each accessory follows the same rule: -1 means nothing was picked, so the slot keeps its
        // scene sprite.
        if (PlayerManagment.purshIndx != -1)
        {
            pursh.sprite = ArrayManager.Instance.purshArray[PlayerManagment.purshIndx];
        }
        if (PlayerManagment.shoesIndx != -1)
        {
            shoes.sprite = ArrayManager.Instance.shoesArray[PlayerManagment.shoesIndx];
        }
        if (PlayerManagment.necklessIndx != -1)
        {
            neckless.sprite = ArrayManager.Instance.necklessArray[PlayerManagment.necklessIndx];
        }
        if (PlayerManagment.crownIndx != -1)
        {
            crown.sprite = ArrayManager.Instance.crownArray[PlayerManagment.crownIndx];
        }
        if (PlayerManagment.earringIndx != -1)
        {
            earring.sprite = ArrayManager.Instance.earringArray[PlayerManagment.earringIndx];
        }
        // The dress sprite was already assigned above; here only the visibility of dress, top and
        // jeans is switched.
        if (PlayerManagment.IsJeans)
        {
            dress.gameObject.SetActive(false);
            top.gameObject.SetActive(true);
            jeans.gameObject.SetActive(true);
        }
        else
        {
            dress.gameObject.SetActive(true);
            top.gameObject.SetActive(false);
            jeans.gameObject.SetActive(false);
        }
        #endregion

    }
}
