// Stand-in for Camera Filter Pack's blur-hole effect: an Inspector slot only.
public class CameraFilterPack_Blur_BlurHole : UnityEngine.MonoBehaviour { }
