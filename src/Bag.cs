using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The catalog of avatar items and the catalog ids the player owns.
/// </summary>
public class Bag : MonoBehaviour
{
    public static Bag Stock;

    public List<Item> _skins;
    public List<Item> _noses;
    public List<Item> _aces;
    public List<Item> _hairs;
    public List<int> _hadSkins = new List<int>();
    public List<int> _hadNoses = new List<int>();
    public List<int> _hadAces = new List<int>();
    public List<int> _hadHairs = new List<int>();

    private void Awake()
    {
        Stock = this;
    }
}

/// <summary>
/// One catalog item: its icon, its price in coins and whether it is owned.
/// </summary>
[System.Serializable]
public class Item
{
    public Sprite _icon;
    public int _price;
    public bool _isPurchased;
}
