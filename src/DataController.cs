/*
 * Saves the GameManager's profile, the Bag's owned-id lists and the QuestsManager's count as one
 * JSON object in save.json, and reads them back into the same objects. Both methods reach those
 * objects through their static fields, so GameManager, Bag and QuestsManager must have woken
 * first. LoadData then rebuilds each catalog item's purchased flag from the owned lists.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Saves the profile, the owned items and the quest count to one JSON file and loads them back.
/// </summary>
public class DataController : MonoBehaviour
{
    public static DataController Control;

    /// <summary>
    /// Built on every use, so a changed persistentDataPath takes effect at once.
    /// </summary>
    private string SaveFile
    {
        get { return Path.Combine(Application.persistentDataPath, "save.json"); }
    }

    private void Awake()
    {
        Control = this;
    }

    public void SaveData()
    {
        GameManager m = GameManager.Manager;
        PlayerData d = new PlayerData
        {
            _nick = m._nick, _lvl = m._lvl, _pts = m._pts, _xp = m._xp, _money = m._money,
            _hadSkins = Bag.Stock._hadSkins, _hadNoses = Bag.Stock._hadNoses,
            _hadAces = Bag.Stock._hadAces, _hadHairs = Bag.Stock._hadHairs,
            _count = QuestsManager.Quests._count
        };
        File.WriteAllText(SaveFile, JsonUtility.ToJson(d));
    }
    // Without a save the scene's values stay; the catalog's flags follow the owned lists either way.
    public void LoadData()
    {
        if (File.Exists(SaveFile))
        {
            PlayerData d = JsonUtility.FromJson<PlayerData>(File.ReadAllText(SaveFile));
            GameManager m = GameManager.Manager;
            m._nick = d._nick;
            m._lvl = d._lvl;
            m._pts = d._pts;
            m._xp = d._xp;
            m._money = d._money;
            // Bag now holds the loaded lists themselves, and later saves write those lists back.
            Bag.Stock._hadSkins = d._hadSkins;
            Bag.Stock._hadNoses = d._hadNoses;
            Bag.Stock._hadAces = d._hadAces;
            Bag.Stock._hadHairs = d._hadHairs;
            QuestsManager.Quests._count = d._count;
        }
        Mark(Bag.Stock._skins, Bag.Stock._hadSkins);
        Mark(Bag.Stock._noses, Bag.Stock._hadNoses);
        Mark(Bag.Stock._aces, Bag.Stock._hadAces);
        Mark(Bag.Stock._hairs, Bag.Stock._hadHairs);
    }
    /// <summary>
    /// An index found in the owned list marks that catalog item and every other index is cleared:
    /// owned hairs [1, 0] mark both hairs, duplicates change nothing, and ids past the catalog are
    /// ignored.
    /// </summary>
    private void Mark(List<Item> _items, List<int> _had)
    {
        for (int i = 0; i < _items.Count; i++)
        {
            _items[i]._isPurchased = _had.Contains(i);
        }
    }
}

/// <summary>
/// What the save file holds.
/// </summary>
[System.Serializable]
public class PlayerData
{
    /// <summary>
    /// The field names are the JSON keys, as in "_nick", so renaming one leaves that value unread
    /// in existing saves.
    /// </summary>
    public string _nick;
    public int _lvl;
    public int _pts;
    public int _xp;
    public int _money;
    public List<int> _hadSkins;
    public List<int> _hadNoses;
    public List<int> _hadAces;
    public List<int> _hadHairs;
    public int _count;
}
