using UnityEngine;

/// <summary>
/// Reads the horizontal input every frame for the tip item.
/// </summary>
public class QuestionsManager : MonoBehaviour
{
    public static QuestionsManager Questions;

    public float _h;

    private void Awake()
    {
        Questions = this;
    }

    private void Update()
    {
        _h = Input.GetAxis("Horizontal");
    }
}
