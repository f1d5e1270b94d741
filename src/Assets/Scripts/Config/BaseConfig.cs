/*
 * Empty base for the config tables; its static ReadConfig does nothing.
 */
using UnityEngine;

public class BaseConfig
{

    public BaseConfig()
    {

    }

    public static void ReadConfig(byte[] bytes)
    {

    }
}
