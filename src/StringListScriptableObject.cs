/*
 * An asset that holds a list of strings, empty until filled.
 */
using System.Collections.Generic;
using UnityEngine;

public class StringListScriptableObject : ScriptableObject
{
    public List<string> stringTextList = new List<string>();
}
