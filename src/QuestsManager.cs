using UnityEngine;

/// <summary>
/// Counts the items bought and pays the quest's reward in xp once, when the count reaches the goal.
/// </summary>
public class QuestsManager : MonoBehaviour
{
    public static QuestsManager Quests;

    public int _count;
    [SerializeField]
    private int _goal;
    [SerializeField]
    private int _reward;

    private void Awake()
    {
        Quests = this;
    }

    public void VerifyItens(int _amount)
    {
        _count += _amount;
        if (_count >= _goal && _count - _amount < _goal)
        {
            GameManager.Manager._xp += _reward;
        }
    }
}
