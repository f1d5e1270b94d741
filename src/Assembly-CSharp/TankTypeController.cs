using UnityEngine;

public class TankTypeController : MonoBehaviour {
    public int type;
}
