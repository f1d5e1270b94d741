// The GameUI scene's legion panel, as the scene held it.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The legion screen: its views (create or join, creator, search, own legion) come from
        /// CommonUI/LegionOperator, LegionCreator, LegionSearcher and LegionShower under RootPanel.</summary>
        public static GameObject LegionBorder(GameObject parent)
        {
            return Panel(parent, "LegionBorder", panel => Child(panel, "Offset/RootPanel", typeof(UIWidget)), typeof(LegionBorderLogicControl));
        }
    }
}
