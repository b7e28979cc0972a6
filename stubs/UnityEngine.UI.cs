// Stand-in for Unity's UI package (UnityEngine.UI): the Text label and the Dropdown's option texts.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Dropdown : MonoBehaviour
    {
        public List<OptionData> options = new List<OptionData>();

        public class OptionData
        {
            public string text;
        }
    }
}
