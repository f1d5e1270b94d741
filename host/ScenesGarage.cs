// The GameUI scene's arsenal panel and the hangar camera (tagged MainCamera) that shows the tanks behind it.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The arsenal: its garage view (CommonUI/ArsenalGarage) is added under Offset/RootPanel when it
        /// opens; the hangar camera the garage switches between sky and depth clearing.</summary>
        public static GameObject ArsenalBorder(GameObject parent)
        {
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            return HubPanel(parent, "ArsenalBorder", false, typeof(ArsenalBorderLogicControl));
        }
    }
}
