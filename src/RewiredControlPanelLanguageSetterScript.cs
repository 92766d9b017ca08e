/*
 * On Awake, loads the Rewired control mapper's language data from the resource "Rewired" plus the
 * current language.
 */
using UnityEngine;
using Rewired;
using Rewired.UI.ControlMapper;


public class RewiredControlPanelLanguageSetterScript : MonoBehaviour
{
    [SerializeField] private Rewired.UI.ControlMapper.ControlMapper controlMapper;

    void Awake()
    {
        controlMapper.language = Resources.Load<LanguageData>("Rewired" + Master.CurrentLanguage);
    }
}
