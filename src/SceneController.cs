/*
 * Runs the bag and profile screen. On start it loads saved data and writes the player's nick,
 * level name, points and xp into the main HUD texts. Refresh rebuilds the owned-item list: it
 * destroys the earlier slot objects, then clones a slot prefab for each owned skin, nose, _aces
 * and hair id under a container for that category, and fills each clone from the shared Bag.Stock
 * lists. Scene changes and Create are passed straight to GameManager.Manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SceneController : MonoBehaviour
{
    /// <summary>
    /// Generate records every slot it spawns here, so DestroyAll can remove them before the next
    /// rebuild; without this list Refresh would stack duplicates.
    /// </summary>
    [SerializeField]
    private List<GameObject> _contents;      
    /// <summary>
    /// Indexed by category code (0 skins, 1 noses, 3 _aces, 4 hairs), so this array needs at least
    /// five entries.
    /// </summary>
    [SerializeField]
    private GameObject[] _bagHandler;
    [SerializeField]
    private GameObject[] _bagContent;
    [SerializeField]
    private Text[] _mainHUD;
    [SerializeField]
    private Text[] _perHUD;
    [SerializeField]
    private InputField _editName;


    void Start()
    {
        // LoadData runs first so that MainHUD reads the GameManager values after loading.
        DataController.Control.LoadData();
        MainHUD();
    }

    public void ChangeScene(string _place)
    {
        GameManager.Manager.ChangeScene(_place);
    }
    public void Create()
    {
        GameManager.Manager.Create();
    }
    /// <summary>
    /// _num is a position in an owned-id list, _h is the category code that picks both the parent
    /// container and the Fill branch, and _c is the prefab index; Generate(2, 3, 1) clones
    /// _bagContent[1] under _bagHandler[3] and fills it from _hadAces[2].
    /// </summary>
    private void Generate(int _num, int _h, int _c)
    {
        GameObject g = Instantiate(_bagContent[_c]) as GameObject;

        // Passing false keeps the prefab's local layout instead of preserving its world position.
        g.transform.SetParent(_bagHandler[_h].transform, false);
        Fill(_num, g, _h);
        _contents.Add(g);
    }
    private void Fill(int _num, GameObject item, int _h)
    {
        switch (_h)
        {
            case 0:
                {
                    // Two-step lookup: the owned list holds item ids, which index the full catalog
                    // to get the icon, and the id is also stored on the slot so Change can equip
                    // it.
                    item.GetComponent<Slot>().Fill(Bag.Stock._skins[Bag.Stock._hadSkins[_num]]._icon, _h, Bag.Stock._hadSkins[_num]);
                    break;
                }
            case 1:
                {
                    item.GetComponent<Slot>().Fill(Bag.Stock._noses[Bag.Stock._hadNoses[_num]]._icon, _h, Bag.Stock._hadNoses[_num]);
                    break;
                }
            case 4:
                {
                    item.GetComponent<Slot>().Fill(Bag.Stock._hairs[Bag.Stock._hadHairs[_num]]._icon, _h, Bag.Stock._hadHairs[_num]);
                    break;
                }
            case 3:
                {
                    item.GetComponent<Slot>().Fill(Bag.Stock._aces[Bag.Stock._hadAces[_num]]._icon, _h, Bag.Stock._hadAces[_num]);
                    break;
                }
        }
    }


    public void Refresh()
    {
        // Clears the previous slots first so that repeated calls do not duplicate entries.
        DestroyAll();

        for (int i = 0; i < Bag.Stock._hadSkins.Count; i++)
        {
            Generate(i, 0, 0);
        }
        for (int i = 0; i < Bag.Stock._hadNoses.Count; i++)
        {
            Generate(i, 1, 0);
        }
        // Categories 3 and 4 use the second prefab, while 0 and 1 use the first.
        for (int i = 0; i < Bag.Stock._hadAces.Count; i++)
        {
            Generate(i, 3, 1);
        }

        for (int i = 0; i < Bag.Stock._hadHairs.Count; i++)
        {
            Generate(i, 4, 1);
        }


    }
    public void DestroyAll()
    {
        if (_contents != null)
        {
            for (int i = 0; i < _contents.Count; i++)
            {
                // DestroyImmediate removes each object within this call, so the containers are
                // empty before Refresh adds new slots.
                DestroyImmediate(_contents[i]);
            }
            _contents.Clear();
        }
    }



    public void MainHUD()
    {
        _mainHUD[0].text = GameManager.Manager._nick;
        // _lvl indexes the _lvls name array and must stay inside its range.
        _mainHUD[1].text = GameManager.Manager._lvls[GameManager.Manager._lvl];
        _mainHUD[2].text = GameManager.Manager._pts.ToString();
        _mainHUD[3].text = GameManager.Manager._xp.ToString();
    }
    public void PerHUD()
    {
        _editName.text = GameManager.Manager._nick;
        _perHUD[1].text = GameManager.Manager._lvls[GameManager.Manager._lvl];
        _perHUD[2].text = GameManager.Manager._pts.ToString();
        _perHUD[3].text = GameManager.Manager._xp.ToString();
    }
    /// <summary>
    /// Stores the new name, saves it straight away and redraws the profile texts so they show the
    /// stored value.
    /// </summary>
    public void SetName(string _name)
    {
        GameManager.Manager._nick = _name;
        DataController.Control.SaveData();
        PerHUD();
    }
}
