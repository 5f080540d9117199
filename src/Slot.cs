/*
 * Holds one item's category, id, price and icon for a list entry, and shows the icon on the Image
 * of its second child. Fill sets it up as an owned bag entry, and FillShop sets it up as a buyable
 * entry with a price label. Sell hands the price, type and id to the shop, while Change equips the
 * id through Avatar.Set according to the category.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slot : MonoBehaviour
{
    [SerializeField]
    private int _id;
    [SerializeField]
    private int _type;
    [SerializeField]
    private int _price;
    [SerializeField]
    private Sprite _icon;
    [SerializeField]
    private Text _priceTxt;


    void Start ()
    {
        // Child index 1 must carry an Image; Start reapplies whatever icon is stored.
        transform.GetChild(1).GetComponent<Image>().sprite = _icon;
    }

    public void Fill(Sprite _sprite, int _itemType, int _itemId)
    {
        _icon = _sprite;
        _type = _itemType;
        _id = _itemId;

        transform.GetChild(1).GetComponent<Image>().sprite = _icon;
    }
    public void FillShop(Sprite _sprite, int _itemType, int _itemId, int _itemPrice)
    {
        _icon = _sprite;
        _type = _itemType;
        _id = _itemId;
        _price = _itemPrice;
        _priceTxt.text = _price.ToString();

        transform.GetChild(1).GetComponent<Image>().sprite = _icon;
    }
    public void Sell()
    {
        Shop.Instance.UseCoins(_price, _type, _id);
    }
    public void Change()
    {
        // The category codes match Shop and SceneController (0 skin, 1 nose, 3 _aces, 4 hair), and
        // any other code does nothing.
        switch (_type)
        {
            case 0:
                {
                    Avatar.Set.SetSkin(_id);
                    break;
                }
            case 1:
                {
                    Avatar.Set.SetNose(_id);
                    break;
                }
            case 4:
                {
                    Avatar.Set.SetHair(_id);
                    break;
                }
            case 3:
                {
                    Avatar.Set.SetAces(_id);
                    break;
                }
        }
    }
}
