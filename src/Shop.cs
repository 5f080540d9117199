/*
 * Runs the shop screen. A static Instance lets slot buttons reach it, and Refresh lists one slot
 * for each Bag.Stock catalog item whose _isPurchased flag is false, across skins, noses, _aces and
 * hairs. A purchase through UseCoins deducts GameManager money, records the id in the matching
 * owned list, marks the item purchased and rebuilds the list, so the bought item disappears. The
 * coin counter and a feedback message are updated after each attempt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so that Slot.Sell can call UseCoins; the last Shop to run Awake overwrites it.
    /// </summary>
    public static Shop Instance;

    [SerializeField]
    private Animator _anim;  
    [SerializeField]
    private GameObject _content;
    [SerializeField]
    private Transform _handler;
    [SerializeField]
    private List<GameObject> _contents;

    [SerializeField]
    private Text[] _coinsTxt;

    private void Awake()
    {
        Instance = this;
    }
    void Start ()
    {
        Refresh();
        UpdateCoinsTxt();
    }

    /// <summary>
    /// With 100 money and an amount of 30, money becomes 70, the item is added, the counter shows
    /// 70 and the message reads -30. With an amount of 120 nothing changes and only the message is
    /// set. The NoCoins trigger fires in both branches.
    /// </summary>
    public void UseCoins(int amount, int _type, int _id)
    {
        if (HasEnoughCoins(amount))
        {          
            GameManager.Manager._money -= amount;
            Add(_type, _id);
            UpdateCoinsTxt();
           
            _coinsTxt[1].text = "-" + amount.ToString();
            // Quest progress is checked with argument 1 only after a successful purchase.
            QuestsManager.Quests.VerifyItens(1);
        }
        else
        {
            _coinsTxt[1].text = "Não tem moedas suficente.";
        }

        _anim.SetTrigger("NoCoins");
    }
    /// <summary>
    /// Equal money counts as enough: 30 money buys an item priced 30 and leaves 0.
    /// </summary>
    public bool HasEnoughCoins(int amount)
    {
        return GameManager.Manager._money >= amount;
    }
    public void UpdateCoinsTxt()
    {
        _coinsTxt[0].text = GameManager.Manager._money.ToString();
    }

    public void CloseShop(string _place)
    {
        GameManager.Manager.ChangeScene(_place);
    }


    /// <summary>
    /// _type uses the same category codes as Fill and Refresh (0, 1, 3, 4); any other value adds
    /// nothing but still triggers a refresh.
    /// </summary>
    private void Add(int _type, int _id)
    {
        switch (_type)
        {
            case 0:
                {
                    Bag.Stock._hadSkins.Add(_id);
                    // The flag keeps the item out of the next shop Refresh, and adding the id to
                    // _hadSkins makes the item appear in the bag list.
                    Bag.Stock._skins[_id]._isPurchased = true;
                    break;
                }
            case 1:
                {
                    Bag.Stock._hadNoses.Add(_id);
                    Bag.Stock._noses[_id]._isPurchased = true;
                    break;
                }
            case 3:
                {
                    Bag.Stock._hadAces.Add(_id);
                    Bag.Stock._aces[_id]._isPurchased = true;
                    break;
                }
            case 4:
                {
                    Bag.Stock._hadHairs.Add(_id);
                    Bag.Stock._hairs[_id]._isPurchased = true;
                    break;
                }
        }
        Refresh();
    }
    /// <summary>
    /// All shop slots share one prefab and one parent; here _num is the catalog index, not a
    /// position in an owned list.
    /// </summary>
    private void Generate(int _num, int _h)
    {
         GameObject g = Instantiate(_content) as GameObject;

            g.transform.SetParent(_handler.transform, false);
            Fill(_num, g, _h);
            _contents.Add(g);
    }
    private void Fill(int _num, GameObject item, int _h)
    {
        switch (_h)
        {
            case 0:
                {
                    item.GetComponent<Slot>().FillShop(Bag.Stock._skins[_num]._icon, _h, _num, Bag.Stock._skins[_num]._price);
                    break;
                }
            case 1:
                {
                    item.GetComponent<Slot>().FillShop(Bag.Stock._noses[_num]._icon, _h, _num, Bag.Stock._noses[_num]._price);
                    break;
                }
            case 4:
                {
                    item.GetComponent<Slot>().FillShop(Bag.Stock._hairs[_num]._icon, _h, _num, Bag.Stock._hairs[_num]._price);
                    break;
                }
            case 3:
                {
                    item.GetComponent<Slot>().FillShop(Bag.Stock._aces[_num]._icon, _h, _num, Bag.Stock._aces[_num]._price);
                    break;
                }
        }
    }


    /// <summary>
    /// Skips purchased entries, so an item bought through Add vanishes in the rebuild that Add
    /// triggers.
    /// </summary>
    public void Refresh()
    {
        DestroyAll();

        for (int i = 0; i < Bag.Stock._skins.Count; i++)
        {
            if(!Bag.Stock._skins[i]._isPurchased)
            {
                Generate(i, 0);
            }
            
        }
        for (int i = 0; i < Bag.Stock._noses.Count; i++)
        {
            if (!Bag.Stock._noses[i]._isPurchased)
            {
                Generate(i, 1);
            }
        }
        for (int i = 0; i < Bag.Stock._aces.Count; i++)
        {
            if (!Bag.Stock._aces[i]._isPurchased)
            {
                Generate(i, 3);
            }
        }

        for (int i = 0; i < Bag.Stock._hairs.Count; i++)
        {
            if (!Bag.Stock._hairs[i]._isPurchased)
            {
                Generate(i, 4);
            }
        }
    }
    public void DestroyAll()
    {
        if (_contents != null)
        {
            for (int i = 0; i < _contents.Count; i++)
            {
                // Destroying immediately empties the parent before new slots are added in the same
                // Refresh call.
                DestroyImmediate(_contents[i]);
            }
            _contents.Clear();
        }
    }
    

}
