using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's figure: shows the icon of the catalog item equipped on each part.
/// </summary>
public class Avatar : MonoBehaviour
{
    public static Avatar Set;

    [SerializeField]
    private Image _skin;
    [SerializeField]
    private Image _nose;
    [SerializeField]
    private Image _aces;
    [SerializeField]
    private Image _hair;

    private void Awake()
    {
        Set = this;
    }

    public void SetSkin(int _id)
    {
        _skin.sprite = Bag.Stock._skins[_id]._icon;
    }
    public void SetNose(int _id)
    {
        _nose.sprite = Bag.Stock._noses[_id]._icon;
    }
    public void SetAces(int _id)
    {
        _aces.sprite = Bag.Stock._aces[_id]._icon;
    }
    public void SetHair(int _id)
    {
        _hair.sprite = Bag.Stock._hairs[_id]._icon;
    }
}
