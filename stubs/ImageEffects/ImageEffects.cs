// Stand-ins for the Standard Assets image effects (not their code): src/ only turns them on and off.
using UnityEngine;

public class Vignetting : MonoBehaviour { }
public class BloomAndLensFlares : MonoBehaviour { }
public class BlurEffect : MonoBehaviour { }
public class SepiaToneEffect : MonoBehaviour { }
