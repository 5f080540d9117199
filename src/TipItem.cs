/*
 * Rotates this object about Y each frame by the negated QuestionsManager _h times _sense, scaled
 * by frame time.
 */
using UnityEngine;

public class TipItem : MonoBehaviour
{
    private Touch _touch;
    private float _tStart;
    private float _tEnd;
    private float _x;


    void Update ()
    {

        transform.Rotate(0, (-QuestionsManager.Questions._h) * GameManager.Manager._sense * Time.deltaTime, 0);
    }
}
