using UnityEngine;

public class TankPhysicsDef : MonoBehaviour {

    public float Mass = 5;
}
