// Stand-in for the engine's sample aircraft control, which can't be had here: OtherScripts only finds
// it in the scene, so it is a bare behaviour.
using UnityEngine;

public class AeroplaneUserControl4Axis : MonoBehaviour { }
