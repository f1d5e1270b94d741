/*
 * Lowers a landscape full-screen resolution to 720 lines, builds the game manager and touch input,
 * and half a second later shows the tank and starts the login flow.
 */
using UnityEngine;
using TankShooting;
using FALCON2.TankShooting.TableData;

public class StartController : MonoBehaviour
{
    [SerializeField]
    private LoginController LoginRoot;
    [SerializeField]
    private GameObject TankObj;
    void Awake()
    {
        int width = Screen.currentResolution.width;
        int height = Screen.currentResolution.height;

        if (width > height)
        {
            if (height > 720)
            {
                // Keeps the aspect ratio: 2560x1440 becomes 1280x720. Portrait screens and screens
                // at most 720 high are left alone.
                float calcWidth = ((float)width / (float)height) * 720f;
                Screen.SetResolution((int)(calcWidth), 720, true);
            }
        }
    }

	void Start ()
    {
        GameManager.Instance.Build();

        OzTouchInput.Instance.Init();
        Invoke("OnEnableLogin", 0.5f);		
	}

    private void OnEnableLogin()
    {
        LoginRoot.gameObject.SetActive(true);
        TankObj.SetActive(true);
        LoginRoot.StartLogin();
    }
}
