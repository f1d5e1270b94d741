/*
 * A MonoBehaviour exposing a static DecompressFile method whose body has no statements.
 */
using UnityEngine;

public class LZMAUtil : MonoBehaviour {

    public static void DecompressFile()
    {

    }
}
