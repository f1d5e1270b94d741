/*
 * Shows one stat row. Set writes the label at the given index, then reads the same-indexed
 * DungeonPlayerInfo field by reflection and parses it to int.
 */
using UnityEngine;

using game_common.net_msg;

public class AccoutItem : MonoBehaviour 
{
	[SerializeField]
	UILabel InfoName;

	[SerializeField]
	UILabel InfoValue;

	/// <summary>
	/// These labels and ProperName are parallel six-entry arrays, so the index must be 0 to 5.
	/// </summary>
	private string[] NameIndex = new string[] {
		"经验值",
		"开火次数",
		"击毁坦克数",
		"命中几率",
		"命中次数",
		"被击毁次数",
	};


	private string[] ProperName = new string[]{
		"exp",
		"fire_count",
		"destroy_count",
		"hit_rate",
		"hit_count",
		"dead_count",
	};

	void Awake()
	{

	}

    public void Set(int index, DungeonPlayerInfo dungeonPlayerInfo)
    {
		InfoName.text = string.Empty+NameIndex[index];

		string proper = ProperName[index];
		
		System.Reflection.FieldInfo filed = typeof(DungeonPlayerInfo).GetField(proper);

		object obj = filed.GetValue(dungeonPlayerInfo);

		InfoValue.text = string.Empty+0;

		InfoValue.textValue =int.Parse(string.Empty+obj);
	}
}
