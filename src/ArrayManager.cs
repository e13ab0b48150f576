/*
 * Holds the dress-up and make-up sprite sets as arrays filled in the Inspector, and exposes the
 * most recently awakened instance through the static Instance, which is set in Awake.
 */
using UnityEngine;

public class ArrayManager : MonoBehaviour
{
    public static ArrayManager Instance;

    [Header("-------DressUp--------")]
    public Sprite[] dressArray;
    public Sprite[] topAraray;
    public Sprite[] jeansArray;
    public Sprite[] hairArray;
    public Sprite[] purshArray;
    public Sprite[] shoesArray;
    public Sprite[] necklessArray;
    public Sprite[] crownArray;
    public Sprite[] earringArray;

    [Header("-------MakeUp--------")]
    public Sprite[] LensArray;
    public Sprite[] ChicksArray;
    public Sprite[] EyeBackArray;
    public Sprite[] EyeLinerArray;
    public Sprite[] LipStickArray;


    private void Awake()
    {
        Instance = this;
    }
}
