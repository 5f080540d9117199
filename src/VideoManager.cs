/*
 * Assigns a clip from _videos to the VideoPlayer by index; _id must be within the array's range.
 */
using UnityEngine;
using UnityEngine.Video;

public class VideoManager : MonoBehaviour
{
    [SerializeField]
    private VideoPlayer _videoPlayer;
    [SerializeField]
    private AudioSource _audioPlayer;
    [SerializeField]
    private VideoClip[] _videos;



    public void PlayVideo(int _id)
    {
        _videoPlayer.clip = _videos[_id];
    }

}
