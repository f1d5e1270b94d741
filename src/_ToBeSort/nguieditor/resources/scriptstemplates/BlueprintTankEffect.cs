/// <summary>
/// Holds an effect and value integer pair. Parse turns each "effect,value" string into one, so
/// {"3,15"} yields Effect 3 and Value 15. Extra comma-separated fields are ignored.
/// </summary>
public struct StrenthValue
{
    public int Effect;
    public int Value;

    public StrenthValue(int effect, int value)
    {
        Effect = effect;
        Value = value;
    }

    public static StrenthValue[] Parse(string[] value)
    {
        int count = value.Length;
        StrenthValue[] result = new StrenthValue[count];

        for (int i = 0; i < count; i++)
        {
            string[] strlist = value[i].Split(',');
            result[i] = new StrenthValue(int.Parse(strlist[0]), int.Parse(strlist[1]));
        }

        return result;
    }
}
