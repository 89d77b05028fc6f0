// Stand-in for the touch joystick sample's player, which can't be had here: OtherScripts only finds it
// in the scene, so it is a bare behaviour.
using UnityEngine;

public class ETPlayer : MonoBehaviour { }
