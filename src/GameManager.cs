using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the player's profile across scenes and moves between scenes, saving first.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Manager;

    public string _nick;
    public string[] _lvls;
    public int _lvl;
    public int _pts;
    public int _xp;
    public int _money;
    // Degrees a second at full horizontal input.
    public float _sense;
    [SerializeField]
    private int _startMoney;

    private void Awake()
    {
        Manager = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ChangeScene(string _place)
    {
        DataController.Control.SaveData();
        SceneManager.LoadScene(_place);
    }
    // A new game; the reload saves it and shows it.
    public void Create()
    {
        _lvl = 0;
        _pts = 0;
        _xp = 0;
        _money = _startMoney;
        Bag.Stock._hadSkins.Clear();
        Bag.Stock._hadNoses.Clear();
        Bag.Stock._hadAces.Clear();
        Bag.Stock._hadHairs.Clear();
        QuestsManager.Quests._count = 0;
        ChangeScene(SceneManager.GetActiveScene().name);
    }
}
