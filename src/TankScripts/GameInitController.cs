/*
 * Prepares a game scene on start. The main camera gets CameraSmoothFollow if missing and stops
 * rendering layer 12. A root GameController object is reused or instantiated from its prefab, and
 * the serialized mScene object is activated when assigned.
 */
using UnityEngine;
using game_common.net_msg;

public class GameInitController : MonoBehaviour {
    [SerializeField]
    private GameObject mScene;

    void Start() {
        Camera mainCamera = CameraSmoothFollow.GetMainCamera();
        if (mainCamera.gameObject.GetComponent<CameraSmoothFollow>() == null) {
            mainCamera.gameObject.AddComponent<CameraSmoothFollow>();
        }
        LayerMask layer = 1 << 12;
        mainCamera.cullingMask = ~layer;

        GameObject gameObj = GameObject.Find("/GameController");
        if (gameObj == null) {
            gameObj = Instantiate(Resources.Load<GameObject>("Prefabs/GameController")) as GameObject;
        }

        if (mScene != null) {
            mScene.SetActive(true);
        }
    }
}
