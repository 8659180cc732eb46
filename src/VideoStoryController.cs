/*
 * An empty component whose RequireComponent attribute makes Unity add an AudioSource beside it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class VideoStoryController : MonoBehaviour {

}
