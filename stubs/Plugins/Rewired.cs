// Stand-in for the Rewired input library's control mapper: it holds the language asset it shows.
using UnityEngine;

namespace Rewired.UI.ControlMapper
{
    public class LanguageData : ScriptableObject
    {
    }

    public class ControlMapper : MonoBehaviour
    {
        public LanguageData language;
    }
}
